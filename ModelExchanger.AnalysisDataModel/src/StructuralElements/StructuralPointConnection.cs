/*
 * A node of the analysis model with X, Y and Z as Lengths. Implementing ICoordinate lets it serve
 * as the point type of Curve<T> and MemberThickness<T>.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Results.ZeroD;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>
    /// A node of the analysis model.
    /// </summary>
    public class StructuralPointConnection : StructuralAnalysisObjectBase, ICoordinate
    {
        public StructuralPointConnection()
        {
        }

        /// <summary>
        /// Id and name go to the base class, and the coordinates are set here.
        /// </summary>
        public StructuralPointConnection(Guid id, string name, Length x, Length y, Length z) : base(id, name)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Length X { get; set; }

        public Length Y { get; set; }

        public Length Z { get; set; }

        /// <summary>
        /// Starts as an empty list, so a node without results can be enumerated at once.
        /// </summary>
        public IReadOnlyCollection<Result0DBase> Results { get; set; } = new List<Result0DBase>();
    }
}
