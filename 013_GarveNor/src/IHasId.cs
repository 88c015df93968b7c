using System;

namespace GarveNor
{
    /// <summary>
    /// An object with a unique identifier.
    /// </summary>
    public interface IHasId
    {
        Guid Id { get; }
    }
}
