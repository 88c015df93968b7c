/*
 * Defines the data carried by the shear chapter: a geometric shear model made of area items,
 * overview and detailed values for the shear check and for joints, and ShearResultVM, which groups
 * one shear check and one joint check. Each result class tags the inherited InternalForces with
 * eShear whenever Forces is read. Each class gathers its input forces either through the base
 * overload or from its own table. IsJointOverviewResults works out once whether any joint overview
 * rows exist and then keeps returning that cached answer.
 */
using System.Collections.Generic;
using MelnoVex.Document;
using System.Linq;
using System;
using System.Text.Json.Serialization;
using IxveTix;

namespace MelnoVex.Results
{
    /// <summary>
    /// One area of the shear model with its drawing geometry and section values. The constructor
    /// leaves every point and the outline null, both lists empty, all numbers zero and Type
    /// General, so a new item has no geometry to draw.
    /// </summary>
    public class ShearModelItemVM
    {
        public ShearModelItemVM()
        {
            Id = 0;
            ForceVerticalCoefficient = 0;
            ForceHorizontalCoefficient = 0;
            Outline = null;
            Openings = new List<Points2dArrayVM>();
            CenterPoint = null;
            CenterLineBegin = null;
            CenterLineEnd = null;
            BwLines = new List<Line2D>();
            DimensionZPoint1 = null;
            DimensionZPoint2 = null;
            OrigZPoint1 = null;
            OrigZPoint2 = null;
            DimensionDPointBegin = null;
            DimensionDPointEnd = null;
            Type = EShearAreaType.General;
            Bw = 0;
            BwWeakening = false;
            D = 0;
            H = 0;
			Z = 0;
		}

        public int Id { get; set; }
        public double ForceVerticalCoefficient { get; set; }
        public double ForceHorizontalCoefficient { get; set; }
        public Points2dArrayVM Outline { get; set; }
        public List<Points2dArrayVM> Openings { get; set; }
        public Point2D CenterPoint { get; set; }
        public Point2D CenterLineBegin { get; set; }
        public Point2D CenterLineEnd { get; set; }
        public List<Line2D> BwLines { get; set; }
        public double Bw { get; set; }
        public bool BwWeakening { get; set; }
        public Point2D DimensionZPoint1 { get; set; }
        public Point2D DimensionZPoint2 { get; set; }
        public Point2D OrigZPoint1 { get; set; }
        public Point2D OrigZPoint2 { get; set; }
        public Point2D DimensionDPointBegin { get; set; }
        public Point2D DimensionDPointEnd { get; set; }
        public double D { get; set; }
        public double H { get; set; }
        public double Z { get; set; }
        public EShearAreaType Type { get; set; }
    }

    /// <summary>
    /// Container for the model's areas. Items starts as an empty list, so an unfilled model yields
    /// no items rather than null.
    /// </summary>
    public class ShearModelVM 
    {
        public ShearModelVM()
        {
            Items = new List<ShearModelItemVM>();
        }
        public IList<ShearModelItemVM> Items { get; set; }
    }

    public class ShearItemResultOverviewVM
    {
        public int Id { get; set; }
        public double VEd { get; set; }
        public double VRdc { get; set; }
        public double VRdmax { get; set; }
        public double VRds { get; set; }
        public double VRd { get; set; }
        public double U { get; set; }
    }

    /// <summary>
    /// Detailed values for the case named by IdExtreme. It is a plain data holder with no
    /// computation, so every number is whatever the producer assigned.
    /// </summary>
    public class ShearItemResultDetailedVM
    {
        public int IdExtreme { get; set; }
        public double VEd { get; set; }
        public double VRd { get; set; }
        public double VRdmax { get; set; }
        public double VRdca { get; set; }
        public double VRdcb { get; set; }
        public double VRdc { get; set; }
        public double VRds { get; set; }
        public EResistanceType ResistanceType { get; set; } 
        public double Vccd { get; set; }
        public double Vtd { get; set; }
        public double CRdc { get; set; }
        public double Rhol { get; set; }
        public double Shear_K { get; set; }
        public double Fck { get; set; } 
        public double Fcd { get; set; }
        public double Shear_K_1 { get; set; }
        public double Sigma_cp { get; set; }

        public double B_w { get; set; }
        public double D { get; set; }
        public double Ni_min { get; set; }
        public double U { get; set; }
            
        public double Asw { get; set; }
        public double S { get; set; }
        public double Z { get; set; }
        public double Fywd { get; set; }
        public double Alpha_cw { get; set; }
        public double Ni_1 { get; set; }
        public double Shear_theta { get; set; }
        public bool IsNecessaryShearAndTorsion { get; set; }
        public double TEd { get; set; }
        public bool IsCracked { get; set; }
        public double Fctd { get; set; }
        public double InertiaMoment { get; set; }
        public double AreaMoment { get; set; }
        public double AlphaL { get; set; }
        public double BwPrinc { get; set; }
        public ENiType NiType { get; set; }
        public double ThetaMin { get; set; }
    }

    public class JointItemResultOverviewVM
    {
        public int Id { get; set; }
        public double VEdi { get; set; }
        public double VRdi { get; set; }
        public double U { get; set; }
		public VALTETIAString JointName { get; set; }
	}

