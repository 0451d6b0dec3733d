/*
 * Gives two encryption length choices, and each value equals the number in its name.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdfEncryptLength
    public enum PdfEncryptLength
    {
        PDS_ENCLEN_128 = 128,
        PDS_ENCLEN_40 = 40
    }
}
