using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Factor the imperfection run scales the materials by (see
        /// StructureModification.CreateImperfectionModification); elastic supports are scaled by
        /// the same factor so that the deformed shape keeps the ratio of structure to support
        /// stiffness.
        /// </summary>
        const double imperfectionStiffnessFactor = 1e-6;

        /// <summary>
        /// Sets the aging age (the time in days at which the concrete modulus is evaluated) on
        /// the member and surface modifications of every analysis that is computed once, at the
        /// start of its time axis. The age is the start time of the analysis; entries that
        /// already carry an age keep it.
        /// </summary>
        public void ApplyAgingAges()
        {
            if (analyses?.analysis == null) return;
            foreach (var a in analyses.analysis)
            {
                var td = a?.timeDependent;
                var mod = a?.modification;
                if (td == null || mod == null || !td.only_calculation_at_t_start) continue;
                long age = Convert.ToInt64(td.time_start);
                foreach (var m in mod.members)
                {
                    if (m is StructureModification.MemberModification mm && mm.aging_dll == null && !mm.deactivate)
                        mm.aging_dll = age;
                }
                foreach (var s in mod.surfaces)
                {
                    if (s.aging_dll == null && !s.deactivate)
                        s.aging_dll = age;
                }
            }
        }

        /// <summary>
        /// Pulley cable of the current kind: a cable member whose line runs over more than two
        /// nodes (the intermediate nodes are the pulleys). Cables of the old pulley type are
        /// reported through members.pulley_old and are not matched again.
        /// </summary>
        bool IsPulleyCable(Member m)
            => m is Member_Cable
               && m.line?.GetNodes().Count() > 2
               && members.pulley_old?.Contains(m.id) != true;

        /// <summary>
        /// Drops what a model with deactivations no longer uses: supports that are left without
        /// any node, line or surface, and the empty component lists they carried.
        /// </summary>
        public void DeleteUselessData()
        {
            if (supports == null) return;
            foreach (var k in supports.nodal_support.Where(x => x.Value.node == null || x.Value.node.Count == 0).Select(x => x.Key).ToList())
                supports.nodal_support.Remove(k);
            foreach (var k in supports.line_support.Where(x => x.Value.line == null || x.Value.line.Count == 0).Select(x => x.Key).ToList())
                supports.line_support.Remove(k);
            foreach (var k in supports.surface_support.Where(x => x.Value.surfaces == null || x.Value.surfaces.Count == 0).Select(x => x.Key).ToList())
                supports.surface_support.Remove(k);
        }

        /// <summary>
        /// For the imperfection run (imperfectionSupportModification set), scales every finite
        /// elastic support constant (nodal, line and surface supports) by the factor applied to
        /// the materials. Rigid components and components without a constant are left as they
        /// are.
        /// </summary>
        void ApplyImperfectionModification(StructureModification structModif)
        {
            if (structModif == null || !structModif.imperfectionSupportModification || supports == null) return;
            IEnumerable<List<Spring_base>> lists =
                supports.nodal_support.Values.Select(x => x.components)
                .Concat(supports.line_support.Values.Select(x => x.components))
                .Concat(supports.surface_support.Values.Select(x => x.components));
            foreach (var list in lists)
            {
                if (list == null) continue;
                foreach (var c in list)
                {
                    if (c is Spring_linear sl && sl.rigid != true && !double.IsNaN(sl.c) && sl.c > 0)
                        sl.ModifyC(sl.c * imperfectionStiffnessFactor);
                }
            }
        }
    }
}

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Degrees of freedom of one mesh node for the model type: 3 for a plate (w, φx, φy) and
        /// for the plane models (u, w and one rotation), 6 for a shell and the 3D models.
        /// </summary>
        static int DofPerNode(model_type model) => model switch
        {
            model_type.PLATE => 3,
            model_type.WALL_XY or model_type.WALL_XZ or model_type.WALL_XZ_PLANE_STRAIN or model_type.WALL_XZ_ROTATIONAL_SYMMETRY => 3,
            model_type.WARPING => 7,
            _ => 6,
        };

        /// <summary>
        /// Number of equations of the mesh: nodes × degrees of freedom per node, less the
        /// rigidly supported degrees of freedom when withoutSupported is set. 0 without a mesh.
        /// </summary>
        public long GetNeq(bool withoutSupported)
        {
            if (mesh?.xyz == null) return 0;
            long neq = (long)mesh.xyz.count * DofPerNode(globalStructureSettings.model);
            if (withoutSupported && supports != null)
                neq -= supports.GetSupportedRigidNeq(mesh);
            return Math.Max(neq, 0);
        }
    }
}

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Section geometries modified by the member modifications that change the concrete
        /// (aging age, creep factor other than 1, or a material change): for every section
        /// geometry at the start or end of a part of a modified member, a copy with the
        /// modification applied. The copy keeps the source id as id_org (the caller gives it its
        /// new id); each section is copied once per member modification.
        /// </summary>
        public List<Section_geometry> CreateModifiedSection(List<StructureModification> modifications)
        {
            var created = new List<Section_geometry>();
            if (modifications == null || members == null) return created;
            foreach (var sm in modifications)
            {
                foreach (var mb in sm.members)
                {
                    if (mb is not StructureModification.MemberModification mm || mm.members == null) continue;
                    bool changesConcrete = mm.aging_dll.HasValue || (mm.creep.HasValue && mm.creep.Value != 1.0) || mm.material_change?.Count > 0;
                    if (!changesConcrete) continue;
                    var done = new HashSet<int>();
                    foreach (int memberId in mm.members)
                    {
                        if (!members.memberIds.ContainsKey(memberId)) continue;
                        var member = members.GetMemberById(memberId);
                        foreach (var part in member.parts ?? new List<MemberPart>())
                        {
                            foreach (var section in new[] { part.start_section, part.end_section })
                            {
                                if (section is not Section_geometry g || !done.Add(g.id)) continue;
                                var copy = DeepClone(g, false);
                                copy.SetIdIx(g.id_org ?? g.id, g.id, g.ix, true);
                                copy.Modify(mm, materials);
                                created.Add(copy);
                            }
                        }
                    }
                }
            }
            return created;
        }
    }
}
