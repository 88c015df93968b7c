/*
 * Builds the stiffness record of a 2D surface finite element and reads such records back from a
 * binary buffer. GetStiffness first collects material parameters. It then branches on the
 * section's runtime type: laminated sections are integrated layer by layer through FemPnLin into a
 * stiffness vector and a LaminateUnit of per-point unit stresses, matrix and rigid sections are
 * filled directly, and uniform or variable sections go through CalcStiffness2D. After the branch
 * it adds thermal, fluid and diffusion data, applies the modification and sets NONSTIFF and NCSS,
 * where later steps override earlier ones. The byte-array constructor restores a record whose
 * field layout depends on the model type.
 */
using static SolverM.FilPXDS.Elements_2D;
using static SolverM.VelkaData;
using static SolverM.Errors;
using SolverMc;
using Functions = SolverMc.Functions;
namespace SolverM
{
    public partial class FilPXDS
    {


        //----== 2D elements ==----//
        public partial class Elements_2D
        {
            public partial class Stiffness
            {

                /// <summary>
                /// lam_unit is set only in the laminated branch and stays null for every other
                /// section type. The method throws for an unknown section type, for a failed
                /// laminate unit-stress call and for a laminate stiffness that fails the
                /// positive-definite check. length_beam is forced to 0 for laminates without
                /// automatic shear stiffness before it reaches FemPnLin.
                /// </summary>
                public static Stiffness GetStiffness(int elem_id, SurfaceSection Isection, Surface_standard.e_nonlinearity nonlinearity, Material material, VelkaData.Materials materials, Sections sections,
                                                     int number_integration_node_lam, int surface_quadrature_type, TimeDependent time_dependent, out LaminateUnit lam_unit, bool thermal_analysis, 
                                                     bool fluid_analysis, bool diffusion_analysis, model_type model, double length_beam = 0, bool phase_section = false, long? curingTime = null, double? relativeHumidity = null)
                {

                    // Every later read uses section, the DeepClone result, and never Isection
                    // itself.
                    SurfaceSection section = DeepClone(Isection);
                    Stiffness Stiff = new Stiffness();
                    lam_unit = null;
                    Material mat = null;
                    bool is_rigid = false;
                    // mi, d, E, therm_coefs, permeability_coeff and modificator are out targets
                    // that each TryGetMaterialParametres call overwrites, so they hold whatever
                    // the most recent call returned.
                    double mi = 0;
                    double d = 0;
                    double E = 0;
                    double permeability_coeff = 0;
                    // If material is null and the section is not laminated, no call fills this
                    // array, so it stays the three zeros allocated here and AlfaT becomes 0.
                    double[] therm_coefs = new double[3];
                    StructureModification.SurfaceModification modificator = null;

                    // With a null material the parameters keep their zero defaults and the
                    // thermal, fluid, diffusion and FemPnLin blocks below are skipped.
                    if (material != null)
                    {
                       
                        // Only for these material types is mat set. For any other material mat
                        // stays null, and that null is what CalcStiffness2D receives for uniform
                        // and variable sections.
                        if (material is Material_orthotropic_linear_elastic_stiffness_matrix_layer ||
                            material is Material_orthotropic_damage_sandhaas || 
                            material is Material_orthotropic_plastic_tsai_wu_surface || 
                            material is Material_orthotropic_plastic_rankine_hill_surface ||
                            material is Material_orthotropic_membrane_nonlinear_elastic_surface ||
                            material is Material_woven_membrane_microstructure||
                            material is Material_orthotropic_linear_elastic_timber)
                        {
                            mat = material;
                            modificator = mat.modification;
                            // The out modificator argument assigns modificator again, so the value
                            // returned here replaces the one read from mat.modification just
                            // above.
                            mat.TryGetMaterialParametres(out mi, out d, out E, out therm_coefs, out permeability_coeff, out modificator);

                            if (material is Material_orthotropic_membrane_nonlinear_elastic_surface || material is Material_woven_membrane_microstructure)
                            {
                                if (mat is Material_orthotropic_membrane_nonlinear_elastic_surface mat_membrane)
                                {
                                    // RVE takes the integer value of the weave pattern enum
                                    // (GetHashCode of an int returns the int itself), and HRVE the
                                    // length to height ratio. The microstructure material stores
                                    // its id instead, with HRVE set to -1.
                                    Stiff.RVE = (int)(((int)mat_membrane.weave_pattern).GetHashCode());
                                    Stiff.HRVE = mat_membrane.length_height_ratio;
                                }
                                else if (mat is Material_woven_membrane_microstructure mat_membrane_)
                                {
                                    Stiff.RVE = mat_membrane_.id;
                                    Stiff.HRVE = -1;
                                }

                            }

                        }
                        else
                            material.TryGetMaterialParametres(out mi, out d, out E, out therm_coefs, out permeability_coeff, out modificator);




                    }


                    // is_lam starts true, so for every non-laminated section the !is_lam test in
                    // the FemPnLin block below is false.
                    bool is_lam = true;
                    List<e_drying_type> list_drying = new List<e_drying_type>();
                    list_drying.Add(section.drying);
                    // The first pass over the layers records deactivation, FemPnLin eligibility,
                    // physical properties and drying. The second builds the integration points and
                    // packs the active layers' data into compact arrays for FemPnLin.
                    if (section is SurfaceSection_laminated section_laminated)
                    {
                        is_lam = false;
                        int section_Id = section_laminated.id;
                        List<bool> list_deactivation = new List<bool>();
                        List<bool> list_can_be_modified = new List<bool>();
                        List<int> list_integration_points = new List<int>();
                        List<int> list_nez = new List<int>();
                        List<int> list_RVEx = new List<int>();
                        // list_drying is replaced, so for laminates it holds one entry per layer
                        // and no longer the section's own drying value.
                        list_drying = new List<e_drying_type>();
                        int number_integration_lam = number_integration_node_lam;

                        int layers_count = section_laminated.layers.Count;
                        // number_deactivations counts the layers for which IsLayerDeactivation
                        // returns false, and it sizes every compact active-layer array below.
                        int number_deactivations = 0;
                        for (int i = 0; i < layers_count; i++)
                        {
                            list_deactivation.Add(section_laminated.IsLayerDeactivation(i));
                            if (!list_deactivation.Last())
                                number_deactivations++;

                            list_can_be_modified.Add(section_laminated.layers[i].physical_properties.GetMaterial(materials).IsMaterialForFempnlin());


                            // Each layer is stored with its own layer id, whereas the uniform,
                            // variable and matrix branches use the fixed key 1.
                            Stiff.physical_properties.Add(new ValueTuple<int, Sections.PhysicalProperties>(
                                section_laminated.layers[i].id, section_laminated.layers[i].physical_properties));
                            list_drying.Add(section_laminated.layers[i].drying);
                        }
                        // is_lam ends true only when no layer's material reports
                        // IsMaterialForFempnlin. In that case every layer uses 3 integration
                        // points and per-layer settings are ignored.
                        is_lam = !list_can_be_modified.Any(x => x);
                        if (is_lam)
                        {
                            number_integration_lam = 3;
                        }


                        double[] thick = new double[(number_deactivations)];
                        double[] z_loc = new double[(number_deactivations)];
                        double[] def = new double[(number_deactivations) * 6];
                        double[] def_para = new double[(number_deactivations) * 3];
                        double[] angles = new double[(number_deactivations)];
                        double[] layer_angles = new double[layers_count];
                        List<double> vysunuti_vrstvy = new List<double>();

                        double vmin = 0.0;
                        double vmax = 0.0;
                        double max1 = 0.0;
                        double max2 = 0.0;

                        List<double> therm_coefs_list = new List<double>();

                        // This call on the element material sets the parameters first. Each active
                        // layer's call in the next loop overwrites them, so after the loop mi, d,
                        // E, therm_coefs and modificator come from the last active layer. That
                        // modificator is the one that scales C and is later passed to Modify.
                        material.TryGetMaterialParametres(out mi, out d, out E, out therm_coefs, out permeability_coeff, out modificator);

                        int index = 0;
                        for (int i = 0; i < layers_count; i++)
                        {
                            // Calculate integration points for the current layer
                            if (!is_lam)
                            {

                                // number_integration_lam is not reset per layer, so a layer with
                                // integration_points set changes the count for every following
                                // layer that leaves it null. For example, layers with 5, null and
                                // 3 get 5, 5 and 3 points.
                                int? ip = section_laminated.layers[i].integration_points;
                                if (ip != null)
                                    number_integration_lam = (int)ip;
                            }

                            // list_integration_points gets an entry for every layer, deactivated
                            // or not, and the expansion of the unit stresses below depends on
                            // that.
                            list_integration_points.Add(number_integration_lam);

                            // This uses i, so every layer, active or deactivated, gets its own
                            // slot.
                            layer_angles[i] = section_laminated.layers[i].direction_angle * 180 / Math.PI;

                            // Generate integration points
                            double thickness = section_laminated.layers[i].thickness;
                            double bodZac = section_laminated.layers[i].z_location - thickness / 2;
                            for (int j = 0; j < number_integration_lam; j++)
                            {
                                // Points are spaced evenly from the bottom face to the top face,
                                // both included. For example, thickness 0.02 at z 0.01 with 3
                                // points gives 0.0, 0.01 and 0.02. vysunuti_vrstvy collects these
                                // points for all layers in layer order.
                                double bod = bodZac + ((thickness / (number_integration_lam - 1)) * j);
                                vysunuti_vrstvy.Add(bod);
                            }

                            double bodd = section_laminated.layers[i].z_location - section_laminated.layers[i].thickness / 2;
                            double bodh = section_laminated.layers[i].z_location + section_laminated.layers[i].thickness / 2;
                            // max1 and max2 start at 0, so they track the lowest bottom face and
                            // the highest top face over all layers, but never on the far side of
                            // the reference plane. For example, layers spanning 0.01 to 0.03 give
                            // max1 = 0 and max2 = 0.03, so H_ecc = 0.03.
                            max1 = bodd < max1 ? bodd : max1;
                            max2 = bodh > max2 ? bodh : max2;

                            if (list_deactivation[i]==false)
                            {
                                section_laminated.layers[i].physical_properties.GetMaterial(materials).TryGetMaterialParametres(out mi, out d, out E, out therm_coefs, out permeability_coeff, out modificator);
                                // Each active layer contributes its first thermal coefficient
                                // times its thickness. AlfaT later divides the sum by the total
                                // active thickness.
                                therm_coefs_list.Add(therm_coefs[0]* section_laminated.layers[i].thickness);

                                list_nez.Add(list_integration_points[i]);
                                // The layer's own quadrature type is used when it is set;
                                // otherwise the surface_quadrature_type argument is used.
                                list_RVEx.Add((int?)section_laminated.layers[i].quadrature_type ?? surface_quadrature_type);

                                // vmin and vmax work like max1 and max2 but over active layers
                                // only, and they give H.
                                vmin = bodd < vmin ? bodd : vmin;
                                vmax = bodh > vmax ? bodh : vmax;

                                thick[index] = section_laminated.layers[i].thickness;
                                z_loc[index] = section_laminated.layers[i].z_location;
                                angles[index] = (section_laminated.layers[i].direction_angle * 180 / Math.PI);

                                // Layer data is stored component-major: component k of compact row
                                // index sits at index + k * number_deactivations. The six slots
                                // take od[0], od[3] and od[5] first, then od[1], od[2] and od[4].
                                // For example, with 2 active layers, layer 1 fills def[1], def[3],
                                // def[5], def[7], def[9] and def[11]. If od is null, the layer's
                                // slots stay zero.
                                section_laminated.layers[i].physical_properties.GetMaterial(materials).TryGetMaterialParametresLaminate(out var od, out var out_paradef, out var paraStiff);
                                if (od != null)
                                {
                                    def[index] = od[0];
                                    def[index + number_deactivations] = od[3];
                                    def[index + 2 * number_deactivations] = od[5];
                                    def[index + 3 * number_deactivations] = od[1];
                                    def[index + 4 * number_deactivations] = od[2];
                                    def[index + 5 * number_deactivations] = od[4];
                                    def_para[index] = out_paradef[0];
                                    def_para[index + number_deactivations] = out_paradef[1];
                                    def_para[index + 2 * number_deactivations] = out_paradef[2];
                                }

                                // index advances only for active layers, so it is the row in the
                                // compact arrays, while i remains the row over all layers.
                                index++;
                            }
                        }

                        int Nez = 0;

                        // This is the thickness-weighted mean over active layers. For example,
                        // 1e-5 on 0.01 and 2e-5 on 0.03 gives (1e-7 + 6e-7) / 0.04 = 1.75e-5.
                        Stiff.AlfaT = therm_coefs_list.Sum() / thick.Sum();
                        // shear_correction is 0 when shear coupling deactivation is set and 1
                        // otherwise. It is passed twice to the C calculation and once to the
                        // unit-stress call.
                        int shear_correction = section_laminated.shear_coupling_deactivation ? 0 : 1;
                        if (!section_laminated.automatic_shear_stiffness)
                            length_beam = 0;

                        // C is built from the compact active-layer arrays only. Its 22 entries are
                        // mapped onto the DB, DS and z fields further down, using the same indices
                        // that the modification scales.
                        double[] C = FemPnLin.Laminate_C_total_orto(shear_correction, shear_correction, length_beam, number_deactivations, thick, z_loc, def, def_para, angles, Nez, out double values);



                        // Calculate unit stress of laminate
                        bool result = FemPnLin.LaminateSigmaUnit_IP(elem_id, number_deactivations, list_nez.Sum(), list_RVEx.ToArray(), list_nez.ToArray(), thick,
                                                                    z_loc, def, def_para, C, angles, shear_correction, Nez, out double[] Detj0, out double[] Sigma_unit_auto);

                        if (!result)
                        {
                            // A false return aborts the whole stiffness build, and lam_unit stays
                            // null.
                            throw new Exception("Any problem with unit sigma laminate.");
                        }

                        double[] SigmaDetj0 = Detj0;
                        double[] SigmaUnit = Sigma_unit_auto;
                        // copy sigma
                        int reductor = 22;
                        // With no deactivated layer, the FemPnLin arrays are used as they are.
                        // Otherwise they are expanded to cover all layers. For layers that are 3
                        // active, 3 deactivated and 3 active, pocetbod is 9 and SigmaUnit has 198
                        // entries: layer 0 copies source 0-65 to 0-65, layer 1 leaves 66-131 at
                        // zero, and layer 2 copies source 66-131 to 132-197.
                        if (list_deactivation.Any(x => x))
                        {
                            int pocetbod = list_integration_points.Sum();
                            SigmaUnit = new double[pocetbod * reductor];
                            SigmaDetj0 = new double[pocetbod];

                            // stareposice and newposice walk the compact source arrays, while
                            // operator_posice and posice walk the expanded ones. posice also
                            // indexes vysunuti_vrstvy, which has the same all-layer point order.
                            int stareposice = 0;
                            int newposice = 0;
                            int operator_posice = 0;
                            int posice = 0;
                            for (int j = 0; j < layers_count; j++)
                            {
                                if (!list_deactivation[j])
                                {
                                    for (int point = 0; point < list_integration_points[j]; point++)
                                    {
                                        for (int x = 0; x < reductor; x++)
                                        {
                                            SigmaUnit[operator_posice] = Sigma_unit_auto[stareposice];
                                            stareposice++;
                                            operator_posice++;
                                        }
                                        SigmaDetj0[posice] = Detj0[newposice];
                                        newposice++;
                                        posice++;
                                    }
                                }
                                else
                                {
                                    for (int x = 0; x < list_integration_points[j]; x++)
                                    {
                                        SigmaDetj0[posice] = vysunuti_vrstvy[posice]; // kdyz nejde vyndat sigma, tak se to vyplni vysunutim
                                        posice++;
                                    }
                                    // This skips reductor values for each point of the deactivated
                                    // layer, so those SigmaUnit entries keep their zero default.
                                    operator_posice += reductor * list_integration_points[j];
                                }
                            }
                        }
                        // is_lam.GetHashCode() is 1 for true and 0 for false. layer_angles holds
                        // every layer in degrees, matching the all-layer SigmaDetj0 and SigmaUnit.
                        lam_unit = new LaminateUnit(0, is_lam.GetHashCode(), layers_count, list_integration_points, SigmaDetj0.ToArray(), layer_angles, SigmaUnit);

                        // Each C entry is scaled by the factor named after the field it is copied
                        // into below; for example, C[11] becomes DB13 and is scaled by k13.
                        // Stiff.E and Stiff.G are scaled as well.
                        if (modificator != null && Stiff != null)
                        {
                            C[0] *= modificator.k11;
                            C[1] *= modificator.k22;
                            C[2] *= modificator.k33;
                            C[3] *= modificator.k44;
                            C[4] *= modificator.k55;
                            C[5] *= modificator.k12;
                            C[11] *= modificator.k13;
                            C[12] *= modificator.k23;
                            C[13] *= modificator.k45;
                            C[6] *= modificator.k66;
                            C[7] *= modificator.k77;
                            C[8] *= modificator.k88;
                            C[9] *= modificator.k67;
                            C[14] *= modificator.k68;
                            C[15] *= modificator.k78;
                            C[16] *= modificator.k16;
                            C[17] *= modificator.k27;
                            C[18] *= modificator.k38;
                            C[19] *= modificator.k17;
                            C[20] *= modificator.k18;
                            C[21] *= modificator.k28;
                            Stiff.E *= modificator.k11;
                            Stiff.G *= modificator.k44;
                        }

                        // C indices 0-4 and 11-13 go to DB, 6-9 and 14-15 go to DS, and 16-21 go
                        // to z. Index 10 is not read.
                        Stiff.DB11 = C[0];
                        Stiff.DB22 = C[1];
                        Stiff.DB33 = C[2];
                        Stiff.DB44 = C[3];
                        Stiff.DB55 = C[4];
                        Stiff.DB12 = C[5];
                        Stiff.DB13 = C[11];
                        Stiff.DB23 = C[12];
                        Stiff.DB45 = C[13];
                        Stiff.DS11 = C[6];
                        Stiff.DS22 = C[7];
                        Stiff.DS33 = C[8];
                        Stiff.DS12 = C[9];
                        Stiff.DS13 = C[14];
                        Stiff.DS23 = C[15];
                        Stiff.z11 = C[16];
                        Stiff.z22 = C[17];
                        Stiff.z33 = C[18];
                        Stiff.z12 = C[19];
                        Stiff.z13 = C[20];
                        Stiff.z23 = C[21];
                        // H_ecc spans all layers and H spans only active layers, and each includes
                        // the reference plane.
                        Stiff.H_ecc = Math.Abs(max1) + Math.Abs(max2);
                        Stiff.H = Math.Abs(vmin) + Math.Abs(vmax);

                        // If the assembled matrix is not positive definite, a BaseExceptionTask
                        // with code 10400 carrying elem_id is thrown, and no Stiffness is
                        // returned.
                        if (!Functions.IsPositiveDefinite(CreateFullMatrixFromStiffness(Stiff), true))
                        {
                            int error_code = 10400;
                            string message = "Stiffness matrix is not positive definite! \n 2D member FE No. " + elem_id.ToString() + "\".";
                            SolverTaskError task_error = new SolverTaskError(Guid.Empty, error_code, new List<int>(1) { elem_id }, message, null, null, new int[] { elem_id }, null, null, null, null, null, null, null, false);
                            throw new BaseExceptionTask(error_code, task_error, message);
                        }
                    }
                    else if (section is SurfaceSection_matrix section_matrix)
                    {
                        // is_rigid keeps matrix and rigid sections out of the FemPnLin settings
                        // block below.
                        is_rigid = true;
                        int section_Id = section_matrix.id;

                        Stiff.AlfaT = therm_coefs[0];
                        // matrix is read as packed upper triangles, row by row: 0-5 form a 3x3 DB
                        // block (11, 12, 13, 22, 23, 33), 6-8 a 2x2 block (44, 45, 55), 9-14 the
                        // DS block and 15-20 the z block. The array therefore needs at least 21
                        // entries.
                        Stiff.DB11 = section_matrix.matrix[0]; //D11
                        Stiff.DB22 = section_matrix.matrix[3]; //D22
                        Stiff.DB33 = section_matrix.matrix[5]; //D33
                        Stiff.DB44 = section_matrix.matrix[6]; //D44
                        Stiff.DB55 = section_matrix.matrix[8]; //D55

                        Stiff.DB12 = section_matrix.matrix[1]; //D12
                        Stiff.DB13 = section_matrix.matrix[2]; //D13
                        Stiff.DB23 = section_matrix.matrix[4]; //D23
                        Stiff.DB45 = section_matrix.matrix[7]; //D45

                        Stiff.DS11 = section_matrix.matrix[9]; //D11
                        Stiff.DS22 = section_matrix.matrix[12]; //D22
                        Stiff.DS33 = section_matrix.matrix[14]; //D33
                        Stiff.DS12 = section_matrix.matrix[10]; //D12
                        Stiff.DS13 = section_matrix.matrix[11]; //D13
                        Stiff.DS23 = section_matrix.matrix[13]; //D23

                        Stiff.z11 = section_matrix.matrix[15];
                        Stiff.z22 = section_matrix.matrix[18];
                        Stiff.z33 = section_matrix.matrix[20];
                        Stiff.z12 = section_matrix.matrix[16];
                        Stiff.z13 = section_matrix.matrix[17];
                        Stiff.z23 = section_matrix.matrix[19];

                        // rotation_z_axis is converted from radians to degrees; for example, PI /
                        // 2 gives 90.
                        Stiff.Alfa12 = section_matrix.rotation_z_axis / Math.PI * 180; //Alfa12
                        Stiff.H = section_matrix.self_thickness; //H
                        Stiff.H_ecc = section_matrix.self_thickness; //H
                        Stiff.AlfaT = therm_coefs[0];

                        Stiff.physical_properties.Add(new ValueTuple<int, Sections.PhysicalProperties>(1, section_matrix.physical_properties));
                    }
                    else if (section is SurfaceSection_rigid section_rigid)
                    {
                        is_rigid = true;
                        int section_Id = section_rigid.id;
                        // Fixed constants are assigned here. The off-diagonal DB and DS fields and
                        // all z fields are not set, and no physical properties are added.
                        Stiff.DB11 = (double)10E+9;       //D11
                        Stiff.DB22 = (double)10E+9;       //D22
                        Stiff.DB33 = (double)5E+9;        //D33
                        Stiff.DB44 = (double)5E+10;        //D44
                        Stiff.DB55 = (double)5E+10;        //D55
                        Stiff.DS11 = (double)100E+9;      //D11
                        Stiff.DS22 = (double)100E+9;      //D22
                        Stiff.DS33 = (double)5E+10;       //D33  
                        Stiff.H = 0;                      //H
                        Stiff.AlfaT = therm_coefs[0];
                    }
                    else if (section is SurfaceSection_uniform section_uniform)
                    {
                        int section_Id = section_uniform.id;
                        Stiff.AlfaT = therm_coefs[0];
                        // mat is null here unless the material is one of the orthotropic types in
                        // the first material test.
                        Stiff.CalcStiffness2D(section_uniform.thickness, mi, E, d, mat, elem_id, model);
                        Stiff.physical_properties.Add(new ValueTuple<int, Sections.PhysicalProperties>(1, section_uniform.physical_properties));
                    }
                    else if (section is SurfaceSection_variable section_variable)
                    {
                        int section_Id = section_variable.id;
                        Stiff.AlfaT = therm_coefs[0];
                        // Only the first entry of the thickness array is used.
                        Stiff.CalcStiffness2D(section_variable.thickness[0], mi, E, d, mat, elem_id, model);
                        Stiff.physical_properties.Add(new ValueTuple<int, Sections.PhysicalProperties>(1, section_variable.physical_properties));
                    }
                    else
                    {
                        throw new Exception("Unknown surface section \"" + section.GetType().ToString() + "\".");
                    }

                    // NCSS_s is set for every section type, while NCSS is set only in the FemPnLin
                    // block.
                    Stiff.NCSS_s = section.id;
                    // RO and C come from density and heat capacity only when those are set.
                    // Kxx_heat, Kyy_heat and alfa1_heat are set only when
                    // TryGetThermalConductivity succeeds; convCoeff, alfa2 and ambTemp are not
                    // stored.
                    if (material != null & thermal_analysis)
                    {
                        if (material.density != null)
                            Stiff.RO = (double)material.density;
                        
                        if (material.heat_capacity != null)
                            Stiff.C = (double)material.heat_capacity;

                        if (material.TryGetThermalConductivity(out double Kxx, out double Kyy, out double? convCoeff, out double alfa1, out double alfa2, out double ambTemp))
                        {
                            Stiff.Kxx_heat = Kxx;
                            Stiff.Kyy_heat = Kyy;
                            Stiff.alfa1_heat = alfa1;
                        }
                    }

                    // This block runs after the thermal one, so when both flags are set, C ends
                    // with the moisture capacity whenever that is set.
                    if (material != null & fluid_analysis)
                    {
                        if (material.density != null)
                            Stiff.RO = (double)material.density;

                        if (material.moisture_capacity != null)
                            Stiff.C = (double)material.moisture_capacity;

                        if (material.TryGetPermeabilityCoefficient(out double Kxx, out double Kyy, out double? convCoeff, out double alfa1, out double alfa2, out double ambTemp))
                        {
                            Stiff.Kxx_fluid = Kxx;
                            Stiff.Kyy_fluid = Kyy;
                            Stiff.alfa1_fluid = alfa1;
                        }
                    }

                    if (material != null & diffusion_analysis)
                    {
                        if (material.diffusion_coefficient != null)
                            Stiff.diffusion_coefficient = (double)material.diffusion_coefficient;
                    }

                    // This runs after all section branches and transport data. The second argument
                    // is true for every section except laminates, and Stiff.H and list_drying come
                    // from whichever branch ran.
                    if (modificator != null && Stiff != null)
                        Stiff.Modify(modificator, (section is not SurfaceSection_laminated), section, sections, materials, time_dependent, curingTime, relativeHumidity, Stiff.H, list_drying);

                    // nastaveni elementu FemPNLin
                    if (material != null && !is_rigid &&
                        !(material is Material_orthotropic_linear_elastic_surface_stiffness_matrix) &&
                        !(material is Material_orthotropic_linear_elastic_solid_stiffness_matrix) &&
                        !(material is Material_orthotropic_linear_elastic_stiffness_matrix_layer) &&
                        !(material is Material_isotropic_linear_elastic_stiffness_matrix) &&
                        !(material is Material_orthotropic_membrane_nonlinear_elastic_surface))
                    {
                        // NONSTIFF 8 set here is replaced by 7 whenever the next condition also
                        // holds.
                        if (material.XFemDiscontinuity)
                        {
                            Stiff.NCSS = section.id;
                            Stiff.NONSTIFF = 8;
                        }

                        // Any one condition is enough. !is_lam is true only for laminates with at
                        // least one layer whose material is for FemPnLin.
                        if (material.IsMaterialForFempnlin() | phase_section || !is_lam || section.IsFemPnLinSection(materials, time_dependent))
                        {
                            Stiff.NCSS = section.id;
                            Stiff.NONSTIFF = 7;
                        }
                    }

                    // A nonzero nonlinearity overrides any NONSTIFF chosen above with the absolute
                    // value of its enum value; for example, -3 gives 3.
                    if (nonlinearity != 0)
                        Stiff.NONSTIFF = Math.Abs((int)nonlinearity);
                    return Stiff;



                }


