/*
 * Undo snapshot of source code, VCs and variables, flagged by which parts it covers.
 */
using System;
using Equations4;

namespace CalcEditor
{
    [Flags]
    public enum eUndoAction
    {
        SourceCode = 1,
        VCs = 2,
        /// <summary>
        /// Equals SourceCode | VCs.
        /// </summary>
        All = 3
    }

    public struct TUndoState
    {
        public eUndoAction Action;
        public string SourceCode;
        public TVCCollection VCs;
        public TVariableCollection Variables;
    }
}
