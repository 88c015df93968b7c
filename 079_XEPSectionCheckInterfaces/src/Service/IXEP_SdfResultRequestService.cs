/*
 * Creates result requests from clcID and combiID; the footprint-run variant also takes layoutID.
 */
namespace XEP_SectionCheckInterfaces.Service
{
  public interface IXEP_SdfResultRequestService
  {
    void CreateRequest(int clcID, int combiID);
    void CreateRequest4FootPrintRun(int clcID, int combiID, int layoutID);
  }
}
