/*
 * Collects Eurocode 2 crack results for one point: crack width values, a decompression check and a
 * permissible concrete stress check. Each of these has its own utilisation Ut, where NaN means the
 * check is absent. The integers CheckType, CheckType_Second, Type and SrMax_formula hold the
 * stored state, and enum-typed properties cast to and from them. Forces and
 * GetAllInputInternalForces gather the internal forces of each present check, stamp them with
 * eFlexure and return them in a fresh list.
 */
using MelnoVex.Document;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    /// <summary>
    /// Decompression check record; its Ut decides CrackWidthResultEc2VM.PresentDecompression, and
    /// its OriginalInternalForces and InputInternalForces are the objects added to the result's
    /// force lists.
    /// </summary>
    public class Decompression
    {
        public double Distance { get; set; }
        public double DistanceLimit { get; set; }
        public double Ut { get; set; }
        public DecompUcEvalTypes UcStandard { get; set; }
        public InternalForcesVM InternalForces { get; set; }
        public InternalForcesVM OriginalInternalForces { get; set; }
        public InputInternalForcesVM InputInternalForces { get; set; }
        public int TendonIndex { get; set; }
        public bool DecompressionWasDone { get; set; }
        public bool StandardDecompression { get; set; }
        public bool StressCheckDecomp { get; set; }
        public bool StressCheckDecomp_7_3_1_105 { get; set; }
        public bool DeltaSigmaPCalc { get; set; }
        public double DeltaSigmaP { get; set; }
        public double DeltaSigmaPLim { get; set; }
        public string TendonName { get; set; }
        public double min_eps { get; set; }
        public double max_eps { get; set; }
        public bool IsCracked { get; set; }
    }

    /// <summary>
    /// Permissible concrete stress check record; its Ut decides PresentPermissibleConcreteCheck,
    /// and its two force objects are the ones reported for this check.
    /// </summary>
    public class ConcreteStressCheck
    {
        public double Ut { get; set; }
        public double Sigma_c { get; set; }
        public double Sigma_c_lim { get; set; }
        public double fck_05 { get; set; }
        public InternalForcesVM InternalForces { get; set; }
        public InputInternalForcesVM InputInternalForces { get; set; }
    }


    public class CrackWidthResultEc2VM : CrackWidthResultBaseVM
    {
        /// <summary>
        /// Both check records are created up front, so the Present properties can read their Ut
        /// directly; a new record has Ut 0, which counts as present until it is set to NaN.
        /// </summary>
        public CrackWidthResultEc2VM()
        {
            Decomp = new Decompression();
            ConcreteStressCheckData = new ConcreteStressCheck();
        }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.CrackWidthChapter;
            }
        }

        public Decompression Decomp { get; set; }
        public ConcreteStressCheck ConcreteStressCheckData { get; set; }
        public ResponseResultVM ResponseResultSecond { get; set; }
        public double D { get; set; }
        public double X { get; set; }
        public double H { get; set; }
        public double Zeta { get; set; }
        public double Zeta1 { get; set; }
        public double Fis { get; set; }
        public double Fip { get; set; }
        public double Fieq { get; set; }
        public double Hc_eff { get; set; }
        public double Ac_eff { get; set; }
        public double Ro_p_eff { get; set; }       
        public double Es { get; set; }
        public double Ec { get; set; }
        public double Kt { get; set; }
        public double K1 { get; set; }
        public double K2 { get; set; }        
        public double K3 { get; set; }
        public double K4 { get; set; }
        public double C { get; set; }
        public double Cnom { get; set; }
        public double Fct_eff { get; set; }
        public double Eps1 { get; set; }
        public double Eps2 { get; set; }
        public double As { get; set; }
        public double Ap { get; set; }
        public double Sr_max { get; set; }
        public double Sr_max_lim { get; set; }
        public double Eps_sm_minus_Eps_cm { get; set; }
        public double Alpha_e { get; set; }
        public double SigmaS { get; set; }
        public double deltaSigmaP { get; set; }

        public int SrMax_formula { get; set; }
        /// <summary>
        /// Stored as the integer SrMax_formula: 0 reads as eSrMax_7_11 and 1 as eSrMax_7_14, while
        /// any other stored number casts to an unnamed enum value.
        /// </summary>
        public SrMaxFormula SrMaxFormulaValue { get { return (SrMaxFormula)SrMax_formula; } set { SrMax_formula = (int)value; } }
        public double Equation { get; set; }
        public double Limitation { get; set; }
        public bool Limit_eps_used { get; set; }

        public double Wire_diam { get; set; }
        public double Wire_diam_coeff { get; set; }
        public double Beta { get; set; }
        /// <summary>
        /// Nested in this class and different from the AASHTO CrackCheckType; members map to
        /// CheckType by position, from eNoCheck as 0 to eUncrackedSection as 4.
        /// </summary>
        public enum CrackCheckType
        {
            eNoCheck,
            eCrackWidth,
            eDecompresion,
            eConcreteStressCheck,
            eUncrackedSection
        };

        /// <summary>
        /// Read-only casts of the integers CheckType and CheckType_Second; for example CheckType 2
        /// reads as eDecompresion.
        /// </summary>
        public CrackCheckType CrackCheckTypeValue { get { return (CrackCheckType)CheckType; } }
        public CrackCheckType CrackCheckTypeValue_Second { get { return (CrackCheckType)CheckType_Second; } }

        public enum SrMaxFormula
        {
            eSrMax_7_11,
            eSrMax_7_14,
        };

        public bool PresentDecompression => !double.IsNaN(Decomp.Ut);

        public bool PresentPermissibleConcreteCheck => !double.IsNaN(ConcreteStressCheckData.Ut);

        public double Wk { get; set; }

        public double WkLim { get; set; }

        public double kx { get; set; }

        public double Ut { get; set; }

        public int Type { get; set; }

        public int CheckType { get; set; }

        public bool IsCracked { get; set; }

        public int CheckType_Second { get; set; }

        /// <summary>
        /// Backed by the integer Type, so setting either one changes the other.
        /// </summary>
        public PointType PointType { get => (PointType)Type; set => Type = (int)value; }

        public bool PresentCrackWidth => !double.IsNaN(Ut);

        public virtual int CheckTypeValue => CheckType;

        /// <summary>
        /// Creates InternalForces on first read if it is null, then adds up to three objects in
        /// this order: decompression original forces, crack width forces, concrete stress check
        /// forces. Each added object has its Settings overwritten with eFlexure, so reading Forces
        /// changes those shared objects.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                if (InternalForces == null)
                {
                    InternalForces = new InternalForcesVM();
                }
                var returnlist = new List<InternalForcesVM>();

                //Decompression Internal force
                if (PresentDecompression && Decomp != null && Decomp.OriginalInternalForces != null)
                {
                    Decomp.OriginalInternalForces.Settings = InternalForcesSettings.eFlexure;
                    returnlist.Add(Decomp.OriginalInternalForces);
                }


                //Crack width internal forces
                if (PresentCrackWidth || CrackCheckTypeValue == CrackCheckType.eUncrackedSection)
                {
                    InternalForces.Settings = InternalForcesSettings.eFlexure;
                    returnlist.Add(InternalForces);
                }

                //ConcreteStressCheck internal forces
                if (PresentPermissibleConcreteCheck && ConcreteStressCheckData != null && ConcreteStressCheckData.InternalForces != null)
                {
                    ConcreteStressCheckData.InternalForces.Settings = InternalForcesSettings.eFlexure;
                    returnlist.Add(ConcreteStressCheckData.InternalForces);
                }

                return returnlist;
            }
        }
       
        /// <summary>
        /// Gathers input forces in a different order from Forces: decompression, then concrete
        /// stress check, then crack width. Unlike Forces it creates no missing object, so a null
        /// InputInternalForces simply drops the crack width entry.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            var setting = InternalForcesSettings.eFlexure;
            var returnlist = new List<InputInternalForcesVM>();


            //Decompression Internal force
            if (PresentDecompression && Decomp != null && Decomp.InputInternalForces != null)
            {
                var forces = Decomp.InputInternalForces;
                if (forces != null)
                {
                    forces.Settings = setting;
                    returnlist.Add(forces);
                }
            }

            //ConcreteStressCheck
            if (PresentPermissibleConcreteCheck && ConcreteStressCheckData != null && ConcreteStressCheckData.InputInternalForces != null)
            {
                var forces = ConcreteStressCheckData.InputInternalForces;
                if (forces != null)
                {
                    forces.Settings = setting;
                    returnlist.Add(forces);
                }
            }

            //Crackwidth
            var original = InputInternalForces;
            // Same inclusion rule as in Forces: crack width counts when Ut is not NaN or when the
            // check type is eUncrackedSection.
            if (original != null)
            {
                if (PresentCrackWidth || CrackCheckTypeValue == CrackCheckType.eUncrackedSection)
                {
                    original.Settings = setting;
                    returnlist.Add(original);
                }
            }

            return returnlist;
        }

    }
}
