/*
 * Four settable integer keys; result IDs and request items each carry one.
 */
namespace XEP_SectionCheckInterfaces.Sdf.ResultContext
{
  public interface IXEP_ResultContext
  {
    int CombiID { get; set; }
    int ClcID { get; set; }
    int LayoutID { get; set; }
    int CombiType { get; set; }
  }
}
