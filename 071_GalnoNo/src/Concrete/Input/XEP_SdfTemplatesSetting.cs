using System.Collections.Generic;
using PrideLor.Xml;
using GalnoNo.Abstract.Input;
using ResTrans = XEP_AddDataCalculatorInterfaces.ResTrans;
using XEP_Prism.Interfaces;

namespace GalnoNo.Concrete.Input
{
    /// <summary>
    /// Collection of template entries under "SdfTemplatesSetting". The base reader creates one
    /// resolved item per "SdfTemplateSetting" child element.
    /// </summary>
    public class XEP_SdfTemplatesSetting : OBVOLOR_XmlItemsReader<IXEP_SdfTemplateSetting>, IXEP_SdfTemplatesSetting
    {
        #region Consts

        /// <summary>
        /// Consts of the filepath
        /// </summary>

        public const string c_xmlElemName = "SdfTemplatesSetting";

        #endregion

        /// <summary>
        /// Items that are read by the logic
        /// </summary>
        ICollection<IXEP_SdfTemplateSetting> IXEP_SdfTemplatesSetting.Items => base.Items;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="resItem">Item instance to instantiate</param>
        public XEP_SdfTemplatesSetting(IXEP_Resolver<IXEP_SdfTemplateSetting> resItem)
            :base(resItem.Resolve, c_xmlElemName, XEP_SdfTemplateSetting.c_xmlElemName, ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ)
        { }
    }
}
