/*
 * Defines three linear stress chapter builders that differ only in the table builder each passes
 * to the shared base constructor: CodeTableBuilderAashto, CodeTableBuilderEc2 or
 * CodeTableBuilderEC23. All three pass the same chapter kind, LinearStressChapter. Each Chapter
 * override hands the whole layout to the inherited LinearStressChapterBase.
 */
using HtmlSupport;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class LinearStressChapterAashto : LinearCodeDocumentBuilder
    {
        public LinearStressChapterAashto(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables) : base(pictureHandler,
            documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
            ResultSceneCreator.EChapter.LinearStressChapter, new CodeTableBuilderAashto(), variables)
        {
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            // Nothing is written here directly. The only thing that sets this class apart from its
            // siblings is the table builder chosen in its constructor.
            LinearStressChapterBase(writer);
        }
    }

    public class LinearStressChapterEc : LinearCodeDocumentBuilder
    {
        public LinearStressChapterEc(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables) : base(pictureHandler,
            documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
            ResultSceneCreator.EChapter.LinearStressChapter, new CodeTableBuilderEc2(), variables)
        {
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            LinearStressChapterBase(writer);
        }
    }

    public class LinearStressChapterEC23 : LinearCodeDocumentBuilder
    {
        /// <summary>
        /// Same wiring as the two classes above, but with the EC23 table builder.
        /// </summary>
        public LinearStressChapterEC23(PictureHandler pictureHandler, DocumentSettings documentSettings,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, BaseCheckResultVM baseCheckResultVM,
            Variables variables) : base(pictureHandler,
            documentSettings, reinforcedCrossSectionVM, baseCheckResultVM,
            ResultSceneCreator.EChapter.LinearStressChapter, new CodeTableBuilderEC23(), variables)
        {
        }

        public override void Chapter(DocumentHtmlBuilder writer)
        {
            LinearStressChapterBase(writer);
        }
    }
}
