using System.Collections.Generic;

namespace CLI
{
    public struct ElemInPoly
    {
        public uint iElem;
        public PolyProj elem;
        public List<PolyProj> elemPart;
    }

    /// <summary>
    /// The orig fields hold the element before projection and the proj fields hold it after
    /// projection onto the polyline.
    /// </summary>
    public struct PolyProj
    {
        public List<InfoPolyPoint> infoPolyPoint;
        public double origArea;         // původní plocha elementu
        public double projArea;         // ztžiskovaná plocha na polylinii
        public bod origCenter;          // původní těžiště
        public bod projCenter;          // těžiště na polylinii
    }

    public struct InfoPolyPoint
    {
        public bod origPoint;          // původní bod
        public bod projPoint;          // bod na polylinii
        public float value;            // Hodnota v projektovaném bodě
    }

    /// <summary>
    /// Single precision is used here, while the native intersection routines take doubles.
    /// </summary>
    public struct bod
    {
        public float x;
        public float y;
    }
}
