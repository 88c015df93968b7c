/*
 * Reads loading diagrams from a parsed solver_input into the Functions container: time diagrams,
 * accelerograms and footfall diagrams are keyed by converted id, and fitting functions come from
 * files in the working folder. Each diagram becomes either a Function, a FootFallFunction or an
 * Accelerogram. A Function stores a piecewise graph as nodes plus one interval_type per segment,
 * so nodes always outnumber intervals by one once built. SetGraph pads the graph with extra nodes
 * for the requested end extrapolation and then merges redundant segments. Accelerograms can be
 * written back out as text lines, and GetCSpring derives a stiffness from the graph around the
 * origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SolverMc;
using static SolverMi.XML;

namespace SolverM;

public partial class VelkaData
{
	public partial class Functions
	{
		private void LoadTimeDiagrams(solver_input si, VelkaData VD)
		{
			// When either the loading block or its array is absent, nothing is added and no error
			// is raised.
			if (si.loading != null && si.loading.time_diagram != null)
			{
				for (int i = si.loading.time_diagram.Length, I = 0; I < i; I++)
				{
					// The XML item is first resolved to a diagram base, then wrapped with
					// timeDiagram set so that start and end extrapolation are kept as
					// function_ends.
					diagram_xy_base value = GetDiagramBase(si.loading.time_diagram[I].item, VD);

					time_diagram.Add(ConvertUint(si.loading.time_diagram[I].id), new Function(value,
					                                                                          timeDiagram: true));
				}
			}
		}
		private void LoadAccelerograms(solver_input si, VelkaData VD)
		{
			if (si.loading != null && si.loading.accelerogram != null)
			{
				for (int i = si.loading.accelerogram.Length, I = 0; I < i; I++)
				{
					accelerogram.Add(ConvertUint(si.loading.accelerogram[I].id), new Accelerogram(si.loading.accelerogram[I]));
				}
			}
		}
		private void LoadFittingFunctions(VelkaData VD)
		{
			// fittingFunctions is replaced only when loading succeeds and yields a list; otherwise
			// the earlier value stays.
			if (Function.FittingFunction.LoadFromFiles(VD.name, VD.workingFolder, out var list) && list != null)
			{
				fittingFunctions = list;
			}
		}
		private void LoadFootfalls(solver_input si, VelkaData VD)
		{
			if (si.loading != null && si.loading.footfall_diagram != null)
			{
				for (int i = si.loading.footfall_diagram.Length, I = 0; I < i; I++)
				{
					footfall_diagrams.Add(ConvertUint(si.loading.footfall_diagram[I].id), new FootFallFunction(si.loading.footfall_diagram[I]));
				}
			}
		}

		public (Function diagram, SpectralAnalysis.e_spectrumType type) GetSpectrumDiagramById(int i)
		{
			// Spectrum diagrams sit in a list kept parallel to spectrum_diagram_id, so the id must
			// first be mapped to a position.
			return spectrum_diagram[SpectrumDiagramIdToIx(i)];
		}
		public Function GetTimeDiagramById(int i)
		{
			// Unlike spectrum diagrams, time diagrams and accelerograms are indexed directly by
			// their converted id.
			return time_diagram[i];
		}
		public Accelerogram GetAccelerogramById(int i)
		{
			return accelerogram[i];
		}
		private int SpectrumDiagramIdToIx(int i)
		{
			// An unknown id gives -1 here and is turned into an exception rather than an
			// out-of-range index.
			int ix = spectrum_diagram_id.FindIndex(x => x == i);
			return ix == -1 ? throw new Exception("SpectrumDiagram id: \"" + i + "\" was not found!") : ix;
		}

		/// <summary>
		/// A nonzero value is returned unchanged. With zero, the first node at the origin is found;
		/// the nearest later and nearest earlier nodes with both coordinates nonzero give slopes
		/// y/x, and the result is the geometric mean of their absolute values. Example: nodes
		/// (-2,-4), (0,0), (1,3) give slopes 3 and 2, so sqrt(6) ≈ 2.449. With no origin node, or
		/// no usable node on one side, the result is 0.
		/// </summary>
		public static double GetCSpring(List<GraphNode> nodes, double value)
		{
			double cspring = value;
			int cnt = nodes.Count;
			if (cspring == 0d)
			{
				// With eps at zero, any node with nonzero x and y qualifies, so a node lying on
				// either axis is skipped.
				double derivation_a = 0, derivation_b = 0, eps = 0;

				for (int i = 0; i < cnt; i++)
				{
					if (nodes[i].x == 0d && nodes[i].y == 0d)
					{
						for (int j = i + 1; j < cnt; j++)
						{
							if (Math.Abs(nodes[j].x) > eps && Math.Abs(nodes[j].y) > eps)
							{
								derivation_a = nodes[j].y / nodes[j].x;
								// Setting the loop counters to their limits ends the searches
								// after the first match and stops the outer loop after the first
								// origin node.
								j = cnt;
							}
						}
						for (int j = i - 1; j >= 0; j--)
						{
							if (Math.Abs(nodes[j].x) > eps && Math.Abs(nodes[j].y) > eps)
							{
								derivation_b = nodes[j].y / nodes[j].x;
								j = -1;
							}
						}
						cspring = Math.Sqrt(Math.Abs(derivation_a) * Math.Abs(derivation_b));
						i = cnt;
					}
				}
			}
			return cspring;
		}
		/// <summary>
		/// Same computation as the list overload, applied to raw XML nodes.
		/// </summary>
		public static double GetCSpring(diagram_xyNode[] nodes, double value)
		{
			double cspring = value;
			int cnt = nodes.Length;
			if (cspring == 0d)
			{
				double derivation_a = 0d, derivation_b = 0d, eps = 0d;
				for (int i = 0; i < cnt; i++)
				{
					if (nodes[i].x == 0d && nodes[i].y == 0d)
					{
						for (int j = i + 1; j < cnt; j++)
						{
							if (Math.Abs(nodes[j].x) > eps && Math.Abs(nodes[j].y) > eps)
							{
								derivation_a = nodes[j].y / nodes[j].x;
								j = cnt;
							}
						}
						for (int j = i - 1; j >= 0; j--)
						{
							if (Math.Abs(nodes[j].x) > eps && Math.Abs(nodes[j].y) > eps)
							{
								derivation_b = nodes[j].y / nodes[j].x;
								j = -1;
							}
						}
						cspring = Math.Sqrt(Math.Abs(derivation_a) * Math.Abs(derivation_b));
						i = cnt;
					}
				}
			}
			return cspring;
		}
		private bool TryGetCalculatedFittingParameters(string rootWorkingFolder, string name)
		{
			bool result = false;
			return result;
		}
	}

	[Serializable]
	public class Accelerogram
	{
		public int id { get; private set; }
		public List<AccelerogramNode> nodes { get; private set; } = [];
		/// <summary>
		/// Each XML node's ax, ay and az become the node's x, y and z, in input order.
		/// </summary>
		public Accelerogram(accelerogram accelerogram)
		{
			id = ConvertUint(accelerogram.id);
			int cnt = accelerogram.node.Length;
			for (int i = 0; i < cnt; i++)
			{
				nodes.Add(new AccelerogramNode(accelerogram.node[i].t, accelerogram.node[i].ax, accelerogram.node[i].ay, accelerogram.node[i].az));
			}
		}
		public Accelerogram() { } // pro serializaci

		/// <summary>
		/// Output is one header line with the id and the node count, then one line per node.
		/// Example: id 3 with two nodes starts with "FD_TIME_ACCEL_NLINE = 3, 2".
		/// </summary>
		public string ConvertToIrString()
		{
			string result = string.Empty;
			int cnt = nodes.Count;

			result += "FD_TIME_ACCEL_NLINE = " + id + ", " + cnt + Environment.NewLine;
			for (int i = 0; i < cnt; i++)
			{
				result += "FD_TIME_ACCEL_GRAPH = " + id + ", " + nodes[i].t + ", " + nodes[i].x + ", " + nodes[i].y + ", " + nodes[i].z + Environment.NewLine;
			}

			return result;
		}
	}

	[Serializable]
	public class AccelerogramNode
	{
		public double t { get; private set; }
		public double x { get; private set; }
		public double y { get; private set; }
		public double z { get; private set; }
		public AccelerogramNode(double t, double x, double y, double z)
		{
			this.t = t;
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	[Serializable]
	public class FootFallFunction
	{
		public int id { get; private set; }
		public int ix { get; private set; }
		public double? t_a { get; private set; }
		public (List<FootFallHarmonicLoad> harmonic_loads, SpectralAnalysis.e_spectrumType type) footfall_data { get; private set; }
		public (Function diagram, SpectralAnalysis.e_spectrumType type)? response_reduction { get; private set; }
		public (Function diagram, SpectralAnalysis.e_spectrumType type)? weighting_factors_xy { get; private set; }
		public (Function diagram, SpectralAnalysis.e_spectrumType type)? weighting_factors_z { get; private set; }

		public FootFallFunction() { } // pro serializaci

		/// <summary>
		/// Harmonic loads get their position in the input array as ix. An unspecified weighting
		/// factor becomes 1, an unspecified t_a leaves the field null, and each optional diagram
		/// stays null when its element is absent.
		/// </summary>
		public FootFallFunction(footfall_diagrams data)
		{
			id = ConvertUint(data.id);
			List<FootFallHarmonicLoad> harmonic_loads = [];
			for (int i = 0; i < data.harmonic_loads.harmonic_load.Length; i++)
			{
				harmonic_loads.Add(new FootFallHarmonicLoad(i, data.harmonic_loads.harmonic_load[i].value, data.harmonic_loads.harmonic_load[i].amplitude,
					data.harmonic_loads.harmonic_load[i].phase_shift,
					data.harmonic_loads.harmonic_load[i].weighting_factorSpecified ? data.harmonic_loads.harmonic_load[i].weighting_factor : 1d));
			}
			if (data.harmonic_loads.t_aSpecified)
			{
				t_a = data.harmonic_loads.t_a;
			}
			footfall_data = (harmonic_loads, ConvertResponseSpectrumDiagramType(data.harmonic_loads.type));

			if (data.response_reduction != null)
			{
				// Interpolation falls back to Linear when the input does not specify it, as
				// ConvertInterpolateType shows.
				response_reduction = (new Function(data.response_reduction,
					interpolate: Function.ConvertInterpolateType(data.response_reduction.interpolationSpecified,
						data.response_reduction.interpolation)),
					ConvertResponseSpectrumDiagramType(data.response_reduction.type));
			}
			if (data.weighting_factors_xy != null)
			{
				weighting_factors_xy = (new Function(data.weighting_factors_xy,
					interpolate: Function.ConvertInterpolateType(data.weighting_factors_xy.interpolationSpecified,
						data.weighting_factors_xy.interpolation)),
					ConvertResponseSpectrumDiagramType(data.weighting_factors_xy.type));
			}
			if (data.weighting_factors_z != null)
			{
				weighting_factors_z = (new Function(data.weighting_factors_z,
					interpolate: Function.ConvertInterpolateType(data.weighting_factors_z.interpolationSpecified,
						data.weighting_factors_z.interpolation)),
					ConvertResponseSpectrumDiagramType(data.weighting_factors_z.type));
			}
		}
	}

	[Serializable]
	public class FootFallHarmonicLoad
	{
		public int ix { get; private set; }
		public double value { get; private set; }
		public double amplitude { get; private set; }
		public double phase_shift { get; private set; }
		public double? weighting_factor { get; private set; }

		public FootFallHarmonicLoad() { } // pro serializaci

		/// <param name="ix"> ix in array of these structures </param>
		public FootFallHarmonicLoad(int ix, double value, double amplitude, double phase_shift, double? weighting_factor)
		{
			this.ix = ix;
			this.value = value;
			this.amplitude = amplitude;
			this.phase_shift = phase_shift;
			this.weighting_factor = weighting_factor;
		}
	}

	[Serializable]
	public partial class Function
	{
		/// <summary>
		/// Holds the textual definition when the function is built from diagram_xy_function;
		/// graph-based functions leave it empty.
		/// </summary>
		public string function = string.Empty;
		/// <summary>
		/// Index 0 and 1 are set when SetGraph inserts an extra zero-force tearing node at the
		/// start or the end.
		/// </summary>
		public bool[] tearing_modif { get; private set; } = new bool[2];
		public bool doNotMerge;
		public double? function_time_limit;
		/// <summary>
		/// Extrapolation beyond the first and last node, each side null when unspecified.
		/// </summary>
		public (interval_type? interval_low, interval_type? interval_up)? function_ends;
		public interpolate_type interpolate { get; private set; }
		public function_type fType;

		/// <summary>
		/// Segment i of intervals joins nodes[i] and nodes[i+1].
		/// </summary>
		public List<GraphNode> nodes { get; private set; } = [];
		public List<interval_type> intervals { get; private set; } = [];

		/// <summary>
		/// A node graph (diagram_xy) goes through SetGraph and keeps its end types only as a time
		/// diagram. A text definition (diagram_xy_function) is stored trimmed with its optional
		/// time limit and end types. Any other diagram type throws.
		/// </summary>
		public Function(diagram_xy_base diagram_base,
			bool mergeIntervalsWithSameDerivation = false,
			bool enableMoreFunctionValues = false,
			function_type functionType = function_type.Default,
			bool doNotMerge = false,
			VelkaData vd = null,
			bool timeDiagram = false,
			double coef_x = 1d,
			interpolate_type interpolate = interpolate_type.Linear)
		{
			fType = functionType;
			this.doNotMerge = doNotMerge;
			switch (diagram_base)
			{
				case diagram_xy diagram_original:
					SetGraph(diagram_original, mergeIntervalsWithSameDerivation, enableMoreFunctionValues, coef_x);
					if (timeDiagram && (
						    diagram_original.diagram_startSpecified ||
						    diagram_original.diagram_endSpecified))
					{
						function_ends = (
							!diagram_original.diagram_startSpecified ? null : ConvertToFunctionEnds(diagram_original.diagram_start),
							!diagram_original.diagram_endSpecified ? null : ConvertToFunctionEnds(diagram_original.diagram_end)
						);
					}
					break;
				case diagram_xy_function diagram_function:
					function = diagram_function.definition.Trim();
					if (string.IsNullOrWhiteSpace(function))
					{
						throw new Exception("Function contains no valid values: " + function + "!");
					}
					else
					{
						if (diagram_function.time_limitSpecified) { function_time_limit = diagram_function.time_limit; }
						if (diagram_function.diagram_startSpecified || diagram_function.diagram_endSpecified)
						{
							function_ends = (
								!diagram_function.diagram_startSpecified ? null : ConvertToFunctionEnds(diagram_function.diagram_start),
								!diagram_function.diagram_endSpecified ? null : ConvertToFunctionEnds(diagram_function.diagram_end)
							);
						}
						// CONTINUOUS ends map to Stiffness, which a text-defined function may not
						// use at either end.
						if (function_ends?.interval_low == interval_type.Stiffness || function_ends?.interval_up == interval_type.Stiffness)
						{
							throw new Exception($"Function {function} contains some invalid end type: {function_ends}!");
						}
					}
					break;
				default:
					throw new Exception("Unsupported diagram type " + JsonConvert.SerializeObject(diagram_base));
			}
			// Assigned after the switch, so both diagram kinds receive the requested
			// interpolation.
			this.interpolate = interpolate;
		}
		public Function(List<GraphNode> nodes, (interval_type? interval_low, interval_type? interval_up)? function_ends)
		{
			this.nodes = nodes;
		}
		private interval_type ConvertToFunctionEnds(extrapolation_type extrapolation_type)
		{
			// STOP maps to Rigid, TEARING to Tearing, YIELDING to Zero and CONTINUOUS to
			// Stiffness.
			return extrapolation_type switch
			{
				extrapolation_type.STOP => interval_type.Rigid,
				extrapolation_type.TEARING => interval_type.Tearing,
				extrapolation_type.YIELDING => interval_type.Zero,
				extrapolation_type.CONTINUOUS => interval_type.Stiffness,
				_ => throw new Exception("Unknown function extrapolation_type: " + JsonConvert.SerializeObject(extrapolation_type)),
			};
		}
		public static interpolate_type ConvertInterpolateType(bool definate, diagram_interpolation_type interpolate)
		{
			interpolate_type interpolate_type = interpolate_type.Linear;
			// When the interpolation is not specified, the result is Linear whatever value was
			// passed.
			if (definate)
			{
				interpolate_type = interpolate switch
				{
					diagram_interpolation_type.LINEAR => interpolate_type.Linear,
					diagram_interpolation_type.LOGARITHMIC => interpolate_type.Logarithmic,
					_ => throw new Exception("Unknown function interpolate_type: " + JsonConvert.SerializeObject(interpolate)),
				};
			}
			return interpolate_type;
		}
		/// <summary>
		/// Builds nodes and intervals in four stages: optional start padding, the input nodes
		/// scaled in x by coef_x, optional end padding, and a backward merge of equal neighbouring
		/// intervals.
		/// </summary>
		private void SetGraph(diagram_xy Igraph, bool mergeIntervalsWithSameDerivation = false, bool enableMoreFunctionValues = false, double coef_x = 1.0)
		{
			// A single node only forms a graph if both ends are given and neither is CONTINUOUS,
			// since otherwise no segment could be built.
			if (Igraph.node.Length == 1)
			{
				if (!Igraph.diagram_startSpecified || !Igraph.diagram_endSpecified)
				{
					throw new Exception("Wrong defined diagram. Only one point and not specifiel extrapolation_type on diagram_start or diagram_end.");
				}
				if (Igraph.diagram_start == extrapolation_type.CONTINUOUS || Igraph.diagram_end == extrapolation_type.CONTINUOUS)
				{
					throw new Exception("Extrapolation_type on diagram_start or diagram_end is same or type: CONTINUOUS");
				}
			}
			int cnt = 0;
			if (Igraph.diagram_startSpecified)
			{
				switch (Igraph.diagram_start)
				{
					case extrapolation_type.STOP:
						// STOP adds a point just left of the first node at a very large negative
						// value, joined by a Rigid segment.
						nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x - 1.0E-07, -1.0E+06));
						intervals.Add(interval_type.Rigid);
						break;
					case extrapolation_type.TEARING:
						// TEARING adds a flat Zero segment ending just before the first node; if
						// the first y is nonzero, a Tearing drop to zero is inserted as well, so
						// the curve falls to zero before the diagram starts.
						nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x - 1.0 - 1E-10, -1.0E-06));
						intervals.Add(interval_type.Zero);
						if (Igraph.node.First().y != 0.0)
						{
							nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x - 1E-10, 0.0));
							intervals.Add(interval_type.Tearing);
							tearing_modif[0] = true;
						}
						break;
					case extrapolation_type.YIELDING:
						// YIELDING continues the first value flatly one unit to the left, with a
						// tiny offset so the two nodes are not equal.
						nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x - 1, Igraph.node[cnt].y - 1.0E-06));
						intervals.Add(interval_type.Zero);
						break;
					case extrapolation_type.CONTINUOUS:
						break;
					default:
						throw new Exception("Unknown function extrapolation type \"" + Igraph.diagram_start.GetType() + "\"!");
				}
			}
			if (Igraph.node.Length > 0)
			{
				nodes.Add(new SolverM.VelkaData.GraphNode(Igraph.node[0].x * coef_x, Igraph.node[0].y));
				// The first input node adds no interval; every later node adds exactly one, which
				// keeps nodes one ahead of intervals.
				cnt = 1;
				while (cnt < Igraph.node.Length)
				{
					nodes.Add(new SolverM.VelkaData.GraphNode(Igraph.node[cnt].x * coef_x, Igraph.node[cnt].y));
					// Equal x means a vertical step: it is kept as Rigid only when multiple values
					// per x are allowed, otherwise the data is rejected.
					if (Igraph.node[cnt].x == Igraph.node[cnt - 1].x)
					{
						if (enableMoreFunctionValues)
						{
							intervals.Add(interval_type.Rigid);
						}
						else
						{
							throw new Exception("Wrong data in diagram !");
						}
					}
					else
					{
						bool notExtended = true;
						// notExtended is false for the first segment when the start has no
						// extrapolation and for the last segment when the end has none.
						if (cnt == 1 && !Igraph.diagram_startSpecified)
						{
							notExtended = false;
						}
						if (cnt + 1 == Igraph.node.Length && !Igraph.diagram_endSpecified)
						{
							notExtended = false;
						}
						double angle = Math.Atan(Math.Abs(Igraph.node[cnt].y - Igraph.node[cnt - 1].y) / Math.Abs(Igraph.node[cnt].x - Igraph.node[cnt - 1].x));
						// 1.5707963265 is just below π/2, so only slopes steeper than about 3.4e9
						// qualify, and only on an unextended end segment when merging is enabled.
						if (mergeIntervalsWithSameDerivation && !notExtended && angle > 1.5707963265d)
						{
							intervals.Add(interval_type.Rigid);
						}
						else if (Igraph.node[cnt].y == Igraph.node[cnt - 1].y)
						{
							intervals.Add(interval_type.Zero);
						}
						else
						{
							intervals.Add(interval_type.Stiffness);
						}
					}
					cnt++;
				}
			}
			if (Igraph.diagram_endSpecified)
			{
				// After the node loop cnt equals the node count, so this steps back to the last
				// input node.
				cnt--;
				switch (Igraph.diagram_end)
				{
					case extrapolation_type.STOP:
						intervals.Add(interval_type.Rigid);
						nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x + 1.0E-07, 1.0E+06));
						break;
					case extrapolation_type.TEARING:
						if (Igraph.node.Last().y != 0.0)
						{
							intervals.Add(interval_type.Tearing);
							nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x + 1E-10, 0.0));
							tearing_modif[1] = true;
						}
						intervals.Add(interval_type.Zero);
						// Mirrors the start: an optional Tearing drop to zero, then a flat Zero
						// segment one unit to the right.
						nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x + 1.0 + 1E-10, 1.0E-06));
						break;
					case extrapolation_type.YIELDING:
						intervals.Add(interval_type.Zero);
						nodes.Add(new GraphNode(Igraph.node[cnt].x * coef_x + 1, Igraph.node[cnt].y + 1.0E-06));
						break;
					case extrapolation_type.CONTINUOUS:
						break;
					default:
						throw new Exception("Unknown function extrapolation type \"" + Igraph.diagram_end.GetType() + "\"!");
				}
			}
			cnt = intervals.Count;
			// Walks backwards so that removing entry j leaves the indices still to be visited
			// unchanged. Removing intervals[j] and nodes[j] joins nodes[j-1] and nodes[j+1] into
			// one segment of the shared type.
			for (int j = cnt - 1; j > 0; j--)
			{
				var removeIntervalEqual = false;
				if (intervals[j] == intervals[j - 1])
				{
					// Two equal intervals where segment j has zero length make node j redundant.
					if (nodes[j + 1].x == nodes[j].x && nodes[j + 1].y == nodes[j].y)
					{
						removeIntervalEqual = true;
					}
					else
					{
						if (intervals[j - 1] == interval_type.Rigid && intervals[j] == interval_type.Rigid)
						{
							// Consecutive Rigid segments merge when both move in the same y
							// direction. Without the merge option, an origin node on the first or
							// last inner boundary is kept. Example: Rigid from (1,0) to (1,5) then
							// (1,5) to (1,9), with x nonzero, loses node (1,5).
							if (Math.Sign(nodes[j + 1].y - nodes[j].y) == Math.Sign(nodes[j].y - nodes[j - 1].y) &&
							    (mergeIntervalsWithSameDerivation || !((j == 1 || j == cnt - 1) && nodes[j].x == 0.0)))
							{
								removeIntervalEqual = true;
							}
						}
						else if (mergeIntervalsWithSameDerivation)
						{
							double der_a = SolverMc.Functions.CalcDerivation(nodes[j - 1].x, nodes[j - 1].y, nodes[j].x, nodes[j].y);
							double der_b = SolverMc.Functions.CalcDerivation(nodes[j].x, nodes[j].y, nodes[j + 1].x, nodes[j + 1].y);
							if (der_a == der_b)
							{
								removeIntervalEqual = true;
							}
							else if (!double.IsInfinity(der_a) && !double.IsInfinity(der_b) && Math.Abs(Math.Max(der_a, der_b) - Math.Min(der_a, der_b)) <= 0.000001 /*epsilon stiffness #EPS_STIFF #TOLERANCES*/)
							{
								removeIntervalEqual = true;
							}
						}
					}
				}
				if (removeIntervalEqual)
				{
					intervals.RemoveAt(j);
					nodes.RemoveAt(j);
				}
			}
		} // end of SetGraph() ##################################################################################
		/// <summary>
		/// INACTIVE_IF_NEGATIVE_FORCE gives a near-vertical rigid branch left of zero and stiffness
		/// hinge.value on [0,1]; INACTIVE_IF_POSITIVE_FORCE mirrors this. Any other type leaves
		/// nodes and intervals empty.
		/// </summary>
		public Function(spring_inefficacy hinge)
		{
			switch (hinge.inefficacy_type)
			{
				case spring_inefficacy_type.INACTIVE_IF_NEGATIVE_FORCE:
					nodes.Add(new SolverM.VelkaData.GraphNode(-0.0000000001, -1000));
					intervals.Add(interval_type.Rigid);
					nodes.Add(new SolverM.VelkaData.GraphNode(0, 0));
					intervals.Add(interval_type.Stiffness);
					nodes.Add(new SolverM.VelkaData.GraphNode(1, hinge.value));
					break;
				case spring_inefficacy_type.INACTIVE_IF_POSITIVE_FORCE:
					nodes.Add(new SolverM.VelkaData.GraphNode(-1, -hinge.value));
					intervals.Add(interval_type.Stiffness);
					nodes.Add(new SolverM.VelkaData.GraphNode(0, 0));
					intervals.Add(interval_type.Rigid);
					nodes.Add(new SolverM.VelkaData.GraphNode(0.0000000001, 1000));
					break;
			}
		}
		/// <summary>
		/// Every segment becomes Stiffness, fType is DoNotModify, and the caller's list object
		/// itself becomes nodes.
		/// </summary>
		public Function(List<GraphNode> nodes, bool doNotMerge = true)
		{
			this.doNotMerge = doNotMerge;
			fType = function_type.DoNotModify;
			this.nodes = nodes;

			int cnt = nodes.Count;
			for (int i = 1; i < cnt; i++)
			{
				intervals.Add(interval_type.Stiffness);
			}
		}
		public Function() { } // pro serializaci

		/// <summary>
		/// A leading node with y equal to 0 is dropped and its x becomes the time origin. The
		/// remaining x values are shifted and divided by 86400 (60·60·24), and the y values are
		/// passed with them to the visco-elastic fitting.
		/// </summary>
		public static void FunctionForFitting(diagram_xy Igraph, string material_type, int graf_type, int number_chain_elements, bool persistence, out double[] eta, out double[] e_modulus_viscosity)
		{
			int start = 0;
			int ui_num = Igraph.node.Length;
			double cas_start = 0;
			if (Igraph.node.First().y == 0)
			{
				start = 1;
				cas_start = Igraph.node.First().x;
			}
			double[] time = new double[ui_num - start];
			double[] mara = new double[ui_num - start];
			for (int j = start, k = 0; j < ui_num; j++, k++)
			{
				time[k] = (Igraph.node[j].x - cas_start) * (1.0 / (60.0 * 60.0 * 24.0));
				mara[k] = Igraph.node[j].y;
			}
			FemPnLin.FittingIsoViscoElastic(material_type, graf_type, number_chain_elements, time.Length, time, mara, persistence, out var fitting_result, false);
			// The fitted array is split at number_chain_elements. Example: with 3 chain elements,
			// eta receives indices 0 to 2 and e_modulus_viscosity indices 3 to 5.
			eta = SolverMc.Functions.CopyArray(fitting_result, 0, number_chain_elements - 1);
			e_modulus_viscosity = SolverMc.Functions.CopyArray(fitting_result, number_chain_elements, number_chain_elements * 2 - 1);
		}

		/// <summary>
		/// Splits the nodes into two parallel arrays of equal length, so an empty list gives two
		/// empty arrays.
		/// </summary>
		public static void ListNodeToDoubleArrays(List<GraphNode> nodes, out double[] diagram_x, out double[] diagram_y)
		{
			int cnt = nodes.Count;
			diagram_x = new double[cnt];
			diagram_y = new double[cnt];
			for (int i = 0; i < cnt; i++)
			{
				diagram_x[i] = nodes[i].x;
				diagram_y[i] = nodes[i].y;
			}
		}
	}
}
