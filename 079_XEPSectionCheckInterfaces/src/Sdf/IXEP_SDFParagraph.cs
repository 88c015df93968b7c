/*
 * A paragraph image as a GDI+ Metafile plus its bounding rectangle.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_SDFParagraph
    {
        Metafile MF { get; set; }
        RectangleF Bounds { get; set; }
    }
}
