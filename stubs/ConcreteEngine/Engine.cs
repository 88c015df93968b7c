// Stand-in for the native concrete design engine under Equations4.ConcreteDLL (the program's own
// wrapper of it). Not the real engine: a plain one written from the wrapper's calls. This file: its
// calls, the sections, force sets and design data kept by their ids, and the reinforcement design.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConcreteEngine
{
    /// <summary>The answers of the engine's calls.</summary>
    public enum EngineCode { OK, InvalidData, NotFound, NoEquilibrium, NotCalculated }

    /// <summary>
    /// One step of a reinforcement design: the force it was designed for, the area of each designed
    /// layer, the area of the designed layers in tension and the plane in equilibrium with the force.
    /// </summary>
    public class DesignStep
    {
        public EngineCode Code;
        public double Area, TensileArea;
        public readonly double[] Plane = new double[3];
    }

    /// <summary>
    /// The engine: sections, force sets (N, My, Mz each) and design data by id, and the steps of the
    /// last design.
    /// </summary>
    public class Engine
    {
        /// <summary>The data of a design: its section, the diagram, diameter and cover of the designed bars.</summary>
        class DesignData
        {
            public Section Section;
            public Diagram Diagram;
            public double Diameter, Cover;
        }

        readonly Dictionary<double, Section> Sections = new Dictionary<double, Section>();
        readonly Dictionary<double, List<double[]>> ForceSets = new Dictionary<double, List<double[]>>();
        readonly Dictionary<double, DesignData> Designs = new Dictionary<double, DesignData>();
        List<DesignStep> LastDesign;

        /// <summary>A new section of one concrete outline; one of the same id is replaced.</summary>
        public EngineCode CreateSection(double CsId, double[] X, double[] Y, double[] Eps, double[] Sig)
        {
            ConcretePart P = ConcretePart.Create(X, Y, Diagram.Create(Eps, Sig, false));
            if (P == null) return EngineCode.InvalidData;
            Sections[CsId] = new Section();
            Sections[CsId].Parts.Add(P);
            return EngineCode.OK;
        }

        public EngineCode AddConcrete(double CsId, double[] X, double[] Y, double[] Eps, double[] Sig)
        {
            if (!Sections.TryGetValue(CsId, out Section S)) return EngineCode.NotFound;
            ConcretePart P = ConcretePart.Create(X, Y, Diagram.Create(Eps, Sig, false));
            if (P == null) return EngineCode.InvalidData;
            S.Parts.Add(P);
            return EngineCode.OK;
        }

        /// <summary>Bars of one diagram; each needs a positive area.</summary>
        public EngineCode AddBars(double CsId, double[] X, double[] Y, double[] Area, double[] Eps, double[] Sig)
        {
            if (!Sections.TryGetValue(CsId, out Section S)) return EngineCode.NotFound;
            Diagram D = Diagram.Create(Eps, Sig, true);
            if (D == null || X.Length == 0 || X.Length != Y.Length || X.Length != Area.Length || Area.Any(A => !(A > 0))) return EngineCode.InvalidData;
            for (int i = 0; i < X.Length; i++) S.Bars.Add(new Bar { X = X[i], Y = Y[i], Area = Area[i], Diagram = D });
            return EngineCode.OK;
        }

        /// <summary>Moves the section so that the centroid of its concrete is the origin.</summary>
        public EngineCode MoveToCentroid(double CsId)
        {
            if (!Sections.TryGetValue(CsId, out Section S)) return EngineCode.NotFound;
            S.Centroid(out double X, out double Y);
            S.Move(-X, -Y);
            return EngineCode.OK;
        }

        public void SetForces(double Id, double[] N, double[] My, double[] Mz)
        {
            ForceSets[Id] = Enumerable.Range(0, N.Length).Select(i => new[] { N[i], My[i], Mz[i] }).ToList();
        }

        /// <summary>The plane of the section in equilibrium with the first force of the set.</summary>
        public EngineCode EquilibriumPlane(double CsId, double ForcesId, double[] Plane)
        {
            if (!Sections.TryGetValue(CsId, out Section S) || !ForceSets.TryGetValue(ForcesId, out var F) || F.Count == 0)
                return EngineCode.NotFound;
            return S.Equilibrium(F[0][0], F[0][1], F[0][2], Plane);
        }

        public EngineCode InitDesign(double Id, double CsId)
        {
            if (!Sections.TryGetValue(CsId, out Section S)) return EngineCode.NotFound;
            Designs[Id] = new DesignData { Section = S };
            return EngineCode.OK;
        }

        public EngineCode SetDesignDiagram(double Id, double[] Eps, double[] Sig)
        {
            if (!Designs.TryGetValue(Id, out DesignData D)) return EngineCode.NotFound;
            D.Diagram = Diagram.Create(Eps, Sig, true);
            return D.Diagram == null ? EngineCode.InvalidData : EngineCode.OK;
        }

        public EngineCode SetDiameterAndCover(double Id, double Diameter, double Cover)
        {
            if (!Designs.TryGetValue(Id, out DesignData D)) return EngineCode.NotFound;
            if (!(Diameter > 0) || !(Cover >= 0)) return EngineCode.InvalidData;
            D.Diameter = Diameter;
            D.Cover = Cover;
            return EngineCode.OK;
        }

        /// <summary>
        /// Sorts the force set by the area each force needs alone (Criterion 0, the only one), and
        /// keeps the first Count (all for 0) as the set SortedId.
        /// </summary>
        public EngineCode SortForces(double Id, double ForcesId, double SortedId, int Criterion, bool Ascending, int Count)
        {
            if (!Designs.TryGetValue(Id, out DesignData D) || !ForceSets.TryGetValue(ForcesId, out var F)) return EngineCode.NotFound;
            if (Criterion != 0 || Count < 0 || !Ready(D)) return EngineCode.InvalidData;
            List<double[]> Sorted = Ascending ? F.OrderBy(Force => NeededArea(D, Force)).ToList() : F.OrderByDescending(Force => NeededArea(D, Force)).ToList();
            ForceSets[SortedId] = Count > 0 ? Sorted.Take(Count).ToList() : Sorted;
            return EngineCode.OK;
        }

        /// <summary>
        /// Designs the reinforcement for each force of the set on its own (Type 0, the required
        /// area with the neutral axis free to move), the most demanding first where Sort is set.
        /// Symmetric: two equal layers; else one layer, on the side that needs less.
        /// </summary>
        public EngineCode Design(double Id, double ForcesId, int Type, bool Symmetric, bool Sort)
        {
            if (!Designs.TryGetValue(Id, out DesignData D) || !ForceSets.TryGetValue(ForcesId, out var F)) return EngineCode.NotFound;
            if (Type != 0 || !Ready(D)) return EngineCode.InvalidData;
            if (Sort) F = F.OrderByDescending(Force => NeededArea(D, Force)).ToList();
            LastDesign = F.Select(Force => DesignForce(D, Force, Symmetric)).ToList();
            return EngineCode.OK;
        }

        /// <summary>A step of the last design: NotCalculated without one, InvalidData for no such step.</summary>
        public EngineCode GetDesignStep(double Step, out DesignStep Result)
        {
            Result = null;
            if (LastDesign == null) return EngineCode.NotCalculated;
            if (Step != Math.Floor(Step) || Step < 0 || Step >= LastDesign.Count) return EngineCode.InvalidData;
            Result = LastDesign[(int)Step];
            return EngineCode.OK;
        }

        static bool Ready(DesignData D) { return D.Diagram != null && D.Diameter > 0; }

        static double NeededArea(DesignData D, double[] Force)
        {
            DesignStep S = DesignForce(D, Force, true);
            return S.Code == EngineCode.OK ? S.Area : double.PositiveInfinity;
        }

        /// <summary>
        /// The reinforcement one force needs. None where the section carries the force as it is.
        /// Else the designed layers lie at the top and bottom of the concrete, the cover and half a
        /// diameter inside, at the centroid's x. Their area is found on the section's ultimate
        /// planes: planes of strain varying with y only that bring a concrete edge, a bar or a
        /// layer to the limit of its diagram. Along them (an angle around the plane of no strain,
        /// by the strains at the top and bottom of the concrete) the area is where the forces of
        /// concrete and bars and those of the layers line up with the force in N and My; the
        /// smallest such area that also gives Mz is taken.
        /// </summary>
        static DesignStep DesignForce(DesignData D, double[] Force, bool Symmetric)
        {
            Section S = D.Section;
            var Result = new DesignStep { Code = EngineCode.NoEquilibrium };
            if (S.Equilibrium(Force[0], Force[1], Force[2], Result.Plane) == EngineCode.OK)
            {
                Result.Code = EngineCode.OK;
                return Result;
            }
            double YMin = S.AllY.Min(), YMax = S.AllY.Max(), H = YMax - YMin, L = S.Size, Scale = S.ForceScale;
            double[] LayerY = { YMax - D.Cover - D.Diameter / 2, YMin + D.Cover + D.Diameter / 2 };
            if (!(LayerY[0] > LayerY[1])) return Result;
            S.Centroid(out double XC, out _);

            // The limits as G·(top strain, bottom strain) ≤ Limit, every Limit above zero.
            var Limits = new List<double[]>();
            Action<double, double, double> AddPoint = (Y, Lo, Hi) =>
            {
                double T = (Y - YMin) / H;
                Limits.Add(new[] { -T, -(1 - T), -Lo });
                if (!double.IsPositiveInfinity(Hi)) Limits.Add(new[] { T, 1 - T, Hi });
            };
            foreach (ConcretePart P in S.Parts)
            {
                AddPoint(P.Y.Min(), P.Diagram.Min, double.PositiveInfinity);
                AddPoint(P.Y.Max(), P.Diagram.Min, double.PositiveInfinity);
            }
            foreach (Bar B in S.Bars) AddPoint(B.Y, B.Diagram.Min, B.Diagram.Max);
            foreach (double Y in LayerY) AddPoint(Y, D.Diagram.Min, D.Diagram.Max);

            double[] Ext = { Force[0], -Force[2], Force[1] };
            foreach (double[] W in Symmetric ? new[] { new[] { 1.0, 1.0 } } : new[] { new[] { 1.0, 0.0 }, new[] { 0.0, 1.0 } })
            {
                // At an angle: the plane, the rest of the force left to the layers and the layers' forces per unit area.
                Func<double, double[][]> At = Angle =>
                {
                    double DT = Math.Cos(Angle), DB = Math.Sin(Angle), Lambda = double.PositiveInfinity;
                    foreach (double[] G in Limits)
                    {
                        double GD = G[0] * DT + G[1] * DB;
                        if (GD > 1e-15) Lambda = Math.Min(Lambda, G[2] / GD);
                    }
                    double KY = Lambda * (DT - DB) / H, Z = Lambda * DB - KY * YMin;
                    double[] F = S.Forces(Z, 0, KY, null);
                    var Layers = new double[3];
                    for (int i = 0; i < 2; i++)
                    {
                        double Sig = W[i] * D.Diagram.Stress(Z + KY * LayerY[i], out _);
                        Layers[0] += Sig; Layers[1] += Sig * XC; Layers[2] += Sig * LayerY[i];
                    }
                    return new[] { new[] { Z, 0, KY }, new[] { Ext[0] - F[0], Ext[1] - F[1], Ext[2] - F[2] }, Layers };
                };
                Func<double[][], double> Cross = V => V[1][0] * V[2][2] / L - V[1][2] / L * V[2][0];

                const int Count = 720;
                double Previous = Cross(At(0));
                for (int j = 1; j <= Count; j++)
                {
                    double A0 = 2 * Math.PI * (j - 1) / Count, A1 = 2 * Math.PI * j / Count;
                    double Current = Cross(At(A1)), C0 = Previous;
                    Previous = Current;
                    if (C0 * Current > 0 || C0 == 0 && Current == 0) continue;
                    for (int k = 0; k < 60; k++)
                    {
                        double Mid = (A0 + A1) / 2, CM = Cross(At(Mid));
                        if (C0 * CM <= 0) A1 = Mid; else { A0 = Mid; C0 = CM; }
                    }
                    double[][] V = At((A0 + A1) / 2);
                    double LL = V[2][0] * V[2][0] + V[2][2] * V[2][2] / (L * L);
                    if (!(LL > 0)) continue;
                    double Area = (V[1][0] * V[2][0] + V[1][2] * V[2][2] / (L * L)) / LL;
                    var Left = new[] { V[1][0] - Area * V[2][0], V[1][1] - Area * V[2][1], V[1][2] - Area * V[2][2] };
                    if (Area < 0 || Section.ScaledNorm(Left, L) > 1e-9 * Scale) continue;
                    if (Result.Code == EngineCode.OK && Area >= Result.Area) continue;
                    Result.Code = EngineCode.OK;
                    Result.Area = Area;
                    Array.Copy(V[0], Result.Plane, 3);
                    Result.TensileArea = Enumerable.Range(0, 2).Where(i => V[0][0] + V[0][2] * LayerY[i] > 0).Sum(i => W[i] * Area);
                }
            }
            return Result;
        }
    }
}
