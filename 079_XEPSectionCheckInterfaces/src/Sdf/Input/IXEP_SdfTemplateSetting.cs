/*
 * Describes one check entry in a template: which check it is, its enabled and calculated flags,
 * result text and names; ClcID and GetFullName can only be read.
 */
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;

namespace XEP_SectionCheckInterfaces.Sdf.Input
{
  public interface IXEP_SdfTemplateSetting
  {
    XEP_eSdfCheck Check { get; set; }
    bool NoCheckValueCheck { get; set; }
    int ClcID { get; }
    string GetFullName { get; }
    string Result { get; set; }
    bool Calculated { get; set; }
    bool Enabled { get; set; }
    string TemplateName { get; set; }
    string UserCheckName { get; set; }
  }
}
