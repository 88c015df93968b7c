/*
 * A curve builder over structural point connections, seeded through the base constructor with
 * QuickBuild(2, 1) from NordevanStructuralPointConnectionBuilder.
 * NordevanStructuralCurveMemberBuilder.WithNodes uses it.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes
{
    public class NordevanCurveBuilder : NordevanCurveBuilderBase<NordevanStructuralPointConnection, Curve>
    {
        public NordevanCurveBuilder() 
            : base(new Structure.NordevanStructuralPointConnectionBuilder().QuickBuild(2, 1)) {}

        protected override string NamePrefix { get; } = "CURVE";
    }
}
