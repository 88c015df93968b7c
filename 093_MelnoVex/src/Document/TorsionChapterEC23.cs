/*
 * Builds the torsion chapter of an HTML report for results checked to EC23, using an EC23 table
 * builder. The constructor narrows the generic result to a TorsionResultEC23VM. Chapter always
 * writes the header, cross-section data, input forces, nonconformities and anchorage. It adds the
 * overview table, the picture and the detailed equation chain only when the result carries neither
 * an E39 nor an N551 nonconformity. Each equation method wraps one equation object built from the
 * shared result, settings and Variables. TautNuEquation drops out when EpsX is NaN.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using static MelnoVex.ResultSceneCreator;
using IxveTix;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class TorsionChapterEC23 : CodeDocumentBuilder
    {
        /// <summary>
        /// This field is null if the constructor received a result of another type.
        /// </summary>
        private readonly TorsionResultEC23VM torsionResultVM;

        public TorsionChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(
            pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.TorsionChapter, new CodeTableBuilderEC23(), variables)
        {
            // Only IsTorsionModelNotValid guards against a null field; the other section methods
            // dereference it directly.
            torsionResultVM = baseCheckResultVM as TorsionResultEC23VM;
        }

        /// <summary>
        /// True when any nonconformity has id E39 or N551. A null result makes the ?. chain null,
        /// so ?? turns it into false and the full chapter is attempted.
        /// </summary>
        private bool IsTorsionModelNotValid =>
            torsionResultVM?.Nonconformities.Any(n => n.Id == ENonconformityId.E39 || n.Id == ENonconformityId.N551) ?? false;

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);
            writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);
            // With an invalid torsion model, both the intermediate results and the equations are
            // left out, while the nonconformities table below still reports why.
            if (!IsTorsionModelNotValid)
            {
                // Here the overview table precedes the picture, which is the reverse of the AASHTO
                // and EC2 chapters.
                writer.AddSection(bookMarkName.IntermediateResults,
                    TorsionCheckResultsOverviewTable,
                    CreateTorsionResultPicture);
                // The equation chain runs from the effective thickness and design torque through
                // the shear stress and the resistances, then TRd, and ends with utilisation.
                writer.AddSection(bookMarkName.Equations,
                    DetailedTorsionPartParagraph,
                    TorsionVariablesEquation,
                    TEffEquation,
                    TEdEquation,
                    TautEdEquation,
                    TautRdswEquation,
                    TautRdslEquation,
                    TautNuEquation,
                    TautRdmaxEquation,
                    TautRdEquation,
                    TRdEquation,
                    UtEquation);
            }
            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
            writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Torsion_CaptionName"),
                    "paragraph-main-title")
            };
        }

        protected IHtmlDocumentItem[] TorsionCheckResultsOverviewTable()
        {
            // Combination and extreme names come from the internal forces, not from the result's
            // own IdExtreme.
            var combiName = torsionResultVM.InternalForces.CombiName;
            var idExtreme = torsionResultVM.InternalForces.ExtremeName;
            var description = new VALTETIAStringTranslate("GUI_TorsionCheckResultsOverview");
            // The title suffix is the HTML colon, a space, the combination name, a space and the
            // extreme name. For combination C1 and extreme E2, the row reads the description
            // followed by colon, space, C1, space, E2.
            var titleToCheck = Symbols.Colon.Html + Symbols.Space.Html + combiName + Symbols.Space.Html + idExtreme;
            // The description and the suffix are joined as a list into one
            // VALTETIAStringItConsistsOf, which becomes the table's overview row.
            var overviewRow = new VALTETIAStringItConsistsOf(new List<VALTETIAString> { description, titleToCheck });
            var torsionCheckResultsOverviewTable = new TorsionCheckResultsOverviewEC23(
                DocumentSettings,
                Variables,
                torsionResultVM,
                overviewRow);
            return new IHtmlDocumentItem[] { torsionCheckResultsOverviewTable };
        }

        protected IHtmlDocumentItem[] CreateTorsionResultPicture()
        {
            // Uses the shared base overload, passing the caption key and Code.EC23 instead of
            // drawing the scene here.
            return CreateTorsionResultPicture(torsionResultVM.TorsionModel,
                torsionResultVM.ShearCentre,
                torsionResultVM.InternalForces,
                "GUI_TorsionPicture",
                Code.EC23);
        }

        protected IHtmlDocumentItem[] DetailedTorsionPartParagraph()
        {
            // The cast makes the + chain start from a VALTETIAString. The title is the
            // detailed-shear text, a space, the resisting-part text, a hyphen and IdExtreme, so
            // IdExtreme 3 ends the title in "-3".
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph((VALTETIAString)new VALTETIAStringTranslate("GUI_DetailedShearPart") +
                                   " " + new VALTETIAStringTranslate("GUI_ResistingPart") + "-" +
                                   torsionResultVM.IdExtreme.ToString(),
                        "paragraph-table-title")
            };
        }

        protected IHtmlDocumentItem[] TorsionVariablesEquation()
        {
            // Renders the variable table, followed by the explanation of the TEd variable.
            return new IHtmlDocumentItem[]
            {
                RenderEquation(new TorsionVariablesEquationEC23(torsionResultVM, documentSettings, Variables)),
                new HtmlExplanation(Variables.Variable(EnumVariable.TEd)),
            };
        }

        protected IHtmlDocumentItem[] TEffEquation()
        {
            var teffEquationParagraph = new TeffEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(teffEquationParagraph)
            };
        }

        protected IHtmlDocumentItem[] TEdEquation()
        {
            var tedEquationParagraph = new TEdEquationEC23(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
           {
                RenderEquation(tedEquationParagraph)
           };
        }

        protected IHtmlDocumentItem[] TautEdEquation()
        {
            var tautEdParagraph = new TautEdEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tautEdParagraph)
            };
        }

        protected IHtmlDocumentItem[] TautRdswEquation()
        {
            var tautRdswParagraph = new TautRdswEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tautRdswParagraph)
            };
        }

        protected IHtmlDocumentItem[] TautRdslEquation()
        {
            var tautRdslParagraph = new TautRdslEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tautRdslParagraph)
            };
        }

        protected IHtmlDocumentItem[] TautNuEquation()
        {
            // NaN never compares equal to itself, so double.IsNaN is the test. When EpsX is NaN,
            // the step contributes no items and the chain goes straight from TautRdsl to
            // TautRdmax.
            if (double.IsNaN(torsionResultVM.EpsX))
                return new IHtmlDocumentItem[0];

            var tautNuParagraph = new TautNuEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tautNuParagraph)
            };
        }

        protected IHtmlDocumentItem[] TautRdmaxEquation()
        {
            var tautRdmaxParagraph = new TautRdmaxEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tautRdmaxParagraph)
            };
        }

        protected IHtmlDocumentItem[] TautRdEquation()
        {
            var tautRdParagraph = new TautRdEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(tautRdParagraph)
            };
        }

        protected IHtmlDocumentItem[] TRdEquation()
        {
            var trdEquationParagraph = new TRdEquationEC23(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
           {
                RenderEquation(trdEquationParagraph)
           };
        }

        protected IHtmlDocumentItem[] UtEquation()
        {
            // EC23 uses its own utilisation equation type, which is built from the same result as
            // the other steps.
            var utEquation = new TorsionUtEquationEC23(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[]
            {
                RenderEquation(utEquation)
            };
        }
    }
}
