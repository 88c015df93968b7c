/*
 * Builds the torsion chapter of an HTML report for results checked to EC2. The constructor narrows
 * the generic result to a TorsionResultVM and passes an EC2 table builder. Chapter always writes
 * the header, data, forces, picture and overview table. It then chooses between two equation lists
 * according to IsNecessaryShearAndTorsion. The full list adds the reinforcement resistances and
 * TRd, and those resistance steps still return nothing when either reinforcement area is zero.
 * Nonconformities and anchorage results close every chapter.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using static MelnoVex.ResultSceneCreator;
using IxveTix;
using HtmlSupport;
using static MelnoVex.Document.Checks.Extensions;

namespace MelnoVex.Document
{
    public class TorsionEcChapter : CodeDocumentBuilder
    {
        /// <summary>
        /// This field is null when the constructor received a result of another type, and the
        /// methods below read it without a check.
        /// </summary>
        private readonly TorsionResultVM torsionResultVM;

        public TorsionEcChapter(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(
            pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, EChapter.TorsionChapter, new CodeTableBuilderEc2(), variables)
        {
            torsionResultVM = baseCheckResultVM as TorsionResultVM;
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader, GeneralInformation);
            writer.AddSection(bookMarkName.BasicData, OverViewCrossSectionTable);
            writer.AddSection(bookMarkName.InternalForces, AllInputInternalForcesDocumentTable);
            writer.AddSection(bookMarkName.IntermediateResults,
                CreateTorsionResultPicture,
                TorsionCheckResultsOverviewTable);
            // When combined shear and torsion is necessary, the list adds TRdmax, TRdsl, TRdsw and
            // TRd between TRdc and utilisation. Otherwise it goes straight from TRdc to
            // utilisation.
            if (torsionResultVM.IsNecessaryShearAndTorsion)
                writer.AddSection(bookMarkName.Equations,
                    Torsion_GoverningCheckResultParagraph,
                    TorsionVariablesEquation,
                    TEdEquation,
                    TRdcEquation,
                    TRdmaxEquation,
                    TRdslEquation,
                    TRdswEquation,
                    TRdEquation,
                    UtEquation);
            else
                writer.AddSection(bookMarkName.Equations,
                    Torsion_GoverningCheckResultParagraph,
                    TorsionVariablesEquation,
                    TEdEquation,
                    TRdcEquation,
                    UtEquation);
            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
            writer.AddSection(bookMarkName.IntermediateResults, AnchorageSectionResults);
        }

        /// <summary>
        /// The table title is the translated description alone.
        /// </summary>
        protected IHtmlDocumentItem[] TorsionCheckResultsOverviewTable()
        {
            var description = new VALTETIAStringTranslate("GUI_TorsionCheckResultsOverview");
            var torsionCheckResultsOverviewTable = new TorsionCheckResultsOverview(
                documentSettings,
                Variables,
                torsionResultVM,
                description);
            return new IHtmlDocumentItem[] { torsionCheckResultsOverviewTable };
        }
        protected IHtmlDocumentItem[] CreateTorsionResultPicture()
        {
            // Delegates drawing to the shared base overload, passing Code.EC2 and the picture
            // caption key.
            return CreateTorsionResultPicture(torsionResultVM.TorsionModel,
                torsionResultVM.ShearCentre,
                torsionResultVM.InternalForces,
                "GUI_TorsionPicture",
                Code.EC2);
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Torsion_CaptionName"),
                    "paragraph-main-title"),
            };
        }

        protected IHtmlDocumentItem[] Torsion_GoverningCheckResultParagraph()
        {
            return new IHtmlDocumentItem[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate("GUI_Torsion_GoverningCheckResult"), "paragraph-table-title")
            };
        }

        /// <summary>
        /// Renders the variable table, followed by the explanation of the TEd variable.
        /// </summary>
        protected IHtmlDocumentItem[] TorsionVariablesEquation()
        {
            return new IHtmlDocumentItem[]
            {
                RenderEquation(new TorsionVariablesEquationEc2(torsionResultVM, documentSettings, Variables)),
                new HtmlExplanation(Variables.Variable(EnumVariable.TEd)),
            };
        }

        protected IHtmlDocumentItem[] TEdEquation()
        {
            // Typing the local as HtmlEquation requires TEdEquation to be assignable to
            // HtmlEquation, as with the other equation locals in this class.
            HtmlEquation tedEquation = new TEdEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(tedEquation) };
        }

        protected IHtmlDocumentItem[] TRdcEquation()
        {
            HtmlEquation trdcEquation = new TRdcEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(trdcEquation) };
        }

        protected IHtmlDocumentItem[] TRdmaxEquation()
        {
            // The three reinforcement-based steps share this guard. If Asw or Asl is zero by
            // Precision.IsZero, each returns an empty array. For example, Asw 0 and Asl 5 skip
            // TRdmax, TRdsl and TRdsw, while TRd is still rendered.
            if (Precision.IsZero(torsionResultVM.Asw) || Precision.IsZero(torsionResultVM.Asl))
            { return new IHtmlDocumentItem[0]; }
            var trdcEquation = new TRdmaxEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(trdcEquation) };
        }

        protected IHtmlDocumentItem[] TRdslEquation()
        {
            if (Precision.IsZero(torsionResultVM.Asw) || Precision.IsZero(torsionResultVM.Asl))
            { return new IHtmlDocumentItem[0]; }
            var trdcEquation = new TRdslEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(trdcEquation) };
        }

        protected IHtmlDocumentItem[] TRdswEquation()
        {
            if (Precision.IsZero(torsionResultVM.Asw) || Precision.IsZero(torsionResultVM.Asl))
            { return new IHtmlDocumentItem[0]; }
            var trdcEquation = new TRdswEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(trdcEquation) };
        }

        protected IHtmlDocumentItem[] TRdEquation()
        {
            // TRd has no reinforcement guard, so it renders even when the three resistance steps
            // above were skipped.
            HtmlEquation trEquation = new TRdEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(trEquation) };
        }

        protected IHtmlDocumentItem[] UtEquation()
        {
            // Utilisation ends both equation lists chosen in Chapter.
            var utEquation = new UtEquation(torsionResultVM, documentSettings, Variables);
            return new IHtmlDocumentItem[] { RenderEquation(utEquation) };
        }
    }
}
