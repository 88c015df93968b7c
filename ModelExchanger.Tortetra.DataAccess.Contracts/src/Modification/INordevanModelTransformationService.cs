using System;
using DataModelDataAccess;

namespace ModelExchanger.Tortetra.DataAccess.Contracts.Modification
{
    /// <summary>
    /// The direction of a transformation.
    /// </summary>
    public enum NordevanObjectTransformationWorkflow
    {
        Import,
        Export
    }

    /// <summary>
    /// Transforms the members of a model whose cross-section needs it, with the loads and connections on them.
    /// </summary>
    public interface INordevanModelTransformationService
    {
        void TransformCrossSections(NordevanModel model, NordevanObjectTransformationWorkflow workflow);
    }

    /// <summary>
    /// The transformation of one Nordevan object type.
    /// </summary>
    public interface INordevanObjectTransformation
    {
        Type TargetType { get; }

        void Transform(object instance, NordevanObjectTransformationWorkflow workflow);
    }
}
