/*
 * Declares only the public parameterless constructor of the partial NordevanToTortetraExchange
 * class.
 */
namespace DataModelConversion
{
    public partial class NordevanToTortetraExchange
    {
        public NordevanToTortetraExchange()
        { }
    }
}
