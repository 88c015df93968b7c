/*
 * Holds a solid load over a range of 3D element ids, with a three-component force and a
 * three-component deformation, built either from given values or from a packed byte record.
 */
using Serilog;
using SolverM;
using System;
using System.Linq;
using static SolverM.FileLX;
using static SolverMc.Functions;
using static SolverM.VelkaData;
using System.Numerics;
using Newtonsoft.Json;

namespace SolverM {
    public partial class FileLX
    {
        [Serializable]
        public partial class SolidLoad
        {
            public SolidLoad() { }


            public partial class SolidLoadBase
            {
                public int elem_start_id { get; private set; }
                public int elem_end_id { get; private set; }
                /// <summary>
                /// Both vectors start as three zeros, and the four-argument constructor replaces
                /// them with the caller's arrays.
                /// </summary>
                public double[] values_force = new double[3];
                public double[] values_deformation = new double[3];

                public SolidLoadBase(int elem_start_id, int elem_end_id)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;

                }


                public SolidLoadBase(int elem_start_id, int elem_end_id, double[] values_force, double[] values_deformation)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;
                    this.values_force = values_force;
                    this.values_deformation = values_deformation;

                }



                /// <summary>
                /// Reads from the start of array: int32 start id, int32 end id, then two 12-byte
                /// blocks for force and deformation, each passed to ConvertByteFloatToArrayDouble.
                /// </summary>
                public SolidLoadBase(byte[] array)
                {
                    int adress = 0;
                    int step = 12;
                    this.elem_start_id = BitConverter.ToInt32(array, adress); adress += 4;
                    this.elem_end_id = BitConverter.ToInt32(array, adress); adress += 4;
                    this.values_force = SolverMc.Functions.ConvertByteFloatToArrayDouble(array.Skip(adress).Take(step).ToArray()); adress += step;
                    this.values_deformation = SolverMc.Functions.ConvertByteFloatToArrayDouble(array.Skip(adress).Take(step).ToArray()); adress += step;

                }


            }
        }
    }
}
