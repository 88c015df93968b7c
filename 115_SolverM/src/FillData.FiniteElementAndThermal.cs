/*
 * Rewrites the element property tables of a FilPXDS through two methods: FiniteElementData moves
 * listed 1D, 2D and 3D elements onto new or matching stiffness and eccentricity entries, and
 * ThermalData builds heat, fluid and diffusion property tables from the stiffness each meshed
 * element already points to. Every table is a dictionary from a value to an id, paired with a map
 * from element id to that id; a value already present reuses its id and a new one gets Count + 1,
 * so equal properties share one entry. ThermalData reads the stiffness maps, so they must be
 * filled before it runs. It fills its element maps with Add, which throws when an element already
 * has an entry. Both methods skip elements that have no stiffness entry.
 */
using SolverM;
using SolverMi;
using SolverMc;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System;
using System.Numerics;

using static SolverM.VelkaData;

using Path = System.IO.Path;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class FillData
        {
            /// <summary>
            /// Applies per-element overrides from finiteElementData onto the tables in pxds_read:
            /// stiffness entries for 1D, 2D and 3D elements and eccentricities for 1D and 2D. Each
            /// element's type id is repointed to a deduplicated table entry. Does nothing when
            /// finiteElementData is null.
            /// </summary>
            public static void FiniteElementData(VelkaData.FiniteElementData finiteElementData, 
                FilPXDS pxds_read,
                FileTR fileTR,
                VelkaData.Mesh mesh,
                VelkaData.Materials mats,
                VelkaData.Sections sections,
                ElementsSpecialChar ET,
                VelkaData.Surfaces surfaces,
                FilPXDS filePXDS,
                VelkaData.TimeDependent time_dependent,
                bool thermal_analysis,
                bool fluid_analysis,
                bool diffusion_analysis,
                VelkaData.model_type model,
                InputBinaryFile.BinaryFile.EntitiesRheologicalTime ert,
                VelkaData.StructureModification modification,
                double? relativeHumidity,
                ref Dictionary<(int, int?), int> list_material_viscosity_id,
                FileCSB fileCSB
                )
            {
              // The 1D, 2D and 3D blocks below run in that order and each touches only its own
              // tables in pxds_read. The one exception is fileTR.modified_1d, which the 1D
              // eccentricity step sets.
              if (finiteElementData != null)
                {

                    // This is the structure-wide curing time, or null when modification is null.
                    // It is read only in the 2D section branch, as the fallback when an element
                    // has no curing time of its own.
                    long? curingTime = modification?.curingTime;

                    // Each entry lists the elements that receive one override. An empty elementIds
                    // list makes the entry a no-op.
                    for (int aa = 0; aa < finiteElementData.finite_element_data_1d_center.Count; aa++)
                    {

                        // The entry gives the override kind, the section id used by the section
                        // case, and the optional end eccentricities ex_zac and ex_kon used after
                        // the switch.
                        var member = finiteElementData.finite_element_data_1d_center[aa];

                        // Elements are handled one at a time and independently. An id listed
                        // twice, or in two entries, goes through the body twice, and its second
                        // eccentricity step merges with the result of the first.
                        for (int bb = 0; bb < member.elementIds.Count; bb++)
                        {

                            int element_id = member.elementIds[bb];

                            // The out value is the element's current table id. It also seeds id
                            // below, so every path that assigns no new entry leaves the element
                            // where it was.
                            int stiffness_type;
                            // Only elements that already have a stiffness entry are overridden;
                            // the existing entry supplies member type, nonlinearity and
                            // coefficients for the new one.
                            if (pxds_read.element_1D.stiffness_type_id.TryGetValue(element_id, out stiffness_type) == false)
                            {
                                continue;
                            }

                            // This fetches the element's current stiffness from the table by its
                            // id. The matrix and section branches both copy member type,
                            // nonlinearity and coefficients from this object.
                            FilPXDS.Elements_1D.Stiffness stiffnes = FilPXDS.Elements_1D.GetStiffnesByValue(pxds_read.element_1D.stiffness, stiffness_type);

                            // Elements marked as initial hinges keep their current stiffness and
                            // receive no eccentricity from this block either, since the loop moves
                            // on before the eccentricity step.
                            if(stiffnes.member_type == (int)FilPXDS.Elements_1D.Stiffness.e_member_typ.initial_hinge)
                            {
                                continue;
                            }

                            // id starts as the element's current type. Only a branch that builds a
                            // new stiffness moves the element to another entry.
                            int id = stiffness_type;
                            // The entry is cast to the 1D center type to read its override kind.
                            // The default case shows that only matrix and section are accepted.
                            switch (((VelkaData.FiniteElementData.FiniteElementData1dCenter)member).type)
                            {
                                // In the matrix case the new stiffness is built from the existing
                                // one plus the entry's own values, with no section or material
                                // lookup.
                                case VelkaData.FiniteElementData.FiniteElementData1dCenter.e_type.matrix:
                                    FilPXDS.Elements_1D.Stiffness stiffness_value_matrix = new FilPXDS.Elements_1D.Stiffness(stiffnes, member);
                                    // The dictionary maps a stiffness value to its id, so
                                    // identical overrides on many elements share one entry instead
                                    // of growing the table per element.
                                    if (pxds_read.element_1D.stiffness.TryGetValue(stiffness_value_matrix, out id) == false)
                                    {
                                        // New table ids are Count + 1, so ids run 1, 2, 3... in
                                        // insertion order as long as entries are only ever added
                                        // here. Example: a table holding 4 distinct stiffnesses
                                        // gives the next new one id 5. Removing entries elsewhere
                                        // would let this produce a duplicate id.
                                        id = pxds_read.element_1D.stiffness.Count + 1;
                                        pxds_read.element_1D.stiffness.Add(stiffness_value_matrix, id);
                                    }
                                    break;
                                // In the section case the stiffness is rebuilt from a named member
                                // section together with the material that section refers to.
                                case VelkaData.FiniteElementData.FiniteElementData1dCenter.e_type.section:
                                    VelkaData.MemberSection section;
                                    // If the section id is not found, nothing is added and id
                                    // keeps the current type.
                                    if (sections.TryGetMemberSection(member.section, out section))
                                    {
                                        // The material comes from the section's own reference into
                                        // mats, so two sections sharing a material give the same
                                        // object here.
                                        VelkaData.Material material = VelkaData.Material.TakeMaterial(section, mats);

                                        VelkaData.Material material_water = null;
                                        // The check compares exact types, so a class derived from
                                        // Material_thermal fails it and takes the pass-through
                                        // branch. A null material also takes the else branch and
                                        // is passed on as null.
                                        if (material != null && material.GetType() == typeof(VelkaData.Material_thermal))
                                        {
                                            // For thermal materials a second material is looked up
                                            // for this element using ET.member_temperature_water;
                                            // any other material is passed through unchanged.
                                            material_water = VelkaData.Material.TakeMaterial(1, element_id, material, mats, ref ET, ET.member_temperature_water);
                                        }
                                        else
                                        {
                                            material_water = material;
                                        }

                                        // The return value is discarded here, unlike the 2D branch
                                        // where it becomes the curing time passed on.
                                        modification?.GetCuringTime(VelkaData.StructureModification.e_curingTimeTyp.elem, element_id, 1, null, mesh);
                                        // Member type, nonlinearity, Coef1, Coef2 and Reduct come
                                        // from the existing stiffness, so only the section and
                                        // material values differ from the old entry. element_id is
                                        // passed in two positions. list_material_viscosity_id goes
                                        // by ref, so the constructor can extend the caller's map.
                                        FilPXDS.Elements_1D.Stiffness stiffness_value_section = new FilPXDS.Elements_1D.Stiffness(
                                            mats, 
                                            sections, 
                                            material_water,
                                            stiffnes.member_type, 
                                            stiffnes.physical_nonlinearity, 
                                            0, 
                                            section,
                                            1,
                                            stiffnes.Coef1,
                                            stiffnes.Coef2,
                                            stiffnes.Reduct,
                                            thermal_analysis,
                                            fluid_analysis,
                                            diffusion_analysis,
                                            ert,
                                            element_id,
                                            element_id,
                                            time_dependent,
                                            relativeHumidity,
                                            null,
                                            null,
                                            -1,
                                            ref list_material_viscosity_id,
                                            fileCSB,
                                            mesh,
                                            null);
                                        // Same value-to-id deduplication as in the matrix case.
                                        // Elements given the same section and material end up on
                                        // one shared entry.
                                        if (pxds_read.element_1D.stiffness.TryGetValue(stiffness_value_section, out id) == false)
                                        {
                                            id = pxds_read.element_1D.stiffness.Count + 1;
                                            pxds_read.element_1D.stiffness.Add(stiffness_value_section, id);
                                        }
                                    }
                                    break;
                                // Any other kind throws and ends the whole call. Elements
                                // processed before the throw keep their changed table ids.
                                default:
                                    throw new Exception("unknow type: " + ((VelkaData.FiniteElementData.FiniteElementData1dCenter)member).type.GetType().ToString() + " !!");
                            }

                            // Written unconditionally after the switch. When the section lookup
                            // fails in the section case, id keeps the element's current stiffness
                            // type, so the element stays on its existing table entry.
                            pxds_read.element_1D.stiffness_type_id[element_id] = id;

                            // This step runs after either kind, including a section case whose
                            // lookup failed. With both ends null the element's eccentricity is
                            // left as it was.
                            if (member.ex_zac != null || member.ex_kon != null)
                            { 
                                // Flags that the 1D transformation data has changed so it is
                                // written out again.
                                fileTR.modified_1d = true;

                                // The eccentricity vectors are transformed with the element's
                                // transformation matrix taken without eccentricity, so an
                                // eccentricity already on the element does not feed into its own
                                // transform. Either end may be null and stays null.
                                double[] matrixOf1dElementWithoutEcc = fileTR.GetTrMatrixOf1dElementWithoutEcc(element_id);

                                // Each given end is rotated into the element's frame on its own. A
                                // null end stays null inside the new eccentricity.
                                FilPXDS.Elements_1D.Eccentricity eccentricity = new FilPXDS.Elements_1D.Eccentricity(
                                    member.ex_zac != null ? Functions.MatrixXVector(matrixOf1dElementWithoutEcc, member.ex_zac) : null,
                                    member.ex_kon != null ? Functions.MatrixXVector(matrixOf1dElementWithoutEcc, member.ex_kon) : null);
                                // idE is first used to find the element's current eccentricity id,
                                // then reused for the id of the final value.
                                int idE;
                                if (pxds_read.element_1D.eccentricity_type_id.TryGetValue(element_id, out idE))
                                {
                                    // An existing eccentricity for this element is merged into the
                                    // new one before lookup, so repeated overrides accumulate
                                    // rather than replace. The reverse lookup by id takes the last
                                    // entry with that value; ids are unique because each new entry
                                    // gets Count + 1, so at most one entry matches.
                                    eccentricity.Add(pxds_read.element_1D.eccentricity.Where(x => x.Value == idE).Last().Key);
                                }
                                // The merged value is looked up by content. Two elements whose
                                // merged eccentricities are equal therefore share one id, even
                                // when their inputs differed.
                                if (pxds_read.element_1D.eccentricity.TryGetValue(eccentricity, out idE) == false)
                                {
                                    idE = pxds_read.element_1D.eccentricity.Count + 1;
                                    pxds_read.element_1D.eccentricity.Add(eccentricity, idE);
                                }
                                // An element that had no eccentricity before gets a new mapping;
                                // otherwise its mapping is replaced.
                                if (pxds_read.element_1D.eccentricity_type_id.ContainsKey(element_id))
                                    pxds_read.element_1D.eccentricity_type_id[element_id] = idE;
                                else
                                    pxds_read.element_1D.eccentricity_type_id.Add(element_id, idE);
                            }
                        }
                    }


                    // Unlike the 1D loop, the override kind is switched once per entry, and each
                    // case has its own element loop.
                    for (int aa = 0; aa < finiteElementData.finite_element_data_2d_center.Count; aa++)
                    {

                        var member = finiteElementData.finite_element_data_2d_center[aa];

                        // The switch sits outside the element loop, so an unknown kind throws even
                        // for an entry with an empty element list.
                        switch (member.type)
                        {
                            case VelkaData.FiniteElementData.FiniteElementData2dCenter.e_type.matrix:

                                // Each listed element is handled on its own. A repeated id is
                                // processed again and merges its eccentricity a second time.
                                for (int bb = 0; bb < member.elementIds.Count; bb++)
                                {
                                    int element_id = member.elementIds[bb];
                                    {
                                        int stiffness_type_id;
                                        // An element without a stiffness entry is skipped without
                                        // error and receives neither a stiffness nor an
                                        // eccentricity override.
                                        if (pxds_read.element_2D.stiffness_type_id.TryGetValue(element_id, out stiffness_type_id))
                                        {
                                            // This is the element's current stiffness. Its
                                            // NONSTIFF decides whether the override applies, and
                                            // the copy below is built from it.
                                            FilPXDS.Elements_2D.Stiffness stiffnes = FilPXDS.Elements_2D.GetStiffnesByValue(pxds_read.element_2D.stiffness, stiffness_type_id);

                                            // Reinforced shells keep their current stiffness and
                                            // get no eccentricity from a matrix override.
                                            if (stiffnes.NONSTIFF == FilPXDS.Elements_2D.e_NONSTIFF.reinforced) continue;
                                            // The new stiffness combines the existing one with the
                                            // entry's matrix values. Its third argument is the
                                            // fixed value true.
                                            FilPXDS.Elements_2D.Stiffness stiffness_value = new FilPXDS.Elements_2D.Stiffness(stiffnes, member, true);
                                            int id;
                                            if (pxds_read.element_2D.stiffness.TryGetValue(stiffness_value, out id) == false)
                                            {
                                                id = pxds_read.element_2D.stiffness.Count + 1;
                                                pxds_read.element_2D.stiffness.Add(stiffness_value, id);
                                            }
                                            // Indexer assignment is enough here because
                                            // TryGetValue above has already proved the key exists.
                                            pxds_read.element_2D.stiffness_type_id[element_id] = id;
                                            // NaN marks "no eccentricity given"; a real value,
                                            // including 0, creates an eccentricity along the local
                                            // z axis as the vector (0, 0, ex_z), transformed by
                                            // the element's matrix.
                                            if (!Double.IsNaN(member.ex_z))
                                            {
                                                double[] coeffs = new double[] { 0.0, 0.0, member.ex_z };
                                                // Unlike the 1D branch, the 2D branch uses
                                                // GetTrMatrixOf2dElement and sets no modified flag
                                                // on fileTR.
                                                FilPXDS.Elements_2D.Eccentricity eccentricity = new FilPXDS.Elements_2D.Eccentricity(Functions.MatrixXVector(fileTR.GetTrMatrixOf2dElement(element_id), coeffs));
                                                int idE;
                                                if (pxds_read.element_2D.eccentricity_type_id.TryGetValue(element_id, out idE))
                                                {
                                                    // The element's current eccentricity is looked up by
                                                    // its id and merged into the new vector, as in the
                                                    // 1D branch.
                                                    eccentricity.Add(pxds_read.element_2D.eccentricity.Where(x => x.Value == idE).Last().Key);
                                                }

                                                // Deduplication by value, so shells with the same
                                                // merged offset share one eccentricity id.
                                                if (pxds_read.element_2D.eccentricity.TryGetValue(eccentricity, out idE) == false)
                                                {
                                                    idE = pxds_read.element_2D.eccentricity.Count + 1;
                                                    pxds_read.element_2D.eccentricity.Add(eccentricity, idE);
                                                }

                                                // The element's mapping is added or replaced to
                                                // point at the merged eccentricity.
                                                if (pxds_read.element_2D.eccentricity_type_id.ContainsKey(element_id))
                                                    pxds_read.element_2D.eccentricity_type_id[element_id] = idE;
                                                else
                                                    pxds_read.element_2D.eccentricity_type_id.Add(element_id, idE);
                                            }
                                        }
                                    }
                                }
                                break;
                            // The section case has no reinforced check. Reinforced shells listed
                            // here are rebuilt with their reinforced nonlinearity passed on to
                            // stiffness_2d_elements.
                            case VelkaData.FiniteElementData.FiniteElementData2dCenter.e_type.section:

                                for (int bb = 0; bb < member.elementIds.Count; bb++)
                                {
                                    int element_id = member.elementIds[bb];

                                    // The element's 2D macro is looked up before the stiffness
                                    // check, so this runs even for elements skipped below. The
                                    // macro is then passed on to stiffness_2d_elements.
                                    int macro = mesh.GetMacro2dByElement(element_id);

                                    int stiffness_type;
                                    if (pxds_read.element_2D.stiffness_type_id.TryGetValue(element_id, out stiffness_type))
                                    {
                                        // Only NONSTIFF is taken from the existing stiffness, cast
                                        // to the surface nonlinearity enum. All other values come
                                        // from the section.
                                        FilPXDS.Elements_2D.Stiffness stiffness = FilPXDS.Elements_2D.GetStiffnesByValue(pxds_read.element_2D.stiffness, stiffness_type);

                                        // The initial 0 never reaches the map, because TryGetValue
                                        // or the new-id branch always overwrites it.
                                        int id = 0;
                                        
                                        // null means no curing time is passed, which is also the
                                        // result for entries from a finite-element data block.
                                        long? time = null;
                                        // Curing time and relative humidity come from the
                                        // structure modification only when the data did not come
                                        // from a finite-element data block; otherwise both are
                                        // passed as null. When the element has no own curing time,
                                        // the value falls back to curingTime.
                                        if (member.fromFiniteElementDataBlock == false)
                                         time = modification?.GetCuringTime(VelkaData.StructureModification.e_curingTimeTyp.elem, element_id, 2, null, mesh) ?? curingTime;

                                        // Relative humidity follows the same rule as the curing
                                        // time: it is passed on only for entries that did not come
                                        // from a finite-element data block.
                                        double? rh = member.fromFiniteElementDataBlock == false ? relativeHumidity : null;

                                        // The section is rebuilt with the existing stiffness's
                                        // nonlinearity, and only the first stiffness returned is
                                        // used for the table.
                                        List<FilPXDS.Elements_2D.Stiffness> stiffness_2d_elem = stiffness_2d_elements(
                                            filePXDS.element_2D,
                                            fileTR,
                                            mesh,
                                            mats,
                                            sections,
                                            ET,
                                            sections.GetSurfaceSectionById(member.section),
                                            macro,
                                            (VelkaData.Surface_standard.e_nonlinearity)stiffness.NONSTIFF,
                                            surfaces.number_of_integration_points,
                                            (int)surfaces.quadrature_type.GetHashCode(),
                                            element_id,
                                            element_id,
                                            time_dependent,
                                            thermal_analysis,
                                            fluid_analysis,
                                            diffusion_analysis,
                                            model,
                                            out _,
                                            time,
                                            rh);

                                        // First throws if stiffness_2d_elements returns an empty
                                        // list. Any further stiffnesses in the list are not
                                        // stored.
                                        if (pxds_read.element_2D.stiffness.TryGetValue(stiffness_2d_elem.First(), out id) == false)
                                        {
                                            id = pxds_read.element_2D.stiffness.Count + 1;
                                            pxds_read.element_2D.stiffness.Add(stiffness_2d_elem.First(), id);
                                        }
                                        // The element now points at the rebuilt section stiffness,
                                        // whether that entry is new or shared.
                                        pxds_read.element_2D.stiffness_type_id[element_id] = id;
                                        // The eccentricity step is the same as in the matrix case.
                                        // A NaN ex_z leaves the element's eccentricity as it was.
                                        if (!Double.IsNaN(member.ex_z))
                                        {
                                            double[] coeffs = new double[] { 0.0, 0.0, member.ex_z };
                                            FilPXDS.Elements_2D.Eccentricity eccentricity = new FilPXDS.Elements_2D.Eccentricity(Functions.MatrixXVector(fileTR.GetTrMatrixOf2dElement(element_id), coeffs));
                                            int idE;
                                            if (pxds_read.element_2D.eccentricity_type_id.TryGetValue(element_id, out idE))
                                            {
                                                // An eccentricity already on the element is merged
                                                // in, so offsets from repeated entries accumulate
                                                // here too.
                                                eccentricity.Add(pxds_read.element_2D.eccentricity.Where(x => x.Value == idE).Last().Key);
                                            }

                                            // Equal merged values share one id, and a new value
                                            // gets Count + 1.
                                            if (pxds_read.element_2D.eccentricity.TryGetValue(eccentricity, out idE) == false)
                                            {
                                                idE = pxds_read.element_2D.eccentricity.Count + 1;
                                                pxds_read.element_2D.eccentricity.Add(eccentricity, idE);
                                            }

                                            // The element is added or repointed to the merged
                                            // eccentricity's id.
                                            if (pxds_read.element_2D.eccentricity_type_id.ContainsKey(element_id))
                                                pxds_read.element_2D.eccentricity_type_id[element_id] = idE;
                                            else
                                                pxds_read.element_2D.eccentricity_type_id.Add(element_id, idE);
                                        }
                                    }
                                }
                                
                                break;
                            default:
                                // The message reads the kind from the list entry, which is the
                                // same object as member.
                                throw new Exception("unknow type: " + finiteElementData.finite_element_data_2d_center[aa].type.GetType().ToString() + " !!");
                        }
                    }

                    // 3D entries have no kind switch, no section rebuild and no eccentricity.
                    // Every entry is applied as a copy of the element's stiffness with the entry's
                    // values.
                    for (int aa = 0; aa < finiteElementData.finite_element_data_3d_center.Count; aa++)
                    {

                        var member = finiteElementData.finite_element_data_3d_center[aa];

                        for (int bb = 0; bb < member.elementIds.Count; bb++)
                        {
                            int element_id = member.elementIds[bb];

                            int stiffness_type_id;
                            // Solids without a stiffness entry are skipped silently.
                            if (pxds_read.element_3D.stiffness_type_id.TryGetValue(element_id, out stiffness_type_id))
                            {
                                // The current stiffness supplies NONSTIFF for the reinforced check
                                // and the base values for the copy below.
                                FilPXDS.Elements_3D.Stiffness stiffnes = FilPXDS.Elements_3D.GetStiffnesByValue(pxds_read.element_3D.stiffness, stiffness_type_id);

                                // Reinforced solids are skipped, matching the 2D matrix case; here
                                // the enum is compared through its hash code, which equals its
                                // underlying integer value.
                                if (stiffnes.NONSTIFF.GetHashCode() == (int)VelkaData.Solid_standard.e_nonlinearity.reinforced) continue;
                                // The new stiffness is the existing one with the entry's values
                                // applied.
                                FilPXDS.Elements_3D.Stiffness stiffness_value = new FilPXDS.Elements_3D.Stiffness(stiffnes, member);
                                int id;
                                // Identical overrides on many solids collapse into one table
                                // entry, and a new one gets Count + 1.
                                if (pxds_read.element_3D.stiffness.TryGetValue(stiffness_value, out id) == false)
                                {
                                    id = pxds_read.element_3D.stiffness.Count + 1;
                                    pxds_read.element_3D.stiffness.Add(stiffness_value, id);
                                }
                                // The solid is repointed to the new or shared entry.
                                pxds_read.element_3D.stiffness_type_id[element_id] = id;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Thermal data
            /// </summary>
            public static void ThermalData(VelkaData.Mesh mesh,
                                           VelkaData.Materials mats,
                                           ElementsSpecialChar ET,
                                           VelkaData VD,
                                           FilPXDS filePXDS,
                                           bool thermal_analysis,
                                           bool fluid_analysis,
                                           bool diffusion_analysis
                                           )
            {

                // Three independent blocks follow, heat, fluid and diffusion, each gated by its
                // own flag. Any mix of the three can run in one call, and each fills only its own
                // tables in filePXDS.thermal.
                if (thermal_analysis)
                {

                    // Members are visited in the order of VD.members. A member is matched to its
                    // mesh macro by id, and a member with no 1D macro is skipped.
                    for (int aa = 0; aa < VD.members.member.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro1d st;
                        // A member that was not meshed into 1D elements contributes no thermal
                        // data.
                        if (mesh.mto.macro1d.TryGetValue(VD.members.member[aa].id, out st) == false) continue;

                        // The range is inclusive: firstElem 10 and lastElem 14 visit 5 elements,
                        // 10 through 14.
                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            // Element ids within one macro are consecutive. Example: firstElem 10
                            // gives ids 10, 11, 12 and so on.
                            int element1d_id = st.firstElem + bb;

                            int stiffness_type;
                            // An element without a stiffness entry gets no heat id, so it has no
                            // row in thermal_type_id_1.
                            if (filePXDS.element_1D.stiffness_type_id.TryGetValue(element1d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            // The heat values are read from the stiffness the element points to,
                            // so a stiffness changed earlier in pxds tables is what is used here.
                            FilPXDS.Elements_1D.Stiffness stiffness = FilPXDS.Elements_1D.GetStiffnesByValue(filePXDS.element_1D.stiffness, stiffness_type);

                            // The initial 0 is always replaced by TryGetValue or by a new id.
                            int heat_id_1 = 0;
                            // 1D elements use the single Kxx value for all three conductivity
                            // slots and pass the cross-section area A; the remaining slots are
                            // zero.
                            FilPXDS.Multiphysics.Data heat_data_1 = new FilPXDS.Multiphysics.Data(stiffness.nonlinear_section_number, stiffness.Kxx_heat, stiffness.Kxx_heat, stiffness.Kxx_heat, 0, 0, 0, 0, 0, 0, stiffness.A, 0);

                            // Elements with equal heat data share one id. Example: 100 elements on
                            // one stiffness all map to heat id 1 when the table starts empty.
                            if (filePXDS.thermal.heat_data_1.TryGetValue(heat_data_1, out heat_id_1) == false)
                            {
                                heat_id_1 = filePXDS.thermal.heat_data_1.Count + 1;
                                filePXDS.thermal.heat_data_1.Add(heat_data_1, heat_id_1);
                            }
                            // Add throws if the element already has an entry, so each element must
                            // appear under only one member and the map must start empty.
                            filePXDS.thermal.thermal_type_id_1.Add(element1d_id, heat_id_1);
                        }
                    }

                    // Surfaces are matched to 2D macros by id. A surface with no macro is skipped.
                    for (int aa = 0; aa < VD.surfaces.surface.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro2d st;
                        if (mesh.mto.macro2d.TryGetValue(VD.surfaces.surface[aa].id, out st) == false) continue;

                        // The range is inclusive as for members. A macro whose lastElem is below
                        // firstElem gives a count of zero or less, and no element is visited.
                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element2d_id = st.firstElem + bb;

                            int stiffness_type;
                            // A 2D element with no stiffness entry gets no heat id.
                            if (filePXDS.element_2D.stiffness_type_id.TryGetValue(element2d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_2D.Stiffness stiffness = FilPXDS.Elements_2D.GetStiffnesByValue(filePXDS.element_2D.stiffness, stiffness_type);

                            int heat_id_2 = 0;
                            // Shells carry thickness H, C and RO in addition to in-plane
                            // conductivities; the third conductivity is zero.
                            FilPXDS.Multiphysics.Data heat_data_2 = new FilPXDS.Multiphysics.Data(stiffness.NCSS, stiffness.Kxx_heat, stiffness.Kyy_heat, 0, stiffness.alfa1_heat, 0, 0, stiffness.H, stiffness.C, stiffness.RO, 0, 0);

                            // Heat data of shells is deduplicated in its own table, so ids are
                            // counted separately from the 1D and 3D tables.
                            if (filePXDS.thermal.heat_data_2.TryGetValue(heat_data_2, out heat_id_2) == false)
                            {
                                heat_id_2 = filePXDS.thermal.heat_data_2.Count + 1;
                                filePXDS.thermal.heat_data_2.Add(heat_data_2, heat_id_2);
                            }
                            // Add throws if a surface macro repeats an element already mapped, for
                            // example when two macros overlap.
                            filePXDS.thermal.thermal_type_id_2.Add(element2d_id, heat_id_2);
                        }
                    }

                    // Solids are matched to 3D macros by id. A solid with no macro is skipped.
                    for (int aa = 0; aa < VD.solids.solid.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro3d st;
                        if (mesh.mto.macro3d.TryGetValue(VD.solids.solid[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element3d_id = st.firstElem + bb;

                            int stiffness_type;
                            // A 3D element with no stiffness entry gets no heat id.
                            if (filePXDS.element_3D.stiffness_type_id.TryGetValue(element3d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_3D.Stiffness stiffness = FilPXDS.Elements_3D.GetStiffnesByValue(filePXDS.element_3D.stiffness, stiffness_type);

                            int heat_id_3 = 0;
                            // Solids pass three conductivities and three alfa values and leave the
                            // five trailing slots zero; shells use the slots for H, C and RO
                            // instead.
                            FilPXDS.Multiphysics.Data heat_data_3 = new FilPXDS.Multiphysics.Data(stiffness.NCSS, stiffness.Kxx_heat, stiffness.Kyy_heat, stiffness.Kzz_heat, stiffness.alfa1_heat, stiffness.alfa2_heat, stiffness.alfa3_heat, 0, 0, 0, 0, 0);

                            // 3D heat data gets its own id sequence starting at Count + 1 of its
                            // table.
                            if (filePXDS.thermal.heat_data_3.TryGetValue(heat_data_3, out heat_id_3) == false)
                            {
                                heat_id_3 = filePXDS.thermal.heat_data_3.Count + 1;
                                filePXDS.thermal.heat_data_3.Add(heat_data_3, heat_id_3);
                            }
                            // As in the other maps, an element already mapped makes Add throw.
                            filePXDS.thermal.thermal_type_id_3.Add(element3d_id, heat_id_3);
                        }
                    }
                }

                // The fluid block mirrors the heat block with the fluid coefficients of each
                // stiffness and writes to the fluid tables.
                if (fluid_analysis)
                {

                    for (int aa = 0; aa < VD.members.member.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro1d st;
                        // A member without a 1D macro is skipped, as in the heat block.
                        if (mesh.mto.macro1d.TryGetValue(VD.members.member[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element1d_id = st.firstElem + bb;

                            int stiffness_type;
                            // Only elements with a stiffness entry get a fluid id.
                            if (filePXDS.element_1D.stiffness_type_id.TryGetValue(element1d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_1D.Stiffness stiffness = FilPXDS.Elements_1D.GetStiffnesByValue(filePXDS.element_1D.stiffness, stiffness_type);

                            int fluid_id_1 = 0;
                            // Unlike 1D heat data, 1D fluid data leaves the area slot at 0.
                            // Kxx_fluid fills all three conductivity slots.
                            FilPXDS.Multiphysics.Data fluid_data_1 = new FilPXDS.Multiphysics.Data(stiffness.nonlinear_section_number, stiffness.Kxx_fluid, stiffness.Kxx_fluid, stiffness.Kxx_fluid, 0, 0, 0, 0, 0, 0, 0, 0);

                            // Equal fluid data share one id in the 1D fluid table.
                            if (filePXDS.thermal.fluid_data_1.TryGetValue(fluid_data_1, out fluid_id_1) == false)
                            {
                                fluid_id_1 = filePXDS.thermal.fluid_data_1.Count + 1;
                                filePXDS.thermal.fluid_data_1.Add(fluid_data_1, fluid_id_1);
                            }
                            // Add throws if the element already has a fluid id.
                            filePXDS.thermal.fluid_type_id_1.Add(element1d_id, fluid_id_1);
                        }
                    }

                    for (int aa = 0; aa < VD.surfaces.surface.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro2d st;
                        // A surface without a 2D macro is skipped.
                        if (mesh.mto.macro2d.TryGetValue(VD.surfaces.surface[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element2d_id = st.firstElem + bb;

                            int stiffness_type;
                            // Only shells with a stiffness entry get a fluid id.
                            if (filePXDS.element_2D.stiffness_type_id.TryGetValue(element2d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_2D.Stiffness stiffness = FilPXDS.Elements_2D.GetStiffnesByValue(filePXDS.element_2D.stiffness, stiffness_type);

                            int fluid_id_2 = 0;
                            // Shell fluid data keeps the same layout as shell heat data: two
                            // conductivities, one alfa, then H, C and RO.
                            FilPXDS.Multiphysics.Data fluid_data_2 = new FilPXDS.Multiphysics.Data(stiffness.NCSS, stiffness.Kxx_fluid, stiffness.Kyy_fluid, 0, stiffness.alfa1_fluid, 0, 0, stiffness.H, stiffness.C, stiffness.RO, 0, 0);

                            // 2D fluid ids are counted in their own table.
                            if (filePXDS.thermal.fluid_data_2.TryGetValue(fluid_data_2, out fluid_id_2) == false)
                            {
                                fluid_id_2 = filePXDS.thermal.fluid_data_2.Count + 1;
                                filePXDS.thermal.fluid_data_2.Add(fluid_data_2, fluid_id_2);
                            }
                            // A duplicate element throws here, as in the heat maps.
                            filePXDS.thermal.fluid_type_id_2.Add(element2d_id, fluid_id_2);
                        }
                    }

                    for (int aa = 0; aa < VD.solids.solid.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro3d st;
                        // A solid without a 3D macro is skipped.
                        if (mesh.mto.macro3d.TryGetValue(VD.solids.solid[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element3d_id = st.firstElem + bb;

                            int stiffness_type;
                            // Only solids with a stiffness entry get a fluid id.
                            if (filePXDS.element_3D.stiffness_type_id.TryGetValue(element3d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_3D.Stiffness stiffness = FilPXDS.Elements_3D.GetStiffnesByValue(filePXDS.element_3D.stiffness, stiffness_type);

                            int fluid_id_3 = 0;
                            // Solid fluid data has three fluid conductivities and three fluid alfa
                            // values, and the remaining slots are zero.
                            FilPXDS.Multiphysics.Data fluid_data_3 = new FilPXDS.Multiphysics.Data(stiffness.NCSS, stiffness.Kxx_fluid, stiffness.Kyy_fluid, stiffness.Kzz_fluid, stiffness.alfa1_fluid, stiffness.alfa2_fluid, stiffness.alfa3_fluid, 0, 0, 0, 0, 0);

                            // Equal 3D fluid data share one id.
                            if (filePXDS.thermal.fluid_data_3.TryGetValue(fluid_data_3, out fluid_id_3) == false)
                            {
                                fluid_id_3 = filePXDS.thermal.fluid_data_3.Count + 1;
                                filePXDS.thermal.fluid_data_3.Add(fluid_data_3, fluid_id_3);
                            }
                            // A duplicate element throws on Add.
                            filePXDS.thermal.fluid_type_id_3.Add(element3d_id, fluid_id_3);
                        }
                    }
                }

                // The diffusion block runs over members, surfaces and solids like the other two,
                // but every dimension reads only the section number and the diffusion coefficient.
                if (diffusion_analysis)
                {

                    for (int aa = 0; aa < VD.members.member.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro1d st;
                        // A member without a 1D macro is skipped.
                        if (mesh.mto.macro1d.TryGetValue(VD.members.member[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element1d_id = st.firstElem + bb;

                            int stiffness_type;
                            // Only elements with a stiffness entry get a diffusion id.
                            if (filePXDS.element_1D.stiffness_type_id.TryGetValue(element1d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_1D.Stiffness stiffness = FilPXDS.Elements_1D.GetStiffnesByValue(filePXDS.element_1D.stiffness, stiffness_type);

                            int diff_id_1 = 0;
                            // Diffusion uses one isotropic coefficient in all three slots for
                            // every dimension.
                            FilPXDS.Multiphysics.Data diff_data_1 = new FilPXDS.Multiphysics.Data(stiffness.nonlinear_section_number, stiffness.diffusion_coefficient, stiffness.diffusion_coefficient, stiffness.diffusion_coefficient, 0, 0, 0, 0, 0, 0, 0, 0);

                            // Elements with equal section number and coefficient share one 1D
                            // diffusion id.
                            if (filePXDS.thermal.diffusion_data_1.TryGetValue(diff_data_1, out diff_id_1) == false)
                            {
                                diff_id_1 = filePXDS.thermal.diffusion_data_1.Count + 1;
                                filePXDS.thermal.diffusion_data_1.Add(diff_data_1, diff_id_1);
                            }
                            // Add throws if the element already has a diffusion id.
                            filePXDS.thermal.diffusion_type_id_1.Add(element1d_id, diff_id_1);
                        }
                    }

                    for (int aa = 0; aa < VD.surfaces.surface.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro2d st;
                        // A surface without a 2D macro is skipped.
                        if (mesh.mto.macro2d.TryGetValue(VD.surfaces.surface[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element2d_id = st.firstElem + bb;

                            int stiffness_type;
                            if (filePXDS.element_2D.stiffness_type_id.TryGetValue(element2d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_2D.Stiffness stiffness = FilPXDS.Elements_2D.GetStiffnesByValue(filePXDS.element_2D.stiffness, stiffness_type);

                            int diff_id_2 = 0;
                            // Shells carry no thickness or density in diffusion data; the layout
                            // matches the 1D one with NCSS in place of the section number.
                            FilPXDS.Multiphysics.Data diff_data_2 = new FilPXDS.Multiphysics.Data(stiffness.NCSS, stiffness.diffusion_coefficient, stiffness.diffusion_coefficient, stiffness.diffusion_coefficient, 0, 0, 0, 0, 0, 0, 0, 0);

                            // 2D and 3D diffusion data can hold equal values, yet they live in
                            // separate tables, so their ids are numbered separately.
                            if (filePXDS.thermal.diffusion_data_2.TryGetValue(diff_data_2, out diff_id_2) == false)
                            {
                                diff_id_2 = filePXDS.thermal.diffusion_data_2.Count + 1;
                                filePXDS.thermal.diffusion_data_2.Add(diff_data_2, diff_id_2);
                            }
                            // A duplicate element throws on Add.
                            filePXDS.thermal.diffusion_type_id_2.Add(element2d_id, diff_id_2);
                        }
                    }

                    for (int aa = 0; aa < VD.solids.solid.Count; aa++)
                    {

                        VelkaData.Mesh.Mto.Macro3d st;
                        // A solid without a 3D macro is skipped.
                        if (mesh.mto.macro3d.TryGetValue(VD.solids.solid[aa].id, out st) == false) continue;

                        for (int bb = 0; bb < st.lastElem - st.firstElem + 1; bb++)
                        {

                            int element3d_id = st.firstElem + bb;

                            int stiffness_type;
                            // Only solids with a stiffness entry get a diffusion id.
                            if (filePXDS.element_3D.stiffness_type_id.TryGetValue(element3d_id, out stiffness_type) == false)
                            {
                                continue;
                            }
                            FilPXDS.Elements_3D.Stiffness stiffness = FilPXDS.Elements_3D.GetStiffnesByValue(filePXDS.element_3D.stiffness, stiffness_type);

                            int diff_id_3 = 0;
                            // This is built the same way as the shell diffusion data, with NCSS
                            // and one coefficient in three slots.
                            FilPXDS.Multiphysics.Data diff_data_3 = new FilPXDS.Multiphysics.Data(stiffness.NCSS, stiffness.diffusion_coefficient, stiffness.diffusion_coefficient, stiffness.diffusion_coefficient, 0, 0, 0, 0, 0, 0, 0, 0);

                            // Equal 3D diffusion data share one id, and new ones get Count + 1.
                            if (filePXDS.thermal.diffusion_data_3.TryGetValue(diff_data_3, out diff_id_3) == false)
                            {
                                diff_id_3 = filePXDS.thermal.diffusion_data_3.Count + 1;
                                filePXDS.thermal.diffusion_data_3.Add(diff_data_3, diff_id_3);
                            }
                            // Add throws if the element already has a diffusion id.
                            filePXDS.thermal.diffusion_type_id_3.Add(element3d_id, diff_id_3);
                        }
                    }
                }
            }
        }
    }
}
