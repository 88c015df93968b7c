/*
 * Builds a prestressing material record from one file element. CreateFromEmdElement first clears
 * the record to its defaults, then reads each attribute directly. NumberOfWires is the only value
 * that falls back to a default when its attribute is missing or is not an integer. Writing the
 * record back or checking its structure is not supported, and both members throw.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Interface;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdData.Impl
{
    internal partial class XEP_EmdPrestressMaterialData : IXEP_EmdPrestressMaterialData, IXEP_EmdElemConvertor
    {
        // Clear
        private void Clear()
        {
            // The defaults set here matter only for properties that CreateFromEmdElement does not
            // read: Id, Name and MatForConStages. Every other property is overwritten on load.
            Id = "";
            Name = "";
            G = 0;
            E = 0;
            ThermalExpansion = 0;
            UnitMass = 0;
            Poisson = 0;
            SpecificHeat = 0;
            ThermalConductivity = 0;
            // Seven wires is the fallback that CreateFromEmdElement also uses when NumberOfWires
            // cannot be parsed.
            NumberOfWires = 7;
            Diameter = 0;
            Area = 0;
            fpk = 0; fp01k = 0;
            eps_uk = 0; eps_ud = 0;
            SurfaceChar = 1;
            Production = 1;
            TypeULSDiagram = 1;
            // The existing list is emptied in place rather than replaced, so other holders of the
            // reference see it become empty.
            if (MatForConStages == null)
                MatForConStages = new List<IXEP_EmdPrestressMaterialData>();
            else
                MatForConStages.Clear();
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public double E { get; set; }
        public double G { get; set; }
        public double ThermalExpansion { get; set; }
        public double UnitMass { get; set; }
        public double Poisson { get; set; }
        public double SpecificHeat { get; set; }
        public double ThermalConductivity { get; set; }
        public int NumberOfWires { get; set; }
        public double Diameter { get; set; }
        public double Area { get; set; }
        public double fpk { get; set; }
        public double fp01k { get; set; }
        public double eps_uk { get; set; }
        public double eps_ud { get; set; }
        public int SurfaceChar { get; set; }
        public int Production { get; set; }
        public int TypeULSDiagram { get; set; }
        /// <summary>
        /// Type is not reset by Clear and not read from the element, so it keeps any value that was
        /// assigned from outside.
        /// </summary>
        public string Type { get; set; }
        public IList<IXEP_EmdPrestressMaterialData> MatForConStages { get; set; }

        /// <summary>
        /// Unlike the concrete reader, these reads have no fallback helper; they call the
        /// attribute's conversion methods directly on whatever GetAttribute returns.
        /// </summary>
        public void CreateFromEmdElement(IXEP_EmdElement elem)
        {
            Clear();
            G = elem.GetAttribute("G").GetDoubleValue();
            E = elem.GetAttribute("E").GetDoubleValue();
            ThermalExpansion = elem.GetAttribute("ThermalExpansion").GetDoubleValue();
            UnitMass = elem.GetAttribute("UnitMass").GetDoubleValue();
            Poisson = elem.GetAttribute("Poisson").GetDoubleValue();
            SpecificHeat = elem.GetAttribute("SpecificHeat").GetDoubleValue();
            ThermalConductivity = elem.GetAttribute("ThermalConductivity").GetDoubleValue();
            // The `?.` gives null when the attribute is missing, and TryParse then fails. A failed
            // TryParse sets i to 0, so the next line puts 7 back. For example, a value of "abc" or
            // a missing attribute gives 7 wires, while "19" gives 19.
            int i = 7;
            if (!int.TryParse(elem.GetAttribute("NumberOfWires")?.Value, out i))
                i = 7;
            NumberOfWires = i;
            Diameter = elem.GetAttribute("Diameter").GetDoubleValue();
            Area = elem.GetAttribute("Area").GetDoubleValue();
            fpk = elem.GetAttribute("fpk").GetDoubleValue(); fp01k = elem.GetAttribute("fp01k").GetDoubleValue();
            eps_uk = elem.GetAttribute("eps_uk").GetDoubleValue(); eps_ud = elem.GetAttribute("eps_ud").GetDoubleValue();
            // SurfaceChar, Production and TypeULSDiagram are read as integers, which replaces the
            // 1 that Clear set.
            SurfaceChar = elem.GetAttribute("SurfaceChar").GetIntValue();
            Production = elem.GetAttribute("Production").GetIntValue();
            TypeULSDiagram = elem.GetAttribute("TypeULSDiagram").GetIntValue();
        }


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
