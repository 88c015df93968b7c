/*
 * Holds the AASHTO crack check results for one section. A shared base carries the strain, stress
 * and utilisation values. Two calculation records build on it: one for direct crack width and one
 * for rebar spacing. The view model owns one of each and exposes whichever one the chosen check
 * type makes decisive. The constructor fixes that choice, PresentCalculation reads the decisive
 * record's Ut, and Forces hands out the crack-width internal forces tagged for flexure.
 */
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using static MelnoVex.Results.AashtoCrackBase;

namespace MelnoVex.Results
{
    /// <summary>
    /// Ut is read by CrackWidthResultAashtoVm.PresentCalculation, where NaN means the calculation
    /// is absent; a newly created object holds 0, not NaN, so it reports as present until Ut is set
    /// to NaN.
    /// </summary>
    public abstract class AashtoCrackBase
    {
        public enum CrackCheckType
        {
            eNoCheck,
            eCrackWidth,
            eBarDistance
        }

        protected AashtoCrackBase()
        {
            
        }

        public double Eps_rebar { get; set; }
        public double Eps_face { get; set; }
        public double BetaS { get; set; }
        public double GamaE { get; set; }
        public double Es { get; set; }
        public double Fss { get; set; }
        public double Ut { get; set; }        
    }

    public class AashtoCrackCrackWidth : AashtoCrackBase
    {
        public AashtoCrackCrackWidth()
        {
        }

        public double W { get; set; }
        public double Wlim { get; set; }
        public double L { get; set; }
    }

    public class AashtoCrackRebarSpacing : AashtoCrackBase
    {
        public AashtoCrackRebarSpacing()
        {
            CalcBarPoint = null;
            NeighboorBarPoint = null;
        }

        public double Dc { get; set; }
        public double LimFss { get; set; }
        public double Coeff { get; set; }
        public double Srequired { get; set; }
        public double Sprovided { get; set; }       

        public Point2D CalcBarPoint { get; set; }
        public Point2D NeighboorBarPoint { get; set; }
    }

    public class CrackWidthResultAashtoVm : CrackWidthResultBaseVM
    {
        /// <summary>
        /// Both records are always created, and DecisiveCalculation refers to one of those same
        /// objects, so values written through it show up in the matching typed property. Only
        /// eBarDistance selects the spacing record; eNoCheck and eCrackWidth both fall to the
        /// crack-width record.
        /// </summary>
        public CrackWidthResultAashtoVm(CrackCheckType crackCheckType)
        {
            DirectlyCrackWidthCalculation = new AashtoCrackCrackWidth();
            RebarSpacingCalculation = new AashtoCrackRebarSpacing();

            if (crackCheckType == CrackCheckType.eBarDistance)
                DecisiveCalculation = RebarSpacingCalculation;
            else
                DecisiveCalculation = DirectlyCrackWidthCalculation;
        }

        public override OutputType OutputType =>  OutputType.CrackWidthChapter;

        public bool PresentCalculation => !double.IsNaN(DecisiveCalculation.Ut);

        public AashtoCrackBase DecisiveCalculation { get; set; }
        public AashtoCrackCrackWidth DirectlyCrackWidthCalculation { get; }
        public AashtoCrackRebarSpacing RebarSpacingCalculation { get; }

        /// <summary>
        /// Creates InternalForcesCrackWidth on first read if it is null, overwrites its Settings
        /// with eFlexure on every read, and returns it wrapped in a new one-item list.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                if (InternalForcesCrackWidth == null)
                {
                    InternalForcesCrackWidth = new InternalForcesVM();
                }
                var returnlist = new List<InternalForcesVM>();
                InternalForcesCrackWidth.Settings = InternalForcesSettings.eFlexure;
                returnlist.Add(InternalForcesCrackWidth);
                return returnlist;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }
    }
}
