/*
 * A curve builder over coordinates: its node sequence is seeded with QuickBuild(2, 1) from a
 * NordevanCoordinateBuilder.
 */
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes
{
    public class NordevanCoordinateCurveBuilder : NordevanCurveBuilderBase<NordevanCoordinate, NordevanCoordinateCurve>
    {
        public NordevanCoordinateCurveBuilder() 
            : base(new NordevanCoordinateBuilder().QuickBuild(2, 1)) { }
        protected override string NamePrefix { get; } = "CURVEcor";
    }
}
