/*
 * Builds the EC2 form of the summary table and the anchorage-zone section. AnchorageSectionResults
 * goes through the tendon anchorage extremes in order. For an extreme flagged AffctedByLpt1OrLpt2
 * it adds a zone header, an optional overhang table, a transmission-length table, the combination,
 * extreme and position line, and an anchorage-length table. For every extreme, flagged or not, it
 * then asks for one picture per tendon result, and each tendon's own flag decides whether that
 * picture is produced. AnchorageLengthStressesTable and AnchorageSectionTendonResultsPicture are
 * virtual, so a subclass can change the table or the picture call while keeping this walk.
 */
using MelnoVex.Document.Checks;
namespace MelnoVex.Document
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;

    /// <summary>
    /// Defines the <see cref="CodeTableBuilderEc2" />
    /// </summary>
    public class CodeTableBuilderEc2 : CodeTableBuilder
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
        public override IHtmlDocumentItem SummaryInformationTable(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM, ResultSceneCreator.EChapter chapter, bool showExposureClasses)
        {
            // Mirrors the AASHTO summary table but builds PropertiesEc2, passing the same literal
            // name and null by position.
            return new PropertiesEc2(
                documentSettings,
                variables,
                reinforcedCrossSectionVM,
                "SummaryInformationTable",
                chapter, null,
                showExposureClasses);
        }

        /// <summary>
        /// The AnchorageLengthStressesTable
        /// </summary>
        /// <param name="codeDocumentBuilder">The codeDocumentBuilder<see cref="CodeDocumentBuilder"/></param>
        /// <param name="tendonAchorageExtreme">The tendonAchorageExtreme<see cref="TendonAchorageExtreme"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected virtual IHtmlDocumentItem[] AnchorageLengthStressesTable(CodeDocumentBuilder codeDocumentBuilder, TendonAchorageExtreme tendonAchorageExtreme)
        {
            // The variable is typed as the base AnchorageLengthLbpdStressesTable while the object
            // is the Ec2 subclass; since the method is virtual, an override may return a different
            // table or an empty array.
            AnchorageLengthLbpdStressesTable anchorageLengthLbpdStressesTable = new AnchorageLengthLbpdStressesTableEc2(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, new VALTETIAStringTranslate("GUI_DOC_EC_Header_Development"));

            return new IHtmlDocumentItem[]
            {
                anchorageLengthLbpdStressesTable
            };
        }

        /// <summary>
        /// The AnchorageSectionTendonResultsPicture
        /// </summary>
        /// <param name="codeDocumentBuilder">The codeDocumentBuilder<see cref="CodeDocumentBuilder"/></param>
        /// <param name="tendonId">The tendonId<see cref="int"/></param>
        /// <param name="ownerId">The ownerId<see cref="int"/></param>
        /// <param name="extremIndex">The extremIndex<see cref="int"/></param>
        /// <param name="tendonLimitsImage">The tendonLimitsImage<see cref="bool"/></param>
        /// <param name="tendonStressesImage">The tendonStressesImage<see cref="bool"/></param>
        /// <param name="header">The header<see cref="VALTETIAString"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected virtual IHtmlDocumentItem[] AnchorageSectionTendonResultsPicture(CodeDocumentBuilder codeDocumentBuilder, int tendonId, int ownerId, int extremIndex, bool tendonLimitsImage, bool tendonStressesImage, VALTETIAString header)
        {
            // When called from AnchorageSectionResults, tendonStressesImage is the tendon result's
            // own AffctedByLpt1OrLpt2 flag, so a tendon that is not affected gets no picture at
            // all.
            if (!tendonStressesImage)
            {
                return new IHtmlDocumentItem[0];
            }

            List<IHtmlDocumentItem> result = new List<IHtmlDocumentItem>();
            // tendonLimitsImage and tendonStressesImage are forwarded as given, and the third flag
            // is fixed to true.
            result.AddRange(codeDocumentBuilder.AnchorageSectionTendonResultsPicture(tendonId, ownerId, extremIndex, tendonLimitsImage, tendonStressesImage, true, header));

            return result.ToArray();
        }

        /// <summary>
        /// The AnchorageLengthStressesLptTable
        /// </summary>
        /// <param name="documentSettings">The documentSettings<see cref="DocumentSettings"/></param>
        /// <param name="variables">The variables<see cref="Variables"/></param>
        /// <param name="tendonAchorageExtreme">The tendonAchorageExtreme<see cref="TendonAchorageExtreme"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected IHtmlDocumentItem[] AnchorageLengthStressesLptTable(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme)
        {
            // The transmission-length table uses its own translated header key and the same
            // settings and variables as the other tables.
            TransmitionLengthStressesLptTableEc2 transmitionLengthStressesLptTable = new TransmitionLengthStressesLptTableEc2(documentSettings, variables, tendonAchorageExtreme, new VALTETIAStringTranslate("GUI_DOC_EC_Header_Transmition"));

            return new IHtmlDocumentItem[]
            {
                transmitionLengthStressesLptTable
            };
        }

        /// <summary>
        /// The OverhangTable
        /// </summary>
        /// <param name="documentSettings">The documentSettings<see cref="DocumentSettings"/></param>
        /// <param name="variables">The variables<see cref="Variables"/></param>
        /// <param name="tendonAchorageExtreme">The tendonAchorageExtreme<see cref="TendonAchorageExtreme"/></param>
        /// <param name="beg">The beg<see cref="bool"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected IHtmlDocumentItem[] OverhangTable(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, bool beg)
        {
            // This builds the general OverhangTable class, not the AASHTO overhang table, from the
            // same kind of arguments.
            OverhangTable overhangTable = new OverhangTable(documentSettings, variables, tendonAchorageExtreme, new VALTETIAStringTranslate("GUI_DOC_Header_Overhang"), beg);

            return new IHtmlDocumentItem[]
            {
                overhangTable
            };
        }

        /// <summary>
        /// The AnchorageSectionResults
        /// </summary>
        /// <param name="codeDocumentBuilder">The codeDocumentBuilder<see cref="CodeDocumentBuilder"/></param>
        /// <param name="baseCheckResultVM">The baseCheckResultVM<see cref="Results.BaseCheckResultVM"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        public override IHtmlDocumentItem[] AnchorageSectionResults(CodeDocumentBuilder codeDocumentBuilder, Results.BaseCheckResultVM baseCheckResultVM)
        {
            List<IHtmlDocumentItem> htmlDocumentItems = new List<IHtmlDocumentItem>();
            // `as` gives null when the results are missing or belong to another code, and control
            // then reaches the final return with an empty list.
            Results.AnchorageSectionResultVmEc2 anchorageSectionResultVmEc = baseCheckResultVM.AnchorageSectionResults as Results.AnchorageSectionResultVmEc2;
            if (anchorageSectionResultVmEc != null)
            {
                // Without anchorage-length data the method returns an empty array before any
                // header is written.
                if (anchorageSectionResultVmEc.AnchorageLengthTendonResultsVm == null)
                {
                    return htmlDocumentItems.ToArray();
                }

                foreach (TendonAchorageExtreme tendonAchorageExtreme in anchorageSectionResultVmEc.AnchorageLengthTendonResultsVm.TendonAchorageExtremes)
                {
                    // Only the headers and tables depend on this flag; the picture loop below runs
                    // for every extreme.
                    if (tendonAchorageExtreme.AffctedByLpt1OrLpt2)
                    {
                        htmlDocumentItems.AddRange(codeDocumentBuilder.AnchorageZoneHeader());

                        // The true checked here matches the beg value of true passed to
                        // OverhangTable.
                        if (tendonAchorageExtreme.IsOverhangDataOk(true))
                        {
                            htmlDocumentItems.AddRange(this.OverhangTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, true));
                        }

                        // The transmission table comes before the combination line here, while in
                        // the AASHTO builder the combination line comes first.
                        htmlDocumentItems.AddRange(AnchorageLengthStressesLptTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme));

                        // Position is shared by all extremes because it comes from
                        // AnchorageLengthTendonResultsVm, not from the extreme.
                        htmlDocumentItems.AddRange(codeDocumentBuilder.CombiNameExtremePosition(tendonAchorageExtreme.CombiName, tendonAchorageExtreme.ExtremeName, anchorageSectionResultVmEc.AnchorageLengthTendonResultsVm.Position, false));

                        // Virtual dispatch lets a subclass swap this table or leave it out.
                        htmlDocumentItems.AddRange(this.AnchorageLengthStressesTable(codeDocumentBuilder, tendonAchorageExtreme));
                    }

                    // This loop runs even for extremes that are not flagged, so a flagged tendon
                    // can get a picture under an extreme that has no header or tables.
                    foreach (TendonAchorageResult tendonAchorageResult in tendonAchorageExtreme.GetExtremes())
                    {
                        VALTETIAString header = new VALTETIAStringDoesNotTranslate(tendonAchorageResult.TendonData.TendonName);
                        // The extreme's IsLbpdDataOk becomes tendonLimitsImage and the tendon's
                        // AffctedByLpt1OrLpt2 becomes tendonStressesImage. For example, with the
                        // tendon flag false and IsLbpdDataOk true, nothing is added for that
                        // tendon.
                        htmlDocumentItems.AddRange(this.AnchorageSectionTendonResultsPicture(codeDocumentBuilder, tendonAchorageResult.TendonData.Id, tendonAchorageResult.TendonData.IdOwner, (int)tendonAchorageExtreme.ExtremeId, tendonAchorageExtreme.IsLbpdDataOk, tendonAchorageResult.AffctedByLpt1OrLpt2, header));
                    }
                }

                return htmlDocumentItems.ToArray();
            }

            // Reached only when the cast failed, so the list is still empty here.
            return htmlDocumentItems.ToArray();
        }
    }
}
