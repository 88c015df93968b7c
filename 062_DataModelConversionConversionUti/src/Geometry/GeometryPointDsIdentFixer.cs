namespace DataModelConversion.ConversionUtils.Geometry
{
    using System.Collections.Generic;
    using System.Linq;

    using DataModelDataAccess.Subtypes;

    using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <summary>
    /// The geometry point ds ident fixer.
    /// </summary>
    public class GeometryPointDsIdentFixer
    {
        /// <summary>
        /// Fixing Identifier on curve points. two priority:
        /// 1) Points connection nodes (end, start)
        /// 2) Intersections with other curves
        /// Horrible query, but works.
        /// </summary>
        /// <param name="actualElem">
        /// The actual Elem.
        /// </param>
        /// <param name="nodesStructNodeDirectRef">Nodes with DS id - NodesStructNodeDirect part</param>
        /// <param name="curves">curves</param>
        /// <param name="doneItems">Items already converted to the expected type.</param>
        /// <returns>Newly named points that were not found among the known nodes.</returns>
        public List<NordevanStructuralPointConnection> FixPointDsId(
            INordevanObject actualElem,
            List<NordevanStructuralPointConnection> nodesStructNodeDirectRef,
            IEnumerable<Curve> curves,
            IEnumerable<INordevanObject> doneItems)
        {
            // Only points that get a newly generated name are returned; points matched to known or
            // done nodes are changed in place and not reported.
            var holeSegmentsNodes = new List<NordevanStructuralPointConnection>();

            if (nodesStructNodeDirectRef == null || curves == null || doneItems == null
                || !nodesStructNodeDirectRef.Any())
            {
                return holeSegmentsNodes;
            }

            // ReadPoints keeps duplicates and references the same objects as the curves, so
            // renaming an item here renames it on every curve that holds it.
            var geometryPoints = GeometryHelp.ReadPoints(curves).ToList();

            if (!geometryPoints.Any())
            {
                return holeSegmentsNodes;
            }

            var issues = new List<NordevanStructuralPointConnection>();

            // First heal known NODES
            foreach (var refNode in nodesStructNodeDirectRef)
            {
                foreach (var item in geometryPoints)
                {
                    if (!GeometryHelp.ComparePointConnection(item, refNode))
                    {
                        continue;
                    }

                    // A geometry point takes the NordevanId and Name of every reference node it
                    // matches, so when several reference nodes lie within tolerance the last one
                    // in the list wins.
                    item.NordevanId = refNode.NordevanId;
                    item.Name = refNode.Name;
                    issues.Add(item);
                }

                // remove chained
                foreach (var nordevanStructuralPointConnection in issues)
                {
                    // Matched points are removed so later reference nodes and the done-item pass
                    // do not look at them again.
                    geometryPoints.Remove(nordevanStructuralPointConnection);
                }

                // done if all chained
                if (!geometryPoints.Any())
                {
                    // Early exit once every point has been matched to a known node.
                    return holeSegmentsNodes;
                }

                // clear issues
                issues = new List<NordevanStructuralPointConnection>();
            }

            // not all points is in data source -> connected by an auto generated nodes or some error...

            // couldn't find connection on model nodes -> searching for the same elements in array of all already searched items.
            if (!geometryPoints.Any())
            {
                return holeSegmentsNodes;
            }

            // Matches against done items are not removed from geometryPoints, so the emptiness
            // check after this loop only sees what the first pass left.
            foreach (var item in geometryPoints)
            {
                foreach (var doneObjects in doneItems)
                {
                    // Only point connections among the done items can supply an identifier.
                    if (!(doneObjects is NordevanStructuralPointConnection doneNode))
                    {
                        continue;
                    }

                    if (!GeometryHelp.ComparePointConnection(item, doneNode))
                    {
                        continue;
                    }

                    // yeah!
                    item.NordevanId = doneNode.NordevanId;
                    item.Name = doneNode.Name;
                }
            }

            // done if all chained
            if (!geometryPoints.Any())
            {
                return holeSegmentsNodes;
            }

            // we still missing some elements -> probably some of them would be some intersections
            // as defined as curve intersections -> the point MUST be unique inside the curve that is why we skip any point we already have
            // therefore we do learning only for first newly constructed point on a curve !!!!
            long curveIndex = 0;
            foreach (var curve in curves)
            {
                long pointsInCurve = 0;
                foreach (var item in curve.Nodes)
                {
                    // Points already carrying a name, whether from the passes above or from the
                    // input, are left untouched; a point shared by two curves is therefore named
                    // only by the first curve that reaches it.
                    if (item == null || !string.IsNullOrEmpty(item.Name))
                    {
                        continue;
                    }

                    // Counting starts at 1 and restarts for each curve, so the third unnamed point
                    // on the second curve of element "W" becomes "Vertex_W_1_3".
                    pointsInCurve++;
                    // A fresh Guid is assigned so the new point cannot collide with the Id of any
                    // existing node.
                    item.Id = System.Guid.NewGuid();

                    // fix missing name
                    if (actualElem == null)
                    {
                        // default fix that could be fixed 
                        item.Name = $"{curve.NodeStart.Name}{item.Id:N}";
                    }
                    else
                    {
                        item.Name = $"Vertex_{actualElem.Name}_{curveIndex}_{pointsInCurve}";
                    }

                    // Null curves are not skipped in this loop, unlike in the ReadPoints helpers.
                    holeSegmentsNodes.Add(item);
                }

                curveIndex++;
            }

            return holeSegmentsNodes;
        }
    }
}
