/*
 * Extends MemberSection with queries that branch on the runtime section kind (geometry, stiffness,
 * matrix, rigid) and throw on any kind they do not name. It also defines the Sections container
 * for member and surface sections. The Sections constructor reads the solver input. It adds a
 * rigid member section first, then fills each input member section. A geometry section either
 * reuses stored results when an info file lists its id, or, if phased, is solved in a temporary
 * folder and shifted by the reported offsets. Surface sections are added after a rigid surface
 * section. Load0, Load1 and Load2 add previously calculated interpolated and modified sections,
 * plus sections derived from analysis modifications. The task methods turn geometry sections that
 * are not yet done into section tasks with their dependencies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;

using static SolverM.MinorTask;
using Newtonsoft.Json;
using static SolverM.VelkaData;
using SolverM;
using SolverMc;


namespace SolverM
{
    public partial class VelkaData
    {
        public partial class MemberSection
        {
            /// <summary>
            /// Collects material ids by section kind: one id per physical surface for a geometry
            /// section, and a single id for stiffness and matrix sections. Unlike the shrinkage,
            /// viscosity, warping, perimeter and area queries, no branch here names Rigid_Section.
            /// </summary>
            public virtual List<int> GetMaterialIds()
            {
                var ret = new List<int>();
                if (this is Section_geometry geom)
                {
                    // One entry is added per physical surface with no de-duplication, so two
                    // surfaces sharing a material yield the same id twice.
                    ret.AddRange(geom.physical_surfaces.Select(x => x.physical_properties.GetMaterialId()));
                }
                else if (this is Section_stiffness stiff)
                {
                    ret.Add(stiff.physical_properties.GetMaterialId());
                }
                else if (this is Section_matrix matrix)
                {
                    ret.Add(matrix.physical_properties.GetMaterialId());
                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }
                return ret;
            }
            /// <summary>
            /// The part tuple is only read for geometry sections. Stiffness and matrix sections
            /// ignore it and return their single material with true, resolved through the given
            /// materials. For a geometry section, the first physical surface whose surfaces list
            /// holds an element with the requested id supplies the material. When no surface
            /// matches, the method returns false with material left null.
            /// </summary>
            public virtual bool TryGetMaterial(Materials materials, (int part, int id) part, out Material material)
            {
                bool ret = false;
                material = null;

                if (this is Section_geometry geom)
                {
                    // Only part number 2 is searched. For example, (2, 5) looks for a surface with
                    // id 5 in each physical surface in turn, while (1, 5) or (0, 5) return false
                    // without searching.
                    if (part.part == 2)
                    {
                        foreach (var dum in geom.physical_surfaces)
                        {
                            if (dum.surfaces.FindIndex(x => x.id == part.id) >= 0)
                            {
                                material = dum.physical_properties.GetMaterial(materials);
                                ret = true;
                                break;
                            }
                        }
                    }
                }
                else if (this is Section_stiffness stiff)
                {
                    material = stiff.physical_properties.GetMaterial(materials);
                    ret = true;
                }
                else if (this is Section_matrix matrix)
                {
                    material = matrix.physical_properties.GetMaterial(materials);
                    ret = true;
                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }

                return ret;
            }
            /// <summary>
            /// Builds (part, id, shrinkage_id) triples. For a geometry section, physical nodes get
            /// part 0, lines part 1 and surfaces part 2, in that order, and any element whose
            /// GetShrinkageId(td) is null is left out. A rigid section yields an empty list; any
            /// unnamed type throws.
            /// </summary>
            public List<(int part, int id, int shrinkage_id)> GetShrinkage(TimeDependent td)
            {
                var ret = new List<(int part, int id, int shrinkage_id)>();
                if (this is Section_geometry geom)
                {
                    geom.physical_nodes.ForEach(x =>
                    {
                        var shrinkage = x.physical_properties.GetShrinkageId(td);
                        if (shrinkage != null)
                        {
                            ret.Add((0, x.id, shrinkage.Value));
                        }
                    });
                    geom.physical_lines.ForEach(x =>
                    {
                        var shrinkage = x.physical_properties.GetShrinkageId(td);
                        if (shrinkage != null)
                        {
                            ret.Add((1, x.id, shrinkage.Value));
                        }
                    });
                    geom.physical_surfaces.ForEach(x =>
                    {
                        var shrinkage = x.physical_properties.GetShrinkageId(td);
                        if (shrinkage != null)
                        {
                            ret.Add((2, x.id, shrinkage.Value));
                        }
                    });
                }
                else if (this is Section_stiffness stiff)
                {
                    var shrinkage = stiff.physical_properties.GetShrinkageId(td);
                    if (shrinkage != null)
                    {
                        // A stiffness section has no element ids, so its single entry uses the
                        // fixed key (2, 1), the same shape as a geometry section's surface
                        // entries.
                        ret.Add((2, 1, shrinkage.Value));
                    }
                }
                else if (this is Section_matrix matrix)
                {
                    var shrinkage = matrix.physical_properties.GetShrinkageId(td);
                    if (shrinkage != null)
                    {
                        ret.Add((2, 1, shrinkage.Value));
                    }
                }
                else if (this is Rigid_Section)
                {
                    //no shrinkage
                }
                else
                {
                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }
                return ret;
            }

            /// <summary>
            /// Walks the same nodes, lines and surfaces as GetShrinkage, but returns bare viscosity
            /// ids without part or element id. Null ids are skipped and duplicates are kept. For
            /// example, two lines sharing viscosity 4 give [4, 4].
            /// </summary>
            public List<int> GetViscosityIds()
            {
                var ret = new List<int>();
                if (this is Section_geometry geom)
                {
                    geom.physical_nodes.ForEach(x =>
                    {
                        var viscosity = x.physical_properties.GetViscosityId();
                        if (viscosity != null)
                        {
                            ret.Add(viscosity.Value);
                        }
                    });
                    geom.physical_lines.ForEach(x =>
                    {
                        var viscosity = x.physical_properties.GetViscosityId();
                        if (viscosity != null)
                        {
                            ret.Add(viscosity.Value);
                        }
                    });
                    geom.physical_surfaces.ForEach(x =>
                    {
                        var viscosity = x.physical_properties.GetViscosityId();
                        if (viscosity != null)
                        {
                            ret.Add(viscosity.Value);
                        }
                    });
                }
                else if (this is Section_stiffness stiff)
                {
                    var viscosity = stiff.physical_properties.GetViscosityId();
                    if (viscosity != null)
                    {
                        ret.Add(viscosity.Value);
                    }
                }
                else if (this is Section_matrix matrix)
                {
                    var viscosity = matrix.physical_properties.GetViscosityId();
                    if (viscosity != null)
                    {
                        ret.Add(viscosity.Value);
                    }
                }
                else if (this is Rigid_Section)
                {
                    //no viscosity
                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }
                return ret;
            }

            /// <summary>
            /// Any deactivation-of-nonlinearities modification drops plastic_hinges from this
            /// section. The fields of m are not read in this implementation.
            /// </summary>
            public virtual void Modify(StructureModification.DeactivationNonlinearities m)
            {

                //nelinearity v modelu jsou zadané ve strukturálních modifikacích
                if (plastic_hinges != null)
                {
                    plastic_hinges = null;
                }
            }

            /// <summary>
            /// Returns true only for a geometry or stiffness section whose warping_deactivation
            /// flag is false. Rigid and matrix sections report false without reading any flag.
            /// </summary>
            public bool IsWarpingActive()
            {
                bool ret = false;
                if (this is Section_geometry geom)
                {
                    ret = !geom.warping_deactivation;
                }
                else if (this is Section_stiffness stiff)
                {
                    ret = !stiff.warping_deactivation;
                }
                else if (this is Rigid_Section)
                {
                    ret = false;
                }
                else if (this is Section_matrix matrix)
                {
                    ret = false;
                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }

                return ret;
            }

            /// <summary>
            /// Sets the deactivation flag through SetWarpingDeactivation for geometry and stiffness
            /// sections, and leaves rigid and matrix sections untouched. Afterwards,
            /// IsWarpingActive returns false for every kind it recognizes.
            /// </summary>
            public void DeactivateWarping()
            {
                if (this is Section_geometry geom)
                {
                    geom.SetWarpingDeactivation(true);
                }
                else if (this is Section_stiffness stiff)
                {
                    stiff.SetWarpingDeactivation(true);

                }
                else if (this is Rigid_Section || this is Section_matrix)
                {

                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }
            }
            /// <summary>
            /// NaN marks a missing value. A geometry section reads the drying_perimeter of its
            /// section_stiffness, and a stiffness section reads its own. The part tuple is not used
            /// by any branch. When nothing is found, the method returns false and perimeter stays
            /// NaN.
            /// </summary>
            public virtual bool TryGetDryingPerimeter((int part, int id) part, out double perimeter)
            {
                bool ret = false;
                perimeter = double.NaN;

                if (this is Section_geometry geom)
                {

                    if (!double.IsNaN(geom.section_stiffness.drying_perimeter))
                    {
                        perimeter = geom.section_stiffness.drying_perimeter;
                        ret = true;
                    }
                }
                else if (this is Section_stiffness stiff)
                {
                    if (!double.IsNaN(stiff.drying_perimeter))
                    {
                        perimeter = stiff.drying_perimeter;
                        ret = true;
                    }

                }
                else if (this is Section_matrix || this is Rigid_Section)
                {
                    //no perimeter
                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }

                return ret;
            }
            /// <summary>
            /// Follows the same NaN rule as TryGetDryingPerimeter for geometry and stiffness
            /// sections. A matrix section returns its A with true without the NaN test, so true can
            /// come paired with a NaN area there.
            /// </summary>
            public virtual bool TryGetArea((int part, int id) part, out double area)
            {

                bool ret = false;
                area = double.NaN;

                if (this is Section_geometry geom)
                {

                    if (!double.IsNaN(geom.section_stiffness.A))
                    {
                        area = geom.section_stiffness.A;
                        ret = true;
                    }
                }
                else if (this is Section_stiffness stiff)
                {
                    if (!double.IsNaN(stiff.A))
                    {
                        area = stiff.A;
                        ret = true;
                    }

                }
                else if (this is Section_matrix matrix)
                {
                    area = matrix.A;
                    ret = true;
                }
                else if (this is Rigid_Section)
                {
                    //no area
                }
                else
                {

                    throw new Exception("Unknown MemberSection type \"" + GetType() + "\".");
                }

                return ret;
            }
        }

        [Serializable]
        public partial class Sections
        {
            /// <summary>
            /// Its sections keys supply the next free id (maximum key plus one) in Load2 and
            /// SetMaterials. Its sections_children, keyed by an original section id, lists the ids
            /// of sections derived from that original.
            /// </summary>
            public Sections.MemberSectionTable member_sections_table { get; private set; } = new Sections.MemberSectionTable();
            public List<MemberSection> member_sections { get; private set; } = new List<MemberSection>();
            public List<SurfaceSection> surface_sections { get; private set; } = new List<SurfaceSection>();

            public Dictionary<int, List<int>> surface_section_children { get; private set; } = new Dictionary<int, List<int>>();
            public Dictionary<int, int> surface_sections_Ids { get; set; } = new Dictionary<int, int>();
            /// <summary>
            /// Stays null unless the input marks the fiber value as specified.
            /// </summary>
            public System.Boolean? fiber;


            /// <summary>
            /// Key equality comes from ModCreatedSurfSecsKeyComparer rather than the default
            /// comparer of the key type.
            /// </summary>
            Dictionary<(int index, ModCreatedSurfSecsKey), int> mod_created_surf_secs { get; set; } = new Dictionary<(int index, ModCreatedSurfSecsKey), int>(new ModCreatedSurfSecsKeyComparer());
            /// <summary>
            /// CreateSectionGeometryInterpolationTasks looks up both main_id and main_node as
            /// member section ids. The value's created flag decides whether the entry yields a
            /// task.
            /// </summary>
            Dictionary<(int main_id, int main_node, double coef), (int id, bool created)> created_mem_secs_geom_interpolation { get; set; } = new Dictionary<(int main_id, int main_node, double coef), (int id, bool created)>(); //main_id = main, main_node = id uzlu,coef = 0-1
            /// <summary>
            /// Same as the unmodified map plus a matcs string in the key. During task creation the
            /// string is dropped, so each entry is matched against the unmodified map by its
            /// (main_id, main_node, coef) triple.
            /// </summary>
            Dictionary<(int main_id, int main_node, double coef, string matcs), (int id, bool created)> created_mem_secs_geom_interpolation_modified { get; set; } = new Dictionary<(int main_id, int main_node, double coef, string matcs), (int id, bool created)>(); //main_id = main, main_node = id uzlu,coef = 0-1

            Dictionary<(int index, (int id, double coef)? section2, ModCreatedMemberSecsKey), int> mod_created_mem_secs { get; set; } = new Dictionary<(int index, (int id, double coef)? section2, ModCreatedMemberSecsKey), int>(new ModCreatedMemberSecsKeyComparer());

            /// <summary>
            /// Records child section ids already handed out by TakeSectionsMissingTasks, so each id
            /// is returned at most once.
            /// </summary>
            public HashSet<int> section_tasks_created = new HashSet<int>();

            /// <summary>
            /// Leaves every collection empty and fiber null.
            /// </summary>
            public Sections()
            {

            }


            /// <summary>
            /// Ids are counted from 0. The rigid member section takes 0, and input member sections
            /// take 1, 2, … in input order. Surface sections are numbered separately, again
            /// starting after the rigid one.
            /// </summary>
            public Sections(ref SolverMi.XML.solver_input si, ref VelkaData VD)
            {

                int id = 0;
                // Added before any input section so that it takes id 0.
                var rigid = new Rigid_Section(IntStr.id_rigid_member_section, id++);
                AddMemberSection(rigid);

                // When the input has no member sections, the fiber flag, the stored-result lookup
                // and the global material method change are all skipped.
                if (si.structure?.member_sections?.member_section != null && si.structure.member_sections.member_section.Length > 0)
                {
                    if (si.structure.member_sections.fiberSpecified)
                    {
                        fiber = si.structure.member_sections.fiber;
                    }

                    var setionIdReadedFromFiles = new List<int>();
                    // Only info entries without an error and with a blank tag count. Reading
                    // num.Value throws if such an entry has no number.
                    if (SolverMc.AnalysesInfo.TryGetInfoFiles(VD.workingFolder, out var infos, SolverMc.AnalysesInfo.e_type.Section, VD.name))
                    {
                        setionIdReadedFromFiles = infos.Where(x => !x.error && string.IsNullOrWhiteSpace(x.tag)).Select(x => x.num.Value).ToList();
                    }

                    var setionIdReadedFromFilesSet = new HashSet<int>(setionIdReadedFromFiles);

                    for (int dum = si.structure.member_sections.member_section.Length, i = 0; i < dum; i++)
                    {
                        ref var ms = ref si.structure.member_sections.member_section[i];
                        var m = FillMemberSection(ref ms, ref VD, id++);

                        if (m is Section_geometry geom)
                        {
                            // The && short-circuits, so ReadResult runs only for ids listed in the
                            // info files. If it returns false, the section falls through to the
                            // phased or plain branch.
                            if (setionIdReadedFromFilesSet.Contains(m.id) && Section_geometry.ReadResult(geom, VD.workingFolder))
                            {
                                // SetGuid gets true here, whereas SetMaterials passes false for a
                                // fresh clone.
                                geom.SetGuid(true, Guid.NewGuid());
                                geom.SetMaterials(VD.materials);
                            }
                            else if (geom.phased_section)
                            {
                                geom.SetMaterials(VD.materials);
                                var fff = 0;
                                var name = FemTors.CreateName(geom.id);

                                // The GUID in the folder name gives each call its own folder,
                                // named S{id}_{guid} under the working folder, so two sections
                                // never share input files.
                                var tmpFolder = System.IO.Path.Combine(VD.workingFolder, $"S{geom.id}_" + Guid.NewGuid());
                                var wf = System.IO.Path.Combine(tmpFolder, name);
                                if (!Directory.Exists(tmpFolder))
                                {
                                    Directory.CreateDirectory(tmpFolder);
                                }
                                var f = new FilesMy(tmpFolder);
                                // The MaterialModelLinear bit in VD.set selects the lfem system;
                                // otherwise nlfem is used.
                                SolverM.Mesh.CreateFiles(name, geom, f, Functions.BitIsSet(VD.set, (int)SolverMi.e_modifiedParameters.MaterialModelLinear) ? SolverM.Manager.e_system.lfem : SolverM.Manager.e_system.nlfem);
                                FileCS_I.TryWrite(geom.prurez_data_in, name, f);
                                f.AddFile(new FilesMy.File($"{name}.MATCSX", Section_geometry.CreateMatcsString(geom)));
                                f.WriteAllFiles();

                                var nnn = FemTors.DirectCall(VD.programFolder, wf, ref fff, geom.PrurezInfo, out var res, geom.phased_section, 6, null, geom.user_delta, false);
                                if (nnn)
                                {
                                    //zde bude potreba uzlové body zarovnat podle těžiště
                                    var info = res.GetPrurezInfo();
                                    // The shift applies only when either offset exceeds 1E-06 in
                                    // magnitude. For example, info[6] = 0.02 and info[7] = 0 give
                                    // Transform(-0.02, 0), while values of 1E-07 leave the
                                    // geometry unchanged.
                                    if (Math.Abs(info[6]) > 1E-06 || Math.Abs(info[7]) > 1E-06)
                                    {
                                        geom.Transform(-info[6], -info[7]);
                                    }
                                }
                                // The folder is removed whether or not DirectCall succeeded, but
                                // not if an exception is thrown before this line.
                                Directory.Delete(tmpFolder, true);
                            }
                            else
                            {
                                geom.SetMaterials(VD.materials);
                            }
                        }
                        // Every filled section is added, whichever of the three geometry paths ran
                        // and for non-geometry sections too.
                        AddMemberSection(m);
                    }

                    // Runs once, after all member sections exist.
                    VD.materials.ModifyMemberSectionMethodTypeGlobally(Materials.Convert(si.structure.member_sections.member_section_cross_sectionSpecified, si.structure.member_sections.member_section_cross_section));
                }

                // The rigid surface section is created without the counter, yet the counter is
                // still advanced, so the first input surface section gets id 1.
                id = 0;
                // A single TimeDependent instance is shared by every AddSurfaceSection call below.
                TimeDependent td = new TimeDependent();
                var rigidSection = new SurfaceSection_rigid(IntStr.id_rigid_surface_section);
                AddSurfaceSection(rigidSection, VD.materials, td);
                id++;
                if (si.structure?.surface_sections != null && si.structure.surface_sections.Length > 0)
                {
                    for (int dum = si.structure.surface_sections.Length, i = 0; i < dum; i++)
                    {
                        ref var ms = ref si.structure.surface_sections[i];
                        var m = CreateSurfaceSection(ref ms, ref VD, id++);
                        AddSurfaceSection(m, VD.materials, td);
                    }
                }
            }

            /// <summary>
            /// Adds each interpolated section returned by the loader for this working folder and
            /// model name; an empty result adds nothing.
            /// </summary>
            public void Load0(VelkaData VD)
            {
                var caclulatedInterpolated = Sections.LoadCalculatedInterpolatedMemberSections(this, VD.workingFolder, VD.name); //načte již vypočtené ze složky... i ty starší
                if (caclulatedInterpolated.Count > 0)
                {
                    for (int i = 0, dum = caclulatedInterpolated.Count; i < dum; i++)
                    {
                        AddMemberSection(caclulatedInterpolated[i]);
                    }
                }
            }

            /// <summary>
            /// Same as Load0, but for previously calculated modified sections.
            /// </summary>
            public void Load1(VelkaData VD)
            {
                var caclulatedModified = Sections.LoadCalculatedModifiedMemberSections(this, VD.workingFolder, VD.name); //načte již vypočtené ze složky... i ty starší
                if (caclulatedModified.Count > 0)
                {
                    for (int i = 0, dum = caclulatedModified.Count; i < dum; i++)
                    {
                        AddMemberSection(caclulatedModified[i]);
                    }
                }
            }

            /// <summary>
            /// Returns early when there are no analyses or no usable modifications. Otherwise it
            /// asks VD to create modified sections and adds each one unless an existing child of
            /// the same original already matches it.
            /// </summary>
            public void Load2(VelkaData VD, Analyses analyses)
            {
                if (analyses == null || analyses.analysis.Count == 0)
                {
                    return;
                }

                //pokud pracuju s modelem stárnutí a nejsou předpočteny výsledky, pak to nedokážu a záporně. jinak to provedu, abych mohl porovnat (pokud je pouze jedno stárnutí pro všehcny) delší dobu stárnutí, spolu s geometrickou modifikací a tím ušetřit čas
                if (VD.mesh != null)
                {
                   VD.ApplyAgingAges();
                }

                HashSet<int> ids = new HashSet<int>();
                var modifications = new List<StructureModification>();
                foreach (var an in analyses.analysis)
                {
                    var modification = an.modification;
                    if (modification != null)
                    {
                        // Without a mesh, any modification that uses an aging DLL on a member or
                        // surface is skipped entirely.
                        if (VD.mesh == null && (modification.members.Any(x => x is StructureModification.MemberModification m && m.aging_dll != null) || modification.surfaces.Any(x => x.aging_dll != null)))
                        {
                            continue;
                        }


                        // Ids of 0 or below are always kept, while positive ids are kept once,
                        // first occurrence first. For example, modification ids 3, 3, 0, 0 keep
                        // the first 3 and both 0s.
                        if (modification.id <= 0 || ids.Add(modification.id))
                        {
                            modifications.Add(modification);
                        }
                    }
                }

                if (modifications.Count == 0)
                {
                    return;
                }


                // Holds the member section count before additions; it is passed to SetIdIx and
                // increments only for sections actually added.
                var olds = member_sections.Count;
                var created = VD.CreateModifiedSection(modifications); //vytvo¨ modifikované prvky
                if (created.Count > 0)
                {
                    int member_section_id = member_sections_table.sections.Keys.Max() + 1;
                    for (int dum = created.Count, i = 0; i < dum; i++)
                    {
                        bool exists = false;
                        // Children are looked up under id_org, or under the section's own id when
                        // id_org is null.
                        if (member_sections_table.sections_children.TryGetValue(created[i].id_org ?? created[i].id, out var children))
                        {
                            // When matcsx is blank, the string is rebuilt from CreateMatcsString,
                            // the same way as for each existing child below, so both sides are
                            // compared in the same form.
                            var matcsx1 = string.IsNullOrWhiteSpace(created[i].matcsx) ? string.Join("", Section_geometry.CreateMatcsString(created[i])) : created[i].matcsx;
                            //pokud již existuje, tak nová přírada
                            foreach (var child in children)
                            {
                                var oldDum = (Section_geometry)GetMemberSectionById(child);
                                var matcsx0 = string.IsNullOrWhiteSpace(oldDum.matcsx) ? string.Join("", Section_geometry.CreateMatcsString(oldDum)) : oldDum.matcsx;
                                // A match needs the same section2 and MATCSX strings that are
                                // equal within MatcsxKey's tolerance. Otherwise the child is not
                                // treated as the same section.
                                if (oldDum.section2 == created[i].section2 && Section_geometry.MatcsxKey.ToleranceEquals(matcsx0, matcsx1))
                                {//pokud je nová přírůstka shodná s tou původní, tak se původní znovu nevytváří
                                    exists = true;
                                    break;
                                }
                            }
                        }

                        //tady se vytváří nová přírůstka... pokud neexistuje shodná... 
                        if (!exists)
                        {
                            // Ids and counters advance only here, so skipped duplicates leave no
                            // gaps. For example, if the largest key is 7 and two of three created
                            // sections are new, they get ids 8 and 9.
                            created[i].SetIdIx(created[i].id_org.Value, member_section_id++, olds++, true);
                            AddMemberSection(created[i]);
                        }
                    }
                }
            }


            /// <summary>
            /// Gathers the start and end section ids of every part of every member, plus the
            /// sections named by centre 1D finite element data of the section type. The set's
            /// initial capacity is the number of member sections.
            /// </summary>
            public System.Collections.Generic.HashSet<int> GetUsedMemberSections(Members members, FiniteElementData finiteElementData)
            {
                System.Collections.Generic.HashSet<int> ids = new System.Collections.Generic.HashSet<int>(member_sections.Count);
                for (int i = 0; i < members.member.Count; i++)
                {
                    members.member[i].parts.ForEach(x =>
                    {
                        ids.Add(x.start_section.id);
                        ids.Add(x.end_section.id);
                    });
                }

                if (finiteElementData != null)
                {
                    foreach (var item in finiteElementData.finite_element_data_1d_center)
                    {
                        if (item.type == FiniteElementData.FiniteElementData1dCenter.e_type.section)
                        {
                            ids.Add(item.section);
                        }
                    }
                }

                return ids;
            }

            /// <summary>
            /// Re-applies materials to each geometry section and compares the JSON of its material
            /// table before and after, ignoring "ix" properties. On a change, a deep clone of the
            /// updated section is added with a new id of maximum key plus one. The original section
            /// keeps the new materials as well.
            /// </summary>
            public void SetMaterials(Materials materials)
            {
                for (int i = 0; i < member_sections.Count; i++)
                {
                    if (member_sections[i] is Section_geometry geom)
                    {
                        //pokud se materiál nezmění, tak se ponechá stávající prvek a neřeší se
                        var oldSerialize = JsonConvert.SerializeObject(geom.GetMaterialTable(), Formatting.None, new JsonSerializerSettings() { ContractResolver = new IgnorePropsResolver(new[] { "ix" }) });
                        geom.SetMaterials(materials);
                        var newSerialize = JsonConvert.SerializeObject(geom.GetMaterialTable(), Formatting.None, new JsonSerializerSettings() { ContractResolver = new IgnorePropsResolver(new[] { "ix" }) });

                        if (!string.Equals(oldSerialize, newSerialize))
                        {
                            var g = DeepClone(geom, false);
                            // Using id_org ?? id makes a clone of a clone point to the root
                            // section rather than to its direct parent.
                            g.SetIdIx((geom.id_org ?? geom.id), member_sections_table.sections.Keys.Max() + 1, member_sections.Count, true);
                            g.SetGuid(false, Guid.NewGuid());
                            AddMemberSection(g);
                        }
                    }
                }
            }

            /// <summary>
            /// Merges both interpolation maps, projecting modified keys to their triple. Each
            /// created entry whose section is not done becomes a SectionTask. Nothing here records
            /// which entries were turned into tasks, so a repeated call returns tasks again for
            /// sections still not done.
            /// </summary>
            public System.Collections.Generic.List<VelkaData.Task> CreateSectionGeometryInterpolationTasks(TaskInfo ti, System.Collections.Generic.List<System.Guid> postCalcDep = null)
            {
                System.Collections.Generic.List<VelkaData.Task> ret = new System.Collections.Generic.List<VelkaData.Task>();
                var dum = created_mem_secs_geom_interpolation.ToList();
                foreach (var item in created_mem_secs_geom_interpolation_modified)
                {
                    dum.Add(new KeyValuePair<(int main_id, int main_node, double coef), (int id, bool created)>((item.Key.main_id, item.Key.main_node, item.Key.coef), item.Value));
                }

                foreach (var item in dum)
                {
                    if (item.Value.created)
                    {
                        var currentSection = (Section_geometry)GetMemberSectionById(item.Value.id);

                        // Sections whose guid_info reports done need no task and add no
                        // dependencies.
                        if (!currentSection.guid_info.done)
                        {
                            var dum1 = new SectionTask(currentSection, -1);
                            if (TryGetMemberSection(item.Key.main_id, out var main))
                            {
                                var sectionGeomMain = (Section_geometry)main;
                                if (!sectionGeomMain.guid_info.done)
                                {
                                    // A main section that is still pending must finish first, so
                                    // its task goes onto the pre-list.
                                    dum1.preList.Add(sectionGeomMain.guid_info.task);
                                }
                            }

                            if (TryGetMemberSection(item.Key.main_node, out var node))
                            {
                                var sectionGeomPoint = (Section_geometry)node;
                                if (!sectionGeomPoint.guid_info.done)
                                {
                                    dum1.preList.Add(sectionGeomPoint.guid_info.task);
                                }
                            }

                            // For an unmodified entry, this lookup finds the entry itself and the
                            // id check excludes it. For a modified entry, it adds the task of the
                            // matching unmodified interpolated section as a prerequisite.
                            if (created_mem_secs_geom_interpolation.TryGetValue(item.Key, out var dumSec) && dumSec.id != currentSection.id && TryGetMemberSection(dumSec.id, out var MSpp))
                            {
                                var cppp = (Section_geometry)MSpp;
                                if (!cppp.guid_info.done)
                                {
                                    dum1.preList.Add(cppp.guid_info.task);
                                }
                            }

                            // Every GUID in postCalcDep is appended to each task's post-list.
                            if (postCalcDep != null)
                            {
                                postCalcDep.ForEach(x =>
                                {
                                    dum1.postList.Add(x);
                                });
                            }

                            ret.Add(dum1);
                        }
                    }
                }
                return ret;
            }

            /// <summary>
            /// Walks the children of every original section and returns the geometry sections that
            /// are not done, have no section2, and were not returned before. Each returned id is
            /// recorded and reported through MemberSectionGeometryTaskCreated. Children with a
            /// section2 are not recorded, so they are examined again on every call.
            /// </summary>
            public System.Collections.Generic.List<Section_geometry> TakeSectionsMissingTasks()
            {
                var ret = new List<Section_geometry>();
                foreach (var item in member_sections_table.sections_children)
                {
                    foreach (var child in item.Value)
                    {
                        if (!section_tasks_created.Contains(child))
                        {
                            if (GetMemberSectionById(child) is Section_geometry geom)
                            {
                                if (!geom.guid_info.done)
                                {
                                    if (geom.section2 == null)
                                    {
                                        section_tasks_created.Add(child);
                                        MemberSectionGeometryTaskCreated(geom);
                                        ret.Add(geom);
                                    }
                                }
                            }
                        }
                    }
                }
                return ret;
            }
        }
    }
}
