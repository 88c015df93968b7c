using System.Collections.Generic;
using System.Linq;
using ConcreteEngine;
using Equations4.ConcreteDLL.CsCreator;
using Equations4.ConcreteDLL.Designer;
using Equations4.ConcreteDLL.General;

namespace Equations4.ConcreteDLL
{
    /// <summary>
    /// The concrete design library of the calculation scripts, over the native concrete design
    /// engine: Creator builds cross-sections (concrete outlines and bars with their stress-strain
    /// diagrams, all as lists of structures), POD finds strain planes in equilibrium with forces,
    /// Designer designs the required reinforcement, Factory makes the designer's inputs. Ids are
    /// numbers. With TraceCalls set, each call and its answer go to the trace.
    /// </summary>
    public class ConcreteDLL
    {
        internal readonly Engine Engine = new Engine();
        readonly bool TraceCalls;
        readonly TTrace Trace;

        public CCsCreator Creator { get; }
        public CDesigner Designer { get; }
        public CFactory Factory { get; }
        public CPOD POD { get; }

        public ConcreteDLL(bool TraceCalls, TTrace Trace)
        {
            this.TraceCalls = TraceCalls;
            this.Trace = Trace;
            Creator = new CCsCreator(this);
            Designer = new CDesigner(this);
            Factory = new CFactory();
            POD = new CPOD(this);
        }

        /// <summary>The forces of set Id, one force of the member's components N, Vy, Vz, Mx, My, Mz.</summary>
        public void SetForcesId(double Id, double N, double Vy, double Vz, double Mx, double My, double Mz)
        {
            SetArrayForcesId(Id, new List<LoadForce> { new LoadForce(N, My, Mz, Vy, Vz, Mx) });
        }

        public void SetArrayForcesId(double Id, List<LoadForce> Forces)
        {
            Engine.SetForces(Id, Forces.Select(F => F.N).ToArray(), Forces.Select(F => F.My).ToArray(), Forces.Select(F => F.Mz).ToArray());
            Log("SetArrayForcesId " + Id + ": " + Forces.Count + " force(s)");
        }

        internal T Log<T>(string Call, T Result)
        {
            Log(Call + ": " + Result);
            return Result;
        }

        void Log(string Text)
        {
            if (TraceCalls) Trace.Root.Nodes.Add(new TTraceNode { Text = "ConcreteDLL." + Text });
        }

        /// <summary>The values under Key of a list of structures, e.g. the X of each point.</summary>
        internal static double[] Values(List<TStructure> Items, string Key)
        {
            return Items.Select(I => TRuntime.ToDouble(I[Key])).ToArray();
        }
    }

    /// <summary>
    /// A force on a section, in the order a section design reads its components: N, My and Mz
    /// (which the engine designs for), then Vy, Vz and Mx (which it does not use).
    /// </summary>
    public class LoadForce
    {
        public double N, My, Mz, Vy, Vz, Mx;

        public LoadForce(double N, double My, double Mz, double Vy, double Vz, double Mx)
        {
            this.N = N; this.My = My; this.Mz = Mz; this.Vy = Vy; this.Vz = Vz; this.Mx = Mx;
        }
    }
}
