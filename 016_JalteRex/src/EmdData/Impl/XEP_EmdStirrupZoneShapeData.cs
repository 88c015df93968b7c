/*
 * Holds the stirrup branches of a zone and converts them both ways. CreateFrom builds one branch
 * per shape, taking each shape's flags from parallel lists. Create and the three Create...Info
 * methods return lists indexed by branch, so index i of each list belongs to the same branch.
 * CreateEmdElement writes one branch child per branch, and CreateFromEmdElement reads them back
 * after clearing the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdFiles.Impl;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// The "StirrupZoneShape" element of a zone: one "Branch" child per stirrup shape.
    /// </summary>
    internal class XEP_EmdStirrupZoneShapeData : IXEP_EmdStirrupZoneShapeData
    {
        public XEP_EmdStirrupZoneShapeData()
        {
            Branches = new List<IXEP_EmdStirrupBranchData>();
        }

        public List<IXEP_EmdStirrupBranchData> Branches { get; }

        /// <summary>
        /// A shape without its flag in a list is not detailing and is active.
        /// </summary>
        public void CreateFrom(List<List<Point>> shape, List<bool> detailingInfo, List<bool> isActiveInfo)
        {
            Branches.Clear();
            for (int i = 0; i < shape.Count; i++)
            {
                var branch = new XEP_EmdStirrupBranchData();
                // A flag list that is shorter or null uses the defaults. E.g. with 3 shapes,
                // detailingInfo [true] and a null isActiveInfo: branch 0 is detailing and active,
                // and branches 1 and 2 are not detailing and are active.
                branch.CreateFrom(shape[i],
                    detailingInfo != null && i < detailingInfo.Count && detailingInfo[i],
                    isActiveInfo == null || i >= isActiveInfo.Count || isActiveInfo[i]);
                Branches.Add(branch);
            }
        }

        public List<List<Point>> Create()
        {
            return Branches.Select(branch => branch.Create()).ToList();
        }

        public List<bool> CreateDetailingInfo()
        {
            // A flag counts as true only when it equals 1; a value read from a file such as 2
            // gives false.
            return Branches.Select(branch => branch.IsDetailing == 1).ToList();
        }

        public List<bool> CreateIsActiveInfo()
        {
            return Branches.Select(branch => branch.IsActive == 1).ToList();
        }

        public List<bool> CreateTorsionInfo()
        {
            // Branches made by CreateFrom always give true here; only branches read from a file
            // can give false.
            return Branches.Select(branch => branch.IsTorsion == 1).ToList();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyStirrupZoneShape;
            foreach (IXEP_EmdStirrupBranchData branch in Branches)
            {
                elem.Elements.Add(branch.CreateEmdElement());
            }
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Branches.Clear();
            // Only children with the branch name are read, in document order.
            foreach (IXEP_EmdElement branchElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyStirrupBranch))
            {
                var branch = new XEP_EmdStirrupBranchData();
                branch.CreateFromEmdElement(branchElem);
                Branches.Add(branch);
            }
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The zone shape is checked on its name alone; each branch child is then checked with
            // its own branch checker.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyStirrupZoneShape;
            checker.CheckElem(elem);
            foreach (IXEP_EmdElement branchElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyStirrupBranch))
            {
                new XEP_EmdStirrupBranchData().CheckElemStructure(branchElem, emdFileName);
            }
            return checker;
        }
    }
}
