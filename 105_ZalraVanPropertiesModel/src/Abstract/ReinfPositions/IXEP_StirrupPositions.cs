/*
 * Stores stirrup branches per integer index. PrepareBranchesFromPoints turns point lists into
 * branches for an index, and the two getters read points and active flags back for an index.
 */
namespace ZalraVanProperties.Model.Abstract.ReinfPositions
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using ZalraVan.Model.Abstract.Reiforcement4Layout;

    public interface IXEP_StirrupPositions
    {
        IDictionary<Int32, List<IXEP_StirrupBranch>> Items { get; }
        void PrepareBranchesFromPoints(int index, IList<List<Point>> source);
        IList<List<Point>> GetPointsFromBranches(int index);
        IList<Boolean> GetIsActiveFlagsFromBranches(int index);
    }
}
