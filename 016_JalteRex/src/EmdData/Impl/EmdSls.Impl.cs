namespace JalteRex.EmdData.Impl
{
    using System.Collections.Generic;
    using JalteRex.EmdData.Interface;
    using JalteRex.EmdElemCheckers;
    using JalteRex.EmdElemCheckers.Interface;
    using JalteRex.EmdFiles.Impl;
    using JalteRex.General.Interface;
    using JalteRex.Infrastructure;

    /// <summary>
    /// Class represents InternalForces - data.
    /// </summary>
    internal class XEP_EmdSLSInternalForcesData : IXEP_EmdSLSInternalForcesData
    {

        /// <summary>
        /// Specific constructor.
        /// </summary>
        /// <param name="ID">specific ID.</param>
        public XEP_EmdSLSInternalForcesData(int ID)
        {
            // Type and CombiKey start empty. Type is filled only by CreateFromEmdElement, so until
            // then Name() and the written element name are both empty.
            this.ID = ID;
            Type = string.Empty;
            CombiKey = string.Empty;
            N = 0.0D;
            My = 0.0D;
            Mz = 0.0D;
            Mx = 0.0D;
            Vy = 0.0D;
            Vz = 0.0D;
            // IsCritical has no setter, so it can only be assigned here and stays 0 for every
            // instance of this class.
            IsCritical = 0;
            // Each sub-combination is matched by its own name to a child element when reading and
            // checking. These names must therefore equal the child element names in the file, and
            // their order sets the processing order.
            InternalForceSubCombiData = new List<IXEP_EmdInternalForcesSubCombiData>()
            {
                new XEP_EmdInternalForcesSubCombiData("ConstrStage"),
                new XEP_EmdInternalForcesSubCombiData("LongTerm"),
                new XEP_EmdInternalForcesSubCombiData("OnlyVariable"),
                new XEP_EmdInternalForcesSubCombiData("OnlyPermanent"),
                new XEP_EmdInternalForcesSubCombiData("OnlyPermanentWithoutPrestress"),
                new XEP_EmdInternalForcesSubCombiData("OnlySelfWeight"),
                new XEP_EmdInternalForcesSubCombiData("Primary"),
                new XEP_EmdInternalForcesSubCombiData("Secondary"),
                new XEP_EmdInternalForcesSubCombiData("PrimaryPrestressDifference"),
                new XEP_EmdInternalForcesSubCombiData("SecondaryPrestressDifference"),
                new XEP_EmdInternalForcesSubCombiData("Initial"),
                new XEP_EmdInternalForcesSubCombiData("LongtermPart")
            };
        }

        /// <summary>
        /// Gets or sets identifier.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Type ( Primary or Secondary).
        /// </summary>
        private string Type { get; set; }

        /// <summary>
        /// N internal forces item. (Normal forces [N], positive tension.)
        /// </summary>
        public double N { get; set; }

        /// <summary>
        /// My internal forces item. (Moment around y [kN.m])
        /// </summary>
        public double My { get; set; }

        /// <summary>
        /// Mz internal forces item. (Moment around Z [kN.m])
        /// </summary>
        public double Mz { get; set; }

        /// <summary>
        /// Mx internal forces item. (Moment around X [kN.m])
        /// </summary>
        public double Mx { get; set; }

        /// <summary>
        /// Vy internal forces item. (Perpendicular, local - [kN])
        /// </summary>
        public double Vy { get; set; }

        /// <summary>
        /// Vz internal forces item. (Perpendicular, local - [kN])
        /// </summary>
        public double Vz { get; set; }

        /// <summary>
        /// flag which contain is N,Vy,Vz or Mx,My,Mz or in general critical chosen regarding norm.
        /// </summary>
        public int IsCritical { get; }

        /// <summary>
        /// combination key of internal forces.
        /// </summary>
        public string CombiKey { get; set; }

        /// <summary>
        /// List of all internal forces sub combinations.
        /// </summary>
        public List<IXEP_EmdInternalForcesSubCombiData> InternalForceSubCombiData { get; set; }

        /// <summary>
        /// Gets name.
        /// </summary>
        /// <returns>The name.</returns>
        public string Name()
        {
            // This is the element name taken from the file. The structure check expects it to be
            // Char, Freq or Quasi.
            return this.Type;
        }

        /// <summary>
        /// Create EMD Element.
        /// </summary>
        /// <returns>The element.</returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            // The element name comes from Type, so an instance that was read from a file is
            // written back under the same name.
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = this.Type;

            // Fill element.
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("N", this.N.ToString()));
            // Values are written with double.ToString(), which follows the current culture's
            // number format.
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("My", this.My.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mz", this.Mz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Mx", this.Mx.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vy", this.Vy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("Vz", this.Vz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("CombiKey", this.CombiKey));

            // Each sub-combination that was read (IsValid) is written as a child named after it.
            foreach (IXEP_EmdInternalForcesSubCombiData item in this.InternalForceSubCombiData)
            {
                if (item.IsValid)
                {
                    element.Elements.Add(item.CreateEmdElement());
                }
            }

            return element;
        }

        /// <summary>
        /// Unlike the deformation readers, every attribute here is read without a null check. The
        /// element is expected to carry all seven, which matches the essential attributes in
        /// CheckElemStructure.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Decompose input element.
            this.Type = elem.Name;
            this.N = elem.GetAttribute("N").GetDoubleValue();
            this.My = elem.GetAttribute("My").GetDoubleValue();
            this.Mz = elem.GetAttribute("Mz").GetDoubleValue();
            this.Mx = elem.GetAttribute("Mx").GetDoubleValue();
            this.Vy = elem.GetAttribute("Vy").GetDoubleValue();
            this.Vz = elem.GetAttribute("Vz").GetDoubleValue();
            this.CombiKey = elem.GetAttribute("CombiKey").Value;
            foreach (var item in this.InternalForceSubCombiData)
            {
                // Each sub-combination reads the child element that has its own name.
                item.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(elem, item.Name));
            }
        }

        /// <summary>
        /// Check element structure.
        /// </summary>
        /// <param name="elem">element to check.</param>
        /// <param name="emdFileName">fileName.</param>
        /// <returns>The checker.</returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // A missing sub-combination child is skipped rather than reported, so an element
            // without it still passes this part of the check.
            foreach (var item in this.InternalForceSubCombiData)
            {
                IXEP_EmdElement subElem = XEP_BaseEmdFile.GetElement(elem, item.Name);
                if (subElem != null)
                {
                    // Sub-combination checks report the fixed file name InternalForces.emd, not
                    // emdFileName.
                    item.CheckElemStructure(subElem, "InternalForces.emd");
                }
            }

            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            // The element name is checked against Char, Freq and Quasi, the same names Type takes
            // after reading.
            checker.Names = new List<string> { "Char", "Freq", "Quasi" };
            // These are the same seven attributes that CreateFromEmdElement reads unconditionally.
            checker.AddAttNameEssential(new string[] { "N", "My", "Mz", "Mx", "Vy", "Vz", "CombiKey" });
            checker.CheckElem(elem);
            return checker;
        }
    }

    /// <summary>
    /// Class represents Sls Deformations - data.
    /// </summary>
    internal class XEP_EmdSLSDeformationsData : IXEP_EmdSLSDeformationsData
    {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public XEP_EmdSLSDeformationsData()
        {
            // ID is not written or read by this class. It keeps 0 unless a caller sets it.
            this.ID = 0;
            Type = string.Empty;
            CombiKey = string.Empty;
            ux = 0.0D;
            uy = 0.0D;
            uz = 0.0D;
            fix = 0.0D;
            fiy = 0.0D;
            fiz = 0.0D;
            rel_uy = 0.0D;
            rel_uz = 0.0D;
            // Only these two sub-combinations exist for deformations. Their names must equal the
            // child element names used when reading and checking.
            DeformationSubCombiData = new List<IXEP_EmdDeformationsSubCombiData>()
            {
                new XEP_EmdDeformationsSubCombiData("OnlyPermanent"),
                new XEP_EmdDeformationsSubCombiData("LongtermPart")
            };
        }

        /// <summary>
        /// Gets or sets identifier.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Type ( Primary or Secondary).
        /// </summary>
        private string Type { get; set; }

        /// <summary>
        /// Deformation in X axis.
        /// </summary>
        public double ux { get; set; }

        /// <summary>
        /// Deformation in Y axis.
        /// </summary>
        public double uy { get; set; }

        /// <summary>
        /// Deformation in Z axis.
        /// </summary>
        public double uz { get; set; }

        /// <summary>
        /// Rotation around X axis.
        /// </summary>
        public double fix { get; set; }

        /// <summary>
        /// Rotation around Y axis.
        /// </summary>
        public double fiy { get; set; }

        /// <summary>
        /// Rotation around Z axis.
        /// </summary>
        public double fiz { get; set; }

        /// <summary>
        /// Deformation in Y axis relative to the defined support.
        /// </summary>
        public double rel_uy { get; set; }

        /// <summary>
        /// Deformation in Z axis relative to the defined support.
        /// </summary>
        public double rel_uz { get; set; }

        /// <summary>
        /// Key of deformations combination.
        /// </summary>
        public string CombiKey { get; set; }

        /// <summary>
        /// List of all deformations sub combinations - OnlyPermanent, LongTermPart.
        /// </summary>
        public List<IXEP_EmdDeformationsSubCombiData> DeformationSubCombiData { get; set; }

        /// <summary>
        /// Get used deformations name for gui.
        /// </summary>
        /// <returns>Name.</returns>
        public string Name()
        {
            return this.Type;
        }

        /// <summary>
        /// Create EMD element.
        /// </summary>
        /// <returns>..</returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            // As with internal forces, the element name is the Type read from the file, so it
            // round-trips unchanged.
            element.Name = this.Type;

            // Fill element.
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ux", this.ux.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("uy", this.uy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("uz", this.uz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fix", this.fix.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fiy", this.fiy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fiz", this.fiz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("rel_uy", this.rel_uy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("rel_uz", this.rel_uz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("CombiKey", this.CombiKey));

            foreach (IXEP_EmdDeformationsSubCombiData item in this.DeformationSubCombiData)
            {
                if (item.IsValid)
                {
                    element.Elements.Add(item.CreateEmdElement());
                }
            }

            return element;
        }

        /// <summary>
        /// Every attribute here is optional. A missing value falls back to 0, and a missing
        /// CombiKey falls back to an empty string, so older files that lack them still load.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Decompose input element.
            this.Type = elem.Name;

            // Old EMD files does not contain this attributes.
            var tmp = elem.GetAttribute("ux");
            this.ux = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("uy");
            this.uy = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("uz");
            this.uz = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("fix");
            this.fix = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("fiy");
            this.fiy = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("fiz");
            this.fiz = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("CombiKey");
            this.CombiKey = tmp != null ? tmp.Value : string.Empty;

            // rel_uy and rel_uz are likewise optional and default to 0 when absent.
            tmp = elem.GetAttribute("rel_uy");
            this.rel_uy = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("rel_uz");
            this.rel_uz = tmp != null ? tmp.GetDoubleValue() : 0;

            foreach (var item in this.DeformationSubCombiData)
            {
                item.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(elem, item.Name));
            }
        }

        /// <summary>
        /// Check element structure.
        /// </summary>
        /// <param name="elem">The element to check.</param>
        /// <param name="emdFileName">emdFileName.</param>
        /// <returns>The result checker.</returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            foreach (var item in this.DeformationSubCombiData)
            {
                IXEP_EmdElement subElem = XEP_BaseEmdFile.GetElement(elem, item.Name);
                if (subElem != null)
                {
                    // Here the caller's emdFileName is passed through to the sub-combination
                    // checks, unlike the internal forces check.
                    item.CheckElemStructure(subElem, emdFileName);
                }
            }

            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            // The element name must be Char, Freq or Quasi.
            checker.Names = new List<string> { "Char", "Freq", "Quasi" };
            // The check is stricter than the reader: ux to fiz and CombiKey are required here,
            // though CreateFromEmdElement defaults them. rel_uy and rel_uz are not listed, so
            // their absence passes.
            checker.AddAttNameEssential(new string[] { "ux", "uy", "uz", "fix", "fiy", "fiz", "CombiKey" });
            checker.CheckElem(elem);
            return checker;
        }
    }

    /// <summary>
    /// Class represents stage removing data.
    /// </summary>
    internal class XEP_EmdStageRemovingData : IXEP_EmdStageRemovingData
    {

        /// <summary>
        /// Default constructor.
        /// </summary>
        public XEP_EmdStageRemovingData()
        {
            // Holds the IdRef of the construction stage. Create() returns it unchanged.
            ConStageId = string.Empty;
        }

        /// <summary>
        /// Gets IdRef of construction stage.
        /// </summary>
        public string ConStageId { get; private set; }

        /// <summary>
        /// Creates data from specified parameters.
        /// </summary>
        /// <param name="conStageId">Specified ConstrStageId.</param>
        public void CreateFrom(string conStageId)
        {
            // The value is stored as given, with no validation.
            this.ConStageId = conStageId;
        }

        /// <summary>
        /// Returns IdRef of specified ConstrStage.
        /// </summary>
        /// <returns>Standard Id Ref.</returns>
        public string Create()
        {
            return this.ConStageId;
        }

        /// <summary>
        /// Converts Container data to EMD element.
        /// </summary>
        /// <returns>The created element container data.</returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement elem = XEP_EmdFactory.CreateEmdElement();
            // The element name and attribute name here must match those expected by
            // CreateFromEmdElement and CheckElemStructure.
            elem.Name = "StageRemoving";
            elem.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("@ConStages", this.ConStageId));
            return elem;
        }

        /// <summary>
        /// Creates Container data from specified EMD element.
        /// </summary>
        /// <param name="elem">The specified EMD element.</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // The element name is verified before the attribute is read.
            XEP_BaseEmdFile.CheckName(elem.Name, "StageRemoving");
            // The @ConStages attribute is read without a null check, so the element must carry it.
            // The structure check lists it as essential.
            this.ConStageId = elem.GetAttribute("@ConStages").Value;
        }

        /// <summary>
        /// Checks specified EmdElement if it has correct structure.
        /// </summary>
        /// <param name="elem">Specified EMD element.</param>
        /// <param name="emdFileName">emdFileName.</param>
        /// <returns>Container data checker.
        /// </returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            // Uses the exact-attribute checker kind, with @ConStages as the only essential
            // attribute and StageRemoving as the required name.
            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eExactAttChecker);
            checker.FileName = emdFileName;
            checker.Name = "StageRemoving";
            checker.AddAttNameEssential("@ConStages");
            checker.CheckElem(elem);
            return checker;
        }
    }

    /// <summary>
    /// Class represents Check Setting Data.
    /// </summary>
    internal class XEP_EmdCheckSettingsData : IXEP_EmdCheckSettingsData
    {
        /// <summary>
        /// Capacity NM.
        /// </summary>
        public int CapacityNM { get; set; }

        /// <summary>
        /// Shear and torsion VT.
        /// </summary>
        public int ShearAndTorsionVT { get; set; }

        /// <summary>
        /// Interaction NM VT.
        /// </summary>
        public int InteractionNMVT { get; set; }

        /// <summary>
        /// Stress limitation concrete reinforcement.
        /// </summary>
        public int StressLimitationConReinf { get; set; }

        /// <summary>
        /// Stress limitation prestress.
        /// </summary>
        public int StressLimitationPrestress { get; set; }

        /// <summary>
        /// Crack width.
        /// </summary>
        public int CrackWidth { get; set; }

        /// <summary>
        /// Detailing provision.
        /// </summary>
        public int DetailingProvision { get; set; }

        /// <summary>
        /// Imperfection direction.
        /// </summary>
        public int ImperfectionDirection { get; set; }

        /// <summary>
        /// Construction stage selected.
        /// </summary>
        public int ConstructionStageSelected { get; set; }

        /// <summary>
        /// Value type.
        /// </summary>
        public string TypeOfValue { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public void CreateFromEmdElement(JalteRex.General.Interface.IXEP_EmdElement elem)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
