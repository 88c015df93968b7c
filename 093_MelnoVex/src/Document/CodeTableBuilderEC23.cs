/*
 * Supplies EC23-specific tables to the document builders: the properties table for the summary and
 * the anchorage-zone results. AnchorageSectionResults walks each tendon anchorage extreme. An
 * extreme affected by Lpt1 or Lpt2 gets a header, an optional overhang table, stress tables and a
 * combination/position line; one lacking a calculated Lbpd gets a shorter set. After that, every
 * extreme gets one picture request per extreme tendon result. CodeTableBuilderSlsEC23 overrides
 * two virtual hooks: its stress table is produced only when transmission data is valid, and its
 * picture requests pass false instead of true.
 */
using System.Collections.Generic;
using MelnoVex.Document.Checks;
using static MelnoVex.ResultSceneCreator;
using MelnoVex.Results;
using HtmlSupport;

namespace MelnoVex.Document
{
    public class CodeTableBuilderEC23 : CodeTableBuilder
    {
        public override IHtmlDocumentItem SummaryInformationTable(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM, EChapter chapter, bool showExposureClasses)
        {
            // Passes a fixed table id and null for the sixth argument; the exposure-class flag is
            // forwarded unchanged.
            return new PropertiesEC23(documentSettings, variables, reinforcedCrossSectionVM, "SummaryInformationTable", chapter, null, showExposureClasses);
        }

        public override IHtmlDocumentItem[] AnchorageSectionResults(CodeDocumentBuilder codeDocumentBuilder, BaseCheckResultVM baseCheckResultVM)
        {
            List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
            // Results of any other type fail the as-cast and produce an empty array.
            AnchorageSectionResultVmEc23 anchorageSectionResultVmEc23 = baseCheckResultVM.AnchorageSectionResults as AnchorageSectionResultVmEc23;

            if (anchorageSectionResultVmEc23 != null)
            {
                // No tendon anchorage results means no items, not even headers.
                if (anchorageSectionResultVmEc23.AnchorageLengthTendonResultsVm == null)
                {
                    return ret.ToArray();
                }

                foreach (TendonAchorageExtreme tendonAchorageExtreme in anchorageSectionResultVmEc23.AnchorageLengthTendonResultsVm.TendonAchorageExtremes)
                {
                    // The two branches are exclusive and the Lpt1/Lpt2 branch wins; an extreme
                    // matching neither gets no header or tables but still reaches the picture loop
                    // below.
                    if (tendonAchorageExtreme.AffctedByLpt1OrLpt2)
                    {
                        ret.AddRange(codeDocumentBuilder.AnchorageZoneHeader());
                        // The overhang table is skipped when IsOverhangDataOk(true) is false; the
                        // stress tables that follow are added either way.
                        if (tendonAchorageExtreme.IsOverhangDataOk(true))
                        {
                            ret.AddRange(OverhangTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, true));
                        }
                        ret.AddRange(AnchorageLengthStressesLptTable(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme));
                        ret.AddRange(codeDocumentBuilder.CombiNameExtremePosition(tendonAchorageExtreme.CombiName, tendonAchorageExtreme.ExtremeName, anchorageSectionResultVmEc23.AnchorageLengthTendonResultsVm.Position, false));
                        ret.AddRange(AnchorageLengthStressesTable(codeDocumentBuilder, tendonAchorageExtreme));
                    }
                    else if (tendonAchorageExtreme.IsLbpdNotCalculatedResult)
                    {
                        ret.AddRange(codeDocumentBuilder.AnchorageZoneHeader());
                        ret.AddRange(codeDocumentBuilder.CombiNameExtremePosition(tendonAchorageExtreme.CombiName, tendonAchorageExtreme.ExtremeName, anchorageSectionResultVmEc23.AnchorageLengthTendonResultsVm.Position, false));
                        ret.AddRange(AnchorageNotCalcLbpdStressesTable(codeDocumentBuilder, tendonAchorageExtreme));
                    }
                 
                    // Runs for every extreme whatever branch was taken above.
                    foreach (TendonAchorageResult result in tendonAchorageExtreme.GetExtremes())
                    {
                        VALTETIAString tendonName = new VALTETIAStringDoesNotTranslate(result.TendonData.TendonName);
                        // result.AffctedByLpt1OrLpt2 becomes tendonStressesImage, so a result not
                        // affected by Lpt1 or Lpt2 yields no picture; ExtremeId is cast to int for
                        // the extreme index.
                        ret.AddRange(AnchorageSectionTendonResultsPicture(codeDocumentBuilder, result.TendonData.Id, result.TendonData.IdOwner, (int)tendonAchorageExtreme.ExtremeId, tendonAchorageExtreme.IsLbpdDataOk, result.AffctedByLpt1OrLpt2, tendonName));
                    }
                }

                return ret.ToArray();
            }

