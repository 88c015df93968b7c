/*
 * Builds a new parameter list from an input list and an order table. Each row of the table lists
 * the input indexes whose values are summed into one output value, so the output has one value per
 * row.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class CrossSectionParametersFixer
    {
        public System.Collections.Generic.IList<double> Convert(System.Collections.Generic.IList<double>? input, System.Collections.Generic.IList<System.Collections.Generic.IList<int>> tortetraParamsOrder)
        {
            // Null or empty input, or a null or empty table, returns the input itself unchanged.
            if (input == null || input.Any() == false || tortetraParamsOrder == null || tortetraParamsOrder.Any() == false)
            {
                return input;
            }
            var counter = 0;

            var dict = input.ToDictionary(x => counter++, x => x);

            var list = new List<double>();

            // Example: input [10, 20, 30] with rows [[0], [1, 2], [], [5]] gives [10, 50, 0, 0].
            // An empty row yields 0, and an index absent from the input adds nothing.
            foreach (var item in tortetraParamsOrder)
            {
                if (item == null || item.Any() == false)
                {
                    list.Add(0);
                    continue;
                }

                var newParamValue = 0.0;
                foreach (var index in item)
                {
                    // An int.MaxValue index discards any partial sum and makes this output value
                    // 0.
                    if (index == int.MaxValue)
                    {
                        newParamValue = 0;
                        break;
                    }
                    if (dict.ContainsKey(index))
                    {
                        newParamValue += dict[index];
                    }
                }

                list.Add(newParamValue);
            }

            return list;
        }
    }
}
