/*
 * Builds a NordevanInternalForces1D test result for a single member, combining a member name, load
 * type name, local coordinate values and sections. The builder makes its internal forces magnitude
 * once and hands that same object to each default section it builds. With calls only store values,
 * and CreateModel reads them all when the model is built, so their order does not matter.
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
    public sealed class NordevanInternalForces1DBuilder : BuilderBase<NordevanInternalForces1D, NordevanInternalForces1DBuilder>
    {
        /// <summary>
        /// Made through the base Create with the internal forces magnitude builder when this
        /// builder is constructed; readonly, so WithSections is the only way to use other
        /// magnitudes.
        /// </summary>
        private readonly NordevanInternalForcesMagnitude1D internalForcesMagnitude = Create<NordevanInternalForcesMagnitude1D, NordevanInternalForcesMagnitude1DBuilder>();

        /// <summary>
        /// While null, CreateModel uses Name; passing null to WithMemberName returns to that
        /// behaviour.
        /// </summary>
        private string memberName;
        /// <summary>
        /// Only null triggers the default single section; a non-null empty collection passes
        /// through unchanged.
        /// </summary>
        private IReadOnlyCollection<NordevanSection> sections;
        private string loadTypeName = "Snow LoadDefinition";
        private double lcsX = 10;
        private double lcsY = 20;
        private double lcsZ = 30;
        private double lcsRotation = 20;

        protected override string NamePrefix => "B";

        /// <summary>
        /// Uses the generated Name, with the "B" prefix, as the member name unless one was set.
        /// Builds one default section around the shared magnitude unless sections were set.
        /// </summary>
        protected override NordevanInternalForces1D CreateModel()
        {
            var resultMemberName = memberName ?? Name;
            // The section is built without an X position, so it lies at 0 and holds the shared
            // magnitude.
            var resultSections = sections ?? new List<NordevanSection>() { Setup<NordevanSection, NordevanSectionBuilder<NordevanInternalForcesMagnitude1D>>().WithMagnitude(internalForcesMagnitude).Build() };

            // Only the name, load type, rotation, coordinates and sections vary; with no With
            // calls they are Name, "Snow LoadDefinition", 20 and 10, 20, 30.
            return new NordevanInternalForces1D(resultMemberName, loadTypeName, LoadGroup.Unknown, CoordinateSystem.Lcs, lcsRotation, CurveLCSType.AlongX, lcsX, lcsY, lcsZ, resultSections);
        }

        public NordevanInternalForces1DBuilder WithSections(IReadOnlyCollection<NordevanSection> sections)
        {
            this.sections = sections;
            return this;
        }

        public NordevanInternalForces1DBuilder WithMemberName(string memberName)
        {
            this.memberName = memberName;
            return this;
        }

        public NordevanInternalForces1DBuilder WithLoadTypeName(string loadTypeName)
        {
            this.loadTypeName = loadTypeName;
            return this;
        }

        public NordevanInternalForces1DBuilder WithLcsXYZ(double coordinateX, double coordinateY, double coordinateZ)
        {
            lcsX = coordinateX;
            lcsY = coordinateY;
            lcsZ = coordinateZ;
            return this;
        }

        public NordevanInternalForces1DBuilder WithLcsRotation(double rotation)
        {
            lcsRotation = rotation;
            return this;
        }
    }
}
