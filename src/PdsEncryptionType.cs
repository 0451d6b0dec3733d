/*
 * Encryption modes numbered 0 to 2, where 0 turns encryption off.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsEncryptionType
    public enum PdsEncryptionType
    {
        PDS_ENCRYPT_CERTS = 2,
        PDS_ENCRYPT_PASSWD = 1,
        PDS_ENCRYPT_OFF = 0
    }
}
