/*
 * Descriptive data for one layer of bars: area, diameter, material name, number of bars, detailing
 * type and position in the section. ToString joins them into one pipe-separated line.
 */
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.Model.Concrete.Reiforcement4Layout
{
    class XEP_BarsInLayerInfo : IXEP_BarsInLayerInfo
    {
        /// <summary>
        /// Numeric fields start at zero and MaterialName starts empty rather than null, so ToString
        /// works on a new instance.
        /// </summary>
        public XEP_BarsInLayerInfo()
        {
            Area = 0;
            Diameter = 0;
            MaterialName = string.Empty;
            NumberOfBars = 0;
            DetailingType = XEP_eDetailingTypeBars.eNo;
            // A new layer is placed at the bottom unless the caller changes it.
            Position = XEP_eLayerPosition.eBottom;
        }

        public override string ToString()
        {
            // For example, defaults give "Area:0|Diameter:0|MaterialName:|NumberOfBars:0|...",
            // followed by the two enum names. The number format follows the current culture.
            return "Area:" + Area.ToString() + "|Diameter:" + Diameter.ToString() +
                "|MaterialName:" + MaterialName + "|NumberOfBars:" + NumberOfBars.ToString()
                + "|DetailingType: " + DetailingType.ToString() + "|Position: " + Position.ToString();
        }

        public double Area { get; set; }
        public double Diameter { get; set; }
        public string MaterialName { get; set; }
        public int NumberOfBars { get; set; }
        public XEP_eDetailingTypeBars DetailingType { get; set; }
        public XEP_eLayerPosition Position { get; set; }
    }
}