            return ret.ToArray();
        }

        private IHtmlDocumentItem[] OverhangTable(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme, bool beg)
        {
            OverhangTable overhangTable = new OverhangTable(documentSettings, variables, tendonAchorageExtreme, new VALTETIAStringTranslate(@"GUI_DOC_Header_Overhang"), beg);

            return new IHtmlDocumentItem[] { overhangTable };
        }

        private IHtmlDocumentItem[] AnchorageLengthStressesLptTable(DocumentSettings documentSettings, Variables variables, TendonAchorageExtreme tendonAchorageExtreme)
        {
            TransmitionLengthStressesLptTableEC23 transmitionLengthStressesTableEc23 = new TransmitionLengthStressesLptTableEC23(documentSettings, variables, tendonAchorageExtreme, new VALTETIAStringTranslate(@"GUI_DOC_EC_Header_Transmition"));

            return new IHtmlDocumentItem[] { transmitionLengthStressesTableEc23 };
        }
        /// <summary>
        /// Virtual so the SLS builder can swap in its transmission-length table.
        /// </summary>
        protected virtual IHtmlDocumentItem[] AnchorageLengthStressesTable(CodeDocumentBuilder codeDocumentBuilder, TendonAchorageExtreme tendonAchorageExtreme)
        {
            AnchorageLengthLbpdStressesTable anchorageStressLbpdTableTemplate = new AnchorageLengthLbpdStressesTableEC23(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, new VALTETIAStringTranslate(@"GUI_DOC_EC_Header_Development"));

            return new IHtmlDocumentItem[] { anchorageStressLbpdTableTemplate };
        }

        protected virtual IHtmlDocumentItem[] AnchorageSectionTendonResultsPicture(CodeDocumentBuilder codeDocumentBuilder, int tendonId, int ownerId, int extremIndex,
                                                                                   bool tendonLimitsImage, bool tendonStressesImage, VALTETIAString header)
        {
            // With no stress image requested, nothing is drawn, even if tendonLimitsImage is true.
            if (!tendonStressesImage)
            {
                return new IHtmlDocumentItem[] { };
            }

            List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
            // Forwards to the document builder with true as the sixth argument; the SLS override
            // passes false there.
            ret.AddRange(codeDocumentBuilder.AnchorageSectionTendonResultsPicture(tendonId, ownerId, extremIndex, tendonLimitsImage, tendonStressesImage, true, header));
            return ret.ToArray();

        }

        private IHtmlDocumentItem[] AnchorageNotCalcLbpdStressesTable(CodeDocumentBuilder codeDocumentBuilder, TendonAchorageExtreme tendonAchorageExtreme)
        {
            // Uses the same development-length header text as AnchorageLengthStressesTable.
            AnchorageNotCalcLbpdStressesTableEC23 ret = new AnchorageNotCalcLbpdStressesTableEC23(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, new VALTETIAStringTranslate(@"GUI_DOC_EC_Header_Development"));
            return new IHtmlDocumentItem[] { ret };
        }
    }

    /// <summary>
    /// EC23 table builder for SLS: it changes the anchorage stress table and the picture argument
    /// and inherits the rest.
    /// </summary>
    public class CodeTableBuilderSlsEC23 : CodeTableBuilderEC23
    {
        protected override IHtmlDocumentItem[] AnchorageLengthStressesTable(CodeDocumentBuilder codeDocumentBuilder, TendonAchorageExtreme tendonAchorageExtreme)
        {
            // Without valid transmission data the extreme gets no stress table here, while its
            // header and the other tables from the base loop remain.
            if (!tendonAchorageExtreme.IsTramsmitionDataOk)
            {
                return new IHtmlDocumentItem[] { };
            }
            // The SLS transmission table is built with a null title, unlike the base version,
            // which uses a translated header.
            TransmitionLengthStressesLptTableSls anchorageStressTableTemplate = new TransmitionLengthStressesLptTableSls(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, null);

            return new IHtmlDocumentItem[] { anchorageStressTableTemplate };
        }
        protected override IHtmlDocumentItem[] AnchorageSectionTendonResultsPicture(CodeDocumentBuilder codeDocumentBuilder, int tendonId, int ownerId, int extremIndex,
                                                                                   bool tendonLimitsImage, bool tendonStressesImage, VALTETIAString header)
        {
            // Same gate as the base method: no stress image means no picture.
            if (!tendonStressesImage)
            {
                return new IHtmlDocumentItem[] { };
            }

            List<IHtmlDocumentItem> ret = new List<IHtmlDocumentItem>();
            // Identical to the base call except that false is passed as the sixth argument.
            ret.AddRange(codeDocumentBuilder.AnchorageSectionTendonResultsPicture(tendonId, ownerId, extremIndex, tendonLimitsImage, tendonStressesImage, false, header));
            return ret.ToArray();

        }
    }
}
