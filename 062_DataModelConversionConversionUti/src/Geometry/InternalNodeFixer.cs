using DataModelConversion.ConversionUtils.NordevanData;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System.Collections.Generic;
using System.Linq;
using static DataModelConversion.ConversionUtils.Geometry.GeometryHelp;
using DataModelDataAccess.Subtypes;

namespace DataModelConversion.ConversionUtils.Geometry
{
    /// <summary>
    /// Finds internal nodes, that is nodes which are not part of the given curves.
    /// </summary>
    public static class InternalNodeFixer
    {
        /// <summary>
        /// Finds the internal nodes that do not lie on any of the given curves.
        /// </summary>
        /// <param name="allNodesIds">All nodes by their identifier.</param>
        /// <param name="curves">The collection of curves.</param>
        /// <param name="internalNodesIds">The identifiers of the internal nodes.</param>
        /// <returns>The collection of internal nodes.</returns>
        public static IReadOnlyList<NordevanStructuralPointConnection> FindInternalNodes(
            Dictionary<int, INordevanObject> allNodesIds,
            IReadOnlyList<Curve> curves,
            IReadOnlyList<int> internalNodesIds
        )
        {
            // Any null or empty input gives an empty list instead of an exception.
            if (allNodesIds == null || !allNodesIds.Any() ||
                internalNodesIds == null || !internalNodesIds.Any() ||
                curves == null || !curves.Any())
            {
                return new List<NordevanStructuralPointConnection>();
            }
            
            // ToDictionary throws on a repeated NordevanId, so this relies on ReadPointsUniqueById
            // returning each identifier once.
            var pointsInCurves = ReadPointsUniqueById(curves)
                .ToDictionary(
                    point => point.NordevanId,
                    point => point
                );
            if (pointsInCurves == null || !pointsInCurves.Any())
            {
                return new List<NordevanStructuralPointConnection>();
            }
            // An identifier is kept only if no curve uses it and it exists among all nodes; a node
            // that is not a NordevanStructuralPointConnection becomes null in the result.
            return internalNodesIds
                .Where(id => !pointsInCurves.ContainsKey(id) && allNodesIds.ContainsKey(id))
                .Select(id => allNodesIds[id] as NordevanStructuralPointConnection)
                .ToList();
        }

        /// <summary>
        /// Finds all internal nodes of a model.
        /// </summary>
        /// <param name="nordevanModel">The model.</param>
        /// <returns>A list of internal nodes.</returns>
        public static IEnumerable<NordevanStructuralPointConnection> FindAllInternalNodes(
            DataModelDataAccess.NordevanModel nordevanModel
        )
        {
            var internalNodes = new List<NordevanStructuralPointConnection>();
            if (nordevanModel?.AllObjects == null || !nordevanModel.AllObjects.Any())
            {
                return internalNodes;
            }

            // Each item's internal nodes are concatenated lazily, so the model is read when the
            // result is enumerated.
            return nordevanModel.AllObjects
                .OfType<INordevanIHasInternalNodes>()
                .SelectMany(nordevanItem => nordevanItem.InternalNodes);
        }
    }
}
