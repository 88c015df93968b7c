using System.Runtime.InteropServices;

namespace TalvoMex
{
    /// <summary>
    /// A point or direction of the host's 3D view, passed to its camera functions as three doubles.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Nordevan3DPoint
    {
        public double X;
        public double Y;
        public double Z;
    }
}
