/*
 * Bundles one item's cover result: its name, the delta and value records, a check value, a point
 * list and a cover type, all fixed by the constructor.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class ConcreteCoverVm
    {
        public ConcreteCoverVm(string itemName,ConcreteCoverDeltas concreteCoverDeltas, ConcreteCoverValues concreteCoverValues, double checkValue,List<Point2D> points, ConcreteCoverType type)
        {
            ItemName = itemName;
            ConcreteCoverDeltas = concreteCoverDeltas;
            ConcreteCoverValues = concreteCoverValues;
            CheckValue = checkValue;
            // The caller's list is stored by reference, so later changes to that list show through
            // Points.
            Points = points;
            CoverType = type;
        }

        public ConcreteCoverDeltas ConcreteCoverDeltas { get; private set; }

        public ConcreteCoverValues ConcreteCoverValues { get; private set; }

        public List<Point2D> Points { get; private set; }

        public ConcreteCoverType CoverType { get; private set; }

        public double CheckValue { get; private set; }

        public string ItemName { get; private set; }
    }
}
