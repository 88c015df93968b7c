/*
 * EC23 shear check results: an overview row per checked item, a detailed record for one item, and
 * the check result that owns the row list and that record. The result reports the ShearChapter
 * output type. It marks forces with eShearEC23, both when Forces is read and when input forces are
 * gathered through the base GetAllInputInternalForces.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    /// <summary>
    /// Overview row keyed by Id, holding VEd, the Tau values, VRd and U for one item.
    /// </summary>
    public class ShearItemResultOverviewEC23VM
    {
        public int Id { get; set; }
        public double VEd { get; set; }
        public double TauEd { get; set; }
        public double TauRdc0 { get; set; }
        public double TauRdcmin { get; set; }
        public double TauRdc { get; set; }
        public double TauRdmax { get; set; }
        public double TauRdsw { get; set; }
        public double TauRdsl { get; set; }
        public double TauRd { get; set; }
        public double VRd { get; set; }
        public double U { get; set; }

        public ShearItemResultOverviewEC23VM()
        {
        }
    }

    /// <summary>
    /// Detailed record for the item named by IdExtreme. ResistanceType is an enum and every other
    /// value is a double that stays 0 until set.
    /// </summary>
    public class ShearItemResultDetailedEC23VM
    {
        public int IdExtreme { get; set; }
        public double NEd { get; set; }
        public double VEd {  get; set; }
        public double TEd { get; set; }
        public double Bw { get; set; }
        public double D { get; set; }
        public double Z { get; set; }
        public double Acs {  get; set; }
        public double Av {  get; set; }
        public double Theta {  get; set; }
        public double Fck { get; set; }
        public double Fcd { get; set; }
        public double Asw {  get; set; }
        public double Fywd { get; set; }
        public double RhoW { get; set; }
        public double AslTot { get; set; }
        public double AslTens { get; set; }
        public double RhoLTens { get; set; }
        public double Fyd { get; set; }
        public double GammaV { get; set; }
        public double Ddg { get; set; }
        public double TauEd { get; set; }
        public double TauRdc0 { get; set; }
        public double TauRdcmin { get; set; }
        public double TauRdc { get; set; }
        public double TauRdmax { get; set; }
        public double TauRdsw { get; set; }
        public double TauRdsl { get; set; }
        public double TauRd { get; set; }
        public double VRd { get; set; }
        public double U { get; set; }
        public EResistanceType ResistanceType { get; set; }
        public double Nvd {get;set;}
        public double Nu {get;set;}
        public double Kvp {get;set;}
        public double Vtcd {get;set;}
        public double Vbcd {get;set;}
        public double Ft {get;set;}
        public double Fb {get;set;}
        public double Betat {get;set;}
        public double Betab {get;set;}

        public ShearItemResultDetailedEC23VM()
        {
        }
    }

    /// <summary>
    /// ShearModel starts null and the overview list starts empty; ShearDetailedResult stays null
    /// until assigned.
    /// </summary>
    public class ShearCheckResultEC23VM : BaseCheckResultVM
    {
        public ShearCheckResultEC23VM()
        {
            ShearModel = null;
            ShearOverViewResults = new List<ShearItemResultOverviewEC23VM>();
        }

        public override Document.OutputType OutputType => Document.OutputType.ShearChapter;

        public ShearModelVM ShearModel { get; set; }

        /// <summary>
        /// Each read returns a new one-item list and writes eShearEC23 into the shared
        /// InternalForces.Settings, replacing whatever setting it held. System.Text.Json skips it.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                List<InternalForcesVM> internalForces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eShearEC23;
                internalForces.Add(InternalForces);
                return internalForces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces() => GetAllInputInternalForces(InternalForcesSettings.eShearEC23);

        public List<ShearItemResultOverviewEC23VM> ShearOverViewResults { get; set; }
        public ShearItemResultDetailedEC23VM ShearDetailedResult { get; set; }
    }
}
