using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the concrete material data
    /// </summary>
    public interface IXEP_EmdConcreteMaterialData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Reference ID
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Name of the material
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Shear modulus G [N/m2]
        /// </summary>
        double G { get; set; }

        /// <summary>
        /// Modulus of elasticity E0m [N/m2]
        /// </summary>
        double Ecm { get; set; }

        /// <summary>
        /// Coefficient of the thermal expansion [1/K]
        /// </summary>
        double ThermalExpansion { get; set; }

        /// <summary>
        /// Unit mass [kg/m3]
        /// </summary>
        double UnitMass { get; set; }

        /// <summary>
        /// Poisson’s coefficient [-]
        /// </summary>
        double Poisson { get; set; }

        /// <summary>
        /// Volume specific heat [J/m3/K]
        /// </summary>
        double SpecificHeat { get; set; }

        /// <summary>
        /// Thermal conductivity [W/m/K]
        /// </summary>
        double ThermalConductivity { get; set; }

        /// <summary>
        /// Cylinder strength [N/m2]
        /// </summary>
        double fck { get; set; }

        /// <summary>
        /// Mean value of tensile strength [N/m2] 
        /// </summary>
        double fctm { get; set; }

        /// <summary>
        /// Characteristical (5%) value of tensile strength [N/m2]
        /// </summary>
        double fctk_05 { get; set; }

        /// <summary>
        /// Concrete compressive strain at the peak stress [ - ]
        /// </summary>
        double eps_c2 { get; set; }

        /// <summary>
        /// Concrete compressive strain at the ultimate limit state [ - ]
        /// </summary>
        double eps_cu2 { get; set; }

        /// <summary>
        ///  Concrete compressive strain at the transition from the parabolic branch to the constant stress [ - ]
        /// </summary>
        double eps_c3 { get; set; }

        /// <summary>
        /// Concrete compressive strain at the ultimate limit state for constant branch [ - ]
        /// </summary>
        double eps_cu3 { get; set; }

        /// <summary>
        /// Mean cylinder strength [MPa]
        /// </summary>
        double fcm { get; set; }

        /// <summary>
        /// 1 - if incldue silica fume, 0 - if not
        /// </summary>
        bool SilicaFume { get; set; }

        /// <summary>
        /// Type of the stress-strain diagram
        /// </summary>
        int TypeULSDiagram { get; set; }

        /// <summary>
        /// Speciafication of the strength growth (in compilance with ACI 209R-92)
        /// </summary>
        int CementClass { get; set; }

        /// <summary>
        /// Maximum size of aggregate in mm
        /// </summary>
        double dg { get; set; }

        /// <summary>
        /// In Eurocode 2 notation, n is the exponent of the parabolic branch of the stress-strain
        /// diagram [-]. It goes with eps_c2 and eps_cu2 above, which bound that branch.
        /// </summary>
        double n { get; set; }
        /// <summary>
        /// This is the upper (95%) characteristic tensile strength, the counterpart of fctk_05. It
        /// is in the same units as fctk_05 and fctm, so by the Eurocode 2 definitions fctk_05 &lt;=
        /// fctm &lt;= fctk_95.
        /// </summary>
        double fctk_95 { get; set; }

        /// <summary>
        /// Expansion coefficient of the concrete
        /// </summary>
        int TypeOfAggregate { get; set; }
        /// <summary>
        /// Holds further instances of this same interface, so each entry carries its own
        /// MatForConStages list and can nest further. The list may be empty where a material has no
        /// stage-specific data.
        /// </summary>
        IList<IXEP_EmdConcreteMaterialData> MatForConStages { get; set; }

        /// <summary>
        /// ConcreteType for plasto-elastic material (Normal, HiPerformanceConc)
        /// </summary>
        int ConcreteType { get; set; }

        /// <summary>
        /// Diameter of lower fraction of aggregate
        /// </summary>
        double stoneDiamLower { get; set; }

        /// <summary>
        /// Diameter of upper fraction of aggregate
        /// </summary>
        double stoneDiamUpper { get; set; }

        /// <summary>
        /// Reference temperature (20)
        /// </summary>
        double t_ref { get; set; }

        /// <summary>
        /// Shall we calculate dependent values (change one change all)
        /// </summary>
        int CalculateDependentValues { get; set; }

        /// <summary>
        /// fcd for permanent and transferent combination [N/m2]
        /// </summary>
        double fcd_perm { get; set; }

        /// <summary>
        /// fcd for accidental combination [N/m2]
        /// </summary>
        double fcd_acc { get; set; }

        /// <summary>
        /// fctd for permanent and transferent combination [N/m2]
        /// </summary>
        double fctd_perm { get; set; }

        /// <summary>
        /// fctd for accidental combination [N/m2]
        /// </summary>
        double fctd_acc { get; set; }

        /// <summary>
        /// Plato-elastic diagram (ec2)
        /// </summary>
        double ec2 { get; set; }

        /// <summary>
        /// Plato-elastic diagram (ecu2)
        /// </summary>
        double ecu2 { get; set; }

        /// <summary>
        /// Plato-elastic diagram (stress coeffcient)
        /// </summary>
        double ke { get; set; }
    }
}
