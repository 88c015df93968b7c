using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class representing prestressed material data
    /// </summary>
    public interface IXEP_EmdPrestressMaterialData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Unique ID
        /// </summary>
        string Id { get; set; }
        
        /// <summary>
        /// Name of Material for listing - optional
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// wires, bars, bonded strand, unbonded strand, unstressed wires, unstressed bars, unstressed strand 
        /// </summary>
        string Type { get; set; }
        
        /// <summary>
        /// Modulus of elasticity Ep [N/m2]
        /// </summary>
        double E { get; set; }
        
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
        /// thermal properties
        /// </summary>
        double SpecificHeat { get; set; }
        /// <summary>
        /// Thermal conductivity [W/m/K], in the same unit as in the concrete and reinforcement
        /// material interfaces.
        /// </summary>
        double ThermalConductivity { get; set; }

        /// <summary>
        /// Number of wires (Cable is composed by number of wires)
        /// </summary>
        int NumberOfWires { get; set; }

        /// <summary>
        /// Diameter (Diameter of cable - circumscribed circle)
        /// </summary>
        double Diameter { get; set; }

        /// <summary>
        /// Area of cable
        /// </summary>
        double Area { get; set; }

        
        /// <summary>
        /// Stress-strain diagram parameters
        /// </summary>
        double fpk { get; set; }

        /// <summary>
        /// fp0.1k
        /// </summary>
        double fp01k { get; set; }
        /// <summary>
        /// In Eurocode 2 notation, eps_uk is the characteristic strain at maximum load [-].
        /// </summary>
        double eps_uk { get; set; }
        /// <summary>
        /// eps_ud is the design limit strain [-], which Eurocode 2 takes as a fraction of eps_uk,
        /// so eps_ud &lt;= eps_uk.
        /// </summary>
        double eps_ud { get; set; }

        /// <summary>
        /// Surface character [-] (1=normal 2=crimped 3=indented)
        /// </summary>
        int SurfaceChar { get; set; }
        /// <summary>
        /// Production and TypeULSDiagram are plain integer codes; no enumeration limits their range
        /// here.
        /// </summary>
        int Production { get; set; }
        int TypeULSDiagram { get; set; }
        /// <summary>
        /// Holds further instances of this same interface, so each entry can carry its own
        /// MatForConStages list.
        /// </summary>
        IList<IXEP_EmdPrestressMaterialData> MatForConStages { get; set; }
    }
}
