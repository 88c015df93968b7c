/*
 * Holds stirrup branches grouped by an integer index and converts between point lists and branch
 * objects. PrepareBranchesFromPoints turns each point list into one resolved branch with a
 * polygon. The two getters read back the points or the IsActive flags in the same branch order,
 * returning null for an index that was never filled.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Extensions;
using XEP_Prism.Interfaces;


namespace ZalraVanProperties.Model.Concrete.ReinfPosition
{
    internal class XEP_StirrupPositions : IXEP_StirrupPositions
    {
        readonly IXEP_Resolver<IXEP_StirrupBranch> m_branchRes;
        public XEP_StirrupPositions(IXEP_Resolver<IXEP_StirrupBranch> branchRes)
        {
            m_branchRes = branchRes;
            Items = new Dictionary<int, List<IXEP_StirrupBranch>>();
        }

        public IDictionary<int, List<IXEP_StirrupBranch>> Items { get; set; }

        public void PrepareBranchesFromPoints(int index, IList<List<Point>> source)
        {
            // Any branches already stored at this index are replaced, not added to.
            Items[index] = new List<IXEP_StirrupBranch>();

            for (int i = 0; i < source.Count; i++)
            {
                IXEP_StirrupBranch branch = m_branchRes.Resolve();
                // Each branch is named from its position in the source list, so the source order
                // fixes the IDs.
                branch.PrepareNameID(i);
                branch.Polygon.CreateFrom(new PointCollection(source[i]));
                Items[index].Add(branch);
            }
        }

        public IList<List<Point>> GetPointsFromBranches(int index)
        {
            // An unknown index returns null rather than an empty list, so callers must check for
            // it.
            if (!Items.ContainsKey(index))
                return null;

            List<IXEP_StirrupBranch> branches = Items[index];
            IList<List<Point>> branchesAsPoints = new List<List<Point>>();

            for (int i = 0; i < branches.Count; i++)
            {
                List<Point> positions = new List<Point>();
                // The points are copied into a new list, so editing the result leaves the branch
                // polygon unchanged.
                positions.AddRange(branches[i].Polygon.Points);
                branchesAsPoints.Add(positions);
            }

            return branchesAsPoints;
        }

        public IList<bool> GetIsActiveFlagsFromBranches(int index)
        {
            if (!Items.ContainsKey(index))
                return null;

            List<IXEP_StirrupBranch> branches = Items[index];
            IList<bool> isActiveFlags = new List<bool>();

            for (int i = 0; i < branches.Count; i++)
            {
                isActiveFlags.Add(branches[i].IsActive);
            }

            return isActiveFlags;
        }
    }
}
