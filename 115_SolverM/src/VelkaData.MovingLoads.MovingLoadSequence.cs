/*
 * Converts the moving-load sequences stored under the model's generated loads into
 * MovingLoadSequence objects, one per XML entry and in the same order. Optional XML values are
 * replaced by defaults, so the constructor always gets a multiplier, a flag and full tuples, while
 * eccentricity and setback become null when nothing was specified. An empty list comes back when
 * there are no sequences.
 */
using SolverM;
using static SolverMi.XML;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using static SolverM.VelkaData.MovingLoads;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class MovingLoads
        {
            public static List<MovingLoadSequence> CreateMovingLoadSequence(VelkaData VD)
            {
                // Covers a missing generated_loads element, a missing array and an empty array
                // alike.
                if (VD.SI.generated_loads == null || VD.SI.generated_loads.movingLoadSequences == null || VD.SI.generated_loads.movingLoadSequences.Length == 0)
                    return [];
                return VD.SI.generated_loads.movingLoadSequences.Select(x => {
                    int group = x.group;
                    // When the XML gives no multiplier, 1 is used.
                    double multiplier = x.multiplierSpecified ? x.multiplier : 1;
                    // Each line set becomes its own list of references, keeping the line order.
                    List<List<int>> lines = x.line_set.Select(d => d.refs.ToList()).ToList();
                    List<(int _ref, (double a_1, double a_2, int distanceType) distance, (double m1, double m2)? influene_multipliers, bool ignore_for_permanent_actions)> set = x.set.Select(e =>
                    {
                        int _ref = VelkaData.ConvertUint(e.@ref);
                        var distance = MovingLoadSequence.ConvertDistance(e.distance);
                        (double, double)? influene_multipliers = e.influence_multipliers == null ? null : (e.influence_multipliers[0], e.influence_multipliers[1]);
                        // The ignore flag counts as false unless it is specified.
                        return (_ref, distance, influene_multipliers, e.ignore_for_permanent_actionsSpecified ? e.ignore_for_permanent_actions : false);
                    }).ToList();
                    (double y, double z)? eccentricity = x.eccentricity == null || (!x.eccentricity.ySpecified && !x.eccentricity.zSpecified) ? null :(  x.eccentricity.ySpecified? x.eccentricity.y : 0,x.eccentricity.zSpecified? x.eccentricity.z : 0);
                    (double start, double end)? setback = x.setback == null || (!x.setback.startSpecified && !x.setback.endSpecified) ? null : (x.setback.startSpecified ? x.setback.start : 0,x.setback.endSpecified ? x.setback.end : 0);
                    return new MovingLoadSequence(group, multiplier, lines, set, eccentricity, setback, MovingLoadSequence.PermanentActions.Convert(x.permanent_actions, VD));
                }
                ).ToList();
            }

        }
    }
}
