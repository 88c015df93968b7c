/*
 * General calculation settings; the only member is a language code.
 */
namespace XEP_SectionCheckInterfaces.Service.Calculation
{
  public interface IXEP_SDFCalcGeneralSettings
  {
    string LangCode { get; set; }
  }
}
