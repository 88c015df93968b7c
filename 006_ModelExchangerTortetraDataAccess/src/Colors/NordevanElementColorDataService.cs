/*
 * Turns one model object into colour data. It reads the object's property marked with
 * NordevanModelColorDoubleDependency, scales that value into an integer key used for grouping, and
 * marks the result valid only when the value is a double.
 */
using System;
using GarveNor.Extensions;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    /// <summary>
    /// Element Color Data Service.
    /// </summary>
    public class NordevanElementColorDataService
    {
        /// <summary>
        /// The returned object always has Element set, even when it is not valid. A null object or
        /// a scale below 1 returns data with IsValid false.
        /// </summary>
        public NordevanElementColorData FindColorData(INordevanObject nordevanObject, double valueCounter = 1000)
        {
            NordevanElementColorData colorData = new NordevanElementColorData
            {
                Element = nordevanObject
            };

            if (nordevanObject == null)
            {
                return colorData;
            }

            if (valueCounter < 1)
            {
                return colorData;
            }

            // Only the property marked with NordevanModelColorDoubleDependency is read; objects without
            // one yield data that is not valid.
            var colorProperty = nordevanObject?.GetType()?.GetPropertyForCustomAttributes<NordevanModelColorDoubleDependency>();
            if (colorProperty == null)
            {
                return colorData;
            }

            object colorDataValue = colorProperty.GetValue(nordevanObject);
            if (colorDataValue is double val == false)
            {
                return colorData;
            }

            // The key is the absolute scaled value truncated toward zero: with the default 1000,
            // -0.1234 gives 123.4 and then key 123.
            colorData.Key = (int)Math.Abs(val * valueCounter);
            colorData.Value = val;
            colorData.IsValid = true;

            return colorData;
        }
    }
}
