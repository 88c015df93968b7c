using System.Collections.Generic;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the reinforcement material data
    /// </summary>
    public interface IXEP_EmdReinforcementMaterialData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Name of the material
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Alternative name of the material
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Modulus of elasticity Es [N/m2]
        /// </summary>
        double Es { get; set; }

        /// <summary>
        /// Shear modulus G [N/m2]
        /// </summary>
        double G { get; set; }

        /// <summary>
        /// Coeffcient of the thermal expansion [1/K]
        /// </summary>
        double ThermalExpansion { get; set; }

        /// <summary>
        /// Unit mass [kg/m3]
        /// </summary>
        double UnitMass { get; set; }

        /// <summary>
        /// Poisson’s coeffcient [-]
        /// </summary>
        double Poisson { get; set; }

        /// <summary>
        /// Independent shear modulus G [N/m2]
        /// </summary>
        double IndependentG { get; set; }

        /// <summary>
        /// Logarithmic decrement for the selected material
        /// </summary>
        double LogDecrement { get; set; }

        /// <summary>
        /// Volume specific heat of selected material [J/m3/K]
        /// </summary>
        double SpecificHeat { get; set; }

        /// <summary>
        /// Thermal conductivity of material [W/m/K]
        /// </summary>
        double ThermalConductivity { get; set; }

        /// <summary>
        /// Surface character of the reinforcement steel [-] (0 - normal, 1 - profiled)
        /// </summary>
        int BarSurface { get; set; }

        /// <summary>
        /// Characteristic yield strength [N/m2]
        /// </summary>
        double fyk { get; set; }
        /// <summary>
        /// These are Eurocode 2 symbols. eps_uk is the characteristic strain at maximum force [-],
        /// k is the ratio ftk / fyk [-], and ftk is the characteristic tensile strength.
        /// </summary>
        double eps_uk { get; set; }
        double k { get; set; }
        /// <summary>
        /// k links ftk to fyk, which is in N/m2, so the two must share units for k to stay
        /// dimensionless.
        /// </summary>
        double ftk { get; set; }
        string Class { get; set; }
        /// <summary>
        /// Plain integer codes; no enumeration limits their range here.
        /// </summary>
        int TypeULSDiagram { get; set; }
        int Reinforcement_Type { get; set; }
        int Fabrication { get; set; }
        /// <summary>
        /// Holds further instances of this same interface, so each entry can carry its own
        /// MatForConStages list.
        /// </summary>
        IList<IXEP_EmdReinforcementMaterialData> MatForConStages { get; set; }
    }
}
