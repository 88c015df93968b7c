using System;

namespace Dormebex.NUtilLibrary
{
    /// <summary>
    /// A point of a CSG trace; its clone keeps the type, so traces can be copied and reversed.
    /// </summary>
    [Serializable]
    public class CElementPointDet : CElementPoint
    {
        public CElementPointDet()
        {
        }

        public CElementPointDet(double x0, double y0, double z0) : base(x0, y0, z0)
        {
        }

        public override object Clone()
        {
            return new CElementPointDet(this.X, this.Y, this.Z);
        }
    }
}
