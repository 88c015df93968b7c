/*
 * Carries interaction check results: shear and torsion stresses, design forces, resistances,
 * principal-stress values and utilizations, plus response data, shear and torsion models, the
 * shear centre, and result and unbalanced-force tables built from the row types defined with
 * InteractionResultEC23VM. It serves forces and input forces in the same way as the other
 * interaction results. It gathers modified shear model outlines lazily.
 */
using MelnoVex.Document;
using IxveTix;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class InteractionResultVM : BaseCheckResultVM
    {
        /// <summary>
        /// These explicit resets match the language defaults. ModifiedShearModelsGeom stays null
        /// until the first AddModifiedShearModelsGeomVM call.
        /// </summary>
        public InteractionResultVM() : base()
        {
            ResponseInitialResult = null;
            ResponseResult = null;
            ShearModel = null;
            TorsionModel = null;
            ShearCentre = null;
            AddUnbondedTendonWarning = false;
            ModifiedShearModelsGeom = null;
        }

        public override OutputType OutputType => OutputType.InteractionChapter;

        public double SigmaS { get; set; }   //1,5
        public double SigmaT { get; set; }   // 2,5
        public double Fywd { get; set; }          // 7,6
        public double U_sr { get; set; }          // 10,6
        public double VEd { get; set; }           // 11,6
        public double TEd { get; set; }           // 14,6
        public double VRdmax { get; set; }   // 17,6
        public double TRdmax { get; set; }   // 22,6
        public double U_ct { get; set; }    // 27,6 Uc
        public bool IsPrincipalStress { get; set; }  // 30,6           
        public double Sigma_1 { get; set; }  // 31,6
        public double F_ctk_05 { get; set; }  // 32,6
        public double Sigma_2 { get; set; }  // 34,6
        public double F_cd { get; set; }  // 35,6
        public double U_ps { get; set; }  // 40,6
        public ResponseResultVM ResponseResult { get; set; }
        public ResponseResultVM ResponseInitialResult { get; set; }
        public ShearModelVM ShearModel { get; set; }  //1,5 ne3
        public TorsionModelVM TorsionModel { get; set; }  // 9,6 je to torzni model
        public ModifiedShearModelsGeomVM ModifiedShearModelsGeom { get; private set; }    // 90,6
        public bool AddUnbondedTendonWarning { get; set; }
        public Point2D ShearCentre { get; set; }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                // Returns a shear-only copy and a moments copy of InternalForces. The copies are
                // made by the copy constructor, so the Settings of the original are untouched.
                var shear = InternalForcesSettings.eShear;
                var other = InternalForcesSettings.eMx | InternalForcesSettings.eMy | InternalForcesSettings.eMz | InternalForcesSettings.eEmpty;

                var shearIF = new InternalForcesVM(InternalForces);
                var otherIF = new InternalForcesVM(InternalForces);

                List<InternalForcesVM> lst = new List<InternalForcesVM>();

                shearIF.Settings = shear;
                lst.Add(shearIF);

                otherIF.Settings = other;
                lst.Add(otherIF);

                return lst;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            // Delegates to the base overload with eAll.
            return GetAllInputInternalForces(InternalForcesSettings.eAll);
        }

        public List<ResultInteractionLine> ResultTable { get; set; }
        public List<UnbalancedForceLine> UnbalancedForcesTable { get; set; }


        public void AddModifiedShearModelsGeomVM(Points2dArrayVM vm)
        {
            // Creates the container on the first call; because the container starts with an empty
            // Items list, every call only needs to append.
            if (ModifiedShearModelsGeom == null)
            {
                ModifiedShearModelsGeom = new ModifiedShearModelsGeomVM();
            }
            ModifiedShearModelsGeom.Items.Add(vm);
        }
    }
}
