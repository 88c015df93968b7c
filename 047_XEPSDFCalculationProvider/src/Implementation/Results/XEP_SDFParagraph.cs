/*
 * Holds one rendered paragraph of a calculation report: its metafile drawing, its bounding
 * rectangle, and a position and page for placing it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using XEP_SectionCheckInterfaces.Sdf;

namespace XEP_SDFCalculationProvider.Implementation.Results
    {
    public class XEP_SDFParagraph : IXEP_SDFParagraph
        {
        public XEP_SDFParagraph()
            {
            }

        public Metafile MF { get; set; }

        public RectangleF Bounds { get; set; }

        /// <summary>
        /// XEP_SDFResultCreator fills only MF and Bounds, so X, Y and Page stay 0 unless they are
        /// assigned elsewhere.
        /// </summary>
        public float X { get; set; }

        public float Y { get; set; }

        public int Page { get; set; }
        }
    }
