using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// The input the model was built from; kept for the parts read after the model (the
        /// generated moving load sequences). Null for models not built from an input.
        /// </summary>
        [field: NonSerialized]
        public SolverMi.XML.solver_input SI { get; set; }

        public partial class MovingLoads
        {
            /// <summary>Where the loads of a moving load act.</summary>
            public enum e_target { Members, Surfaces }

            /// <summary>
            /// One moving load: its sequences of load cases along line sets, the kind of target
            /// and, for a load on surfaces, the surfaces that carry it.
            /// </summary>
            [Serializable]
            public class MovingLoad
            {
                public int id { get; private set; }
                public List<MovingLoadSequence> sequence { get; private set; } = new List<MovingLoadSequence>();
                public e_target target { get; private set; }
                public List<int> surfaces_for_2d_load { get; private set; } = new List<int>();

                /// <summary>A load travelling over surfaces (2D) rather than along members.</summary>
                public bool _2D => target == e_target.Surfaces || surfaces_for_2d_load.Count > 0;

                public MovingLoad(int id, List<MovingLoadSequence> sequence, e_target target, List<int> surfaces_for_2d_load)
                {
                    this.id = id;
                    this.sequence = sequence ?? new List<MovingLoadSequence>();
                    this.target = target;
                    this.surfaces_for_2d_load = surfaces_for_2d_load ?? new List<int>();
                }

                public static e_target Convert(SolverMi.XML.moving_load_target target) => target switch
                {
                    SolverMi.XML.moving_load_target.MEMBERS => e_target.Members,
                    SolverMi.XML.moving_load_target.SURFACES => e_target.Surfaces,
                    _ => throw new Exception($"Unknown moving load target \"{target}\"."),
                };

                /// <summary>The line sets of every sequence, in sequence order.</summary>
                public List<List<List<int>>> GetSeqLinesSets() => sequence.Select(s => s.line_sets).ToList();
            }

            /// <summary>
            /// The moving load of a static analysis: which moving load, the step of its positions,
            /// the factor of its loads and the influence analysis it is evaluated on, if any.
            /// </summary>
            [Serializable]
            public partial class Settings
            {
                public MovingLoad moving_load { get; private set; }
                public double step { get; private set; }
                public double factor { get; private set; } = 1.0;
                public int? influence_ref_id { get; private set; }

                public Settings(MovingLoad moving_load, double step, double factor, int? influence_ref_id)
                {
                    this.moving_load = moving_load;
                    this.step = step;
                    this.factor = factor;
                    this.influence_ref_id = influence_ref_id;
                }

                /// <summary>
                /// The loads of the analysis once the moving load is applied. The loads of the
                /// moving load (made by GetLoadsForMovingLoadId when the analysis was read) stay
                /// in the list as their own loadings, marked MovingLoads, and the positions are
                /// evaluated by the influence-line integration; the list is returned as it is,
                /// without the loadings that have no load case.
                /// </summary>
                public List<Loads> CreateLoads(MinorTask.TaskInfo.BasicInfo tiBase, List<Loads> loads, VelkaData vd)
                    => loads?.Where(l => l != null && (l.typ != Loads.e_type.MovingLoads || l.lc.Count > 0)).ToList() ?? new List<Loads>();
            }

            public partial class MovingLoadSequence
            {
                /// <summary>
                /// Permanent actions that go with a sequence: the load cases (id and factor) that
                /// are applied in every position of the sequence.
                /// </summary>
                [Serializable]
                public class PermanentActions
                {
                    public List<(int load_case, double factor)> load_cases { get; private set; } = new List<(int, double)>();

                    public PermanentActions(List<(int load_case, double factor)> load_cases)
                    {
                        this.load_cases = load_cases ?? new List<(int, double)>();
                    }

                    /// <summary>The permanent actions of a sequence: its load case references.</summary>
                    public static PermanentActions Convert(SolverMi.XML.moving_load_sequencePermanent_actions permanent_actions, VelkaData VD)
                        => permanent_actions == null ? null : Convert(permanent_actions.load_case, VD);

                    /// <summary>Null or an empty list of references gives no permanent actions.</summary>
                    public static PermanentActions Convert(SolverMi.XML.load_case_ref_in_analysis[] refs, VelkaData VD)
                    {
                        if (refs == null || refs.Length == 0) return null;
                        return new PermanentActions(refs.Select(r => (ConvertUint(r.@ref), r.multiplierSpecified ? r.multiplier : 1.0)).ToList());
                    }
                }
            }

            /// <summary>
            /// A moving load sequence from the input: the group, the multiplier (1 when not
            /// given), the line sets, the load cases with their distances, influence multipliers
            /// and the flag that leaves them out of the permanent actions, the eccentricity and
            /// the setback (null when neither component is given; a missing component is 0) and
            /// the permanent actions.
            /// </summary>
            public static MovingLoadSequence FromInput(SolverMi.XML.moving_load_sequence x, VelkaData VD)
            {
                int group = x.group;
                double multiplier = x.multiplierSpecified ? x.multiplier : 1;
                List<List<int>> lines = x.line_set?.Select(d => d.refs?.ToList() ?? new List<int>()).ToList() ?? new List<List<int>>();
                var set = (x.set ?? []).Select(e =>
                {
                    int _ref = ConvertUint(e.@ref);
                    var distance = MovingLoadSequence.ConvertDistance(e.distance);
                    (double, double)? multipliers = e.influence_multipliers == null ? null : (e.influence_multipliers[0], e.influence_multipliers[1]);
                    return (_ref, distance, multipliers, e.ignore_for_permanent_actionsSpecified && e.ignore_for_permanent_actions);
                }).ToList();
                (double, double)? eccentricity = x.eccentricity == null || (!x.eccentricity.ySpecified && !x.eccentricity.zSpecified)
                    ? null : (x.eccentricity.ySpecified ? x.eccentricity.y : 0, x.eccentricity.zSpecified ? x.eccentricity.z : 0);
                (double, double)? setback = x.setback == null || (!x.setback.startSpecified && !x.setback.endSpecified)
                    ? null : (x.setback.startSpecified ? x.setback.start : 0, x.setback.endSpecified ? x.setback.end : 0);
                return new MovingLoadSequence(group, multiplier, lines, set, eccentricity, setback, MovingLoadSequence.PermanentActions.Convert(x.permanent_actions, VD));
            }

            /// <summary>Context of reading the moving loads of the input: the model, for the references.</summary>
            private sealed class Local_structure
            {
                public VelkaData VD;

                /// <summary>
                /// One sequence of a moving load from the input. The input sequence has the
                /// layout of the generated sequences (moving_load_sequence), so it is read the
                /// same way.
                /// </summary>
                public MovingLoadSequence ReadSequence(SolverMi.XML.moving_loadSequence x) => FromInput(x, VD);
            }
        }
    }
}
