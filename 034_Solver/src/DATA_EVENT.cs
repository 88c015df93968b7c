/*
 * Declares an event record with integer codes, two 64-bit values, two doubles and two text
 * messages stored as inline byte buffers.
 */
using System;
using System.Runtime.InteropServices;

namespace Solver
{
    /// <summary>
    /// Sequential layout with Pack = 1 puts every field right after the previous one, with no
    /// padding between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct DATA_EVENT
    {
        public int Type;
        public int Short1;
        public int Short2;
        public int Short3;
        public Int64 Long1;
        public Int64 Long2;
        public int Cancel;
        public int Status;
        public int MessageId;
        public int Reserve;
        //
        public double Value;
        public double PercentForce;
        //
        public int Message1Length;
        public int Message2Length;
        //
        public fixed byte Message1[(int)STRING_LEN.MAX];
        public fixed byte Message2[(int)STRING_LEN.MAX];
        public UInt64 CheckAlignment;
    }
}
