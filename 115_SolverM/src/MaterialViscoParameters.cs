/*
 * Holds the viscoelastic parameter sets read from the solver input and derives new curve-type sets
 * from them on demand. The constructor fills the list in input order and builds a map from id to
 * list index; every lookup by id goes through that map into the list. Modify takes a creep or
 * relaxation request, evaluates a diagram with the FortranFunctions rheology routines, fits a
 * chain to it, and appends the clone as a new parameter set with a fresh id. Derived ids are
 * cached under the full tuple of request values, so a repeated request returns the earlier id. The
 * list, the id map and the cache must grow together, because the map stores positions in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class MaterialViscoParameters
        {
            /// <summary>
            /// Lookups index this list with the ix stored in materialviscoparameterIds, so entries
            /// must not be removed or reordered; derived sets are only ever appended.
            /// </summary>
            public List<Material_visco_parameter> material_visco_parameter { get; private set; } = new();
            /// <summary>
            /// When set, Modify samples the creep curve on a logarithmic grid up to this age
            /// instead of a linear grid over the load interval.
            /// </summary>
            public long? max_age { get; private set; }
            public long? min_age { get; private set; }
            /// <summary>
            /// Dictionary.Add throws on a repeated key, so two input entries with the same id stop
            /// construction.
            /// </summary>
            public Dictionary<int, int> materialviscoparameterIds { get; private set; } = new();
            /// <summary>
            /// Assigned only when the input has at least one parameter entry; Modify passes it to
            /// the curve fitting.
            /// </summary>
            private Functions functions { get; set; }
            /// <summary>
            /// The key is the source id, Itime, time_start, time_end, ubsm, t, fi and a nested
            /// tuple of cement class, age, v05, v05m, th0 and dfi; the value is the id of the
            /// derived set built for that request.
            /// </summary>
            public Dictionary<(int, long, double, double, double, double, double, (int, double, double, double, bool, double)), int> rheo_mod_creepIds
            { get; private set; } = new();
            public MaterialViscoParameters()
            {
            }
            /// <summary>
            /// With no visco section, or an empty entry array, the object keeps empty collections
            /// and null ages. max_age is assigned before the loop because each FillMaterialVisco
            /// call receives it.
            /// </summary>
            public MaterialViscoParameters(ref SolverMi.XML.solver_input si, ref VelkaData vd)
            {
                var matViscParams = si.structure?.material_visco_parameters;
                if (matViscParams != null)
                {
                    if (matViscParams.max_ageSpecified) this.max_age = matViscParams.max_age;
                    if (matViscParams.min_ageSpecified) this.min_age = matViscParams.min_age;
                    if (matViscParams.material_visco_parameter != null && matViscParams.material_visco_parameter.Length > 0)
                    {
                        this.functions = vd.functions;
                        this.material_visco_parameter = new(matViscParams.material_visco_parameter.Length);
                        for (int p = 0; p < matViscParams.material_visco_parameter.Length; p++)
                        {
                            this.material_visco_parameter.Add(FillMaterialVisco(matViscParams.material_visco_parameter[p], p, vd, max_age));
                            // Registers the id of the element just appended against its ix.
                            this.materialviscoparameterIds.Add(this.material_visco_parameter.Last().id, this.material_visco_parameter.Last().ix);
                        }
                    }
                }
            }
            /// <summary>
            /// Returns the name of the highest e_name value used by any entry, and through
            /// size_chain the largest chain_size among Kelvin and Maxwell chain entries. For
            /// example, a standard linear solid entry (1) plus a Kelvin chain with chain_size 5
            /// gives the Kelvin chain name and size_chain 5. An empty list gives the name for 0,
            /// NONE, and size_chain 0.
            /// </summary>
            public string GetMaxVisco(out int size_chain)
            {
                size_chain = 0;
                int max = 0;
                int maxn = Enum.GetValues(typeof(Material_visco_parameter.e_name)).Cast<int>().Max();
                foreach (var item in material_visco_parameter)
                {
                    int id = (int)item.name;
                    switch (item)
                    {
                        case Material_visco_isotropic_elastic_generalized_kelvin_chain item2:
                            if (size_chain < item2.chain_size) size_chain = item2.chain_size;
                            break;
                        case Material_visco_isotropic_elastic_generalized_maxwell_chain item2:
                            if (size_chain < item2.chain_size) size_chain = item2.chain_size;
                            break;
                        // A standard linear solid has no chain, so it leaves size_chain unchanged.
                        case Material_visco_isotropic_elastic_standard_linear_solid item1:
                        default:
                            break;
                    }
                    if (id > max) max = id;
                }
                return Enum.GetName(typeof(Material_visco_parameter.e_name), max);

            }
            /// <summary>
            /// Throws, naming the id, when no entry has that id.
            /// </summary>
            private int IdToIxMaterialViscoParameter(int i)
            {
                if (this.materialviscoparameterIds.TryGetValue(i, out int value))
                {
                    return value;
                }
                else throw new Exception("Material Visco Parameter with ID=\"" + i.ToString() + "\" was not found!");
            }
            public Material_visco_parameter GetMaterialViscoParameterById(int i)
            {
                return this.material_visco_parameter[IdToIxMaterialViscoParameter(i)];
            }
            /// <summary>
            /// Returns the id of a parameter set suited to the creep data. Curve types return
            /// visco_id itself; dormerio creep on a Kelvin chain, or dormerio relax on a Maxwell
            /// chain, builds a derived curve set on the first request and returns its cached id
            /// afterwards. Any other type or class combination throws. Bit 12 of set is passed
            /// through to the fitting.
            /// </summary>
            public int? Modify(long Itime, int visco_id,
                (TimeDependent tim, double ubsm, double fi, double t,
                 (Material.e_cementClass cc, double age, double v05, double v05m, bool th0) phi, double dfi) creep_data,
                 int set)
            {
                // On a cache miss TryGetValue resets new_id to 0, so every branch of the switch
                // below assigns it again.
                int new_id = visco_id;
                if (!rheo_mod_creepIds.TryGetValue((visco_id, Itime, creep_data.tim.time_start, creep_data.tim.time_end,
                    creep_data.ubsm, creep_data.t, creep_data.fi, ((int)creep_data.phi.cc, creep_data.phi.age, creep_data.phi.v05, creep_data.phi.v05m, creep_data.phi.th0, creep_data.dfi)), out new_id))// checks if there already wasn't such combination of parameters actually calculated
                {
                    var material_visco_parameter = GetMaterialViscoParameterById(visco_id);
                    switch (material_visco_parameter.typ)
                    {
                        // Curve data are used as given, so nothing is derived and nothing is
                        // cached.
                        case Material_visco_parameter.e_typ.curve:
                            new_id = visco_id;
                            break;
                        case Material_visco_parameter.e_typ.dormerio_function_creep when material_visco_parameter is Material_visco_isotropic_elastic_generalized_kelvin_chain:
                            {
                                // The source set is cloned so that it stays unchanged and keeps
                                // its id.
                                var material_visco_parameter_derived =
                                    DeepClone((Material_visco_isotropic_elastic_generalized_kelvin_chain)material_visco_parameter);
                                // Width of one linear grid step; for example, an interval from 0
                                // to 1000 with 100 nodes gives 10.
                                double time_step = (creep_data.tim.time_end - creep_data.tim.time_start) / Material_visco_parameter.numberOfCurveNodes;
                                var creepDiagram = new List<GraphNode>(Material_visco_parameter.numberOfCurveNodes + 1);
                                if (max_age != null)
                                {
                                    // The logarithmic grid is built up to max_age, with the chain
                                    // size passed in, and its values are offsets from Itime.
                                    var curveValues = SolverMc.Functions.BuildTimeGrid_LogarithmicForFitting((long)max_age,
                                        material_visco_parameter_derived.chain_size, Material_visco_parameter.numberOfCurveNodes);
                                    double fi_prev = 0;
                                    // The diagram starts at the origin before the grid points are
                                    // added.
                                    creepDiagram.Add(new GraphNode(0.0, 0.0));
                                    for (int i = 0; i < curveValues.Length; i++)
                                    {
                                        // Creep is evaluated at the absolute time Itime plus the
                                        // grid offset, while the node keeps only the offset.
                                        double dfi_i = FortranFunctions.DCERheology_CalculateCreepCoeffFi(Itime + curveValues[i],
                                            Itime, creep_data.t, creep_data.fi, creep_data.ubsm, (int)creep_data.phi.cc, creep_data.phi.age,
                                            creep_data.dfi, creep_data.phi.v05m, creep_data.phi.v05); // note: these arguments are not a mistake!
                                        creepDiagram.Add(new GraphNode(curveValues[i], dfi_i - fi_prev));
                                    }
                                }
                                else
                                {
                                    // The linear grid has numberOfCurveNodes + 1 absolute times
                                    // starting at Itime; for example, Itime 28 with step 10 gives
                                    // 28, 38 and so on up to 1028.
                                    double[] curveValues = new double[Material_visco_parameter.numberOfCurveNodes + 1];
                                    for (int i = 0; i < curveValues.Count(); i++)
                                    {
                                        curveValues[i] = i * time_step + Itime;
                                    }
                                    double fi_prev = 0;
                                    for (int i = 0; i < curveValues.Length; i++)
                                    {
                                        double t_i = curveValues[i];
                                        // The first node is the origin, and no creep is evaluated
                                        // for it.
                                        if (i == 0) creepDiagram.Add(new GraphNode(0.0, 0.0));
                                        else
                                        {
                                            double dfi_i = FortranFunctions.DCERheology_CalculateCreepCoeffFi(t_i, Itime, creep_data.t, creep_data.fi, creep_data.ubsm, (int)creep_data.phi.cc, creep_data.phi.age, creep_data.dfi, creep_data.phi.v05m, creep_data.phi.v05); // note: these arguments are not a mistake!
                                            // The node's x value is the offset i * time_step, not
                                            // the absolute time t_i.
                                            creepDiagram.Add(new GraphNode(i * time_step, dfi_i - fi_prev));
                                        }
                                    }
                                }
                                string fitting_type = "material_isotropic_visco_elastic_generalized_kelvin_chain";
                                // The fit uses chain_size terms; the last flag tells the fitting
                                // whether the logarithmic grid was used.
                                var material_fit = new
                                    Function.FittingFunction(creepDiagram, fitting_type, 1, material_visco_parameter_derived.chain_size,
                                    false, max_age != null);
                                material_fit = Function.FittingFunction.CalculateParameters(material_fit,
                                    SolverMc.Functions.BitIsSet(set, 12), functions);
                                material_visco_parameter_derived.SetFittingFunction(material_fit);
                                material_visco_parameter_derived.SetTyp(Material_visco_parameter.e_typ.curve);
                                // The new id is one above the largest existing id and the index is
                                // the current count; for example, ids {1, 2, 7} give id 8 and ix
                                // 3. The map is not empty here because the source id was just
                                // found in it.
                                material_visco_parameter_derived.SetIdIx(this.materialviscoparameterIds.Keys.Max() + 1,
                                    this.materialviscoparameterIds.Count);
                                // Appending to the list first, then the map, then the cache keeps
                                // the stored ix equal to the list position and the cache pointing
                                // at a registered id.
                                this.material_visco_parameter.Add(material_visco_parameter_derived);
                                this.materialviscoparameterIds.Add(material_visco_parameter_derived.id, material_visco_parameter_derived.ix);
                                rheo_mod_creepIds.Add((visco_id, Itime, creep_data.tim.time_start, creep_data.tim.time_end,
                                    creep_data.ubsm, creep_data.t, creep_data.fi,
                                    ((int)creep_data.phi.cc, creep_data.phi.age, creep_data.phi.v05, creep_data.phi.v05m, creep_data.phi.th0, creep_data.dfi)),
                                    material_visco_parameter_derived.id);
                                new_id = material_visco_parameter_derived.id;
                            }
                            break;
                        case Material_visco_parameter.e_typ.dormerio_function_relax when material_visco_parameter is Material_visco_isotropic_elastic_generalized_maxwell_chain:
                            {
                                var material_visco_parameter_derived =
                                    DeepClone((Material_visco_isotropic_elastic_generalized_maxwell_chain)material_visco_parameter);
                                // The relaxation grid spans time_start to time_end and takes the
                                // only_calculation_at_t_start flag.
                                var curveValues =
                                    SolverMc.Functions.BuildTimeGrid_LogarithmicLegacy(creep_data.tim.time_start,
                                      creep_data.tim.time_end, Material_visco_parameter.numberOfCurveNodes,
                                        creep_data.tim.only_calculation_at_t_start);
                                var relaxation_diagram = new List<GraphNode>(curveValues.Length);
                                // The first grid point gets a relaxation value of 0.
                                relaxation_diagram.Add(new GraphNode(curveValues[0], 0.0));
                                for (int i = 1; i < curveValues.Length; i++)
                                {
                                    double relexationCoeff = 0;
                                    {
                                        double Sigma_0 = 1200000000;
                                        double Sigma_1000 = 0;
                                        double ro1000 = 0.02;
                                        double Fp01 = 0;
                                        double UBSM = 31536000;
                                        double relaxation_factor = 0.16;
                                        relexationCoeff = FortranFunctions.DCERheology_CalculateRelaxationFromFormula(Sigma_0, Sigma_1000,
                                               ro1000, Fp01, UBSM, relaxation_factor);
                                    }
                                    {
                                        double Sigma_0_MPa = 1200000000;
                                        double Sigma_1000_MPa = 0;
                                        double FpkS_MPa = 1860000000;
                                        double Fp01S_MPa = 1860000000;
                                        double Fp01_MPa = 0;
                                        double UBSM = 31536000;
                                        double[,] gravity_of_relaxation_loss_data = { { 0.6, 0.01 }, { 0.7, 0.02 }, { 0.8, 0.04 } };
                                        double[,] time_and_relative_decrease_of_stress_data = { { 3600, 0.3 }, { 36000, 0.6 }, { 3600000, 1.0 } };
                                        relexationCoeff = FortranFunctions.DCERheology_CalculateRelaxationFromTable(Sigma_0_MPa, Sigma_1000_MPa, FpkS_MPa, Fp01S_MPa, Fp01_MPa, UBSM, gravity_of_relaxation_loss_data, time_and_relative_decrease_of_stress_data);
                                    }
                                    relaxation_diagram.Add(new GraphNode(curveValues[i], relexationCoeff));
                                }
                                string fitting_type_r = "material_isotropic_visco_elastic_generalized_kelvin_chain";
                                Function.FittingFunction material_fit_r = Function.FittingFunction.CalculateParameters(
                                        new Function.FittingFunction(relaxation_diagram, fitting_type_r, 1, material_visco_parameter_derived.chain_size, false, false),
                                        SolverMc.Functions.BitIsSet(set, 12), functions);
                                material_visco_parameter_derived.SetTyp(Material_visco_parameter.e_typ.curve);
                                // Same id and index rule as in the creep branch: the largest
                                // existing id plus one, at the current count.
                                material_visco_parameter_derived.SetIdIx(this.materialviscoparameterIds.Keys.Max() + 1,
                                    this.materialviscoparameterIds.Count);
                                this.material_visco_parameter.Add(material_visco_parameter_derived);
                                this.materialviscoparameterIds.Add(material_visco_parameter_derived.id, material_visco_parameter_derived.ix);
                                rheo_mod_creepIds.Add((visco_id, Itime, creep_data.tim.time_start, creep_data.tim.time_end,
                                    creep_data.ubsm, creep_data.t, creep_data.fi,
                                    ((int)creep_data.phi.cc, creep_data.phi.age, creep_data.phi.v05, creep_data.phi.v05m, creep_data.phi.th0, creep_data.dfi)),
                                    material_visco_parameter_derived.id);
                                new_id = material_visco_parameter_derived.id;
                            }
                            break;
                        default:
                            // Also reached when a dormerio type is paired with the other chain
                            // class, because the when-guards above then fail.
                            throw new Exception($"Unknown Material_visco_parameter type: {material_visco_parameter.typ}!");
                    }
                }
                // An id of 0 is reported to callers as null.
                if (new_id == 0) return null;
                return new_id;
            }


        }
    }
}
