/*
 * Wraps a CXEP_Result so COM clients can read result values by magnitude and mesh element, read
 * the beam length, and read or switch the active layer. Every public method forwards to the
 * wrapped object. Integer arguments are cast to UInt32 before each call, so in the default
 * unchecked context an index of -1 arrives as 4294967295. Key and type queries come back as new
 * ResultKey and ResultType wrappers around the engine's own objects. The two value setters are
 * internal, so only this assembly can write values.
 */
using System;
using System.Runtime.InteropServices;
using Results64Enums;

using ExternalResultsAPI;

namespace TORTETRA.OpenAPI.Results
{
    [Guid("7186F66A-9408-4FB3-A02B-2C068A7EF5B7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Result
    {
        #region Private fields
        /// <summary>
        /// The parameterless constructor creates an empty engine result. The internal constructor
        /// wraps one that ResultsAPI got back from the engine.
        /// </summary>
        private CXEP_Result EP_Result;

        #endregion

        #region Constructors
        public Result()
        {
            EP_Result = new CXEP_Result();
        }

        internal Result(CXEP_Result ep_result)
        {
            EP_Result = ep_result;
        }
        #endregion

        /// <summary>
        /// Lets ResultsAPI hand the same engine object back to the engine, as
        /// GetMeshElementPosition does.
        /// </summary>
        internal CXEP_Result GetEP_Result()
        {
            return EP_Result;
        }

        /// <summary>
        /// The caller's variables are passed by reference straight to the engine call, and its
        /// success flag is returned unchanged.
        /// </summary>
        public bool FindMinMaxLayers(int Magnitude, ref int LayerMin, ref int LayerMax)
        { return EP_Result.FindMinMaxLayers((UInt32)Magnitude, ref LayerMin, ref LayerMax); }

        /// <summary>
        /// Always returns a MinMaxLayer and never null. When the lookup fails, all three fields
        /// keep the -1 set by the MinMaxLayer constructor. For example, an unknown magnitude gives
        /// Magnitude -1, MinLayer -1 and MaxLayer -1.
        /// </summary>
        public MinMaxLayer FindMinMaxLayer(int Magnitude)
        {
            int LayerMin = -1;
            int LayerMax = -1;

            MinMaxLayer minMax = new MinMaxLayer();

            if (EP_Result.FindMinMaxLayers((UInt32)Magnitude, ref LayerMin, ref LayerMax))
            {
                minMax.MinLayer = LayerMin;
                minMax.MaxLayer = LayerMax;
                // Magnitude is copied only on success, so a Magnitude of -1 tells the caller that
                // nothing was found.
                minMax.Magnitude = Magnitude;
            }

            return minMax;
        }

        public int GetActualLayer()
        { return EP_Result.GetActualLayer(); }

        public double GetBeamLength()
        { return EP_Result.GetBeamLength(); }
        public int GetLayersCount()
        { return EP_Result.GetLayersCount(); }

        public string GetMagnitudeName(int Index)
        { return EP_Result.GetMagnitudeName((UInt32)Index); }

        public int GetMagnitudesCount()
        { return EP_Result.GetMagnitudesCount(); }

        public int GetMeshElementCount()
        { return EP_Result.GetMeshElementCount(); }

        /// <summary>
        /// Each call builds a new ResultKey, so two calls return distinct wrappers over whatever
        /// key the engine returns.
        /// </summary>
        public ResultKey GetResultKey()
        { return new ResultKey(EP_Result.GetResultKey()); }

        public ResultType GetResultType()
        { return new ResultType(EP_Result.GetResultType()); }

        public int GetSectionCount()
        { return EP_Result.GetSectionCount(); }

        public double GetSectionPosX(int Section)
        { return EP_Result.GetSectionPosX((UInt32)Section); }

        public double GetValue(int Magnitude, int Element)
        { return EP_Result.GetValue((UInt32)Magnitude, (UInt32)Element); }

        public string GetValueStr(int Magnitude, int Element)
        { return EP_Result.GetValueStr((UInt32)Magnitude, (UInt32)Element); }

        public bool SetActualLayer(int ActualLayer)
        { return EP_Result.SetActualLayer(ActualLayer); }

        internal int SetValue(int Magnitude, int Element, double Value)
        { return EP_Result.SetValue((UInt32)Magnitude, (UInt32)Element, Value); }

        internal int SetValueStr(int Magnitude, int Element, string Value)
        { return EP_Result.SetValueStr((UInt32)Magnitude, (UInt32)Element, Value); }

        public string GetTextOutput()
        { return EP_Result.GetTextOutput(); }
    }
}
