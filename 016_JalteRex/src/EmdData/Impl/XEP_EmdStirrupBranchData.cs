/*
 * One stirrup branch: an ordered point list and three flags stored as 0 or 1 for active, detailing
 * and torsion. From input, CreateFrom copies the points, turns the two bools into 0/1 and sets
 * torsion to 1. From a file, CreateFromEmdElement reads the flags, where a missing one keeps its
 * default, and then the point children. CreateEmdElement writes the three flags as attributes,
 * followed by one point child per point.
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
    /// One "Branch" element of a stirrup shape: the stirrup's polyline as "Point" children and its
    /// flags. A branch made from input always counts for torsion.
    /// </summary>
    internal class XEP_EmdStirrupBranchData : IXEP_EmdStirrupBranchData
    {
        /// <summary>
        /// These defaults (active 1, detailing 0, torsion 1) match the values CreateFromEmdElement
        /// falls back to when a flag is missing.
        /// </summary>
        public XEP_EmdStirrupBranchData()
        {
            Points = new List<IXEP_EmdPointData>();
            IsActive = 1;
            IsDetailing = 0;
            IsTorsion = 1;
        }

        public List<IXEP_EmdPointData> Points { get; }
        public int IsActive { get; private set; }
        public int IsDetailing { get; private set; }
        public int IsTorsion { get; private set; }

        public void CreateFrom(List<Point> shape, bool isDetailing, bool isActive)
        {
            Points.Clear();
            foreach (Point point in shape)
            {
                var pointData = new XEP_EmdPointData();
                pointData.CreateFrom(point);
                Points.Add(pointData);
            }
            // True becomes 1 and false becomes 0, e.g. isDetailing true stores 1.
            IsDetailing = isDetailing ? 1 : 0;
            IsActive = isActive ? 1 : 0;
            // Torsion is set back to 1 even when this object had read 0 from a file before.
            IsTorsion = 1;
        }

        public List<Point> Create()
        {
            return Points.Select(point => point.Create()).ToList();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyStirrupBranch;
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupIsActive, IsActive.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupIsDetailing, IsDetailing.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupIsTorsion, IsTorsion.ToString()));
            foreach (IXEP_EmdPointData point in Points)
            {
                elem.Elements.Add(point.CreateEmdElement());
            }
            return elem;
        }

        /// <summary>
        /// A flag that the file leaves out keeps its default.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // With ?. and ??, a missing attribute gives the default, e.g. no IsDetailing attribute
            // gives 0. A present attribute is stored as read, so it may hold values other than 0
            // and 1.
            IsActive = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupIsActive)?.GetIntValue() ?? 1;
            IsDetailing = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupIsDetailing)?.GetIntValue() ?? 0;
            IsTorsion = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupIsTorsion)?.GetIntValue() ?? 1;
            // The points are cleared only after the flags are read, so reusing the object replaces
            // its points.
            Points.Clear();
            foreach (IXEP_EmdElement pointElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyStirrupPoint))
            {
                var pointData = new XEP_EmdPointData();
                pointData.CreateFromEmdElement(pointElem);
                Points.Add(pointData);
            }
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The base checker gets only the name and no required attribute names, since each of
            // the three flags may be missing.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyStirrupBranch;
            checker.CheckElem(elem);
            // Each point child is checked for its X and Y attributes.
            foreach (IXEP_EmdElement pointElem in XEP_BaseEmdFile.GetElements(elem, OBVOLOR_EmdNames.c_keyStirrupPoint))
            {
                new XEP_EmdPointData().CheckElemStructure(pointElem, emdFileName);
            }
            return checker;
        }
    }
}
