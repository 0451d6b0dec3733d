/*
 * Result codes for a certificate check, numbered 0 to 10 with no gaps.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsCertResult
    public enum PdsCertResult
    {
        PDS_CERT_VALID_ERROR = 10,
        PDS_CERT_SIGNCERT_ERROR = 9,
        PDS_CERT_SIGNDATE_ERROR = 8,
        PDS_CERT_INVALID_OCSP = 7,
        /// <summary>
        /// Only 6 is named valid, and the values on both sides of it are error or unknown cases.
        /// </summary>
        PDS_CERT_VALID = 6,
        PDS_CERT_UNKNOWN_ROOT = 5,
        PDS_CERT_UNKNOWN_CHAIN = 4,
        PDS_CERT_INVALID_DATE = 3,
        PDS_CERT_INVALID_CRL = 2,
        PDS_CERT_ERROR = 1,
        PDS_CERT_NOSIGN = 0
    }
}
