/*
 * Builds one chapter of an HTML calculation report: for each detailing check result that is
 * present, a titled section made of pictures, force tables, variable tables and equations. Chapter
 * sets the sections in a fixed order, and each section is built by methods that return arrays of
 * document items. Most sections are added only when the result list holds a check result of a
 * matching type. The provision builders are always added and come back empty when their result is
 * missing. Equation builders wrap a renderer over the shared result and Variables, and picture
 * builders write an image file into the document's temp directory and return it as a picture item.
 */
using System.Linq;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    /// <summary>
    /// Overrides Chapter to choose which check sections appear and in what order, and adds builders
    /// for the EC result types. Headers, tables, stress-strain pictures, the scene creators and
    /// RenderEquation all come from the base chapter.
    /// </summary>
    public class DetailingRulesEcChapter : DetailingRulesBaseChapter
    {
        #region Vlastnosti

        /// <summary>
        /// Typed view of the check result passed to the constructor, used for the concrete-cover
        /// parts, which read the ConcreteCover property on this type rather than an entry in the
        /// generic result list. Those parts read it without a null check of their own.
        /// </summary>
        protected MelnoVex.Results.DetailingRulesResultECVM DetailingRulesResultEcVm { get; private set; }

        #endregion

        #region Konstruktory

        /// <summary>
        /// Hands the base chapter a new CodeTableBuilderEc2 as its code-table builder and passes
        /// the other arguments through unchanged.
        /// </summary>
        public DetailingRulesEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            MelnoVex.Results.BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(
                pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, new CodeTableBuilderEc2(),
                variables)
        {
            // This is an as-cast, so a result of any other type leaves the property null instead
            // of throwing.
            DetailingRulesResultEcVm = baseCheckResultVM as MelnoVex.Results.DetailingRulesResultECVM;
        }

        #endregion

        #region Metody

        /// <summary>
        /// Vynecha nepouzivane zakresleni obrazku respektive kontrol.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // The order of the AddSection calls is the order of sections in the report. The main
            // result and the cross-section overview come first and are always added.
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);

            // Each Exists test keeps a section out of the writer when that check was not produced.
            // The title builders still handle a missing VM through their own null checks.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinLongReinfSpacingVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    MinLongReinfSpacingParagraph, MinLongReinfSpacingPicture, Ec_8_2_2_EquationVariables, Ec_8_2_2_Equation);
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MinColumnLongReinfDiameterECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_9_5_2_1_Paragraph, MinColumnLongReinfDiameterEcPicture, Ec_9_5_2_1_EquationVariables,
                    Ec_9_5_2_1_Equation);
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MinCircleColumnLongReinfNumberVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_9_5_2_4_Paragraph, Ec_9_5_2_4_Equation);
            }

            // Added without a test. In this class AddProvision_9_5_2_4_Dist returns an empty
            // array, so the section has content only when a derived chapter overrides it.
            writer.AddSection(bookMarkName.Equations,
                AddProvision_9_5_2_4_Dist);

            // MinReinfAreaEC and AddMinAsBrittleFailureCheck decide inside whether they have
            // anything to show, so neither needs an outer Exists test. The second one is empty in
            // this class.
            writer.AddSection(bookMarkName.Equations,
                MinReinfAreaEC);
            writer.AddSection(bookMarkName.Equations,
                AddMinAsBrittleFailureCheck);

            if (DetailingRulesResultVM.Results.Exists(c => c is MinTotalLongReinfAsECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_9_5_2_2_Paragraph, Ec_9_5_2_2_EquationVariables, Ec_9_5_2_2_Equation);
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MaxReinfAreaECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_9_2_1_1_3_Paragraph, Ec_9_2_1_1_3_EquationVariables, Ec_9_2_1_1_3_Equation);
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MinShearRatioECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    MinShearRation_Paragraph, MinShearRatioPicture,
                    Ec_9_2_2_5_EquationVariables, Ec_9_2_2_5_Equation);
            }

            // The shear-stirrup, column-stirrup and torsion provisions each test for their own
            // result type and return an empty array when it is absent.
            writer.AddSection(bookMarkName.Equations,
                AddProvision_9_2_2_6);

            if (DetailingRulesResultVM.Results.Exists(c => c is MinColumnStirrupDiameterECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_9_5_3_1_Paragraph, MinColumnStirrupDiameterEcPicture,
                    Ec_9_5_3_1_EquationVariables, Ec_9_5_3_1_Equation);
            }

            writer.AddSection(bookMarkName.Equations,
                AddProvision_9_5_3_3);

            writer.AddSection(bookMarkName.Equations,
                AddProvidions_9_2_3_3);

            if (DetailingRulesResultVM.Results.Exists(c => c is MaxTorsionLongReinfDistanceECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    MaxTorsionLongReinfDistance_Paragraph, MaxTorsionLongReinfDistanceEcPicture,
                    Ec_9_2_3_4_EquationVariables, Ec_9_2_3_4_Equation);
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MinPreTendonsSpacingECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_8_10_1_2_1_Paragraph, MinPreTendonsSpacingEcPicture,
                    Ec_8_10_1_2_1_EquationVariables, Ec_8_10_1_2_1_Equation);
            }

            if (DetailingRulesResultVM.Results.Exists(c => c is MinPostTendonDuctSpacingECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_8_10_1_3_3_Paragraph, MinDuctSpacingEcPicture,
                    Ec_8_10_1_3_3_EquationVariables, Ec_8_10_1_3_3_Equation);
            }

            // The concrete-cover section is chosen by the typed ConcreteCover property, not by an
            // entry in Results, so DetailingRulesResultEcVm must be non-null when this line runs.
            if (DetailingRulesResultEcVm.ConcreteCover != null)
            {
                writer.AddSection(bookMarkName.Equations,
                    Ec_4_4_1_Paragraph, MinConcreteCoverPicture, Ec_4_4_1_1_Equation, Ec_4_4_1_2_Equation, Ec_4_4_Ut_Equation);
            }

            // AddProvision_7_3_2_2 looks up its own crack-width result and stays empty without it.
            writer.AddSection(bookMarkName.Equations,
                AddProvision_7_3_2_2);

            // The cracking-moment section follows the cover and crack-width sections, and the
            // nonconformities table closes the chapter.
            writer.AddSection(bookMarkName.Equations,
                CrackingMomentCheckEC);

            writer.AddSection(bookMarkName.Nonconformities,
                NonconformitiesTable);
        }
        /// <summary>
        /// Returns the first CrackingMomentCheckECVM in Results, or null when there is none. All
        /// three interaction-diagram builders start from this lookup.
        /// </summary>
        private MelnoVex.Results.CrackingMomentCheckECVM GetCrackingMomentCheckECVM()
        {
            return DetailingRulesResultVM.Results.Exists(c => c is MelnoVex.Results.CrackingMomentCheckECVM) == false
                ? null
                : DetailingRulesResultVM.Results.Find(c => c is MelnoVex.Results.CrackingMomentCheckECVM) as MelnoVex.Results.CrackingMomentCheckECVM;
        }

        /// <summary>
        /// Produces the interaction-diagram picture. It returns an empty array when the check, its
        /// capacity result or that capacity's response result is missing.
        /// </summary>
        private IHtmlDocumentItem[] InteractionDiagramPictureDetailingRulesEc2Chapter()
        {
            var interactionDiagramVM = GetCrackingMomentCheckECVM();
            if (interactionDiagramVM?.CapacityResult == null
                || interactionDiagramVM.CapacityResult.ResponseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }
            // Set before the parameterless inherited InteractionDiagramPicture call, which gets no
            // capacity result as an argument. The table builder below writes the same field with
            // the same value.
            _interactionDiagramTableCapacityVM = interactionDiagramVM.CapacityResult;

            return InteractionDiagramPicture();
        }

        /// <summary>
        /// Builds the right-hand side of the content block: the inherited interaction-diagram
        /// table, a break, then the capacity equation, all for one capacity result. It is empty
        /// under the same conditions as the picture.
        /// </summary>
        private IHtmlDocumentItem[] InteractionDiagramTableAndEquationDetailingRulesEc2Chapter()
        {
            var interactionDiagramVM = GetCrackingMomentCheckECVM();
            if (interactionDiagramVM?.CapacityResult == null
                || interactionDiagramVM.CapacityResult.ResponseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }

            _interactionDiagramTableCapacityVM = interactionDiagramVM.CapacityResult;
            var result = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();

            // The inherited table is called with no arguments, which is why the field is assigned
            // first.
            result.AddRange(InteractionDiagramTable());

            result.AddRange(Break());

            // This call goes to the CapacityEquation override in this class, so the EC
            // ultimate-capacity renderer is used.
            result.AddRange(CapacityEquation(interactionDiagramVM.CapacityResult));

            return result.ToArray();
        }

        /// <summary>
        /// Pairs the picture and the table-plus-equation in one block split 4 to 6. The guard is
        /// repeated here, so a missing capacity result gives no block at all rather than a block
        /// with two empty sides.
        /// </summary>
        private IHtmlDocumentItem[] InteractionDiagramContentBlockDetailingRulesEc2Chapter()
        {
            var interactionDiagramVM = GetCrackingMomentCheckECVM();
            if (interactionDiagramVM?.CapacityResult == null
                || interactionDiagramVM.CapacityResult.ResponseResult == null)
            {
                return new IHtmlDocumentItem[0];
            }

            // Arguments are evaluated in order, so the picture builder runs before the table
            // builder. Both write the shared field with the same capacity result before the block
            // is built.
            var contentBlock = new HtmlContentBlock(
                    InteractionDiagramPictureDetailingRulesEc2Chapter(),
                    InteractionDiagramTableAndEquationDetailingRulesEc2Chapter(),
                    null,
                    null,
                    ContentBlockConfig.Ratio(4, 6));


            return new[] { contentBlock };
        }

        /// <summary>
        /// Replaces the base capacity equation with CheckOfUltimateEquationEc2. The renderer's own
        /// title, with the chapter value appended, is passed through GeneratePictureNameForDocument
        /// before rendering.
        /// </summary>
        protected override MelnoVex.IHtmlDocumentItem[] CapacityEquation(MelnoVex.Results.CapacityResultVm capacityResultVM)
        {   
            var html = new MelnoVex.Document.Checks.CheckOfUltimateEquationEc2(capacityResultVM, documentSettings, Variables);
            html.Title = GeneratePictureNameForDocument(html.Title + chapter);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(html) };
        }

        /// <summary>
        /// Like every equation builder here, creates one renderer over the shared check result,
        /// document settings and Variables, and returns its RenderEquation output as a one-item
        /// array.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_8_2_2_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_8_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_8_2_2_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_8_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Section title built from a single translation key in the table-title style, with no item
        /// name appended.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_1_Paragraph()
        {
            return new[]
            {
                new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_MinTensionReinforcement"), "paragraph-table-title", false)
            };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_1_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_1_1_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_1_EquationVariables()
        {
            // The only variables renderer that is also told whether the cross-section has a
            // composite part; this flag is true when CompositeCss is non-null.
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_1_1_1_EquationVariables(DetailingRulesResultVM, reinforcedCrossSectionVM.CompositeCss != null, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        private MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_3_Paragraph()
        {
            return new[]
            {
                new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_MaxCssReinforcement"), "paragraph-table-title", false)
            };
        }

        /// <summary>
        /// Not virtual, unlike most equation builders, so a derived chapter cannot replace it; the
        /// same holds for its variables builder.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_3_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_1_1_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_3_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_1_1_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Called only from AddProvision_9_2_2_6, right after its variables builder.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_2_6_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_2_6_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_2_6_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_2_6_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Title from the translation key, extended with " - " and the item name of the first
        /// MinColumnStirrupDiameterECVM when one exists. ItemName itself is not tested here, unlike
        /// in the tendon and duct titles.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_9_5_3_1_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MinimumStirrupDiameter");

            var vm = DetailingRulesResultVM.Results.Find(c => c is MinColumnStirrupDiameterECVM) as MinColumnStirrupDiameterECVM;
            if (vm != null)
            {
                title += " - " + vm.ItemName;
            }

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_3_1_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_3_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_3_1_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_3_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Same pattern for the column stirrup-distance result; it is protected and is used by
        /// AddProvision_9_5_3_3.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] Ec_9_5_3_3_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MaxShearStirrupsDistance");
            var vm = DetailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnECVM) as MaxStirrupsDistanceColumnECVM;
            if (vm != null)
            {
                title += " - " + vm.ItemName;
            }

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }

        /// <summary>
        /// Reached only through AddProvision_9_5_3_3, after the variables builder below.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_3_3_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_3_3_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Reached only through the torsion provision AddProvidions_9_2_3_3.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_3_3_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_3_3_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_9_2_3_4_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_3_4_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_9_2_3_4_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_3_4_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_2_5_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_2_5_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_2_2_5_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_2_2_5_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        /// <summary>
        /// Adds the item name of the first MinColumnLongReinfDiameterECVM to the title when that
        /// result exists.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_1_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MinimumBarDiameter");

            var vm = DetailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterECVM) as MinColumnLongReinfDiameterECVM;
            if (vm != null)
            {
                title += " - " + vm.ItemName;
            }

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }

        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_1_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_2_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };

        }
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_1_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_2_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        private MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_2_Paragraph()
        {
            return new[]
            {
                new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_MinTotalLongReinforcement"), "paragraph-table-title", false)
            };
        }
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_2_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        protected virtual MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_2_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Fixed title only; no item name is looked up for this check.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_4_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MinimumBarsNumber");
            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }
        protected MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_4_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_9_5_2_4_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Appends the item name only when both the VM and its ItemName are non-null.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_8_10_1_2_1_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MinPreTendonSpacing");
            var vm = DetailingRulesResultVM.Results.Find(c => c is MinPreTendonsSpacingECVM) as MinPreTendonsSpacingECVM;
            if (vm != null && vm.ItemName != null)
                title += " - " + vm.ItemName;

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_8_10_1_2_1_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_8_10_1_2_1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        protected MelnoVex.IHtmlDocumentItem[] Ec_8_10_1_2_1_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_8_10_1_2_1_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// The strictest of the title builders: the suffix needs a VM, a non-null ItemName and a
        /// non-empty ItemName.Value. An empty name therefore gives the plain title rather than a
        /// trailing " - ".
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_8_10_1_3_3_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MinDuctSpacing");
            var vm = DetailingRulesResultVM.Results.Find(c => c is MinPostTendonDuctSpacingECVM) as MinPostTendonDuctSpacingECVM;
            if (vm != null && vm.ItemName != null && !string.IsNullOrEmpty(vm.ItemName.Value))
                title += " - " + vm.ItemName;

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_8_10_1_3_3_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_8_10_1_3_3_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };

        }
        protected MelnoVex.IHtmlDocumentItem[] Ec_8_10_1_3_3_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_8_10_1_3_3_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };

        }

        /// <summary>
        /// Builds the whole crack-width minimum-reinforcement section from the first
        /// MinLongReinfAsForCrackWidthVM, or nothing when there is none. The order is title,
        /// governing-part text and picture, the kc coefficient block, a calculation paragraph, then
        /// forces and pictures, and finally the variables and equation.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] AddProvision_7_3_2_2()
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();

            if (DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) is MinLongReinfAsForCrackWidthVM vm)
            {
                Add_7_3_2_2_HeaderAndPicture(items, vm);

                AddKcData(items, vm);

                items.Add(new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_Calc_Min_Reinf_Area"), "paragraph-normal", false));

                // Without a response result, the force tables and pictures are skipped, but the
                // variables and equation are still rendered.
                if (vm.ResponseResult != null)
                {
                    items.AddRange(InternalForcesDetailingDocumentTable(vm.AllForces, vm.InputInternalForces));

                    // The cracking-forces table needs the cracking forces, the input forces and
                    // their total resultant forces. If any of them is null, only the general
                    // forces table appears. The single cracking-force set is wrapped in a list
                    // because the table builder takes a list.
                    if (vm.CrackingForces != null && vm.InputInternalForces != null && vm.InputInternalForces.TotalResultantForces != null)
                    {
                    items.Add(TotalForcesAtCracking());
                    var internalForces = new System.Collections.Generic.List<MelnoVex.Results.InternalForcesVM> { vm.CrackingForces };
                    items.AddRange(InternalForcesCrackingMomenntDocumentTable(internalForces));
                }

                    // PresentationIZO selects the crack-width picture followed by its commentary
                    // note. Otherwise the inherited stress-strain picture is drawn from the same
                    // response under the same header key.
                    if (vm.ResponseResult.PresentationIZO)
                    {
                        items.AddRange(MinAsCrackWidthPicture(reinforcedCrossSectionVM, vm, "GUI_StressStrainBrittleFailureCrackingMoment"));
                        items.AddRange(MinAsCrackWidthPictureNote());
                    }
                    else
                    {
                        items.AddRange(StressStrainPicture(reinforcedCrossSectionVM, vm.ResponseResult,
                            "GUI_StressStrainBrittleFailureCrackingMoment", true));
                    }
                }

                items.AddRange(Ec_7_3_2_2_EquationVariables());

                items.AddRange(Ec_7_3_2_2_Equation());
            }

            return items.ToArray();
        }

        /// <summary>
        /// Adds the title, the governing-part paragraph and the part picture. The commentary note
        /// follows only when kc data exists; it uses the web wording when IsVertical is true and
        /// the flange wording otherwise.
        /// </summary>
        protected void Add_7_3_2_2_HeaderAndPicture(System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem> items, MelnoVex.Results.MinLongReinfAsForCrackWidthVM vm)
        {
            items.AddRange(Ec_7_3_2_2_Paragraph());

            items.Add(new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_Governing_Part_Css"), "paragraph-normal", false));

            items.AddRange(MinLongReinfAsForCrackEcPicture());

            if (vm.KcData != null)
            {
                var noteText = vm.KcData.IsVertical ? new MelnoVex.VALTETIAStringTranslate("GUI_7_3_2_Note_Web") : new MelnoVex.VALTETIAStringTranslate("GUI_7_3_2_Note_Flange");
                items.Add(new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_Note") + " " + noteText, "paragraph-commentary", false));
            }
        }

        /// <summary>
        /// Adds the kc coefficient block, or nothing when KcData is null. Vertical parts get their
        /// header, a forces table and mean-stress picture when KcData has a response, the kc
        /// variables, the k1 equation when needed, and the kc equation. Other parts get a different
        /// header and only the kc variables and equation.
        /// </summary>
        private void AddKcData(System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem> items, MelnoVex.Results.MinLongReinfAsForCrackWidthVM vm)
        {
            if (vm.KcData == null)
            {
                return;
            }

            if (vm.KcData.IsVertical)
            {
                items.Add(new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_Coeff_7_3_2_Header"), "paragraph-normal", false));

                if (vm.KcData.ResponseResult != null)
                {
                    items.AddRange(InternalForcesDetailingDocumentTable(vm.KcData.AllForces, vm.InputInternalForces));
                    items.AddRange(StressStrainPicture(reinforcedCrossSectionVM, vm.KcData.ResponseResult, "GUI_StressStrainMeanStress", true));
                }

                items.AddRange(Ec_7_3_2_2_kc_EquationVariables());

                // The k1 equation appears only when K1 differs from 1.5 beyond the 0.001
                // tolerance. For example, K1 = 1.5005 counts as 1.5 and skips it, while K1 = 1.0
                // shows it. When shown, it always comes before the kc equation.
                if (!MelnoVex.Numeric.AreEquals(vm.KcData.K1, 1.5, 0.001))
                        items.AddRange(Ec_7_3_2_2_k1_Equation());

                    items.AddRange(Ec_7_3_2_2_kc_Equation());
            }
            else
            {
                items.Add(new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_Coeff_7_3_2__Eq_7_3_Header"), "paragraph-normal", false));

                items.AddRange(Ec_7_3_2_2_kc_EquationVariables());
                items.AddRange(Ec_7_3_2_2_kc_Equation());
            }
        }

        /// <summary>
        /// Crack-width title, reused by Add_7_3_2_2_HeaderAndPicture.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] Ec_7_3_2_2_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MinTensionReinforcementCrackWidth");

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }
        /// <summary>
        /// The crack-width renderers receive the whole result, not the VM found in
        /// AddProvision_7_3_2_2.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_7_3_2_2_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_7_3_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        protected MelnoVex.IHtmlDocumentItem[] Ec_7_3_2_2_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_7_3_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        private MelnoVex.IHtmlDocumentItem[] Ec_7_3_2_2_kc_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_7_3_2_2_kc_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_7_3_2_2_kc_EquationVariables()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_7_3_2_2_kc_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        private MelnoVex.IHtmlDocumentItem[] Ec_7_3_2_2_k1_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec_7_3_2_2_k1_Equation(DetailingRulesResultVM, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }
        /// <summary>
        /// Shear stirrup spacing: paragraph, picture, variables and equation, only when a
        /// MaxShearStirrupsDistanceECVM exists. Otherwise it is empty, so Chapter can add it
        /// without a test.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] AddProvision_9_2_2_6()
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxShearStirrupsDistanceECVM))
            {
                items.AddRange(MaxShearStirrupsDistanceParagraph());

                items.AddRange(MaxShearStirrupsDistanceEcPicture());

                items.AddRange(Ec_9_2_2_6_EquationVariables());

                items.AddRange(Ec_9_2_2_6_Equation());
            }

            return items.ToArray();
        }

        /// <summary>
        /// Same four-part shape for column stirrup spacing; it is virtual, so a derived chapter can
        /// change the layout.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] AddProvision_9_5_3_3()
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxStirrupsDistanceColumnECVM))
            {
                items.AddRange(Ec_9_5_3_3_Paragraph());

                items.AddRange(MaxStirrupsDistanceColumnEcPicture());

                items.AddRange(Ec_9_5_3_3_EquationVariables());

                items.AddRange(Ec_9_5_3_3_Equation());
            }

            return items.ToArray();
        }

        /// <summary>
        /// Torsion stirrup spacing draws two pictures, one for the shear item and one for the
        /// torsion item, before the variables and equation.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] AddProvidions_9_2_3_3() // Torsion
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxTorsionStirrupsDistanceECVM))
            {
                items.AddRange(MaxTorsionStirrupsDistanceParagraph());

                items.AddRange(MaxTorsionStirrupsDistanceEcShearItemPicture());
                items.AddRange(MaxTorsionStirrupsDistanceEcTorsionItemPicture());

                items.AddRange(Ec_9_2_3_3_EquationVariables());

                items.AddRange(Ec_9_2_3_3_Equation());
            }

            return items.ToArray();
        }

        /// <summary>
        /// Returns an empty array in this class, although Chapter always adds it.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] AddProvision_9_5_2_4_Dist()
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();

            return items.ToArray();
        }

        /// <summary>
        /// Title for the column bar-distance check, with the item name of the first
        /// MaxColumnLongReinfDistanceECVM appended when one exists.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] Ec_9_5_2_4_Dist_Paragraph()
        {
            MelnoVex.VALTETIAString title = new MelnoVex.VALTETIAStringTranslate("GUI_MaxTorsionBarsDistance");
            var vm = DetailingRulesResultVM.Results.Find(c => c is MaxColumnLongReinfDistanceECVM) as MaxColumnLongReinfDistanceECVM;
            if (vm != null)
            {
                title += " - " + vm.ItemName;
            }

            return new[]
            {
                new MelnoVex.HtmlParagraph(title, "paragraph-table-title", false)
            };
        }
        /// <summary>
        /// Draws the column bar-distance picture only when the VM exists and has Bars. The size is
        /// 220 by 160 and the aspect ratio passed is 220 * 1.0 / 160 = 1.375. The 1.0 forces
        /// floating-point division, since 220 / 160 in integers would give 1.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] MaxColumnLongReinfDistanceEcPicture()
        {
            if (DetailingRulesResultVM.Results.Find(c => c is MaxColumnLongReinfDistanceECVM) is MaxColumnLongReinfDistanceECVM vm && vm.Bars != null)
            {
                string path = GeneratePictureNameForDocument("MaxColumnLongReinfDistanceEcPicture");
                int pictureWidth = 220;
                int pictureHeight = 160;
                MelnoVex.SvgCreatorSetting settings = new MelnoVex.SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, path), pictureWidth, pictureHeight, documentSettings.PictureType);
                DrawPicture(sceneCreator.CreateDetailigRulesColumnMaxLongReinfDistanceImage, reinforcedCrossSectionVM, settings, vm, pictureWidth * 1.0 / pictureHeight);
                return new MelnoVex.IHtmlDocumentItem[] { new MelnoVex.HtmlPicture(settings) };
            }

            return new MelnoVex.IHtmlDocumentItem[0];
        }

        /// <summary>
        /// Gives a picture only for a found VM whose IdCompoment is positive. The component and
        /// owner ids are passed to the inherited extreme-layer image.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] MinColumnLongReinfDiameterEcPicture()
        {
            if (DetailingRulesResultVM.Results.Find(c => c is MinColumnLongReinfDiameterECVM) is MinColumnLongReinfDiameterECVM vm && vm.IdCompoment > 0)
            {
                string path = GeneratePictureNameForDocument("MinColumnLongReinfDiameterEcPicture");
                return CreateDetailigRulesExtremeLayerImage(vm.IdCompoment, vm.OwnerId, path);
            }

            return new MelnoVex.IHtmlDocumentItem[0];
        }

        /// <summary>
        /// The inherited stirrup image is requested with the ids, no shear item, and
        /// EnumVariable.BarDiameter.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] MinColumnStirrupDiameterEcPicture()
        {
            if (DetailingRulesResultVM.Results.Find(c => c is MinColumnStirrupDiameterECVM) is MinColumnStirrupDiameterECVM vm && vm.IdCompoment > 0)
            {
                string path = GeneratePictureNameForDocument("MinColumnStirrupDiameterEcPicture");
                return CreateDetailigRulesExtremeStirrupImage(vm.IdCompoment, vm.OwnerId, path, null, MelnoVex.EnumVariable.BarDiameter);
            }

            return new MelnoVex.IHtmlDocumentItem[0];
        }

        private MelnoVex.IHtmlDocumentItem[] MaxStirrupsDistanceColumnEcPicture()
        {
            if (DetailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnECVM) is MaxStirrupsDistanceColumnECVM vm && vm.IdCompoment > 0)
            {
                string path = GeneratePictureNameForDocument("MaxStirrupsDistanceColumnEcPicture");
                return CreateDetailigRulesExtremeStirrupImage(vm.IdCompoment, vm.OwnerId, path, null, MelnoVex.EnumVariable.BarDiameter);
            }
            return new MelnoVex.IHtmlDocumentItem[0];
        }

        /// <summary>
        /// The tendon and duct spacing results are both drawn by the shared overload below. A
        /// missing VM arrives there as null and gives no picture.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] MinPreTendonsSpacingEcPicture()
        {
            var vm = DetailingRulesResultVM.Results.Find(c => c is MinPreTendonsSpacingECVM) as MinPreTendonsSpacingECVM;
            return MinDuctSpacingEcPicture(vm);
        }

        private MelnoVex.IHtmlDocumentItem[] MinDuctSpacingEcPicture()
        {
            var vm = DetailingRulesResultVM.Results.Find(c => c is MinPostTendonDuctSpacingECVM) as MinPostTendonDuctSpacingECVM;
            return MinDuctSpacingEcPicture(vm);
        }

        /// <summary>
        /// Draws only when the two dimension points are more than 0.001 apart, so coincident points
        /// (distance 0) give no picture. It uses the same 220 by 160 size and 1.375 ratio as the
        /// other small pictures.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] MinDuctSpacingEcPicture(MinDuctSpacingECVM vm)
        {
            if (vm != null && MelnoVex.Numeric.IsMore(vm.DimPoint1.GetDistanceToPoint(vm.DimPoint2), 0.001))
            {
                string path = GeneratePictureNameForDocument("MinDuctSpacingEcPicture");
                int pictureWidth = 220;
                int pictureHeight = 160;
                MelnoVex.SvgCreatorSetting settings = new MelnoVex.SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, path), pictureWidth, pictureHeight, documentSettings.PictureType);
                DrawPicture(sceneCreator.CreateDetailigRulesMinDuctDistanceImage, reinforcedCrossSectionVM, settings, vm, pictureWidth * 1.0 / pictureHeight);
                return new MelnoVex.IHtmlDocumentItem[] { new MelnoVex.HtmlPicture(settings) };
            }
            return new MelnoVex.IHtmlDocumentItem[0];
        }
        /// <summary>
        /// The guard tests IdCompoment, but the stirrup image is requested with ids 0 and 0 and the
        /// VM's ShearItemVM, so the shear item is what is passed for drawing.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] MinLongReinfAsForCrackEcPicture()
        {
            if (DetailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) is MinLongReinfAsForCrackWidthVM vm
                && vm.IdCompoment > 0)
            {
                string path = GeneratePictureNameForDocument("MinLongReinfAsForCrackEcPicture");
                return CreateDetailigRulesExtremeStirrupImage(0, 0, path, vm.ShearItemVM, MelnoVex.EnumVariable.BarDiameter);
            }

            return new MelnoVex.IHtmlDocumentItem[0];
        }

        /// <summary>
        /// Title for the cracking-moment section.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_9_2_1_1_4_Paragraph()
        {
            return
            [
                new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_DetailingCrackingMomentUnbTendons"), "paragraph-table-title", false)
            ];
        }

        /// <summary>
        /// Empty in this class, although Chapter always adds it.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] AddMinAsBrittleFailureCheck()
        {
            return [];
        }

        /// <summary>
        /// Wraps the given force sets in an ActionInternalForcesTable named after this method.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] InternalForcesCrackingMomenntDocumentTable(System.Collections.Generic.List<MelnoVex.Results.InternalForcesVM> forces)
        {
            MelnoVex.Document.Checks.ActionInternalForcesTable actionInternalForcesTable = new MelnoVex.Document.Checks.ActionInternalForcesTable(
                DocumentSettings, Variables, nameof(InternalForcesCrackingMomenntDocumentTable), forces);
            return [actionInternalForcesTable];
        }

        /// <summary>
        /// Appends the cover's item name after " - " only when the name is non-empty; a null or
        /// empty name gives the plain title.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] Ec_4_4_1_Paragraph()
        {
            return DetailingRulesResultEcVm.ConcreteCover != null && !string.IsNullOrEmpty(DetailingRulesResultEcVm.ConcreteCover.ItemName)
                   ?
                   [
                       new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_ConcreteCover") + " - " + DetailingRulesResultEcVm.ConcreteCover.ItemName, "paragraph-table-title", false)
                   ]
                   :
                   [
                       new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_ConcreteCover"), "paragraph-table-title", false)
                   ];
        }

        /// <summary>
        /// The three cover equations render from ConcreteCover itself rather than the whole result.
        /// Chapter places them as 4_4_1_1, 4_4_1_2, then Ut.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] Ec_4_4_Ut_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec44UtEquation(DetailingRulesResultEcVm.ConcreteCover, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_4_4_1_1_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec4411Equation(DetailingRulesResultEcVm.ConcreteCover, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        protected MelnoVex.IHtmlDocumentItem[] Ec_4_4_1_2_Equation()
        {
            var renderer = new MelnoVex.Document.Checks.Ec4412Equation(DetailingRulesResultEcVm.ConcreteCover, documentSettings, Variables);
            return new MelnoVex.IHtmlDocumentItem[] { RenderEquation(renderer) };
        }

        /// <summary>
        /// Draws the cover from its Points at the usual 220 by 160 size, and returns an empty array
        /// when ConcreteCover is null.
        /// </summary>
        protected MelnoVex.IHtmlDocumentItem[] MinConcreteCoverPicture()
        {
            if (DetailingRulesResultEcVm.ConcreteCover != null)
            {
                string path = GeneratePictureNameForDocument("MinConcreteCoverPicture");
                int pictureWidth = 220;
                int pictureHeight = 160;
                MelnoVex.SvgCreatorSetting settings = new MelnoVex.SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, path), pictureWidth, pictureHeight, documentSettings.PictureType);
                DrawPicture(sceneCreator.CreateDetailigRulesConcreteCover, reinforcedCrossSectionVM, settings, DetailingRulesResultEcVm.ConcreteCover.Points, pictureWidth * 1.0 / pictureHeight);
                return new MelnoVex.IHtmlDocumentItem[] { new MelnoVex.HtmlPicture(settings) };
            }

            return new MelnoVex.IHtmlDocumentItem[0];
        }
        /// <summary>
        /// Shows the minimum-area section only when a MinReinfAreaECVM exists and its CheckValue is
        /// above 0, so a CheckValue of 0 leaves the section empty. The order is title, forces
        /// table, response stress-strain picture, variables, equation.
        /// </summary>
        protected virtual MelnoVex.IHtmlDocumentItem[] MinReinfAreaEC()
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();

            if (DetailingRulesResultVM.Results.Exists(c => c is MinReinfAreaECVM))
            {
                if (DetailingRulesResultVM.Results.Find(c => c is MinReinfAreaECVM) is MinReinfAreaECVM vm
                    && MelnoVex.Numeric.IsMore(vm.CheckValue, 0d))
                {
                    items.AddRange(Ec_9_2_1_1_1_Paragraph());

                    items.AddRange(InternalForcesDetailingDocumentTable(vm.AllForces, vm.InputInternalForces));

                    items.AddRange(StressStrainPicture(reinforcedCrossSectionVM, vm.ResponseResult, "GUI_StressStrainResponse", true));

                    items.AddRange(Ec_9_2_1_1_1_EquationVariables());

                    items.AddRange(Ec_9_2_1_1_1_Equation());
                }
            }

            return items.ToArray();
        }

        /// <summary>
        /// Cracking-moment section: title and forces table from the first CrackingMomentCheckECVM,
        /// then the interaction-diagram block. That block can be empty when the capacity result is
        /// missing, while the title and table still appear.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] CrackingMomentCheckEC()
        {
            var items = new System.Collections.Generic.List<MelnoVex.IHtmlDocumentItem>();

            if (DetailingRulesResultVM.Results.Exists(c => c is MelnoVex.Results.CrackingMomentCheckECVM))
            {
                var vm = DetailingRulesResultVM.Results.Find(c => c is MelnoVex.Results.CrackingMomentCheckECVM) as MelnoVex.Results.CrackingMomentCheckECVM;

                items.AddRange(Ec_9_2_1_1_4_Paragraph());
                items.AddRange(InternalForcesDetailingDocumentTable(vm.AllForces, vm.InputInternalForces));
                items.AddRange(InteractionDiagramContentBlockDetailingRulesEc2Chapter());
            }

            return items.ToArray();
        }

        /// <summary>
        /// Draws the crack-width stress-strain picture. It returns nothing when there is no
        /// response, the increment strain plane is undefined, or there are no tension points. The
        /// width is 590, and the height is 250 for the IZO presentation and 150 otherwise. The
        /// parameter hides the field of the same name, so the section passed in is the one drawn.
        /// </summary>
        public MelnoVex.IHtmlDocumentItem[] MinAsCrackWidthPicture(MelnoVex.ReinforcedCrossSectionVM reinforcedCrossSectionVM, MelnoVex.Results.MinLongReinfAsForCrackWidthVM vm, string header)
        {
            if (vm.ResponseResult == null || vm.ResponseResult.IncrementPlaneOfStrain.IsDefined == false || vm.AllLayersTensionPoints == null || vm.AllLayersTensionPoints.Any() == false)
            {
                return new MelnoVex.IHtmlDocumentItem[0];
            }

            string path = GeneratePictureNameForDocument("MinAsCrackWidthPicture");
            int pictureWidth = 590;
            int pictureHeight = vm.ResponseResult.PresentationIZO ? 250 : 150;
            MelnoVex.SvgCreatorSetting settings = new MelnoVex.SvgCreatorSetting(System.IO.Path.Combine(documentSettings.IO.TempDirectory.FullName, path), pictureWidth, pictureHeight, documentSettings.PictureType);

            // The IZO drawing goes through sceneCreatorIZO with an input container; otherwise
            // sceneCreator.CreateImage draws from the response. Both captions use the header key
            // with TitleStressStrainPicture.
            if (vm.ResponseResult.PresentationIZO)
            {
                DrawPicture(sceneCreatorIZO.CreateMinAsCrackWidthEcIzoImage, new MelnoVex.InputDataContainer(settings, reinforcedCrossSectionVM, vm.ResponseResult), vm);
                return new MelnoVex.IHtmlDocumentItem[] { new MelnoVex.HtmlPicture(settings, new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate(header), TitleStressStrainPicture(), false)) };
            }

            DrawPicture(sceneCreator.CreateImage, settings, reinforcedCrossSectionVM, vm.ResponseResult);

            return new MelnoVex.IHtmlDocumentItem[] { new MelnoVex.HtmlPicture(settings, new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate(header), TitleStressStrainPicture(), false)) };
        }

        /// <summary>
        /// Commentary paragraph that AddProvision_7_3_2_2 adds right after the IZO crack-width
        /// picture.
        /// </summary>
        private MelnoVex.IHtmlDocumentItem[] MinAsCrackWidthPictureNote()
        {
            return
            [
                new MelnoVex.HtmlParagraph(new MelnoVex.VALTETIAStringTranslate("GUI_EffReinfAreasNote"), "paragraph-commentary", false)
            ];
        }

        #endregion
    }
}
