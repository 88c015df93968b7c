/*
 * Data holders for the EC fatigue chapter. A point with its name, a set of stresses and a
 * cycle-damage record make up each intermediate result for concrete, reinforcement bars, tendons
 * and shear struts, and a separate record holds the damage sums per material. FatigueResultEcVm
 * owns four private lists of these results, which are filled through its Add methods and exposed
 * as read-only sequences, together with the damage sums fixed at construction and the partial
 * factors and strengths used. Its Forces list holds at most one entry, the inherited
 * InternalForces when it is set.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    /// <summary>
    /// A named point: the x and y given to the constructor are stored as a Point2D.
    /// </summary>
    public class BaseData
    {
        public BaseData(string name, double x, double y)
        {
            Name = name;
            Point = new Point2D(x, y);
        }
        public string Name { get; private set; }
        public Point2D Point { get; private set; }
    }

    /// <summary>
    /// The maximum and minimum stress of a fatigue case with the reference stress, fixed at
    /// construction.
    /// </summary>
    public class DataSigmas
    {
        public DataSigmas(double sigmaMax, double sigmaMin, double referenceSigma)
        {
            SigmaMax = sigmaMax;
            SigmaMin = sigmaMin;
            ReferenceSigma = referenceSigma;
        }

        /// <summary>
        /// Sigma max
        /// </summary>
        public double SigmaMax { get; private set; }
        /// <summary>
        /// SigmaMin
        /// </summary>
        public double SigmaMin { get; private set;  }

        public double ReferenceSigma { get; private set; }
    }

    /// <summary>
    /// Cycle data for one stress range: the range, the two cycle counts kept under the names Ni and
    /// ni, and the resulting damage value Di, all fixed at construction.
    /// </summary>
    public class FatigueDataCycles
    {
        public FatigueDataCycles(double deltaT, double numberOfCycles_Ni, double numberOfCycles_ni, double di)
        {
            DeltaT = deltaT;
            NumberOfCycles_Ni = numberOfCycles_Ni;
            NumberOfCycles_ni = numberOfCycles_ni;
            Di = di;
        }
        public double DeltaT { get; private set; }
        public double NumberOfCycles_Ni { get; private set; }
        public double NumberOfCycles_ni { get; private set; }
        public double Di { get; private set; }
    }

    /// <summary>
    /// A named point that also records its material kind through EItemType, with the ids of its
    /// extreme component and owner, the k values and NDash.
    /// </summary>
    public class RfTBaseData : BaseData
    {
        public enum EItemType
        {
            eConcrete,
            eReinf,
            ePostTendon,
            ePreTendon
        }

        /// <summary>
        /// The name and coordinates go to BaseData; the remaining arguments are stored unchanged.
        /// </summary>
        public RfTBaseData(string name, double x, double y, EItemType res_type, int idExtremeComponent, int idOwnerExtreme, int k, int index_k, double nDash) : base(name, x, y)
        {
            ResultType = res_type;
            IdExtremeComponent = idExtremeComponent;
            IdOwnerExtreme = idOwnerExtreme;
            K = k;
            Index_k = index_k;
            NDash = nDash;
        }
        public EItemType ResultType { get; private set; }
        public int IdExtremeComponent { get; private set; }
        public int IdOwnerExtreme { get; private set; }
        public int K { get; private set; }
        public int Index_k { get; private set; }
        public double NDash { get; private set; }

    }

    /// <summary>
    /// Result for one reinforcement bar: its point data, stresses and cycle data, plus an extra Eta
    /// value.
    /// </summary>
    public class ReinforcemenFatigueBarData
    {
        public ReinforcemenFatigueBarData(RfTBaseData rfTBaseData, DataSigmas barDataSigmas, FatigueDataCycles fatigueDataCycles, double eta)
        {
            Eta = eta;
            Data = rfTBaseData;
            Sigmas = barDataSigmas;
            DataCycles = fatigueDataCycles;
        }

        public RfTBaseData Data { get; private set; }
        public DataSigmas Sigmas { get; private set; }
        public FatigueDataCycles DataCycles { get; private set; }
        public double Eta { get; private set; }
    }

    /// <summary>
    /// Result for one tendon: the same three parts as a bar result, without Eta.
    /// </summary>
    public class TendonFatigueData
    {
        public TendonFatigueData(RfTBaseData baseData, DataSigmas sigmas, FatigueDataCycles fatigueDataCycles)
        {
            Data = baseData;
            Sigmas = sigmas;
            DataCycles = fatigueDataCycles;
        }

        public RfTBaseData Data { get; private set; }
        public DataSigmas Sigmas { get; private set; }
        public FatigueDataCycles DataCycles { get; private set; }

    }

    /// <summary>
    /// Result for one concrete fibre; it uses plain BaseData, so it carries no material type or
    /// ids.
    /// </summary>
    public class ConcreteData
    {
        public ConcreteData(BaseData concreteFiberDataBase, DataSigmas sigmas, FatigueDataCycles fatigueDataCycles)
        {
            Data = concreteFiberDataBase;
            Sigmas = sigmas;
            DataCycles = fatigueDataCycles;
        }
        public BaseData Data { get; private set; }
        public DataSigmas Sigmas { get; private set; }
        public FatigueDataCycles DataCycles { get; private set; }
    }

    /// <summary>
    /// Damage sums per material group, fixed at construction and read through
    /// FatigueResultEcVm.SumationOfDamages.
    /// </summary>
    public class SumationOfDamages
    {
        public SumationOfDamages(double concrete, double reinfLayers, double tendon, double shearStrut)
        {
            Concrete = concrete;
            ReinfLayers = reinfLayers;
            Tendon = tendon;
            ShearStrut = shearStrut;
        }
        public double Concrete { get; private set; }
        public double ReinfLayers { get; private set; }
        public double Tendon { get; private set; }
        public double ShearStrut { get; private set; }
    }

    /// <summary>
    /// Results of the EC fatigue check; callers append intermediate results through the Add methods
    /// and read them back through the IEnumerable properties.
    /// </summary>
    public class FatigueResultEcVm : BaseCheckResultVM, IResults
    {
        /// <summary>
        /// The lists are readonly fields created in the constructor and only grown by the Add
        /// methods; the properties expose them as IEnumerable, so outside code cannot add to them
        /// directly.
        /// </summary>
        private readonly List<ConcreteData> _concreteIntermediateResults;
        private readonly List<ReinforcemenFatigueBarData> _reinforcementIntermediateResults;
        private readonly List<TendonFatigueData> _tendonIntermediateResults;
        /// <summary>
        /// Shear strut results reuse ConcreteData.
        /// </summary>
        private readonly List<ConcreteData> _shearStructIntermediateResults;
        private readonly SumationOfDamages _sumationOfDamages;

        public double Fcd { get; set; }
        public double Fck { get; set; }
        public double Betacc { get; set; }
        public double K1 { get; set; }
        public double EtaCcFat { get; set; }
        public double Gamma_f_fat { get; set; }
        public double Gamma_c_fat { get; set; }

        public double Gamma_s_fat { get; set; }

        public double Gamma_sp_fat { get; set; }
        
        /// <summary>
        /// The damage sums come only from this argument and cannot be replaced later; all four
        /// result lists start empty.
        /// </summary>
        public FatigueResultEcVm(SumationOfDamages sumationOfDamages)
        {
            _sumationOfDamages = sumationOfDamages;
            _concreteIntermediateResults = new List<ConcreteData>();
            _reinforcementIntermediateResults = new List<ReinforcemenFatigueBarData>();
            _tendonIntermediateResults = new List<TendonFatigueData>();
            _shearStructIntermediateResults = new List<ConcreteData>();
        }

        /// <summary>
        /// Each Add method appends without checks, so duplicate or null entries are kept in the
        /// order given.
        /// </summary>
        public void AddConcreteExtremeResult(ConcreteData extremeVehicleResult)
        {
            _concreteIntermediateResults.Add(extremeVehicleResult);
        }

        public void AddReinforcementExtremeResult(ReinforcemenFatigueBarData extremeVehicleResult)
        {
            _reinforcementIntermediateResults.Add(extremeVehicleResult);
        }

        public void AddTendonExtremeResult(TendonFatigueData extremeVehicleResult)
        {
            _tendonIntermediateResults.Add(extremeVehicleResult);
        }

        public void AddShearStructExtremeResult(ConcreteData extremeVehicleResult)
        {
            _shearStructIntermediateResults.Add(extremeVehicleResult);
        }

        public ShearModelItemVM ShearItemVM { get; set; }

        public EFatiguePresentations ExtremeUCResType { get; set; }
       

        /// <summary>
        /// Excluded from JSON; gives an empty list when the inherited InternalForces is null,
        /// otherwise a one-element list after setting that shared object's display to flexure.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                var list = new List<InternalForcesVM>();
                if(InternalForces != null)
                {
                    InternalForces.Settings = InternalForcesSettings.eFlexure;
                    list.Add(InternalForces);
                }
                return list;
            }
        }

        /// <summary>
        /// Input forces are not collected for this chapter, so a new empty list is returned.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return new List<InputInternalForcesVM>();
        }

        public override OutputType OutputType => OutputType.FatigueChapter;
        /// <summary>
        /// These properties return the stored lists themselves, so later Add calls show up in
        /// sequences that were already obtained.
        /// </summary>
        public IEnumerable<ConcreteData> ConcreteIntermediateResults => _concreteIntermediateResults;
        public IEnumerable<ReinforcemenFatigueBarData> ReinforcementIntermediateResults => _reinforcementIntermediateResults;
        public IEnumerable<TendonFatigueData> TendonIntermediateResults => _tendonIntermediateResults;
        public IEnumerable<ConcreteData> ShearStructIntermediateResults => _shearStructIntermediateResults;
        public ResponseResultVM ResponseResult { get; set; }
        public ResponseResultVM ResponseInitialResult { get; set; }
        public SumationOfDamages SumationOfDamages => _sumationOfDamages;
    }
}
