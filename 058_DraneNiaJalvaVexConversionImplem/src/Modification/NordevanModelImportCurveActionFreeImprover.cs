/*
 * Replaces line free loads that have a vector direction with loads along single axes, since the
 * vector direction is not supported. For each such load, the first non-zero axis found takes over
 * the original element, and each further non-zero axis gets a clone with a new unique name. The
 * run returns the changed and created elements along with a text message, and the caller adds the
 * created elements to the model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using GarveNor.CodeContracts;

using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification {
    internal sealed class NordevanModelImportCurveActionFreeImprover : NordevanModelImportImproverBase, INordevanModelItemImportImprover {
        public NordevanModelImproveItemResult Run(DataModelDataAccess.NordevanModel model) {
            Guard.IsNotNull(model, "model");

            var matches = model
                .DependencyModel
                .GetElements(typeof(NordevanStructuralCurveActionFree));

            // No free line loads gives an empty result with nothing improved.
            if (matches == null || !matches.Any()) return new NordevanModelImproveItemResult();

            var freeForces = matches.Select(item => item as NordevanStructuralCurveActionFree).ToList();

            return Improve(freeForces);
        }

        /// <summary>
        /// The loads are edited in place, and new loads are only listed in the result, not inserted
        /// into any model.
        /// </summary>
        public NordevanModelImproveItemResult Improve(IList<NordevanStructuralCurveActionFree> freeForces) {
            Guard.IsNotNull(freeForces, "freeForces");

            var result = new NordevanModelImproveItemResult();
            var forcesWithVector = freeForces
                .Where(item => item.Direction == ActionDirection.Vector)
                .ToList();

            if (!forcesWithVector.Any()) return result;

            // Seeded with the names of all loads, not just vector ones, so clones never reuse any
            // existing name.
            var knownNames = new HashSet<string>(freeForces.Select(item => item.Name));

            foreach (var item in forcesWithVector) {
                // Each end of the load, start and end vector, is tested separately; a component
                // counts as present if it is non-zero at either end.
                var (xZero, yZero, zZero, count) = ZeroCount(item.DirectionVectorX, item.DirectionVectorY,
                    item.DirectionVectorZ);
                var (xZero2, yZero2, zZero2, count2) = ZeroCount(item.DirectionVectorX2, item.DirectionVectorY2,
                    item.DirectionVectorZ2);
                // Every vector load is reported as improved, even when its components are all
                // zero.
                result.Improved.Add(item);

                // Both vectors are zero in all three components, so the load becomes a Z load with
                // the zero Z values.
                if (count == 3 && count2 == 3) {//local Z
                    item.Direction = ActionDirection.Z;
                    item.Value1 = item.DirectionVectorZ;
                    item.Value2 = item.DirectionVectorZ2;
                }
                else {
                    if (!xZero || !xZero2) {//local X
                        item.Direction = ActionDirection.X;
                        item.Value1 = item.DirectionVectorX;
                        item.Value2 = item.DirectionVectorX2;
                    }

                    // A load still marked Vector here has not been taken by X, so it takes Y
                    // itself. Otherwise a clone is made: for vectors (1,2,0) and (1,2,0), the
                    // original becomes X with values 1 and 1, and a clone becomes Y with values 2
                    // and 2.
                    if (!yZero || !yZero2) {//local Y
                        NordevanStructuralCurveActionFree addedForce = item;
                        if (item.Direction != ActionDirection.Vector) {
                            // The clone copies the original after it was converted, so its
                            // direction and values are overwritten just below.
                            addedForce = CreateItem(knownNames, item);
                            result.Added.Add(addedForce);
                            // Recording the name at once keeps a second clone, for Z, from getting
                            // the same name.
                            knownNames.Add(addedForce.Name);
                        }

                        addedForce.Direction = ActionDirection.Y;
                        addedForce.Value1 = item.DirectionVectorY;
                        addedForce.Value2 = item.DirectionVectorY2;
                    }

                    if (!zZero || !zZero2) {//local Z
                        NordevanStructuralCurveActionFree addedForce = item;
                        if (item.Direction != ActionDirection.Vector) {
                            addedForce = CreateItem(knownNames, item);
                            result.Added.Add(addedForce);
                            knownNames.Add(addedForce.Name);
                        }

                        addedForce.Direction = ActionDirection.Z;
                        addedForce.Value1 = item.DirectionVectorZ;
                        addedForce.Value2 = item.DirectionVectorZ2;
                    }
                }
            }


            // This stays empty when no clone was added, because PrepareMessage needs both lists to
            // be non-empty.
            result.Message = PrepareMessage(result.Improved, result.Added);

            return result;
        }

        public string PrepareMessage(IList<INordevanObject> improved, IList<INordevanObject> added) {
            // A load split into a single axis produces no message, because nothing was added.
            if ((improved == null || !improved.Any()) || (added == null || !added.Any())) return string.Empty;

            var message = new StringBuilder();

            message.AppendLine("These StructuralCurveActionFree (Line free loads):");

            foreach (var item in improved) {
                message.AppendLine(item.Name);
            }

            message.AppendLine($"Has direction type {ActionDirection.Vector} which is not supported.");
            message.AppendLine(
                "Following line free loads were created to substitute parts of vector force which was not imported:");

            foreach (var item in added) {
                message.AppendLine(item.Name);
            }

            return message.ToString();
        }

        public NordevanStructuralCurveActionFree CreateItem(ISet<string> allNames, NordevanStructuralCurveActionFree source) {
            Guard.IsNotNull(source, "source");

            var result = new NordevanStructuralCurveActionFree();

            result.LoadCase = source.LoadCase;
            result.Direction = source.Direction;
            result.Type = source.Type;
            result.CoordinateSystem = source.CoordinateSystem;
            result.Location = source.Location;
            // The clone takes the same curve and location assignments, so it loads the same
            // geometry as the source.
            result.Curves = source.Curves;
            result.ValidityFrom = source.ValidityFrom;
            result.ValidityTo = source.ValidityTo;
            result.Validity = source.Validity;
            result.Distribution = source.Distribution;
            result.Value1 = source.Value1;
            result.Value2 = source.Value2;
            // For a source named "L1" with "L1" already taken, this gives "L1_1", and a blank name
            // starts from "1".
            result.Name = FindFreeName(allNames, source?.Name ?? "");
            // A fresh Id keeps the clone distinct from its source in the model.
            result.Id = System.Guid.NewGuid();


            return result;
        }
    }
}
