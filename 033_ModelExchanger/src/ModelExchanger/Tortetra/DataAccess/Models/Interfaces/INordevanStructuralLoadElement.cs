namespace ModelExchanger.Tortetra.DataAccess.Models.Interfaces
{
    /// <summary>
    /// Marks the load objects: load groups, load cases, combinations and actions.
    /// </summary>
    public interface INordevanStructuralLoadElement : INordevanObject
    {
    }
}
