/*
 * Maps load-case, load-combination, construction-stage and national-annex data to and from EMD
 * elements, which are named nodes built by XEP_EmdFactory that hold string attributes and child
 * elements. Each convertible class has three members that work together: CreateEmdElement writes
 * its properties as attributes or nested elements, CreateFromEmdElement reads them back, and
 * CheckElemStructure configures an element checker with the element name and required attributes
 * and runs it. Composite classes hand work to their parts: a load case writes and reads its two
 * sub-combinations as child elements, and the stages list writes one child element per stage. The
 * two national-annex classes only hold values, and their conversion members throw
 * NotSupportedException.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using JalteRex.EmdData.Inputs.Abstract;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdFiles.Impl;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    /// <summary>
    /// List of case.
    /// </summary>
    internal class XEP_EmdListOfLoadCasesData : IXEP_EmdListOfLoadCasesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public XEP_EmdListOfLoadCasesData()
        {
            // These are the defaults before anything is read: ID and Time are zero and Type is 1,
            // while Duration stays 0 and Name stays null. If nothing is read first,
            // CreateEmdElement writes these values as they are.
            ID = 0;
            Time = 0;
            Type = 1;
        }

        /// <summary>
        /// Text representation of the load case.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Name and Duration are left out of this text. For ID 3, Time 1.5 and Type 1 the
            // result is "ID: 3|Time: 1.5|Type: 1", and Time is formatted with the current culture.
            return "ID: " + ID + "|Time: " + Time + "|Type: " + Type;
        }

        public string Name { get; set; }

        /// <summary>
        /// ID, Time, Type and Duration have private setters, so after construction only
        /// CreateFromEmdElement can change them. Name is the only property that can be set from
        /// outside.
        /// </summary>
        public int ID { get; private set; }

        public double Time { get; private set; }

        public int Type { get; private set; }

        public int Duration { get; private set; }

        /// <summary>
        /// Creation of element for emd file.
        /// </summary>
        /// <returns></returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            // The element name is "LC", as CheckElemStructure expects.
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "LC";

            // Written attributes are ID, Name, Time, Type and Duration.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ID", ID.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Name", Name));
            // Numbers are turned into text with ToString under the current culture, and each
            // attribute written here is read back under the same name in CreateFromEmdElement.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Time", Time.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Type", Type.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Duration", Duration.ToString()));

            return elem;
        }

        /// <summary>
        /// Creation of instance from emd element.
        /// </summary>
        /// <param name="elem"></param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // The check runs before any attribute is read. Its returned checker is discarded, so
            // only what CheckElem does during this call has any effect.
            CheckElemStructure(elem, "ListOfLoadCases.emd");

            // Attributes are read in the same order they are written. Name is taken as raw text,
            // and the others are parsed as int or double.
            ID = elem.GetAttribute("ID").GetIntValue();
            Name = elem.GetAttribute("Name").Value;
            Time = elem.GetAttribute("Time").GetDoubleValue();
            Type = elem.GetAttribute("Type").GetIntValue();
            Duration = elem.GetAttribute("Duration").GetIntValue();
        }

        /// <summary>
        /// Checking of format.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="emdFileName"></param>
        /// <returns></returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // Structure check for a whole load case: all five attributes must be present,
            // including Duration.
            var checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = "ListOfLoadCases.emd";
            // The checker is given the same name that CreateEmdElement writes on the element.
            checker.Name = "LC";
            // Duration is listed as essential; CreateEmdElement in this class writes it.
            checker.AddAttNameEssential("ID", "Name", "Time", "Type", "Duration");

            // The checker is fully configured before this call, and its state after CheckElem is
            // what the caller gets back.
            checker.CheckElem(elem);

            return checker;
        }
    }

    /// <summary>
    /// EMD data for load case.
    /// </summary>
    internal class XEP_EmdLoadCasesData : IXEP_EmdLoadCasesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public XEP_EmdLoadCasesData()
        {
            // LcTotal and LcSecondary are created up front, so they are not null after
            // construction unless reassigned. When an element lacks one of these children, reading
            // keeps the existing instance.
            ID = 0;
            LcTotal = new XEP_EmdInternalForcesSubCombiData("LcTotal");
            LcSecondary = new XEP_EmdInternalForcesSubCombiData("LcSecondary");
        }

        public int ID { get; set; }

        public IXEP_EmdInternalForcesSubCombiData LcTotal { get; set; }

        public IXEP_EmdInternalForcesSubCombiData LcSecondary { get; set; }

        /// <summary>
        /// Create emd element.
        /// </summary>
        /// <returns></returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "LC";

            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ID", ID.ToString()));

            // LcTotal is added before LcSecondary, so the child order in the written element is
            // fixed. Reading and checking find the children by name, not by position.
            elem.Elements.Add(LcTotal.CreateEmdElement());
            elem.Elements.Add(LcSecondary.CreateEmdElement());

            return elem;
        }

        /// <summary>
        /// Create from emd element.
        /// </summary>
        /// <param name="elem">Emd element.</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // A null element leaves ID and both sub-combinations as they were.
            if (elem == null)
                return;

            // No structure check runs here; CheckElemStructure is a separate call the caller
            // makes.
            ID = elem.GetAttribute("ID").GetIntValue();

            // The lookup names are the same strings passed to the constructors. A missing child is
            // skipped, and the matching instance keeps its earlier values.
            var lcTotalElem = XEP_BaseEmdFile.GetElement(elem, "LcTotal");
            if (lcTotalElem != null)
                LcTotal.CreateFromEmdElement(lcTotalElem);

            var lcSecondaryElem = XEP_BaseEmdFile.GetElement(elem, "LcSecondary");
            if (lcSecondaryElem != null)
                LcSecondary.CreateFromEmdElement(lcSecondaryElem);
        }

        /// <summary>
        /// Checking emd format.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="emdFileName"></param>
        /// <returns></returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);
            // The caller's file name is passed on to this checker and to both sub-combination
            // checks.
            checker.FileName = emdFileName;
            checker.Name = "LC";
            checker.AddAttNameEssential("ID");

            // Children are checked before the parent element, and each child's returned checker is
            // discarded. A child that is absent is not checked at all.
            var tempElem = XEP_BaseEmdFile.GetElement(elem, "LcTotal");
            if (tempElem != null)
                LcTotal.CheckElemStructure(tempElem, emdFileName);

            tempElem = XEP_BaseEmdFile.GetElement(elem, "LcSecondary");
            if (tempElem != null)
                LcSecondary.CheckElemStructure(tempElem, emdFileName);

            // ID is the only essential attribute on the LC element itself, and this check does not
            // require either child.
            checker.CheckElem(elem);

            return checker;
        }
    }

    /// <summary>
    /// EMD data.
    /// </summary>
    internal class XEP_EmdLoadCombiSubData : IXEP_EmdLoadCombiSubData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public XEP_EmdLoadCombiSubData()
        {
            LC = 0;
            Factor = 0;
        }

        /// <summary>
        /// Load case index.
        /// </summary>
        public int LC { get; set; }

        /// <summary>
        /// Subcombination factor.
        /// </summary>
        public double Factor { get; set; }

        /// <summary>
        /// Checking emd structure.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="emdFileName"></param>
        /// <returns></returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eBaseChecker);

            // A null element yields a null checker instead of a configured one, so callers must
            // allow for null.
            if (elem == null)
                return null;

            checker.FileName = emdFileName;
            // The element name and one of its attributes are both "Factor", and both LC and Factor
            // must be present.
            checker.Name = "Factor";
            checker.AddAttNameEssential("LC", "Factor");
            checker.CheckElem(elem);

            return checker;
        }

        /// <summary>
        /// Create emd element.
        /// </summary>
        /// <returns></returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "Factor";
            // For LC 2 and Factor 1.35 the result is a Factor element with LC="2" and the factor
            // as text. That text uses the current culture's decimal separator.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("LC", LC.ToString()));
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Factor", Factor.ToString()));

            return elem;
        }

        /// <summary>
        /// Create from emd element.
        /// </summary>
        /// <param name="elem"></param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // A null element is ignored, so LC and Factor keep their values. Otherwise the check
            // runs before both attributes are parsed.
            if (elem == null)
                return;

            CheckElemStructure(elem, "Factor");

            LC = elem.GetAttribute("LC").GetIntValue();
            Factor = elem.GetAttribute("Factor").GetDoubleValue();
        }
    }

    /// <summary>
    /// Input data for construction stages definition.
    /// </summary>
    internal class XEP_EmdPresenceInStageData : IXEP_EmdPresenceInStageData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Construction.
        /// </summary>
        public XEP_EmdPresenceInStageData()
        {
            // This starts as an empty string, so Create and CreateEmdElement see a non-null ID
            // unless null is assigned later.
            ConStageId = string.Empty;
        }

        /// <summary>
        /// Construction stage ID.
        /// </summary>
        public string ConStageId { get; set; }

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="conStageId">Construction stage ID.</param>
        public void CreateFrom(string conStageId)
        {
            // There is no validation here, so null, empty or repeated IDs are stored as given.
            ConStageId = conStageId;
        }

        /// <summary>
        /// Create output IO structure.
        /// </summary>
        /// <returns></returns>
        public string Create()
        {
            // Returns the stored ID unchanged. PresenceInStagesData.Create collects these strings
            // into its IO object.
            return this.ConStageId;
        }

        /// <summary>
        /// Create emd element.
        /// </summary>
        /// <returns></returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "PresenceInStage";

            // The ID goes into a single attribute named @ConStages, the same name
            // CreateFromEmdElement reads and CheckElemStructure requires.
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("@ConStages", ConStageId));

            return elem;
        }

        /// <summary>
        /// Create from emd elem.
        /// </summary>
        /// <param name="elem">Iterfece to emd element.</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // The name is checked before the attribute is read. elem is used without a null test,
            // so a null element throws NullReferenceException.
            XEP_BaseEmdFile.CheckName(elem.Name, "PresenceInStage");
            ConStageId = elem.GetAttribute("@ConStages").Value;
        }

        /// <summary>
        /// Checking of format.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="emdFileName"></param>
        /// <returns></returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // This uses the exact-attribute checker type rather than the base type used by the
            // load-case classes, and @ConStages is its only essential attribute.
            var checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = "PresenceInStage";
            checker.AddAttNameEssential("@ConStages");

            checker.CheckElem(elem);

            return checker;
        }
    }

    /// <summary>
    /// Input data for construction stages definition.
    /// </summary>
    internal class XEP_EmdPresenceInStagesData : IXEP_EmdPresenceInStagesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Construction.
        /// </summary>
        public XEP_EmdPresenceInStagesData()
        {
            // The list is created once and has no setter. Every rebuild clears and refills this
            // same instance, so callers holding a reference see the new contents.
            ConStageData = new List<IXEP_EmdPresenceInStageData>();
        }

        /// <summary>
        /// List of construction stage ID.
        /// </summary>
        public List<IXEP_EmdPresenceInStageData> ConStageData { get; }

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="conStageIds">List of construction stage ID.</param>
        public void CreateFrom(List<string> conStageIds)
        {
            // Clearing first makes CreateFrom replace the contents instead of appending. IDs keep
            // their input order and duplicates are kept. A null list throws in foreach after the
            // clear, which leaves the list empty.
            ConStageData.Clear();
            foreach (string id in conStageIds)
            {
                // Each entry is created through the factory and filled by CreateFrom, so it holds
                // exactly one ID.
                IXEP_EmdPresenceInStageData emdData = XEP_EmdFactory.CreateEmdPresenceInStageData();
                emdData.CreateFrom(id);
                ConStageData.Add(emdData);
            }
        }

        /// <summary>
        /// Create output IO structure.
        /// </summary>
        /// <returns></returns>
        public IXEP_PresenceInStageIO Create()
        {
            // For entries holding A and B, this appends A and then B to the IO object's
            // ConStageIds, following list order.
            IXEP_PresenceInStageIO ioData = XEP_EmdFactory.CreatePresenceInStageIO();

            foreach (IXEP_EmdPresenceInStageData emdData in ConStageData)
            {
                ioData.ConStageIds.Add(emdData.Create());
            }

            return ioData;
        }

        /// <summary>
        /// Create emd element.
        /// </summary>
        /// <returns></returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            elem.Name = "PresenceInStages";

            // Adds one child element per entry, in list order. An empty list gives a
            // PresenceInStages element with no children and no attributes.
            foreach (IXEP_EmdPresenceInStageData emdData in ConStageData)
            {
                elem.Elements.Add(emdData.CreateEmdElement());
            }

            return elem;
        }

        /// <summary>
        /// Create from emd elem.
        /// </summary>
        /// <param name="elem">Iterfece to emd element.</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Existing entries are dropped first. elem is used without a null test, and each child
            // element is checked and then parsed as one stage.
            ConStageData.Clear();
            foreach (IXEP_EmdElement subElem in elem.Elements)
            {
                IXEP_EmdPresenceInStageData emdData = XEP_EmdFactory.CreateEmdPresenceInStageData();

                emdData.CheckElemStructure(subElem, "CrossSection.emd");
                emdData.CreateFromEmdElement(subElem);

                // Parsed entries are added in document order.
                ConStageData.Add(emdData);
            }
        }

        /// <summary>
        /// Checking of format.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="emdFileName"></param>
        /// <returns></returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            // Only the element name is registered and no essential attributes are added. The
            // children are not examined here; CreateFromEmdElement checks them one by one.
            checker.Name = "PresenceInStages";

            checker.CheckElem(elem);

            return checker;
        }
    }

    /// <summary>
    /// EMD data.
    /// </summary>
    internal class XEP_EmdPrestressLcData : IXEP_EmdPrestressLcData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public XEP_EmdPrestressLcData()
        {
            // This starts as an empty string, as in PresenceInStageData.
            ConStageId = string.Empty;
        }

        /// <summary>
        /// Construction stage id.
        /// </summary>
        public string ConStageId { get; private set; }

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="conStageId">Contstruction stage unique name (long name).</param>
        public void CreateFrom(string conStageId)
        {
            // The setter is private, so this method and CreateFromEmdElement are the only ways to
            // change the ID after construction.
            ConStageId = conStageId;
        }

        /// <summary>
        /// Create output IO structure.
        /// </summary>
        /// <returns></returns>
        public string Create()
        {
            return this.ConStageId;
        }

        /// <summary>
        /// Create emd element.
        /// </summary>
        /// <returns></returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            // The layout matches PresenceInStage, but the element is named PrestressLC. The two
            // element kinds share the @ConStages attribute and differ only in name.
            elem.Name = "PrestressLC";

            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("@ConStages", ConStageId));

            return elem;
        }

        /// <summary>
        /// Create from emd elem.
        /// </summary>
        /// <param name="elem">Iterfece to emd element.</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // A null elem throws here when Name is read. The name check runs before the attribute
            // is read.
            XEP_BaseEmdFile.CheckName(elem.Name, "PrestressLC");
            ConStageId = elem.GetAttribute("@ConStages").Value;
        }

        /// <summary>
        /// Checking of format.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="emdFileName"></param>
        /// <returns></returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            var checker = XEP_EmdFactory.CreateElemChecker(EmdElemCheckers.XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = "PrestressLC";
            // @ConStages is the only essential attribute, which matches the single attribute
            // CreateEmdElement writes.
            checker.AddAttNameEssential("@ConStages");

            checker.CheckElem(elem);

            return checker;
        }
    }

    /// <summary>
    /// Interface data for NA.
    /// </summary>
    internal class XEP_EmdSetupNA23Data : IXEP_EmdSetupNA23Data
    {
        /// <summary>
        /// National appendix code.
        /// </summary>
        public string NACode { get; set; }

        /// <summary>
        /// NA coefficients for materials.
        /// </summary>
        public double gamma_C_persistent { get; set; }

        /// <summary>
        /// Like every value in this class, this is a plain auto-property with no initializer and no
        /// check. Doubles start at 0, and NACode and the lists start null until assigned.
        /// </summary>
        public double gamma_C_fatigue { get; set; }

        public double gamma_C_accidental { get; set; }

        public double gamma_C_serviceability { get; set; }

        public double gamma_S_persistent { get; set; }

        public double gamma_S_fatigue { get; set; }

        public double gamma_S_accidental { get; set; }

        public double gamma_S_serviceability { get; set; }

        public double gamma_SP_persistent { get; set; }

        public double gamma_SP_fatigue { get; set; }

        public double gamma_SP_accidental { get; set; }

        public double gamma_SP_serviceability { get; set; }

        public double gamma_V_persistent { get; set; }

        public double gamma_V_fatigue { get; set; }

        public double gamma_V_accidental { get; set; }

        public double ktc1 { get; set; }

        public double ktc2 { get; set; }

        public double ktt1 { get; set; }

        public double ktt2 { get; set; }


        public double compressiveStressSLSCharacteristic { get; set; }

        public double increaseCompressiveStressLimitValue { get; set; }

        public double stressInReinforcementSLSCharacteristic { get; set; }

        public double stressInPrestressingSLSCharacteristic { get; set; }

        public double designServiceLife { get; set; }

        public double preTensioning_rSup { get; set; }

        public double preTensioning_rInf { get; set; }

        public double postTensioningUnbonded_rSup { get; set; }

        public double postTensioningUnbonded_rInf { get; set; }

        public double postTensioningBonded_rSup { get; set; }

        public double postTensioningBonded_rInf { get; set; }

        /// <summary>
        /// Both tables start null, and nothing in this class creates the lists, so a list must be
        /// assigned before items are added to it.
        /// </summary>
        public List<IXEP_WLimTableCoeff> wLimTablePrestress { get; set; }

        public List<IXEP_WLimTableCoeff> wLimTableNoPrestress { get; set; }

        public double Wlim_cal { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public void CreateFromEmdElement(JalteRex.General.Interface.IXEP_EmdElement elem)
        {
            // Every call throws NotSupportedException with the message taken from the resources,
            // whatever the argument is, null included.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            // This throws in the same way, so the object is never written out as a single element.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            // This also throws, so no checker is ever returned for this class.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }

    /// <summary>
    /// Interface data for NA.
    /// </summary>
    internal class XEP_EmdSetupNAData : IXEP_EmdSetupNAData
    {
        /// <summary>
        /// National appendix code.
        /// </summary>
        public string NACode { get; set; }

        /// <summary>
        /// NA coefficients for materials.
        /// </summary>
        public double γ_C_Per_1 { get; set; }

        /// <summary>
        /// All values here are independent auto-properties with no initializer and no validation.
        /// Doubles start at 0, NACode and every list start null, and nothing in this class relates
        /// one value to another.
        /// </summary>
        public double γ_C_Per_2 { get; set; }

        public double γ_SR_Per_1 { get; set; }

        public double γ_SR_Per_2 { get; set; }

        public double γ_SP_Per_1 { get; set; }

        public double γ_SP_Per_2 { get; set; }

        public double γ_P_fav { get; set; }

        public double γ_P_unfav { get; set; }

        public double α_cc { get; set; }

        public double α_ct { get; set; }

        public double X_ε_uk { get; set; }

        public double k { get; set; }

        public double ε_ud_X_ε_uk { get; set; }

        public double θ_0 { get; set; }

        public double k_1 { get; set; }

        public double k_2 { get; set; }

        public double k_3 { get; set; }

        public double k_4 { get; set; }

        public double k_5 { get; set; }

        public double k_6 { get; set; }

        public double k_5_10_3_2_k_7 { get; set; }

        public double k_5_10_3_2_k_8 { get; set; }

        /// <summary>
        /// This is one of the list-valued settings. Like the others it starts null, and its length
        /// is not checked anywhere in this class.
        /// </summary>
        public List<double> k_5_10_2_1_1_k_1_lst { get; set; }

        public double k_5_10_2_1_2 { get; set; }

        public double k_5_10_2_1_1_k_2 { get; set; }

        public double r_inf_postten { get; set; }

        public double r_inf_preten { get; set; }

        public double r_sup_postten { get; set; }

        public double r_sup_preten { get; set; }

        public double C_6_2_2_1_k_1 { get; set; }

        public double C_Rd_c { get; set; }

        public double v_min { get; set; }

        public double θ_min { get; set; }

        public double θ_max { get; set; }

        public double α_cw { get; set; }

        public double ν_1 { get; set; }

        public double θ_f_min_comp { get; set; }

        public double θ_f_min_tens { get; set; }

        public double θ_f_max_comp { get; set; }

        public double k_6_2_4_6 { get; set; }

        public double EC_1992_1_1_k_1 { get; set; }

        public double EC_1992_1_1_k_2 { get; set; }

        public double k_7_2_5_k_3 { get; set; }

        public double k_7_2_5_k_4 { get; set; }

        public double k_7_2_5_k_5 { get; set; }

        public double k_7_3_4_3_k_3 { get; set; }

        public double k_7_3_4_3_k_4 { get; set; }

        public double k_8_2_2_k_1 { get; set; }

        public double k_8_2_2_k_2 { get; set; }

        public double ϕ_m_min_1 { get; set; }

        public double ϕ_m_min_2 { get; set; }

        public double A_s_min_1 { get; set; }

        public double A_s_min_2 { get; set; }

        public double A_s_max { get; set; }

        public double ρ_w_min { get; set; }

        public double s_l_max { get; set; }

        public double s_t_max_1 { get; set; }

        public double s_t_max_2 { get; set; }

        public double s_max_slabs_1 { get; set; }

        public double s_max_slabs_2 { get; set; }

        public double ρ_w_smin { get; set; }

        public double ϕ_min { get; set; }

        public double A_s_min_column_1 { get; set; }

        public double A_s_min_column_2 { get; set; }

        public double A_s_max_column { get; set; }

        public double s_cl_max_1 { get; set; }

        public double s_cl_max_2 { get; set; }

        public double sl_max_p_1 { get; set; }

        public double sl_max_p_2 { get; set; }

        public double sl_max_s_1 { get; set; }

        public double sl_max_s_2 { get; set; }

        public double ρ_min_v { get; set; }

        public double ρ_max_v { get; set; }

        public double ρ_min_h_1 { get; set; }

        public double ρ_min_h_2 { get; set; }

        public double s_wl_max { get; set; }

        public double ρ_min_db_1 { get; set; }

        public double ρ_min_db_2 { get; set; }

        public double αccpl { get; set; }

        public double αctpl { get; set; }

        public double k_12_6_3_2 { get; set; }

        public double J3_k1 { get; set; }

        public double J3_k2 { get; set; }

        public double EC_1992_2_α_cc { get; set; }

        public double EC_1992_2_α_ct { get; set; }

        public double EC_1992_2_ϕ_min { get; set; }

        /// <summary>
        /// This list is separate from the single double that follows it, and this class does not
        /// keep the two consistent.
        /// </summary>
        public List<double> EC_1992_1_1_z_dec_lst {get; set;}

        public double EC_1992_2_z_dec { get; set; }
        
        public List<double> EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst { get; set; }

        public List<double> EC_1992_1_1__w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst { get; set; }

        public List<double> EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst { get; set; }

        public List<double> EC_1992_2_k_dec_lst { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public void CreateFromEmdElement(JalteRex.General.Interface.IXEP_EmdElement elem)
        {
            // Every call throws NotSupportedException with the message taken from the resources,
            // whatever the argument is.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            // This throws as well, so the object is never written out as a single element.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            // This throws as well, so no checker is ever returned for this class.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
