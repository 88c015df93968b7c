/*
 * Defines the state shared by every crack width result: the Voronoi polygons around bars or
 * tendons, response results, cracked fibre points, neutral-axis polylines and the crack width
 * internal forces that derived results report. The base constructor leaves every reference null
 * except the polygon and extreme-index lists, which start empty.
 */
using MelnoVex.Nonconformities;
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class VoronoiPoly
    {
        private ReinforcementBarVM bar;
        private TendonVM tendon;
        /// <summary>
        /// Write-once: the setter stores a value only while the field is still null, so the first
        /// non-null assignment sticks and later ones are silently ignored; Tendon behaves the same
        /// way.
        /// </summary>
        public ReinforcementBarVM Bar { get => bar; set {
                if (bar == null)
                {
                    bar = value;
                }
            } }
        public List<Point2D> Points { get; set; } = new List<Point2D>();
        public TendonVM Tendon { get => tendon; set 
            {
                if (tendon == null)
                {
                    tendon = value;
                }
            }
        }

    }
    public abstract class CrackWidthResultBaseVM : BaseCheckResultVM, IResults
    {
        public List<VoronoiPoly> Polygons { get; set; } = new List<VoronoiPoly>();
        protected CrackWidthResultBaseVM()
        {
            ResponseInitialResult = null;
            ResponseResult = null;
            ExtremeVoronaiPolygonIndexes = new List<int>();
            FibreStateCrackedPoints = null;
            InternalForcesCrackWidth = null;
            ModelTypeDescr = null;
            NeutralPolylines = null;
        }

        public InternalForcesVM InternalForcesCrackWidth { get; set; }
        public List<int> ExtremeVoronaiPolygonIndexes { get; set; }
        public ResponseResultVM ResponseResult { get; set; }
        public ResponseResultVM ResponseInitialResult { get; set; }
        public List<Point2D> FibreStateCrackedPoints { get; set; }
        public string ModelTypeDescr { get; set; }
        public List<Points2dArrayVM> NeutralPolylines { get; set; }
        public bool IsNonExistedEdge { get; set; }
    }
}
