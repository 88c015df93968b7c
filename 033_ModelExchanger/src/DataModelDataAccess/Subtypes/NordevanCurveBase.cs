/*
 * Generic curve of points that stores a node list along with its first and last node. The Nodes
 * setter materializes the input, stores it, and derives NodeStart and NodeEnd; setting those two
 * directly leaves Nodes unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models;

namespace DataModelDataAccess.Subtypes
{
    public class NordevanCurveBase<TType> where TType : INordevanPoint
    {
        /// <summary>
        /// If there are more than two nodes it's defined by them
        /// </summary>
        public CurveGeometricalShape GeometricalShape { get; set; }

        public TType NodeStart { get; set; }

        public TType NodeEnd { get; set; }

        public IEnumerable<TType> Nodes
        {
            get => _nodes;
            set
            {
                // An array input is reused, and any other sequence is copied once; for A, B, C,
                // NodeStart becomes A and NodeEnd becomes C. A null value makes ToArray throw
                // ArgumentNullException.
                var tempList = value as TType[] ?? value.ToArray();
                tempList.HasAtLeastNElements(2);
                _nodes = tempList.IsNotNull();
                NodeStart = tempList.First();
                NodeEnd = tempList.Last();
            }
        }

        private IEnumerable<TType> _nodes;

        /// <summary>
        /// Default constructor for json serializer !!
        /// </summary>
        public NordevanCurveBase() { }

        public NordevanCurveBase(CurveGeometricalShape shape, IEnumerable<TType> nodes)
        {
            GeometricalShape = shape.IsDefined(nameof(shape));
            Nodes = nodes;
        }
    }
}
