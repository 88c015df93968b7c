/*
 * One position X along a 1D member, paired with the result magnitude found there.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using GarveNor.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD
{
    public class NordevanSection
    {
        /// <summary> Magnitude </summary>
        private INordevanMagnitude _magnitude;

        /// <summary> X </summary>
        public double X { get; set; }

        /// <summary>
        /// Stored magnitude at this position.
        /// </summary>
        public INordevanMagnitude Magnitude
        {
            get => _magnitude;
            // Each assigned value passes through Guard.IsNotNull first.
            set => _magnitude = Guard.IsNotNull(value);
        }

        /// <summary>
        /// Leaves _magnitude null, because the guarded setter is never called here.
        /// </summary>
        protected NordevanSection()
        {
        }

        public NordevanSection(double x, INordevanMagnitude magnitude)
        {
            X = x;
            // Assigned through the property so the guard runs.
            Magnitude = magnitude;
        }
    }
}