    public class JointItemResultDetailedVM
    {
        public int IdExtreme { get; set; }
        public double VEdi { get; set; }
        public double VRdi { get; set; }
        public double C { get; set; }
        public double Mi { get; set; }
        public double Fcd { get; set; }
        public double Fctd { get; set; }
        public double Sigman { get; set; }
        public double Rho { get; set; }
        public double Fywd { get; set; }
        public double Alpha { get; set; }
        public double VRdci { get; set; }
        public double VRdsi { get; set; }
        public double Nu { get; set; }
        public double Beta { get; set; }
        public double LowerN { get; set; }
        public double UpperN { get; set; }

        public double Ved { get; set; }
        public double Z { get; set; }
        public double Bi { get; set; }
        public double U { get; set; }
        public VALTETIAString JointName { get; set; }
        public Point2D DimensionZPoint1 { get; set; }
        public Point2D DimensionZPoint2 { get; set; }
        public Point2D OrigZPoint1 { get; set; }
        public Point2D OrigZPoint2 { get; set; }
    }

    /// <summary>
    /// Shear check result. ShearOverViewResults starts empty and ShearModel null, while
    /// ShearDetailedResult stays null until something assigns it.
    /// </summary>
    public class ShearCheckResultVM : BaseCheckResultVM
    {
        public ShearCheckResultVM()
        {
            ShearModel = null;
			ShearOverViewResults = new List<ShearItemResultOverviewVM>(); 
        }
        public override OutputType OutputType => OutputType.ShearChapter;

        public ShearModelVM ShearModel { get; set; }
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> forces = new List<InternalForcesVM>();
                // This changes the inherited InternalForces object rather than building a new one,
                // so after any read of Forces it is tagged eShear. The returned list holds only
                // that object.
                InternalForces.Settings = InternalForcesSettings.eShear;
                forces.Add(InternalForces);
                return forces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            // Delegates to the base overload, passing eShear as the settings to apply.
            return GetAllInputInternalForces(InternalForcesSettings.eShear);
		}

        public List<ShearItemResultOverviewVM> ShearOverViewResults { get; set; }
        public ShearItemResultDetailedVM ShearDetailedResult { get; set; }
    }

    /// <summary>
    /// Joint check result shaped like ShearCheckResultVM. JointOverviewResults starts empty and
    /// JointDetailedResult stays null until assigned.
    /// </summary>
    public class JointCheckResultVM : BaseCheckResultVM
    {
        public JointCheckResultVM()
        {
            ShearModel = null;
            JointOverviewResults = new List<JointItemResultOverviewVM>();
        }
        public override OutputType OutputType => OutputType.ShearChapter;
        public ShearModelVM ShearModel { get; set; }
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> forces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eShear;
                forces.Add(InternalForces);
                return forces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eShear);
		}

        public List<JointItemResultOverviewVM> JointOverviewResults { get; set; }
        public JointItemResultDetailedVM JointDetailedResult { get; set; }
    }

    /// <summary>
    /// Top-level shear result holding both check results. ShearCheckVM, JointCheckVM and
    /// InputInternalForcesTable all start null and must be filled before use.
    /// </summary>
    public class ShearResultVM : BaseCheckResultVM
    {
        /// <summary>
        /// Cache behind IsJointOverviewResults; null means the answer has not been computed yet.
        /// </summary>
        private bool? isJointOverviewResults;

        public ShearResultVM() 
        {
            ShearCheckVM = null;
            JointCheckVM = null;
            InputInternalForcesTable = null;
        }

        public override OutputType OutputType => OutputType.ShearChapter;
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> forces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eShear;
                forces.Add(InternalForces);
                return forces;
            }
        }

        public List<InputInternalForcesVM> InputInternalForcesTable { get; set; }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            List<InputInternalForcesVM> InputInternalForcesVMs = new List<InputInternalForcesVM>();
            // Walks the table in its own order. The constructor leaves this table null, so calling
            // the method before assigning it throws NullReferenceException.
            foreach (var item in InputInternalForcesTable)
            {
                // An item is kept only when ExistInputInternalForcesInList finds no match among
                // items kept so far. Kept items are tagged eShear in place, so the table's own
                // objects change too.
                if (ExistInputInternalForcesInList(item, InputInternalForcesVMs) == false)
                {
                    item.Settings = InternalForcesSettings.eShear;
                    InputInternalForcesVMs.Add(item);
                }
            }
            return InputInternalForcesVMs;
		}

        public ShearCheckResultVM ShearCheckVM { get; set; }
        public JointCheckResultVM JointCheckVM { get; set; }

		public bool IsJointOverviewResults 
        {
			get
			{
				// The answer is computed on the first read only, and later changes are not seen.
				// Example: a first read with three joint overview rows caches true, and clearing
				// that list afterwards still returns true.
				if (isJointOverviewResults.HasValue == false)
				{
					// A null JointCheckVM and a null list are both treated as no results, and
					// false is cached.
					if (this.JointCheckVM != null && this.JointCheckVM.JointOverviewResults != null)
					{
						isJointOverviewResults = this.JointCheckVM.JointOverviewResults.Any();
					}
					else
					{
						isJointOverviewResults = false;
                    }
                    
                }
				return isJointOverviewResults.Value;
			}
		}
    }
}
