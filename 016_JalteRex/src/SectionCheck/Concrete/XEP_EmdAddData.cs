/*
 * Converts the AddData element, which carries one AddDataName attribute, to and from an emd
 * element and checks a parsed element's structure. CreateEmdElement writes the current name and
 * CreateFromEmdElement reads it back. CheckElemStructure validates an element against the expected
 * AddData name.
 */
using PrideLor.ParseHelp;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex.SectionCheck.Interface;

namespace JalteRex.SectionCheck.Concrete
{
    public class XEP_EmdAddData : IXEP_EmdAddData, IXEP_EmdElemConvertor
    {
        //public Constructor
        public XEP_EmdAddData()
        {
            // Placeholder value until CreateFromEmdElement or a caller sets a real name.
            AddDataName = "Invalid";
        }

        //Add Data elem constants
        public const string c_elemName = "AddData";

        //Add Data attributes constants
        public const string c_attAddDataName = "AddDataName";

        //Interface IXEP_EmdElemConvertor
        //Create
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();

            elem.Name = c_elemName;

            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(c_attAddDataName, XEP_Parser.GetString(AddDataName)));

            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            if(elem.GetAttribute(c_attAddDataName) != null)
            {
                AddDataName = elem.GetAttribute(c_attAddDataName).Value;
            }
            else
            {
                // A missing attribute gives an empty name, not the constructor's "Invalid"
                // default.
                AddDataName = string.Empty;
            }
        }

        public string AddDataName { get; set; }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // No essential attributes are registered here, so this checker is set up to test the
            // element name only.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            checker.Name = c_elemName;

            checker.CheckElem(elem);

            // Returns the configured checker to the caller after the check has run.
            return checker;
        }
    }
}
