/*
 * Holds a polyhedron's volume, area and centre coordinates, plus a returnValue that starts at -1
 * while every other field starts at zero.
 */
namespace Dormebex.Functions {
    public class PolyederVolume {
        public PolyederVolume() {
            this.volume = 0.0;
            this.centreX = 0.0;
            this.centreY = 0.0;
            this.centreZ = 0.0;
            this.area = 0.0;
            this.returnValue = -1;
        }

        public double area;

        public double centreX;
        public double centreY;
        public double centreZ;
        public int returnValue;

        public double volume;
    }
}
