/*
 * Builds the stiffness chapter of an HTML report from a stiffness result view model. Chapter
 * writes sections in a fixed order: main title, summary, cross-section data, one section for each
 * combination type that has results, then nonconformities. Each combination section lists its
 * input forces, an overview table and a coefficient table, then one results section per stiffness
 * set that the combination flags as present. A results section always shows uncracked
 * characteristics and stiffness values. For a cracked set it adds cracked characteristics, a
 * stress distribution picture and the detailed equations. Every part reads the same typed result
 * held in stiffnessResultVM.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;
using System.Collections.Generic;
using System.IO;

namespace MelnoVex.Document
{
    public class StiffnessEc23Chapter : CodeDocumentBuilder
    {
        /// <summary>
        /// Set once in the constructor by casting the base check result with as, and read by every
        /// section builder below.
        /// </summary>
        readonly StiffnessResultEC23VM stiffnessResultVM = null;

        /// <summary>
        /// Passes the stiffness chapter kind and an EC23 table builder to the base, which fixes the
        /// scene and table styles used for this chapter.
        /// </summary>
        public StiffnessEc23Chapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.StiffnessChapter, new CodeTableBuilderEC23(), variables)
        {
            stiffnessResultVM = baseCheckResultVM as StiffnessResultEC23VM;
        }

		#region Public Methodes

		/// <summary>
		/// The order of AddSection calls is the order of the sections in the document, so moving a
		/// call moves that section in the report.
		/// </summary>
		public override void Chapter(DocumentHtmlBuilder writer)
		{
            writer.AddSection(bookMarkName.MainResult, MainHeader);
            writer.AddSummaryBlock(null, null, SummaryInfoTable);

            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);

            // The null-conditional together with ?? false skips a combination type that is null or
            // has no results, so it gets no heading at all.
            if (stiffnessResultVM.Characteristic?.HasAnyResults ?? false)
            {
                // The same key serves as the section name and is captured by the lambda as the
                // translated title inside the section.
                writer.AddSection("GUI_StiffnessCombi_Characteristic", () => CombinationTypeChapter(stiffnessResultVM.Characteristic, "GUI_StiffnessCombi_Characteristic"));
            }
            if (stiffnessResultVM.Frequent?.HasAnyResults ?? false)
            {
                writer.AddSection("GUI_StiffnessCombi_Frequent", () => CombinationTypeChapter(stiffnessResultVM.Frequent, "GUI_StiffnessCombi_Frequent"));
            }
            if (stiffnessResultVM.QuasiPermanent?.HasAnyResults ?? false)
            {
                writer.AddSection("GUI_StiffnessCombi_QuasiPermanent", () => CombinationTypeChapter(stiffnessResultVM.QuasiPermanent, "GUI_StiffnessCombi_QuasiPermanent"));
            }

            writer.AddSection(bookMarkName.Nonconformities, this.NonconformitiesTable);
        }
        #endregion

        #region Parts

        /// <summary>
        /// The main header is a single translated title paragraph styled as the chapter's main
        /// title.
        /// </summary>
        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Stiffness_CaptionName"), "paragraph-main-title")
            };
        }

        /// <summary>
        /// Builds a results section for one of the result's top-level stiffness sets, with a
        /// translated caption and an HTML subscript label. The termType string only feeds the
        /// picture file name. The three helpers below follow the same pattern.
        /// </summary>
        IHtmlDocumentItem[] ShortTermPermanentLoadStiffnessResults()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_PermanentLoad") + " (ST<sub>G</sub>)";
            return StiffnessResultsSection(stiffnessResultVM.ShortTermStiffnessPermanentLoad, title, "ShortTermPermanentLoad");
        }

        IHtmlDocumentItem[] ShortTermLongTermLoadStiffnessResults()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_LongTermLoad") + " (ST<sub>LT</sub>)";
            return StiffnessResultsSection(stiffnessResultVM.ShortTermStiffnessLongTermLoad, title, "ShortTermLongTermLoad");
        }

        IHtmlDocumentItem[] ShortTermStiffnessResults()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_TotalLoad") + " (ST<sub>TOT</sub>)";
            return StiffnessResultsSection(stiffnessResultVM.ShortTermStiffnessTotalLoad, title, "ShortTerm");
        }

        IHtmlDocumentItem[] LongTermStiffnessResults()
        {
            VALTETIAString title = new VALTETIAStringTranslate("GUI_LongTermStiffness_LongTermLoad") + " (LT<sub>LT</sub>)";
            return StiffnessResultsSection(stiffnessResultVM.LongTermStiffnessLongTermLoad, title, "LongTerm");
        }

        /// <summary>
        /// Assembles the parts of one stiffness set in display order. For an uncracked set this
        /// gives the title, the modulus table, the uncracked characteristics table, the note and a
        /// values table with uncracked and effective rows. A cracked set additionally gets a
        /// cracked characteristics table, the picture, a cracked values row and the equation
        /// blocks.
        /// </summary>
        IHtmlDocumentItem[] StiffnessResultsSection(StiffnessSetVM stiffnessSet, VALTETIAString title, string termType)
        {

            List<IHtmlDocumentItem> lstParts = new List<IHtmlDocumentItem>();
            lstParts.Add(new HtmlParagraph(title, "paragraph-table-title"));

            lstParts.AddRange(CrossSectionCharacteristicsModulusDocumentTable(stiffnessSet.UncrackedCharacteristics, new VALTETIAStringTranslate("GUI_Characteristics")));
            lstParts.AddRange(CrossSectionCharacteristicsDocumentTable(stiffnessSet.UncrackedCharacteristics, new VALTETIAStringTranslate("GUI_CrossSectionCharacteristics"), new VALTETIAStringTranslate("GUI_UncrackedStateI")));

            // Computed once and reused in all four branches, so the tables, picture and equations
            // agree on the cracked state.
            bool isCracked = IsCrossSectionCracked(stiffnessSet);
            if (isCracked)
            {
                // The title is passed as null, so this cracked table shows only its column header
                // and sits under the uncracked table's heading.
                lstParts.AddRange(CrossSectionCharacteristicsDocumentTable(stiffnessSet.CrackedCharacteristics, null, new VALTETIAStringTranslate("GUI_CrackedStateII")));
            }
            // The note is added in both cracked and uncracked cases.
            lstParts.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_StiffnessCssCharacteristicsNote"), "note"));

            if (isCracked)
            {
                lstParts.AddRange(StiffnessStressDistributionPicture(stiffnessSet, termType));
            }

            // isCracked is forwarded so the values table adds its cracked row only when cracked
            // characteristics were shown above.
            lstParts.AddRange(StiffnessValuesDocumentTable(stiffnessSet, new VALTETIAStringTranslate("GUI_StiffnessValues"), isCracked));
            if (isCracked)
            {
                lstParts.Add(new HtmlParagraph(new VALTETIAStringTranslate("GUI_DetailedResults"), "paragraph-table-title"));
                // Equation blocks come in this order: cracking values, zeta, then effective EA,
                // EIy and EIz. The three effective blocks differ only by the variable they are
                // given.
                lstParts.Add(new CrackingValuesEquationEC23(stiffnessSet, DocumentSettings, Variables));
                lstParts.Add(new ZetaEquationEC23(stiffnessSet, DocumentSettings, Variables));
                lstParts.Add(new EffectiveStiffnessEquationEC23(stiffnessSet, DocumentSettings, Variables, EnumVariable.StiffnessEA));
                lstParts.Add(new EffectiveStiffnessEquationEC23(stiffnessSet, DocumentSettings, Variables, EnumVariable.StiffnessEIy));
                lstParts.Add(new EffectiveStiffnessEquationEC23(stiffnessSet, DocumentSettings, Variables, EnumVariable.StiffnessEIz));
            }

            return lstParts.ToArray();
        }

        /// <summary>
        /// A null set counts as uncracked, so a missing set produces no cracked parts.
        /// </summary>
        bool IsCrossSectionCracked(StiffnessSetVM stiffnessSet)
        {
            if (stiffnessSet == null) { return false; }
            return stiffnessSet.IsCracked;
        }

		/// <summary>
		/// Like the two helpers below, it returns an empty array for null input, so AddRange adds
		/// nothing instead of a null item.
		/// </summary>
		IHtmlDocumentItem[] CrossSectionCharacteristicsModulusDocumentTable(StiffnessCharacteristicsVM stiffnessSet, VALTETIAString title)
		{
			if (stiffnessSet != null)
			{
                var table = new CrossSectionCharacteristicsModulusTable(DocumentSettings, Variables, stiffnessSet, title, reinforcedCrossSectionVM);
                return new IHtmlDocumentItem[] { table };
			}

			return new IHtmlDocumentItem[] { };
		}

		/// <summary>
		/// firstColumnHeader is optional and labels the state row, uncracked or cracked.
		/// </summary>
		IHtmlDocumentItem[] CrossSectionCharacteristicsDocumentTable(StiffnessCharacteristicsVM stiffnessSet, VALTETIAString title, VALTETIAString firstColumnHeader = null)
		{
			if (stiffnessSet != null)
			{
                var table = new StiffnessCharacteristicsTableEC23(DocumentSettings, Variables, stiffnessSet, title, firstColumnHeader);
                return new IHtmlDocumentItem[] { table };
			}

			return new IHtmlDocumentItem[] { };
		}

		/// <summary>
		/// Besides the set, the table receives the result's Linear stiffness values.
		/// </summary>
		IHtmlDocumentItem[] StiffnessValuesDocumentTable(StiffnessSetVM stiffnessSet, VALTETIAString title, bool isCracked)
		{
			if (stiffnessSet != null)
			{
                var table = new StiffnessResultsTableEC23(DocumentSettings, Variables, stiffnessSet, stiffnessResultVM.Linear, title, isCracked);
                return new IHtmlDocumentItem[] { table };
			}

			return new IHtmlDocumentItem[] { };
		}


		/// <summary>
		/// Builds the overview table for the whole result rather than for one combination type. It
		/// passes false as the final argument, as the coefficients helper below also does.
		/// </summary>
		IHtmlDocumentItem[] StiffnessOverviewTable()
		{
			return new IHtmlDocumentItem[] { new StiffnessOverviewTableEC23(DocumentSettings, Variables, stiffnessResultVM, new VALTETIAStringTranslate("GUI_StiffnessOverview"), false)};
		}

		IHtmlDocumentItem[] StiffnessKCoefficientsTable()
		{
			return new IHtmlDocumentItem[] { new StiffnessKCoefficientsTableEC23(DocumentSettings, Variables, stiffnessResultVM, new VALTETIAStringTranslate("GUI_StiffnessKCoefficients"), false) };
		}

		/// <summary>
		/// Builds one combination type's section. Input forces and the combination rule appear only
		/// when input forces exist. The overview and coefficient tables are always added. Result
		/// sections follow in the fixed order G, LT short-term, LT long-term, TOT, TOT,F.
		/// </summary>
		IHtmlDocumentItem[] CombinationTypeChapter(StiffnessCombinationTypeVM combiVM, string titleKey)
        {
            List<IHtmlDocumentItem> lstParts = new List<IHtmlDocumentItem>();

            lstParts.Add(new HtmlParagraph(new VALTETIAStringTranslate(titleKey), "paragraph-table-title"));

            if (combiVM.InputInternalForces != null)
            {
                // Settings is assigned before both the forces table and the combination rule are
                // built from this object, so both see flexure mode.
                combiVM.InputInternalForces.Settings = global::MelnoVex.Results.InternalForcesSettings.eFlexure;
                lstParts.Add(InputInternalForcesDocumentTable(combiVM.InputInternalForces));
                // Passed by ref, so the helper works on this same list and may add to it or
                // replace it.
                AddCombinationRule(ref lstParts, combiVM.InputInternalForces);
            }

            // These constructors take the combination view model, unlike the whole-result helpers
            // above.
            lstParts.Add(new Checks.StiffnessOverviewTableEC23(DocumentSettings, Variables, combiVM, stiffnessResultVM.Linear, new VALTETIAStringTranslate("GUI_StiffnessOverview")));
            lstParts.Add(new Checks.StiffnessKCoefficientsTableEC23(DocumentSettings, Variables, combiVM, new VALTETIAStringTranslate("GUI_StiffnessKCoefficients")));

            // The Combi_ prefix keeps these picture names apart from those built by the top-level
            // helpers.
            if (combiVM.HasShortTermStiffnessPermanentLoad)
            {
                VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_PermanentLoad") + " (ST<sub>G</sub>)";
                lstParts.AddRange(StiffnessResultsSection(combiVM.ShortTermStiffnessPermanentLoad, title, "Combi_ShortTermPermanentLoad"));
            }
            if (combiVM.HasShortTermStiffnessLongTermLoad)
            {
                VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_LongTermLoad") + " (ST<sub>LT</sub>)";
                lstParts.AddRange(StiffnessResultsSection(combiVM.ShortTermStiffnessLongTermLoad, title, "Combi_ShortTermLongTermLoad"));
            }
            if (combiVM.HasLongTermStiffnessLongTermLoad)
            {
                VALTETIAString title = new VALTETIAStringTranslate("GUI_LongTermStiffness_LongTermLoad") + " (LT<sub>LT</sub>)";
                lstParts.AddRange(StiffnessResultsSection(combiVM.LongTermStiffnessLongTermLoad, title, "Combi_LongTermLongTermLoad"));
            }
            if (combiVM.HasShortTermStiffnessTotalLoad)
            {
                VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_TotalLoad") + " (ST<sub>TOT</sub>)";
                lstParts.AddRange(StiffnessResultsSection(combiVM.ShortTermStiffnessTotalLoad, title, "Combi_ShortTermTotalLoad"));
            }
            // Reuses the total-load caption key and tells the frequent variant apart only through
            // its TOT,F subscript.
            if (combiVM.HasShortTermStiffnessFreqTotalLoad)
            {
                VALTETIAString title = new VALTETIAStringTranslate("GUI_ShortTermStiffness_TotalLoad") + " (ST<sub>TOT,F</sub>)";
                lstParts.AddRange(StiffnessResultsSection(combiVM.ShortTermStiffnessFreqTotalLoad, title, "Combi_ShortTermFreqTotalLoad"));
            }

            return lstParts.ToArray();
        }

        IHtmlDocumentItem[] StiffnessStressDistributionPicture(StiffnessSetVM stiffnessSet, string termType)
        {
            // Without a response result there is nothing to draw, so an empty array is returned
            // and no picture is added.
            if (stiffnessSet == null || stiffnessSet.ResponseResult == null) {
                return new IHtmlDocumentItem[] { };
            }

            // Falls back to the chapter's cross-section when the set has no uncracked
            // characteristics, or those have no cross-section.
            var crossSectionVM = stiffnessSet.UncrackedCharacteristics?.CrossSectionVM ?? reinforcedCrossSectionVM;

            // The name is derived from termType, and the picture file is placed in the document's
            // temp directory.
            string pictureFileName = GeneratePictureNameForDocument("StiffnessStressDistributionPicture_" + termType);
            // The fixed 590 by 150 pixel size gives every stress distribution picture the same
            // wide strip shape.
            int widthPixel = 590;
            int heightPixel = 150;
            var settingsSVG = new SvgCreatorSetting(Path.Combine(DocumentSettings.IO.TempDirectory.FullName, pictureFileName), widthPixel, heightPixel, DocumentSettings.PictureType);
            // The picture is drawn before the HtmlPicture is created, so the file exists when the
            // settings are handed to the document.
            DrawPicture(sceneCreator.CreateImage, settingsSVG, crossSectionVM, stiffnessSet.ResponseResult);
            return new IHtmlDocumentItem[] { new HtmlPicture(settingsSVG, new HtmlParagraph(new VALTETIAStringTranslate("GUI_StressDistributionCrackedCss"), "paragraph-table-title")) };
        }
        #endregion
    }
}
