/*
 * Turns a free-text description identifier into a DescriptionId enum value, returning
 * DescriptionId.Undefined for blank input or a blank assembled name.
 */
using System.Linq;
using GarveNor.Converters;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters
{
    public class NordevanDescriptionIdToCoreDescriptionIdConverter : IModelConverter<string, DescriptionId>
    {
        public DescriptionId Convert(string source, DescriptionId destination)
        {
            if(string.IsNullOrWhiteSpace(source))
            {
                return DescriptionId.Undefined;
            }
            var parts = source.ConvertTo(x => x.UppercaseFirst(), ' ');
            // The parts returned by ConvertTo, each with its first letter upper-cased, are joined
            // with no separator so the result can match an enum member name written as one word.
            string name = string.Join(string.Empty,parts);
            if(string.IsNullOrWhiteSpace(name))
            {
                return DescriptionId.Undefined;
            }
            return name.ToEnum(DescriptionId.Undefined);
        }
    }
}
