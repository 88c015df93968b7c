/*
 * Exposes an integer edge index; NordevanStructuralEdgeConnection implements it through its Edge
 * property.
 */
namespace DataModelDataAccess.Interfaces
{
    public interface IHasNordevanEdgeIndex
    {
        int Edge { get; set; }
    }
}
