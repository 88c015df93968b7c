/*
 * Holds the strain and stress response of a section and the initial-state records built on it.
 * ResponseResultVM keeps a strain plane increment, initial planes per component, strain/stress
 * points of concrete, bars, layers and tendons, and optional nonlinear point sets. Its extreme
 * getters filter those points by kind and strain sign and pick the smallest or largest strain.
 * TimePointInitialsResultsVM bundles responses, forces and section characteristics for one time,
 * OneCombiTimePointInitialsResultsVM groups such time points under a combination and extreme name,
 * and TimePointPermLcInfoVM carries a permanent load case name with its factors.
 */
using IxveTix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class NonlinearPlaneResponseResultVM
    {
        /// <summary>
        /// Keeps two parallel sets, one for the linear case and one for temperature, each with
        /// points, double-keyed points and neutral lines; all six lists start empty.
        /// </summary>
        public NonlinearPlaneResponseResultVM()
        {
            ResultPointsLinear = new List<StrainStressResultVM>();
            NonlinerResultPointsLinear = new List<Tuple<double, StrainStressResultVM>>();
            NonlinearResultNeutralLinesLinear = new List<Points2dArrayVM>();

            ResultPointsTemperature = new List<StrainStressResultVM>();
            NonlinerResultPointsTemperature = new List<Tuple<double, StrainStressResultVM>>();
            NonlinearResultNeutralLinesTemperature = new List<Points2dArrayVM>();
        }

        public List<StrainStressResultVM> ResultPointsLinear { get; set; }

        public List<Tuple<double, StrainStressResultVM>> NonlinerResultPointsLinear { get; set; }

        public List<Points2dArrayVM> NonlinearResultNeutralLinesLinear { get; set; }

        public List<StrainStressResultVM> ResultPointsTemperature { get; set; }

        public List<Tuple<double, StrainStressResultVM>> NonlinerResultPointsTemperature { get; set; }

        public List<Points2dArrayVM> NonlinearResultNeutralLinesTemperature { get; set; }

    }
    /// <summary>
    /// The extreme getters below scan StrainStressPoints on every read, so their results follow the
    /// current contents of the list.
    /// </summary>
    public class ResponseResultVM : BaseResultVM
    {
        public ResponseResultVM(bool nonLinearResults, bool presentationIZO, int modelType)
        {
            IsInitials = false;
            ModelType = modelType;
            IncrementPlaneOfStrain = new PlaneOfStrainVM();
            AllComponentsInitialPlaneOfStrain = new List<Tuple<int, PlaneOfStrainVM>>();
            StrainStressPoints = new List<StrainStressResultVM>();
            PressureConcretePoints = new List<ConcreteStrainStressResultsVM>();
            // Nonlinear results turn PresentationIZO on even when presentationIZO is false.
            PresentationIZO = nonLinearResults || presentationIZO;
            NonlinerPlaneStrainStressPoints = new List<Tuple<double, StrainStressResultVM>>();
            NonlinearResultNeutralLines = new List<Points2dArrayVM>();
            // The nonlinear container exists only for nonlinear results, which is what
            // IsNonLinearResults checks; CreateEmptyNonLinearResult can add it later.
            if (nonLinearResults)
            {
                NonlinearPlaneResponseResult = new NonlinearPlaneResponseResultVM();
            }
            else
            {
                NonlinearPlaneResponseResult = null;
            }

            // Both stay null until filled; AddStressStrainLabelPoints creates its list on first
            // use.
            PointsStrainStressConcreteComponent = null;
            StressStrainLabelPoints = null;
        }

        public override string GetOutputDirectory(UnitSystem unitSystem, ulong idPart)
        {
            return String.Empty;
        }

        public override Document.OutputType OutputType
        {
            get
            {
                // Unlike the linear stress results, a response reports no output type of its own.
                return Document.OutputType.None;
            }
        }

        public bool IsInitials
        {
            get; set;
        }

        public int ModelType { get; set; }

        /// <summary>
        /// Starts as a zero plane from the constructor.
        /// </summary>
        public PlaneOfStrainVM IncrementPlaneOfStrain { get; set; }

        /// <summary>
        /// Cannot be replaced from outside, but the list itself can be added to;
        /// AddComponentsInitialPlaneOfStrain appends without checking for an existing id.
        /// </summary>
        public List<Tuple<int, PlaneOfStrainVM>> AllComponentsInitialPlaneOfStrain { get; private set; }

        public List<StrainStressResultVM> StrainStressPoints { get; set; }

        public List<ConcreteStrainStressResultsVM> PressureConcretePoints { get; set; }

        /// <summary>
        /// Точка в бетоне с идущий в ростяжение
        /// </summary>
        public StrainStressResultVM ExtremeConcreteFiber
        {
            get
            {
                // Picks the concrete point with Id > 0 and the smallest strain, e.g. strains
                // -0.002 and 0.0005 give the -0.002 point; if every concrete point has Id <= 0 the
                // result is null.
                if(StrainStressPoints.Exists(c => c is StrainStressResultConcreteVM))
                {
                    return StrainStressPoints.Where(c => c is StrainStressResultConcreteVM && c.Id > 0).OrderBy(c => c.Strain).FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Арматурный стержень с самым сжатым напряжением
        /// </summary>
        public StrainStressResultVM ExtrememPressureBar
        {
            get
            {
                // Only bars with negative strain qualify and the most negative wins, e.g. -0.001
                // and -0.003 give -0.003; with no negative-strain bar the result is null.
                if (StrainStressPoints.Exists(c => c is StrainStressResultReinforcemenBarVM))
                {
                    return StrainStressPoints.Where(c => c is StrainStressResultReinforcemenBarVM && c.Strain < 0).OrderBy(c => c.Strain).FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Арматурный стержень с самым ростянутым напряжением
        /// </summary>
        public StrainStressResultVM ExtremeTensionBar
        {
            get
            {
                if (StrainStressPoints.Exists(c => c is StrainStressResultReinforcemenBarVM))
                {
                    // Only bars with positive strain qualify; OrderBy keeps list order among equal
                    // strains, so LastOrDefault returns the last-listed bar with the largest
                    // strain.
                    return StrainStressPoints.Where(c => c is StrainStressResultReinforcemenBarVM && c.Strain > 0).OrderBy(c => c.Strain).LastOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Арматурный слой с максимальным сжатием
        /// </summary>
        public StrainStressResultVM ExtrememPressureLayer
        {
            get
            {
                if (StrainStressPoints.Exists(c => c is StrainStressResultReinforcemenLayerVM))
                {
                    // Same rule as the pressure bar, applied to reinforcement layers.
                    return StrainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM && c.Strain < 0).OrderBy(c => c.Strain).FirstOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Арматурный слой с максимальным растяжением
        /// </summary>
        public StrainStressResultVM ExtremeTensionLayer
        {
            get
            {
                if (StrainStressPoints.Exists(c => c is StrainStressResultReinforcemenLayerVM))
                {
                    // Same rule as the tension bar, applied to reinforcement layers.
                    return StrainStressPoints.Where(c => c is StrainStressResultReinforcemenLayerVM && c.Strain > 0).OrderBy(c => c.Strain).LastOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Кабель последующего натяжения с максимальной деформацией
        /// </summary>
        public StrainStressResultVM ExtremePostTendon
        {
            get
            {
                if (StrainStressPoints.Exists(c => c is StrainStressResultPostTendonVM))
                {
                    // No strain sign filter here; the largest strain is chosen with
                    // MaxByWithPrecision at 1e-6 rather than by sorting.
                    return StrainStressPoints.Where(c => c is StrainStressResultPostTendonVM).MaxByWithPrecision(c => c.Strain, 1e-6);
                }
                return null;
            }
        }

        /// <summary>
        /// Кабель без сцепления с максимальной деформацией
        /// </summary>
        public StrainStressResultVM ExtremeUnbondedTendon
        {
            get
            {
                if (StrainStressPoints.Exists(c => c is StrainStressResultUnbondedTendonVM))
                {
                    // No sign filter: the largest strain is returned even if all are negative,
                    // e.g. -0.004 and -0.001 give -0.001; ties go to the last-listed point.
                    return StrainStressPoints.Where(c => c is StrainStressResultUnbondedTendonVM).OrderBy(c => c.Strain).LastOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Кабель предварительного натяжения с максимальной деформацией
        /// </summary>
        public StrainStressResultVM ExtremePreTendon
        {
            get
            {
                if (StrainStressPoints.Exists(c => c is StrainStressResultPreTendonVM))
                {
                    // Same selection as the unbonded tendon, applied to pre-tensioned tendons.
                    return StrainStressPoints.Where(c => c is StrainStressResultPreTendonVM).OrderBy(c => c.Strain).LastOrDefault();
                }
                return null;
            }
        }

        /// <summary>
        /// Признак нужно ли заносить результаты в ИЗО
        /// </summary>
        public bool PresentationIZO { get; private set; }

        /// <summary>
        /// Точки для раситва зависимости напряжения и деформации для бетона, арматуры или пассивной арматуры
        /// </summary>
        public List<Tuple<double, StrainStressResultVM>> NonlinerPlaneStrainStressPoints { get; set; }


        public List<Points2dArrayVM> NonlinearResultNeutralLines { get; set; }

        /// <summary>
        /// Результаты для нелинейного анализа
        /// </summary>
        public NonlinearPlaneResponseResultVM NonlinearPlaneResponseResult { get; private set; }

        /// <summary>
        /// Набор групп составных точек в сечении
        /// </summary>
        public List<List<StrainStressResultVM>> PointsStrainStressConcreteComponent { get; set; }

        public List<Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings>> StressStrainLabelPoints { get; set; }

        /// <summary>
        /// Добавление первоначальных значений деформации компонента сечения
        /// </summary>
        /// <param name="id">Номер компонента</param>
        /// <param name="epsX">Деформация X</param>
        /// <param name="epsY">Деформация Y</param>
        /// <param name="epsZ">Деформация Z</param>
        public void AddComponentsInitialPlaneOfStrain(int id, double epsX, double epsY, double epsZ)
        {
            // Each call wraps the three values in a new PlaneOfStrainVM and appends it.
            AllComponentsInitialPlaneOfStrain.Add(new Tuple<int, PlaneOfStrainVM>(id, new PlaneOfStrainVM(epsX, epsY, epsZ)));
        }

        /// <summary>
        /// Имеется ли нелинейный рачет
        /// </summary>
        /// <returns>true нелинейный расчет</returns>
        public bool IsNonLinearResults()
        {
            // True after construction with nonLinearResults or after CreateEmptyNonLinearResult.
            return NonlinearPlaneResponseResult != null;
        }

        /// <summary>
        /// Создает пустой нелинейный результат
        /// </summary>
        public void CreateEmptyNonLinearResult()
        {
            // Replaces any existing nonlinear container, dropping the data it held.
            NonlinearPlaneResponseResult = new NonlinearPlaneResponseResultVM();
        }

        /// <summary>
        /// Добавляет точки необходимые для подписи результатов напряжением и деформаций
        /// </summary>
        /// <param name="point">Добавляемая точка для подписи</param>
        /// <param name="variable">Тип переменной подписи</param>
        /// <param name="setting">Возможное значение для показала</param>
        public void AddStressStrainLabelPoints(StrainStressResultVM point, EnumVariable variable, EPresentedStrings setting)
        {
            if (StressStrainLabelPoints == null)
            {
                StressStrainLabelPoints = new List<Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings>>();
            }
            // Entries keep insertion order, and the same point may be added with several
            // variables.
            StressStrainLabelPoints.Add(new Tuple<StrainStressResultVM, EnumVariable, EPresentedStrings>(point, variable, setting));
        }

        /// <summary>
        /// Метод устанавливает PresentationIZO = true для вывода результатов в ИЗО.
        /// Нужен для вывода результатов ИЗО в экцентриситетах N_MOD
        /// </summary>
        public void SetPresentationIZO()
        {
            // No member of this class sets it back to false.
            PresentationIZO = true;
        }
    }
    /// <summary>
    /// Результаты начального состояния сечения
    /// </summary>
    public class TimePointInitialsResultsVM
    {
        /// <summary>
        /// Stores all references as given; every property has a private setter, so the record is
        /// not reassigned after construction, though the referenced objects stay mutable.
        /// </summary>
        public TimePointInitialsResultsVM(ResponseResultVM responseResult, ResponseResultVM incrementResponseResult, InputInternalForcesVM inputForces, LinearStressCrossSectionResultsVM chars,
            List<TimePointPermLcInfoVM> allPermLcInfo, double time)
        {
            ResponseResult = responseResult;
            IncrementResponseResult = incrementResponseResult;
            Time = time;
            InputInternalForces = inputForces;
            Characteristics = chars;
            AllPermLcInfo = allPermLcInfo;
        }

        public ResponseResultVM ResponseResult { get; private set; }

        public ResponseResultVM IncrementResponseResult { get; private set; }

        public double Time { get; private set; }

        public InputInternalForcesVM InputInternalForces { get; private set; }

        public LinearStressCrossSectionResultsVM Characteristics { get; private set; }

        public List<TimePointPermLcInfoVM> AllPermLcInfo { get; private set; }
    }
    /// <summary>
    /// Groups the time-point initial results of one combination and extreme, both kept as plain
    /// strings.
    /// </summary>
    public class OneCombiTimePointInitialsResultsVM
    {
        /// <summary>
        /// Names start as empty strings and the list starts empty, so none of them is null after
        /// construction.
        /// </summary>
        public OneCombiTimePointInitialsResultsVM()
        {
            AllTimePointsInitialResults = new List<TimePointInitialsResultsVM>();
            CombinationName = "";
            ExtremeName = "";
        }

        public String CombinationName { get; set; }

        public String ExtremeName { get; set; }

        public List<TimePointInitialsResultsVM> AllTimePointsInitialResults { get; set; }
    }
    /// <summary>
    /// Records a permanent load case name with its load case factor and prestressing factor, all
    /// fixed at construction.
    /// </summary>
    public class TimePointPermLcInfoVM
    {
        /// <summary>
        /// lcFactor is stored as Factor; no values are checked.
        /// </summary>
        public TimePointPermLcInfoVM(String permLcName, double lcFactor, double prestressingFactor)
        {
            PermLcName = permLcName;
            Factor = lcFactor;
            PrestressingFactor = prestressingFactor;
        }

        public String PermLcName { get; private set; }

        public double Factor { get; private set; }

        public double PrestressingFactor { get; private set; }
    }
}
