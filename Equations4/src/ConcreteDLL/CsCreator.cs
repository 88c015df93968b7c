/*
 * Converts lists of structures into the engine's number arrays and asks the engine to build,
 * extend and move a cross-section under a numeric CsID. Each engine code is mapped to an outcome
 * enum and logged through the owner. The Create...In methods read X and Y (and Area for bars) from
 * the outline or bar structures, and eps and sig from the diagram. The matching call then passes
 * those arrays to the engine. A section is made with CreateCs4MoreShapes before components are
 * added to it or it is moved.
 */
using System.Collections.Generic;
using ConcreteEngine;

namespace Equations4.ConcreteDLL.CsCreator
{
    public enum XEP_eCreateResult { XEP_create_result_OK, XEP_create_result_invalid_data }

    public enum XEP_CssAddingResultWrapper { XEP_adding_result_OK, XEP_adding_result_cs_not_found, XEP_adding_result_invalid_data }

    public enum XEP_cssMoveResult_IDLWrapper { XEP_move_result_OK, XEP_move_result_cs_not_found }

    /// <summary>A concrete outline (points with X and Y) and its diagram (points with sig and eps), for section CsID.</summary>
    public class CEP_ConcreteComponentIn
    {
        public double CsID;
        /// <summary>
        /// X and Y come from the same list, so index i of each is one point; Eps and Sig pair up
        /// the same way per diagram point.
        /// </summary>
        public double[] X, Y, Eps, Sig;
    }

    /// <summary>Bars (X, Y and Area each) and their diagram (sig and eps), for section CsID.</summary>
    public class CEP_AddReinfComponentIn
    {
        public double CsID;
        /// <summary>
        /// X, Y and Area share the bar list's order, so index i describes one bar.
        /// </summary>
        public double[] X, Y, Area, Eps, Sig;
    }

    public class CEP_MoveCseIn
    {
        public double CsID;
    }

    public class CEP_CreateCs4MoreShapesOut
    {
        public XEP_eCreateResult Result;
        /// <summary>
        /// This echoes the requested id, not one returned by the engine, even when Result is
        /// invalid_data.
        /// </summary>
        public double CsID;
    }

    public class CEP_AddComponentOut
    {
        public XEP_CssAddingResultWrapper Result;
    }

    public class CEP_MoveCseOut
    {
        public XEP_cssMoveResult_IDLWrapper Result;
    }

    /// <summary>
    /// Builds cross-sections: a section of one concrete outline, more concrete outlines and bars
    /// added to it, and the section moved so that its concrete centroid is the origin (to which
    /// forces are then referred).
    /// </summary>
    public class CCsCreator
    {
        /// <summary>
        /// The owner supplies the shared Engine and the trace, so every section built here lives in
        /// that one engine.
        /// </summary>
        readonly ConcreteDLL Owner;

        internal CCsCreator(ConcreteDLL Owner) { this.Owner = Owner; }

        public CEP_ConcreteComponentIn CreateCreateCs4MoreShapesIn(double CsID, List<TStructure> Shape, List<TStructure> Diagram)
        {
            return new CEP_ConcreteComponentIn
            {
                CsID = CsID, X = ConcreteDLL.Values(Shape, "X"), Y = ConcreteDLL.Values(Shape, "Y"),
                Eps = ConcreteDLL.Values(Diagram, "eps"), Sig = ConcreteDLL.Values(Diagram, "sig")
            };
        }

        /// <summary>
        /// This takes the same input as creating a section; only the engine call that receives it
        /// differs.
        /// </summary>
        public CEP_ConcreteComponentIn CreateAddConcreteComponentIn(double CsID, List<TStructure> Shape, List<TStructure> Diagram)
        {
            return CreateCreateCs4MoreShapesIn(CsID, Shape, Diagram);
        }

        public CEP_AddReinfComponentIn CreateAddReinfComponentIn(double CsID, List<TStructure> Bars, List<TStructure> Diagram)
        {
            return new CEP_AddReinfComponentIn
            {
                CsID = CsID, X = ConcreteDLL.Values(Bars, "X"), Y = ConcreteDLL.Values(Bars, "Y"), Area = ConcreteDLL.Values(Bars, "Area"),
                Eps = ConcreteDLL.Values(Diagram, "eps"), Sig = ConcreteDLL.Values(Diagram, "sig")
            };
        }

        public CEP_MoveCseIn CreateMoveCseIn(double CsID) { return new CEP_MoveCseIn { CsID = CsID }; }

        public CEP_CreateCs4MoreShapesOut CreateCs4MoreShapes(CEP_ConcreteComponentIn In)
        {
            EngineCode Code = Owner.Engine.CreateSection(In.CsID, In.X, In.Y, In.Eps, In.Sig);
            // Any code other than OK, NotFound included, is reported as invalid_data here.
            var Out = new CEP_CreateCs4MoreShapesOut { CsID = In.CsID, Result = Code == EngineCode.OK ? XEP_eCreateResult.XEP_create_result_OK : XEP_eCreateResult.XEP_create_result_invalid_data };
            Owner.Log("CreateCs4MoreShapes " + In.CsID, Out.Result);
            return Out;
        }

        public CEP_AddComponentOut AddConcreteComponent(CEP_ConcreteComponentIn In)
        {
            return Added("AddConcreteComponent " + In.CsID, Owner.Engine.AddConcrete(In.CsID, In.X, In.Y, In.Eps, In.Sig));
        }

        public CEP_AddComponentOut AddReinfComponent(CEP_AddReinfComponentIn In)
        {
            return Added("AddReinfComponent " + In.CsID, Owner.Engine.AddBars(In.CsID, In.X, In.Y, In.Area, In.Eps, In.Sig));
        }

        CEP_AddComponentOut Added(string Call, EngineCode Code)
        {
            // OK and NotFound get their own results; every other engine code becomes invalid_data.
            var Result = Code == EngineCode.OK ? XEP_CssAddingResultWrapper.XEP_adding_result_OK :
                         Code == EngineCode.NotFound ? XEP_CssAddingResultWrapper.XEP_adding_result_cs_not_found : XEP_CssAddingResultWrapper.XEP_adding_result_invalid_data;
            // Owner.Log returns its argument, so the result is traced (only when TraceCalls is
            // set) and stored in one step.
            return new CEP_AddComponentOut { Result = Owner.Log(Call, Result) };
        }

        public CEP_MoveCseOut MoveCse(CEP_MoveCseIn In)
        {
            EngineCode Code = Owner.Engine.MoveToCentroid(In.CsID);
            // Unlike Added, every non-OK code is reported as cs_not_found.
            var Result = Code == EngineCode.OK ? XEP_cssMoveResult_IDLWrapper.XEP_move_result_OK : XEP_cssMoveResult_IDLWrapper.XEP_move_result_cs_not_found;
            return new CEP_MoveCseOut { Result = Owner.Log("MoveCse " + In.CsID, Result) };
        }
    }
}
