/*
 * Rebuilds the curves of a free surface load, replacing the nodes of chosen curves with three
 * stored coordinates. Replacement coordinates live in m_changeDataStorage, keyed by a curve's
 * zero-based position in the Curves sequence. CheckEnoughPoints tops up the stored list of each
 * three-node CircularArcZ1Z3Z4 curve to three points, taken from the curve's own nodes.
 * FixAllCurves then copies every curve, swapping in the stored points where an entry exists. Both
 * methods walk the curves in the same order, so an index must refer to the same sequence in each.
 */
using DataModelConversion.ConversionUtils.AdmChange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace DataModelConversion
{
    public partial class CStructuralSurfaceActionFreeFixerToNordevan : CFixerToNordevan
    {
        private SurfaceActionFreeHelper m_helper;
        private unsafe CGeomUtils* m_utils;
        /// <summary>
        /// The key is a curve's position; the value holds the replacement coordinates for that
        /// curve.
        /// </summary>
        private Dictionary<int, CStructuralSurfaceActionFreeFixerToNordevan.ChangeDataForArc> m_changeDataStorage;

        //--------------------------------------------------------------------------------
        private DataModelConversion.CStructuralSurfaceActionFreeFixerToNordevan.ChangeDataForArc GetDataProxy(int curveIndex)
        {
            // GetDataProxy creates an empty entry on demand, after which AreDataProxy reports true
            // for that index.
            if (!this.m_changeDataStorage.ContainsKey(curveIndex))
            {
                m_changeDataStorage.Add(curveIndex, new DataModelConversion.CStructuralSurfaceActionFreeFixerToNordevan.ChangeDataForArc());
            }

            return m_changeDataStorage[curveIndex];
        }
        //--------------------------------------------------------------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        private bool AreDataProxy(int curveIndex)
        {
            return m_changeDataStorage.ContainsKey(curveIndex);
        }
        //--------------------------------------------------------------------------------
        private IEnumerable<NordevanCoordinateCurve> FixAllCurves(ModelExchanger.Tortetra.DataAccess.Models.Loads.NordevanStructuralSurfaceActionFree nordevanFreeLoad)
		{
            int curveIndex;
            List<NordevanCoordinateCurve> resultCurves;
            IEnumerable<NordevanCoordinateCurve> result = null;
            List<NordevanCoordinate> coordinatesStorage = null;

            // With no entries at all, the load's own Curves sequence is returned as it is, not a
            // copy.
            if (!m_changeDataStorage.Any())
			{
                result = nordevanFreeLoad.Curves;
            }
			else
			{
                resultCurves = new List<NordevanCoordinateCurve>();
                curveIndex = -1;

                foreach (var curve in nordevanFreeLoad.Curves)
                {
                    ++curveIndex;

                    // Uses the contains check rather than GetDataProxy so that untouched curves
                    // get no entry.
                    if (!this.AreDataProxy(curveIndex))
                    {
                        // No change for this arc
                        resultCurves.Add( new NordevanCoordinateCurve(curve.GeometricalShape, curve.Nodes) );
                        continue;
                    }

                    coordinatesStorage = this.GetDataProxy(curveIndex).coordinates;

                    // Any entry with other than three coordinates stops the whole rebuild with
                    // NotImplementedException, for example an entry left at two points.
                    if (coordinatesStorage.Count() != 3)
                    {
                        throw new NotImplementedException("Not enough points for creation");
                    }

                    // The shape is kept; only the node list is replaced.
                    resultCurves.Add( new NordevanCoordinateCurve(curve.GeometricalShape, coordinatesStorage) );
                }

                result = resultCurves;
            }

            return result;
		}
        //--------------------------------------------------------------------------
        private void CheckEnoughPoints(IEnumerable<NordevanCoordinateCurve> curves)
		{
            NordevanCoordinateCurve curve;
            ChangeDataForArc dataProxy;
            int curveIdx = -1;

            foreach (var tempVariable in curves)
            {
                curve = tempVariable;
                curveIdx++;

                if (curve.GeometricalShape != CurveGeometricalShape.CircularArcZ1Z3Z4)
                    continue;

                // Only curves with exactly three nodes and an existing entry are topped up; no new
                // entry is created here.
                if (curve.Nodes.Count() != 3 || !this.AreDataProxy(curveIdx))
                    continue;

                dataProxy = this.GetDataProxy(curveIdx);
                if (dataProxy.coordinates.Count() == 3)
                    continue;

                // there is not enough points
                foreach (var tempVariable1 in curve.Nodes)
                {
                    var node = tempVariable1;
                    {
                        // Example: with stored [A] and nodes A, B, C, A is already present, B
                        // makes two, C makes three and the loop stops. If every node is already
                        // stored, the list stays short and FixAllCurves later throws.
                        if (!this.m_helper.IsCoordinateInCurves(dataProxy.coordinates, node))
                        {
                            dataProxy.coordinates.Add(node);
                        }

                        if (dataProxy.coordinates.Count() == 3)
                            break;
                    }
                }
            }
        }
        //--------------------------------------------------------------------------
        private unsafe CEPPoint3D* ConvertFromCoordiante(CEPPoint3D* f, NordevanCoordinate coordinate)
		{
            // Writes X, Y and Z of the coordinate into the caller's point through SetPoint3D and
            // returns the same pointer it was given.
            double r2 = (double)coordinate.Z;
            double r1 = (double)coordinate.Y;
            double r0 = (double)coordinate.X;
            Module1.SetPoint3D((Point3D*)f, r0, r1, r2);

            return f;
        }
        //--------------------------------------------------------------------------
        private class ChangeDataForArc
        {
            /// <summary>
            /// Initialized at construction, so an entry from GetDataProxy always has a list to add
            /// to.
            /// </summary>
            public List<NordevanCoordinate> coordinates = new List<NordevanCoordinate>();
        }

        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            // Nothing to do: the object is made from the element's properties.
        }
    }
}
