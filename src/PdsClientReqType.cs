/*
 * Three client request kinds numbered 0 to 2, with certificate as 0.
 */
namespace PdsDotNetCtl
{
    // Type PdsDotNetCtl.PdsClientReqType
    public enum PdsClientReqType
    {
        PDS_CLT_REQ_MESG = 2,
        PDS_CLT_REQ_SDATA = 1,
        PDS_CLT_REQ_CERT = 0
    }
}
