using GarveNor.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Infrastructure
{
    /// <summary>
    /// Dependency model specialised to INordevanObject elements.
    /// </summary>
    public class DependencyNordevanModel : DependencyModel<INordevanObject>
    {
    }
}
