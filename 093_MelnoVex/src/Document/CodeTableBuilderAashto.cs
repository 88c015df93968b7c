/*
 * Builds the AASHTO form of two report parts as HTML document items: the summary information table
 * and the anchorage-zone section. AnchorageSectionResults takes the tendon development extremes
 * from a check result and gives each extreme its own block. In order, that block holds a zone
 * header, an optional overhang table, the combination, extreme and position line, an optional
 * transfer-length table, the development-length table, and the pictures for each tendon of the
 * extreme. Text pieces come from the passed CodeDocumentBuilder, and that builder's
 * DocumentSettings and Variables go to every table.
 */
using MelnoVex.Document.Checks;
namespace MelnoVex.Document
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Defines the <see cref="CodeTableBuilderAashto" />
    /// </summary>
    public class CodeTableBuilderAashto : CodeTableBuilder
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
            // The literal "SummaryInformationTable" and a null go to PropertiesAashto by position,
            // while chapter and showExposureClasses are passed through unchanged.
            return new PropertiesAashto(
                documentSettings,
                variables,
                reinforcedCrossSectionVM,
                "SummaryInformationTable",
                chapter, null,
                showExposureClasses);
        }

        /// <summary>
        /// The DevelopmentLengthStressesTable
        /// </summary>
        /// <param name="documentSettings">The documentSettings<see cref="DocumentSettings"/></param>
        /// <param name="variables">The variables<see cref="Variables"/></param>
        /// <param name="tendonDevelopmentExtremeVm">The tendonDevelopmentExtremeVm<see cref="AASHTO.TendonDevelopmentExtremeVm"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected IHtmlDocumentItem[] DevelopmentLengthStressesTable(DocumentSettings documentSettings, Variables variables, AASHTO.TendonDevelopmentExtremeVm tendonDevelopmentExtremeVm)
        {
            // The header is built from a resource key with VALTETIAStringTranslate, unlike the
            // tendon headers below, which keep the tendon name as it is.
            AASHTO.DevelopmentLengthStressesTable tableOutput = new AASHTO.DevelopmentLengthStressesTable(documentSettings, variables, tendonDevelopmentExtremeVm, new VALTETIAStringTranslate("GUI_DOC_AA_Header_Development"));

            // The single table goes into a one-element array so that AnchorageSectionResults can
            // append it with AddRange, like the builder's multi-item parts.
            return new IHtmlDocumentItem[]
            {
                tableOutput
            };
        }

        /// <summary>
        /// The TransferLengthStressesTable
        /// </summary>
        /// <param name="documentSettings">The documentSettings<see cref="DocumentSettings"/></param>
        /// <param name="variables">The variables<see cref="Variables"/></param>
        /// <param name="tendonDevelopmentExtremeVm">The tendonDevelopmentExtremeVm<see cref="AASHTO.TendonDevelopmentExtremeVm"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected IHtmlDocumentItem[] TransferLengthStressesTable(DocumentSettings documentSettings, Variables variables, AASHTO.TendonDevelopmentExtremeVm tendonDevelopmentExtremeVm)
        {
            // Same pattern as the development-length table but with the transfer header key; it is
            // only reached for extremes flagged IsAffectedByLbpd.
            AASHTO.TransferLengthStressesTable tableOutput = new AASHTO.TransferLengthStressesTable(documentSettings, variables, tendonDevelopmentExtremeVm, new VALTETIAStringTranslate("GUI_DOC_AA_Header_Transfer"));

            return new IHtmlDocumentItem[]
            {
                tableOutput
            };
        }

        /// <summary>
        /// The OverhangTable
        /// </summary>
        /// <param name="documentSettings">The documentSettings<see cref="DocumentSettings"/></param>
        /// <param name="variables">The variables<see cref="Variables"/></param>
        /// <param name="tendonAchorageExtreme">The tendonAchorageExtreme<see cref="AASHTO.TendonDevelopmentExtremeVm"/></param>
        /// <param name="beg">The beg<see cref="bool"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected IHtmlDocumentItem[] OverhangTable(DocumentSettings documentSettings, Variables variables, AASHTO.TendonDevelopmentExtremeVm tendonAchorageExtreme, bool beg)
        {
            // beg is forwarded unchanged; the only caller shown always passes true.
            OverhangTableAashto overhangTableAashto = new OverhangTableAashto(documentSettings, variables, tendonAchorageExtreme, new VALTETIAStringTranslate("GUI_DOC_Header_Overhang"), beg);

            return new IHtmlDocumentItem[]
            {
                overhangTableAashto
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
            // `as` gives null when the results are missing or are not the AASHTO type, so another
            // code's results produce an empty section instead of an exception.
            Results.AnchorageSectionResultVmAashto anchorageSectionResultVmAashto = baseCheckResultVM.AnchorageSectionResults as Results.AnchorageSectionResultVmAashto;
            if (anchorageSectionResultVmAashto == null)
            {
                return htmlDocumentItems.ToArray();
            }

            // Results without development-length data also produce an empty array rather than a
            // null.
            if (anchorageSectionResultVmAashto.DevelopmentLengthTendonResultsVm == null)
            {
                return htmlDocumentItems.ToArray();
            }

            // Each extreme adds one block, so an empty extremes collection returns an empty array.
            foreach (AASHTO.TendonDevelopmentExtremeVm tendonAchorageExtreme in anchorageSectionResultVmAashto.DevelopmentLengthTendonResultsVm.TendonDevelopmentExtremesVm)
            {
                // The zone header is repeated at the start of every extreme's block, not written
                // once for the section.
                htmlDocumentItems.AddRange(codeDocumentBuilder.AnchorageZoneHeader());

                // The true passed to IsOverhangDataOk matches the beg value of true passed to
                // OverhangTable, so the data checked is the data the table shows.
                if (tendonAchorageExtreme.IsOverhangDataOk(true))
                {
                    htmlDocumentItems.AddRange(OverhangTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, true));
                }

                // Position comes from the shared DevelopmentLengthTendonResultsVm, so every
                // extreme shows the same position and only the combination and extreme names
                // change.
                htmlDocumentItems.AddRange(codeDocumentBuilder.CombiNameExtremePosition(tendonAchorageExtreme.CombiName, tendonAchorageExtreme.ExtremeName, anchorageSectionResultVmAashto.DevelopmentLengthTendonResultsVm.Position, false));

                // The transfer-length table appears only for extremes affected by Lbpd and always
                // comes before the development-length table, which is added for every extreme.
                if (tendonAchorageExtreme.IsAffectedByLbpd)
                {
                    htmlDocumentItems.AddRange(this.TransferLengthStressesTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme));
                }

                htmlDocumentItems.AddRange(this.DevelopmentLengthStressesTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme));

                // Select reduces each extreme result to its TendonData, and each tendon then gets
                // its own picture block after the tables.
                foreach (var tendonAchorageResult in tendonAchorageExtreme.GetExtremes().Select(x => x.TendonData))
                {
                    // The tendon name is shown verbatim because VALTETIAStringDoesNotTranslate
                    // does not look it up as a key.
                    VALTETIAString header = new VALTETIAStringDoesNotTranslate(tendonAchorageResult.TendonName);
                    // ExtremeId is cast to int and used as the extreme index for every tendon of
                    // this extreme.
                    htmlDocumentItems.AddRange(this.AnchorageSectionTendonResultsPicture(codeDocumentBuilder, tendonAchorageResult.Id, tendonAchorageResult.IdOwner, (int)tendonAchorageExtreme.ExtremeId, header));
                }
            }

            // Items come out in exactly the order they were appended, one extreme block after
            // another.
            return htmlDocumentItems.ToArray();
        }

        /// <summary>
        /// The AnchorageSectionTendonResultsPicture
        /// </summary>
        /// <param name="codeDocumentBuilder">The codeDocumentBuilder<see cref="CodeDocumentBuilder"/></param>
        /// <param name="tendonId">The tendonId<see cref="int"/></param>
        /// <param name="ownerId">The ownerId<see cref="int"/></param>
        /// <param name="extremIndex">The extremIndex<see cref="int"/></param>
        /// <param name="header">The header<see cref="VALTETIAString"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        private IHtmlDocumentItem[] AnchorageSectionTendonResultsPicture(CodeDocumentBuilder codeDocumentBuilder, int tendonId, int ownerId, int extremIndex, VALTETIAString header)
        {
            var result = new List<IHtmlDocumentItem>();
            // The three flags are fixed as true, false, true here, unlike the EC2 builder, which
            // takes two of them from the tendon data.
            result.AddRange(codeDocumentBuilder.AnchorageSectionTendonResultsPicture(tendonId, ownerId, extremIndex, true, false, true, header));

            return result.ToArray();
        }
    }
}
