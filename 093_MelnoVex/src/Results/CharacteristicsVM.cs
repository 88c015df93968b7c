/*
 * Plain holder for section values, filled through the eight-argument constructor or the setters:
 * Area, Ix, Iy, Ixy, Sx, Sy, Cgx and Cgy. Nothing is computed or checked here, and the
 * parameterless constructor leaves every value at 0.
 */
namespace MelnoVex.Results
{
    public class CharacteristicsVM
    {
        public CharacteristicsVM()
        {
        }

        public CharacteristicsVM(double area, double ix, double iy, double ixy, double sx, double sy, double cgx, double cgy)
        {
            this.Area = area;
            this.Ix = ix;
            this.Iy = iy;
            this.Ixy = ixy;
            this.Sx = sx;
            this.Sy = sy;
            this.Cgx = cgx;
            this.Cgy = cgy;
        }

        public double Area { get; set; }

        public double Ix { get; set; }

        public double Iy { get; set; }

        public double Ixy { get; set; }

        public double Sx { get; set; }

        public double Sy { get; set; }

        public double Cgx { get; set; }

        public double Cgy { get; set; }
    }
}
