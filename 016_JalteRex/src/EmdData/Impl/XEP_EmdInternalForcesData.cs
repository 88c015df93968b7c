/*
 * Converts the internal forces of one load combination between this object and an EMD element, and
 * checks the structure of such an element. The constructor sets up twelve sub-combination objects.
 * CreateFromEmdElement fills the forces, the critical flag and each sub-combination from an
 * element. CreateEmdElement builds a new element from the same state. CheckElemStructure checks
 * each sub-combination child that is present, then the element's own name and attributes.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdFiles.Impl;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// One "InternalForces" (or "InternalForcesLongterm") element of a section in
    /// InternalForces.emd: the ULS forces of one combination, its critical flag and the forces of
    /// its sub-combinations, each a child named after it.
    /// </summary>
    internal class XEP_EmdInternalForcesData : IXEP_EmdInternalForcesData
    {
        /// <summary>
        /// Name prefix: combination 3 is named "CO3".
        /// </summary>
        private const string c_namePrefix = "CO";

        /// <summary>
        /// This is the name CreateEmdElement writes. It starts as the InternalForces key and is
        /// replaced by the name of whatever element CreateFromEmdElement reads.
        /// </summary>
        private string m_elemName;

        public XEP_EmdInternalForcesData()
        {
            m_elemName = OBVOLOR_EmdNames.c_keyInternalForces;
            // The property has no setter, so this list is built once and loading fills these same
            // objects in place. The list order is the order in which children are written and
            // checked. Each child is matched by the item's Name.
            InternalForceSubCombiData = new List<IXEP_EmdInternalForcesSubCombiData>
            {
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiConstrStage),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiLongTerm),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiOnlyVariable),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiOnlyPermanent),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiOnlyPermWoPrestress),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiOnlySelfWeight),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiPrimary),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiSecondary),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiPrimaryDiff),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiSecondaryDiff),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiInitial),
                new XEP_EmdInternalForcesSubCombiData(OBVOLOR_EmdNames.c_keyIFSubCombiLongtermPart)
            };
        }

        public int ID { get; set; }
        public int IsCritical { get; set; }
        public double N { get; set; }
        public double My { get; set; }
        public double Mz { get; set; }
        public double Mx { get; set; }
        public double Vy { get; set; }
        public double Vz { get; set; }
        public List<IXEP_EmdInternalForcesSubCombiData> InternalForceSubCombiData { get; }

        public string Name()
        {
            return c_namePrefix + ID.ToString();
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = m_elemName;
            // The attributes are added in the fixed order ID, N, Vy, Vz, Mx, My, Mz, IsCritical.
            // Each value is formatted by its default ToString, which follows the current culture.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesID, ID.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesN, N.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesVy, Vy.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesVz, Vz.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesMx, Mx.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesMy, My.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesMz, Mz.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyInternalForcesIsCritical, IsCritical.ToString()));
            foreach (IXEP_EmdInternalForcesSubCombiData item in InternalForceSubCombiData)
            {
                // A sub-combination whose IsValid is false is left out. The written element
                // therefore has between zero and twelve children, kept in list order.
                if (item.IsValid)
                {
                    elem.Elements.Add(item.CreateEmdElement());
                }
            }
            return elem;
        }

        /// <summary>
        /// IsCritical is optional and reads as 0; each sub-combination reads the child of its
        /// name, if any.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Keeping the read name means an element loaded as InternalForcesLongterm is written
            // back as InternalForcesLongterm, not under the default key.
            m_elemName = elem.Name;
            // Only IsCritical is read with a null check. The other seven attributes are
            // dereferenced directly; these are the seven that CheckElemStructure marks as
            // essential.
            ID = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesID).GetIntValue();
            N = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesN).GetDoubleValue();
            Vy = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesVy).GetDoubleValue();
            Vz = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesVz).GetDoubleValue();
            Mx = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesMx).GetDoubleValue();
            My = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesMy).GetDoubleValue();
            Mz = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesMz).GetDoubleValue();
            IsCritical = elem.GetAttribute(OBVOLOR_EmdNames.c_keyInternalForcesIsCritical)?.GetIntValue() ?? 0;
            foreach (IXEP_EmdInternalForcesSubCombiData item in InternalForceSubCombiData)
            {
                // GetElement returns null when no child has the item's name, and that null is
                // passed on to the sub-combination unchanged.
                item.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(elem, item.Name));
            }
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // Sub-combination children are checked before the element itself. A sub-combination
            // with no matching child is skipped, so its absence is not reported here.
            foreach (IXEP_EmdInternalForcesSubCombiData item in InternalForceSubCombiData)
            {
                IXEP_EmdElement subElem = XEP_BaseEmdFile.GetElement(elem, item.Name);
                if (subElem != null)
                {
                    item.CheckElemStructure(subElem, emdFileName);
                }
            }

            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            // Both names are accepted, so InternalForces and InternalForcesLongterm elements pass
            // the name check alike.
            checker.Names = new List<string> { OBVOLOR_EmdNames.c_keyInternalForces, OBVOLOR_EmdNames.c_keyInternalForcesLongterm };
            // IsCritical is not essential, which matches the 0 it gets when it is absent on
            // reading.
            checker.AddAttNameEssential(OBVOLOR_EmdNames.c_keyInternalForcesID,
                OBVOLOR_EmdNames.c_keyInternalForcesN, OBVOLOR_EmdNames.c_keyInternalForcesVy, OBVOLOR_EmdNames.c_keyInternalForcesVz,
                OBVOLOR_EmdNames.c_keyInternalForcesMx, OBVOLOR_EmdNames.c_keyInternalForcesMy, OBVOLOR_EmdNames.c_keyInternalForcesMz);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
