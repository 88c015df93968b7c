using GarveNor;

namespace ModelExchanger.AnalysisDataModel
{
    /// <summary>
    /// Every object of an analysis model: found by its Id and, per type, by its unique Name.
    /// </summary>
    public interface IAnalysisObject : IHasId, IHasName
    {
    }

    /// <summary>
    /// The description of the model or of its project.
    /// </summary>
    public interface IAnalysisInformationObject : IAnalysisObject
    {
    }

    /// <summary>
    /// An object of the structural analysis model (elements, libraries, loads, information).
    /// </summary>
    public interface IStructuralAnalysisObject : IAnalysisObject
    {
    }
}
