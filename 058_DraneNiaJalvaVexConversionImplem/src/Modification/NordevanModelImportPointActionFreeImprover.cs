/*
 * Splits point free loads whose direction is a general vector into loads along single axes. Run
 * takes the point free load elements from the model's dependency model and passes them to Improve.
 * Improve rewrites each vector load in place so it holds its first non-zero component. For each
 * further non-zero component it creates a copy through CreateItem, and FindFreeName gives each
 * copy a name not yet in a shared name set. The changed and added loads are collected in the
 * result, and PrepareMessage summarizes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification
{
    /// <summary>
    ///     Handles point free forces in <see cref="DataModelDataAccess.NordevanModel"/> import.
    /// </summary>
    internal sealed class NordevanModelImportPointActionFreeImprover : NordevanModelImportImproverBase, INordevanModelItemImportImprover
    {
        /// <inheritdoc />
        public NordevanModelImproveItemResult Run(DataModelDataAccess.NordevanModel model)
        {
            Guard.IsNotNull(model, nameof(model));

            IList<INordevanObject> pointActionFrees = model.DependencyModel.GetElements(typeof(NordevanStructuralPointActionFree));
            if (pointActionFrees?.Any() != true)
            {
                return new NordevanModelImproveItemResult();
            }

            // Elements that are not NordevanStructuralPointActionFree become null in the list rather
            // than throwing here.
            return Improve(pointActionFrees.Select(item => item as NordevanStructuralPointActionFree).ToList());
        }

        /// <summary>
        ///     Finds <see cref="NordevanStructuralPointActionFree"/> with vector direction and extracts vector values to own ones.
        /// </summary>
        /// <param name="freeForces"> The frees forces.</param>
        /// <returns> Modified items and Added items structure with <see cref="NordevanStructuralPointActionFree"/> objects.</returns>
        public NordevanModelImproveItemResult Improve(IList<NordevanStructuralPointActionFree> freeForces)
        {
            Guard.IsNotNull(freeForces, nameof(freeForces));

            var result = new NordevanModelImproveItemResult();
            var unsupportedForces = freeForces.Where(item => item.Direction == ActionDirection.Vector).ToList();
            if (!unsupportedForces.Any())
            {
                return result;
            }

            // The name set starts from all point free loads passed in, not only the vector ones,
            // so new names avoid every existing load name.
            HashSet<string> allNames = new HashSet<string>(freeForces.Select(item => item.Name));
            foreach (var unsupportedForce in unsupportedForces)
            {
                (bool xZero, bool yZero, bool zZero, long zeroCount) = ZeroCount(
                    unsupportedForce.DirectionVectorX,
                    unsupportedForce.DirectionVectorY,
                    unsupportedForce.DirectionVectorZ);
                // Every vector load is recorded as improved, including those that need no copies.
                result.Improved.Add(unsupportedForce);
                // When ZeroCount reports all three components as zero, the load becomes a Z load
                // with DirectionVectorZ as its value, and no copies are made.
                if (zeroCount == 3)
                {
                    unsupportedForce.Direction = ActionDirection.Z;
                    unsupportedForce.Value = unsupportedForce.DirectionVectorZ;
                    continue;
                }

                // The first non-zero component reuses the original load. Once its Direction is no
                // longer Vector, each later non-zero component goes to a new copy. Example: vector
                // (2, 0, 5) turns the original into an X load of value 2, skips Y, and creates a
                // copy with Z and value 5. Vector (0, 3, 0) turns the original into a Y load of
                // value 3.
                if (!xZero)
                {
                    unsupportedForce.Direction = ActionDirection.X;
                    unsupportedForce.Value = unsupportedForce.DirectionVectorX;
                }

                if (!yZero)
                {
                    var force = unsupportedForce;
                    // Direction still being Vector means no earlier component took the original,
                    // so the original itself is reused.
                    if (unsupportedForce.Direction != ActionDirection.Vector)
                    {
                        force = CreateItem(allNames, unsupportedForce);
                        result.Added.Add(force);
                        // The new name is added to the set so that a later Z copy of the same load
                        // cannot get the same free name as this Y copy.
                        allNames.Add(force.Name);
                    }

                    // CreateItem copied the source's current direction and value, so both are
                    // overwritten here with the Y component.
                    force.Direction = ActionDirection.Y;
                    force.Value = unsupportedForce.DirectionVectorY;
                }

                if (!zZero)
                {
                    var force = unsupportedForce;
                    if (unsupportedForce.Direction != ActionDirection.Vector)
                    {
                        force = CreateItem(allNames, unsupportedForce);
                        result.Added.Add(force);
                        allNames.Add(force.Name);
                    }

                    force.Direction = ActionDirection.Z;
                    force.Value = unsupportedForce.DirectionVectorZ;
                }
            }

            // PrepareMessage needs both lists to be non-empty. When every vector load had only one
            // non-zero component, nothing is added and the message is an empty string.
            result.Message = PrepareMessage(result.Improved, result.Added);
            return result;
        }

        /// <summary>
        ///     Prepares result message from improved and added <see cref="INordevanObject"/> lists.
        /// </summary>
        /// <param name="improved"> The improved items.</param>
        /// <param name="added"> The added items.</param>
        public string PrepareMessage(IList<INordevanObject> improved, IList<INordevanObject> added)
        {
            if (improved?.Any() != true || added?.Any() != true)
            {
                return string.Empty;
            }

            StringBuilder message = new StringBuilder();
            message.AppendLine("These StructuralPointActionFree (Point free loads):");
            foreach (var item in improved)
            {
                message.AppendLine(item.Name);
            }

            message.AppendLine($"Has direction type {ActionDirection.Vector} which is not supported.");
            message.AppendLine("Following point free loads were created to substitute parts of vector force which was not imported:");
            foreach (var item in added)
            {
                message.AppendLine(item.Name);
            }

            return message.ToString();
        }

        /// <summary>
        ///     Creates copy of <see cref="NordevanStructuralPointActionFree"/>.
        /// </summary>
        /// <param name="allNames"> All model structural action names.</param>
        /// <param name="source"> The source.</param>
        public NordevanStructuralPointActionFree CreateItem(ISet<string> allNames, NordevanStructuralPointActionFree source)
        {
            Guard.IsNotNull(source, nameof(source));

            // The copy takes the load case, type, coordinate system, validity, position and value
            // from the source. It does not take the direction vector components, and the caller
            // overwrites its direction and value.
            NordevanStructuralPointActionFree item = new NordevanStructuralPointActionFree();
            item.LoadCase = source.LoadCase;
            item.Direction = source.Direction;
            item.Type = source.Type;
            item.CoordinateSystem = source.CoordinateSystem;
            item.ValidityFrom = source.ValidityFrom;
            item.ValidityTo = source.ValidityTo;
            item.Validity = source.Validity;

            item.X = source.X;
            item.Y = source.Y;
            item.Z = source.Z;
            item.Value = source.Value;

            item.Name = FindFreeName(allNames, source?.Name ?? "");
            // Each copy gets a fresh Guid, so it never shares an identifier with its source.
            item.Id = Guid.NewGuid();

            return item;
        }
    }
}
