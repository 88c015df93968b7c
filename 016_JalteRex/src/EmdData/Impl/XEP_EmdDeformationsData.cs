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
    /// Represents deformations in finite element.
    /// </summary>
    internal class XEP_EmdDeformationsData : IXEP_EmdDeformationsData
    {

        /// <summary>
        /// Name prefix.
        /// </summary>
        private const string c_namePrefix = "D";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public XEP_EmdDeformationsData()
        {
            this.ID = 0;
            this.ux = 0.0D;
            this.uy = 0.0D;
            this.uz = 0.0D;
            this.fix = 0.0D;
            this.fiy = 0.0D;
            this.fiz = 0.0D;
            this.rel_uy = 0.0D;
            this.rel_uz = 0.0D;
            this.DeformationSubCombiData = new List<IXEP_EmdDeformationsSubCombiData>()
            {
                new XEP_EmdDeformationsSubCombiData("OnlyPermanent"),
                new XEP_EmdDeformationsSubCombiData("LongtermPart")
            };
        }

        /// <summary>
        /// Gets or sets id.
        /// </summary>
        public int ID { get; set; }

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
        /// List of all deformations sub combinations - OnlyPermanent, LongTermPart.
        /// </summary>
        public List<IXEP_EmdDeformationsSubCombiData> DeformationSubCombiData { get; set; }

        /// <summary>
        /// Method returns name.
        /// </summary>
        /// <returns>The name.</returns>
        public string Name()
        {
            // Combines the prefix with the ID. For example, ID 12 gives "D12".
            return c_namePrefix + this.ID.ToString();
        }

        /// <summary>
        /// Method overrides ToString.
        /// </summary>
        /// <returns>.</returns>
        public override string ToString()
        {
            string str;

            // Uses a pipe-separated layout, for example "ID: 3|ux: 0.5|uy: 0|uz: -1.2|fix: 0|fiy:
            // 0|fiz: 0". rel_uy and rel_uz are not included.
            str = "ID: " + this.ID.ToString() + "|ux: " + this.ux.ToString() + "|uy: " + this.uy.ToString() + "|uz: " + this.uz.ToString() + "|fix: " + this.fix.ToString() + "|fiy: " + this.fiy.ToString() + "|fiz: " + this.fiz.ToString();

            return str;
        }

        /// <summary>
        /// Creates EMD feature.
        /// </summary>
        /// <returns>The created EMD element.</returns>
        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            // The element name is always "Deformations", unlike the service-limit-state
            // deformations class, which uses the name read from the file. ID is written as an
            // attribute so it survives the round trip.
            element.Name = "Deformations";

            // Fill element.
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ID", this.ID.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("ux", this.ux.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("uy", this.uy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("uz", this.uz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fix", this.fix.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fiy", this.fiy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("fiz", this.fiz.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("rel_uy", this.rel_uy.ToString()));
            element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute("rel_uz", this.rel_uz.ToString()));

            // Fill sub elements.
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
        /// Fills this instance of element data from specified EMD element.
        /// </summary>
        /// <param name="elem">Source EMD element.</param>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Decompose input element.
            this.ID = elem.GetAttribute("ID").GetIntValue();

            // Old EMD files does not contain this attributes.
            var tmp = elem.GetAttribute("ux");
            // ID is read above without a null check and must be present. The values below fall
            // back to 0 when absent, so files written before they existed still load.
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

            tmp = elem.GetAttribute("rel_uy");
            // rel_uy and rel_uz are optional as well and default to 0.
            this.rel_uy = tmp != null ? tmp.GetDoubleValue() : 0;

            tmp = elem.GetAttribute("rel_uz");
            this.rel_uz = tmp != null ? tmp.GetDoubleValue() : 0;

            // Decompose sub elements.
            foreach (var item in this.DeformationSubCombiData)
            {
                // Each sub-combination reads the child element that has its own name.
                item.CreateFromEmdElement(XEP_BaseEmdFile.GetElement(elem, item.Name));
            }
        }

        /// <summary>
        /// Check element structure.
        /// </summary>
        /// <param name="elem">The element to check.</param>
        /// <param name="emdFileName">emdFileName</param>
        /// <returns>The result checker.</returns>
        public IXEP_ElemChecker CheckElemStructure(IXEP_EmdElement elem, string emdFileName)
        {
            foreach (var item in this.DeformationSubCombiData)
            {
                IXEP_EmdElement subElem = XEP_BaseEmdFile.GetElement(elem, item.Name);
                // A missing sub-combination child is skipped rather than reported.
                if (subElem != null)
                {
                    // Sub-combination checks report the fixed file name Deformations.emd, not
                    // emdFileName.
                    item.CheckElemStructure(subElem, "Deformations.emd");
                }
            }

            IXEP_ElemChecker checker = XEP_EmdFactory.CreateElemChecker(XEP_eElemCheckerType.eBaseChecker);
            checker.FileName = emdFileName;
            // The expected name is taken from the element itself, so the name never fails this
            // check and only the attributes are tested.
            checker.Name = elem.Name;
            // ID and the six displacement and rotation values are required. rel_uy and rel_uz are
            // not listed, so elements without them pass.
            checker.AddAttNameEssential(new string[] { "ID", "ux", "uy", "uz", "fix", "fiy", "fiz" });
            checker.CheckElem(elem);
            return checker;
        }
    }
}
