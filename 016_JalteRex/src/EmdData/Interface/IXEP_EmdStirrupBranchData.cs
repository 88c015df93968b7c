/*
 * One stirrup branch: a read-only point list and three int flags. CreateFrom takes points plus two
 * bools, and Create returns the points.
 */
using System.Collections.Generic;
using System.Windows;

namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdStirrupBranchData:IXEP_EmdElemConvertor
    {
        List<IXEP_EmdPointData> Points { get; }
        int IsActive { get; }
        int IsDetailing { get; }
        int IsTorsion { get; }

        void CreateFrom(List<Point> shape, bool isDetailing, bool isActive);
        List<Point> Create();
    }
}
