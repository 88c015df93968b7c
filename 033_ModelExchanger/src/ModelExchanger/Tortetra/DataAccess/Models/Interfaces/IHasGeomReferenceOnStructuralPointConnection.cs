/*
 * Exposes the one structural point connection that an element refers to for its geometry.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    public interface IHasGeomReferenceOnStructuralPointConnection
    {
        NordevanStructuralPointConnection StructuralReference { get; set; }
    }
}
