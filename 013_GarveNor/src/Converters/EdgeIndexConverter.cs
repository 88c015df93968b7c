using System;
using GarveNor.CodeContracts;

namespace GarveNor.Converters
{
    /// <summary>
    /// Converts an edge index between two numberings, for example from 0-based to 1-based; a missing index stays
    /// missing, and <see cref="InvalidValue"/> is what a model stores for it.
    /// </summary>
    public class EdgeIndexConverter
    {
        private readonly Func<int, int> conversion;

        public EdgeIndexConverter(Func<int, int> conversion, int invalidValue)
        {
            this.conversion = Guard.IsNotNull(conversion, nameof(conversion));
            InvalidValue = invalidValue;
        }

        public int InvalidValue { get; }

        public int? Convert(int? index)
        {
            return index.HasValue ? conversion(index.Value) : (int?)null;
        }
    }
}
