/*
 * Generic builder for curves whose nodes are points of type T. The builder's base type is closed
 * over NordevanCurveBuilderBaseHelp, so WithNodes returns that helper type, and calls chained
 * after it are typed as the helper rather than the derived builder. CreateModel sets only the
 * shape and the nodes on a new TModel.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes
{
    /// <summary>
    /// Holds the shared fields and fluent setter; NordevanCurveBuilderBase adds the constructor that
    /// seeds the nodes.
    /// </summary>
    public class NordevanCurveBuilderBaseHelp<T, TModel> : BuilderBase<TModel, NordevanCurveBuilderBaseHelp<T, TModel>>
        where T : INordevanPoint
        where TModel : NordevanCurveBase<T>, new()
    {
        protected IEnumerable<T>                    _nodes;
        /// <summary>
        /// No code here ever changes the shape, so every curve built gets the enum's default value.
        /// </summary>
        protected CurveGeometricalShape             _shape = default;
        protected override string                   NamePrefix { get; } = "";

        protected override TModel CreateModel()
        {
            // Nodes receives the stored sequence reference as it is. A lazy sequence is not
            // enumerated at this point.
            var model = new TModel()
            {
                GeometricalShape = _shape,
                Nodes = _nodes,
            };
            return model;
        }

        public NordevanCurveBuilderBaseHelp<T, TModel> WithNodes(IEnumerable<T> nodes)
        {
            _nodes = nodes;
            return this;
        }
    }

    public class NordevanCurveBuilderBase<T, TModel> : NordevanCurveBuilderBaseHelp<T, TModel>
        where T : INordevanPoint
        where TModel : NordevanCurveBase<T>, new()
    {
        public NordevanCurveBuilderBase(IEnumerable<T> nodes)
        {
            // The nodes are stored before any build. If null is passed, built curves have null
            // Nodes until WithNodes is called.
            _nodes = nodes;
        }
    }
}
