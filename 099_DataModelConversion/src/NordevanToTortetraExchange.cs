namespace DataModelConversion
{
    /// <summary>
    /// Holds no state and no members other than the constructor.
    /// </summary>
    public class NordevanToTortetraExchange
    {
        public NordevanToTortetraExchange()
        { }
    }
}
