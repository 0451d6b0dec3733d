/*
 * Certificate check flags, each a single bit from 1 to 16, plus a separate default.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsCertFlag
    public enum PdsCertFlag
    {
        /// <summary>
        /// 65536 is bit 16, so it shares no bit with any other member.
        /// </summary>
        PDS_CERT_FLAG_DEFAULT = 65536,
        /// <summary>
        /// 15 is 1, 2, 4 and 8 OR'd together, so it leaves out NO_LDAP (16).
        /// </summary>
        PDS_CERT_FLAG_ALL = 15,
        PDS_CERT_FLAG_NO_LDAP = 16,
        PDS_CERT_FLAG_SIGN_DATE = 8,
        PDS_CERT_FLAG_TRUST = 4,
        PDS_CERT_FLAG_CRL_CACHE = 2,
        PDS_CERT_FLAG_CRL = 1
    }
}
