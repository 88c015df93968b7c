/*
 * Exposes a layer name as a settable string.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface IHasLayer
    {
        string Layer { get; set; }
    }
}
