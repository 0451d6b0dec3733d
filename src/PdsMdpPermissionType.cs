/*
 * Three permission levels numbered 1 to 3, so 0 matches no member.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsMdpPermissionType
    public enum PdsMdpPermissionType
    {
        PDS_MDPPARAM_FF_SIGN_ANNOT = 3,
        PDS_MDPPARAM_FF_SIGN = 2,
        PDS_MDPPARAM_NO_CHANGE = 1
    }
}
