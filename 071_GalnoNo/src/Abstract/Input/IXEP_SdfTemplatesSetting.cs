using System.Collections.Generic;
using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// Items are filled from the child template elements in the file.
    /// </summary>
    public interface IXEP_SdfTemplatesSetting : IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Items that are read by the logic
        /// </summary>
        ICollection<IXEP_SdfTemplateSetting> Items { get; }
    }
}
