/*
 * Two hash choices, with SHA-1 as 0 and so the default value.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsHashType
    public enum PdsHashType
    {
        PDS_HASH_SHA512 = 1,
        PDS_HASH_SHA1 = 0
    }
}
