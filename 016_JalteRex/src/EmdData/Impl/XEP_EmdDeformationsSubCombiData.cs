/*
 * Holds one named set of deformation values (ux, uy, uz, fix, fiy, fiz, rel_uy, rel_uz) and
 * converts it to and from an element whose name is the set's Name. The constructor sets every
 * value to 0 and marks the data invalid. CreateFromEmdElement marks it valid only after it has
 * read a non-null element. CheckElemStructure requires the first six components, while rel_uy and
 * rel_uz stay optional.
 */
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdData.Interface;
using JalteRex.General;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{

    class XEP_EmdDeformationsSubCombiData : IXEP_EmdDeformationsSubCombiData, IXEP_EmdBaseDeformationsData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// name becomes both the element name written by CreateEmdElement and the checker name; a
        /// later read replaces it with the element's own name.
        /// </summary>
        public XEP_EmdDeformationsSubCombiData(string name)
        {
            Name = name;

            ux = 0;
            uy = 0;
            uz = 0;
            fix = 0;
            fiy = 0;
            fiz = 0;
            rel_uy = 0;
            rel_uz = 0;

            IsValid = false;
        }

        #region IXEP_EmdDeformationsSubCombiData Members

        public string Name { get; set; }
        public double ux { get; set; }
        public double uy { get; set; }
        public double uz { get; set; }
        public double fix { get; set; }
        public double fiy { get; set; }
        public double fiz { get; set; }
        public double rel_uy { get; set; }
        public double rel_uz { get; set; }
        public bool IsValid { get; set; }

        #endregion

        #region IXEP_EmdElemConvertor Members

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // The checker is created before the null test, but for a null element the method
            // returns null instead of a checker, so callers must handle a null result.
            IXEP_ElemChecker _checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);

            if (elem == null)
                return null;

            _checker.FileName = emdFileName;
            _checker.Name = Name;
            _checker.AddAttNameEssential(new string[] { "ux", "uy", "uz", "fix", "fiy", "fiz" });
            _checker.CheckElem(elem);
            return _checker;
        }

        /// <summary>
        /// Writes the six attributes the checker treats as essential, then rel_uy and rel_uz.
        /// </summary>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = Name;

            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ux", ux.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("uy", uy.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("uz", uz.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fix", fix.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fiy", fiy.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fiz", fiz.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("rel_uy", rel_uy.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("rel_uz", rel_uz.ToString()));

            return elem;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Set to false first, so a null element leaves IsValid false while every value keeps
            // what it held before.
            IsValid = false;

            if (elem == null)
                return;

            Name = elem.Name;

            // Each missing attribute falls back to 0. For example, an element with only ux="1.5"
            // gives ux 1.5, every other component 0 and IsValid true; the checker, not this
            // reader, enforces the six essential names.
            IXEP_EmdAttribute attr = elem.GetAttribute("ux");
            ux = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("uy");
            uy = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("uz");
            uz = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("fix");
            fix = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("fiy");
            fiy = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("fiz");
            fiz = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("rel_uy");
            rel_uy = (attr != null) ? attr.GetDoubleValue() : 0;

            attr = elem.GetAttribute("rel_uz");
            rel_uz = (attr != null) ? attr.GetDoubleValue() : 0;

            IsValid = true;
        }

        #endregion
    }

}
