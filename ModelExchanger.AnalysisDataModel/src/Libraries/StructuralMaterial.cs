/*
 * Holds a material's kind, its grade and subtype names, and its physical constants as UnitsNet
 * quantities, each of which carries its own unit.
 */
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Libraries
{
    /// <summary>
    /// A material of the model.
    /// </summary>
    public class StructuralMaterial : StructuralAnalysisObjectBase
    {
        public MaterialType Type { get; set; }

        public string Quality { get; set; }

        public string Subtype { get; set; }

        /// <summary>
        /// Mass per volume; as a UnitsNet Density it can be read in any unit, such as kg/m³.
        /// </summary>
        public Density UnitMass { get; set; }

        public Pressure EModulus { get; set; }

        public Pressure GModulus { get; set; }

        /// <summary>
        /// A plain double, because Poisson's ratio is a ratio and has no unit.
        /// </summary>
        public double PoissonCoefficient { get; set; }

        public CoefficientOfThermalExpansion ThermalExpansion { get; set; }
    }
}
