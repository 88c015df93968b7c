/*
 * Writes the EC23 detailing-rules chapter of an HTML report. Chapter first adds the fixed
 * main-result and basic-data sections. It then adds one equations section for each supported check
 * type found in the result list, and closes with the nonconformities table. Each equations section
 * bundles a paragraph, one or two pictures, a variables block and the equation itself; the private
 * helpers below build the last two from the shared result, document settings and variables. The
 * constructor hands the base class an EC23 code-table builder, so any tables built through that
 * builder follow this code.
 */
using MelnoVex;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    /// <summary>
    /// Members used here but not defined in this class, such as MainHeader, the paragraphs, the
    /// pictures and RenderEquation, come from the parent chapter. This class only decides which
    /// EC23 sections appear and in what order.
    /// </summary>
    public class DetailingRulesEc23Chapter : DetailingRulesBaseChapter
    {
        public DetailingRulesEc23Chapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, new CodeTableBuilderEC23(), variables)
        {
            // The as cast leaves this property null instead of throwing when the passed result is
            // not an EC23 detailing result.
            this.DetailingRulesResultEc23Vm = baseCheckResultVM as DetailingRulesResultEC23VM;
        }
        protected DetailingRulesResultEC23VM DetailingRulesResultEc23Vm { get; private set; }
        /// <summary>
        /// Sections are appended in call order: main result, basic data, any present equation
        /// sections in the fixed order below, then nonconformities. Each HtmlDocumentItems wraps a
        /// method group rather than that method's output.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                                                       new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));
            writer.AddSection(bookMarkName.BasicData, new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            // Exists only asks whether at least one result of the given type is in the list. When
            // there is none, the whole section is skipped, picture included. For example, results
            // holding only a MinShearRatioECVM yield a single equations section, for the minimum
            // shear ratio.
            if (DetailingRulesResultVM.Results.Exists(c => c is MinLongReinfSpacingVM))
            {
                writer.AddSection(bookMarkName.Equations,
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MinLongReinfSpacingParagraph),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MinLongReinfSpacingPicture),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_11_2_2_EquationVariables),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_11_2_2_Equation));
            }
            if (DetailingRulesResultVM.Results.Exists(c => c is MinShearRatioECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MinShearRation_Paragraph),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MinShearRatioPicture),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_2_4_EquationVariables),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_2_4_Equation));
            }
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxShearStirrupsDistanceECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxShearStirrupsDistanceParagraph),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxShearStirrupsDistanceEcPicture),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_3_1_1_MaxShearSpacing_EquationVariables),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_3_1_1_MaxShearSpacing_Equation));
            }
            // This is the only section with two pictures, one for the shear item and one for the
            // torsion item.
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxTorsionStirrupsDistanceEC23VM))
            {
                writer.AddSection(bookMarkName.Equations,
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxTorsionStirrupsDistanceParagraph),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxTorsionStirrupsDistanceEcShearItemPicture),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxTorsionStirrupsDistanceEcTorsionItemPicture),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_3_1_1_MaxTorsionSpacing_EquationVariables),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_3_1_1_MaxTorsionSpacing_Equation));
            }
            if (DetailingRulesResultVM.Results.Exists(c => c is MaxTorsionLongReinfDistanceECVM))
            {
                writer.AddSection(bookMarkName.Equations,
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxTorsionLongReinfDistance_Paragraph),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(MaxTorsionLongReinfDistanceEcPicture),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_3_3_9_EquationVariables),
                                  new DocumentHtmlBuilder.HtmlDocumentItems(Ec23_12_3_3_9_Equation));
            }
            // Added whatever the results hold, so a chapter with no matching checks still ends
            // with the nonconformities section.
            writer.AddSection(bookMarkName.Nonconformities, new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
        }
        /// <summary>
        /// Every helper below follows one pattern. It builds the named equation object from the
        /// shared result, document settings and variables, renders it, and returns it as a
        /// one-element array, the shape these section callbacks hand back.
        /// </summary>
        private IHtmlDocumentItem[] Ec23_11_2_2_EquationVariables()
        {
            var ec23_11_2_2 = new Ec23_11_2_2_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_11_2_2)
            };
        }
        private IHtmlDocumentItem[] Ec23_11_2_2_Equation()
        {
            var ec23_11_2_2 = new Ec23_11_2_2_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_11_2_2)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_2_4_EquationVariables()
        {
            var ec23_12_2_4 = new Ec23_12_2_4_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_2_4)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_2_4_Equation()
        {
            var ec23_12_2_4 = new Ec23_12_2_4_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_2_4)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_3_1_1_MaxShearSpacing_EquationVariables()
        {
            var ec23_12_3_1_1 = new Ec23_12_3_1_1_MaxShearSpacing_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_3_1_1)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_3_1_1_MaxShearSpacing_Equation()
        {
            var ec23_12_3_1_1 = new Ec23_12_3_1_1_MaxShearSpacing_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_3_1_1)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_3_1_1_MaxTorsionSpacing_EquationVariables()
        {
            var ec23_12_3_1_1 = new Ec23_12_3_1_1_MaxTorsionSpacing_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_3_1_1)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_3_1_1_MaxTorsionSpacing_Equation()
        {
            var ec23_12_3_1_1 = new Ec23_12_3_1_1_MaxTorsionSpacing_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_3_1_1)
            };
        }
        /// <summary>
        /// Variables and equation for the longitudinal torsion reinforcement spacing check, reached
        /// only when a MaxTorsionLongReinfDistanceECVM result exists.
        /// </summary>
        private IHtmlDocumentItem[] Ec23_12_3_3_9_EquationVariables()
        {
            var ec23_12_3_3_9 = new Ec23_12_3_3_9_EquationVariables(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_3_3_9)
            };
        }
        private IHtmlDocumentItem[] Ec23_12_3_3_9_Equation()
        {
            var ec23_12_3_3_9 = new Ec23_12_3_3_9_Equation(DetailingRulesResultVM, documentSettings, Variables);

            return new IHtmlDocumentItem[]
            {
                RenderEquation(ec23_12_3_3_9)
            };
        }
    }
}
