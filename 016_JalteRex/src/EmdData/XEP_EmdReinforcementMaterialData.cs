/*
 * Reads a reinforcement material's properties from an element and tolerates missing attributes:
 * each number comes through GetSafeDoubleValue or GetSafeIntValue, which return 0 for an absent
 * attribute. CreateFromEmdElement calls Clear first, so nothing from an earlier read remains, then
 * reads every attribute, and then adjusts the values for elements named "EC_2G". Writing and
 * checking elements are not supported and throw.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;
using JalteRex.General.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.Infrastructure;
using Tortetra.Win32.IO;
using System.Resources;
using JalteRex.General;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdData
{
    class XEP_EmdReinforcementMaterialData : IXEP_EmdReinforcementMaterialData
    {
        public double Es { get; set; }
        public double G { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double Poisson { get; set; }
        public double IndependentG { get; set; }
        public double LogDecrement { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }
        public int BarSurface { get; set; }
        public double fyk { get; set; }
        public double eps_uk { get; set; }
        public double k { get; set; }
        public double ftk { get; set; }
        public string Class { get; set; }
        public int TypeULSDiagram { get; set; }
        public int Reinforcement_Type { get; set; }
        public int Fabrication { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Clear creates this list if it is null and empties it otherwise; CreateFromEmdElement
        /// never adds to it, so after a read it is empty but not null.
        /// </summary>
        public IList<IXEP_EmdReinforcementMaterialData> MatForConStages { get; set; }

        private void Clear()
        {
            Id = "";
            Name = "";
            Es = 0;
            G = 0;
            ThermalExpansion = 0;
            UnitMass = 0;
            Poisson = 0;
            IndependentG = 0;
            LogDecrement = 0;
            SpecificHeat = 0;
            ThermalConductivity = 0;
            BarSurface = 0;
            fyk = 0;
            eps_uk = 0;
            k = 0;
            ftk = 0;
            Class = "";
            TypeULSDiagram = 0;
            Reinforcement_Type = 0;
            Fabrication = 0;

            // Clearing the existing list instead of replacing it keeps any reference a caller
            // already holds pointing at the same, now empty, list.
            if (MatForConStages == null)
            {
                MatForConStages = new List<IXEP_EmdReinforcementMaterialData>();
            }
            else
            { 
                MatForConStages.Clear();
            }   

        }

        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();

            string name = elem.Name;

            Es = GetSafeDoubleValue(elem, "Es");
            G = GetSafeDoubleValue(elem, "G");
            ThermalExpansion = GetSafeDoubleValue(elem, "ThermalExpansion");
            UnitMass = GetSafeDoubleValue(elem, "UnitMass");
            Poisson = GetSafeDoubleValue(elem, "Poisson");

            IndependentG = GetSafeDoubleValue(elem, "IndependentG");
            LogDecrement = GetSafeDoubleValue(elem, "LogDecrement");
            SpecificHeat = GetSafeDoubleValue(elem, "SpecificHeat");
            ThermalConductivity = GetSafeDoubleValue(elem, "ThermalConductivity");
            BarSurface = GetSafeIntValue(elem, "BarSurface");
            fyk = GetSafeDoubleValue(elem, "fyk");
            eps_uk = GetSafeDoubleValue(elem, "eps_uk");
            k = GetSafeDoubleValue(elem, "k");
            ftk = GetSafeDoubleValue(elem, "ftk");
            // When the attribute is missing, Class keeps the empty string set by Clear.
            if (elem.GetAttribute("Class") != null)
            {
                Class = elem.GetAttribute("Class").Value;
            }

            TypeULSDiagram = GetSafeIntValue(elem, "TypeULSDiagram");
            Reinforcement_Type = GetSafeIntValue(elem, "Reinforcement_Type");
            Fabrication = GetSafeIntValue(elem, "Fabrication");

            // For "EC_2G" elements, Es is read again from attribute "E", which replaces the "Es"
            // value (it becomes 0 if "E" is missing). A numeric Class is then mapped to a letter:
            // "0" to "A", "1" to "B" and "2" to "C"; any other Class text is kept as read.
            if (name == "EC_2G")
            {
                Es = GetSafeDoubleValue(elem, "E");
                if (Class == "0") Class = "A";
                if (Class == "1") Class = "B";
                if (Class == "2") Class = "C";
            }

        }
        /// <summary>
        /// Returns 0 for a missing attribute, so a missing value cannot be told apart from an
        /// attribute that holds 0; for example, an element with no "fyk" gives fyk 0.
        /// </summary>
        private double GetSafeDoubleValue(IXEP_EmdElement elem, string key)
        {
            IXEP_EmdAttribute att = elem.GetAttribute(key);
            if (att == null)
            {
                return 0;
            }
            return att.GetDoubleValue();
        }

        /// <summary>
        /// Follows the same rule as GetSafeDoubleValue but reads through GetIntValue.
        /// </summary>
        private int GetSafeIntValue(IXEP_EmdElement elem, string key)
        {
            IXEP_EmdAttribute att = elem.GetAttribute(key);
            if (att == null)
            {
                return 0;
            }
            return att.GetIntValue();
        }
        /// <summary>
        /// This data is only read from the host's file by its file class; it is never converted
        /// or checked as one element.
        /// </summary>
        public JalteRex.General.Interface.IXEP_EmdElement CreateEmdElement()
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
        /// <summary>
        /// Throws in the same way as CreateEmdElement, so no element structure is ever checked
        /// here.
        /// </summary>
        public JalteRex.EmdElemCheckers.Interface.IXEP_ElemChecker CheckElemStructure(JalteRex.General.Interface.IXEP_EmdElement elem, string emdFileName)
        {
            throw new System.NotSupportedException(JalteRex.ResTrans.Resources.NOT_SUPPORTED_EXCEPTION);
        }
    }
}
