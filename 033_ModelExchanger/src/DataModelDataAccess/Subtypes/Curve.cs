/*
 * Concrete curve whose nodes are structural point connections. Every constructor forwards to the
 * base class, and the parameterless one for JSON leaves Nodes unset.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelDataAccess.Subtypes
{
    public class Curve : NordevanCurveBase<NordevanStructuralPointConnection>
    {
        /// <summary>
        /// Default constructor for json serializer !!
        /// </summary>
        public Curve()
        {
        }

        public Curve(CurveGeometricalShape shape, IEnumerable<NordevanStructuralPointConnection> nodes) : base(shape, nodes)
        {
        }

        /// <summary>
        /// Lets nodes be passed inline; the base Nodes setter reuses this array as is.
        /// </summary>
        public Curve(CurveGeometricalShape shape, params NordevanStructuralPointConnection[] nodes) : base(shape, nodes)
        {
        }
    }
}
