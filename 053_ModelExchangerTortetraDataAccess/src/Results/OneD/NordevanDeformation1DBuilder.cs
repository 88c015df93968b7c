/*
 * Builds a NordevanDeformation1D test result for one member from a member name, a load type name,
 * local coordinate data and a list of sections. One magnitude is created together with the builder
 * and reused, so every default section from that builder wraps the same magnitude object. The
 * member name and sections are resolved only inside CreateModel, so the With calls may come in any
 * order before Build.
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
    public sealed class NordevanDeformation1DBuilder : BuilderBase<NordevanDeformation1D, NordevanDeformation1DBuilder>
    {
        /// <summary>
        /// Created once, when this builder is constructed, through the base Create with the
        /// deformation magnitude builder; being readonly, it can't be replaced.
        /// </summary>
        private readonly NordevanDeformationMagnitude1D deformationMagnitude = Create<NordevanDeformationMagnitude1D, NordevanDeformationMagnitude1DBuilder>();

        /// <summary>
        /// Null means fall back to Name, so WithMemberName(null) brings the fallback back.
        /// </summary>
        private string memberName;
        /// <summary>
        /// Null means one default section; an empty collection is not null, so it is kept and gives
        /// a result with no sections.
        /// </summary>
        private IReadOnlyCollection<NordevanSection> sections;
        private string loadTypeName = "Snow LoadDefinition";
        private double lcsX = 10;
        private double lcsY = 20;
        private double lcsZ = 30;
        private double lcsRotation = 20;

        protected override string NamePrefix => "B";

        /// <summary>
        /// Unless WithMemberName was called, takes the member name from the builder's generated Name, which uses the "B" prefix.
        /// Unless WithSections was called, wraps the shared magnitude in a single section built with default settings.
        /// </summary>
        protected override NordevanDeformation1D CreateModel()
        {
            var modelMemberName = memberName ?? Name;
            // WithXPosition is never called on the section builder, so the default section sits at
            // X position 0.
            var modelSections = sections ?? new List<NordevanSection>() { Setup<NordevanSection, NordevanSectionBuilder<NordevanDeformationMagnitude1D>>().WithMagnitude(deformationMagnitude).Build() };

            // LoadGroup, coordinate system and curve LCS type are fixed; with the defaults, the
            // call gets rotation 20 and position 10, 20, 30.
            return new NordevanDeformation1D(modelMemberName, loadTypeName, LoadGroup.Unknown, CoordinateSystem.Lcs, lcsRotation, CurveLCSType.AlongX, lcsX, lcsY, lcsZ, modelSections);
        }

        public NordevanDeformation1DBuilder WithSections(IReadOnlyCollection<NordevanSection> sections)
        {
            this.sections = sections;
            return this;
        }

        public NordevanDeformation1DBuilder WithMemberName(string memberName)
        {
            this.memberName = memberName;
            return this;
        }

        public NordevanDeformation1DBuilder WithLoadTypeName(string loadTypeName)
        {
            this.loadTypeName = loadTypeName;
            return this;
        }

        public NordevanDeformation1DBuilder WithLcsXYZ(double coordinateX, double coordinateY, double coordinateZ)
        {
            lcsX = coordinateX;
            lcsY = coordinateY;
            lcsZ = coordinateZ;
            return this;
        }

        public NordevanDeformation1DBuilder WithLcsRotation(double rotation)
        {
            lcsRotation = rotation;
            return this;
        }
    }
}
