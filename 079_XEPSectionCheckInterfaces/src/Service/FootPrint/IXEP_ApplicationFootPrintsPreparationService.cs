/*
 * Looks up footprint folders by name and prepares a footprint with an application setting.
 */
using XEP_SectionCheckInterfaces.Input;

namespace XEP_SectionCheckInterfaces.Service.FootPrint
{
  public interface IXEP_ApplicationFootPrintsPreparationService
  {
    IXEP_ApplicationFootPrintsFolder GetFolder(string name);
    void Prepare(IXEP_AplicationFootPrint footPrint, IXEP_AplicationSetting appSetting);
  }
}
