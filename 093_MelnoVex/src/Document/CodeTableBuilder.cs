namespace MelnoVex.Document
{
    using MelnoVex.Document.Checks;
    using static MelnoVex.ResultSceneCreator;

    /// <summary>
    /// Defines the <see cref="CodeTableBuilder" />
    /// </summary>
    public abstract class CodeTableBuilder
    {
        /// <summary>
        /// The SummaryInformationTable
        /// </summary>
        /// <param name="documentSettings">The documentSettings<see cref="DocumentSettings"/></param>
        /// <param name="variables">The variables<see cref="Variables"/></param>
        /// <param name="reinforcedCrossSectionVM">The reinforcedCrossSectionVM<see cref="ReinforcedCrossSectionVM"/></param>
        /// <param name="chapter">The chapter<see cref="EChapter"/></param>
        /// <param name="showExposureClasses">The showExposureClasses<see cref="bool"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem"/></returns>
        public abstract IHtmlDocumentItem SummaryInformationTable(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM, EChapter chapter, bool showExposureClasses);

        /// <summary>
        /// The AnchorageSectionResults
        /// </summary>
        /// <param name="codeDocumentBuilder">The codeDocumentBuilder<see cref="CodeDocumentBuilder"/></param>
        /// <param name="baseCheckResultVM">The baseCheckResultVM<see cref="Results.BaseCheckResultVM"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        public abstract IHtmlDocumentItem[] AnchorageSectionResults(CodeDocumentBuilder codeDocumentBuilder, Results.BaseCheckResultVM baseCheckResultVM);
    }
}
