/*
 * Maps the heat-conduction and fluid-flow parts of a parsed XML surface load onto at most one heat
 * component and one fluid component, each tagged with an e_type. Each part is matched by its XML
 * subtype. Linear-in variants become ComponentLinearIn with a converted direction, a node array
 * and per-node values. Uniform variants become ComponentUniform with scalar values, and transfer
 * variants add a second set of values. A null part is left unassigned, and an unrecognised subtype
 * throws.
 */
using static SolverMc.Functions;

namespace SolverM;

public partial class VelkaData
{
    public partial class SurfaceLoad_Multiphysics : SurfaceLoad_base
    {
        /// <summary>
        /// The quantity a component carries. The constructor below uses Temperature, Pressure,
        /// HeatFlux, FluidFlux, HeatTransfer and FluidTransfer, and never uses Deformation.
        /// </summary>
        public enum e_type
        {
            Temperature,
            Pressure,
            HeatFlux,
            FluidFlux,
            HeatTransfer,
            FluidTransfer,
            Deformation
        }

        public SurfaceLoad_Multiphysics(SolverMi.XML.surface_multiphysics mf, VelkaData vd) : base()
        {
            if (mf.heat_conduction != null)
            {
                // The flux, temperature and transfer variants share one layout. Only the transfer
                // variants pass a second array (alphas) or a second value (alpha) alongside the
                // temperatures.
                switch (mf.heat_conduction)
                {
                    case SolverMi.XML.surface_heat_flux_linear_in heatflux_linear_in:
                        heat = new ComponentLinearIn(e_type.HeatFlux,
                            ConvertDirection(heatflux_linear_in.linear_in),
                            ConvertUintArray(heatflux_linear_in.nodes, false),
                            heatflux_linear_in.fluxs);
                        break;
                    case SolverMi.XML.surface_heat_flux_uniform heatflux_uniform:
                        heat = new ComponentUniform(e_type.HeatFlux, heatflux_uniform.flux);
                        break;
                    case SolverMi.XML.surface_heat_temperature_linear_in heatflux_linear_in:
                        heat = new ComponentLinearIn(e_type.Temperature,
                            ConvertDirection(heatflux_linear_in.linear_in),
                            ConvertUintArray(heatflux_linear_in.nodes, false),
                            heatflux_linear_in.temperatures);
                        break;
                    case SolverMi.XML.surface_heat_temperature_uniform heatflux_uniform:
                        heat = new ComponentUniform(e_type.Temperature, heatflux_uniform.temperature);
                        break;
                    case SolverMi.XML.surface_heat_transfer_linear_in heatflux_linear_in:
                        heat = new ComponentLinearIn(e_type.HeatTransfer,
                            ConvertDirection(heatflux_linear_in.linear_in),
                            ConvertUintArray(heatflux_linear_in.nodes, false),
                            heatflux_linear_in.temperatures, heatflux_linear_in.alphas);
                        break;
                    case SolverMi.XML.surface_heat_transfer_uniform heatflux_uniform:
                        heat = new ComponentUniform(e_type.HeatTransfer, heatflux_uniform.temperature, heatflux_uniform.alpha);
                        break;
                    // GetType() here is this load's own type, so the message names
                    // SurfaceLoad_Multiphysics or a subclass, not the unmatched XML type.
                    default:
                        throw new Exception("Not implemented type: " + GetType().ToString());
                }
            }

            if (mf.fluid_flow != null)
            {
                // The fluid variants mirror the heat ones with fluxes and pressures, and transfer
                // adds phis as the second set of values.
                switch (mf.fluid_flow)
                {
                    case SolverMi.XML.surface_fluid_flux_linear_in fluxes_linear_in:
                        fluid = new ComponentLinearIn(e_type.FluidFlux,
                            ConvertDirection(fluxes_linear_in.linear_in),
                            ConvertUintArray(fluxes_linear_in.nodes, false),
                            fluxes_linear_in.fluxes);
                        break;
                    case SolverMi.XML.surface_fluid_flux_uniform fluxes_uniform:
                        fluid = new ComponentUniform(e_type.FluidFlux, fluxes_uniform.flux);
                        break;
                    case SolverMi.XML.surface_fluid_pressure_linear_in pressure:
                        fluid = new ComponentLinearIn(e_type.Pressure,
                            ConvertDirection(pressure.linear_in),
                            ConvertUintArray(pressure.nodes, false),
                            pressure.pressures);
                        break;
                    case SolverMi.XML.surface_fluid_pressure_uniform uniform_pressure:
                        fluid = new ComponentUniform(e_type.Pressure, uniform_pressure.pressure);
                        break;
                    case SolverMi.XML.surface_fluid_transfer_linear_in transfer_linear:
                        fluid = new ComponentLinearIn(e_type.FluidTransfer,
                            ConvertDirection(transfer_linear.linear_in),
                            ConvertUintArray(transfer_linear.nodes, false),
                            transfer_linear.pressures, transfer_linear.phis);
                        break;
                    case SolverMi.XML.surface_fluid_transfer_uniform transfer_uniform:
                        fluid = new ComponentUniform(e_type.FluidTransfer, transfer_uniform.pressure, transfer_uniform.phi);
                        break;
                    // Matches on type alone, needs no data from the XML object, and produces a
                    // component with only the Pressure tag.
                    case SolverMi.XML.automatic_groundwater_surface_pressure:
                        fluid = new ComponentAutomatic(e_type.Pressure);
                        break;
                    default:
                        throw new Exception("Not implemented type: " + GetType().ToString());
                }
            }
        }

