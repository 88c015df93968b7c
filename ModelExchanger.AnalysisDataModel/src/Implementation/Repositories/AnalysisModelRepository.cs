using System;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;

namespace ModelExchanger.AnalysisDataModel.Implementation.Repositories
{
    /// <summary>
    /// Finds objects of an analysis model.
    /// </summary>
    public interface IAnalysisModelRepository
    {
        /// <summary>
        /// The model's object with the given Id, or null.
        /// </summary>
        IAnalysisObject GetById(AnalysisModel model, Guid id);
    }

    public sealed class AnalysisModelRepository : IAnalysisModelRepository
    {
        public IAnalysisObject GetById(AnalysisModel model, Guid id) => model.FirstOrDefault(item => item.Id == id);
    }
}
