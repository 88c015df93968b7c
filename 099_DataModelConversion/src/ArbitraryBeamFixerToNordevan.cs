/*
 * Converts curve alignment values between the Nordevan CurveAlignment enum and the Tortetra span
 * smooth type, and gives arbitrary beams a source-element fix that does nothing. Both conversion
 * methods go through PrepareCurveAlignment. It builds one shared table on first use and hands back
 * the cached table on every later call.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Enums;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion
{
    public class ArbitraryBeamFixerToNordevan : CFixerToNordevan
    {
        /// <summary>
        /// Shared by all instances and null until the first conversion; after that
        /// PrepareCurveAlignment returns this same table.
        /// </summary>
        private static NordevanEnumConversionData4Type curveAlignment;
        private CrossSectionFixer m_fixer;
        private GeneralCrossSectionReader m_genCssReader;

        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }

        public static CurveAlignment ConvertCurveAlignmentToNordevan(tagTEP_SpanSmoothType curveAlignment)
        {
            // Tortetra values go through ConvertBack. For example, 5 comes back as CurveAlignment
            // 4, following the pairs added below.
            return (CurveAlignment)PrepareCurveAlignment().ConvertBack((int)curveAlignment);
        }

        public static tagTEP_SpanSmoothType ConvertCurveAlignmentToTortetra(CurveAlignment curveAlignment)
        {
            NordevanEnumConversionData4Type conversion = PrepareCurveAlignment();
            return (tagTEP_SpanSmoothType)conversion.Convert(curveAlignment);
        }

        private static NordevanEnumConversionData4Type PrepareCurveAlignment()
        {
            if (curveAlignment != null)
            {
                return curveAlignment;
            }

            curveAlignment = new NordevanEnumConversionData4Type();
            // Tortetra 0 is added only through AddItemOnlyToNordevan, as an extra entry for
            // CurveAlignment 0. The regular pairs then put each CurveAlignment k against Tortetra
            // k+1, so CurveAlignment 3 sits against 4.
            curveAlignment.AddItemOnlyToNordevan((CurveAlignment)0, 0);
            curveAlignment.AddItem((CurveAlignment)0, 1);
            curveAlignment.AddItem((CurveAlignment)1, 2);
            curveAlignment.AddItem((CurveAlignment)2, 3);
            curveAlignment.AddItem((CurveAlignment)3, 4);
            curveAlignment.AddItem((CurveAlignment)4, 5);
            curveAlignment.AddItem((CurveAlignment)5, 6);
            curveAlignment.AddItem((CurveAlignment)6, 7);
            curveAlignment.AddItem((CurveAlignment)7, 8);
            curveAlignment.AddItem((CurveAlignment)8, 9);
            return curveAlignment;
        }
    }
}
