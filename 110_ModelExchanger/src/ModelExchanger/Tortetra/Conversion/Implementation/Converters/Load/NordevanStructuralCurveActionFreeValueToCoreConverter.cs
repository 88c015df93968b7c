/*
 * Converts free curve-load numbers, read as newtons per metre, into ForcePerLength values.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load
{
    public class NordevanStructuralCurveActionFreeValueToCoreConverter
    {
        public ForcePerLength ConvertValue1(double value)
        {
            var result = new ForcePerLength(value, ForcePerLengthUnit.NewtonPerMeter);
            return result;
        }

        public ForcePerLength? ConvertValue2(double value, CurveDistribution distribution)
        {
            ForcePerLength? result = this.ConvertValue1(value);
            // A Constant distribution yields null, so only the first value carries the intensity;
            // every other distribution gets the second value in the same unit.
            if (distribution == CurveDistribution.Constant)
            {
                result = null;
            }

            return result;
        }
    }
}
