/*
 * Runs an optimisation pass over a calculation tree through its Visit method. A callback receives
 * each operation together with the stack of its parent operations. For each pointer whose target
 * name is "IO", it walks up that stack past the enclosing field and array accesses.
 */
using System;

namespace CalcEditor
{
    static class CodeOptimiser
    {
        public static void Optimise(Equations4.TCalculation Calculation)
        {
            Calculation.Visit(new Func<object, Equations4.TStack<Equations4.TOperation>, object[], bool>(Optimise), new object[0]);
        }

        static bool Optimise(object Op, Equations4.TStack<Equations4.TOperation> Parents, params object[] ActionParams)
        {

            if ((Op is Equations4.CalculationPointer) && ((Op as Equations4.CalculationPointer).TargetName == "IO"))
            {
                Optimise_IO(Op as Equations4.CalculationPointer, Parents);
            }


            // Returns false only for OE_Calculation and TContainer operations, and true for every
            // other operation.
            return !((Op is Equations4.OE_Calculation) || (Op is Equations4.TContainer));
        }

        static void Optimise_IO(Equations4.CalculationPointer IO, Equations4.TStack<Equations4.TOperation> Parents)
        {
            int c = Parents.Count - 2;
            // Starts two below the top of the parent stack and steps down past GetField and
            // ArrayPointer parents, stopping at index 0 at the lowest; e.g. with Count 5,
            // Parents[3] a GetField and Parents[2] not, c ends at 2 and Parents[3] is used.
            for (; (c > 0) && ((Parents[c] is Equations4.GetField) || (Parents[c] is Equations4.ArrayPointer)); c--)
            {

            }
            string name = Parents[c + 1].ToString().Substring(3);
        }
    }
}
