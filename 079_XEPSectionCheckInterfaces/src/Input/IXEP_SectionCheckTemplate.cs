using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
using XEP_SectionCheckInterfaces.Sdf.Input;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Template setting that also keeps the path to its forms file.
    /// </summary>
    public interface IXEP_SectionCheckTemplate : IXEP_SdfTemplateSetting
    {
        string FormsPath { get; set; }
    }
}