                //constructor
                public Stiffness(model_type model_type, byte[] array, int start_index)
                {

                    // Reads one record at start_index in the layout for model_type. start_index is
                    // a value parameter, so the caller's offset does not move: records take 168
                    // bytes for PLATE, 152 for WALL_XY, 272 for SHELL and WARPING, and 128 for
                    // MEMBRANE. BitConverter uses the machine's byte order and throws when the
                    // buffer is too short.
                    switch (model_type)
                    {
                        case VelkaData.model_type.PLATE:
                            // Every layout starts with four 4-byte ints (NONSTIFF, NCSS and two
                            // reserve slots) followed by H. Fields absent from a layout are not
                            // set by this constructor.
                            NONSTIFF = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            NCSS = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            // Both reserve reads land in the same field, so only the second value
                            // is kept; the reads advance the offset past both slots.
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            H = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB11 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB22 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB33 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB44 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB55 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB13 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB23 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB45 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Alfa12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            E = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Mi = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            G = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            AlfaT = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            T = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            // The three reserve doubles end the PLATE record, and only the last
                            // one is kept.
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            break;

                        // This layout has the DS block instead of DB, and wall_sigma_1 and
                        // wall_sigma_2 before two reserve doubles.
                        case VelkaData.model_type.WALL_XY:
                            NONSTIFF = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            NCSS = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            H = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS11 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS22 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS33 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS13 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS23 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Alfa12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            E = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Mi = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            G = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            AlfaT = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            T = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            wall_sigma_1 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            wall_sigma_2 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            break;


                        // SHELL and WARPING share the full layout: the DB, DS and z blocks, then
                        // the six common scalars and four reserve doubles.
                        case VelkaData.model_type.SHELL:
                        case VelkaData.model_type.WARPING:
                            NONSTIFF = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            NCSS = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            H = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB11 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB22 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB33 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB44 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB55 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB13 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB23 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DB45 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS11 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS22 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS33 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS13 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS23 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            z11 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            z22 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            z33 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            z12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            z13 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            z23 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Alfa12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            E = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Mi = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            G = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            AlfaT = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            T = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            break;

                        // This layout matches WALL_XY up to T, then has one reserve double and no
                        // wall stresses.
                        case VelkaData.model_type.MEMBRANE:
                            NONSTIFF = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            NCSS = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            reserve_int = (int)System.BitConverter.ToInt32(array, start_index);
                            start_index += 4;
                            H = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS11 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS22 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS33 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS13 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            DS23 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Alfa12 = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            E = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            Mi = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            G = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            AlfaT = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            T = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            reserve_double = (double)System.BitConverter.ToDouble(array, start_index);
                            start_index += 8;
                            break;


                        default:
                            // An unknown model type throws before NCSS_s is set.
                            throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                    }
                    // NCSS_s is copied from the NCSS just read, matching the NCSS_s that
                    // GetStiffness sets from the section id.
                    NCSS_s = NCSS;
                }
            }
        }
    }
}
