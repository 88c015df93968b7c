/*
 * Immutable internal force result at one point of a 2D edge. Every value is set once by the
 * constructor and read through getter-only properties.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD
{
    /// <summary> Internal forces over 2D  edge </summary>
    public sealed class NordevanInternalForcesOn2DEdge : INordevanResult
    {
        /// <summary>
        /// The parameter order puts name before loadCase, while the body assigns loadCase first;
        /// callers must follow the parameter order.
        /// </summary>
        public NordevanInternalForcesOn2DEdge(string name, string loadCase, double posX, double posY, double posZ, int index,
            double vx, double vy, double mx, double my, double mxy, double nx, double ny, double nxy)
        {
            LoadCase = loadCase;
            Name = name;
            PosX = posX;
            PosY = posY;
            PosZ = posZ;
            Index = index;
            Vx = vx;
            Vy = vy;
            Mx = mx;
            My = my;
            Mxy = mxy;
            Nx = nx;
            Ny = ny;
            Nxy = nxy;
        }

        /// <summary> Name of a member </summary>
        public string Name { get; }

        /// <summary> Name of a load case </summary>
        public string LoadCase { get; }

        /// <summary>
        /// X coordinate of the result point; PosY and PosZ complete the position.
        /// </summary>
        public double PosX { get; }

        public double PosY { get; }

        public double PosZ { get; }

        /// <summary>
        /// Integer index stored exactly as given, with no range check.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Shear forces Vx and Vy.
        /// </summary>
        public double Vx { get; }

        public double Vy { get; }

        /// <summary>
        /// Moments Mx, My and the twisting term Mxy.
        /// </summary>
        public double Mx { get; }

        public double My { get; }

        public double Mxy { get; }

        /// <summary>
        /// In-plane forces Nx, Ny and Nxy.
        /// </summary>
        public double Nx { get; }

        public double Ny { get; }

        public double Nxy { get; }
    }
}
