/*
 * Carries the results of an interaction check that covers shear and torsion: stresses, design
 * forces, resistances, utilizations, the shear and torsion models, a per-component result table
 * and a table of unbalanced forces. Two utilizations are not stored; they are derived on each read
 * as maxima of stored ones. The same file defines immutable row types for both tables and a
 * container of modified shear model outlines, which the result creates on the first call to
 * AddModifiedShearModelsGeomVM. Forces splits the base internal forces into a shear-only copy and
 * a moments copy.
 */
using MelnoVex.Document;
using IxveTix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{   
    public class InteractionResultEC23VM: BaseCheckResultVM
    {
        /// <summary>
        /// The constructor body is empty, so every reference property starts null, numbers start at
        /// zero and flags start false. ModifiedShearModelsGeom stays null until
        /// AddModifiedShearModelsGeomVM runs.
        /// </summary>
        public InteractionResultEC23VM() : base()
        {}

        public override OutputType OutputType => OutputType.InteractionChapter;

        public double Sigma_sw_v { get; set; }   //1,5
        public double Sigma_sw_t { get; set; }   // 2,5
        public double Fywd { get; set; }          // 8,6
        public double U_sr { get; set; }          // 12,6
        public double TausEd { get; set; }           // 13,6
        public double TautEd { get; set; }          // 16,6
        public double TausRdmax { get; set; }   // 19,6
        public double TautRdmax { get; set; }   // 24,6
        public double U_ct { get; set; }    // 32,6 Uc
        public bool ShearSatisfiedByTauRdc { get; set; }  // 38,6
        public double TauRdc { get; set; }  // 40,6
        public double U_sl { get; set; }    // 46,6
        public double U_NM { get; set; }    // 50,6

        public double DeltaFtdv { get; set; }     // 56,6
        public double DeltaFtdt { get; set; }             // 63,6

        /// <summary>
        /// U_NMVT is recomputed on every read as the largest of U_ct, U_sr and U_sl; for example
        /// 0.4, 0.7 and 0.5 give 0.7. JsonIgnore keeps it out of the serialized output, so it
        /// always matches the three stored values.
        /// </summary>
        [JsonIgnore]
        public double U_NMVT => Math.Max(U_ct, Math.Max(U_sr, U_sl));

        /// <summary>
        /// U_NMV takes the larger of U_NM and U_ct; for example U_NM 0.9 and U_ct 0.6 give 0.9.
        /// Like U_NMVT it is derived and not serialized.
        /// </summary>
        [JsonIgnore]
        public double U_NMV => Math.Max(U_NM, U_ct);
        public double VEd { get; set; }                           // 70,6  // extrémní síla V  
        public double VEdResultant { get; set; }
        public double TEd { get; set; }                 // 71,6  // extrémní síla T
        public double Mx { get; set; }                             // 74,6
        public double DeltaD { get; set; }                      // 75,6
        public double Z { get; set; }                            // 76,6
        public double Asw { get; set; }  // 77,6
        public double Ak { get; set; }  // 81,6  // průřezová oblast uvnitř střednic, včetně vnitřních dutin
        public double AswT { get; set; }       // 84,6
        public double Theta { get; set; }                    // 85,6  // Úhel sklonu trhlin 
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
                // Builds two separate copies of InternalForces, one limited to shear and the other
                // to Mx, My, Mz and eEmpty. The Settings of the base object are not changed.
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
            // Delegates to the base overload with eAll, so no force component is filtered out.
            return GetAllInputInternalForces(InternalForcesSettings.eAll);
        }

        public List<ResultInteractionLine> ResultTable { get; set; }
        public List<UnbalancedForceLine> UnbalancedForcesTable { get; set; }


        public void AddModifiedShearModelsGeomVM(Points2dArrayVM vm)
        {
            // The container is created once and then appended to. Its constructor already makes an
            // empty Items list, so the Add call never meets a null list.
            if (ModifiedShearModelsGeom == null)
            {
                ModifiedShearModelsGeom = new ModifiedShearModelsGeomVM();
            }
            ModifiedShearModelsGeom.Items.Add(vm);
        }
    }


    public class ResultInteractionLine
    {
        /// <summary>
        /// An immutable table row whose setters are private. AddStrain is derived once here as
        /// strainV + strainT; for example 0.0012 + 0.0003 gives 0.0015. It stays consistent because
        /// neither part can change later. Both iteration flags default to false when they are
        /// omitted.
        /// </summary>
        public ResultInteractionLine(int idComponent, int idOwner, ItemType type, double strainNM, double strainV, double strainT, double strain, 
            double limitStrain, double stress, double limitStress, double u, bool shearIterationFailed = false, bool torsionIterationFailed = false)
        {
            IdComponent = idComponent;
            IdOwner = idOwner;
            Type = type;
            StrainNM = strainNM;
            StrainV = strainV;
            StrainT = strainT;
            AddStrain = strainV + strainT;
            Strain = strain;
            LimitStrain = limitStrain;
            Stress = stress;
            LimitStress = limitStress;
            U = u;
            ShearIterationFailed = shearIterationFailed;
            TorsionIterationFailed = torsionIterationFailed;
        }

        public int IdComponent { get; private set; }
        public int IdOwner { get; private set; }
        public ItemType Type { get; private set; }
        public double StrainNM { get; private set; }
        public double StrainV { get; private set; }
        public double StrainT { get; private set; }
        public double AddStrain{ get; private set; }

        public double Strain { get; private set; }
        public double LimitStrain { get; private set; }

        public double Stress { get; private set; }
        public double LimitStress { get; private set; }

        public double U { get; private set; }
        public bool ShearIterationFailed { get; private set; }
        public bool TorsionIterationFailed { get; private set; }
    }

    public class UnbalancedForceLine
    {
        /// <summary>
        /// An immutable row that pairs a model item type and id with a force value.
        /// </summary>
        public UnbalancedForceLine(Nonconformities.ENonconformityModelItemType modelItemType, int id, double force)
        {
            ModelItemType = modelItemType;
            Id = id;
            Force = force;
        }

        public Nonconformities.ENonconformityModelItemType ModelItemType { get; private set; }
        public int Id { get; private set; }
        public double Force { get; private set; }
    }

    public class ModifiedShearModelsGeomVM
    {
        /// <summary>
        /// Items is created empty here, so holders can add to it at once. Its public setter still
        /// lets outside code replace the list.
        /// </summary>
        public ModifiedShearModelsGeomVM()
        {
            Items = new List<Points2dArrayVM>();
        }

        public List<Points2dArrayVM> Items { get; set; }
    }
}
