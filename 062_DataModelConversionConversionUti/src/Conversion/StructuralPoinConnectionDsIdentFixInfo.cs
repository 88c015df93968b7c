/*
 * Tracks point connections still waiting for a fix in two separate dictionaries, both keyed by the
 * connection's Id. Each add method skips points whose Id is already present, keeping the first
 * one, and its return value says whether every point was new. Removal by Id touches only
 * NotFixedPoints.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class StructuralPoinConnectionDsIdentFixInfo
    {
        public IDictionary<Guid, NordevanStructuralPointConnection> NotFixedPoints { get; } =
            new Dictionary<Guid, NordevanStructuralPointConnection>();

        public IDictionary<Guid, NordevanStructuralPointConnection> NotFixedPointsUniqueId { get; } =
            new Dictionary<Guid, NordevanStructuralPointConnection>();

        /// <summary>
        /// Absent Ids are ignored, so calling this twice for the same Id has no further effect.
        /// </summary>
        public void RemoveFromNotFixed(Guid id)
        {
            if (NotFixedPoints.ContainsKey(id))
            {
                NotFixedPoints.Remove(id);
            }
        }

        /// <summary>
        /// A null array returns false and adds nothing; an empty array returns true. Example:
        /// adding A, B, A stores A and B and returns false.
        /// </summary>
        public bool AddNotFixedPoints(params NordevanStructuralPointConnection[] points)
        {
            if (points == null)
            {
                return false;
            }

            bool added = true;

            foreach (NordevanStructuralPointConnection elem in points)
            {
                if (NotFixedPoints.ContainsKey(elem.Id))
                {
                    added = false;
                    continue;
                }

                NotFixedPoints.Add(elem.Id, elem);
            }

            return added;
        }

        public bool AddNotFixedPointsUniqueId(params NordevanStructuralPointConnection[] points)
        {
            if (points == null)
            {
                return false;
            }

            bool added = true;

            foreach (NordevanStructuralPointConnection elem in points)
            {
                if (NotFixedPointsUniqueId.ContainsKey(elem.Id))
                {
                    added = false;
                    continue;
                }

                NotFixedPointsUniqueId.Add(elem.Id, elem);
            }

            return added;
        }
    }
}
