/*
 * Builds one load case from its XML record, turning each load array into typed load objects that
 * resolve their references against the model passed in as VelkaData. Lists left without XML data
 * stay empty instead of null, and the import-deformation overloads build a case whose only content
 * is a deformation. MergeLoads appends another case's seven load lists to this one's.
 */
using System.Runtime.ExceptionServices;

namespace SolverM
{
    public partial class VelkaData
    {
        //
        //  Obsažené zatěžovací stavy
        //                                  => Common
        [Serializable]
        public partial class LoadCase
        {
            public int id { get; private set; }
            public int ix { get; private set; }
            public bool isThermalLoad {  get; private set; }

            public List<OwnLoad> own_load { get; private set; } = new List<OwnLoad>();
            public List<NodalLoad> nodal_load { get; private set; } = new List<NodalLoad>();
            public List<MemberLoad> member_load { get; private set; } = new List<MemberLoad>();
             public List<LineLoad> line_load { get; private set; } = new List<LineLoad>();
            public List<SurfaceLoad> surface_load { get; private set; } = new List<SurfaceLoad>();
            public List<SurfaceLoad_Free> free_load { get; private set; } = new List<SurfaceLoad_Free>();
            public List<SolidLoad> solid_load { get; private set; } = new List<SolidLoad>();
            public NodalLoad_deformation.ImportDeformation? importDeformation { get; private set; }
            public SectionLoad? section_load {  get; private set; }
            public (int from, double multiplier)? inherited_loads { get; private set; }

            private LoadCase()
            {
            }
            public LoadCase(ref SolverMi.XML.load_case rlc, VelkaData VD, int index, bool control_references = true)
            {
                // The checked cast throws OverflowException when the XML id is larger than
                // int.MaxValue, so an id never wraps to a negative number.
                id = checked((int)rlc.id);
                ix = index;
                // The source analysis id goes through the same checked conversion; the multiplier
                // is kept as given.
                if (rlc.inherited_loads != null)
                    inherited_loads = (checked((int)rlc.inherited_loads.from_analysis), rlc.inherited_loads.multiplier);
                if (rlc.own_load != null)
                    for (int i = 0; i < rlc.own_load.Length; i++)
                    {
                        // own_load is empty when the loop starts, so own_load[i] is the element
                        // added from rlc.own_load[i].
                        own_load.Add(new(rlc.own_load[i]));
                        // An own-weight load must give at least one direction factor: only when
                        // a_x, a_y and a_z are all NaN is the case rejected.
                        if (double.IsNaN(own_load[i].a_x) && double.IsNaN(own_load[i].a_y) && double.IsNaN(own_load[i].a_z))
                            throw new Exception("Own factor not add on LC/Combination: " + this.id + "number index = " + i + ".");
                    }
                if (rlc.nodal_load != null)
                    for (int i = 0; i < rlc.nodal_load.Length; i++)
                    {
                        nodal_load.Add(new NodalLoad(ref rlc.nodal_load[i], ref VD));
                    }
                // Unlike nodal, line and free loads, member loads come from one factory call that
                // replaces the whole list, and control_references is passed on to it.
                if (rlc.member_load != null)
                    member_load = MemberLoad.CreateMemberLoad(rlc.member_load, ref VD, control_references);
                if (rlc.line_load != null)
                    for (int i = 0; i < rlc.line_load.Length; i++)
                    {
                        line_load.Add(new LineLoad(ref rlc.line_load[i], ref VD));
                    }
                if (rlc.surface_load != null)
                    surface_load = SurfaceLoad.CreateSurfaceLoad(rlc.surface_load, ref VD);
                if (rlc.free_load != null)
                    for (int i = 0; i < rlc.free_load.Length; i++)
                    {
                        free_load.Add(new SurfaceLoad_Free(rlc.free_load[i], ref VD));
                    }
                if (rlc.solid_load != null)
                    solid_load = SolidLoad.CreateSolidLoad(rlc.solid_load, ref VD);
                // Runs only after every load list has been filled.
                InternalInicialization();
            }
            public static bool CreateLoadCase(SolverMi.XML.submodel_import_deformations sid,int index, out LoadCase LC)
            {
                // Wraps the imported deformation so it can be stored as the case's
                // importDeformation.
                var def = new NodalLoad_deformation.ImportDeformation(sid);
                // Passes 0 and the given index, the deformation, and null for every other
                // argument.
                return CreateLoadCase(out LC, 0,index, null, null, null, null, null, null, null, def, null);
            }
            public static bool CreateLoadCase(SolverMi.XML.artificial_shape_for_visualization sid, int index, out LoadCase LC, int analysisId)
            {
                // Same as the overload above, but the wrapper also receives the analysis id.
                var def = new NodalLoad_deformation.ImportDeformation(sid,analysisId);
                return CreateLoadCase(out LC, 0,index, null, null, null, null, null, null, null, def, null);
            }
            private void MergeLoads(VelkaData.LoadCase lc)
            {
                // Only the seven lists are appended; importDeformation, section_load and
                // inherited_loads of lc are not copied.
                own_load.AddRange(lc.own_load);
                nodal_load.AddRange(lc.nodal_load);
                member_load.AddRange(lc.member_load);
                line_load.AddRange(lc.line_load);
                surface_load.AddRange(lc.surface_load);
                free_load.AddRange(lc.free_load);
                solid_load.AddRange(lc.solid_load);
            }
        }
    }
}
