/*
 * Holds one named set of six internal force values plus an optional combination key, and converts
 * it to and from an element whose attributes carry those values. CheckElemStructure checks an
 * element for the six force attributes, CreateEmdElement writes them, and CreateFromEmdElement
 * reads them back and sets IsValid.
 */
using JalteRex;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    internal class XEP_EmdInternalForcesSubCombiData : IXEP_EmdInternalForcesSubCombiData, IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        public XEP_EmdInternalForcesSubCombiData(string name)
        {
            this.Name = name;
            this.N = 0.0;
            this.My = 0.0;
            this.Mz = 0.0;
            this.Mx = 0.0;
            this.Vy = 0.0;
            this.Vz = 0.0;
            // A new instance is not valid until CreateFromEmdElement has read an element into it.
            this.IsValid = false;
        }

        public string Name { set; get; }
        public double N { set; get; }
        public double My { set; get; }
        public double Mz { set; get; }
        public double Mx { set; get; }
        public double Vy { set; get; }
        public double Vz { set; get; }
        public string CombiKey { set; get; }
        public bool IsValid { get; set; }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);

            // On a null element the checker already made is dropped and null is returned, so
            // callers must test the result before use.
            if (elem == null)
            {
                return null;
            }

            // Set the context information
            checker.FileName = emdFileName;
            checker.Name = this.Name;
            // These six names match the attributes CreateFromEmdElement reads without a null
            // guard; CombiKey is left out because it is optional.
            checker.AddAttNameEssential(new string[] { "N", "My", "Mz", "Mx", "Vy", "Vz" });

            // Do the checking
            checker.CheckElem(elem);

            return checker;
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = this.Name;
            // Values are written with double.ToString() and no format, so the text follows the
            // current culture.
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("N", this.N.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("My",this.My.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mz",this.Mz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mx",this.Mx.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vy",this.Vy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vz", this.Vz.ToString()));
            // A null or empty CombiKey gives false here, so the attribute is written only when a
            // key is set; for example "" has Length 0 and is skipped.
            if ( this.CombiKey?.Length>0)
                element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("CombiKey", this.CombiKey));

            return element;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Clearing IsValid first leaves it false on a null element and if any read below
            // throws; it becomes true only after all reads finish.
            this.IsValid = false;

            if (elem == null)
            {
                return;
            }

            // Name comes from the element; one written by CreateEmdElement carries this Name.
            this.Name = elem.Name;
            this.N = elem.GetAttribute("N").GetDoubleValue();
            this.My = elem.GetAttribute("My").GetDoubleValue();
            this.Mz = elem.GetAttribute("Mz").GetDoubleValue();
            this.Mx = elem.GetAttribute("Mx").GetDoubleValue();
            this.Vy = elem.GetAttribute("Vy").GetDoubleValue();
            this.Vz = elem.GetAttribute("Vz").GetDoubleValue();
            // The ?. lets a missing CombiKey attribute leave the key null.
            this.CombiKey = elem.GetAttribute("CombiKey")?.Value;

            this.IsValid = true;
        }
    }
}
