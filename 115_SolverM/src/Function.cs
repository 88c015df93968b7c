/*
 * Blends two piecewise-linear functions, scales, shifts and trims node lists, builds a three-node
 * linear function, writes INTFCE text lines, checks that x increases, and evaluates y at any x,
 * including beyond the ends. Each function keeps a nodes list and an intervals list. MakeLinear
 * and Interpolate give intervals one entry fewer than nodes, and ModifyByShift inserts into both
 * together. The first and last interval types decide what happens before the first node and after
 * the last one, which GetFunctionalValue and ConvertToIrString read. The nested FittingFunction
 * turns a time diagram into shifted, scaled arrays. CalculateParameters then fills its fitted
 * arrays, rates the fit, and logs or throws by status.
 */
using Serilog;
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Function
        {
            /// <summary>
            /// Merges both functions onto the union of their x values and blends y at each x with
            /// coef. Inner intervals become Stiffness and the two end types are copied from first.
            /// Example: first at x {0,2} and second at x {0,1,2} give a result at x {0,1,2}, with
            /// first's y at x 1 read off its 0–2 segment.
            /// </summary>
            public static Function Interpolate(Function first, Function second, double coef)
            {
                // The nodes and intervals of this new instance are appended to further down
                // without being created here.
                Function result = new Function();
                // kontrola typu intervalu pri kombinaci
                if (first.intervals.First() != second.intervals.First() || first.intervals.Last() != second.intervals.Last())
                {
                    throw new Exception("Start and End type of the Function interval needs to be the same for its combination.");
                }
                // kontrola stejneho typu funkce
                if (first.fType != second.fType)
                {
                    throw new Exception("function_type of the Functions needs to be the same for its combination.");
                }
                result.fType = first.fType;
                // The out arrays are paired index by index into (x, y) tuples below.
                ListNodeToDoubleArrays(first.nodes, out double[] f1x, out double[] f1y);
                ListNodeToDoubleArrays(second.nodes, out double[] f2x, out double[] f2y);
                // intepolation
                // make a list of x and y (one list) and orders it by x
                List<(double x, double y)> newNodes1 = new List<(double, double)>(f1x.Length);
                List<(double x, double y)> newNodes2 = new List<(double, double)>(f2x.Length);
                for (int i = 0; i < f1x.Length; i++)
                {
                    newNodes1.Add((f1x[i], f1y[i]));
                }
                for (int i = 0; i < f2x.Length; i++)
                {
                    newNodes2.Add((f2x[i], f2y[i]));
                }
                // Sorting lets each pass below walk segments in increasing x.
                newNodes1 = newNodes1.OrderBy(x => x.x).ToList();
                newNodes2 = newNodes2.OrderBy(x => x.x).ToList();
                // add missing nodes
                int i1, j1, i1Start;
                // i1 and j1 keep the original counts while nodes are appended, so both passes only
                // walk original nodes; appended ones sit past those indices until the re-sort.
                i1 = newNodes1.Count;
                j1 = newNodes2.Count;
                // i1Start is the index of the first node of the other function not yet placed, so
                // each of its nodes is added once across all segments.
                i1Start = 0;
                // functions one
                for (int i = 0; i < i1 - 1; i++)
                {
                    // A node of function two lying left of newNodes1[i+1] is placed on segment i.
                    // Nodes before the first node land on segment 0 and those at or past the end
                    // land on the last segment, so both are extrapolated from the end segments.
                    // Nodes at an existing x are added too and dropped later as duplicates. With a
                    // single node in function one, the outer loop does not run and nothing is
                    // added. In the example, x 0, 1 and 2 are all added on segment 0–2.
                    for (int j = i1Start; j < j1; j++)
                    {
                        if (newNodes2[j].x < newNodes1[i + 1].x)
                        {
                            newNodes1.Add(SolverMc.Functions.CalcLinearInterpolation(newNodes1[i], newNodes1[i + 1], newNodes2[j].x));
                            i1Start++;
                        }
                        else if (i == i1 - 2)
                        {
                            newNodes1.Add(SolverMc.Functions.CalcLinearInterpolation(newNodes1[i], newNodes1[i + 1], newNodes2[j].x));
                            i1Start++;
                        }
                        else
                        {
                            // Leaves i1Start unchanged, so the next segment resumes with this
                            // node.
                            break;
                        }
                    }
                }
                // functions two
                i1Start = 0;
                // The same pass in the other direction. j covers only the original i1 nodes of
                // function one; in the example, x 0 goes onto segment 0–1 and x 2 onto the last
                // segment.
                for (int i = 0; i < j1 - 1; i++)
                {
                    for (int j = i1Start; j < i1; j++)
                    {
                        if (newNodes1[j].x < newNodes2[i + 1].x)
                        {
                            newNodes2.Add(SolverMc.Functions.CalcLinearInterpolation(newNodes2[i], newNodes2[i + 1], newNodes1[j].x));
                            i1Start++;
                        }
                        else if (i == j1 - 2)
                        {
                            newNodes2.Add(SolverMc.Functions.CalcLinearInterpolation(newNodes2[i], newNodes2[i + 1], newNodes1[j].x));
                            i1Start++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // list order by x
                newNodes1 = newNodes1.OrderBy(x => x.x).ToList();
                // After both passes each list also holds the other's x values, so sorting lines
                // them up index by index; in the example both become {0,0,1,2,2}.
                newNodes2 = newNodes2.OrderBy(x => x.x).ToList();
                // reload
                i1 = newNodes1.Count;
                j1 = newNodes2.Count;
                // interpolation
                for (int i = i1 - 1; i > -1; i--)
                {
                    // The loop walks backwards, so RemoveAt never shifts indices still to visit. A
                    // node whose x equals the previous one within 1e-16 is removed. The others get
                    // y blended from newNodes1[i].y and newNodes2[i].y by LinearInterpolation with
                    // coef. In the example indices 4 and 1 go, leaving {0,1,2}. The pairing by
                    // index needs newNodes2 to hold the same x at each kept index.
                    if (i == 0 || Math.Abs(newNodes1[i].x - newNodes1[i - 1].x) > 1e-16)
                    {
                        newNodes1[i] = (newNodes1[i].x, SolverMc.Functions.LinearInterpolation(newNodes1[i].y, newNodes2[i].y, coef));
                    }
                    else
                    {
                        newNodes1.RemoveAt(i);
                    }
                }
                // add to graph node
                for (int i = 0; i < newNodes1.Count; i++)
                {
                    // Each node after the first opens one Stiffness interval, so intervals ends
                    // one shorter than nodes.
                    result.nodes.Add(new GraphNode(newNodes1[i].x, newNodes1[i].y));
                    if (i > 0)
                    {
                        result.intervals.Add(Function.interval_type.Stiffness);
                    }
                }
                // set function end intervals
                result.intervals[0] = first.intervals.First();
                // The end types, equal in both inputs by the checks above, replace the first and
                // last Stiffness entries. With fewer than two merged nodes intervals is empty, and
                // indexing it throws.
                result.intervals[result.intervals.Count - 1] = first.intervals.Last();
                return result;
            }

            /// <summary>
            /// Scales y of inner nodes only, leaving the first and last y unchanged: y {1,4,6} with
            /// factor 2 gives {1,8,6}.
            /// </summary>
            public void Modify(double factor)
            {
                for (int i = 1; i < nodes.Count - 1; i++)
                {
                    nodes[i].SetY(nodes[i].y * factor);
                }
            }

            /// <summary>
            /// A factor of zero or below breaks the strictly increasing x order that
            /// ControlFunctionIsFunction requires.
            /// </summary>
            public void ScaleX(double factor)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    nodes[i].SetX(nodes[i].x * factor);
                }
            }

            /// <summary>
            /// Unlike Modify, the end nodes are scaled as well.
            /// </summary>
            public void ScaleY(double factor)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    nodes[i].SetY(nodes[i].y * factor);
                }
            }

            public void ModifyByShift(double shift_x, bool shift_y = false, int startIx = 0, bool addZero = false)
            {
                if (shift_y)
                {
                    // funkce se musi posunout
                    double shift_val = GetFunctionalValue(-shift_x);
                    // The offset is read at -shift_x before the x move below, since
                    // GetFunctionalValue reads the current nodes. The nodes are then moved by its
                    // negation.
                    GraphNode.MoveListInY(nodes, -shift_val, startIx);
                }
                GraphNode.MoveListInX(nodes, shift_x, startIx);
                // kontrola prvniho indexu!=0
                if (addZero && nodes.First().x > 0)
                {
                    // Adds an origin node when the function starts right of 0. The Stiffness entry
                    // inserted with it becomes the new lower end type, the old one moves to second
                    // place, and intervals stays one shorter than nodes.
                    nodes.Insert(0, new GraphNode(0, 0));
                    intervals.Insert(0, Function.interval_type.Stiffness);
                }
            }

            public void ModifyByTrim(double shift, int startIx = 0, bool addZero = false)
            {
                // TrimListInX gets the absolute shift, so the sign of shift has no effect. The
                // results are copied into the existing list objects rather than replacing them.
                var lists = GraphNode.TrimListInX(nodes, intervals, -1, Math.Abs(shift));
                nodes.Clear();
                intervals.Clear();
                nodes.AddRange(lists.Item1);
                intervals.AddRange(lists.Item2);
            }

            public void MakeLinear(double c)
            {
                // Replaces both lists with new ones holding three nodes on y = c*x; c = 2 gives
                // (-1,-2), (0,0), (1,2). Both ends are Stiffness when c exceeds 1e-12 and Rigid
                // otherwise, including for any negative c.
                nodes = new List<GraphNode>(3);
                nodes.Add(new GraphNode(-1, -c));
                nodes.Add(new GraphNode(0, 0));
                nodes.Add(new GraphNode(1, c));
                intervals = new List<Function.interval_type>(2);
                intervals.Add((c > 1e-12) ? Function.interval_type.Stiffness : Function.interval_type.Rigid);
                intervals.Add((c > 1e-12) ? Function.interval_type.Stiffness : Function.interval_type.Rigid);
            }

            /// <summary>
            /// Builds one INTFCE line per piece, numbered from 1 by i. Each line gives id, the
            /// piece number and its x range, then either LIN with the y at both ends or STRING with
            /// an expression in t. Without a function string the pieces come from the nodes;
            /// otherwise they come from the string.
            /// </summary>
            public string ConvertToIrString(int id, double function_end_time = 0)
            {
                string result = string.Empty;
                if (string.IsNullOrEmpty(function))
                {
                    // max is the index of the last node used. tearing_modif[1] leaves out the last
                    // node, and tearing_modif[0] makes the loop below skip the first. A max of 0
                    // or less yields an empty string.
                    int max = nodes.Count - 1;
                    if (tearing_modif[1])
                    {
                        max--;
                    }
                    if (max > 0)
                    {
                        int i = 1; // id funkce
                        // A null function_ends, or an end type with no case here such as Rigid,
                        // adds no lower piece.
                        switch (function_ends?.interval_low.Value)
                        {
                            case interval_type.Zero:
                                // Runs from float.MinValue to the first x, constant at the first
                                // y.
                                result += "INTFCE = " + id + ", NEW, " + i++ + ", " + float.MinValue + ", " + nodes[0].x + ", LIN, " + nodes[0].y + ", " + nodes[0].y + Environment.NewLine;
                                break;
                            case interval_type.Tearing:
                                // Emits zeros below the first used node.
                                result += "INTFCE = " + id + ", NEW, " + i++ + ", " + float.MinValue + ", " + nodes[(tearing_modif[0]) ? 1 : 0].x + ", LIN, 0, 0" + Environment.NewLine;
                                break;
                            case interval_type.Stiffness:
                                // Continues the first segment as slope*t+intercept; nodes (0,1)
                                // and (2,5) give slope 4/2 = 2 and intercept 1 - 0*2 = 1, so
                                // 2*t+1.
                                result += "INTFCE = " + id + ", NEW, " + i++ + ", " + float.MinValue + ", "
                                        + nodes[0].x +
                                        ", STRING, " +
                                        ((nodes[1].y - nodes[0].y) /
                                        (nodes[1].x - nodes[0].x)) + "*t+" + (nodes[0].y - nodes[0].x * (nodes[1].y - nodes[0].y) / (nodes[1].x - nodes[0].x)) +
                                        Environment.NewLine;
                                break;
                        }
                        // Emits one LIN piece per used segment, from nodes[j] to nodes[j+1].
                        for (int j = (tearing_modif[0]) ? 1 : 0; j < max; j++)
                        {
                            result += "INTFCE = " + id + ", NEW, " + i++ + ", " + nodes[j].x + ", " + nodes[j + 1].x + ", LIN, " + nodes[j].y + ", " + nodes[j + 1].y + Environment.NewLine;
                        }
                        switch (function_ends?.interval_up.Value)
                        {
                            case interval_type.Zero:
                                // The Zero end here holds the last y, as GetFunctionalValue
                                // does for a Zero end.
                                result += "INTFCE = " + id + ", NEW, " + i++ + ", " + nodes.Last().x + ", " + float.MaxValue + ", LIN, " + nodes.Last().y + ", " + nodes.Last().y + Environment.NewLine;
                                break;
                            case interval_type.Tearing:
                                // Starts at the last used node, which is one before the last node
                                // when tearing_modif[1] is set.
                                result += "INTFCE = " + id + ", NEW, " + i++ + ", " + nodes[max].x + ", " + float.MaxValue + ", LIN, 0, 0" + Environment.NewLine;
                                break;
                            case interval_type.Stiffness:
                                // Extends the segment between nodes max-1 and max with the same
                                // slope and intercept formula as the lower end.
                                result += "INTFCE = " + id + ", NEW, " + i++ + ", " + nodes.Last().x +
                                          ", " + float.MaxValue + ", STRING, " +
                                        ((nodes[max].y - nodes[max-1].y) /
                                        (nodes[max].x - nodes[max-1].x)) + "*t+" + (nodes[max - 1].y - nodes[max - 1].x * (nodes[max].y - nodes[max - 1].y) / (nodes[max].x - nodes[max - 1].x)) +
                                        Environment.NewLine;
                                break;
                        }
                    }
                }
                else
                {
                    // funkce
                    int i = 1; // id funkce
                    // prvni useky
                    if (function_ends?.interval_low.Value == interval_type.Zero)
                    {
                        // A Zero lower end holds the function's value at t = 0 for all earlier t,
                        // by replacing the whole word t with 0 in the expression.
                        result += "INTFCE = " + id + ", NEW, " + i++ + ", " + float.MinValue + ", 0" + ", STRING, " + SolverMc.Functions.ReplaceWholeWordTimeFunction(function, "t", "0") + Environment.NewLine;
                    }
                    // nastaveni funkce a posledni usek ...
                    result += "INTFCE = " + id + ", NEW, " + i++ + ", " + (((string.IsNullOrEmpty(result) && function_ends?.interval_low.Value != interval_type.Tearing) ? float.MinValue : 0)).ToString() + ", " + (function_time_limit ?? float.MaxValue) +
                        ", STRING, " + function + Environment.NewLine;
                    // The piece just added starts at float.MinValue only when no piece precedes it
                    // and the lower end is not Tearing; otherwise it starts at 0. It ends at
                    // function_time_limit or float.MaxValue. With a limit and a Zero upper end,
                    // the value at the limit is then held up to float.MaxValue.
                    if (function_time_limit != null && function_ends?.interval_up.Value == interval_type.Zero)
                    {
                        result += "INTFCE = " + id + ", NEW, " + i++ + ", " + function_time_limit + ", " + float.MaxValue + ", STRING, " + SolverMc.Functions.ReplaceWholeWordTimeFunction(function, "t", function_time_limit?.ToString()) + Environment.NewLine;
                    }
                }
                return result;
            }

            public void ControlFunctionIsFunction()
            {
                // Requires strictly increasing x, so equal neighbours throw too; empty and
                // one-node lists pass.
                for (int i = 0; i < nodes.Count - 1; i++)
                {
                    if (nodes[i].x >= nodes[i + 1].x)
                        throw new Exception("Value on Axis X (i + 1) :" + nodes[i + 1].x + " must be greater than time (i)" + nodes[i].x);
                }
            }

            // x je neco, jako cas (u rychlosti neni) -t
            public double GetFunctionalValue(double x)
            {
                // y holds the result for x outside the nodes; the loop below returns directly for
                // any x from the first to the last node x.
                double y = 0;
                // Below the first node the first interval type decides: Rigid and Zero hold the
                // first y, Tearing gives 0, and Stiffness extends the first segment. For example,
                // nodes starting at x 1 with a Tearing first interval give 0 at x 0. An empty node
                // list makes First throw.
                if (x < nodes.First().x)
                {
                    if (intervals.First() == interval_type.Rigid)
                    {
                        y = nodes.First().y;
                    }
                    else if (intervals.First() == interval_type.Tearing)
                    {
                        y = 0;
                    }
                    else if (intervals.First() == interval_type.Zero)
                    {
                        y = nodes.First().y;
                    }
                    else if (intervals.First() == interval_type.Stiffness)
                    {
                        int iFirst = 0;
                        // With a single node both indices point to it.
                        int iSecond = nodes.Count > 1 ? 1 : iFirst;
                        (double x, double y) n = SolverMc.Functions.CalcLinearInterpolation((nodes[iFirst].x, nodes[iFirst].y),
                            (nodes[iSecond].x, nodes[iSecond].y), x);
                        y = n.y;
                    }
                }
                else if (x > nodes.Last().x)
                {
                    // Above the last node the last interval type decides in the same way.
                    if (intervals.Last() == interval_type.Rigid)
                    {
                        y = nodes.Last().y;
                    }
                    else if (intervals.Last() == interval_type.Tearing)
                    {
                        y = 0;
                    }
                    else if (intervals.Last() == interval_type.Zero)
                    {
                        y = nodes.Last().y;
                    }
                    else if (intervals.Last() == interval_type.Stiffness)
                    {
                        int iLast = nodes.Count - 1;
                        int iPrevious = nodes.Count > 1 ? iLast - 1 : iLast;
                        (double x, double y) n = SolverMc.Functions.CalcLinearInterpolation((nodes[iPrevious].x, nodes[iPrevious].y),
                            (nodes[iLast].x, nodes[iLast].y), x);
                        y = n.y;
                    }
                }
                // Both segment ends are inclusive, so at an inner node the segment on its left
                // answers first. An interval type not tested above leaves y at 0 outside the
                // range.
                for (int i = 1; i < nodes.Count; i++)
                {
                    if (nodes[i - 1].x <= x && nodes[i].x >= x)
                    {
                        (double x, double y) n = SolverMc.Functions.CalcLinearInterpolation((nodes[i - 1].x, nodes[i - 1].y), (nodes[i].x, nodes[i].y), x);
                        return n.y;
                    }
                }
                return y;
            }

            /// <summary>
            /// Reduced XML input for calculation of material's parameters
            /// </summary>
            [Serializable]
            public partial class FittingFunction
            {
                public FittingFunction(diagram_xy Igraph, string material_type, int graf_type, int number_chain_elements, viscoelastic_properties_creep_or_properities creep_props = null,
                                       viscoelastic_properties_relaxation_or_properities relax_props = null, bool const_retardation = false)
                {
                    this.material_type = material_type;
                    this.graf_type = graf_type;
                    this.number_chain_elements = number_chain_elements;
                    this.const_retardation = const_retardation;
                    // A leading node whose y is exactly 0 is dropped and its x becomes the time
                    // origin; otherwise every node is kept and x is not shifted. For example,
                    // nodes (10,0),(20,5) give one entry: x is (20-10) times the factor below and
                    // y is 5.
                    int i0 = 0;
                    int n = Igraph.node.Length;
                    double t0 = 0.0;
                    // Time sequence verification
                    if (Igraph.node.First().y == 0.0)
                    {
                        i0 = 1;
                        t0 = Igraph.node.First().x;
                    }

                    diagram_x = new double[n - i0];
                    diagram_y = new double[n - i0];
                    for (int i = i0, d = 0; i < n; i++, d++)
                    {
                        // x is shifted to the origin and multiplied by a fixed factor; y is copied
                        // unchanged.
                        diagram_x[d] = ((Igraph.node[i].x - t0) * 0.0000115740740740740748);
                        diagram_y[d] = Igraph.node[i].y;
                    }

                    // Creep properties take precedence, and relaxation ones are read only when
                    // creep_props is null. threshold_norm is taken only when its Specified flag is
                    // set.
                    if (creep_props != null)
                    {
                        if (creep_props.threshold_normSpecified)
                        {
                            threshold_norm = creep_props.threshold_norm;
                        }
                        if (creep_props.controlled_point != null)
                        {
                            controlled_time = (long)creep_props.controlled_point.controlled_time;
                            threshold_time_percent = creep_props.controlled_point.threshold_time_percent;
                        }
                    }
                    else if (relax_props != null)
                    {
                        if (relax_props.threshold_normSpecified)
                        {
                            threshold_norm = relax_props.threshold_norm;
                        }
                        if (relax_props.controlled_point != null)
                        {
                            controlled_time = (long)relax_props.controlled_point.controlled_time;
                            threshold_time_percent = relax_props.controlled_point.threshold_time_percent;
                        }
                    }
                }

                /// <summary>
                /// The guid field still gets a new value from its initializer when this constructor
                /// runs.
                /// </summary>
                private FittingFunction() { }

                /// <summary>
                /// Compares the settings and both diagram arrays, the arrays within 1e-12 by
                /// CompareTwoArrays. Fitted results, thresholds and guid are not compared, so a
                /// fitted and an unfitted instance with equal input compare equal. A null ff or
                /// material_type throws.
                /// </summary>
                public bool Equals(FittingFunction ff)
                {
                    return
                    const_retardation == ff.const_retardation &&
                    graf_type == ff.graf_type &&
                    number_chain_elements == ff.number_chain_elements &&
                    material_type.Equals(ff.material_type) &&
                    SolverMc.Functions.CompareTwoArrays(diagram_x, ff.diagram_x, 1e-12) &&
                    SolverMc.Functions.CompareTwoArrays(diagram_y, ff.diagram_y, 1e-12);
                }

                /// <summary>
                /// Stores known results, so Calculated is true and CalculateParameters skips
                /// fitting; the diagram arrays and material_type stay null.
                /// </summary>
                public FittingFunction(double[] eta, double[] e_modulus_viscosity, bool const_retardation = false)
                {
                    this.eta = eta;
                    this.e_modulus_viscosity = e_modulus_viscosity;
                    this.const_retardation = const_retardation;
                }

                public FittingFunction(int number_chain_elements, double[] eta, double[] e_modulus_viscosity, bool const_retardation = false)
                : this(eta, e_modulus_viscosity, const_retardation)
                {
                    this.number_chain_elements = number_chain_elements;
                }

                /// <summary>
                /// Drops the zero start node and shifts x as the diagram_xy constructor does.
                /// hoursOnInput keeps x unscaled after the shift instead of applying the factor.
                /// The threshold and controlled point values stay null.
                /// </summary>
                public FittingFunction(List<GraphNode> graph, string material_type, int graf_type, int number_chain_elements, bool hoursOnInput = false,
                    bool const_retardation = false)
                {
                    this.material_type = material_type;
                    this.graf_type = graf_type;
                    this.number_chain_elements = number_chain_elements;
                    this.const_retardation = const_retardation;
                    int i0 = 0;
                    int n = graph.Count;
                    double t0 = 0.0;
                    // Time sequence verification
                    if (graph.First().y == 0.0)
                    {
                        i0 = 1;
                        t0 = graph.First().x;
                    }

                    diagram_x = new double[n - i0];
                    diagram_y = new double[n - i0];
                    for (int i = i0, d = 0; i < n; i++, d++)
                    {
                        diagram_x[d] = ((graph[i].x - t0) * (hoursOnInput ? 1 : 0.0000115740740740740748));
                        diagram_y[d] = graph[i].y;
                    }
                }

                public bool Calculated()
                {
                    // Both result arrays must be set; CalculateParameters relies on this to avoid
                    // repeating the fitting.
                    return eta != null && e_modulus_viscosity != null;
                }

                public static FittingFunction CalculateParameters(FittingFunction ff, bool persistence, Functions functions = null)
                {
                    if (functions != null)
                    {
                        // ff becomes whatever AddFittingFunction returns, so the fitting and its
                        // results apply to that returned instance.
                        ff = functions.AddFittingFunction(ff);
                    }

                    if (!ff.Calculated())
                    {
                        // arr holds eta first, then the moduli. With number_chain_elements 3,
                        // CopyArray gets bounds 0 to 2 for eta and 3 to 5 for e_modulus_viscosity.
                        FemPnLin.FittingIsoViscoElastic(ff.material_type, ff.graf_type, ff.number_chain_elements, ff.diagram_x.Length, ff.diagram_x, ff.diagram_y,
                                 persistence, out double[] arr, ff.const_retardation);

                        ff.eta = SolverMc.Functions.CopyArray(arr, 0, ff.number_chain_elements - 1);
                        ff.e_modulus_viscosity = SolverMc.Functions.CopyArray(arr, ff.number_chain_elements, (ff.number_chain_elements * 2) - 1);

                        // Rates the fit against the diagram using the controlled point and the
                        // norm threshold, with graf_type cast to InputType to choose the input
                        // kind.
                        SolverMc.Functions.FittingError(ff.diagram_x, ff.diagram_y, ff.eta, ff.e_modulus_viscosity, ff.controlled_time, ff.threshold_time_percent,
                                               ff.threshold_norm, out double? st_diff_time_p, out double r_norm, out double dif_p, out double dif_t,
                                               out string message, out int status, (SolverMc.Functions.InputType)ff.graf_type);
                        // These measures, like eta and e_modulus_viscosity, are stored before the
                        // status check, so they stay on ff even when the switch below throws.
                        ff.diff_time_percent = st_diff_time_p;
                        ff.diff_norm = r_norm;
                        ff.max_diff_percent = dif_p;
                        ff.max_diff_time = dif_t;

                        // The FittingError method returns a success/failure status together with an operation summary message.
                        switch (status)
                        {
                            case 0:
                                Log.Information("{Message}", message);
                                break;
                            case 1:
                            case 2:
                            case 3: // Convergence and tolerance problems. Potential error.
                                Log.Warning("{Message}", message);
                                break;
                            case 4:
                                Log.Error("{Message}", message);
                                throw new InvalidOperationException($"FittingError returned error status code {status}. {message}");
                            case -1:
                                Log.Fatal("{Message}", message);
                                throw new InvalidOperationException($"FittingError returned fatal status code {status}. {message}");
                            default:
                                Log.Warning("FittingError returned unknown status code {StatusCode}. {Message}", status, message);
                                break;
                        }
                    }

                    return ff;
                }

                /// <summary>
                /// Shifted and scaled times given to the fitting, set only by the constructors;
                /// diagram_x.Length is passed as the point count.
                /// </summary>
                public double[] diagram_x
                {
                    get;
                    private set;
                }

                public double[] diagram_y
                {
                    get;
                    private set;
                }

                public string material_type
                {
                    get;
                    private set;
                }

                public int graf_type
                {
                    get;
                    private set;
                }

                public int number_chain_elements
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Fitted results, null until CalculateParameters or a result constructor sets
                /// them.
                /// </summary>
                public double[] eta
                {
                    get;
                    private set;
                }

                public double[] e_modulus_viscosity
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Optional limits filled only by the diagram_xy constructor from creep or
                /// relaxation properties and passed to FittingError.
                /// </summary>
                public double? threshold_norm
                {
                    get;
                    private set;
                }

                public long? controlled_time
                {
                    get;
                    private set;
                }

                public double? threshold_time_percent
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Copied from the FittingError outputs during CalculateParameters.
                /// </summary>
                public double? diff_norm
                {
                    get;
                    private set;
                }

                public double? diff_time_percent
                {
                    get;
                    private set;
                }

                public double? max_diff_percent
                {
                    get;
                    private set;
                }

                public double? max_diff_time
                {
                    get;
                    private set;
                }

                public bool const_retardation
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Set per instance at creation and not compared by Equals, so each instance yields
                /// its own file name.
                /// </summary>
                public Guid guid = Guid.NewGuid();

                /// <summary>
                /// Make fitting file name for md input
                /// </summary>
                /// <param name="name">Run name</param>
                /// <returns>New file name for storing of fitting XML file</returns>
                public string GetFileName(string name)
                {
                    // Repeated calls on one instance return the same name, while two instances
                    // given the same run name differ by their guid.
                    return name + ".CuFi_" + guid.ToString();
                }
            }
        }
    }
}
