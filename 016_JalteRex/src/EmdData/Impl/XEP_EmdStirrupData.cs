/*
 * The six numeric values of one stirrup, copied to an EMD element as attributes in the order DX,
 * D, Multiply, DsL, DsR, Dss, and read back from one. Multiply starts at 1, and reading an element
 * overwrites all six values. The checker requires all six attributes to be present.
 */
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// One "Stirrup" element of a stirrup zone: its position DX, diameter, multiplicity and the
    /// interval DsL..DsR it covers, of width Dss.
    /// </summary>
    internal class XEP_EmdStirrupData : IXEP_EmdStirrupData
    {
        public XEP_EmdStirrupData()
        {
            // A stirrup written without Multiply being set therefore writes "1".
            Multiply = 1;
        }

        public double DX { get; set; }
        public double D { get; set; }
        public int Multiply { get; set; }
        public double DsL { get; set; }
        public double DsR { get; set; }
        public double Dss { get; set; }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = OBVOLOR_EmdNames.c_keyStirrup;
            // Each value is written with ToString, and Multiply is written as an integer.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupDX, DX.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupD, D.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupMultiply, Multiply.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupDsL, DsL.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupDsR, DsR.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(OBVOLOR_EmdNames.c_keyStirrupDss, Dss.ToString()));
            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            DX = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupDX).GetDoubleValue();
            D = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupD).GetDoubleValue();
            // Multiply is read as an int; the other five are read as doubles.
            Multiply = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupMultiply).GetIntValue();
            DsL = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupDsL).GetDoubleValue();
            DsR = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupDsR).GetDoubleValue();
            Dss = elem.GetAttribute(OBVOLOR_EmdNames.c_keyStirrupDss).GetDoubleValue();
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The exact-attribute checker gets all six names as essential, so an element that
            // lacks any of them fails the check.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = OBVOLOR_EmdNames.c_keyStirrup;
            checker.AddAttNameEssential(OBVOLOR_EmdNames.c_keyStirrupDX, OBVOLOR_EmdNames.c_keyStirrupD,
                OBVOLOR_EmdNames.c_keyStirrupMultiply, OBVOLOR_EmdNames.c_keyStirrupDsL,
                OBVOLOR_EmdNames.c_keyStirrupDsR, OBVOLOR_EmdNames.c_keyStirrupDss);
            checker.CheckElem(elem);
            return checker;
        }
    }
}
