/*
 * Stores one construction stage (id, name, description, material-modification group, an optional
 * time and two flags) and converts it to and from an element named "ConStages".
 * CreateFromEmdElement calls Clear before it reads, so no value from an earlier read survives.
 * CheckElemStructure marks six attributes as essential. Time is not one of them, and
 * CreateEmdElement never writes Time or HasTime.
 */
using System.Globalization;
using JalteRex.Infrastructure;
using JalteRex.General;
using JalteRex.General.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdData.Interface;


namespace JalteRex.EmdData.Impl
{
    class XEP_EmdConStagesData : IXEP_EmdConStagesData, IXEP_EmdElemConvertor
    {
        #region private functions

        /// <summary>
        /// Resets all eight properties to empty strings, 0 or false, including HasTime, whose
        /// setter is private to this class.
        /// </summary>
        public void Clear()
        {
            Id = "";
            Name = "";
            Description = "";
            MatModifGroup = "";
            Time = 0;
            HasTime = false;
            IsLast = false;
            IsPrestressing = false;
        }

        #endregion

        #region IXEP_EmdConStagesData Members

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MatModifGroup { get; set; }
        public double Time { get; set; }
        /// <summary>
        /// The private setter means that only Clear and CreateFromEmdElement change this value, so
        /// it reports whether the last read found a parseable Time.
        /// </summary>
        public bool HasTime { get; private set; }
        public bool IsLast { get; set; }
        public bool IsPrestressing { get; set; }

        #endregion

        #region IXEP_EmdElemConvertor Members


        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();

            Id = elem.GetAttribute("ID").Value;
            Name = elem.GetAttribute("Name").Value;
            Description = elem.GetAttribute("Description").Value;
            // The null-conditional gives null when there is no Time attribute, double.TryParse
            // then returns false, and Time keeps the 0 set by Clear. Example: "12.5" parses under
            // the invariant culture to 12.5 and HasTime becomes true, but "12,5" fails because
            // NumberStyles.Float does not allow thousands separators.
            string tmp = elem.GetAttribute("Time")?.Value;
            HasTime = double.TryParse(tmp, NumberStyles.Float, CultureInfo.InvariantCulture, out double time);
            if (HasTime)
                Time = time;
            IsLast = elem.GetAttribute("LastPhase").GetBoolValue(); 
            IsPrestressing = elem.GetAttribute("Prestressing").GetBoolValue();
            MatModifGroup = elem.GetAttribute("MatModifGroup").Value;
        }

        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            IXEP_ElemChecker _checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);
            _checker.FileName = emdFileName;
            _checker.Name = "ConStages";

            _checker.AddAttNameEssential(new string[] { "ID", "Name",  "Description", "LastPhase", "Prestressing", "MatModifGroup" });
            _checker.CheckElem(elem);
            return _checker;
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement _elem = XEP_EmdFactory.CreateEmdElement();
            _elem.Name = "ConStages";

            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ID", Id));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Name", Name));

            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Description", Description));
            // BoolToStringEMD writes the flags as "1" or "0", and GetBoolValue reads them back.
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("LastPhase", BoolToStringEMD(IsLast)));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Prestressing", BoolToStringEMD(IsPrestressing)));
            _elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("MatModifGroup", MatModifGroup) );



            return _elem;
        }

        private string BoolToStringEMD(bool b)
        {
            return b ? "1" : "0";
        }
        #endregion
    }



}
