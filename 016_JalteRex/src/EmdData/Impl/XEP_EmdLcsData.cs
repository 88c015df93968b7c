using System.Windows;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// The "LCS" element of a fibre: its y and z in the local system. Y maps to Point.X and Z to
    /// Point.Y, as in the principal data.
    /// </summary>
    internal class XEP_EmdLcsData : IXEP_EmdLcsData
    {
        public double Y { get; private set; }

        public double Z { get; private set; }

        /// <summary>
        /// Point.X becomes Y and Point.Y becomes Z. Create reverses this, so a point round-trips
        /// unchanged.
        /// </summary>
        public void CreateFrom(Point actPoint)
        {
            Y = actPoint.X;
            Z = actPoint.Y;
        }

        public Point Create()
        {
            return new Point(Y, Z);
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyLcs;
            // Written under the same two keys that the reader expects and the checker requires.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keysmallY, Y.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keysmallZ, Z.ToString()));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Y = elem.GetAttribute(OBVOLOR_EmdNames.c_keysmallY).GetDoubleValue();
            Z = elem.GetAttribute(OBVOLOR_EmdNames.c_keysmallZ).GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The exact-count checker is used here, as for Point, since y and z are the element's
            // only attributes.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyLcs;
            checker.AddAttNameEssential(OBVOLOR_EmdNames.c_keysmallY, OBVOLOR_EmdNames.c_keysmallZ);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
