/*
 * Error codes grouped into areas: 0 means success, each area has a base code at a negative
 * multiple of 100 (-100 through -700, then -1000), and the area's specific codes count upward from
 * one above that base.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsErrCode
    public enum PdsErrCode
    {
        /// <summary>
        /// Only 0 means success and every failure code is negative, so a sign test tells them
        /// apart.
        /// </summary>
        PDS_ERR_NONE = 0,
        PDS_ERR_SYS_NO_MEMORY = -998,
        PDS_ERR_SYS_NO_INITIALIZED = -999,
        /// <summary>
        /// The system area's specific codes are -999 and -998, so any specific code maps to its
        /// base by rounding down to the next lower multiple of 100: -998 gives -1000 and -187 gives
        /// -200.
        /// </summary>
        PDS_ERR_SYS = -1000,
        PDS_ERR_CLT_INVALID_ARG = -694,
        PDS_ERR_CLT_READERROR = -695,
        PDS_ERR_CLT_WRITEERROR = -696,
        PDS_ERR_CLT_INVALID_MESG = -697,
        PDS_ERR_CLT_INVALID_SID = -698,
        PDS_ERR_CLT_INVALID_TYPE = -699,
        PDS_ERR_CLIENT = -700,
        PDS_ERR_LIC_TERMEXPIRE_REGULAR = -597,
        PDS_ERR_LIC_TERMEXPIRE = -598,
        PDS_ERR_LIC_BADLICENSE = -599,
        PDS_ERR_LICENSE = -600,
        /// <summary>
        /// Verification codes run from -499 to -491, nine values above the base -500.
        /// </summary>
        PDS_ERR_VRFY_CERTOPEN = -491,
        PDS_ERR_VRFY_GETTS = -492,
        PDS_ERR_VRFY_GETDATA = -493,
        PDS_ERR_VRFY_GETINFO = -494,
        PDS_ERR_VRFY_NOTFOUND = -495,
        PDS_ERR_VRFY_NOTCLEAR = -496,
        PDS_ERR_VRFY_NOSIGN = -497,
        PDS_ERR_VRFY_WRITEERROR = -498,
        PDS_ERR_VRFY_OPENERROR = -499,
        PDS_ERR_VRFY = -500,
        PDS_ERR_SAVE_ENC_PSWD_NONE = -396,
        PDS_ERR_SAVE_ENC_CERT_NONE = -397,
        PDS_ERR_SAVE_CERT_NONE = -398,
        PDS_ERR_SAVE_OPENERROR = -399,
        PDS_ERR_SAVE = -400,
        PDS_ERR_INFO_NOT_DELETE = -298,
        PDS_ERR_INFO_NOT_FOUND = -299,
        PDS_ERR_INFO = -300,
        /// <summary>
        /// Signing codes fill -199 through -173 with no gaps, 27 values above the base -200, listed
        /// here from the highest down.
        /// </summary>
        PDS_ERR_SIGN_ALREADY_TS = -173,
        PDS_ERR_SIGN_SDATA_TIMESTAMP = -174,
        PDS_ERR_SIGN_MAKE_EMBED = -175,
        PDS_ERR_SIGN_GET_TARGET = -176,
        PDS_ERR_SIGN_X509_OPEN = -177,
        PDS_ERR_SIGN_SIGNDATA_OPEN = -178,
        PDS_ERR_SIGN_PKCS12_OPEN = -179,
        PDS_ERR_SIGN_ADD_TIMESTAMP = -180,
        PDS_ERR_SIGN_TIMESTAMP_SET = -181,
        PDS_ERR_SIGN_ALREADY_SIGNED = -182,
        PDS_ERR_SIGN_CANNOT_MODIFY = -183,
        PDS_ERR_SIGN_ADD_WATERMARK = -184,
        PDS_ERR_SIGN_IMG_APPEARANCE = -185,
        PDS_ERR_SIGN_ADD_APPEARANCE = -186,
        PDS_ERR_SIGN_INVALID_RECT = -187,
        PDS_ERR_SIGN_INVALID_CERT = -188,
        PDS_ERR_SIGN_CERT_NOTFOUND = -189,
        PDS_ERR_SIGN_ADD_OUTPUT = -190,
        PDS_ERR_SIGN_ADD_SIGFILED = -191,
        PDS_ERR_SIGN_APPLY_NOTFOUND = -192,
        PDS_ERR_SIGN_SIGFILED_EXIST = -193,
        PDS_ERR_SIGN_ARGUMENT = -194,
        PDS_ERR_SIGN_NULL_CERTINFO = -195,
        PDS_ERR_SIGN_NULL_SIGNINFO = -196,
        PDS_ERR_SIGN_NULL_APPLYNAME = -197,
        PDS_ERR_SIGN_NULL_SIGFIELD = -198,
        PDS_ERR_SIGN_OPENERROR = -199,
        PDS_ERR_SIGN = -200,
        /// <summary>
        /// The load area has one specific code, -99, directly above its base -100.
        /// </summary>
        PDS_ERR_LOAD_OPENERROR = -99,
        PDS_ERR_LOAD = -100
    }
}
