/*
 * Permission values built from single bits, and most of them include 256, the FILLINGFORM bit.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsOutputUap
    public enum PdsOutputUap
    {
        UAP_PAGELAYOUTFILLINGFORM = 280,
        /// <summary>
        /// 312 is 280 OR 288, that is 256 + 32 + 16 + 8.
        /// </summary>
        UAP_ANYEXEPTEXTRACTPAGE = 312,
        UAP_COMMENTING = 288,
        UAP_FILLINGFORM = 256,
        UAP_INSDELROT = 1024,
        UAP_NONE = 0
    }
}
