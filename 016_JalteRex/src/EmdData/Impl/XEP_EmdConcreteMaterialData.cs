/*
 * Builds a concrete material record from one file element. CreateFromEmdElement first resets every
 * property through Clear, then reads each attribute through helpers that give 0, false or a stated
 * default when the attribute is absent. An element named "EC_2G" takes its own branch, which reads
 * the modulus from "E", a stone diameter range, a reference time and design values. Any other
 * element uses a single "dg" for both diameter bounds and a fixed reference time. Writing the
 * record back as an element or checking its structure is not supported, and both of those members
 * throw.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    internal partial class XEP_EmdConcreteMaterialData : IXEP_EmdConcreteMaterialData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Puts every value back to its starting default so that nothing from an earlier load
        /// survives a second CreateFromEmdElement on the same instance.
        /// </summary>
        private void Clear()
        {
            Id = "";
            Name = "";
            G = 0;
            Ecm = 0;
            ThermalExpansion = 0;
            UnitMass = 0;
            Poisson = 0;
            SpecificHeat = 0;
            ThermalConductivity = 0;
            fck = 0; fctm = 0; fctk_05 = 0;
            eps_c2 = 0; eps_cu2 = 0; eps_c3 = 0; eps_cu3 = 0; fcm = 0;
            SilicaFume = false;
            // TypeULSDiagram and TypeOfAggregate start at 1, but CreateFromEmdElement always reads
            // them again and gets 0 when the attribute is missing.
            TypeULSDiagram = 1;
            CementClass = 0;
            dg = 0;
            n = 0;
            fctk_95 = 0;
            TypeOfAggregate = 1;
            ConcreteType = 0;
            // The existing list is emptied in place rather than replaced, so any holder of the old
            // reference sees it become empty.
            if (MatForConStages == null)
                MatForConStages = new List<IXEP_EmdConcreteMaterialData>();
            else
                MatForConStages.Clear();
            t_ref = 0;
            // CalculateDependentValues = 1 and ke = 9500 are the same values the EC_2G branch
            // falls back to when those attributes are missing.
            CalculateDependentValues = 1;
            fcd_perm = 0; fcd_acc = 0; fctd_perm = 0; fctd_acc = 0; ec2 = 0; ecu2 = 0; ke = 9500;
        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            // Id, Name and MatForConStages are never read from the element, so after loading they
            // hold the cleared values: "", "" and an empty list.
            Clear();
            // The element name is used only to choose between the two branches below; it is not
            // stored in Name.
            string Key = elem.Name;
            G = GetSafeDoubleValue(elem, "G");
            Ecm = GetSafeDoubleValue(elem, "Ecm");
            ThermalExpansion = GetSafeDoubleValue(elem, "ThermalExpansion");
            UnitMass = GetSafeDoubleValue(elem, "UnitMass");
            Poisson = GetSafeDoubleValue(elem, "Poisson");
            SpecificHeat = GetSafeDoubleValue(elem, "SpecificHeat");
            ThermalConductivity = GetSafeDoubleValue(elem, "ThermalConductivity");
            fck = GetSafeDoubleValue(elem, "fck"); fctm = GetSafeDoubleValue(elem, "fctm"); fctk_05 = GetSafeDoubleValue(elem, "fctk_05");
            eps_c2 = GetSafeDoubleValue(elem, "eps_c2");
            eps_cu2 = GetSafeDoubleValue(elem, "eps_cu2");
            eps_c3 = GetSafeDoubleValue(elem, "eps_c3");
            eps_cu3 = GetSafeDoubleValue(elem, "eps_cu3");
            fcm = GetSafeDoubleValue(elem, "fcm");
            SilicaFume = GetSafeBoolValue(elem, "SilicaFume");
            // GetSafeIntValue has no default, so a missing attribute gives 0 here, not the 1 that
            // Clear set.
            TypeULSDiagram = GetSafeIntValue(elem, "TypeULSDiagram");
            CementClass = GetSafeIntValue(elem, "CementClass");

            n = GetSafeDoubleValue(elem, "n");
            fctk_95 = GetSafeDoubleValue(elem, "fctk_95");
            TypeOfAggregate = GetSafeIntValue(elem, "TypeOfAggregate");
            // The attribute is spelled "Concrete_type", which is not the same as the property
            // name.
            ConcreteType = GetSafeIntValue(elem, "Concrete_type");

            if (Key == "EC_2G")
            {
                // For EC_2G the modulus comes from "E", which replaces the value read from "Ecm"
                // above.
                Ecm = GetSafeDoubleValue(elem, "E");
                stoneDiamLower = GetSafeDoubleValue(elem, "stoneDiamLower");
                stoneDiamUpper = GetSafeDoubleValue(elem, "stoneDiamUpper");
                t_ref = GetSafeDoubleValue(elem, "t_ref");
                // dg is forced to 0 because this branch reads separate lower and upper stone
                // diameters.
                dg = 0;
                // The defaults used here match those in Clear, so a missing attribute keeps the
                // cleared value instead of dropping to 0.
                CalculateDependentValues = GetSafeIntValueWithDefault(elem, "CalculateDependentValues", 1);
                fcd_perm = GetSafeDoubleValue(elem, "fcd_perm");
                fcd_acc = GetSafeDoubleValue(elem, "fcd_acc");
                fctd_perm = GetSafeDoubleValue(elem, "fctd_perm");
                fctd_acc = GetSafeDoubleValue(elem, "fctd_acc");
                ec2 = GetSafeDoubleValue(elem, "ec2");
                ecu2 = GetSafeDoubleValue(elem, "ecu2");
                ke = GetSafeDoubleValueWithDefault(elem, "ke", 9500);
            }
            else
            {
                // A single aggregate size serves as both bounds; for example, dg = 16 gives
                // stoneDiamLower = stoneDiamUpper = 16.
                dg = GetSafeDoubleValue(elem, "dg");
                stoneDiamLower = dg;
                stoneDiamUpper = dg;
                // Outside EC_2G the reference time is not read from the file; it is always set to
                // this fixed value.
                t_ref = 2419200;
            }
        }

        /// <summary>
        /// Looks up the attribute by key and returns 0 when it is absent, so an optional attribute
        /// never stops the load.
        /// </summary>
        private double GetSafeDoubleValue(IXEP_EmdElement elem, string key)
        {
            IXEP_EmdAttribute attr = elem.GetAttribute(key);
            if (attr == null)
                return 0;
            return attr.GetDoubleValue();
        }

        /// <summary>
        /// Works like GetSafeDoubleValue but returns the caller's default when the attribute is
        /// absent, for values where 0 would be wrong.
        /// </summary>
        private double GetSafeDoubleValueWithDefault(IXEP_EmdElement elem, string key, double defaultValue)
        {
            IXEP_EmdAttribute attr = elem.GetAttribute(key);
            if (attr == null)
                return defaultValue;
            return attr.GetDoubleValue();
        }

        /// <summary>
        /// Integer version of the lookup; an absent attribute gives 0.
        /// </summary>
        private int GetSafeIntValue(IXEP_EmdElement elem, string key)
        {
            IXEP_EmdAttribute attr = elem.GetAttribute(key);
            if (attr == null)
                return 0;
            return attr.GetIntValue();
        }

        /// <summary>
        /// Integer lookup that returns the given default when the attribute is absent.
        /// </summary>
        private int GetSafeIntValueWithDefault(IXEP_EmdElement elem, string key, int defaultValue)
        {
            IXEP_EmdAttribute attr = elem.GetAttribute(key);
            if (attr == null)
                return defaultValue;
            return attr.GetIntValue();
        }

        /// <summary>
        /// Boolean lookup; an absent attribute gives false.
        /// </summary>
        private bool GetSafeBoolValue(IXEP_EmdElement elem, string key)
        {
            IXEP_EmdAttribute attr = elem.GetAttribute(key);
            if (attr == null)
                return false;
            return attr.GetBoolValue();
        }

        public string Name { get; set; }
        public double G { get; set; }
        public double Ecm { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double Poisson { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }
        public double fck { get; set; }
        public double fctm { get; set; }
        public double fctk_05 { get; set; }
        public double eps_c2 { get; set; }
        public double eps_cu2 { get; set; }
        public double eps_c3 { get; set; }
        public double eps_cu3 { get; set; }
        public double fcm { get; set; }
        public bool SilicaFume { get; set; }
        public int TypeULSDiagram { get; set; }
        public int CementClass { get; set; }
        public double dg { get; set; }
        public double n { get; set; }
        public double fctk_95 { get; set; }
        public int TypeOfAggregate { get; set; }
        public string Id { get; set; }
        public IList<IXEP_EmdConcreteMaterialData> MatForConStages { get; set; }
        public int ConcreteType { get; set; }
        public double stoneDiamLower { get; set; }
        public double stoneDiamUpper { get; set; }
        public double t_ref { get; set; }
        public int CalculateDependentValues { get; set; }
        public double fcd_perm { get; set; }
        public double fcd_acc { get; set; }
        public double fctd_perm { get; set; }
        public double fctd_acc { get; set; }
        public double ec2 { get; set; }
        public double ecu2 { get; set; }
        public double ke { get; set; }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            // This record can only be read in, so any generic call to write it out throws.
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
