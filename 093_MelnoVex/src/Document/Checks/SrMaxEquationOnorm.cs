/*
 * Produces the Sr_max block through the shared SrMaxEquation builder. For formula 7.11 it cites
 * clause "7.3.4 (3)" under "ÖNORM 1-1", and for formula 7.14 it cites the same clause under "1-1".
 * It adds the returned equation, and adds the reference only when the builder set one.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using System;

namespace MelnoVex.Document.Checks
{
    public class SrMaxEquationOnorm : SrMaxEquation
    {
        public SrMaxEquationOnorm(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            Tuple<string, string> refenrence_7_11 = new Tuple<string, string>("ÖNORM 1-1", "7.3.4 (3)");
            Tuple<string, string> refenrence_7_14 = new Tuple<string, string>("1-1", "7.3.4 (3)");
            DocumentEquationInLine documentEquationInLine = null;
            Tuple<string, string> reference = null;
            // Both out values come back null when SrMaxFormulaValue is neither of the two handled
            // formulas.
            PresentSrMaxEquation(crackWidthResultVM, refenrence_7_11, refenrence_7_14, out documentEquationInLine, out reference, variables);
            AddEquation(documentEquationInLine);
            if (reference != null)
            {
                AddReference(reference.Item1, reference.Item2);
            }
        }

    }
}
