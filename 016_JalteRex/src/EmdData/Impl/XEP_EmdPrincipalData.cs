/*
 * Holds one principal point as Y and Z and converts it to and from a WPF Point and a "Principal"
 * element. The element form uses lowercase "y" and "z" attributes, and the structure check
 * requires exactly those two.
 */
using System.Windows;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    internal class XEP_EmdPrincipalData : IXEP_EmdPrincipalData, IXEP_EmdElemConvertor
    {
        public XEP_EmdPrincipalData()
        {
            Y = 0;
            Z = 0;
        }

        public double Y { get; set; }

        public double Z { get; set; }

        /// <summary>
        /// The Point's X maps to Y and its Y maps to Z; Create reverses this, so a round trip keeps
        /// both values.
        /// </summary>
        public void CreateFrom(Point actPoint)
        {
            Y = actPoint.X;
            Z = actPoint.Y;
        }

        public Point Create()
        {
            Point res = new Point();
            res.X = Y;
            res.Y = Z;

            return res;
        }

        /// <summary>
        /// The values are written with double.ToString(), which formats them using the current
        /// culture.
        /// </summary>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "Principal";
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("y", Y.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("z", Z.ToString()));
            return elem;
        }

        /// <summary>
        /// Reads both coordinates with no fallback, so the element should pass CheckElemStructure
        /// first.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Y = elem.GetAttribute("y").GetDoubleValue();
            Z = elem.GetAttribute("z").GetDoubleValue();
        }

        /// <summary>
        /// Uses an exact-attribute checker with "y" and "z" marked essential. The checker reports
        /// under the name "LCS" rather than the element name "Principal", and it is returned for
        /// the caller to inspect.
        /// </summary>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker checker =
                XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = "LCS";
            checker.AddAttNameEssential(new string[] { "y", "z" });
            checker.CheckElem(elem);
            return checker;

        }
    }
}
