/*
 * Four graphic kinds numbered 1 to 4, so the default value 0 matches no member.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsGraphicType
    public enum PdsGraphicType
    {
        PDS_GRAPHIC_IMPORTPDF = 4,
        PDS_GRAPHIC_GRAPHIC = 3,
        PDS_GRAPHIC_NAME = 2,
        PDS_GRAPHIC_DESCRIPTION = 1
    }
}
