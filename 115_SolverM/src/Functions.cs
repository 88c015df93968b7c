/*
 * Holds a model's function tables. The constructor fills them from the solver input by loading
 * spectrum diagrams, time diagrams, accelerograms, fitting functions and footfalls, in that order.
 * The static ParametersSubstitution edits the input in place, rewriting formula definitions with
 * global parameter values. GetDiagramBase resolves a diagram reference through the global
 * functions kept in VD.temp. AddFunction and AddFittingFunction pool equal entries, so callers
 * share one stored item or index. NodeIn is a standalone geometric test that places a point on a
 * 1D or 2D element.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class Functions : SolverMc.Functions
        {
            public Functions() { }
            public Functions(solver_input si, VelkaData VD)
            {
                LoadSpectrumDiagrams(si, VD);
                LoadTimeDiagrams(si, VD);
                LoadAccelerograms(si, VD);
                LoadFittingFunctions(VD);
                LoadFootfalls(si, VD);
            }

            public Dictionary<int, Function> time_diagram { get; private set; } = new Dictionary<int, Function>();
            public Dictionary<int, Accelerogram> accelerogram { get; private set; } = new Dictionary<int, Accelerogram>();
            /// <summary>
            /// Each entry pairs a Function with its spectrum type. spectrum_diagram_id is filled in
            /// the same loop, so index k in both lists refers to the same input diagram.
            /// </summary>
            public List<(Function, SpectralAnalysis.e_spectrumType)> spectrum_diagram { get; private set; } = new List<(Function, SpectralAnalysis.e_spectrumType)>();
            public List<Function.FittingFunction> fittingFunctions { get; private set; } = new List<Function.FittingFunction>();
            public Dictionary<int, FootFallFunction> footfall_diagrams { get; private set; } = new Dictionary<int, FootFallFunction>();
            /// <summary>
            /// Shared pool of functions; the index that AddFunction hands back is a position in
            /// this list.
            /// </summary>
            public List<Function> function { get; private set; } = new List<Function>();
            private List<int> spectrum_diagram_id { get; set; } = new List<int>();

            /// <summary>
            /// Works on the raw input before any Function is built from it. It only rewrites
            /// formula-type diagrams, in si.functions and in si.loading.time_diagram. Nothing
            /// happens when there are no global parameters.
            /// </summary>
            public static void ParametersSubstitution(solver_input si)
            {
                if (si.global_parameters != null)
                {
                    // Names are trimmed and values turned into text. ToDictionary throws if two
                    // parameters share a trimmed name.
                    var global_parameters = si.global_parameters.ToDictionary(x => x.name.Trim(), value => value.value.ToString()).ToList();

                    if (si.functions?.Length > 0)
                    {
                        for (int i = 0, I = si.functions.Length; i < I; i++)
                        {
                            if (si.functions[i].item is diagram_xy_function dif)
                            {
                                foreach (var gp in global_parameters)
                                {
                                    dif.definition = SolverMc.Functions.ReplaceWholeWordTimeFunction(dif.definition, gp.Key, gp.Value);
                                }
                            }
                            else if (si.functions[i].item is diagram_xy_ref ref2D)
                            {
                                // A global function may not be a reference to another one, so this
                                // throws instead of passing it on.
                                throw new Exception($"Global function id = {ref2D.@ref} is reference type, this is not allowed!");
                            }
                        }
                    }

                    // Here only formula diagrams are touched: references and other diagram kinds
                    // among the time diagrams are skipped without error.
                    if (si.loading?.time_diagram?.Length > 0)
                    {
                        for (int i = 0, I = si.loading.time_diagram.Length; i < I; i++)
                        {
                            if (si.loading.time_diagram[i].item is diagram_xy_function dif)
                            {
                                foreach (var gp in global_parameters)
                                {
                                    dif.definition = SolverMc.Functions.ReplaceWholeWordTimeFunction(dif.definition, gp.Key, gp.Value);
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Plain and formula diagrams come back as given. A reference is resolved one step,
            /// through the globalFunctions table in VD.temp, which throws for an unknown id. The
            /// returned item is not resolved again.
            /// </summary>
            public static diagram_xy_base GetDiagramBase(diagram_xy_base dagramBase, VelkaData VD)
            {
                switch (dagramBase)
                {
                    case diagram_xy dagram_xy:
                        return dagram_xy;
                    case diagram_xy_ref ref2D:
                        return VD.temp.GetGlobalFunction(ConvertUint(ref2D.@ref));
                    case diagram_xy_function dif:
                        return dif;
                    default:
                        throw new Exception("Unsupported descendant of diagram_xy_base! Type: " + dagramBase.GetType());
                }
            }

            /// <summary>
            /// Equality comes from Function.Equals, through Contains and IndexOf. A mergeable
            /// function equal to a stored one reuses the first equal position and nothing is added.
            /// Otherwise the function is appended and index is the old count; for example, with 3
            /// stored it becomes 3. A doNotMerge function is always appended, but a later mergeable
            /// equal function can still match it.
            /// </summary>
            public void AddFunction(Function Ifunction, ref int index)
            {
                if (Ifunction.doNotMerge == false && function.Contains(Ifunction))
                {
                    index = function.IndexOf(Ifunction);
                    return;
                }
                index = function.Count;
                function.Add(Ifunction);
            }

            /// <summary>
            /// Returns the already stored equal instance when there is one, so equal fitting
            /// functions end up as one shared object. Otherwise ff is stored and returned.
            /// </summary>
            public Function.FittingFunction AddFittingFunction(Function.FittingFunction ff)
            {
                Function.FittingFunction result = ff;
                int index = fittingFunctions.FindIndex(x => x.Equals(ff));
                if (index > -1)
                    result = fittingFunctions[index];
                else
                    fittingFunctions.Add(ff);
                return result;
            }
            private void LoadSpectrumDiagrams(solver_input si, VelkaData VD)
            {
                // With no loading or no response spectrum diagrams both lists stay empty.
                if ((si.loading != null) && (si.loading.response_spectrum_diagram != null))
                {
                    for (int i = 0, I = si.loading.response_spectrum_diagram.Length; i < I; i++)
                    {
                        spectrum_diagram.Add((new Function(si.loading.response_spectrum_diagram[i]),
                                              VelkaData.ConvertResponseSpectrumDiagramType(si.loading.response_spectrum_diagram[i].type)));
                        spectrum_diagram_id.Add(ConvertUint(si.loading.response_spectrum_diagram[i].id));
                    }
                }
            }
                    /// <summary>
            /// Whether the point (slot 0 of nodes, first in XYZ) lies on the element of the other slots: a 1D
            /// element (type 0; xp[0] = t ∈ [0, 1] along it, ov its distance from the axis) or a 2D element (other
            /// types; xp the natural coordinates in the plane of the frame trVec, ov the distance from the plane).
            /// edgeNode when it lies on an end or an edge; outside the element only with calcOutsideEdges.
            /// </summary>
            public static bool NodeIn(List<int> nodes, List<double> XYZ, int type, double[] trVec, out double[] xp, out double ov, out bool edgeNode, bool calcOutsideEdges)
            {
                // Tolerance used for the range test on t and for all the edge and inside tests
                // below.
                const double eps = 1e-9;
                // Coordinates per node; for example, 3 nodes with 9 values give dim 3. With dim 2,
                // P leaves z at 0.
                int dim = XYZ.Count / nodes.Count;
                // Copies a slot's coordinates into a 3-vector, padding any missing components with
                // zero.
                double[] P(int slot)
                {
                    double[] p = new double[3];
                    for (int j = 0; j < dim; j++) p[j] = XYZ[slot * dim + j];
                    return p;
                }
                double[] pt = P(0);
                if (type == 0)
                {
                    // Projects the point onto the line through slots 1 and 2: t = ap·ab / |ab|².
                    // For a=(0,0,0), b=(2,0,0) and pt=(1,1,0): ap·ab = 2 and l2 = 4, so t = 0.5,
                    // and the distance from the line, |ap − t·ab|, is 1.
                    double[] a = P(1), ab = CreateVectorAB(a, P(2)), ap = CreateVectorAB(a, pt);
                    double l2 = ScalarProduct(ab, ab);
                    // A zero-length element gives t = 0, so ov becomes the distance from slot 1.
                    double t = l2 > 0 ? ScalarProduct(ap, ab) / l2 : 0;
                    ov = CalcLenghtOfVector(CreateVectorAB(MultiplyVector(t, ab), ap));
                    xp = new[] { t };
                    edgeNode = Math.Abs(t) < eps || Math.Abs(t - 1) < eps;
                    return calcOutsideEdges || (t >= -eps && t <= 1 + eps);
                }
                // Number of corner nodes after the point's slot.
                int n = nodes.Count - 1;
                // A missing or short frame falls back to the identity, so the local plane is the
                // global XY plane.
                double[] T = trVec != null && trVec.Length >= 9 ? trVec : new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
                double[] origin = P(1);
                // Coordinates relative to the first corner, turned by T; lp[2] is the signed
                // out-of-plane offset, and ov keeps that sign.
                double[] Local(double[] q) => MatrixXVector(new[] { T[0], T[1], T[2], T[3], T[4], T[5], T[6], T[7], T[8] }, CreateVectorAB(origin, q));
                double[] lp = Local(pt);
                ov = lp[2];
                // Corners in local coordinates. corners[0] is the origin, so it maps to zero.
                var corners = Enumerable.Range(1, n).Select(i => Local(P(i))).ToList();
                double xi, eta;
                bool inside;
                // For a triangle, solves lp = xi·e1 + eta·e2 in the local xy plane by Cramer's
                // rule. For e1=(1,0), e2=(0,1) and lp=(0.25,0.5): det = 1, xi = 0.25, eta = 0.5,
                // so the point is inside.
                if (n == 3)
                {
                    double[] e1 = corners[1], e2 = corners[2];
                    double det = e1[0] * e2[1] - e1[1] * e2[0];
                    xi = (lp[0] * e2[1] - lp[1] * e2[0]) / det;
                    eta = (e1[0] * lp[1] - e1[1] * lp[0]) / det;
                    inside = xi >= -eps && eta >= -eps && xi + eta <= 1 + eps;
                    edgeNode = Math.Abs(xi) < eps || Math.Abs(eta) < eps || Math.Abs(xi + eta - 1) < eps;
                }
                else
                {
                    // Any count other than 3 is treated as a bilinear quadrilateral built from the
                    // first four corners. Newton's method starts at the centre (0,0) and runs for
                    // at most 50 steps.
                    xi = 0; eta = 0;
                    for (int it = 0; it < 50; it++)
                    {
                        double[] N = FEM.Quadrangle.ShapeFunctions4(xi, eta);
                        double x = 0, y = 0, dxdxi = 0, dxdeta = 0, dydxi = 0, dydeta = 0;
                        // Corner signs in the order (−1,−1), (1,−1), (1,1), (−1,1). The
                        // derivatives below assume ShapeFunctions4 uses this same corner order.
                        double[] sx = { -1, 1, 1, -1 }, sy = { -1, -1, 1, 1 };
                        for (int i = 0; i < 4; i++)
                        {
                            x += N[i] * corners[i][0];
                            y += N[i] * corners[i][1];
                            double dxi = 0.25 * sx[i] * (1 + sy[i] * eta), deta = 0.25 * sy[i] * (1 + sx[i] * xi);
                            dxdxi += dxi * corners[i][0]; dxdeta += deta * corners[i][0];
                            dydxi += dxi * corners[i][1]; dydeta += deta * corners[i][1];
                        }
                        // The residual between the target point and the mapped point, and the
                        // determinant of the 2×2 Jacobian, which is then solved by Cramer's rule.
                        double fx = lp[0] - x, fy = lp[1] - y, det = dxdxi * dydeta - dxdeta * dydxi;
                        // A singular Jacobian stops the iteration with the current estimate.
                        if (Math.Abs(det) < 1e-300) break;
                        double dxi_ = (fx * dydeta - fy * dxdeta) / det, deta_ = (dxdxi * fy - dydxi * fx) / det;
                        xi += dxi_; eta += deta_;
                        // Converged once the step, summed over both directions, is below 1e-13.
                        if (Math.Abs(dxi_) + Math.Abs(deta_) < 1e-13) break;
                    }
                    // Inside means within the reference square [−1,1]², widened by eps.
                    inside = Math.Abs(xi) <= 1 + eps && Math.Abs(eta) <= 1 + eps;
                    edgeNode = Math.Abs(Math.Abs(xi) - 1) < eps || Math.Abs(Math.Abs(eta) - 1) < eps;
                }
                xp = new[] { xi, eta };
                // xp is filled either way, so callers with calcOutsideEdges get coordinates even
                // for points outside the element.
                return calcOutsideEdges || inside;
            }
        }
    }
}
