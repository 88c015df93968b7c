/*
 * Base for 1D result magnitudes: each derived class passes its Magnitude1DType to the protected
 * constructor.
 */
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.Shared.Models.Results;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes
{
    /// <summary> Magnitude for 1D element </summary>
    public abstract class NordevanMagnitude1DBase : MagnitudeBase, INordevanMagnitude1D
    {
        /// <inheritdoc />
        protected NordevanMagnitude1DBase(Magnitude1DType magnitude1DType)
        {
            // The setter is private, so this constructor is the only place the kind is assigned.
            Magnitude1DType = magnitude1DType;
        }

        /// <inheritdoc />
        public Magnitude1DType Magnitude1DType { get; private set; }
    }
}
