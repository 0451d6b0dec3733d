namespace PdsDotNetCtl
{
    public enum PdsRevisionNumber
    {
        /// <summary>
        /// 0 is a separate member from PDS_REV2, so "default" is not an alias of any numbered
        /// revision.
        /// </summary>
        PDS_REVDEFAULT = 0,//!< Specify ISO 32000-1 format basis
        PDS_REV2 = 2,      //!< Specify ISO 32000-1 format basis
        PDS_REV3 = 3,      //!< Specify ISO 32000-2 format basis
        PDS_REV4 = 4       //!< Specify PDF2.0 format basis
    }

    /// <summary>
    /// Specifies the timestamp mode type.
    /// </summary>
    public enum PdsTimestampType
    {
        PDS_TIMESTAMP_NONE = 0,         //!< None
        PDS_TIMESTAMP_RFC3161_SHA1 = 1, //!< RFC 3161 SHA1 timestamp
        PDS_TIMESTAMP_RFC3161_SHA2 = 2, //!< RFC 3161 SHA2 timestamp
        /// <summary>
        /// The values jump from 2 to 10, so members cannot be treated as a contiguous range.
        /// </summary>
        PDS_TIMESTAMP_PFU = 10,         //!< PFU timestamp
        PDS_TIMESTAMP_AMANO = 11        //!< AMANO timestamp
    }

    /// <summary>
    /// Specifies the signature type
    /// </summary>
    public enum PdsSignType
    {
        PDS_SIGN_FIELD = 0,              //!< Specified field format signature
        PDS_SIGN_NORMAL = 1,             //!< Normal signature
        PDS_SIGN_MDP = 2,                //!< MDP signature
        PDS_SIGN_NORMAL_SHA256 = 3,      //!< Normal signature(SHA256)
        PDS_SIGN_MDP_SHA256 = 4,         //!< MDP signature(SHA256)    
        PDS_SIGN_NORMAL_SHA512 = 5,      //!< Normal signature(SHA512)
        PDS_SIGN_MDP_SHA512 = 6          //!< MDP signature(SHA512)
    }

    /// <summary>
    /// Specifies the signature data type.
    /// </summary>
    public enum PdsSignDataType
    {
        PDS_SDATA_PKCS7_DETACH = 0,     //!< PKCS#7 detached signature
        PDS_SDATA_PKCS7_SHA1 = 1,       //!< PKCS#7 SHA1 signature
        PDS_SDATA_CADES_DETACH = 2,     //!< CAdES detached
        /// <summary>
        /// No explicit value is given, so this takes 3 (one more than CADES_DETACH); inserting a
        /// member above it would change its number.
        /// </summary>
        PDS_SDATA_DOC_TIMESTAMP           //!< Timestamp
    }
        
    /// <summary>
    /// Specifies the stamp text type containing the signature
    /// </summary>
    public enum PdsTextFlag
    {
        PDS_TEXT_NAME = 1,                      //!< Label name
        PDS_TEXT_DATE = 2,                      //!< date
        PDS_TEXT_REASON = 4,                    //!< reason
        PDS_TEXT_LOCATION = 8,                  //!< Location
        PDS_TEXT_ISSUER = 16,                   //!< Consignor
        PDS_TEXT_LABEL = 32,                    //!< Documentation Tags
        PDS_TEXT_LOGO = 64,                     //!< Image
        /// <summary>
        /// This combines the first six flags, 1+2+4+8+16+32 = 63, and leaves out PDS_TEXT_LOGO
        /// (64).
        /// </summary>
        PDS_TEXT_DEFAULT = PDS_TEXT_NAME | PDS_TEXT_DATE | PDS_TEXT_REASON | PDS_TEXT_LOCATION | PDS_TEXT_ISSUER | PDS_TEXT_LABEL
    }

    /// <summary>
    /// Each member is a bit mask within one 32-bit int, and the reserved masks cover bits 1-2, 7-8
    /// and 13-32.
    /// </summary>
    public enum PdsUserAccessPermissions
    {
        /// <summary>
        /// 0x3 sets both of the two lowest bits, unlike the single-bit members below.
        /// </summary>
        PDS_UAP_RESERVED1 = 0X00000003,         //!< Reserved for 1-2bit
        PDS_UAP_PRINTING = 0X00000004,          //!< Print control        
        PDS_UAP_CHANGING = 0x00000008,          //!< Edit control        
        PDS_UAP_COPYING = 0x00000010,           //!< Copy control        
        PDS_UAP_COMMENTING = 0x00000020,        //!< Comment control       
        PDS_UAP_RESERVED2 = 0x000000C0,         //!< Reserved for 7-8bit      
        PDS_UAP_FILLING = 0x00000100,           //!< Fill in control       
        PDS_UAP_ACCESSIBILITY = 0x00000200,     //!< The setting is invalid
        PDS_UAP_ASSEMBLY = 0x00000400,          //!< The setting is invalid
        PDS_UAP_HIGHQUALITY = 0x00000800,       //!< The setting is invalid
        /// <summary>
        /// unchecked is required because 0xFFFFF000 exceeds int.MaxValue; the member ends up
        /// negative, with bits 13 to 32 all set.
        /// </summary>
        PDS_UAP_RESERVED3 = unchecked((int)0xFFFFF000)          //!< Reserved for 13-32bit
    } 

    /// <summary>
    /// Specifies signature verification result.
    /// </summary>
    public enum PdsVerifyResult
    {
        PDS_VERIFY_NOSIGN = 0,           //!< No signature
        PDF_VERIFY_ERROR = 1,            //!< error
        PDS_VERIFY_INVALID = 2,          //!< Invalid signature
        PDS_VERIFY_INVALID_HASH = 3,     //!< Hash mismatch
        PDS_VERIFY_VALID = 4,            //!< Signed and valid
        PDS_VERIFY_VALID_MODIFY = 5,     //!< Valid after the change
    }    
}
