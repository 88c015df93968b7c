/*
 * Holds Eurocode crack width results as a parent record with section-level values (cracking
 * stress, IsCracked, utilisation, material tables) plus a list of per-case child records carrying
 * the detailed crack width values. Each child reports at most its own crack width internal forces,
 * and the parent's Forces concatenates those in list order, so the parent holds no forces of its
 * own. Both levels report input forces through the base overload with the flexure setting.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class CrackWidthOneResultEC23VM : CrackWidthResultBaseVM
    {
        public CrackWidthOneResultEC23VM()
        {

        }

        public double As { get; set; }
        public double Ap { get; set; }
        public double Ac_eff { get; set; }
        public double Ksi { get; set; }
        public double Ksi1 { get; set; }
        public double Ro_p_eff { get; set; }
        public double GroupFi { get; set; }
        public double Fi { get; set; }
        public double Fip { get; set; }
        public double C { get; set; }
        public double Kfl { get; set; }
        public double Kb { get; set; }
        public double S_r_m_cal { get; set; }
        public double S_r_m_cal_max { get; set; }
        public double Es { get; set; }
        public double Equation_eps_diff { get; set; }
        public double Equation_eps_diff_min { get; set; }
        public double SigmaS { get; set; }
        public double Alpha_e { get; set; }
        public double Fct_eff { get; set; }
        public double Kt { get; set; }
        public double Kw { get; set; }
        public double K1_r { get; set; }
        public double Wkcal { get; set; }
        public double Wcal_lim { get; set; }
        public double Ut { get; set; }
        public double H { get; set; }
        public double X { get; set; }
        public double Ayi { get; set; }

        public bool AddCwRes { get; set; }
        public double WLim9_1 { get; set; }
        public double WLim9_2 { get; set; }
        public double Ksurf { get; set; }
        public double CMinDur { get; set; }
        public double ActualCover { get; set; }
        

        public eCrackWidthCalculationType CrackWidthCalculationType { get; set; }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.CrackWidthChapter;
            }
        }

        /// <summary>
        /// An iterator: nothing runs until enumeration, and the sequence is empty when
        /// InternalForcesCrackWidth is null rather than yielding a null entry.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                if (InternalForcesCrackWidth != null)
                {
                    yield return InternalForcesCrackWidth;
                }
            }
        }

        /// <summary>
        /// Delegates to the base overload with eFlexure, the same setting used for the crack width
        /// forces.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }
    }

    public class CrackWidthResultEC23VM : CrackWidthResultBaseVM
    {
        /// <summary>
        /// Starts as NaN, unlike the other doubles here, which default to 0, so an unset value
        /// differs from a computed zero.
        /// </summary>
        public double HcEff { get; set; } = double.NaN;

        /// <summary>
        /// GeomImperfectionResults starts null and the child list starts empty, which makes Forces
        /// an empty sequence until children are added.
        /// </summary>
        public CrackWidthResultEC23VM()
        {
            GeomImperfectionResults = null;
            CrackWidthOneResultEC23 = new List<CrackWidthOneResultEC23VM>();
        }

        public override OutputType OutputType => OutputType.CrackWidthChapter;

        /// <summary>
        /// Flattened lazily with SelectMany: child forces come out in child order, children without
        /// forces contribute nothing, and changes made to the list before enumeration are
        /// reflected.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces => CrackWidthOneResultEC23.SelectMany(r => r.Forces);

        public override List<InputInternalForcesVM> GetAllInputInternalForces() 
        {
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }
        public List<CrackWidthOneResultEC23VM> CrackWidthOneResultEC23 { get; set; }

        public double SigmaCt { get; set; }
        public bool IsCracked { get; set; }
        public double Fctm_fl { get; set; }
        public double Ut { get; set; }
        public string UncrackedMaxStressCombiName { get; set; }
        public string UncrackedMaxStressExtremeName { get; set; }
        public List<ModulusResultsTableVM> AllMaterialsTable { get; set; }
        public SecondOrderEffectResultEC23VM GeomImperfectionResults { get; set; }
    }
}
