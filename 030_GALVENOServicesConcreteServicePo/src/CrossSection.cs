/*
 * Supplies a Rectangle2D region whose Height and Width come from BeamRectangle's arguments, which
 * are taken in height-then-width order.
 */
using GALVENO.Geometry2D;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class CrossSection
    {
        public CrossSection()
        { }

        public static IRegion2D BeamRectangle(double height, double width)
        {
            Rectangle2D rect = new Rectangle2D(false);
            rect.Width = width;
            rect.Height = height;
            IRegion2D r = rect;
            return r;
        }
    }
}
