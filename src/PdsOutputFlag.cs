/*
 * Output flags in which LINEARIZE is bit 0 and RESERVED covers bits 1 through 27.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsOutputFlag
    public enum PdsOutputFlag
    {
        RESERVED = 268435454,
        LINEARIZE = 1
    }
}
