/*
 * Displacement result for nodes: one NordevanDisplacementMagnitude0D together with the result
 * identity fields inherited from the shared base.
 */
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD
{
    /// <summary> Results of displacement in nodes  </summary>
    public sealed class NordevanDisplacementInNodes0D : NordevanResult0DBase
    {
        /// <summary> Deformation magnitude </summary>
        private NordevanDisplacementMagnitude0D _magnitude;

        /// <summary> Deformation magnitude </summary>
        public NordevanDisplacementMagnitude0D Magnitude
        {
            // Null after the parameterless constructor until a magnitude is assigned.
            get => _magnitude;
            // The value passes through Guard.IsNotNull before it is stored.
            set => _magnitude = Guard.IsNotNull(value);
        }

        /// <inheritdoc />
        public NordevanDisplacementInNodes0D()
        {
            // Fixed name, also set for the full constructor because it chains through this().
            Name = "Displacement of nodes";
        }

        /// <inheritdoc />
        public NordevanDisplacementInNodes0D(string memberName, string loadTypeName, LoadGroup loadGroup, CoordinateSystem coordinateSystem, NordevanDisplacementMagnitude0D magnitude) : this()
        {
            // Identity fields inherited from the result base.
            MemberName = memberName;
            LoadTypeName = loadTypeName;
            LoadGroup = loadGroup;
            CoordinateSystem = coordinateSystem;

            // Assigned through the property, not the field, so the guard runs.
            Magnitude = magnitude;
        }
    }
}
