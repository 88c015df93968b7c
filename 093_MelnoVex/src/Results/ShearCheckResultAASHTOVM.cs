/*
 * AASHTO shear and joint results: overview rows and a detailed record for each check, a shear
 * check and a joint check that own those, and ShearResultAASHTOVM, which refers to both checks and
 * holds the input force table. All three check classes report the ShearChapter output type.
 * Reading Forces on any of them writes eShear into the shared InternalForces.Settings before
 * wrapping that object in a new one-item list. Input forces are gathered with the same setting.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Results
{
    /// <summary>
    /// One overview row per checked item, keyed by Id; the shear check holds a list of these.
    /// </summary>
    public class ShearItemResultOverviewAASHTOVM
    {
        public int Id { get; set; }
        public double Vu {  get; set; }
        public double Vc {  get; set; }
        public double Vs { get; set; }
        public double Vn { get; set; }
        public double Vr {  get; set; }
        public double U { get; set; }
        public ShearItemResultOverviewAASHTOVM()
        {
        }
    }

    /// <summary>
    /// Detailed values for the single item named by IdExtreme; the shear check holds one of these.
    /// </summary>
    public class ShearItemResultDetailedAASHTOVM
    {
        public int IdExtreme { get; set; }
        public double Vu { get; set; }
        public double Vp { get; set; }
        public double Vc { get; set; }
        public double Vs { get; set; }
        public double Vn { get; set; }
        public double Vr { get; set; }
        public double ShearResistanceFactor { get; set; }
        public double Av {  get; set; }
        public double Theta {  get; set; }
        public double Beta { get; set; }
        public double Epss { get; set; }
        public double Lambda { get; set; }
        public double Bv { get; set; }
        public double Dv { get; set; }

        public double De { get; set; }
        public double Fc { get; set; }
        public double Fy {  get; set; }
        public double DuctDiameter { get; set; }
        public double LambdaDuct { get; set; }
        public double BwGross {  get; set; }
        public double U { get; set; }

        public ShearItemResultDetailedAASHTOVM()
        {
        }
    }

    /// <summary>
    /// One joint overview row per checked item, keyed by Id and labelled by JointName.
    /// </summary>
    public class JointItemResultOverviewAASHTOVM
    {
        public int Id { get; set; }
        public double Vui { get; set; }
        public double Vni { get; set; }
        public double ResistanceFactor {  get; set; }
        public double Vri { get; set; }
        public double U { get; set; }
        public VALTETIAString JointName { get; set; }
        public JointItemResultOverviewAASHTOVM()
        {
        }
    }

    /// <summary>
    /// Detailed joint values for the item named by IdExtreme, plus two point pairs tied to Dv.
    /// </summary>
    public class JointItemResultDetailedAASHTOVM
    {
        public int IdExtreme { get; set; }
        public double Vui { get; set; }
        public double C { get; set; }
        public double Mi { get; set; }
        public double K1 { get; set; }
        public double K2 {  get; set; }
        public double Acv {  get; set; }
        public double Lvi {  get; set; }
        public double Bvi { get; set; }
        public double Fc { get; set; }
        public double Pc { get; set; }
        public double Afv {  get; set; }
        public double Fy { get; set; }
        public double Vni { get; set; }
        public double ResistanceFactor { get; set; }
        public double Vri {  get; set; }
        public double Beta { get; set; }
        public double LowerN { get; set; }
        public double UpperN { get; set; }
        public double Vu { get; set; }
        public double Dv { get; set; }
        public double U { get; set; }
        public VALTETIAString JointName { get; set; }

        public Point2D DimensionDvPoint1 { get; set; }
        public Point2D DimensionDvPoint2 { get; set; }
        public Point2D OrigDvPoint1 { get; set; }
        public Point2D OrigDvPoint2 { get; set; }

        public JointItemResultDetailedAASHTOVM()
        {
        }
    }

    /// <summary>
    /// ShearModel starts null and the overview list starts empty; ShearDetailedResult stays null
    /// until assigned.
    /// </summary>
    public class ShearCheckResultAASHTOVM : BaseCheckResultVM
    {
        public ShearCheckResultAASHTOVM()
        {
            ShearModel = null;
            ShearOverViewResults = new List<ShearItemResultOverviewAASHTOVM>();
        }

        public override Document.OutputType OutputType => Document.OutputType.ShearChapter;

        public ShearModelVM ShearModel { get; set; }

        /// <summary>
        /// Each read builds a new list, so changing the returned sequence never changes this
        /// result. It also writes eShear into InternalForces.Settings, a side effect seen by every
        /// other holder of that object. System.Text.Json skips it.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces 
        {
            get
            {
                List<InternalForcesVM> internalForces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eShear;
                internalForces.Add(InternalForces);
                return internalForces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eShear);

        public List<ShearItemResultOverviewAASHTOVM> ShearOverViewResults { get; set; }
        public ShearItemResultDetailedAASHTOVM ShearDetailedResult { get; set; }
    }

    /// <summary>
    /// Joint check result with the same shape as the shear check, holding joint rows and one
    /// detailed joint record.
    /// </summary>
    public class JointCheckResultAASHTOVM : BaseCheckResultVM
    {

        public JointCheckResultAASHTOVM()
        {
            ShearModel = null;
            JointOverviewResults = new List<JointItemResultOverviewAASHTOVM>();
        }

        public override Document.OutputType OutputType => Document.OutputType.ShearChapter;

        public ShearModelVM ShearModel { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> internalForces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eShear;
                internalForces.Add(InternalForces);
                return internalForces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eShear);

        public List<JointItemResultOverviewAASHTOVM> JointOverviewResults { get; set; }
        public JointItemResultDetailedAASHTOVM JointDetailedResult { get; set; }
    }

    /// <summary>
    /// Combined AASHTO shear result. It holds the shear and joint check results, both null at
    /// first, and the input force table it reports.
    /// </summary>
    public class ShearResultAASHTOVM : BaseCheckResultVM
    {
        public ShearResultAASHTOVM()
        {
            ShearCheckVM = null;
            JointCheckVM = null;
        }

        public override Document.OutputType OutputType => Document.OutputType.ShearChapter;

        [System.Text.Json.Serialization.JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> internalForces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eShear;
                internalForces.Add(InternalForces);
                return internalForces;
            }
        }

        /// <summary>
        /// The constructor does not assign this. GetAllInputInternalForces enumerates it, so it
        /// must be set before that call.
        /// </summary>
        public List< InputInternalForcesVM> InputInternalForcesTable { get; set; }

        /// <summary>
        /// Copies table entries into a new list, skipping any that ExistInputInternalForcesInList
        /// reports as already present. Only kept entries get Settings set to eShear, and that
        /// change is made on the table's own objects. Example: a table [a, b, a2], where a2 matches
        /// a, yields [a, b]; a and b are marked eShear and a2 is left untouched.
        /// </summary>
        public override List< InputInternalForcesVM> GetAllInputInternalForces()
        {
            List<InputInternalForcesVM> allIF = new List<InputInternalForcesVM>();
            foreach (var IFItem in InputInternalForcesTable)
            {
                if (!ExistInputInternalForcesInList(IFItem, allIF))
                {
                    IFItem.Settings = InternalForcesSettings.eShear;
                    allIF.Add(IFItem);
                }
            }
            return allIF;
        }

        public ShearCheckResultAASHTOVM ShearCheckVM { get; set; }
        public JointCheckResultAASHTOVM JointCheckVM { get; set; }

        /// <summary>
        /// Cache for IsJointOverviewResults; null means it has not been computed yet.
        /// </summary>
        private bool? isJointOverviewResults;
        /// <summary>
        /// Computed on first read and then cached. It is true only if JointCheckVM and its overview
        /// list exist and the list has at least one row. Later changes are not seen, so if
        /// JointCheckVM is null at first read the value stays false even after it is assigned.
        /// </summary>
        public bool IsJointOverviewResults
        {
            get
            {
                if (!isJointOverviewResults.HasValue)
                {
                    if (JointCheckVM != null && JointCheckVM.JointOverviewResults != null)
                    {
                        isJointOverviewResults = JointCheckVM.JointOverviewResults.Any();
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
