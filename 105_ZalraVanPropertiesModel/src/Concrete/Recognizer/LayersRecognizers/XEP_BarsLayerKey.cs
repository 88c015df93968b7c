/*
 * Value keys that identify bar layers: a rectangular layer by its Y coordinate and a circular
 * layer by its radius. Equality and hash code depend only on that one double, so two layers at the
 * same coordinate or radius match as dictionary or set keys.
 */
using System;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public abstract class XEP_BarsLayerKey
    {
        protected XEP_BarsLayerKey()
        {
        }
    }

    public class XEP_BarsLayerKeyRect : XEP_BarsLayerKey
    {
        readonly double m_y;
        public double Y
        {
            get { return m_y; }
        }

        public XEP_BarsLayerKeyRect(double y)
        {
            m_y = y;
        }

        public override bool Equals(Object obj)
        {
            var k = obj as XEP_BarsLayerKeyRect;
            // The as cast gives null for any other type, including the other key subclass, so a
            // rectangular key never equals a circular key even with the same number.
            return k != null && Equals(k);
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so keys that are equal always
            // land in the same bucket.
            return this.m_y.GetHashCode();
        }

        public bool Equals(XEP_BarsLayerKeyRect other)
        {
            if (other == null)
                return false;

            // The comparison is exact, not toleranced: Y values of 0.5 and 0.5000001 make two
            // different keys, so bars group into one layer only with identical coordinates.
            return this.Y.Equals(other.Y);
        }
    }

    public class XEP_BarsLayerKeyCircle : XEP_BarsLayerKey
    {
        readonly double m_radius;
        public double Radius
        {
            get { return m_radius; }
        }

        public XEP_BarsLayerKeyCircle(double radius)
        {
            m_radius = radius;
        }

        public override bool Equals(Object obj)
        {
            var k = obj as XEP_BarsLayerKeyCircle;
            return k != null && Equals(k);
        }

        public override int GetHashCode()
        {
            return this.m_radius.GetHashCode();
        }

        public bool Equals(XEP_BarsLayerKeyCircle other)
        {
            if (other == null)
                return false;

            return this.Radius.Equals(other.m_radius);
        }
    }
}
