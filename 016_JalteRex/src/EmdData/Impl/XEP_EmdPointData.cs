/*
 * Holds one point as X and Y and converts it both ways, to and from a System.Windows.Point and to
 * and from an EMD element that carries X and Y as text attributes. CheckElemStructure builds a
 * checker that requires both attributes, runs it on the element and returns it to the caller.
 */
using System.Windows;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// One "Point" element with its X and Y attributes.
    /// </summary>
    internal class XEP_EmdPointData : IXEP_EmdPointData
    {
        public double X { get; private set; }

        public double Y { get; private set; }

        public void CreateFrom(Point actPoint)
        {
            X = actPoint.X;
            Y = actPoint.Y;
        }

        public Point Create()
        {
            return new Point(X, Y);
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            // The element gets the point's name and two attributes, X first and Y second, each
            // made from the value's ToString.
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyPoint;
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyPointX, X.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyPointY, Y.ToString()));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Both attributes are read as doubles and overwrite the current values.
            X = elem.GetAttribute(OBVOLOR_EmdNames.c_keyPointX).GetDoubleValue();
            Y = elem.GetAttribute(OBVOLOR_EmdNames.c_keyPointY).GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // Name and required attributes are set before CheckElem runs, so the check uses them.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyPoint;
            checker.AddAttNameEssential(OBVOLOR_EmdNames.c_keyPointX, OBVOLOR_EmdNames.c_keyPointY);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
