/*
 * Defines a single flag member whose value is 1.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsAddCertFlag
    public enum PdsAddCertFlag
    {
        PDS_ADD_CHAIN = 1
    }
}
