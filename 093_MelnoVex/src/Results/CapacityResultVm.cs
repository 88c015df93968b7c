/*
 * Shared base of the capacity checks. It holds the interaction diagrams and their triangulation,
 * the integration diagram points, a cut through the diagram with two limit points, response
 * results, and the force sets Pp, Pp_Ed, Ed and Fu. With IsRestraintSetting on and NeglectedForces
 * present on the input forces, Pp_Ed and Ed are served as copies with those forces subtracted,
 * leaving the stored values untouched. DiagramPoints and DiagramCut start null and are created by
 * CreateDiagramPoints and CreateDiagramCut before anything is added.
 */
using MelnoVex.Document;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public abstract class CapacityResultVm : BaseCheckResultVM, IResults
    {
        protected CapacityResultVm() : base()
        {
            this.Diagrams = new List<DiagramVM>();
            this.ResponseResult = null;
            this.ResponseInitialResult = null;
            this.DiagramPoints = null;
            this.DiagramCut = null;
            this.InitialsInternalForces = null;
            this.Pp = new InternalForcesVM();
            this.Pp_Ed = new InternalForcesVM();
            this.Ed = new InternalForcesVM();
            this.DiagramTrtiangles = new List<List<Tuple<int, int>>>();
            this.AddUnbondedTendonWarning = false;
            this.UnbondedTendonsStressData = null;
            this.IsRestraintSetting = false;
        }

        public List<DiagramVM> Diagrams { get; set; }

        public List<List<Tuple<int, int>>> DiagramTrtiangles { get; set; }

        public ResponseResultVM ResponseResult { get; set; }

        /// <summary>
        /// What the capacity equation yields besides the equation itself: an optional table shown
        /// after it.
        /// </summary>
        public CapacityEquationResultVM EquationResult { get; set; }

        public ResponseResultVM ResponseInitialResult { get; set; }

        public InternalForcesVM InitialsInternalForces { get; set; }

        public List<IntegrationDiagramVM> DiagramPoints { get; set; }

        public List<Tuple<Point3D, Point3D>> DiagramCut { get; set; }

        public Point3D LimitPoint1 { get; set; }

        public Point3D LimitPoint2 { get; set; }

        public InternalForcesVM Pp { get; set; }

        private InternalForcesVM _pp_Ed;

        /// <summary>
        /// With restraint handling on, InputInternalForces must be set. The stored value is copied
        /// before NeglectedForces is subtracted, so each such read returns a new object and changes
        /// made to it are not kept.
        /// </summary>
        public InternalForcesVM Pp_Ed
        {
            get
            {
                if (IsRestraintSetting && this.InputInternalForces.NeglectedForces != null)
                {
                    InternalForcesVM tempForces = new InternalForcesVM(_pp_Ed);
                    tempForces.Minus(this.InputInternalForces.NeglectedForces);
                    return tempForces;
                }

                return _pp_Ed;
            }
            set => _pp_Ed = value;
        }

        private InternalForcesVM _ed;

        /// <summary>
        /// Follows the same restraint rule as Pp_Ed: a new copy minus NeglectedForces while
        /// IsRestraintSetting is on and neglected forces exist, otherwise the stored value.
        /// </summary>
        public InternalForcesVM Ed
        {
            get
            {
                if (IsRestraintSetting && this.InputInternalForces.NeglectedForces != null)
                {
                    InternalForcesVM tempForces = new InternalForcesVM(_ed);
                    tempForces.Minus(this.InputInternalForces.NeglectedForces);
                    return tempForces;
                }

                return _ed;
            }
            set => _ed = value;
        }

        public double CheckValueFlexure { get; set; }

        public bool AddUnbondedTendonWarning { get; set; }

        public IList<UnbondedTendonStressDataVM> UnbondedTendonsStressData { get; set; }

        /// <summary>
        /// Turns on the reduced copies that Pp_Ed and Ed return; it is off by default.
        /// </summary>
        public bool IsRestraintSetting { get; set; }


        public void CreateDiagramPoints()
        {
            this.DiagramPoints = new List<IntegrationDiagramVM>();
        }

        public void CreateDiagramCut()
        {
            this.DiagramCut = new List<Tuple<Point3D, Point3D>>();
        }

        /// <summary>
        /// Needs CreateDiagramCut first, since DiagramCut starts null. Each triple becomes a point
        /// with the two moments as X and Y and the normal force as Z.
        /// </summary>
        public void AddCutLine(double my, double mz, double n, double my2, double mz2, double n2)
        {
            this.DiagramCut.Add(new Tuple<Point3D, Point3D>(new Point3D(my, mz, n), new Point3D(my2, mz2, n2)));
        }

        public void SetDiagramCutLimitPoints(double my, double mz, double n, double my2, double mz2, double n2)
        {
            this.LimitPoint1 = new Point3D(my, mz, n);
            this.LimitPoint2 = new Point3D(my2, mz2, n2);
        }

        private InternalForcesVM _fu;

        /// <summary>
        /// Fu never reads as null: a missing or null-assigned value is replaced by a new default
        /// object on the next read.
        /// </summary>
        public InternalForcesVM Fu
        {
            get
            {
                if (_fu == null)
                {
                    _fu = new InternalForcesVM();
                }

                return _fu;
            }
            set => _fu = value;
        }

        /// <summary>
        /// Capacity checks expose only the stored input forces, stamped for flexure.
        /// </summary>
        public override List<InputInternalForcesVM>? GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }

        public bool IsAnyDiagramPoints
        {
            get { return this.DiagramPoints != null && this.DiagramPoints.Any(); }
        }


        /// <summary>
        /// Largest absolute Z (normal force) over all points of all diagrams, where a diagram
        /// without points counts as 0. With no diagrams at all, Enumerable.Max throws.
        /// </summary>
        public double MaxN
        {
            get
            {
                return this.Diagrams.Max(c => c.Points.Any() ? c.Points.Max(d => Math.Abs(d.GetZ())) : 0);
            }
        }

        /// <summary>
        /// For each point it takes the larger of |X| and |Y|, then the maximum over all diagrams.
        /// Example: points (3,-5,10) and (4,2,-7) give 5. An empty Diagrams list throws, as in
        /// MaxN.
        /// </summary>
        public double MaxM
        {
            get
            {
                return this.Diagrams.Max(c => c.Points.Any() ? c.Points.Max(d => Math.Max(Math.Abs(d.GetX()), Math.Abs(d.GetY()))) : 0);
            }
        }
    }

    public class CapacityEquationResultVM
    {
        public IHtmlDocumentItem AdditionalTable { get; set; }
    }
}
