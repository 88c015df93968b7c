using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Solver;

namespace SolverM.Worker
{
    /// <summary>
    /// The structure is used for inter-process communication between the DLL (provider) and the GUI (client).
    /// It is passed as the pointer to void, and conversions shall be made, see propsol.cs
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct DATA_EVENT
    {
        /// <summary>
        /// Pack = 1 removes all padding, so every field sits at a fixed offset that the GUI side
        /// must match exactly. Reordering, resizing or inserting fields breaks that exchange.
        /// </summary>
        public Int32 Type;
        public Int32 Short1;
        public Int32 Short2;
        public Int32 Short3;

        public Int64 Long1;
        public Int64 Long2;

        public Int32 Cancel;
        public Int32 Status;
        public Int32 MessageId;
        public Int32 Reserve;

        public Double Value;
        public Double PercentForce; // percentual force to be filled if convergence is not achieved... 31.10.2015

        /// <summary>
        /// The length fields say how many bytes of the fixed 1024-byte buffers below are valid.
        /// </summary>
        public Int32 Message1Length;
        public Int32 Message2Length;

        public fixed byte Message1[1024];

        public fixed byte Message2[1024];

        /// <summary>
        /// This sits at byte offset 2128, after 80 bytes of numeric fields and 2048 bytes of
        /// messages. Its value lets the reader check that both sides agree on the layout.
        /// </summary>
        public UInt64 CheckAlignment;
    }
}
