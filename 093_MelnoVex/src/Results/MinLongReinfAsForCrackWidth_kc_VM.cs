/*
 * Detail data for the kc factor of the crack-width check, in one of two forms chosen by the
 * constructor: a stress-based form with stress, k1, heights, response and forces, which sets
 * IsVertical to true, or a form holding only a cracking force Fcr, which sets it to false. The
 * parameterless constructor leaves IsVertical false and the forces null. AllForces needs the
 * stress-based form, because it writes to the stored forces.
 */
using System.Collections.Generic;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinLongReinfAsForCrackWidth_kc_VM
    {
        public MinLongReinfAsForCrackWidth_kc_VM()
        {
        }

        /// <summary>
        /// Stress-based form: fills the stress, k1 and heights, stores the response and forces, and
        /// marks IsVertical true.
        /// </summary>
        public MinLongReinfAsForCrackWidth_kc_VM(double sigmaC, double k1, double h, double hStar, ResponseResultVM responseResult, InternalForcesVM internalForces)
        {
            SigmaC = sigmaC;
            K1 = k1;
            H = h;
            HStar = hStar;
            ResponseResult = responseResult;
            IsVertical = true;
            InternalForces = internalForces;
        }

        /// <summary>
        /// Force-based form: only Fcr is set, IsVertical is false and the response and forces are
        /// null.
        /// </summary>
        public MinLongReinfAsForCrackWidth_kc_VM(double Fcr)
        {
            IsVertical = false;
            this.Fcr = Fcr;
            ResponseResult = null;
            InternalForces = null;
        }

        public bool IsVertical { get; set; }
        public ResponseResultVM ResponseResult { get; private set; }
        public InternalForcesVM InternalForces { get; private set; }
        /// <summary>
        /// Each read sets the flexure display on the stored forces and returns them as a
        /// one-element list.
        /// </summary>
        public List<InternalForcesVM> AllForces
        {
            get
            {
                var list =  new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eFlexure;
                list.Add(InternalForces);
                return list;
            }
        }
        public double Fcr { get; set; }

        public double SigmaC { get; set; }
        public double K1 { get; set; }
        public double H { get; set; }
        public double HStar { get; set; }
    }
}
