namespace MelnoVex.Document
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;


    /// <summary>
    /// Defines the <see cref="CodeTableBuilderSlsEc2" />
    /// </summary>
    public class CodeTableBuilderSlsEc2 : CodeTableBuilderEc2
    {
        /// <summary>
        /// The AnchorageLengthStressesTable
        /// </summary>
        /// <param name="codeDocumentBuilder">The codeDocumentBuilder<see cref="CodeDocumentBuilder"/></param>
        /// <param name="tendonAchorageExtreme">The tendonAchorageExtreme<see cref="TendonAchorageExtreme"/></param>
        /// <returns>The <see cref="IHtmlDocumentItem[]"/></returns>
        protected override IHtmlDocumentItem[] AnchorageLengthStressesTable(CodeDocumentBuilder codeDocumentBuilder, TendonAchorageExtreme tendonAchorageExtreme)
        {
            // Extremes without complete transmission data get no table, which drops the base
            // development table for SLS entirely.
            if (!tendonAchorageExtreme.IsTramsmitionDataOk)
            {
                return new IHtmlDocumentItem[0];
            }

            // Passes a null header, unlike the base class's translated development header.
            TransmitionLengthStressesLptTableSls transmitionLengthStressesLptTable = new TransmitionLengthStressesLptTableSls(codeDocumentBuilder.DocumentSettings, codeDocumentBuilder.Variables, tendonAchorageExtreme, null);

            return new IHtmlDocumentItem[]
            {
                transmitionLengthStressesLptTable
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
        protected override IHtmlDocumentItem[] AnchorageSectionTendonResultsPicture(CodeDocumentBuilder codeDocumentBuilder, int tendonId, int ownerId, int extremIndex, bool tendonLimitsImage, bool tendonStressesImage, VALTETIAString header)
        {
            // Without the stresses image nothing is drawn, the same rule as the base class.
            if (!tendonStressesImage)
            {
                return new IHtmlDocumentItem[0];
            }

            List<IHtmlDocumentItem> result = new List<IHtmlDocumentItem>();
            // The only change from the base class is false in the last flag position.
            result.AddRange(codeDocumentBuilder.AnchorageSectionTendonResultsPicture(tendonId, ownerId, extremIndex, tendonLimitsImage, tendonStressesImage, false, header));

            return result.ToArray();
        }
    }
}
