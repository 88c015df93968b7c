/*
 * Groups edges under a numeric exposure factor and collects those groups for a section. The copy
 * constructor copies the group list but shares the group objects.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class EdgesExposureFactorVM
    {
        public EdgesExposureFactorVM()
        {
            ExposureFactor = 0.0;
            Edges = new List<CssEdgeVM>();
        }
        public double ExposureFactor { get; set; }

        public string ExposureFactorName
        {
            get
            {
                // Right-aligns the factor in ten characters with two decimals, so 0.5 becomes "
                // 0.50" under a culture that uses a dot.
                return string.Format("{0,10:F2}",ExposureFactor);
            }
        }
        public IList<CssEdgeVM> Edges { get; set; }
    }
    public class CrossSectionExposureFactorVM
    {
        public CrossSectionExposureFactorVM()
        {
            EdgesExpFactor = new List<EdgesExposureFactorVM>();
        }
        public CrossSectionExposureFactorVM(CrossSectionExposureFactorVM source)
        {
            EdgesExpFactor = new List<EdgesExposureFactorVM>(source.EdgesExpFactor);
        }
        public IList<EdgesExposureFactorVM> EdgesExpFactor { get;  set; }
    }
}
