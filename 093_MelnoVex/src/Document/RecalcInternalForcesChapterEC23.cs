/*
 * Builds the report chapter that presents recalculated internal forces using the EC23 code tables.
 * The constructors take the second-order results from the base result. Chapter then writes a
 * header, two summary blocks, the internal forces, an optional second-order table and the
 * nonconformities. The second-order table is written only for a column, and its layout depends on
 * the combination type.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class RecalcInternalForcesChapterEC23 : CodeDocumentBuilder
    {
        readonly SecondOrderEffectResultEC23VM secondOrderEffectResultVM;
        public RecalcInternalForcesChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, ResultSceneCreator.EChapter.RecalcInternalForcesChapter, new CodeTableBuilderEC23(), variables)
        {
            // Null when the result is not a RecalcInternalForcesResultEC23Vm or has no
            // SecondOrderResults. Chapter and SecondOrderTable both check for null.
            secondOrderEffectResultVM = (baseCheckResultVM as RecalcInternalForcesResultEC23Vm)?.SecondOrderResults;
        }

        /// <summary>
        /// Works like the first constructor but lets the caller choose the scene chapter instead of
        /// RecalcInternalForcesChapter.
        /// </summary>
        public RecalcInternalForcesChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings, ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM, Variables variables, ResultSceneCreator.EChapter chapter) : base(pictureHandler, documentSettings, reinforcedCrossSectionVM, baseCheckResultVM, chapter, new CodeTableBuilderEC23(), variables)
        {
            secondOrderEffectResultVM = (baseCheckResultVM as RecalcInternalForcesResultEC23Vm)?.SecondOrderResults;
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            writer.AddSection(bookMarkName.MainResult, MainHeader);
            writer.AddSummaryBlock(null, null, SummaryInfoTable, null, null, ContentBlockConfig.Icon);
            writer.AddSummaryBlock(bookMarkName.BasicData, SummaryInformationPicture, () => new[] { SummaryInformationTable(true) }, CrossSectionHeader,
                PropertiesHeader, ContentBlockConfig.MediumImage);

            writer.AddSection(bookMarkName.InternalForces, InternalForcesDocumentFlexureTable);

            // Second-order output is written only for a column. For a non-column or a missing
            // result, the Equations section is skipped.
            if (secondOrderEffectResultVM != null && secondOrderEffectResultVM.IsColumn)
                writer.AddSection(bookMarkName.Equations, SecondOrderTable);

            writer.AddSection(bookMarkName.Nonconformities, NonconformitiesTable);
        }

        protected override IHtmlDocumentItem[] MainHeader()
        {
            return new[]
            {
                new HtmlParagraph(new VALTETIAStringTranslate(nameof(EnumVariable.GUI_InternalForces)), "paragraph-main-title"),
            };
        }

        IHtmlDocumentItem[] InternalForcesDocumentFlexureTable()
        {
            return AllInputInternalForcesDocumentTable();
        }


        IHtmlDocumentItem[] SecondOrderTable()
        {
            if (secondOrderEffectResultVM == null)
                return new IHtmlDocumentItem[0];

            var builder = new SecondOrderTableEC23(pictureHandler, documentSettings, codeTableBuilder, Variables, this, secondOrderEffectResultVM);
            // Combination types 1, 2 and 3 use the SLS combination layout. Any other value, for
            // example 0 or 4, uses the general table.
            if (secondOrderEffectResultVM.CombinationType == 1
                || secondOrderEffectResultVM.CombinationType == 2
                || secondOrderEffectResultVM.CombinationType == 3)
            {
                return builder.CreateTableSLSCombi();
            }
            return builder.CreateTable();
        }
    }
}
