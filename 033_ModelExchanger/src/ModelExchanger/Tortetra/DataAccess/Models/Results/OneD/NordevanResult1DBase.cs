using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using GarveNor.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD
{
    /// <summary> Base result for 1D element </summary>
    public abstract class NordevanResult1DBase : NordevanResultBase
    {
        /// <summary> Angle of LCS rotation </summary>
        public double LCSRotation { get; set; }

        /// <summary> Curve LCS definition type </summary>
        public CurveLCSType LCSType { get; set; }

        /// <summary> Local X coordinate </summary>
        public double LcsX { get; set; }

        /// <summary> Local Y coordinate </summary>
        public double LcsY { get; set; }

        /// <summary> Local Z coordinate </summary>
        public double LcsZ { get; set; }

        /// <summary> Collection of all sections </summary>
        public IReadOnlyCollection<NordevanSection> Sections
        {
            // The getter never returns null, because the field starts as an empty list and the
            // setter rejects null.
            get => _sections;
            // Guard.IsNotNull returns the value it checked, so one expression both validates and
            // assigns.
            set => _sections = Guard.IsNotNull(value);
        }

        /// <summary> Collection of all sections </summary>
        private IReadOnlyCollection<NordevanSection> _sections = new List<NordevanSection>();
    }
}
