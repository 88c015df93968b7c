/*
 * Loads an EMD project directory and turns its setup, section, load and tendon data into inputs
 * for a design-check data model. LoadEmd must run first: it creates m_emdDir and the
 * CheckStrategyManager, and nearly every other member reads from m_emdDir. FillSetupsToDataModel
 * gathers setup values into three keyed dictionaries (integers and flags, doubles, vectors) and
 * then passes the model to SetSetupValuesToModel. Other helpers map EMD load-case and combination
 * codes to design-check values, build an exposure-class bit mask, compute section boundaries and
 * tendon inclinations, and detect pretensioned tendons by probing neighbouring tendon directories.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using JalteRex.EmdData.Interface;
using JalteRex.EmdData.Inputs.Abstract;
using JalteRex.EmdFiles.Interface;
using JalteRex.Infrastructure;
using JalteRex.EmdDirectory.Interface;
using DCE = XEP_CheckStandard.NET.DesignCheckEvaluator;

public partial class EmdConverterCore : IDisposable
{
    private string m_assemblyPath;
    private string m_emdDirPath;
    /// <summary>
    /// Section count taken by LoadEmd. CalcTendonInclination uses it as the exclusive upper bound
    /// when it walks section indices.
    /// </summary>
    private int m_numSect;
    private Dictionary<string, UInt64> m_mapCombinations4buckling;
    private Dictionary<UInt64, TendonData> m_mapTendonsData4internalForces;
    private IXEP_EmdDirectory m_emdDir;
    /// <summary>
    /// Integer setup values by key; flags are stored here as 1 or 0. Dictionary.Add throws on a
    /// repeated key, so each key can be collected only once per instance.
    /// </summary>
    private Dictionary<string, int> m_setupProperties;
    private Dictionary<string, double> m_setupPropertiesDoubles;
    private Dictionary<string, double[]> m_setupPropertiesVectors;
    /// <summary>
    /// Pairs of EWN text and section id, kept free of duplicates by AddEWN.
    /// </summary>
    private List<Tuple<string, ulong>> m_EWNlist;
    private enum SOutput
    {
        Brief,
        Detailed
    }
    private int totalSect;
    private Stopwatch m_stopwatchLoadEmd;
    private Stopwatch m_stopwatchFillSDM;
    private Stopwatch m_stopwatchExportSDM;
    private Stopwatch m_stopwatchCalculation;
    private Stopwatch m_stopwatchWritingResults;
    private Stopwatch m_stopwatchTotal;
    private char m_decimalSeparator;
    /// <summary>
    /// Left null by the constructor. GetDCECombinationType reads its enum values, so it must be
    /// assigned before that method is called.
    /// </summary>
    SDM_Filler_Base m_SDM_Filler;

    private CheckStrategyManager m_checkStrategyManager;
    sectBounderyCSS actSectBoundery;
    sectBounderyCSS prevSectBoundery;

    private bool m_bExportNonCriticalIF;
    /// <summary>
    /// -1 until some other code sets a load id.
    /// </summary>
    private int m_detailedLoadId;

    public EmdConverterCore()
    {
        m_numSect = 0;
        m_emdDir = null;
        totalSect = 0;
        m_decimalSeparator = '.';
        m_SDM_Filler = null;
        m_checkStrategyManager = null;
        m_bExportNonCriticalIF = false;
        m_detailedLoadId = -1;
        // Directory of the executing assembly, not the process working directory.
        string assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
        m_assemblyPath = Path.GetDirectoryName(assemblyPath);

        m_mapCombinations4buckling = new Dictionary<string, ulong>();
        m_mapTendonsData4internalForces = new Dictionary<UInt64, TendonData>();
        m_setupProperties = new Dictionary<string, int>();
        m_setupPropertiesDoubles = new Dictionary<string, double>();
        m_setupPropertiesVectors = new Dictionary<string, double[]>();
        m_EWNlist = new List<Tuple<string, ulong>>();

        m_stopwatchLoadEmd = new Stopwatch();
        m_stopwatchFillSDM = new Stopwatch();
        m_stopwatchExportSDM = new Stopwatch();
        m_stopwatchTotal = new Stopwatch();
        m_stopwatchCalculation = new Stopwatch();
        m_stopwatchWritingResults = new Stopwatch();
    }

    private void DisposeManaged()
    {
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Order matters: the directory object is created, then the main data, setups and units are
    /// loaded from the same path. m_stopwatchLoadEmd times only these loading calls. Exceptions
    /// from the loads are not caught here; the method otherwise always returns true.
    /// </summary>
    public bool LoadEmd(string emdDirPath)
    {
        this.m_emdDirPath = emdDirPath;

        this.m_stopwatchLoadEmd.Start();

        this.m_emdDir = XEP_EmdFactory.CreateEmdDirectory();

        this.m_emdDir.Load(this.m_emdDirPath);
        this.m_emdDir.LoadSetups(this.m_emdDirPath);
        this.m_emdDir.LoadUnitsFile(this.m_emdDirPath);

        this.m_stopwatchLoadEmd.Stop();

        // The separator is a char copied at construction time, so SetDecimalSeparator must be
        // called before LoadEmd for the manager to see it.
        this.m_checkStrategyManager = new CheckStrategyManager(m_emdDir, m_decimalSeparator);

        int sectCount = 0;
        // Sections are counted by enumerating them, because the section data is consumed as a
        // sequence.
        foreach (var section in this.m_emdDir.PlaceFile.GetSectionsData())
        {
            double sectionX = section.Dx;
            ++sectCount;
        }
        this.m_numSect = sectCount;

        Console.WriteLine("Number of sections: " + this.m_numSect);
        return true;
    }
    public int GetNumberOfSections()
    {
        return m_numSect;
    }
    public void SetDecimalSeparator(char separator)
    {
        m_decimalSeparator = separator;
    }
    /// <summary>
    /// Linear scan for an equal (ewn, sectionId) pair, so cost grows with the list. A pair already
    /// present is silently ignored.
    /// </summary>
    public void AddEWN(string ewn, ulong sectionId)
    {
        Tuple<string, ulong> dataTuple = null;
        Tuple<string, ulong> newDataTuple = Tuple.Create(ewn, sectionId);
        bool isInList = false;

        foreach (var dataIter in m_EWNlist)
        {
            dataTuple = dataIter;
            if (dataTuple.Item1 == ewn && dataTuple.Item2 == sectionId)
            {
                isInList = true;
                break;
            }
        }
        if (!isInList)
        {
            m_EWNlist.Add(newDataTuple);
        }
    }

    // Exposure class 
    unsafe private int GetExposureClass(bool* column, bool* upper)
    {
        JalteRex.EmdFiles.Interface.IXEP_MemberDataFromSetupEmdFile memberDataFromSetupFile = this.m_emdDir.MemberDataFromSetupFile;
        int corrosion = memberDataFromSetupFile.GetCorrosionAttack(*column, *upper).Carbonation;

        JalteRex.EmdFiles.Interface.IXEP_MemberDataFromSetupEmdFile memberDataFromSetupFile2 = this.m_emdDir.MemberDataFromSetupFile;
        int chemical = memberDataFromSetupFile2.GetCorrosionAttack(*column, *upper).Chemical;

        JalteRex.EmdFiles.Interface.IXEP_MemberDataFromSetupEmdFile memberDataFromSetupFile3 = this.m_emdDir.MemberDataFromSetupFile;
        int chloride = memberDataFromSetupFile3.GetCorrosionAttack(*column, *upper).Chlorides;

        JalteRex.EmdFiles.Interface.IXEP_MemberDataFromSetupEmdFile memberDataFromSetupFile4 = this.m_emdDir.MemberDataFromSetupFile;
        int waterComport = memberDataFromSetupFile4.GetCorrosionAttack(*column, *upper).ChloridesFromSea;

        JalteRex.EmdFiles.Interface.IXEP_MemberDataFromSetupEmdFile memberDataFromSetupFile5 = this.m_emdDir.MemberDataFromSetupFile;
        int frost = memberDataFromSetupFile5.GetCorrosionAttack(*column, *upper).FreezeThaw;

        int sum = 0;

        // Carbonation 0 still sets bit value 1. In the other categories a 0, or any unlisted
        // value, adds nothing.
        switch (corrosion)
        {
            case 0:
            sum += 1;
            break;
            case 1:
            sum += 2;
            break;
            case 2:
            sum += 4;
            break;
            case 3:
            sum += 8;
            break;
            case 4:
            sum += 16;
            break;
            default:
            break;
        }

        // Chemical attack occupies the highest bits, from 32768 up.
        switch (chemical)
        {
            case 1:
            sum += 32768;
            break;
            case 2:
            sum += 65536;
            break;
            case 3:
            sum += 131072;
            break;
            case 4:
            sum += 131072;
            break;
            default:
            break;
        }

        switch (chloride)
        {
            case 1:
            sum += 32;
            break;
            case 2:
            sum += 64;
            break;
            case 3:
            sum += 128;
            break;
            default:
            break;
        }

        switch (waterComport)
        {
            case 1:
            sum += 256;
            break;
            case 2:
            sum += 512;
            break;
            case 3:
            sum += 1024;
            break;
            default:
            break;
        }


        switch (frost)
        {
            case 1:
            sum += 2048;
            break;
            case 2:
            sum += 4096;
            break;
            case 3:
            sum += 8192;
            break;
            case 4:
            sum += 16384;
            break;
            default:
            break;
        }

        return sum;
    }
    /// <summary>
    /// The pointer cast reinterprets the same memory, so InternalForcesSet and
    /// DCE.InternalForcesSDM must share one layout.
    /// </summary>
    unsafe private void FillInternalForcesSDM(InternalForcesSet* forcesSet, IXEP_EmdInternalForcesSubCombiData* internalForcesEmd)
    {
        FillSingleIntForce((DCE.InternalForcesSDM*)forcesSet, internalForcesEmd);
    }
    /// <summary>
    /// Dictionary.Add throws ArgumentException if the key already exists, so a second
    /// FillSetupsToDataModel call on the same instance would fail at its first key.
    /// </summary>
    private void AddSetupValue(string key, int value)
    {
        this.m_setupProperties.Add(key, value);
    }
    private void AddSetupValueDouble(string key, double value)
    {
        this.m_setupPropertiesDoubles.Add(key, value);
    }
    /// <summary>
    /// Booleans go into the integer dictionary as 1 for true and 0 for false.
    /// </summary>
    private void AddSetupValueBool(string key, bool value)
    {
        this.m_setupProperties.Add(key, value ? 1 : 0);
    }
    private void AddSetupValueVector(string key, double[] vec)
    {
        this.m_setupPropertiesVectors.Add(key, vec);
    }
    /// <summary>
    /// Collects setup values into the keyed dictionaries and then calls SetSetupValuesToModel with
    /// the model pointer. Keys prefixed EC23 come only from the EC_2G national annex branch. The
    /// interaction-diagram, precision and strength keys are added for every code.
    /// </summary>
    unsafe private bool FillSetupsToDataModel(ISDMUnified* sdm)
    {
        string standardCode = null;
        standardCode = this.m_emdDir.SetupFile.GetSetupData().NationalCode;

        IXEP_EmdSetupData setupData = this.m_emdDir.SetupFile.GetSetupData();

        if (standardCode == "EC_2G")
        {
            IXEP_EmdSetupNA23Data ec2NA = this.m_emdDir.SetupNA23File.GetSetupNAData();

            // Partial factor vectors are ordered persistent, fatigue, accidental, serviceability.
            // The gamma_V vector below stops after accidental, so it has three entries.
            double[] gamma_C = new double[4];
            gamma_C[0] = ec2NA.gamma_C_persistent;
            gamma_C[1] = ec2NA.gamma_C_fatigue;
            gamma_C[2] = ec2NA.gamma_C_accidental;
            gamma_C[3] = ec2NA.gamma_C_serviceability;
            this.AddSetupValueVector("EC23_GAMMA_C", gamma_C);

            double[] gamma_S = new double[4];
            gamma_S[0] = ec2NA.gamma_S_persistent;
            gamma_S[1] = ec2NA.gamma_S_fatigue;
            gamma_S[2] = ec2NA.gamma_S_accidental;
            gamma_S[3] = ec2NA.gamma_S_serviceability;
            this.AddSetupValueVector("EC23_GAMMA_S", gamma_S);

            double[] gamma_SP = new double[4];
            gamma_SP[0] = ec2NA.gamma_SP_persistent;
            gamma_SP[1] = ec2NA.gamma_SP_fatigue;
            gamma_SP[2] = ec2NA.gamma_SP_accidental;
            gamma_SP[3] = ec2NA.gamma_SP_serviceability;
            this.AddSetupValueVector("EC23_GAMMA_SP", gamma_SP);

            double[] gammaV = new double[3];
            gammaV[0] = ec2NA.gamma_V_persistent;
            gammaV[1] = ec2NA.gamma_V_fatigue;
            gammaV[2] = ec2NA.gamma_V_accidental;
            this.AddSetupValueVector("EC23_GAMMA_V", gammaV);

            double ktc1 = this.m_emdDir.SetupNA23File.GetSetupNAData().ktc1;
            double ktc2 = this.m_emdDir.SetupNA23File.GetSetupNAData().ktc2;

            double[] ktc = new double[2];
            ktc[0] = ktc1;
            ktc[1] = ktc2;
            this.AddSetupValueVector("EC23_K_TC", ktc);

            double ktt1 = this.m_emdDir.SetupNA23File.GetSetupNAData().ktt1;
            double ktt2 = this.m_emdDir.SetupNA23File.GetSetupNAData().ktt2;

            double[] ktt = new double[2];
            ktt[0] = ktt1;
            ktt[1] = ktt2;
            this.AddSetupValueVector("EC23_K_TT", ktt);

            double Wlim_cal = this.m_emdDir.SetupNA23File.GetSetupNAData().Wlim_cal;
            double stressInReinforcementSLSCharacteristic_Wlim = this.m_emdDir.SetupNA23File.GetSetupNAData().stressInReinforcementSLSCharacteristic;
            double stressInPrestressingSLSCharacteristic_Wlim = this.m_emdDir.SetupNA23File.GetSetupNAData().stressInPrestressingSLSCharacteristic;

            double[] table_9_1 = new double[3];

            table_9_1[0] = Wlim_cal;
            table_9_1[1] = stressInReinforcementSLSCharacteristic_Wlim;
            table_9_1[2] = stressInPrestressingSLSCharacteristic_Wlim;

            this.AddSetupValueVector("EC23_TABLE_9_1", table_9_1);

            // Defaults kept unless the chosen table has an entry at the matching X,Y pair. For
            // example, an entry with X 1.0, Y 2.0 overrides index 0 of EC23_TABLE_9_2.
            double wLim0_2 = 0.0002;
            double wLim0_3 = 0.0002;
            double wLim1_3 = 0.0003;
            List<IXEP_WLimTableCoeff> wLimTable = null;
            // The prestressing flag in the main setup decides which national-annex crack-width
            // table is searched.
            if (m_emdDir.SetupFile.GetSetupData().PrDEx_Prestressing)
            {
                wLimTable = m_emdDir.SetupNA23File.GetSetupNAData().wLimTablePrestress;
            }
            else
            {
                wLimTable = m_emdDir.SetupNA23File.GetSetupNAData().wLimTableNoPrestress;
            }
            if (wLimTable != null)
            {
                foreach (var coeff in wLimTable)
                {
                    // Exact floating-point equality is used, so the table coordinates must be
                    // stored as exactly 0.0, 1.0, 2.0 or 3.0 to match.
                    if (coeff.X == 0.0 && coeff.Y == 3.0)
                    {
                        wLim1_3 = coeff.value;
                    }
                    if (coeff.X == 1.0 && coeff.Y == 2.0)
                    {
                        wLim0_2 = coeff.value;
                    }
                    if (coeff.X == 1.0 && coeff.Y == 3.0)
                    {
                        wLim0_3 = coeff.value;
                    }
                }
            }
            double stressInConcreteSLSCharacteristic_Wlim = m_emdDir.SetupNA23File.GetSetupNAData().compressiveStressSLSCharacteristic;
            double[] table_9_2 = new double[5];
            table_9_2[0] = wLim0_2;
            table_9_2[1] = wLim0_3;
            table_9_2[2] = wLim1_3;
            // Indices 3 and 4 are both filled from the same characteristic compressive stress
            // limit.
            table_9_2[3] = stressInConcreteSLSCharacteristic_Wlim;
            table_9_2[4] = stressInConcreteSLSCharacteristic_Wlim;
            this.AddSetupValueVector("EC23_TABLE_9_2", table_9_2);

            bool stress_bool = m_emdDir.SetupFile.GetSetupData().IncreaseLimitStressByTransReinf;
            double stress_value = m_emdDir.SetupNA23File.GetSetupNAData().increaseCompressiveStressLimitValue;
            this.AddSetupValueBool("EC23_TABLE_9_2_STRESS_INCREASE_BOOL", stress_bool);
            this.AddSetupValueDouble("EC23_TABLE_9_2_STRESS_INCREASE_VALUE", stress_value);

            // Multiplies by 86400 seconds per day; for example, a stored value of 2 becomes
            // 172800.
            double desgnServLife = m_emdDir.SetupNA23File.GetSetupNAData().designServiceLife * 24 * 60 * 60; //[seconds]
            this.AddSetupValueDouble("EC23_DESIGN_SERVICE_LIFE", desgnServLife);

            double[] table_7_6 = new double[3];
            double supremum_table_pretension = this.m_emdDir.SetupNA23File.GetSetupNAData().preTensioning_rSup;
            double supremum_table_unbonded = this.m_emdDir.SetupNA23File.GetSetupNAData().postTensioningUnbonded_rSup;
            double supremum_table_bonded = this.m_emdDir.SetupNA23File.GetSetupNAData().postTensioningBonded_rSup;
            table_7_6[0] = supremum_table_pretension;
            table_7_6[1] = supremum_table_unbonded;
            table_7_6[2] = supremum_table_bonded;
            this.AddSetupValueVector("EC23_R_SUP", table_7_6);

            double[] table_7_6_i = new double[3];
            double infemum_table_pretension = this.m_emdDir.SetupNA23File.GetSetupNAData().preTensioning_rInf;
            double infemum_table_unbonded = this.m_emdDir.SetupNA23File.GetSetupNAData().postTensioningUnbonded_rInf;
            double infemum_table_bonded = this.m_emdDir.SetupNA23File.GetSetupNAData().postTensioningBonded_rInf;
            table_7_6_i[0] = infemum_table_pretension;
            table_7_6_i[1] = infemum_table_unbonded;
            table_7_6_i[2] = infemum_table_bonded;
            this.AddSetupValueVector("EC23_R_INF", table_7_6_i);

            // The flag goes through a byte and back to bool, so the stored setup value is simply 1
            // or 0.
            byte overStressUse = (byte)(setupData.PrestressingLimUseOverstressing ? 1 : 0);
            this.AddSetupValueBool("EC23_INCREASE_TENDON_P_MAX", overStressUse != 0);

            double k1_Prestresing = setupData.PrestressingLimFacBefore;
            this.AddSetupValueDouble("EC23_K_1_PRESTRESSING", k1_Prestresing);

            double k2_Prestresing = setupData.PrestressingLimFacBefore01;
            this.AddSetupValueDouble("EC23_K_2_PRESTRESSING", k2_Prestresing);

            double k3_Prestresing = setupData.PrestressingLimFacOverstressing;
            this.AddSetupValueDouble("EC23_K_3_PRESTRESSING", k3_Prestresing);

            double k4_Prestresing = setupData.PrestressingLimFacAfter;
            this.AddSetupValueDouble("EC23_K_4_PRESTRESSING", k4_Prestresing);

            double k5_Prestresing = setupData.PrestressingLimFacAfter01;
            this.AddSetupValueDouble("EC23_K_5_PRESTRESSING", k5_Prestresing);
        }

        // Remaps the setup's diagram method code to the model's numbering: 0 becomes 1, 1 becomes
        // 2, 2 becomes 0. Any other code falls back to 2.
        int interactionDiagMethod = m_emdDir.MemberDataFromSetupFile.GetMemberDataFromSetupData().IntDiagramMethod;

        {
            int method = 2;
            if (interactionDiagMethod == 0) method = 1;
            if (interactionDiagMethod == 1) method = 2;
            if (interactionDiagMethod == 2) method = 0;

            AddSetupValue("INTERACTION_DIAGRAM_TYPE", method);
        }

        double finisher = m_emdDir.SetupFile.GetSetupData().PrecisionOfEquilibriumFindings;
        double MultiplicationOfLoadFactor = m_emdDir.SetupFile.GetSetupData().MultiplicationOfLoad;
        // Index 0 holds the load multiplication factor and index 1 the equilibrium precision.
        double[] iterationFinisher = new double[2];
        iterationFinisher[0] = MultiplicationOfLoadFactor;
        iterationFinisher[1] = finisher;
        this.AddSetupValueVector("PRECISION_ITERATION", iterationFinisher);

        int DivInter = m_emdDir.SetupFile.GetSetupData().IntDiagramDivisionOfStrain;
        this.AddSetupValue("DIVISION_INTERACTION_DIAGRAM", DivInter);

        int NumDiag = m_emdDir.SetupFile.GetSetupData().IntDiagramNumberOfPointsInVerticalCut;
        this.AddSetupValue("NUMBER_DIAGRAMS", NumDiag);

        int subsReinf = m_emdDir.SetupFile.GetSetupData().SubtractReinforcementArea;
        this.AddSetupValue("SUBTRACT_REINFORCEMENT_AREA", subsReinf);

        int EquivMomEcc = m_emdDir.SetupFile.GetSetupData().BoolFirstOrderEccentricityWithTheEquivalentMoment ? 1 : 0;
        this.AddSetupValue("EC23_1ST_ORDER_AS_EQUIVALENT_MOMENT", EquivMomEcc);

        double N_comp = m_emdDir.SetupFile.GetSetupData().CoeffCom;
        this.AddSetupValueDouble("EC23_N_COEFF_COUMN_MEMBER", N_comp);

        double N_15_lpt1 = m_emdDir.SetupFile.GetSetupData().CoeffLpt1;
        this.AddSetupValueDouble("EC23_LPT1_COEFF", N_15_lpt1);

        double N_20_lpt2 = m_emdDir.SetupFile.GetSetupData().CoeffLpt2;
        this.AddSetupValueDouble("EC23_LPT2_COEFF", N_20_lpt2);

        double pres_value = m_emdDir.SetupFile.GetSetupData().NcalcCheck;
        this.AddSetupValueDouble("MAXIMUM_PRESENT_VALUE", pres_value);

        // Inverted mapping: a TensileStrength of 0 stores 1, and any other value stores 0.
        int concrTension = m_emdDir.MemberDataFromSetupFile.GetMemberDataFromSetupData().TensileStrength == 0 ? 1 : 0;
        this.AddSetupValue("EC23_CONCRETE_TENSILE_STRENGTH", concrTension);

        // fill output activation support
        this.AddSetupValue("XML_OUTPUT", (int)SOutput.Detailed);

        // Called last, once every key for this run has been collected.
        SetSetupValuesToModel(sdm);

        return true;
    }
    /// <summary>
    /// Recomputes one section's outline extents. Reset comes first so points from a previously
    /// processed section do not carry over. The cross-section document is prepared for this section
    /// before its shapes are read, because GetShapes is read after PrepareDocument for the given
    /// index. Every point of every shape is fed in, then the section's longitudinal position is
    /// set.
    /// </summary>
    unsafe private void FillBoundaryCSSForSection(ref sectBounderyCSS boundery, ulong* section, ref sectBounderyCSS boundery4calcAngles)
    {
        boundery.Reset();

        this.m_emdDir.CrossSectionFile.PrepareDocument((int)*section);

        foreach (var shapeData in this.m_emdDir.CrossSectionFile.GetShapes().Shapes)
        {
            foreach (var point in shapeData.Shape)
            {
                double iy = point.Y;
                double ix = point.X;
                boundery.TakeIntoAccount(ix, iy, 1UL);
            }
        }

        double sectionZ = this.m_emdDir.PlaceFile.GetSectionPos((int)*section);

        boundery.SetPosition(sectionZ);

        // Runs only after this section's points and position are in place, using the other
        // boundary passed by reference.
        boundery.GetCalcAnglesFromPrev(ref boundery4calcAngles);
    }

    /// <summary>
    /// Load types 0 to 4 map to their own case types; any other value falls back to self weight.
    /// </summary>
    private DesignCheckBase.ELoadCaseType GetDCELoadCaseType(int loadType)
    {
        int enumIndex = (int)loadType;
        switch (enumIndex)
        {
        case 0:
            return DesignCheckBase.ELoadCaseType.LCT_SelfWeight;
        case 1:
            return DesignCheckBase.ELoadCaseType.LCT_PermanentlyActing;
        case 2:
            return DesignCheckBase.ELoadCaseType.LCT_VariableKind1;
        case 3:
            return DesignCheckBase.ELoadCaseType.LCT_VariableKind2;
        case 4:
            return DesignCheckBase.ELoadCaseType.LCT_VariableKind3;
        default:
            return DesignCheckBase.ELoadCaseType.LCT_SelfWeight;
        }
    }

    /// <summary>
    /// Returns an integer taken from m_SDM_Filler, so that filler must already exist. Checks run in
    /// order: load type 0 gives ULS; load type 2 gives ULS at limit state 1 and characteristic SLS
    /// at limit state 2; then the combination type decides. Example: combination 9 gives frequent
    /// SLS under code "EC" and characteristic SLS under "EC_2G".
    /// </summary>
    private int GetDCECombinationType(int loadCombiType, int loadType, int limitState, string code)
    {
        int sLSChar = m_SDM_Filler.GetIntForcesEnumChar();
        int sLSFreq = m_SDM_Filler.GetIntForcesEnumFreq();
        int sLSPerm = m_SDM_Filler.GetIntForcesEnumQperm();
        int uLS = m_SDM_Filler.GetIntForcesEnumUls();
        int accident = m_SDM_Filler.GetIntForcesEnumAccident();

        if (loadType == 0)
        {
            return uLS;
        }
        if (loadType == 2 && limitState == 1)
        {
            return uLS;
        }
        if (loadType == 2 && limitState == 2)
        {
            return sLSChar;
        }

        if (((loadCombiType == 0) || (loadCombiType == 2)) || (loadCombiType == 4))
        {
            return uLS;
        }
        else if ((loadCombiType == 1) || (loadCombiType == 3))
        {
            return sLSChar;
        }
        else
        {
            bool bEC = (code == "EC");
            bool bEC_2G = (code == "EC_2G");

            // Combination types 5 to 7 give accidental, except type 5 under EC_2G, which gives
            // ULS.
            if ((((loadCombiType == 5) || (loadCombiType == 6))
                || (loadCombiType == 7)))
            {
                if (bEC)
                {
                    return accident;
                }
                else if (bEC_2G && loadCombiType == 5)
                {
                    return uLS;
                }
                else
                {
                    return accident;
                }
            }
            else if (loadCombiType == 8)
            {
                return (bEC) ? (sLSChar) : (accident);
            }
            else if (loadCombiType == 9)
            {
                return  (bEC) ? (sLSFreq) : (sLSChar);
            }
            else if (loadCombiType == 10)
            {
                return (bEC) ? (sLSPerm) : (sLSFreq);
            }
            else if (loadCombiType == 11)
            {
                return (bEC) ? (uLS) : (sLSPerm);
            }
            else if (loadCombiType == 12 && bEC_2G)
            {
                return accident;
            }
            return uLS;
        }
    }

    /// <summary>
    /// The returned id comes only from the selected construction stage in the check settings, not
    /// from the argument.
    /// </summary>
    int GetActStageStrId(string actStageStr)
    {
        int id = m_emdDir.CheckSettingsFile.GetCheckSettingsData().ConstructionStageSelected;
        actStageStr = "ConStages_" + id;

        return id;
    }

    /// <summary>
    /// Returns true as soon as any construction-stage entry of the cross-section file lists the
    /// given stage id; returns false when no entry does.
    /// </summary>
    unsafe private bool IsCssShapeInStage(string stage, int* shapeIndex)
    {
        IXEP_PresenceInStagesIO conStages = m_emdDir.CrossSectionFile.GetConStages();
        foreach (var conStage in conStages.ConStages)
        {
            if (conStage.ConStageIds.Contains(stage))
            {
                return true;
            }
        }
        return false;
    }
    private bool IsSimpleDataModel()
    {
        return m_emdDir.SetupFile.GetSetupData().CalculationModel == 1;
    }
    /// <summary>
    /// Finds the nearest section at a different longitudinal position, looking backward first when
    /// the section index is above 0 and forward otherwise. It then looks up the bar with the same
    /// TendonLink in that section and takes the arctangent of the offset change over the distance.
    /// Both outputs stay 0 whenever the tendon file, the other section or the matching bar is
    /// missing.
    /// </summary>
    unsafe private void CalcTendonInclination(int* section, IXEP_EmdTendonData tendonDataFromEmdDir, double* inclinationHorizontal, double* inclinationVertical)
    {
        *inclinationHorizontal = 0;
        *inclinationVertical = 0;

        if (m_emdDir.TendonFile == null)
        {
            return;
        }
        List<IXEP_EmdTendonData> tendonBars = this.m_emdDir.TendonFile.GetTendonBars();
        if (tendonBars == null)
        {
            return;
        }

        // if there are more segments for this tendon
        double zTendonInSection = this.m_emdDir.PlaceFile.GetSectionPos((int)*section);
        int offset;
        if (*section > 0)
        {
            offset = -1;
        }
        else
        {
            offset = 1;
        }
        int otherSectionIndex = -1;
        double zTendonInOtherSection = zTendonInSection;

        // search this section
        int sect = *section + offset;
        // Sections at exactly the same position are skipped, because a zero distance cannot give a
        // slope.
        while (sect >= 0 && sect < m_numSect)
        {
            double zeeTemp = this.m_emdDir.PlaceFile.GetSectionPos(sect);
            if (zeeTemp != zTendonInSection)
            {
                otherSectionIndex = sect;
                zTendonInOtherSection = zeeTemp;
                break;
            }
            sect += offset;
        }

        // if other segment is not found in this section -> then search previous or next section
        if (otherSectionIndex < 0)
        {
            // Second pass in the opposite direction, starting next to the section. This covers the
            // first or last section, or a run of coincident positions.
            for (int indexMemb = *section - offset; indexMemb >= 0 && indexMemb < m_numSect; indexMemb -= offset)
            {
                double zeeTemp = this.m_emdDir.PlaceFile.GetSectionPos(indexMemb);
                if (zeeTemp != zTendonInSection)
                {
                    otherSectionIndex = indexMemb;
                    zTendonInOtherSection = zeeTemp;
                    break;
                }
            }
        }

        if (otherSectionIndex < 0)
        {
            return;
        }

        IXEP_EmdTendonData tendonData = null;
        foreach (var tendon in tendonBars)
        {
            if (tendon.SectionID == otherSectionIndex && tendon.TendonLink == tendonDataFromEmdDir.TendonLink)
            {
                tendonData = tendon;
                break;
            }
        }
        if (tendonData == null)
        {
            return;
        }
        double sectionLength = (zTendonInSection - zTendonInOtherSection);
        double sectionLengthX = tendonDataFromEmdDir.X - tendonData.X;
        double sectionLengthY = tendonDataFromEmdDir.Y - tendonData.Y;

        // Flipping the signs makes every difference read as later section minus earlier section.
        // Example: earlier z 1.0, X 0.0 and later z 2.0, X 0.1 give atan(0.1 / 1.0), about 0.0997
        // rad, from either side.
        if (otherSectionIndex > *section)
        {
            sectionLengthX = -sectionLengthX;
            sectionLengthY = -sectionLengthY;
            sectionLength = -sectionLength;
        }

        // A zero offset change leaves that angle at 0 without dividing.
        if (sectionLengthX != 0)
        {
            // tg = a/b
            *inclinationHorizontal = Math.Atan(sectionLengthX / sectionLength);
        }
        if (sectionLengthY != 0)
        {
            // tg = a/b
            *inclinationVertical = Math.Atan(sectionLengthY / sectionLength);
        }
    }

    /// <summary>
    /// Returns true on the first tendon whose own EMD directory reports a pretensioned bar. Each
    /// TendonLink is checked once, tracked in checkedLinks. The tendon directory is a sibling of
    /// the main one, named link + "_" + main folder name. For example, main path work/Run1/ with
    /// link T1 gives work/T1_Run1.
    /// </summary>
    private bool DetectPretensioning()
    {
        if (m_emdDir.TendonFile == null)
            return false;

        List<IXEP_EmdTendonData> tendonBars = m_emdDir.TendonFile.GetTendonBars();
        if (tendonBars == null)
            return false;

        // Trailing separators are removed first; otherwise GetFileName would return an empty name
        // and GetDirectoryName would return the main folder itself.
        string path2 = m_emdDirPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

        string lastDirName = Path.GetFileName(path2);
        string userDir = Path.GetDirectoryName(path2);

        var checkedLinks = new Dictionary<string, bool>();
        foreach (var tendon in tendonBars)
        {
            // check link
            if (checkedLinks.ContainsKey(tendon.TendonLink))
            {
                continue;
            }
            checkedLinks.Add(tendon.TendonLink, true);

            string tendonEmdPath = System.IO.Path.Combine(userDir, tendon.TendonLink + "_" + lastDirName);
            if (!Directory.Exists(tendonEmdPath))
            {
                continue;
            }

            IXEP_TendonEmdDirectory tendonEmdDir = XEP_EmdFactory.CreateTendonEmdDirectory();
            try
            {
                tendonEmdDir.Load(tendonEmdPath);
                if (tendonEmdDir.TendonGeomFile != null)
                {
                    var geomData = tendonEmdDir.TendonGeomFile.GetTendonData();
                    if (geomData != null && geomData.TendonType == XEP_eTendonBarType.Pretensioned)
                    {
                        return true;
                    }
                }
            }
            catch (Exception) { }
        }

        return false;
    }


    /// <summary>
    /// Returns false before LoadEmd has run or when no member-info file was loaded; otherwise it
    /// returns the file's integration-member flag.
    /// </summary>
    bool IsIntegrationMember()
    {
        if (m_emdDir == null || m_emdDir.MemberInfoFile == null)
            return false;

        return m_emdDir.MemberInfoFile.GetIsIntegrationMember();
    }
}
