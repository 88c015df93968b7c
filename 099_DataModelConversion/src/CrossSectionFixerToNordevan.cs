/*
 * Fills a cross section in the target from what the general cross-section reader returns for the
 * source element. Sectional properties are copied whenever the reader gives a result. The
 * definition is copied only for sections marked for general export. Only a definition with at
 * least one polygon also switches the section to Polygon and takes the definition's name and its
 * first polygon's material. FixWithSourceElem leaves the target unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Export;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion
{
    public class CrossSectionFixerToNordevan : CFixerToNordevan
    {
        // Fields
        #region Fields

        //----------------------------------------------------------------
        private CrossSectionFixer m_fixer;
		//--------------------------------------------------------------------------------
		private GeneralCrossSectionReader m_genCssReader;

		//----------------------------------------------------------------
		#endregion //Fields

        // Methods
        #region Methods

		//---------------------------------------------------------------------------------------
		public override unsafe void FixWithProcessedCache(
			IEP_DsHandler* pDs,
			IEP_DsElement* pSource,
			FixWithSourceElemContext target,
			NordevanProcessedCache processed)
		{
			var nordevanCrossSection = target.GetItem<ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralCrossSection>();
			if (nordevanCrossSection == null) { return; }

			var readingResult = this.m_genCssReader.ReadCrossSection(pSource, processed);
			if (readingResult == null) { return; }

			nordevanCrossSection.CrossSectionalProperties = readingResult.CrossSectionalProperties;

			// A section not marked for general export stops after its properties, so its
			// Definition, type, profile and material keep their prior values.
			if (!readingResult.IsCssForGeneralCssExport) { return; }

			nordevanCrossSection.Definition = readingResult.Definition;

			// A definition with no polygons is still stored, but type, profile and material are
			// not changed.
			if (nordevanCrossSection.Definition == null ||
				nordevanCrossSection.Definition.PolygonDefinitions == null ||
				!nordevanCrossSection.Definition.PolygonDefinitions.Any())
			{
				return; 
			}

			nordevanCrossSection.CrossSectionType = CrossSectionType.Polygon;
			nordevanCrossSection.Profile = nordevanCrossSection.Definition.Name;
			// Only the first polygon's material is used, even if later polygons name others.
			nordevanCrossSection.Material = nordevanCrossSection.Definition.PolygonDefinitions.First().Material;
		}
		//---------------------------------------------------------------------------------------
		private static void SetDefault(ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralCrossSection nordevanElem)
		{
            // Resets a section to a rectangle shape with parameters 0.30 then 0.50, no form code,
            // the default section type and the profile text NotUsed; null input is ignored.
            IList<double> parameters;

			if (nordevanElem == null) { return; }

			nordevanElem.CrossSectionType = default(CrossSectionType);

			nordevanElem.Shape = ProfileLibraryId.PLRectangle;

			parameters = new List<double>();
			parameters.Add(0.30); parameters.Add(0.50);

			nordevanElem.Parameters = parameters;

			nordevanElem.FormCode = FormCode.FcNone;

			nordevanElem.Profile = "NotUsed";
		}
		//---------------------------------------------------------------------------------------
		#endregion //Methods
	
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            // Nothing to do: the object is made from the element's properties.
        }
    }
}
