/*
 * A zone of stirrup branches. CreateFrom takes one point list per branch together with bool lists
 * for detailing and active state. Create and three Create*Info methods return lists back.
 */
using System.Collections.Generic;
using System.Windows;

namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdStirrupZoneShapeData :IXEP_EmdElemConvertor
    {
        List<IXEP_EmdStirrupBranchData> Branches { get; }
        void CreateFrom(List<List<Point>> shape, List<bool> detailingInfo, List<bool> isActiveInfo);
        List<List<Point>> Create();
        List<bool> CreateDetailingInfo();
        List<bool> CreateIsActiveInfo();
        List<bool> CreateTorsionInfo();

    }
}
