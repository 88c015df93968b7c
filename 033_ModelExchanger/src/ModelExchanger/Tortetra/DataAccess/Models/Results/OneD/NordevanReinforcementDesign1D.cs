/*
 * Reinforcement design results along a 1D member. They carry everything the other 1D results hold,
 * plus a ReinforcementValueType that names the kind of source areas.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results.OneD
{
    /// <summary> Results of reinforcement in 1D element </summary>
    public sealed class NordevanReinforcementDesign1D : NordevanResult1DBase
    {
        /// <summary> Type of source areas </summary>
        public ReinforcementValueType ReinforcementType { get; set; }

        /// <inheritdoc />
        public NordevanReinforcementDesign1D()
        {
            // Fixed result name, also applied by the full constructor through this().
            Name = "Reinforcement in 1D member";
        }

        /// <inheritdoc />
        public NordevanReinforcementDesign1D(string memberName, string loadTypeName, LoadGroup loadGroup, CoordinateSystem coordinateSystem,
            double lcsRotation, CurveLCSType lcsType, double lcsX, double lcsY, double lcsZ, IReadOnlyCollection<NordevanSection> sections,
            ReinforcementValueType reinforcementType) : this()
        {
            // Identity fields inherited from the result base.
            MemberName = memberName;
            LoadTypeName = loadTypeName;
            LoadGroup = loadGroup;
            CoordinateSystem = coordinateSystem;

            // Local coordinate system values, copied as passed.
            LCSRotation = lcsRotation;
            LCSType = lcsType;
            LcsX = lcsX;
            LcsY = lcsY;
            LcsZ = lcsZ;

            // The setter passes the value through Guard.IsNotNull before storing it.
            Sections = sections;
            // Set last; a parameterless instance keeps the enum's default value.
            ReinforcementType = reinforcementType;
        }
    }
}
