namespace GarveNor
{
    /// <summary>
    /// An object that is found by its name, for example in a reference dictionary.
    /// </summary>
    public interface IHasName
    {
        string Name { get; }
    }
}
