namespace GarveNor.Converters
{
    /// <summary>
    /// Converts one object of the source model into the destination model, filling <paramref name="destination"/>
    /// where one is given.
    /// </summary>
    public interface IModelConverter<in TSource, TDestination>
    {
        TDestination Convert(TSource source, TDestination destination);
    }
}
