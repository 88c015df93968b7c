/*
 * Turns the solver's surface definitions into 2D element records in `element_2d`: stiffness
 * records, stiffness ids per element, and subsoil records with subsoil ids per element. The first
 * method takes each surface in list order and picks the case by its runtime type. It looks up the
 * surface's macro, the inclusive element range `firstElem..lastElem`, computes stiffness data and
 * passes it to `FillSurface`. After all surfaces are done, geotechnical settings can add, combine
 * or replace subsoil records. For an assign-stiffness setting these come from the SMA, SP0 and
 * PXDS files of the selected analysis; otherwise they come from the surface massifs of the
 * geotechnical model. `FillDataInfo` adds a material info entry for each material key that has
 * none yet.
 */
using System.Collections.Generic;
using System;
using static SolverM.MinorTask;
using static SolverM.VelkaData;
using System.Linq;
using SolverM;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class FillData
        {
            /// <summary>
            /// Nothing happens when `surfaces.surface` is null, and the geotechnical step is
            /// skipped too, because it sits inside the same null check. A standard, modelling or
            /// duplicated surface with no macro throws `BaseExceptionTask` with code 10402. An
            /// unknown surface type throws a plain `Exception`. `list_material_viscosity_id` is
            /// passed by ref only so that nested finite element data can add to it.
            /// </summary>
            public static void Elements_2D(TaskInfo taskInfo, VelkaData.Surfaces surfaces, FilPXDS.Element_2D element_2d, FileTR fileTR, FilePKON.Contact1D contact_1d,
                VelkaData.Mesh mesh, VelkaData.Materials mats, VelkaData.Sections sections, ElementsSpecialChar ET, VelkaData.Geotechnical_models geo_model,
                AnalysisGeotechnicalSettings geo_set, VelkaData.TimeDependent time_dependent, bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis,
                model_type model, bool global_axis_z_down, FilPXDS filePXDS, ref Dictionary<(int, int?), int> list_material_viscosity_id, VelkaData.StructureModification modification, double? relativeHumidity = null)
            {
                if (surfaces.surface != null)
                {
                    // A curing time on the modification overrides every surface's own age. It is
                    // null when there is no modification.
                    long? curingTime = modification?.curingTime;

                    for (int j = 0; j < surfaces.surface.Count; j++)
                    {
                        List<FilPXDS.Elements_2D.Stiffness> stiffnesses = null;
                        // `surfId` is used in the error messages of three branches. The modelling
                        // and duplicated cases read the same id again from the list.
                        var surfId = surfaces.surface[j].id;

                        switch (surfaces.surface[j])
                        {
                            case Surface_standard surface_standard:
                                {
                                    // The macro gives the inclusive element range that all
                                    // stiffness and subsoil records of this surface are tied to.
                                    if (mesh.mto.macro2d.TryGetValue(surfId, out VelkaData.Mesh.Mto.Macro2d macro))
                                    {
                                        var alignment = surface_standard.alignment;

                                        // Age is chosen as `curingTime`, else `age.Item2`
                                        // converted to long, else null. For example, with no
                                        // modification and an age whose `Item2` is 28, the value
                                        // 28 is passed.
                                        stiffnesses = stiffness_2d_elements(element_2d, fileTR, mesh, mats, sections, ET, surface_standard.section, surfId,
                                            surface_standard.nonlinearity, surfaces.number_of_integration_points, surfaces.quadrature_type.GetHashCode(),
                                            macro.firstElem, macro.lastElem, time_dependent, thermal_analysis, fluid_analysis, diffusion_analysis, model, out var geometricAnalysis,
                                            curingTime ?? (surface_standard.age is null ? (long?)null : Convert.ToInt64(surface_standard.age.Value.Item2)),
                                            relativeHumidity);

                                        FillSurface(macro, stiffnesses, element_2d, fileTR, surface_standard.subsoil, surface_standard.GetEcc(), alignment, surface_standard.geometry.geometry_type, filePXDS);

                                        // The null-conditional makes a null `parts` list act like
                                        // an empty one, so only surfaces with parts fill nested
                                        // finite element data.
                                        if (surface_standard.parts?.Count > 0)
                                        {
                                            var finiteElementData = new FiniteElementData(surface_standard.parts);

                                            FiniteElementData(finiteElementData, filePXDS, fileTR, mesh, mats, sections, ET, surfaces, filePXDS, time_dependent, thermal_analysis, fluid_analysis, diffusion_analysis, model, null, modification, relativeHumidity, ref list_material_viscosity_id, null);
                                        }
                                    }
                                    else
                                    {
                                        // The same error code, message and id list are built in
                                        // all three macro-lookup branches, so callers see one
                                        // error shape for any missing surface macro.
                                        int errCode = 10402;
                                        string desc = $"Missing surface macro: {surfId}" + " in mesh, check the surface geometry.\".";
                                        var l3 = new List<int>() { surfId };
                                        var taskError = new SolverTaskError(Guid.Empty, errCode, l3, desc, null, null, l3.ToArray(), null, null, null, null, null, null, null, false);
                                        throw new Errors.BaseExceptionTask(errCode, taskError, desc);
                                    }
                                    break;
                                }
                            case Surface_modelling surface_modelling:
                                {
                                    if (mesh.mto.macro2d.TryGetValue(surfaces.surface[j].id, out VelkaData.Mesh.Mto.Macro2d macro))
                                    {
                                        // A modelling surface gets one stiffness record built only
                                        // from the `WithOutThicknessSurface` argument. It passes
                                        // no eccentricity or alignment, so `FillSurface` uses its
                                        // defaults for them.
                                        var item = new FilPXDS.Elements_2D.Stiffness(WithOutThicknessSurface: 101);
                                        FillSurface(macro, new List<FilPXDS.Elements_2D.Stiffness>() { item }, element_2d, fileTR, surface_modelling.subsoil, geometry_type: surface_modelling.geometry.geometry_type, filePXDS: filePXDS);
                                    }
                                    else
                                    {
                                        int errCode = 10402;
                                        string desc = $"Missing surface macro: {surfId}" + " in mesh, check the surface geometry.\".";
                                        var l3 = new List<int>() { surfId };
                                        var taskError = new SolverTaskError(Guid.Empty, errCode, l3, desc, null, null, l3.ToArray(), null, null, null, null, null, null, null, false);
                                        throw new Errors.BaseExceptionTask(errCode, taskError, desc);
                                    }
                                    break;
                                }
                            case DuplicatedSurface duplicatedSurface:
                                {
                                    if (mesh.mto.macro2d.TryGetValue(surfaces.surface[j].id, out VelkaData.Mesh.Mto.Macro2d macro))
                                    {

                                        var alignment = duplicatedSurface.alignment;

                                        // A duplicated surface without a section is filled like a
                                        // modelling surface, but it keeps its eccentricity and
                                        // alignment.
                                        if (duplicatedSurface.section == null)
                                        {
                                            var item = new FilPXDS.Elements_2D.Stiffness(WithOutThicknessSurface: 101);
                                            FillSurface(macro, new List<FilPXDS.Elements_2D.Stiffness>() { item }, element_2d, fileTR, duplicatedSurface.subsoil, duplicatedSurface.GetEcc(), alignment, duplicatedSurface.geometry.geometry_type, filePXDS);
                                        }
                                        else
                                        {
                                            // Unlike a standard surface, nonlinearity is fixed at
                                            // 0, and no age or relative humidity is passed.
                                            stiffnesses = stiffness_2d_elements(element_2d, fileTR, mesh, mats, sections, ET, duplicatedSurface.section, surfaces.surface[j].id, 0, surfaces.number_of_integration_points, surfaces.quadrature_type.GetHashCode(), macro.firstElem, macro.lastElem,
                                                time_dependent, thermal_analysis, fluid_analysis, diffusion_analysis, model, out var geometricAnalysis, null);

                                            FillSurface(macro, stiffnesses, element_2d, fileTR, duplicatedSurface.subsoil, duplicatedSurface.GetEcc(), alignment, duplicatedSurface.geometry.geometry_type, filePXDS);
                                        }
                                    }
                                    else
                                    {
                                        int errCode = 10402;
                                        string desc = $"Missing surface macro: {surfId}" + " in mesh, check the surface geometry.\".";
                                        var l3 = new List<int>() { surfId };
                                        var taskError = new SolverTaskError(Guid.Empty, errCode, l3, desc, null, null, l3.ToArray(), null, null, null, null, null, null, null, false);
                                        throw new Errors.BaseExceptionTask(errCode, taskError, desc);
                                    }
                                    break;
                                }
                            case Surface_support_column surface_support_column:
                                {
                                    // A support column reuses the stiffness of its original
                                    // surfaces rather than a section of its own.
                                    var l = surface_support_column.org_surface_ids;

                                    var stiffnessList = new List<FilPXDS.Elements_2D.Stiffness>();
                                    // The search starts at 0, so when no record has a positive
                                    // `DB11`, index 0 (the first collected record) is used. For
                                    // `DB11` values 5, 9 and 7, index 1 is picked.
                                    double maxBending = 0;
                                    int maxBendingIndex = 0;
                                    for (int z = 0; z < l.Count; z++)
                                    {
                                        mesh.mto.macro2d.TryGetValue(l[z], out VelkaData.Mesh.Mto.Macro2d macro2d);
                                        // Only the first element of each original surface is
                                        // checked for a stiffness id. An original surface without
                                        // one adds nothing to the list.
                                        if (element_2d.stiffness_type_id.TryGetValue(macro2d.firstElem, out int value))
                                        {
                                            stiffnessList.Add(FilPXDS.Elements_2D.GetStiffnesByValue(element_2d.stiffness, value));
                                            if (stiffnessList.Last().DB11 > maxBending)
                                            {
                                                maxBending = stiffnessList.Last().DB11;
                                                maxBendingIndex = stiffnessList.Count - 1;
                                            }
                                        }
                                    }

                                    mesh.mto.macro2d.TryGetValue(surfaces.surface[j].id, out VelkaData.Mesh.Mto.Macro2d macro);
                                    // When no original surface has a stiffness id, nothing is
                                    // written for the column surface.
                                    if (stiffnessList?.Count > 0)
                                    {
                                        var st = stiffnessList[maxBendingIndex];
                                        // If any of `H`, `E`, `Mi` or `G` is zero, the chosen
                                        // record is reused unchanged. Otherwise a new record is
                                        // made with double thickness and the same `E`, `Mi` and
                                        // `G`, and `AlfaT` is copied into all three directions.
                                        // For example, `H` 0.2 becomes 0.4.
                                        var newStiff = (st.H == 0 || st.E == 0 || st.Mi == 0 || st.G == 0) ? st : FilPXDS.Elements_2D.Stiffness.CreateStiffness(st.H * 2d, st.E, st.Mi, st.G, new double[] { st.AlfaT, st.AlfaT, st.AlfaT },
                                            st.T, macro.firstElem, null, model);

                                        FillSurface(macro, new List<FilPXDS.Elements_2D.Stiffness>() { newStiff }, element_2d, fileTR, surface_support_column.subsoil, null, null, surface_support_column.geometry.geometry_type, filePXDS);

                                        // `elem_list` pairs an element id with an `NCSS_s` value.
                                        // An element whose value matches any collected record is
                                        // given the stiffness of the new record.
                                        foreach (var item in surface_support_column.elem_list)
                                        {
                                            for (int y = 0; y < stiffnessList.Count; y++)
                                            {
                                                if (stiffnessList[y].NCSS_s == item.Value)
                                                {
                                                    element_2d.stiffness_type_id.TryGetValue(item.Key, out _);

                                                    // A deep clone is used as the dictionary key, so
                                                    // later changes to `newStiff` do not reach the
                                                    // stored entry.
                                                    var stiffClon = VelkaData.DeepClone<FilPXDS.Elements_2D.Stiffness>(newStiff, false);
                                                    if (element_2d.stiffness.TryGetValue(stiffClon, out int k) == false)
                                                    {
                                                        // The new id is `Count+1`, which does not collide
                                                        // only while the ids run 1..Count. For example, with
                                                        // 3 records it is 4.
                                                        k = element_2d.stiffness.Count + 1;
                                                        element_2d.stiffness.Add(stiffClon, k);
                                                    }

                                                    // The indexer adds the element when it has no
                                                    // stiffness id yet, or overwrites the id it had.
                                                    element_2d.stiffness_type_id[item.Key] = k;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                }
                            default:
                                // The exception message carries the full type name of the
                                // unexpected surface.
                                throw new Exception("Unknown surface type \"" + surfaces.surface[j].GetType().ToString() + "\".");

                        }
                    }

                    // This runs after the whole surface loop, so it works on `element_2d` as the
                    // loop left it.
                    if (geo_set != null)
                    {
                        if (geo_set is GeotechnicalAssignStiffnessSettings cab)
                        {
                            // The analysis number is formatted with `nDigitsFormat` and added
                            // after each extension. The SMA, SP0 and PXDS files of that analysis
                            // are read from the working folder.
                            string NameExtension = cab.analysis.ToString(taskInfo.nDigitsFormat);

                            FileSMA.TryRead(System.IO.Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".SMA" + NameExtension), out FileSMA sma);

                            string SP0Name = taskInfo.name + ".SP0" + NameExtension;
                            FileSP0.Data.TryRead(taskInfo.WorkingFolder, SP0Name, out FileSP0 sp0);

                            string PXDSName = taskInfo.name + ".PXDS" + NameExtension;
                            FilPXDS.TryRead(System.IO.Path.Combine(taskInfo.WorkingFolder, PXDSName), out FilPXDS pxds_m);

                            // `subsoilIndex` starts at 1 and advances once for each element that
                            // had no subsoil id. It selects `sp0.stiffness_soil[subsoilIndex]`
                            // when the PXDS file has no subsoil for that element either.
                            int subsoilIndex = 1;
                            //Projdu všechny plosky.
                            int surf_id = 1;
                            // `surf_id` advances by one for each SMA entry in enumeration order,
                            // so entry n is taken as surface id n. Only entries equal to 1 or 3
                            // are processed.
                            foreach (var value in sma.macro_2d.Values)
                            {
                                if (value == 1 || value == 3)
                                {
                                    //Získám makro a prooberu všechny elementy.
                                    mesh.mto.macro2d.TryGetValue(surf_id, out VelkaData.Mesh.Mto.Macro2d macro);
                                    // The range is inclusive. For `firstElem` 11 and `lastElem`
                                    // 15, the loop visits 5 elements.
                                    for (int j = 0; j < macro.lastElem - macro.firstElem + 1; j++)
                                    {
                                        int elem_id = macro.firstElem + j;

                                        if (element_2d.subsoil_type_id.TryGetValue(elem_id, out int val))
                                        {
                                            if (element_2d.subsoil.TryGetValue(val, out FilPXDS.Elements_2D.Subsoil subsoil))
                                            {
                                                int newId = val;
                                                // When the PXDS file also has a subsoil for the
                                                // element, the two are combined under a fresh key,
                                                // the highest key plus 1. The id handed to the
                                                // combined record is `Count+1`, which matches the
                                                // key only while the keys run 1..Count.
                                                if (pxds_m.element_2D.subsoil_type_id.TryGetValue(elem_id, out int val2))
                                                {
                                                    if (pxds_m.element_2D.subsoil.TryGetValue(val2, out FilPXDS.Elements_2D.Subsoil subsoil2))
                                                    {
                                                        int vv = element_2d.subsoil.Count;
                                                        newId = vv > 0 ? element_2d.subsoil.Keys.Max() + 1 : 1;
                                                        element_2d.subsoil_type_id[elem_id] = newId;
                                                        subsoil = FilPXDS.Elements_2D.Subsoil.CombinateSubsoilWithSoil(vv + 1, subsoil2, subsoil);
                                                    }
                                                }

                                                AdjustSubsoil(subsoil);
                                                // If no earlier subsoil exists, newId is still the
                                                // old id, so the existing entry is replaced.
                                                element_2d.subsoil[newId] = subsoil;
                                            }
                                            else
                                            {
                                                throw new Exception("Missing subsoil type on elem_id: " + elem_id.ToString() + " \".");
                                            }
                                        }
                                        else
                                        {
                                            // An element without a subsoil gets a fresh key, the
                                            // highest key plus 1, or 1 when the dictionary is
                                            // empty.
                                            int count = element_2d.subsoil.Count;
                                            int newId = count > 0 ? element_2d.subsoil.Keys.Max() + 1 : 1;
                                            element_2d.subsoil_type_id.Add(elem_id, newId);

                                            FilPXDS.Elements_2D.Subsoil subsoil = null;
                                            // A deep clone of the PXDS subsoil is preferred.
                                            // Without one, a record is built from SP0 soil
                                            // stiffness, with `C1` used for the first three values
                                            // and `C2x`, `C2y` for the next two.
                                            if (pxds_m.element_2D.subsoil_type_id.TryGetValue(elem_id, out int ind1))
                                            {
                                                if (pxds_m.element_2D.subsoil.TryGetValue(ind1, out FilPXDS.Elements_2D.Subsoil existing))
                                                {
                                                    subsoil = VelkaData.DeepClone<FilPXDS.Elements_2D.Subsoil>(existing, false);
                                                }
                                                else
                                                {
                                                    throw new Exception("Missing subsoil type: " + ind1.ToString() + " \".");
                                                }
                                            }
                                            else
                                            {
                                                subsoil = new FilPXDS.Elements_2D.Subsoil(2, sp0.stiffness_soil[subsoilIndex].C1, sp0.stiffness_soil[subsoilIndex].C1,
                                                        sp0.stiffness_soil[subsoilIndex].C1, sp0.stiffness_soil[subsoilIndex].C2x, sp0.stiffness_soil[subsoilIndex].C2y,
                                                        subsoilIndex, global_axis_z_down, 31, 0);
                                            }

                                            // Surface coefficients change only these newly created
                                            // records, not records that were combined in the
                                            // branch above.
                                            if (cab.surface_coeficients != null)
                                            {
                                                subsoil.ModifyWithCoef(cab.surface_coeficients);
                                            }

                                            // Both branches pass the record through
                                            // `AdjustSubsoil` before storing it, so every stored
                                            // record in this path has been adjusted.
                                            AdjustSubsoil(subsoil);
                                            element_2d.subsoil.Add(newId, subsoil);
                                            subsoilIndex++;
                                        }
                                    }
                                }

                                surf_id++;
                            }
                        }
                        else if (geo_set.surfaceMassive != null)
                        {
                            // Massif ids missing from the geotechnical model are skipped without
                            // error. A support surface without a mesh macro throws.
                            foreach (var item in geo_set.surfaceMassive)
                            {
                                if (geo_model.geotechnical_masive.TryGetValue(item, out Geotechnical_models.GeotechnicalMasive masive))
                                {
                                    for (int j = 0; j < masive.support_surfaces.Count; j++)
                                    {
                                        if (mesh.mto.macro2d.TryGetValue(masive.support_surfaces[j], out var surf_macro))
                                        {
                                            for (int q = 0; q < surf_macro.lastElem - surf_macro.firstElem + 1; q++)
                                            {
                                                var elem_id = surf_macro.firstElem + q;
                                                // An element that has a subsoil gets a new record
                                                // built from it under a fresh key, the highest key
                                                // plus 1. The old entry stays in the dictionary.
                                                // With keys 1..4, the new key is 5 and `AddSubsoil`
                                                // gets id 5.
                                                if (element_2d.subsoil_type_id.TryGetValue(elem_id, out var id))
                                                {
                                                    if (element_2d.subsoil.TryGetValue(id, out var subsoil))
                                                    {
                                                        var count = element_2d.subsoil.Count;
                                                        var value = count > 0 ? element_2d.subsoil.Keys.Max() + 1 : 1;
                                                        element_2d.subsoil_type_id[elem_id] = value;
                                                        element_2d.subsoil.Add(value, FilPXDS.Elements_2D.Subsoil.AddSubsoil(geo_set, count + 1, global_axis_z_down, subsoil));
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("Missing subsoil type on elem_id: " + elem_id.ToString() + " \".");
                                                    }
                                                }
                                                else
                                                {
                                                    // An element without a subsoil gets a record built
                                                    // only from the settings, with a null base, under a
                                                    // fresh key.
                                                    var count = element_2d.subsoil.Count;
                                                    var value = count > 0 ? element_2d.subsoil.Keys.Max() + 1 : 1;

                                                    element_2d.subsoil_type_id.Add(elem_id, value);

                                                    element_2d.subsoil.Add(value, FilPXDS.Elements_2D.Subsoil.AddSubsoil(geo_set, count + 1, global_axis_z_down, null));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Assigning a soilin to a non-existent surface id: \"" + masive.support_surfaces[j].ToString() + "\".");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// For each key in `list_material_viscosity_id` that `list_material_viscosity` lacks,
            /// base data for that key is read and stored with the id as the first value. Entries
            /// that already exist are left unchanged, so calling it again adds only new keys.
            /// </summary>
            public static void FillDataInfo(VelkaData VD, FilePNL_INB.Materials mats, bool visco_analysis, Dictionary<(int, int?), int> list_material_viscosity_id, Dictionary<(int, int?), MaterialDataInfo> list_material_viscosity)
            {
                // The fiber flag of the sections is passed to every base-data lookup.
                var isFiber = VD.sections.fiber;
                foreach (var item in list_material_viscosity_id)
                {
                    if (!list_material_viscosity.ContainsKey(item.Key)) 
                    {
                        VelkaData.Materials.TryGetMaterialBaseDataInfo(mats, visco_analysis, 1, isFiber, item.Key.Item1, item.Key.Item2, out var cp, out var wd);
                        list_material_viscosity.Add(item.Key, new MaterialDataInfo(item.Value, 0, 0, 0, cp, 0, wd));
                    }
                }
            }
        }
    }
}
