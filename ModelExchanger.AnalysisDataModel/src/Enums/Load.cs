/*
 * Kinds of load: Environment to LdLast take values 0 to 14 in declaration order, and Other is
 * pinned apart from them at int.MaxValue.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum Load
    {
        Environment,
        UnknownLoadType,
        LdEnvironment,
        LdImposed,
        LdFire,
        LdDead,
        LdPrestress,
        LdMachine,
        LdSnow,
        LdWind,
        LdTemperature,
        LdEarthquake,
        LdWater,
        LdAsymmetry,
        LdLast,
        /// <summary>
        /// Any other value, as text (GarveNor.FlexibleEnum).
        /// </summary>
        Other = int.MaxValue
    }
}
