/*
 * Supplies the cross-section strategy data objects used to create and update data-server elements,
 * and sends a structural cross section to one of two writers depending on whether it is a general
 * one. The fixer step itself changes nothing and reports success.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversionNative;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace DataModelConversion
{
    public partial class CCrossSectionFixerToTortetra : CFixerToTortetra
    {
        private CrossSectionFixer m_fixer;
        private GeneralCrossSectionWriter m_cssWriter;
        private GeneralCrossSectionReader m_genCssReader;
        public override IUpdateStrategyData GetUpdateStrategyData()
        {
            IUpdateStrategyData data = new UpdateStrategyDataCrossSection();
            return data;
        }
        public override ICreateStrategyData GetCreateStrategyData()
        {
            ICreateStrategyData data = new CreateStrategyDataCrossSection();
            return data;
        }
        // Handle structural cross section changes specifically
        private unsafe void HandleCrossSectionChanges(FixWithSourceElemContext css, IEP_DsHandler* pDs, IEP_DsElement* pTarget)
        {
            var source = css.GetItem<NordevanStructuralCrossSection>();
            // A section of general type that has a definition goes to the general writer. Any
            // other section, including a null item, goes to WriteNoGeneralCss.
            if (m_cssWriter.IsGeneralCss(source))
            {
                m_cssWriter.WriteGeneralCss(pDs, pTarget, source);
            }
            else
            {
                // Handle by default
              this.WriteNoGeneralCss(pDs, pTarget, css);
            }
        }

        /// <summary>
        /// Neither pointer nor the source context is touched, and success is reported
        /// unconditionally.
        /// </summary>
        unsafe public override bool FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext source)
        {
            // The data server takes the object's properties as they are.
            return true;
        }
    }
}
