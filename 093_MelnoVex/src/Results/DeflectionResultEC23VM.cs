/*
 * Stores Eurocode deflection results for one section. It has HasZ and HasY flags and a block of
 * Z-direction values: span, limit ratios, stiffness factors, deflection components, and their
 * limits and utilisations. The Y region holds no members. Forces returns the single InternalForces
 * object tagged for flexure, and input forces come from the base overload with the same eFlexure
 * setting.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class DeflectionResultEC23VM : BaseCheckResultVM
    {
        public override OutputType OutputType => OutputType.DeflectionChapter;

        /// <summary>
        /// Each read sets InternalForces.Settings to eFlexure and wraps that same object in a new
        /// one-item list; unlike the crack width results, InternalForces is not created here if
        /// missing.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                var returnlist = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eFlexure;
                returnlist.Add(InternalForces);
                return returnlist;
            }
        }

        /// <summary>
        /// Delegates to the base overload with eFlexure, matching the setting used in Forces.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }

        /// <summary>
        /// Only the Z region below has properties, so HasY has no matching data in this class.
        /// </summary>
        public bool HasZ { get; set; }
        public bool HasY { get; set; }

        #region Z
        /// <summary>
        /// Limit ratios come in Rel and Abs pairs for each of the Char, Freq and Qp cases; the
        /// later W, Wlim and Uc groups follow the same pairing.
        /// </summary>
        public double SpanLengthZ { get; set; }
        public double LimitRatioCharRelZ { get; set; }
        public double LimitRatioCharAbsZ { get; set; }
        public double LimitRatioFreqRelZ { get; set; }
        public double LimitRatioFreqAbsZ { get; set; }
        public double LimitRatioQpRelZ { get; set; }
        public double LimitRatioQpAbsZ { get; set; }

        /// <summary>
        /// Stiffness holds a separate result object, while the K values after it are stored as
        /// plain numbers.
        /// </summary>
        public StiffnessResultEC23VM Stiffness  { get; set; }
        public double KStGZ { get; set; }
        public double KStLtZ { get; set; }
        public double KLtLtZ { get; set; }
        public double KStTotCharZ { get; set; }
        public double KStTotFreqZ { get; set; }

        public double UGRelZ { get; set; }
        public double UGAbsZ { get; set; }
        public double ULongRelZ { get; set; }
        public double ULongAbsZ { get; set; }
        public double UTotCharRelZ { get; set; }
        public double UTotCharAbsZ { get; set; }
        public double UTotFreqRelZ { get; set; }
        public double UTotFreqAbsZ { get; set; }

        /// <summary>
        /// Deflection components are kept per case; the totals, maxima and the W23 and W12c values
        /// are separate stored properties, not computed here.
        /// </summary>
        public double W1RelZ { get; set; }
        public double W1AbsZ { get; set; }
        public double W2RelZ { get; set; }
        public double W2AbsZ { get; set; }
        public double W3CharRelZ { get; set; }
        public double W3CharAbsZ { get; set; }
        public double W3FreqRelZ { get; set; }
        public double W3FreqAbsZ { get; set; }

        public double WtotCharRelZ { get; set; }
        public double WtotCharAbsZ { get; set; }
        public double WtotFreqRelZ { get; set; }
        public double WtotFreqAbsZ { get; set; }

        public double WmaxCharRelZ { get; set; }
        public double WmaxCharAbsZ { get; set; }
        public double WmaxFreqRelZ { get; set; }
        public double WmaxFreqAbsZ { get; set; }

        public double W23CharRelZ { get; set; }
        public double W23CharAbsZ { get; set; }
        public double W23FreqRelZ { get; set; }
        public double W23FreqAbsZ { get; set; }


        public double W12cQpRelZ { get; set; }
        public double W12cQpAbsZ { get; set; }

        public double WcZ { get; set; }

        public double KIZ { get; set; }
        public double KsZ { get; set; }


        public double DeltaLtEpscZ { get; set; }
        

        /// <summary>
        /// Values for the shrinkage part of the Z deflection, including span positions and
        /// cantilever flags; nothing in this class combines them.
        /// </summary>
        public double WshrZ { get; set; }
        public double ShrEcEffZ { get; set; }
        public double ShrEsZ { get; set; }
        public double ShrEpsCsZ { get; set; }

        public double ShrSyZ { get; set; }
        public double ShrIyGrossZ { get; set; }
        public double ShrIyCrZ { get; set; }
        public double ShrRhoLZ { get; set; }
        public double ShrKappaZ { get; set; }
        public bool ShrIsCantileverZ { get; set; }
        public double ShrZetaZ { get; set; }
        public double ShrSectionPositionZ { get; set; }
        public double ShrSpanStartZ { get; set; }
        public double ShrSpanEndZ { get; set; }
        public bool ShrCantileverFixedAtStartZ { get; set; }


        public double WlimCharRelZ { get; set; }
        public double WlimCharAbsZ { get; set; }
        public double WlimFreqRelZ { get; set; }
        public double WlimFreqAbsZ { get; set; }
        public double WlimQpRelZ { get; set; }
        public double WlimQpAbsZ { get; set; }



        /// <summary>
        /// Utilisations per case and per Rel or Abs variant; UcRelZ, UcAbsZ and UCZ are stored
        /// independently, with no code here deriving them from the others.
        /// </summary>
        public double UcCharRelZ { get; set; }
        public double UcCharAbsZ { get; set; }
        public double UcFreqRelZ { get; set; }
        public double UcFreqAbsZ { get; set; }
        public double UcQpRelZ { get; set; }
        public double UcQpAbsZ { get; set; }
        public double UcRelZ { get; set; }
        public double UcAbsZ { get; set; }

        public double UCZ { get; set; }

        #endregion
        #region Y
        #endregion
    }
}
