/*
 * Produces a DIN variant of the EC2 shear chapter by inheriting every builder method and replacing
 * Chapter. The section layout is the same as the base chapter, except that the shear equations
 * come from one Equations method. That method picks items from the detailed result's IsCracked and
 * IsNecessaryShearAndTorsion flags and adds two inequations when IsNecessaryShearAndTorsion is
 * false.
 */
using System.Collections.Generic;
using System.Linq;
using static MelnoVex.ResultSceneCreator;
using MelnoVex.Results;
using MelnoVex.Document.Checks;
using IxveTix;
using HtmlSupport;

namespace MelnoVex.Document
{
    /// <summary>
    /// Constructed exactly like the base chapter, so it has the same requirement that the result is
    /// a ShearResultVM.
    /// </summary>
    public class ShearEcDinChapter : ShearEcChapter
    {
        public ShearEcDinChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables)
            : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, variables)
        {
        }

        /// <summary>
        /// Same section order and guards as the base chapter; only the shear equations section is
        /// built differently.
        /// </summary>
        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult,
                new DocumentHtmlBuilder.HtmlDocumentItems(MainHeader),
                new DocumentHtmlBuilder.HtmlDocumentItems(GeneralInformation));
            writer.AddSection(bookMarkName.BasicData,
                new DocumentHtmlBuilder.HtmlDocumentItems(OverViewCrossSectionTable));
            writer.AddSection(bookMarkName.InternalForces,
                new DocumentHtmlBuilder.HtmlDocumentItems(AllInputInternalForcesDocumentTable));
            if (this.shearResultVM.ShearCheckVM.ShearModel != null && this.shearResultVM.ShearCheckVM.ShearModel.Items.Any())
            {
                writer.AddSection(bookMarkName.IntermediateResults,
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearCheckResultsOverviewTable),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearResistingPicture),
                    new DocumentHtmlBuilder.HtmlDocumentItems(ShearBwNote));
                // A single Equations delegate replaces the base class's list of separate equation
                // items.
                writer.AddSection(bookMarkName.Equations,
                    new DocumentHtmlBuilder.HtmlDocumentItems(Equations));
            }
            writer.AddSection(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(JointCheckResultsOverviewTable),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointResistingPicture));
            writer.AddSection(bookMarkName.Equations,
                new DocumentHtmlBuilder.HtmlDocumentItems(DetailedJointPartParagraph),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointVariables),
                new DocumentHtmlBuilder.HtmlDocumentItems(BetaEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VEdiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VRdciEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VRdsiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(VRdiEquation),
                new DocumentHtmlBuilder.HtmlDocumentItems(JointUtEquation));
            writer.AddSection(bookMarkName.Nonconformities,
                new DocumentHtmlBuilder.HtmlDocumentItems(NonconformitiesTable));
            writer.AddSection(bookMarkName.IntermediateResults,
                new DocumentHtmlBuilder.HtmlDocumentItems(AnchorageSectionResults));
        }

        /// <summary>
        /// Appends item arrays in report order into one list; each appended array may be empty, so
        /// the length of the result depends on the result flags and values.
        /// </summary>
        protected IHtmlDocumentItem[] Equations()
        {
            var equations = new List<IHtmlDocumentItem>();
            equations.AddRange(DetailedShearPartParagraph());
            equations.AddRange(ShearVariablesEquation());
            // Ni1 appears only when IsNecessaryShearAndTorsion is true.
            if (shearResultVM.ShearCheckVM.ShearDetailedResult.IsNecessaryShearAndTorsion)
            {
                equations.AddRange(Ni1Equation());
            }
            // This branch agrees with the guards inside the called methods, which also leave out
            // the variant that does not match IsCracked.
            if (shearResultVM.ShearCheckVM.ShearDetailedResult.IsCracked)
            {
                equations.AddRange(VRdc62aEquation());
                equations.AddRange(VRdc62bEquation());
            }
            else
            {
                equations.AddRange(VRdc64Equation());
            }
            // With IsNecessaryShearAndTorsion the VRds and VRdmax equations are shown; without it
            // the two inequations replace them, so a report never holds both groups. VRdsEquation
            // still yields nothing when Asw is zero.
            if (shearResultVM.ShearCheckVM.ShearDetailedResult.IsNecessaryShearAndTorsion)
            {
                equations.AddRange(VRdsEquation());
                equations.AddRange(VRdmaxEquation());
            }
            else
            {
                equations.AddRange(TEdVEdEquation());
                equations.AddRange(TEdVEdVRdcEquation());
            }
            equations.AddRange(VRdEquation());
            equations.AddRange(ShearUtEquation());
            return equations.ToArray();
        }

        /// <summary>
        /// Uses the same zero-Asw test as VRdsEquation, with tolerance 1e-09, and then returns no
        /// item.
        /// </summary>
        protected IHtmlDocumentItem[] TEdVEdEquation()
        {
            if (Precision.IsZero(shearResultVM.ShearCheckVM.ShearDetailedResult.Asw, 1e-09))
            {
                return new IHtmlDocumentItem[0];
            }

            var result = new ShearTEdVEdInequation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }

        /// <summary>
        /// Has no guard of its own; Equations calls it only when IsNecessaryShearAndTorsion is
        /// false.
        /// </summary>
        protected IHtmlDocumentItem[] TEdVEdVRdcEquation()
        {
            var result = new ShearTEdVEdVRdcInequation(shearResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(result)
            };
        }
    }
}
