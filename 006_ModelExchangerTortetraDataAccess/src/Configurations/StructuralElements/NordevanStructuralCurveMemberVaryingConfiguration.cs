/*
 * Maps a varying structural curve member to and from TORTETRA under its own class id, with no
 * property mappings of its own.
 */
namespace ModelExchanger.Tortetra.DataAccess.Implementation.Configurations.StructuralElements
{
    using System;

    using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <inheritdoc />
    public sealed class NordevanStructuralCurveMemberVaryingConfiguration : NordevanObjectCommonConfiguration<NordevanStructuralCurveMemberVarying>
    {
        /// <inheritdoc />
        public NordevanStructuralCurveMemberVaryingConfiguration()
            : base(new Guid("88B256F1-527E-4CC8-B78F-87BE44CF2E04"))
        {
            // The cross-section type is the only dependency, and the curve member configuration
            // lists this varying type among its own.
            DependsOn(typeof(NordevanStructuralCrossSection));
        }
    }
}
