/*
 * Lists three appearance choices numbered 0 to 2, where 0 means none.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsAppearanceType
    public enum PdsAppearanceType
    {
        PDS_APPEARANCE_IMAGE = 2,
        PDS_APPEARANCE_ANNOT = 1,
        PDS_APPEARANCE_NONE = 0
    }
}
