/*
 * Internal force results along a 1D member, built the same way as the other 1D results: a fixed
 * name, result identity, local coordinate system values and per-section magnitudes.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD
{
    /// <summary> Results of internal forces in 1D element </summary>
    public sealed class NordevanInternalForces1D : NordevanResult1DBase
    {
        /// <inheritdoc />
        public NordevanInternalForces1D()
        {
            // Fixed descriptive name; the full constructor keeps it because it chains to this().
            Name = "Internal section forces in 1D  member";
        }

        /// <inheritdoc />
        public NordevanInternalForces1D(
            string memberName,
            string loadTypeName,
            LoadGroup loadGroup,
            CoordinateSystem coordinateSystem,
            double lcsRotation,
            CurveLCSType lcsType,
            double lcsX,
            double lcsY,
            double lcsZ,
            IReadOnlyCollection<NordevanSection> sections) : this()
        {
            // Result identity fields inherited from the shared result base.
            MemberName = memberName;
            LoadTypeName = loadTypeName;
            LoadGroup = loadGroup;
            CoordinateSystem = coordinateSystem;

            // LCS rotation, type and vector components, stored without validation.
            LCSRotation = lcsRotation;
            LCSType = lcsType;
            LcsX = lcsX;
            LcsY = lcsY;
            LcsZ = lcsZ;

            // Assigned through the property, so Guard.IsNotNull handles the value before it is
            // kept.
            Sections = sections;
        }
    }
}
