using DataModelDataAccess;
using ModelExchanger.AnalysisDataModel.Models;

namespace Tortetra.Conversion.Contracts
{
    /// <summary>
    /// Imports an analysis model into a new Nordevan model.
    /// </summary>
    public interface INordevanImport
    {
        NordevanModel Import(AnalysisModel coreModel);
    }
}
