/*
 * Builds a NordevanReinforcementDesign1D test result for one member from a member name, a load
 * type name, local coordinate values and sections, plus a fixed reinforcement value type. The
 * builder creates its reinforcement magnitude once, and every default section from that builder
 * wraps that same object. Settings are only stored by the With methods and read in CreateModel, so
 * they can be given in any order.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.OneD.Magnitudes;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.OneD
{
    public sealed class NordevanReinforcementDesign1DBuilder : BuilderBase<NordevanReinforcementDesign1D, NordevanReinforcementDesign1DBuilder>
    {
        /// <summary>
        /// Built when the builder is constructed, through the base Create with the reinforcement
        /// magnitude builder, and readonly afterwards.
        /// </summary>
        private readonly NordevanReinforcementDesignMagnitude1D reinforcementDesignMagnitude = Create<NordevanReinforcementDesignMagnitude1D, NordevanReinforcementDesignMagnitude1DBuilder>();

        /// <summary>
        /// Null selects Name as the member name, including after WithMemberName(null).
        /// </summary>
        private string memberName;
        /// <summary>
        /// An empty but non-null collection is kept, giving a result with no sections; only null
        /// selects the default section.
        /// </summary>
        private IReadOnlyCollection<NordevanSection> sections;
        private string loadTypeName = "Snow LoadDefinition";
        private double lcsX = 10;
        private double lcsY = 20;
        private double lcsZ = 30;
        private double lcsRotation = 20;

        /// <summary>
        /// nameof makes the prefix the type name NordevanReinforcementDesign1D.
        /// </summary>
        protected override string NamePrefix => nameof(NordevanReinforcementDesign1D);

        /// <summary>
        /// The member name defaults to the generated Name, and the default single section wraps the shared
        /// reinforcement magnitude.
        /// </summary>
        protected override NordevanReinforcementDesign1D CreateModel()
        {
            var resultMemberName = memberName ?? Name;
            // The default section's X position is left unset and so is 0.
            var resultSections = sections ?? new List<NordevanSection>() { Setup<NordevanSection, NordevanSectionBuilder<NordevanReinforcementDesignMagnitude1D>>().WithMagnitude(reinforcementDesignMagnitude).Build() };

            // Unlike the other 1D result builders, the constructor takes a final
            // ReinforcementValueType, fixed at Unknown; the defaults give rotation 20 and position
            // 10, 20, 30.
            return new NordevanReinforcementDesign1D(resultMemberName, loadTypeName, LoadGroup.Unknown, CoordinateSystem.Lcs, lcsRotation, CurveLCSType.AlongX, lcsX, lcsY, lcsZ, resultSections, ReinforcementValueType.Unknown);
        }

        public NordevanReinforcementDesign1DBuilder WithSections(IReadOnlyCollection<NordevanSection> sections)
        {
            this.sections = sections;
            return this;
        }

        public NordevanReinforcementDesign1DBuilder WithMemberName(string memberName)
        {
            this.memberName = memberName;
            return this;
        }

        public NordevanReinforcementDesign1DBuilder WithLoadTypeName(string loadTypeName)
        {
            this.loadTypeName = loadTypeName;
            return this;
        }

        public NordevanReinforcementDesign1DBuilder WithLcsXYZ(double coordinateX, double coordinateY, double coordinateZ)
        {
            lcsX = coordinateX;
            lcsY = coordinateY;
            lcsZ = coordinateZ;
            return this;
        }

        public NordevanReinforcementDesign1DBuilder WithLcsRotation(double rotation)
        {
            lcsRotation = rotation;
            return this;
        }
    }
}
