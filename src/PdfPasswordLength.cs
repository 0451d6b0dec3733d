/*
 * Holds one constant, 32, named as a password length.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdfPasswordLength
    public enum PdfPasswordLength
    {
        PDS_PASSWORDLEN = 32
    }
}
