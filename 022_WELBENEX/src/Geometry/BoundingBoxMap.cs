using System.Collections.Generic;

namespace WELBENEX.Geometry
{
    /// <summary>
    ///  Class for managing bounding boxes in whole WELBENEX model.
    /// It computes bounding boxes for specific geometrical object and
    /// stores them in internal dictionary.
    /// This way we don't compute bounding boxes several times for the same object.
    /// Background: Most applications don't want to have the model changed often. This class is here for them.
    /// </summary>
    public class BoundingBoxMap
    {
        #region internal methods
        /// <summary>
        /// Boxes are cached per curve; the tolerance is used only when the box is first built, so
        /// later calls with another tolerance return the cached box.
        /// </summary>
        private BoundingBoxXYZ getBoundingBoxOfCurve(Curve _curve, double _tolerance)
        {
            BoundingBoxXYZ toBB = new BoundingBoxXYZ();

            if (m_curveBoxes.TryGetValue(_curve, out toBB) == false)
            {
                toBB = new BoundingBoxXYZ();
                toBB.reserve = _tolerance;
                _curve.inflateBox(ref toBB);
                m_curveBoxes.Add(_curve, toBB);
            }
            return toBB;
        }

        /// <summary>
        /// Plane boxes are cached empty with only the reserve set; nothing here inflates them from
        /// the loop.
        /// </summary>
        private BoundingBoxXYZ getBoundingBoxOfPlane(Loop _plane, double _tolerance)
        {
            BoundingBoxXYZ toBB;
            if (m_planeBoxes.TryGetValue(_plane, out toBB) == false)
            {
                toBB = new BoundingBoxXYZ();
                toBB.reserve = _tolerance;
                m_planeBoxes.Add(_plane, toBB);
            }
            return toBB;
        }

        private void removeAll()
        {
            m_curveBoxes.Clear();
            m_planeBoxes.Clear();
        }
        #endregion

        #region attributes

        private Dictionary<Curve, BoundingBoxXYZ> m_curveBoxes = new Dictionary<Curve, BoundingBoxXYZ>();
        private Dictionary<Loop, BoundingBoxXYZ> m_planeBoxes = new Dictionary<Loop, BoundingBoxXYZ>();
        #endregion
    }
}