        /// <summary>
        /// Common base that fixes the component's e_type at construction. The private setter keeps
        /// it from changing afterwards.
        /// </summary>
        [Serializable]
        public class ComponentBase
        {
            public SurfaceLoad_Multiphysics.e_type type { get; private set; }

            public ComponentBase(SurfaceLoad_Multiphysics.e_type type)
            {
                this.type = type;
            }
        }

        [Serializable]
        public class ComponentUniform : ComponentBase
        {
            /// <summary>
            /// NaN marks an absent value. A uniform flux of 5 gives value_1 = 5 and value_2 = NaN,
            /// while a uniform heat transfer puts the temperature into value_1 and alpha into
            /// value_2.
            /// </summary>
            public double value_1 { get; private set; } = double.NaN;
            public double value_2 { get; private set; } = double.NaN;

            public ComponentUniform(SurfaceLoad_Multiphysics.e_type type, double value_1, double value_2 = double.NaN)
                : base(type)
            {
                this.value_1 = value_1;
                this.value_2 = value_2;
            }
        }

        [Serializable]
        public class ComponentLinearIn : ComponentBase
        {
            public double[] value_1 { get; private set; } = [];
            /// <summary>
            /// value_2 stays null unless a transfer variant supplies a second array, so callers
            /// must check it before use. linear_in has a nullable type, but the constructor sets it
            /// from a non-nullable argument.
            /// </summary>
            public double[]? value_2 { get; private set; } = null;
            public direction? linear_in { get; private set; } = null;
            /// <summary>
            /// Has no initializer and is set only by the constructor.
            /// </summary>
            public int[] nodes { get; private set; }

            public ComponentLinearIn(SurfaceLoad_Multiphysics.e_type type, direction linear_in, int[] nodes, double[] value_1, double[]? value_2 = null)
                : base(type)
            {
                this.value_1 = value_1;
                this.value_2 = value_2;
                this.linear_in = linear_in;
                this.nodes = nodes;
            }
        }

        /// <summary>
        /// Carries only its type tag and no values.
        /// </summary>
        [Serializable]
        public class ComponentAutomatic : ComponentBase
        {
            public ComponentAutomatic(SurfaceLoad_Multiphysics.e_type type)
                : base(type)
            {
            }
        }
    }
}
