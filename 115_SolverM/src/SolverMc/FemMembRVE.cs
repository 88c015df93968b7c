/*
 * Identifies parameters of a woven-membrane RVE by fitting the native MEMB_RVE_OPT routine to
 * biaxial test records. Five private static instances hold the shared state: library handle,
 * optimizer settings, calculation flags, working calculation and results snapshot. The nested
 * classes reach these instances through FemMembRVE. A run fills the settings, sizes the record and
 * diagram arrays, loads the library and seeds start values, then cycles twenty times through
 * height, length, fibre, link, support and foil. For each part, OptimizeRvePart feeds FemOpt
 * candidates into the calculation, evaluates them natively, scores them by RMSE and keeps the
 * latest accepted one. States are written as text and XML-like files.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace SolverMc;

/// <summary>
/// All methods and fields declared directly in this class are static. Two identifications in one
/// process therefore share and overwrite the same settings, diagrams and counters.
/// </summary>
public class FemMembRVE
{
    #region STRUCTS&CLASSES

    /// <summary>
    /// Caches the native library handle and the resolved MEMB_RVE_OPT address. LoadFunctions sets
    /// loaded only after both succeed, so later calls return at once instead of loading again.
    /// </summary>
    public class ImportedFunction
    {
        /// <summary>
        /// Library file name. LoadFunctions tries it first inside a NEXX subfolder of the program
        /// folder, then by bare name.
        /// </summary>
        public string dll { get; private set; } = "Nexx64.dll";

        public bool loaded { get; set; } = false;

        /// <summary>
        /// Module handle returned by the load call. Zero means not loaded and makes the
        /// parameterless LoadFunctions throw.
        /// </summary>
        public nint fplPtr { get; set; } = IntPtr.Zero;
        /// <summary>
        /// Address of the exported MEMB_RVE_OPT entry. memb_rve_opt turns it into an f_memb_rve_opt
        /// delegate on each evaluation.
        /// </summary>
        public nint fMembRveOptPtr { get; set; } = IntPtr.Zero;

        /// <summary>
        /// Handles collected during loading. On a load failure LoadFunctions frees each nonzero
        /// handle in its own local list.
        /// </summary>
        public List<nint> ptrList { get; set; } = new List<nint>();
    }

    /// <summary>
    /// Input for FemOpt: the settings block, parameter counts, per-parameter bounds and the
    /// candidate buffer. OptimizeRvePart pins _set, arr_C and par_C and hands their addresses to
    /// FemOpt. SetParametersNumber therefore has to run before the pinning, never during it.
    /// </summary>
    public class OptimizationSettings
    {
        /// <summary>
        /// Ten integer settings passed to FemOptStart by pointer. SetSettings fills slots 0, 1, 2
        /// and 9 and leaves the rest at -1.
        /// </summary>
        public int[] _set { get; private set; } = new int[10];

        /// <summary>
        /// Total number of optimized parameters for the current part; passed as the first
        /// FemOptStart argument.
        /// </summary>
        public int _nPar { get; private set; }

        /// <summary>
        /// Continuous parameter count. Every call in this file sets it equal to _nPar, so each
        /// parameter is continuous and bounded by one row of arr_C.
        /// </summary>
        public int _nPar_C { get; private set; }

        /// <summary>
        /// Algorithm selector forwarded to FemOptStart; OptimizeMembRVE and ReadItSaveIt set it to
        /// 2.
        /// </summary>
        private int _alg;

        /// <summary>
        /// One row per continuous parameter: column 0 is the lower bound, column 1 the upper bound,
        /// column 2 is set to 0.0 by SetArrC.
        /// </summary>
        public double[,] arr_C { get; set; }

        /// <summary>
        /// Buffer that FemOptGetItem fills with the next candidate; OptimizeRvePart reads it
        /// through a pinned pointer.
        /// </summary>
        public double[] par_C { get; set; }

        public void SetAlgorithmType(int alg)
        {
            _alg = alg;
        }

        public int GetAlgorithmType()
        {
            return _alg;
        }

        /// <summary>
        /// Resets all ten slots to -1 before writing the four named ones, so nothing from a
        /// previous call remains. Example: SetSettings(1, 200, 100, -1) yields [1, 200, 100, -1,
        /// -1, -1, -1, -1, -1, -1].
        /// </summary>
        public void SetSettings(int solutionsNumber = -1, int calculationNumber = -1, int populationSize = -1, int seedPersistence = -1)
        {
            for (int i = 0; i < 10; i++)
            {
                _set[i] = -1;
            }

            _set[0] = solutionsNumber;
            _set[1] = calculationNumber;
            _set[2] = populationSize;
            _set[9] = seedPersistence;
        }

        /// <summary>
        /// Reallocates arr_C and par_C at the continuous count and discards the old bounds, so
        /// SetArrC must run afterwards. OptimizeRvePart pins element [0, 0] and [0], so a count of
        /// zero makes that pinning throw IndexOutOfRangeException. Height gives 2 parameters;
        /// length and foil give 1 each.
        /// </summary>
        public void SetParametersNumber(int totalNumber = 0, int continuousNumber = 0)
        {
            _nPar = totalNumber;
            _nPar_C = continuousNumber;
            arr_C = new double[continuousNumber, 3];
            par_C = new double[continuousNumber];
        }
    }

    /// <summary>
    /// Run flags and per-part node counts. The scalar flags go into the native call as they are.
    /// The three six-slot arrays are indexed by e_part, from 0 (height) to 5 (foil).
    /// </summary>
    public class CalculationSettings
    {
        /// <summary>
        /// RVE type, sent as microstructure. OptimizeMembRVE accepts only 1 or 2, which PlotDataXML
        /// writes as PLAIN or BASKET.
        /// </summary>
        public int rveNumber { get; private set; }

        public int compression { get; private set; }

        /// <summary>
        /// Sent as DSTIF. When it equals 1, memb_rve_opt copies the returned stiffness into
        /// Calculation; otherwise actualStiffness keeps its earlier values.
        /// </summary>
        public int determineStiffness { get; private set; }

        /// <summary>
        /// Decides which record is the input and which the response: 1 sends strain and fits
        /// stress, 2 sends stress and fits strain. Any other value leaves both native input vectors
        /// zero and both fitness terms at 0.0.
        /// </summary>
        public int loadMode { get; private set; }

        public int epsPlane { get; private set; }

        public double precission { get; private set; }

        /// <summary>
        /// Node counts per part. Callers here set slot 0 to 2 (H1, H2), slot 1 to 1 (L1) and slot 5
        /// to 1 (T). Slots 2 to 4 are the fibre, link and support diagram sizes, which size the A/B
        /// arrays and become NFNF, NFNL and NFNS.
        /// </summary>
        public int[] functionNodesNumber = new int[6];
        /// <summary>
        /// Number of optimizer parameters per part, derived by SetOptimizedFunctionNodesNumber.
        /// </summary>
        public int[] optimizedFunctionNodesNumber = new int[6];
        /// <summary>
        /// Nonlinearity flag per part. Slots 2 to 4 become TNF, TNL and TNS, and PlotDataXML writes
        /// 0 as ELASTIC and 1 as PLASTIC.
        /// </summary>
        public int[] nonlinearityType = new int[6];

        public void SetRveNumber(int mesostructure)
        {
            rveNumber = mesostructure;
        }

        public void SetCompression(int compression)
        {
            this.compression = compression;
        }

        public void SetDetermineStiffness(int determineStiffness)
        {
            this.determineStiffness = determineStiffness;
        }

        public void SetLoadMode(int loadMode)
        {
            this.loadMode = loadMode;
        }

        public void SetEpsPlane(int epsPlane)
        {
            this.epsPlane = epsPlane;
        }

        public void SetPrecission(double precission)
        {
            this.precission = precission;
        }

        /// <summary>
        /// Places the three diagram node counts between the scalar defaults. fibreLinkSupport needs
        /// at least three entries, or the indexing throws.
        /// </summary>
        public void SetFunctionNodesNumber(int[] fibreLinkSupport, int height = 2, int lenght = 1, int foil = 1)
        {
            functionNodesNumber[0] = height;
            functionNodesNumber[1] = lenght;
            functionNodesNumber[2] = fibreLinkSupport[0];
            functionNodesNumber[3] = fibreLinkSupport[1];
            functionNodesNumber[4] = fibreLinkSupport[2];
            functionNodesNumber[5] = foil;
        }

        /// <summary>
        /// Reads slots 0, 1 and 5 from functionNodesNumber, so SetFunctionNodesNumber must run
        /// first. Each diagram is symmetric about its middle node, so only one half is optimized: n
        /// / 2 shape weights plus one peak value. Example: 13 nodes give 1 + 13 / 2 = 1 + 6 = 7
        /// parameters; 21 nodes give 11.
        /// </summary>
        public void SetOptimizedFunctionNodesNumber(int[] optimizedFibreLinkSupport)
        {
            optimizedFunctionNodesNumber[0] = functionNodesNumber[0];
            optimizedFunctionNodesNumber[1] = functionNodesNumber[1];
            optimizedFunctionNodesNumber[2] = 1 + (optimizedFibreLinkSupport[0] / 2);
            optimizedFunctionNodesNumber[3] = 1 + (optimizedFibreLinkSupport[1] / 2);
            optimizedFunctionNodesNumber[4] = 1 + (optimizedFibreLinkSupport[2] / 2);
            optimizedFunctionNodesNumber[5] = functionNodesNumber[5];
        }

        /// <summary>
        /// Rejects any diagram flag other than 0 or 1 before writing, so a failed call leaves the
        /// previous flags intact. The height, length and foil values are stored without that check.
        /// </summary>
        public void SetNonlinearityType(int[] fibreLinkSupport, int height = 0, int lenght = 0, int foil = 0)
        {
            if (fibreLinkSupport.Any(x => x != 0 && x != 1))
            {
                throw new Exception("Unknow nonlinearity type, must be of type 0 or 1.");
            }

            nonlinearityType[0] = height;
            nonlinearityType[1] = lenght;
            nonlinearityType[2] = fibreLinkSupport[0];
            nonlinearityType[3] = fibreLinkSupport[1];
            nonlinearityType[4] = fibreLinkSupport[2];
            nonlinearityType[5] = foil;
        }
    }

    /// <summary>
    /// Working state of the identification: geometry, foil data and diagrams of the candidate being
    /// evaluated, the test records it must match, and the last accepted computed response.
    /// memb_rve_opt reads this state as native input, and OptimizeRvePart overwrites it with each
    /// candidate.
    /// </summary>
    public class Calculation
    {
        /// <summary>
        /// Round counter starting at 1. SetArrC narrows its bounds as it grows, and the output
        /// folders are named IT plus this value.
        /// </summary>
        public int totalIteration { get; private set; } = 1;

        /// <summary>
        /// Slot 0 goes to the native call as ITER (200 after setup); a returned ITER equal to it
        /// sends the state to the R_NOTCONV dump. Slot 1 holds the last count stored through
        /// IterationRecord and is written as MAXITER.
        /// </summary>
        public int[] iterationRecord { get; private set; } = new int[2];

        /// <summary>
        /// NaN until SetMaximal runs. SetArrC and SetInitializationValues use it as the starting
        /// peak of the fibre, link and support diagrams.
        /// </summary>
        public double maximalSigma { get; private set; } = double.NaN;

        /// <summary>
        /// NaN until SetMaximal runs. SetInitializationValues uses it as the outermost x of the
        /// fibre, link and support diagrams.
        /// </summary>
        public double maximalStrain { get; private set; } = double.NaN;

        public double rmse { get; private set; }

        public double actualH1 { get; private set; }

        public double actualH2 { get; private set; }

        public double actualL1 { get; private set; }

        public double actualL2 { get; private set; }

        public double actualNy { get; private set; }

        public double actualE { get; private set; }

        public double actualT { get; private set; }

        /// <summary>
        /// Fixed product of L1 and L2, since SetLength derives L2 as rveArea / L1. Example: L1 =
        /// 0.8 gives L2 = 1.25, and L1 = 0 gives positive infinity.
        /// </summary>
        public double rveArea { get; private set; } = 1.0;

        /// <summary>
        /// Diagram arrays per part: A holds x coordinates and B holds y coordinates (F fibre, L
        /// link, S support). InitializeDiagrams allocates them, and diagReferences aliases the same
        /// instances, so an in-place write through either is seen by both.
        /// </summary>
        public double[] actualAF, actualBF;
        public double[] actualAL, actualBL;
        public double[] actualAS, actualBS;

        /// <summary>
        /// Three values from the native XMAX output, in fibre, link, support order. UpdateDiagrams
        /// reads slot (part - 2) as the new outer x of that diagram.
        /// </summary>
        public double[] maxCalculatedStrain { get; private set; } = new double[3];

        /// <summary>
        /// Test records, sized by InitializeStressStrain. The fitted quantity is scored against
        /// them.
        /// </summary>
        public double[] requiredSigmaX { get; private set; }
        public double[] requiredSigmaY { get; private set; }
        public double[] requiredSigmaXY { get; private set; }

        public double[] requiredEpsilonX { get; private set; }
        public double[] requiredEpsilonY { get; private set; }
        public double[] requiredEpsilonXY { get; private set; }

        /// <summary>
        /// Interleaved native input of length 3 * count, holding x, y and xy of each point in turn.
        /// Point i occupies slots 3i to 3i + 2.
        /// </summary>
        public double[] requiredStrain { get; private set; }
        public double[] requiredStress { get; private set; }

        /// <summary>
        /// Computed response of the latest accepted candidate, used by the plots and by
        /// SaveResults.
        /// </summary>
        public double[] actualSigmaX { get; private set; }
        public double[] actualSigmaY { get; private set; }
        public double[] actualSigmaXY { get; private set; }

        public double[] actualEpsilonX { get; private set; }
        public double[] actualEpsilonY { get; private set; }
        public double[] actualEpsilonXY { get; private set; }

        /// <summary>
        /// Six values copied from the native stiffness output when DSTIF is 1. Slots 0 to 2 are
        /// written to XML as the x and y elasticity moduli and the xy shear modulus. A negative
        /// value among them triggers a dump.
        /// </summary>
        public double[] actualStiffness { get; private set; } = new double[6];

        public double[] requiredTime { get; private set; }

        /// <summary>
        /// Maps fibre, link and support to their (A, B) pair. It is valid only after
        /// InitializeDiagrams, which rebuilds it each time it reallocates the arrays.
        /// </summary>
        public Dictionary<e_part, (double[], double[])> diagReferences { get; private set; }

        public void IncreaseTotalIteration()
        {
            totalIteration++;
        }

        public void ResetTotalIteration()
        {
            totalIteration = 1;
        }

        public void SetRMSE(double fitness)
        {
            rmse = fitness;
        }

        /// <summary>
        /// Only positive arguments overwrite. IterationRecord(0, n) changes slot 1 alone, and
        /// IterationRecord(200, 0) changes slot 0 alone.
        /// </summary>
        public void IterationRecord(int max = 0, int actual = 0)
        {
            if (max > 0 )
            {
                iterationRecord[0] = max;
            }

            if (actual > 0)
            {
                iterationRecord[1] = actual;
            }
        }

        /// <summary>
        /// Needs records filled by SetRequired; LINQ Max throws on an empty array. Example: sigma X
        /// peaking at 40 and sigma Y at 35 give maximalSigma 40.
        /// </summary>
        public void SetMaximal()
        {
            maximalSigma = Math.Max(requiredSigmaX.Max(), requiredSigmaY.Max());

            maximalStrain = Math.Max(requiredEpsilonX.Max(), requiredEpsilonY.Max());
        }

        public void SetHeight(double H1, double H2)
        {
            actualH1 = H1;
            actualH2 = H2;
        }

        public void SetLength(double L1)
        {
            actualL1 = L1;
            actualL2 = rveArea / L1;
        }

        /// <summary>
        /// Only positive values overwrite, so a zero keeps the current value. SetFoil(1e-6, 0.0,
        /// 0.0) changes T alone, and SetFoil(0.0, ny, E) keeps T.
        /// </summary>
        public void SetFoil(double T = 0.0, double NY = 0.0, double E = 0.0)
        {
            if (T > 0.0)
            {
                actualT = T;
            }

            if (NY > 0.0)
            {
                actualNy = NY;
            }

            if (E > 0.0)
            {
                actualE = E;
            }
        }

        /// <summary>
        /// Copies element by element into the fixed three-slot array, so an XMAX longer than three
        /// values throws IndexOutOfRangeException.
        /// </summary>
        public void SetMaxCalculatedStrain(double[] XMAX)
        {
            for (int i = 0; i < XMAX.Length; i++)
            {
                maxCalculatedStrain[i] = XMAX[i];
            }
        }

        /// <summary>
        /// Sizes each diagram from functionNodesNumber slots 2 to 4, so SetFunctionNodesNumber must
        /// run first. Earlier diagram values are discarded, and the dictionary is rebuilt to point
        /// at the new arrays.
        /// </summary>
        public void InitializeDiagrams()
        {
            actualAF = new double[FemMembRVE.calculationSettings.functionNodesNumber[2]];
            actualBF = new double[FemMembRVE.calculationSettings.functionNodesNumber[2]];
            actualAL = new double[FemMembRVE.calculationSettings.functionNodesNumber[3]];
            actualBL = new double[FemMembRVE.calculationSettings.functionNodesNumber[3]];
            actualAS = new double[FemMembRVE.calculationSettings.functionNodesNumber[4]];
            actualBS = new double[FemMembRVE.calculationSettings.functionNodesNumber[4]];

            diagReferences = new Dictionary<e_part, (double[], double[])>
            {
                { e_part.fibre, (actualAF, actualBF) },
                { e_part.link, (actualAL, actualBL) },
                { e_part.support, (actualAS, actualBS) }
            };
        }

        /// <summary>
        /// Allocates each required and actual stress and strain array and requiredTime at count
        /// points, zero-filled, and the interleaved vectors at 3 * count. It must precede
        /// SetRequired, SetActualSigma and SetActualEpsilon, which copy into these arrays.
        /// </summary>
        public void InitializeStressStrain(int count)
        {
            requiredSigmaX = new double[count];
            requiredSigmaY = new double[count];
            requiredSigmaXY = new double[count];

            requiredEpsilonX = new double[count];
            requiredEpsilonY = new double[count];
            requiredEpsilonXY = new double[count];

            requiredTime = new double[count];

            requiredStrain = new double[3 * count];
            requiredStress = new double[3 * count];

            actualSigmaX = new double[count];
            actualSigmaY = new double[count];
            actualSigmaXY = new double[count];

            actualEpsilonX = new double[count];
            actualEpsilonY = new double[count];
            actualEpsilonXY = new double[count];
        }

        /// <summary>
        /// Copies time.Length points from each record, so each passed record must be at least that
        /// long. Missing shear records leave the xy arrays zero. The load mode then decides which
        /// interleaved vector is filled; the other is cleared.
        /// </summary>
        public void SetRequired(double[] biaxialSigmaX,
                                double[] biaxialSigmaY,
                                double[] biaxialEpsilonX,
                                double[] biaxialEpsilonY,
                                double[] time,
                                double[] biaxialSigmaXY = null,
                                double[] biaxialEpsilonXY = null)
        {
            int count = time.Length;

            Array.Copy(time, requiredTime, count);
            Array.Copy(biaxialSigmaX, requiredSigmaX, count);
            Array.Copy(biaxialSigmaY, requiredSigmaY, count);
            Array.Copy(biaxialEpsilonX, requiredEpsilonX, count);
            Array.Copy(biaxialEpsilonY, requiredEpsilonY, count);

            if (biaxialSigmaXY != null)
            {
                Array.Copy(biaxialSigmaXY, requiredSigmaXY, count);
            }

            if (biaxialEpsilonXY != null)
            {
                Array.Copy(biaxialEpsilonXY, requiredEpsilonXY, count);
            }

            // The loops write into the static calculation instance, which is the instance this
            // method is called on in this file. Example for mode 1 with epsilon X [0.01, 0.02] and
            // Y [0.005, 0.01]: requiredStrain becomes [0.01, 0.005, 0, 0.02, 0.01, 0].
            int ind = 0;

            switch (calculationSettings.loadMode)
            {
                case 1:
                    for (int i = 0; i < count; i++)
                    {
                        ind = 3 * i;

                        calculation.requiredStrain[ind    ] = biaxialEpsilonX[i];
                        calculation.requiredStrain[ind + 1] = biaxialEpsilonY[i];
                        calculation.requiredStrain[ind + 2] = requiredEpsilonXY[i];
                    }

                    // Mode 1 sends strain and receives stress, so the stress input is zeroed; mode
                    // 2 below does the reverse.
                    Array.Clear(calculation.requiredStress, 0, calculation.requiredStress.Length);
                    break;
                case 2:
                    for (int i = 0; i < count; i++)
                    {
                        ind = 3 * i;

                        calculation.requiredStress[ind    ] = biaxialSigmaX[i];
                        calculation.requiredStress[ind + 1] = biaxialSigmaY[i];
                        calculation.requiredStress[ind + 2] = requiredSigmaXY[i];
                    }

                    Array.Clear(calculation.requiredStrain, 0, calculation.requiredStrain.Length);
                    break;
            }
        }

        /// <summary>
        /// Replaces the strain vector with a zero-filled one of 3 * length slots.
        /// </summary>
        public void InitializeRequiredStrain(int length)
        {
            requiredStrain = new double[3 * length];
        }

        /// <summary>
        /// Interleaves the three strain components into the static calculation's requiredStrain.
        /// The count comes from the X array, so Y and XY must be at least as long, and the target
        /// must hold 3 * that count.
        /// </summary>
        public void SetRequiredStrain(double[] biaxialEpsilonX, double[] biaxialEpsilonY, double[] biaxialEpsilonXY)
        {
            int ind = 0;

            for (int i = 0; i < biaxialEpsilonX.Length; i++)
            {
                ind = 3 * i;

                calculation.requiredStrain[ind    ] = biaxialEpsilonX[i];
                calculation.requiredStrain[ind + 1] = biaxialEpsilonY[i];
                calculation.requiredStrain[ind + 2] = biaxialEpsilonXY[i];
            }
        }

        public void InitializeRequiredStress(int length)
        {
            requiredStress = new double[3 * length];
        }

        /// <summary>
        /// Interleaves X and Y stress and writes 0.0 into each shear slot.
        /// </summary>
        public void SetRequiredStress(double[] biaxialSigmaX, double[] biaxialSigmaY)
        {
            int ind = 0;

            for (int i = 0; i < biaxialSigmaX.Length; i++)
            {
                ind = 3 * i;

                calculation.requiredStress[ind    ] = biaxialSigmaX[i];
                calculation.requiredStress[ind + 1] = biaxialSigmaY[i];
                calculation.requiredStress[ind + 2] = 0.0;
            }
        }

        /// <summary>
        /// Copies as many values as the actual arrays hold, so the sources must be at least that
        /// long. A null XY keeps the previous shear values.
        /// </summary>
        public void SetActualSigma(double[] X, double[] Y, double[] XY = null)
        {
            Array.Copy(X, actualSigmaX, actualSigmaX.Length);
            Array.Copy(Y, actualSigmaY, actualSigmaY.Length);

            if (XY != null)
            {
                Array.Copy(XY, actualSigmaXY, actualSigmaXY.Length);
            }
        }

        public void SetActualEpsilon(double[] X, double[] Y, double[] XY = null)
        {
            Array.Copy(X, actualEpsilonX, actualEpsilonX.Length);
            Array.Copy(Y, actualEpsilonY, actualEpsilonY.Length);

            if (XY != null)
            {
                Array.Copy(XY, actualEpsilonXY, actualEpsilonXY.Length);
            }
        }

        /// <summary>
        /// Copies S.Length values into the six-slot array; a longer S throws.
        /// </summary>
        public void SetStiffness(double[] S)
        {
            Array.Copy(S, actualStiffness, S.Length);
        }
    }

    /// <summary>
    /// Values 0 to 5 index the six-slot arrays of CalculationSettings. Fibre, link and support (2,
    /// 3, 4) also select diagram pairs, and subtracting 2 gives their XMAX slot.
    /// </summary>
    public enum e_part
    {
        height,
        length,
        fibre,
        link,
        support,
        foil
    }

    /// <summary>
    /// Snapshot of the calculation taken by SaveResults, plus the percentage differences filled by
    /// CompareResults.
    /// </summary>
    public class Results
    {
        public double finalH1 { get; private set; }
        public double finalH2 { get; private set; }

        public double finalL1 { get; private set; }
        public double finalL2 { get; private set; }

        public double finalNy { get; private set; }

        public double finalE { get; private set; }
        public double finalT { get; private set; }

        public double[] finalAF { get; private set; }
        public double[] finalBF { get; private set; }

        public double[] finalAL { get; private set; }
        public double[] finalBL { get; private set; }

        public double[] finalAS { get; private set; }
        public double[] finalBS { get; private set; }

        public double[] finalSigmaX { get; private set; }
        public double[] finalSigmaY { get; private set; }

        public double[] finalEpsilonX { get; private set; }
        public double[] finalEpsilonY { get; private set; }

        public double[] finalStiffness { get; private set; } = new double[6];

        /// <summary>
        /// Percent difference per dimension label. Dictionary.Add throws on a repeated label, so
        /// CompareResults can run only once per Results instance.
        /// </summary>
        public Dictionary<string, double> dimensionDiff { get; private set; } = new Dictionary<string, double>();

        /// <summary>
        /// Per-node percent differences keyed F_A, F_B, L_A, L_B, S_A and S_B. The same single-use
        /// rule as dimensionDiff applies.
        /// </summary>
        public Dictionary<string, List<double>> diagramDiff { get; private set; } = new Dictionary<string, List<double>>();

        public void SetHeight(double H1, double H2)
        {
            finalH1 = H1;
            finalH2 = H2;
        }

        /// <summary>
        /// L2 follows from the calculation's fixed rveArea, as in Calculation.SetLength.
        /// </summary>
        public void SetLength(double L1)
        {
            finalL1 = L1;
            finalL2 = FemMembRVE.calculation.rveArea / L1;
        }

        /// <summary>
        /// Positive-only update, as in Calculation.SetFoil; a zero argument keeps the stored value.
        /// </summary>
        public void SetFoil(double T = 0.0, double NY = 0.0, double E = 0.0)
        {
            if (T > 0.0)
            {
                finalT = T;
            }

            if (NY > 0.0)
            {
                finalNy = NY;
            }

            if (E > 0.0)
            {
                finalE = E;
            }
        }

        /// <summary>
        /// Must run after SetFunctionNodesNumber and before SaveResults, because SaveResults copies
        /// the diagrams into these arrays through SetDiagrams.
        /// </summary>
        public void InitializeDiagrams()
        {
            finalAF = new double[FemMembRVE.calculationSettings.functionNodesNumber[2]];
            finalBF = new double[FemMembRVE.calculationSettings.functionNodesNumber[2]];
            finalAL = new double[FemMembRVE.calculationSettings.functionNodesNumber[3]];
            finalBL = new double[FemMembRVE.calculationSettings.functionNodesNumber[3]];
            finalAS = new double[FemMembRVE.calculationSettings.functionNodesNumber[4]];
            finalBS = new double[FemMembRVE.calculationSettings.functionNodesNumber[4]];
        }

        /// <summary>
        /// Copies only when both arrays are present and equally long; otherwise nothing changes.
        /// Height, length and foil are ignored. The final arrays must hold at least A.Length
        /// values.
        /// </summary>
        public void SetDiagrams(e_part part, double[] A = null, double[] B = null)
        {
            if (A != null && B != null && A.Length == B.Length)
            {
                switch (part)
                {
                    case e_part.fibre:
                        Array.Copy(A, finalAF, A.Length);
                        Array.Copy(B, finalBF, B.Length);
                        break;
                    case e_part.link:
                        Array.Copy(A, finalAL, A.Length);
                        Array.Copy(B, finalBL, B.Length);
                        break;
                    case e_part.support:
                        Array.Copy(A, finalAS, A.Length);
                        Array.Copy(B, finalBS, B.Length);
                        break;
                }
            }
        }

        /// <summary>
        /// Allocates at the length of the calculation's actual arrays and copies X.Length values,
        /// so X and Y must not be longer than those.
        /// </summary>
        public void SetSigma(double[] X, double[] Y)
        {
            finalSigmaX = new double[FemMembRVE.calculation.actualSigmaX.Length];
            finalSigmaY = new double[FemMembRVE.calculation.actualSigmaY.Length];

            Array.Copy(X, finalSigmaX, X.Length);
            Array.Copy(Y, finalSigmaY, Y.Length);
        }

        public void SetEpsilon(double[] X, double[] Y)
        {
            finalEpsilonX = new double[FemMembRVE.calculation.actualEpsilonX.Length];
            finalEpsilonY = new double[FemMembRVE.calculation.actualEpsilonY.Length];

            Array.Copy(X, finalEpsilonX, X.Length);
            Array.Copy(Y, finalEpsilonY, Y.Length);
        }

        public void SetStiffness(double[] S)
        {
            Array.Copy(S, finalStiffness, S.Length);
        }

        /// <summary>
        /// Copies geometry, foil values, the three diagrams and stiffness from the static
        /// calculation. Mode 1 keeps the computed stress and mode 2 the computed strain, matching
        /// what memb_rve_opt returns.
        /// </summary>
        public void SaveResults()
        {
            SetHeight(FemMembRVE.calculation.actualH1, FemMembRVE.calculation.actualH2);

            SetLength(FemMembRVE.calculation.actualL1);

            SetFoil(FemMembRVE.calculation.actualT, FemMembRVE.calculation.actualNy, FemMembRVE.calculation.actualE);

            SetDiagrams(e_part.fibre, FemMembRVE.calculation.actualAF, FemMembRVE.calculation.actualBF);
            SetDiagrams(e_part.link, FemMembRVE.calculation.actualAL, FemMembRVE.calculation.actualBL);
            SetDiagrams(e_part.support, FemMembRVE.calculation.actualAS, FemMembRVE.calculation.actualBS);

            SetStiffness(FemMembRVE.calculation.actualStiffness);

            switch (FemMembRVE.calculationSettings.loadMode)
            {
                case 1:
                    SetSigma(FemMembRVE.calculation.actualSigmaX, FemMembRVE.calculation.actualSigmaY);
                    break;
                case 2:
                    SetEpsilon(FemMembRVE.calculation.actualEpsilonX, FemMembRVE.calculation.actualEpsilonY);
                    break;
            }
        }

        /// <summary>
        /// Compares the stored snapshot with the current calculation, reading both through the
        /// static fields. In ReverseOptimizeMembRVE the snapshot is the model loaded from file, and
        /// the current state is the re-identified one.
        /// </summary>
        public void CompareResults()
        {
            CompareDimensions("H1", FemMembRVE.results.finalH1, FemMembRVE.calculation.actualH1);
            CompareDimensions("H2", FemMembRVE.results.finalH2, FemMembRVE.calculation.actualH2);
            CompareDimensions("L1", FemMembRVE.results.finalL1, FemMembRVE.calculation.actualL1);
            CompareDimensions("L2", FemMembRVE.results.finalL2, FemMembRVE.calculation.actualL2);
            CompareDimensions("T", FemMembRVE.results.finalT, FemMembRVE.calculation.actualT);

            CompareDiagrams("F_A", FemMembRVE.results.finalAF, FemMembRVE.calculation.actualAF);
            CompareDiagrams("F_B", FemMembRVE.results.finalBF, FemMembRVE.calculation.actualBF);
            CompareDiagrams("L_A", FemMembRVE.results.finalAL, FemMembRVE.calculation.actualAL);
            CompareDiagrams("L_B", FemMembRVE.results.finalBL, FemMembRVE.calculation.actualBL);
            CompareDiagrams("S_A", FemMembRVE.results.finalAS, FemMembRVE.calculation.actualAS);
            CompareDiagrams("S_B", FemMembRVE.results.finalBS, FemMembRVE.calculation.actualBS);
        }

        /// <summary>
        /// Percent by which the new value lies below the previous one. Example: previous 0.02 and
        /// new 0.018 give (1 - 0.9) * 100 = 10. A larger new value gives a negative figure, and a
        /// previous 0.0 gives an infinite or NaN result.
        /// </summary>
        private void CompareDimensions(string label, double valuePrev, double valueNew)
        {
            double diff = (1.0 - (valueNew / valuePrev)) * 100.0;

            dimensionDiff.Add(label, diff);
        }

        /// <summary>
        /// A previous node of exactly 0.0 is recorded as -1.0 instead of being divided by. Example:
        /// previous [0, 5] and new [0, 4] give [-1, 20]. valueNew must hold at least as many nodes
        /// as valuePrev.
        /// </summary>
        private void CompareDiagrams(string label, double[] valuePrev, double[]  valueNew)
        {
            List<double> diff = new List<double>();
            double diffVal = 0.0;

            for (int i = 0; i < valuePrev.Length; i++)
            {
                if (valuePrev[i] != 0.0)
                {
                    diffVal = (1.0 - (valueNew[i] / valuePrev[i])) * 100.0;
                }
                else
                {
                    diffVal = -1.0;
                }

                diff.Add(diffVal);
            }

            diagramDiff.Add(label, diff);
        }
    }

    #endregion STRUCTS&CLASSES

    #region IMPORT

    /// <summary>
    /// Defines memb_rve_opt DLL function
    /// </summary>
    /// <param name="microstructure">structure type, i.e. WeavePatternType: 1, 2</param>
    /// <param name="compression">performed step, i.e.: 0</param>
    /// <param name="p_L">refered to array C_L_REF, the dimensions of membrane in length.</param>
    /// <param name="p_H">refered to array C_H_REF, the dimensions of membrane in height.</param>
    /// <param name="TNF">fibre mechanical nonlinearity type (0 - linear, 1 - nonlinear)</param>
    /// <param name="NFNF">number of function nodes defining function of the first fibre direction, i.e.: 13</param>
    /// <param name="p_AF">x coordinates of the nodes points defining diagram of the first fibre direction</param>
    /// <param name="p_BF">y coordinates of the nodes points defining diagram of the first fibre direction</param>
    /// <param name="TNL">linkage mechanical nonlinearity type (0 - linear, 1 - nonlinear)</param>
    /// <param name="NFNL">number of function nodes defining function of the first link direction, i.e.: 21</param>
    /// <param name="p_AL">x coordinates of the nodes points defining diagram of the first link direction</param>
    /// <param name="p_BL">y coordinates of the nodes points defining diagram of the first link direction</param>
    /// <param name="TNS">support mechanical nonlinearity type (0 - linear, 1 - nonlinear)</param>
    /// <param name="NFNS">number of function nodes defining function of the first support direction, i.e.: 39</param>
    /// <param name="p_AS">x coordinates of the nodes points defining diagram of the first support direction</param>
    /// <param name="p_BS">y coordinates of the nodes points defining diagram of the first support direction</param>
    /// <param name="E">cover elasticity modulus, i.e.: 12500</param>
    /// <param name="NY">cover poisson ratio, i.e.: 0.45</param>
    /// <param name="T">cover thickness, i.e.: 0.0001</param>
    /// <param name="MOD_ZAT">mode of loading: 1 - load by stress, 2 - load by strain</param>
    /// <param name="EPS_PLANE">plain strain (0-disabled, 1-enabled)</param>
    /// <param name="DSTIF">required calculation of stiffness matrix in the beginning of optimization, i.e.: 1</param>
    /// <param name="PREC">precission of calculation, i.e.: 0.001</param>
    /// <param name="ITER">number of iteration in given calculation, i.e.: 0</param>
    /// <param name="NBTR">number of set points, i.e.: 23</param>
    /// <param name="p_strain">pointer for biaxial test EPSILON record from exported diagrams</param>
    /// <param name="p_stress">pointer for biaxial test  SIGMA record from exported diagrams</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void f_memb_rve_opt(ref int microstructure,
                                    ref int compression,
                                    nint p_L,
                                    nint p_H,
                                    ref int TNF,
                                    ref int NFNF,
                                    nint p_AF,
                                    nint p_BF,
                                    ref int TNL,
                                    ref int NFNL,
                                    nint p_AL,
                                    nint p_BL,
                                    ref int TNS,
                                    ref int NFNS,
                                    nint p_AS,
                                    nint p_BS,
                                    ref double E,
                                    ref double NY,
                                    ref double T,
                                    ref int MOD_ZAT,
                                    ref int EPS_PLANE,
                                    ref int DSTIF,
                                    ref double PREC,
                                    ref int ITER,
                                    ref int NBTR,
                                    nint p_strain,
                                    nint p_stress,
                                    nint p_stiffness,
                                    nint p_XMAX);

    /// <summary>
    /// Order is H1, H2, L1, L2, E, Ny, T: seven values, matching the seven-slot buffer MainMem
    /// allocates.
    /// </summary>
    public static double[] OptimizedParameters()
    {
        double[] optParams = new double[] { results.finalH1, results.finalH2, results.finalL1, results.finalL2, results.finalE, results.finalNy, results.finalT };

        return optParams;
    }

    /// <summary>
    /// Concatenates AF, BF, AL, BL, AS and BS. With 13 nodes per diagram the result has 6 * 13 = 78
    /// values, the same as sumBloc in MainMem.
    /// </summary>
    public static double[] OptimizedDiagrams()
    {
        double[] optDiagrams = results.finalAF.Concat(results.finalBF).Concat(results.finalAL).Concat(results.finalBL).Concat(results.finalAS).Concat(results.finalBS).ToArray();

        return optDiagrams;
    }

    /// <summary>
    /// Copies sigma.Length values into the existing sigmaVen, which must be at least that long.
    /// </summary>
    public static void OptimizedBiaxial(ref double[] sigmaVen, double[] sigma)
    {
        int n = sigma.Length;

        for (int i = 0; i < n; i++)
        {
            sigmaVen[i] = sigma[i];
        }
    }

    #endregion IMPORT

    #region STATIC_FIELDS

    /// <summary>
    /// Single shared instances used by every static method and reached from the nested classes as
    /// FemMembRVE members. Calls overwrite their contents; the instances themselves are never
    /// replaced.
    /// </summary>
    private static ImportedFunction importedFunction = new ImportedFunction();

    private static OptimizationSettings optimizationSettings = new OptimizationSettings();

    private static CalculationSettings calculationSettings = new CalculationSettings();

    private static Calculation calculation = new Calculation();

    private static Results results = new Results();

    /// <summary>
    /// Running number for the R_DATA_n dump files of flagged evaluations. It grows across all parts
    /// and runs in the process and is never reset.
    /// </summary>
    public static int plotNumber = 0;

    /// <summary>
    /// When false, no stopwatch starts and no timing files are written. The 3000 ms timeout check
    /// then sees zero elapsed time.
    /// </summary>
    public static bool timeRecord = true;

    /// <summary>
    /// File names and subfolders are appended to this prefix without a separator, so it must end
    /// with a backslash.
    /// </summary>
    public static string dataFilePath = string.Empty;

    #endregion STATIC_FIELDS

    /// <summary>
    /// Batch entry point that evaluates a saved model against every input file set.
    /// </summary>
    public static void MainANN()
    {
        DataSetMembRVE();
    }

    /// <summary>
    /// Loads the five test records and thins them with ModifyInputDiagrams. It then runs either a
    /// node-count sweep (goMultiple 0) or the reverse identification (goMultiple 1).
    /// </summary>
    public static void MainMem()
    {
        // File names are appended directly below, so this folder ends with a backslash.
        dataFilePath = @"c:\_FEM\WorkSpace_Z\Vývoj\2. Optimalizace membránového materiálu\Biaxiální testy\03_Novotny\Fabrikon\PES_PVC_I\";

        // input data files must add: SIGMA_X.txt, SIGMA_Y.txt, EPSILON_X.txt, EPSILON_Y.txt, TIME.txt
        string[] opts = { "SIGMA_X.txt", "SIGMA_Y.txt", "EPSILON_X.txt", "EPSILON_Y.txt", "TIME.txt" };

        // GetDiagramData returns null for a missing file, and ModifyInputDiagrams then fails when
        // it reads that array's length.
        double[] sigmaX = GetDiagramData(dataFilePath, opts[0]);
        double[] sigmaY = GetDiagramData(dataFilePath, opts[1]);
        double[] epsilonX = GetDiagramData(dataFilePath, opts[2]);
        double[] epsilonY = GetDiagramData(dataFilePath, opts[3]);
        double[] time = GetDiagramData(dataFilePath, opts[4]);

        #region INPUTS && EXCEPTIONS

        // set options:
        int goMultiple = 1;

        // increse density of points at the beginning of the diagram:
        int minPointsPerSection = 10;
        // Tolerance for the Ramer–Douglas–Peucker simplification in SimplifyStress; a larger value
        // keeps fewer breakpoints. It is also passed on to segment detection.
        double epsilonnRDP = 10.0;
        // RVE TYPE:
        int optMeso = 1;

        // LOAD MODE (1-SIGMA, 2-EPSILON):
        int optZat = 1;

        // PLANE STRAIN:
        int optEnps = 3;

        // PRECISSION:
        double optPrec = 1.0;

        // NONLINEARITY TYPES OF FIBRE, LINK AND SUPPORT (0-LINEAR, 1-NONLINEAR):
        int[] nastBlok = { 1, 1, 1 };

        // COVER POISSON'S RATIO ( available from literature, not identified):
        double ny = 0.45;

        // COVER ELASTICITY MODULUS:
        double E = 5.3e8;

        // Replaces the five arrays with thinned copies and reports their shared length. The
        // original arrays are zeroed, so anything else still holding them sees zeros.
        ModifyInputDiagrams(minPointsPerSection,
                            epsilonnRDP,
                            ref time,
                            ref sigmaX,
                            ref epsilonX,
                            ref sigmaY,
                            ref epsilonY,
                            out int newSize);

        // Take(newSize) gives independent arrays of exactly newSize points for the runs.
        double[] resSigmaX2 = sigmaX.Take(newSize).ToArray();
        double[] resEpsilonX = epsilonX.Take(newSize).ToArray();
        double[] resEpsilonY = epsilonY.Take(newSize).ToArray();
        double[] resSigmaY2 = sigmaY.Take(newSize).ToArray();
        double[] resTime = time.Take(newSize).ToArray();

        double[] actualSigmaY = new double[newSize];
        double[] actualSigmaX = new double[newSize];

        #endregion INPUTS && EXCEPTIONS

        string resFilePath = string.Empty;

        // 0 runs the node-count sweep with OptimizeMembRVE, 1 runs the reverse identification, and
        // any other value does nothing.
        switch (goMultiple)
        {
            case 0:
                {
                    // Tries diagram sizes 13, 15, 17, 19 and 21. Each is a full identification
                    // that overwrites the shared static state left by the previous one.
                    for (int i = 13; i < 23; i += 2)
                    {
                        // TRY NUMBER OF NODES IN DIAGRAM
                        int[] nastBloc = { i, i, i };

                        // Two arrays (A and B) per diagram, so i = 13 gives 3 * 13 * 2 = 78.
                        int sumBloc = nastBloc.Sum()*2;

                        double[] optParams = new double[7];
                        double[] optDiagrams = new double[sumBloc];

                        string currentiFolderName = i.ToString();

                        // Pads single digits to two characters; for 13 to 21 the name already has
                        // two digits.
                        if (currentiFolderName.Length < 2)
                        {
                            currentiFolderName = currentiFolderName.Insert(0, "0");
                        }

                        resFilePath = "Teps111_clanek_Tnorm" + currentiFolderName;

                        // nastBlok supplies the nonlinearity flags and nastBloc the node counts.
                        OptimizeMembRVE(optMeso, optZat, optEnps, optPrec, nastBlok, nastBloc, ny, E, resSigmaX2, resSigmaY2, resEpsilonX, resEpsilonY, resTime, ref optParams, ref optDiagrams, ref actualSigmaX, ref actualSigmaY, resFilePath);
                    }
                }

                break;
            case 1:
                {
                    resFilePath = "Teps111_clanek_Tnorm_REV";

                    ReverseOptimizeMembRVE(resSigmaX2, resSigmaY2, resEpsilonX, resEpsilonY, resTime, ny, E, resFilePath);
                }
                break;
        }
    }

    /// <summary>
    /// Evaluates the saved model from ReadItSaveIt on the test loading and takes that computed
    /// response as the new target. It then restarts from the default start values and re-identifies
    /// for twenty rounds. CompareResults finally reports how far each dimension and diagram node
    /// moved from the saved model.
    /// </summary>
    public static void ReverseOptimizeMembRVE(double[] biaxialSigmaX,
                                              double[] biaxialSigmaY,
                                              double[] biaxialEpsilonX,
                                              double[] biaxialEpsilonY,
                                              double[] time,
                                              double ny,
                                              double E,
                                              string resFilePath)
    {
        int count = time.Length;

        // Allocated first so that SaveData inside ReadItSaveIt can fill the actual arrays.
        // SaveData reallocates them itself when the saved file holds a response.
        calculation.InitializeStressStrain(count);

        // Loads the saved model's settings, geometry, diagrams and foil values, and the native
        // library.
        ReadItSaveIt();

        // Copies time.Length points into the arrays, so a saved response must have that same point
        // count to fit.
        calculation.SetRequired(biaxialSigmaX, biaxialSigmaY, biaxialEpsilonX, biaxialEpsilonY, time);

        try
        {
            double[] optReactionF = new double[3 * count];
            double[] actualSigVen = new double[count];
            double[] actualSigEqu = new double[count];

            // Evaluates the saved model as loaded; the returned array replaces the preallocated
            // one.
            optReactionF = memb_rve_opt(out int ITER);

            int ind = 0;

            // Keeps the x and y components of each point and drops xy.
            for (int i = 0; i < count; i++)
            {
                ind = 3 * i;

                actualSigVen[i] = optReactionF[ind];
                actualSigEqu[i] = optReactionF[ind + 1];
            }

            switch(calculationSettings.loadMode)
            {
                case 1:
                    calculation.SetActualSigma(actualSigVen, actualSigEqu);
                    break;
                case 2:
                    calculation.SetActualEpsilon(actualSigVen, actualSigEqu);
                    break;
            }

            // Scored as in OptimizeRvePart: the sum of the x and y RMSE values against the test
            // records.
            double fitnessX = 0.0;
            double fitnessY = 0.0;

            switch (calculationSettings.loadMode)
            {
                case 1:
                    fitnessX = Functions.RMSE(calculation.requiredSigmaX, actualSigVen);
                    fitnessY = Functions.RMSE(calculation.requiredSigmaY, actualSigEqu);
                    break;
                case 2:
                    fitnessX = Functions.RMSE(calculation.requiredEpsilonX, actualSigVen);
                    fitnessY = Functions.RMSE(calculation.requiredEpsilonY, actualSigEqu);
                    break;
            }

            double fitness = fitnessX + fitnessY;

            Console.WriteLine("Reversed run RMSE = " + fitness);

            // totalIteration is 1 after ReadItSaveIt, so this writes the saved model's state to
            // R_REV\IT1 under dataFilePath.
            PlotIt("_REV");

            // Peaks come from the test records here, before those records are overwritten, and
            // seed the start diagrams below.
            calculation.SetMaximal();

            // This snapshot is the reference that CompareResults measures the re-identified model
            // against.
            results.SaveResults();

            ind = 0;

            // The computed response replaces the test record, so the following rounds fit a target
            // produced by the model itself.
            for (int i = 0; i < count; i++)
            {
                ind = 3 * i;

                switch(calculationSettings.loadMode)
                {
                    case 1:
                        calculation.requiredSigmaX[i] = optReactionF[ind];
                        calculation.requiredSigmaY[i] = optReactionF[ind + 1];
                        break;
                    case 2:
                        calculation.requiredEpsilonX[i] = optReactionF[ind];
                        calculation.requiredEpsilonY[i] = optReactionF[ind + 1];
                        break;
                }
            }

            // Resets the three diagrams, T to 1e-6 and L1 to 1. H1 and H2 keep the loaded values.
            SetInitializationValues();

            // A zero T keeps the reset thickness, while ny and E replace the loaded foil values
            // when positive.
            calculation.SetFoil(0.0, ny, E);

            // Clears the strain response that SaveData may have stored.
            Array.Clear(calculation.actualEpsilonX, 0, calculation.actualEpsilonX.Length);
            Array.Clear(calculation.actualEpsilonY, 0, calculation.actualEpsilonY.Length);

            // Same cycle as OptimizeMembRVE, but without stopwatch output or per-round snapshots,
            // so the snapshot taken above stays the reference.
            for (int i = 0; i < 20; i++)
            {
                OptimizeRvePart(e_part.height, resFilePath);
                OptimizeRvePart(e_part.length, resFilePath);

                OptimizeRvePart(e_part.fibre, resFilePath);
                UpdateDiagrams(e_part.fibre);

                OptimizeRvePart(e_part.link, resFilePath);
                UpdateDiagrams(e_part.link);

                OptimizeRvePart(e_part.support, resFilePath);
                UpdateDiagrams(e_part.support);

                OptimizeRvePart(e_part.foil, resFilePath);

                PlotIt(resFilePath);

                calculation.IncreaseTotalIteration();
            }

            results.CompareResults();
        }
        catch (Exception e)
        {
            // Wraps any failure, including those from the native call and the file reads, with the
            // original as inner exception.
            throw new Exception("Something's wrong with RVE parameters identification. Contact BriraDor.", e);
        }
    }

    /// <summary>
    /// For each input folder, reads every text file as a load path of three values per line and
    /// runs memb_rve_opt once on it. The response is written under the same file name to the
    /// matching output folder.
    /// </summary>
    public static void DataSetMembRVE()
    {
        string root = "c:\\temp\\R\\Input\\";

        // Folders are then visited as inputA, inputB and so on, so their names must follow that
        // letter sequence. A count of 2 reads inputA and inputB.
        int correctSubdirs = CountInputSubfolders(root);

        // Must precede ReadPathFile, which reads loadMode to decide whether a path is strain or
        // stress.
        ReadItSaveIt();

        char setVariant = 'A';

        try
        {
            for (int i = 0; i < correctSubdirs; i++)
            {
                string subdirectory = "input" + setVariant + "\\";

                string[] txtFiles = Directory.GetFiles(Path.Combine(root, subdirectory), "*.txt");

                for (int j = 0; j < txtFiles.Length; j++)
                {
                    string file = txtFiles[j];

                    // Reallocates the stress and strain arrays at this file's point count and
                    // stores the path as required strain or stress.
                    int pointsNum = ReadPathFile(file);

                    double[] optReactionF = new double[3 * pointsNum];

                    optReactionF = memb_rve_opt(out int skutIter);

                    // A returned count equal to slot 0 of the record dumps the state to R_NOTCONV.
                    // Slot 1 is set to that count for the dump and then restored.
                    if (calculation.iterationRecord[0] == skutIter)
                    {
                        plotNumber += 1;

                        int maxIteration = calculation.iterationRecord[1];

                        calculation.IterationRecord(0, skutIter);

                        string plotIter = "R_DATA_" + plotNumber.ToString() + ".txt";

                        PlotData(root + "R_NOTCONV\\", plotIter);

                        calculation.IterationRecord(0, maxIteration);
                    }

                    string outputFolder = "output" + setVariant + "\\";

                    string fileName = Path.GetFileName(file);

                    PlotOutput(Path.Combine(root, outputFolder), fileName, optReactionF);

                    Console.WriteLine("File: " + fileName + " solved.");
                }

                // char increment, so 'A' becomes 'B'.
                setVariant++;
            }
        }
        catch (Exception e)
        {
            throw new Exception("Something's wrong with RVE parameters identification. Contact BriraDor.", e);
        }
    }

    /// <summary>
    /// The settings calls must keep their order: node counts before the optimized counts and the
    /// diagram sizing, InitializeStressStrain before SetRequired, and SetRequired before
    /// SetMaximal. After the input checks it loads the library, seeds start values and runs twenty
    /// rounds over the six parts.
    /// </summary>
    public static void OptimizeMembRVE(int mesostructure,
                                           int loadMode,
                                           int epsPlane,
                                           double precission,
                                           int[] nonlinearityTypes,
                                           int[] functionNodesNumbers,
                                           double ny,
                                           double E,
                                           double[] biaxialSigmaX,
                                           double[] biaxialSigmaY,
                                           double[] biaxialEpsilonX,
                                           double[] biaxialEpsilonY,
                                           double[] time,
                                           ref double[] optimizedParameters,
                                           ref double[] optimizedDiagrams,
                                           ref double[] optimizedSigmaX,
                                           ref double[] optimizedSigmaY,
                                           string resFilePath)
    {
        // INITIALIZATION OF CALCULATION RELATED VARIABLES
        calculationSettings.SetRveNumber(mesostructure);
        // The compression flag is fixed at 0 for identification.
        calculationSettings.SetCompression(compression: 0);
        calculationSettings.SetLoadMode(loadMode);
        calculationSettings.SetEpsPlane(epsPlane);
        calculationSettings.SetPrecission(precission);
        calculationSettings.SetFunctionNodesNumber(functionNodesNumbers, height: 2, lenght: 1, foil: 1);
        calculationSettings.SetOptimizedFunctionNodesNumber(functionNodesNumbers);
        calculationSettings.SetNonlinearityType(nonlinearityTypes, height: 0, lenght: 0, foil: 0);
        calculation.ResetTotalIteration();
        // Native iteration value of 200; the dump checks compare the returned ITER with it.
        calculation.IterationRecord(max: 200, actual: 0);
        calculation.InitializeStressStrain(time.Length);
        calculation.SetRequired(biaxialSigmaX, biaxialSigmaY, biaxialEpsilonX, biaxialEpsilonY, time);
        calculation.InitializeDiagrams();
        results.InitializeDiagrams();
        calculation.SetFoil(0.0, ny, E);
        // The peaks of the test records become the start range of every diagram.
        calculation.SetMaximal();

        #region INPUT DATA CHECK

        try
        {
            // An RVE type other than 1 or 2 stops the run before the library is loaded.
            if (!(calculationSettings.rveNumber == 1 || calculationSettings.rveNumber == 2))
            {
                throw new Exception("Unknow RVE type: " + calculationSettings.rveNumber + ".");
            }

            if (calculation.requiredSigmaX.Length != calculation.requiredSigmaY.Length)
            {
                throw new Exception("Length of stress records from biaxial test must be equal!");
            }

            if (calculation.requiredEpsilonX.Length != calculation.requiredEpsilonY.Length)
            {
                throw new Exception("Length of strain records from biaxial test must be equal!");
            }

            // Looks for the library below the parent folder of the current directory. Returns at
            // once if already loaded and throws if loading fails.
            bool loaded = LoadFunctions(Path.GetDirectoryName(Directory.GetCurrentDirectory()));

    #endregion INPUT DATA CHECK

            // Algorithm 2 with one solution, 200 calculations and population 100; each FemOptStart
            // call receives these settings.
            optimizationSettings.SetAlgorithmType(2);

            optimizationSettings.SetSettings(solutionsNumber: 1, calculationNumber: 200, populationSize: 100, seedPersistence: -1);

            // Start state: symmetric diagrams shaped from the record peaks, T = 1e-6 and L1 = L2 =
            // 1.
            SetInitializationValues();

            // Baseline snapshot before the first round.
            results.SaveResults();

            // From here on, each native call returns stiffness, which the negative-stiffness check
            // and the XML output use.
            calculationSettings.SetDetermineStiffness(1);

            Stopwatch stopwatch = new Stopwatch();

            // Twenty rounds, each optimizing one part at a time while the others stay at their
            // current values. The order matters because each part starts from the values the
            // previous part left.
            for (int i = 0; i < 20; i++)
            {
                stopwatch.Start();

                OptimizeRvePart(e_part.height, resFilePath);

                OptimizeRvePart(e_part.length, resFilePath);

                OptimizeRvePart(e_part.fibre, resFilePath);
                // Rescales this diagram's x nodes to the strain range the accepted candidate
                // reached and re-samples y on them, before the next part is optimized.
                UpdateDiagrams(e_part.fibre);

                OptimizeRvePart(e_part.link, resFilePath);
                UpdateDiagrams(e_part.link);

                OptimizeRvePart(e_part.support, resFilePath);
                UpdateDiagrams(e_part.support);

                OptimizeRvePart(e_part.foil, resFilePath);

                stopwatch.Stop();

                Console.WriteLine("Iteration" + calculation.totalIteration + " duration: " + stopwatch.ElapsedMilliseconds);

                stopwatch.Reset();

                // Plotting and the snapshot come before the increment, so the first round writes
                // to IT1.
                PlotIt(resFilePath);

                results.SaveResults();

                // The increment also narrows the SetArrC bounds: from round 3 they are ±30% of the
                // current values, from round 8 ±15%, and from round 11 ±10%.
                calculation.IncreaseTotalIteration();
            }
        }
        catch (Exception e)
        {
            throw new Exception("Something's wrong with RVE parameters identification. Contact BriraDor.", e);
        }
    }

    /// <summary>
    /// Sizes the parameters and bounds for one part, starts FemOpt on pinned buffers and loops
    /// until FemOpt reports completion. Each pass maps the candidate onto the calculation, runs the
    /// native model, scores RMSE against the records and reports it. On acceptance it stores a copy
    /// of the state. FinalResults then restores the stored entry with the highest id in place of
    /// the last evaluated candidate.
    /// </summary>
    private static unsafe void OptimizeRvePart(e_part rvePart, string resFilePath)
    {
        // Counts the native evaluations made in this call.
        int evaluations = 0;

        List<int> acceptedIds = new List<int>();
        List<double> fitnessesX = new List<double>();
        List<double> fitnessesY = new List<double>();

        // Per-evaluation durations in ms for PlotTime: total, native call, optimizer calls, and
        // the remainder.
        List<double> timeTotal = new List<double>();
        List<double> timeRve = new List<double>();
        List<double> timeOpt = new List<double>();
        List<double> timeData = new List<double>();

        Stopwatch stopwatchTotal = new Stopwatch();
        Stopwatch stopwatchRve = new Stopwatch();
        Stopwatch stopwatchOpt = new Stopwatch();

        // Point count of the test records; the response arrays below are sized to match it.
        int count = calculation.requiredSigmaX.Length;

        double[] actualX = new double[count];
        double[] actualY = new double[count];
        double[] optReactionF = new double[3 * count];

        int ind = (int)rvePart;

        // e_part defines 0 to 5, so the else branch is reached only by a cast outside the enum.
        if (ind >= 0 && ind <= 5)
        {
            // Every parameter is continuous. The counts are 2 for height, 1 for length, 1 for
            // foil, and 1 + n / 2 for a diagram of n nodes.
            optimizationSettings.SetParametersNumber(calculationSettings.optimizedFunctionNodesNumber[ind], calculationSettings.optimizedFunctionNodesNumber[ind]);
        }
        else
        {
            throw new Exception("Unknow RVE part type:" + rvePart + ".");
        }

        // Accepted candidates keyed by optimizer id. Each entry holds the part index, up to two
        // scalars, a copy of XMAX, a copy of the diagram y values and the returned iteration
        // count.
        Dictionary<int, (int, double, double, List<double>, List<double>, int)> optValues = new Dictionary<int, (int, double, double, List<double>, List<double>, int)>();

        // Bounds must be written after SetParametersNumber allocated arr_C and before FemOptStart
        // receives them.
        SetArrC(rvePart);

        // The three buffers stay pinned until the loop and FinalResults finish, so their addresses
        // stay fixed during the FemOpt calls.
        fixed (double* arrCPtr = &optimizationSettings.arr_C[0, 0])
        {
            fixed (int* setPtr = &optimizationSettings._set[0])
            {
                fixed (double* parCPtr = &optimizationSettings.par_C[0])
                {
                    // Starts the optimizer for this part with the parameter counts, the bounds,
                    // the algorithm type and the settings block.
                    FemOpt.FemOptStart(optimizationSettings._nPar, 0, null, optimizationSettings._nPar_C, arrCPtr, 0, null, 0, null, optimizationSettings.GetAlgorithmType(), setPtr);

                    PrintConsoleHeader(rvePart);

                    bool finished = false;

                    while (!finished)
                    {
                        if (timeRecord)
                        {
                            stopwatchTotal.Start();
                            stopwatchOpt.Start();
                        }

                        // Writes the next candidate into par_C and returns its id, which later
                        // keys both the result report and the stored entry.
                        int itemId = FemOpt.FemOptGetItem(null, parCPtr, null, null);

                        if (timeRecord)
                        {
                            stopwatchOpt.Stop();
                        }

                        // Copies as many values as this part has optimized parameters, which
                        // equals par_C's length.
                        double* parPtr = parCPtr;

                        List<double> parValues = new List<double>();

                        for (int i = 0; i < calculationSettings.optimizedFunctionNodesNumber[ind]; i++)
                        {
                            parValues.Add(*parPtr);

                            parPtr++;
                        }

                        // Scalar parts are written directly. Diagram parts are turned into a y
                        // curve by SetOptGraphRangeY, leaving the x nodes unchanged.
                        switch (rvePart)
                        {
                            case e_part.height:
                                SetOptimizedParameters(ind, parValues);
                                break;
                            case e_part.length:
                                SetOptimizedParameters(ind, parValues);
                                break;
                            case e_part.fibre:
                                SetOptGraphRangeY(ind, parValues, ref calculation.actualBF);
                                break;
                            case e_part.link:
                                SetOptGraphRangeY(ind, parValues, ref calculation.actualBL);
                                break;
                            case e_part.support:
                                SetOptGraphRangeY(ind, parValues, ref calculation.actualBS);
                                break;
                            case e_part.foil:
                                SetOptimizedParameters(ind, parValues);
                                break;
                        }

                        if (timeRecord)
                        {
                            stopwatchRve.Start();
                        }

                        // Runs the native model on the calculation state, which now holds this
                        // candidate. The call also refreshes XMAX and, with DSTIF 1, the
                        // stiffness.
                        optReactionF = memb_rve_opt(out int iter);

                        if (timeRecord)
                        {
                            stopwatchRve.Stop();
                        }

                        int pos = 0;

                        // Takes x and y from each interleaved triple; shear is not scored.
                        for (int i = 0; i < count; i++)
                        {
                            pos = 3 * i;

                            actualX[i] = optReactionF[pos];
                            actualY[i] = optReactionF[pos + 1];
                        }

                        evaluations++;

                        double fitnessX = 0.0;
                        double fitnessY = 0.0;

                        // Mode 1 scores computed stress against the stress records, and mode 2
                        // computed strain against the strain records. Any other mode leaves the
                        // fitness at 0.0.
                        switch (calculationSettings.loadMode)
                        {
                            case 1:
                                fitnessX = Functions.RMSE(calculation.requiredSigmaX, actualX);
                                fitnessY = Functions.RMSE(calculation.requiredSigmaY, actualY);
                                break;
                            case 2:
                                fitnessX = Functions.RMSE(calculation.requiredEpsilonX, actualX);
                                fitnessY = Functions.RMSE(calculation.requiredEpsilonY, actualY);
                                break;
                        }

                        // Unweighted sum. Example: an RMSE of 2.0 in x and 0.5 in y gives a
                        // fitness of 2.5.
                        double fitness = fitnessX + fitnessY;

                        // Only the first three stiffness slots are checked.
                        bool negativeStiffness = calculation.actualStiffness.Take(3).Any(x => x < 0.0);

                        // Flags an evaluation that reached the iteration value, produced a NaN
                        // fitness, returned negative stiffness or spent more than 3000 ms in the
                        // native call. Its state is dumped as text and XML, and the candidate is
                        // still reported to FemOpt afterwards.
                        if (calculation.iterationRecord[0] == iter || double.IsNaN(fitness) || negativeStiffness || stopwatchRve.ElapsedMilliseconds > 3000)
                        {
                            plotNumber++;

                            // Slot 1 briefly holds this run's count so the dump shows it, then
                            // gets its previous value back. A previous value of 0 is not written
                            // back, because IterationRecord ignores zeros.
                            int maxIteration = calculation.iterationRecord[1];

                            calculation.IterationRecord(0, iter);

                            string plotIter = "R_DATA_" + plotNumber + ".txt";

                            string notConvPath = dataFilePath + "R_NOTCONV\\";

                            // Runs over 5000 ms go to a TIMEOUT subfolder. Runs between 3000 and
                            // 5000 ms and the other flagged cases go to R_NOTCONV itself.
                            if (stopwatchRve.ElapsedMilliseconds > 5000)
                            {
                                notConvPath += "TIMEOUT\\";
                            }

                            PlotData(notConvPath, plotIter);

                            plotIter = "R_DATA_XML_" + plotNumber + ".txt";

                            PlotDataXML(notConvPath, plotIter);

                            calculation.IterationRecord(0, maxIteration);
                        }

                        if (timeRecord)
                        {
                            stopwatchOpt.Start();
                        }

                        // Status 0 is sent for every candidate, flagged ones included, together
                        // with the fitness as computed, even if it is NaN.
                        int itemStatus = 0;

                        int result = FemOpt.FemOptSetItemResult(itemId, itemStatus, fitness);

                        if (timeRecord)
                        {
                            stopwatchOpt.Stop();
                        }

                        // A result of 0 marks the candidate as accepted: its state is stored, its
                        // response kept as the actual one and a console row printed.
                        if (result == 0)
                        {
                            // Keeps at most six entries: once more than five exist, the smallest
                            // id is removed before the new one is added.
                            if (optValues.Count > 5)
                            {
                                int oldestId = optValues.Keys.ToList().Min();

                                optValues.Remove(oldestId);
                            }

                            switch (rvePart)
                            {
                                case e_part.height:
                                    // ToList copies the arrays, so later candidates writing into
                                    // the same calculation arrays leave the stored entry
                                    // unchanged.
                                    optValues.Add(itemId, ((int)rvePart, calculation.actualH1, calculation.actualH2, calculation.maxCalculatedStrain.ToList(), null, iter));
                                    break;
                                case e_part.length:
                                    optValues.Add(itemId, ((int)rvePart, calculation.actualL1, double.NaN, calculation.maxCalculatedStrain.ToList(), null, iter));
                                    break;
                                case e_part.fibre:
                                    optValues.Add(itemId, ((int)rvePart, double.NaN, double.NaN, calculation.maxCalculatedStrain.ToList(), calculation.actualBF.ToList(), iter));
                                    break;
                                case e_part.link:
                                    optValues.Add(itemId, ((int)rvePart, double.NaN, double.NaN, calculation.maxCalculatedStrain.ToList(), calculation.actualBL.ToList(), iter));
                                    break;
                                case e_part.support:
                                    optValues.Add(itemId, ((int)rvePart, double.NaN, double.NaN, calculation.maxCalculatedStrain.ToList(), calculation.actualBS.ToList(), iter));
                                    break;
                                case e_part.foil:
                                    optValues.Add(itemId, ((int)rvePart, calculation.actualT, double.NaN, calculation.maxCalculatedStrain.ToList(), null, iter));
                                    break;
                            }

                            // The stored RMSE and response are those of the latest accepted
                            // candidate and appear in the plot files.
                            calculation.SetRMSE(fitness);

                            switch (calculationSettings.loadMode)
                            {
                                case 1:
                                    calculation.SetActualSigma(actualX, actualY);
                                    break;
                                case 2:
                                    calculation.SetActualEpsilon(actualX, actualY);
                                    break;
                            }

                            // One row per accepted candidate: id, each parameter and the fitness,
                            // using the column widths of PrintConsoleHeader.
                            string consoleLine = itemId.ToString().PadLeft(10);

                            for (int i = 0; i < optimizationSettings.par_C.Length; i++)
                            {
                                consoleLine += " | ";
                                consoleLine += optimizationSettings.par_C[i].ToString().PadLeft(20);
                            }

                            consoleLine += " | " + fitness.ToString().PadLeft(20);

                            Console.WriteLine(consoleLine);

                            fitnessesX.Add(fitnessX);
                            fitnessesY.Add(fitnessY);
                            acceptedIds.Add(itemId);
                        }

                        if (timeRecord)
                        {
                            stopwatchOpt.Start();
                        }

                        // FemOpt decides completion; apart from exceptions the loop has no other
                        // exit.
                        finished = FemOpt.FemOptAllFinishedWithChecks();

                        if (timeRecord)
                        {
                            stopwatchOpt.Stop();
                        }

                        // Total minus native time minus optimizer time gives the bookkeeping time.
                        // Example: total 120 ms, native 100 ms and optimizer 5 ms give 15 ms. last
                        // is the index of the entries being added.
                        if (timeRecord)
                        {
                            int last = timeTotal.Count;

                            stopwatchTotal.Stop();
                            timeTotal.Add(stopwatchTotal.ElapsedMilliseconds);
                            stopwatchTotal.Reset();

                            timeRve.Add(stopwatchRve.ElapsedMilliseconds);
                            stopwatchRve.Reset();

                            timeOpt.Add(stopwatchOpt.ElapsedMilliseconds);
                            stopwatchOpt.Reset();

                            timeData.Add(timeTotal[last] - timeRve[last] - timeOpt[last]);
                        }
                    }

                    if (timeRecord)
                    {
                        // Written under the current round and part; see PlotTime for the folder
                        // layout.
                        PlotTime(resFilePath, (int)rvePart, timeTotal.ToArray(), timeRve.ToArray(), timeOpt.ToArray(), timeData.ToArray());
                    }

                    // Needs at least one accepted candidate; with an empty dictionary, Keys.Max()
                    // throws InvalidOperationException.
                    FinalResults(rvePart, optValues);
                }
            }
        }
    }

    /// <summary>
    /// Writes the current state of a round. Example: resFilePath "_REV" in round 1 gives the folder
    /// R_REV\IT1\ under dataFilePath. The response files follow the load mode, while the data file,
    /// the XML file and the six diagram files are written every time.
    /// </summary>
    private static void PlotIt(string resFilePath)
    {
        string iterationPath = dataFilePath + "R" + resFilePath + "\\IT" + calculation.totalIteration + "\\";

        string[] resultFiles = { "R_SIGMA_X.txt", "R_SIGMA_Y.txt", "R_DATA.txt", "R_DATA_XML.txt", "R_EPSILON_X.txt", "R_EPSILON_Y.txt" };

        string[] diagramFiles = { "R1_AF.txt", "R1_BF.txt", "R2_AL.txt", "R2_BL.txt", "R3_AS.txt", "R3_BS.txt" };

        switch (calculationSettings.loadMode)
        {
            case 1:
                PlotRValues(iterationPath, resultFiles[0], calculation.actualSigmaX);
                PlotRValues(iterationPath, resultFiles[1], calculation.actualSigmaY);
                break;
            case 2:
                PlotRValues(iterationPath, resultFiles[4], calculation.actualEpsilonX);
                PlotRValues(iterationPath, resultFiles[5], calculation.actualEpsilonY);
                break;
        }

        PlotData(iterationPath, resultFiles[2]);

        PlotDataXML(iterationPath, resultFiles[3]);

        PlotRValues(iterationPath, diagramFiles[0], calculation.actualAF);
        PlotRValues(iterationPath, diagramFiles[1], calculation.actualBF);
        PlotRValues(iterationPath, diagramFiles[2], calculation.actualAL);
        PlotRValues(iterationPath, diagramFiles[3], calculation.actualBL);
        PlotRValues(iterationPath, diagramFiles[4], calculation.actualAS);
        PlotRValues(iterationPath, diagramFiles[5], calculation.actualBS);
    }

    /// <summary>
    /// Restores a saved model from R_DATA.txt in the fixed temp folder. Settings, geometry, node
    /// counts, nonlinearity flags and foil values go into the static state, then the library is
    /// loaded and the optimizer settings are fixed. SaveData finally copies the diagram and
    /// response lists into the sized arrays. A missing key throws KeyNotFoundException.
    /// </summary>
    private static void ReadItSaveIt()
    {
        string folderPath = "c:\\temp\\R\\";

        string dataFile = "R_DATA.txt";

        string[] valueFiles = { "R1_AF.txt", "R1_BF.txt", "R2_AL.txt", "R2_BL.txt", "R3_AS.txt", "R3_BS.txt", "R_SIGMA_X.txt", "R_SIGMA_Y.txt", "R_EPSILON_X.txt", "R_EPSILON_Y.txt", "R_SIGMA_XY.txt", "R_EPSILON_XY.txt" };

        Dictionary<string, double> parameters = new Dictionary<string, double>();

        Dictionary<string, List<double>> values = new Dictionary<string, List<double>>();

        // H=a,b and L=a,b lines come back as H1/H2 and L1/L2, single numbers under their own key,
        // and longer lists in values.
        ReadData(folderPath, dataFile, parameters, values);

        calculationSettings.SetRveNumber((int)parameters["RVE"]);
        calculationSettings.SetCompression((int)parameters["COMP"]);
        calculationSettings.SetLoadMode((int)parameters["MOD_ZAT"]);
        calculationSettings.SetEpsPlane((int)parameters["EPS_PLANE"]);
        // Precision is set to 1.0 regardless of any PREC stored in the file.
        calculationSettings.SetPrecission(1.0);

        calculation.SetHeight(parameters["H1"], parameters["H2"]);
        // L2 is recomputed from rveArea instead of being read.
        calculation.SetLength(parameters["L1"]);

        int[] nodesNumbers = { (int)parameters["NFNF"], (int)parameters["NFNL"], (int)parameters["NFNS"] };
        int[] nonlinearityTypes = { (int)parameters["TNF"], (int)parameters["TNL"], (int)parameters["TNS"] };

        calculationSettings.SetFunctionNodesNumber(nodesNumbers, height: 2, lenght: 1, foil: 1);
        calculationSettings.SetOptimizedFunctionNodesNumber(nodesNumbers);
        calculationSettings.SetNonlinearityType(nonlinearityTypes, height: 0, lenght: 0, foil: 0);
        calculation.ResetTotalIteration();
        calculation.IterationRecord(max: 200, actual: 0);
        // The diagrams are sized after the node counts are set and before SaveData copies into
        // them.
        calculation.InitializeDiagrams();
        results.InitializeDiagrams();
        calculation.SetFoil(parameters["T"], parameters["NY"], parameters["E"]);

        LoadFunctions(Path.GetDirectoryName(Directory.GetCurrentDirectory()));

        optimizationSettings.SetAlgorithmType(2);

        optimizationSettings.SetSettings(solutionsNumber: 1, calculationNumber: 200, populationSize: 100, seedPersistence: -1);

        // Each extra file that exists and parses adds a list under its file name.
        for (int i = 0; i < valueFiles.Length; i++)
        {
            List<double> data = new List<double>();

            ReadFile(folderPath, valueFiles[i], data);

            if (data.Count != 0)
            {
                values.Add(valueFiles[i], data);
            }
        }

        // Only keys that match SaveData's cases are applied.
        SaveData(values);
    }

    /// <summary>
    /// Applies the lists read from R_DATA.txt. Diagram lists overwrite the start of the matching
    /// arrays, which must be at least as long. The stored response is chosen by load mode (strain
    /// under mode 1, stress under mode 2) and used only when both x and y lists exist. Using it
    /// resizes all stress and strain arrays to its count.
    /// </summary>
    private static void SaveData(Dictionary<string, List<double>> values)
    {
        List<double> sigX = new List<double>();
        List<double> sigY = new List<double>();
        List<double> sigXY = new List<double>();
        List<double> epsX = new List<double>();
        List<double> epsY = new List<double>();
        List<double> epsXY = new List<double>();

        // Keys not among the cases, such as XMAX or the file-name keys, are ignored.
        foreach (var pair in values)
        {
            switch (pair.Key)
            {
                case "AF":
                    Array.Copy(pair.Value.ToArray(), calculation.actualAF, pair.Value.Count());
                    break;
                case "BF":
                    Array.Copy(pair.Value.ToArray(), calculation.actualBF, pair.Value.Count());
                    break;
                case "AL":
                    Array.Copy(pair.Value.ToArray(), calculation.actualAL, pair.Value.Count());
                    break;
                case "BL":
                    Array.Copy(pair.Value.ToArray(), calculation.actualBL, pair.Value.Count());
                    break;
                case "AS":
                    Array.Copy(pair.Value.ToArray(), calculation.actualAS, pair.Value.Count());
                    break;
                case "BS":
                    Array.Copy(pair.Value.ToArray(), calculation.actualBS, pair.Value.Count());
                    break;
                case "SIGX":
                    sigX.AddRange(pair.Value);
                    break;
                case "SIGY":
                    sigY.AddRange(pair.Value);
                    break;
                case "SIGXY":
                    sigXY.AddRange(pair.Value);
                    break;
                case "EPSX":
                    epsX.AddRange(pair.Value);
                    break;
                case "EPSY":
                    epsY.AddRange(pair.Value);
                    break;
                case "EPSXY":
                    epsXY.AddRange(pair.Value);
                    break;
            }
        }

        switch (calculationSettings.loadMode)
        {
            case 1:
                if (epsX.Count > 0 && epsY.Count > 0)
                {
                    calculation.InitializeStressStrain(epsX.Count);

                    // Without a shear list, the shear response keeps the zeros from the
                    // reallocation.
                    if (epsXY.Count == 0)
                    {
                        calculation.SetActualEpsilon(epsX.ToArray(), epsY.ToArray());
                    }
                    else
                    {
                        calculation.SetActualEpsilon(epsX.ToArray(), epsY.ToArray(), epsXY.ToArray());
                    }
                }
                break;
            case 2:
                if (sigX.Count > 0 && sigY.Count > 0)
                {
                    calculation.InitializeStressStrain(sigX.Count);

                    if (sigXY.Count == 0)
                    {
                        calculation.SetActualSigma(sigX.ToArray(), sigY.ToArray());
                    }
                    else
                    {
                        calculation.SetActualSigma(sigX.ToArray(), sigY.ToArray(), sigXY.ToArray());
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Example: part 2 (fibre) in round 3 writes to R plus resFilePath, then \IT3\TYPE_2\, under
    /// dataFilePath.
    /// </summary>
    private static void PlotTime(string resFilePath, int rvePart, double[] tot, double[] RVE, double[] OPT, double[] data)
    {
        string timeFilePath = dataFilePath + "R" + resFilePath + "\\IT" + calculation.totalIteration + "\\TYPE_" + rvePart + "\\";

        string[] timeFiles = { "R_STOPTOT.txt", "R_STOPRVE.txt", "R_STOPOPT.txt", "R_STOPDATA.txt" };

        PlotRValues(timeFilePath, timeFiles[0], tot);
        PlotRValues(timeFilePath, timeFiles[1], RVE);
        PlotRValues(timeFilePath, timeFiles[2], OPT);
        PlotRValues(timeFilePath, timeFiles[3], data);
    }

    /// <summary>
    /// Builds each native input from the static settings and calculation, pins the arrays, calls
    /// MEMB_RVE_OPT and returns a copy of the response vector. Mode 1 passes the required strain
    /// with a zero stress vector and returns the stress written back; mode 2 swaps the roles. ITER
    /// goes in as slot 0 of the iteration record and comes back through the out parameter.
    /// </summary>
    private static unsafe double[] memb_rve_opt(out int ITER)
    {
        int ind = 0;

        // Both interleaved vectors are expected to be 3 * count long; the stress length is used
        // for both copies.
        int length = calculation.requiredStress.Length;

        double[] response = new double[length];
        double[] stress = new double[length];
        double[] strain = new double[length];

        switch (calculationSettings.loadMode)
        {
            case 1:
                Array.Copy(calculation.requiredStrain, strain, length);
                break;
            case 2:
                Array.Copy(calculation.requiredStress, stress, length);
                break;
        }

        int microstructure = calculationSettings.rveNumber;
        int compression = calculationSettings.compression;

        // Two-slot arrays pairing L1 with L2 and H1 with H2.
        double[] L = { calculation.actualL1, calculation.actualL2 };
        double[] H = { calculation.actualH1, calculation.actualH2 };

        ind = (int)e_part.fibre;
        int TNF = calculationSettings.nonlinearityType[ind];
        int NFNF = calculationSettings.functionNodesNumber[ind];

        ind = (int)e_part.link;
        int TNL = calculationSettings.nonlinearityType[ind];
        int NFNL = calculationSettings.functionNodesNumber[ind];

        ind = (int)e_part.support;
        int TNS = calculationSettings.nonlinearityType[ind];
        int NFNS = calculationSettings.functionNodesNumber[ind];

        double E = calculation.actualE;
        double NY = calculation.actualNy;
        double T = calculation.actualT;

        // Number of points; for example, 69 slots give 23.
        int NBTR = length / 3;
        int DSTIF = calculationSettings.determineStiffness;
        int MOD_ZAT = calculationSettings.loadMode;
        int EPS_PLANE = calculationSettings.epsPlane;
        double PREC = calculationSettings.precission;

        // Output buffers for the stiffness and the three maximal strains.
        double[] stiffness = new double[6];

        ITER = calculation.iterationRecord[0];

        double[] XMAX = new double[3];

        // Requires LoadFunctions to have resolved the export; a new delegate is created on each
        // call.
        f_memb_rve_opt membRveOpt = Marshal.GetDelegateForFunctionPointer<f_memb_rve_opt>(importedFunction.fMembRveOptPtr);

        // Pinning &arr[0] requires each array to be non-empty, so a run needs at least one point
        // and sized diagrams. The pointers are valid only inside this block.
        fixed (double* pL = &L[0])
        fixed (double* pH = &H[0])
        fixed (double* pStrain = &strain[0])
        fixed (double* pAF = &calculation.actualAF[0])
        fixed (double* pBF = &calculation.actualBF[0])
        fixed (double* pAL = &calculation.actualAL[0])
        fixed (double* pBL = &calculation.actualBL[0])
        fixed (double* pAS = &calculation.actualAS[0])
        fixed (double* pBS = &calculation.actualBS[0])
        fixed (double* pStress = &stress[0])
        fixed (double* pStiffness = &stiffness[0])
        fixed (double* pXMAX = &XMAX[0])
        {
            membRveOpt(ref microstructure,
                       ref compression,
                       (nint)pL,
                       (nint)pH,
                       ref TNF,
                       ref NFNF,
                       (nint)pAF,
                       (nint)pBF,
                       ref TNL,
                       ref NFNL,
                       (nint)pAL,
                       (nint)pBL,
                       ref TNS,
                       ref NFNS,
                       (nint)pAS,
                       (nint)pBS,
                       ref E,
                       ref NY,
                       ref T,
                       ref MOD_ZAT,
                       ref EPS_PLANE,
                       ref DSTIF,
                       ref PREC,
                       ref ITER,
                       ref NBTR,
                       (nint)pStrain,
                       (nint)pStress,
                       (nint)pStiffness,
                       (nint)pXMAX);
        }

        // The native routine writes the response into the buffer that was not used as input.
        switch (calculationSettings.loadMode)
        {
            case 1:
                Array.Copy(stress, response, length);
                break;
            case 2:
                Array.Copy(strain, response, length);
                break;
        }

        // XMAX is stored on every call, including flagged runs.
        calculation.SetMaxCalculatedStrain(XMAX);

        // With DSTIF other than 1, the previous stiffness stays in place.
        if (calculationSettings.determineStiffness == 1)
        {
            calculation.SetStiffness(stiffness);
        }

        return response;
    }

    /// <summary>
    /// Thins the stress X and stress Y curves separately against time, then merges the kept points,
    /// removes duplicates and sorts by time. A point kept by either curve survives.
    /// </summary>
    public static void SimplifyBiaxialTestData(List<DataPoint> originalData, int minPointsOnSection, double epsilonRDP, out List<DataPoint> ven)
    {
        int minPoints = minPointsOnSection;

        // Simplify stress
        List<DataPoint> pl = SimplifyStress(originalData.Select(p => new Tuple<double, double>(p.Time, p.StressX)).ToList(), ref originalData, minPoints, epsilonRDP);
        // Both calls receive the same originalData list by ref.
        List<DataPoint> pe = SimplifyStress(originalData.Select(p => new Tuple<double, double>(p.Time, p.StressY)).ToList(), ref originalData, minPoints, epsilonRDP);

        ven = pl.Select(p => p).Union(pe.Select(p => p)).Distinct().OrderBy(x => x.Time).ToList();
    }

    /// <summary>
    /// Simplifies one curve with Ramer–Douglas–Peucker and splits it into segments with
    /// DiagramAnalyzer. Each segment's span of original points is then resampled to a density near
    /// minPoints. Segment end points must be elements of originalData, because their positions come
    /// from IndexOf.
    /// </summary>
    public static List<DataPoint> SimplifyStress(List<Tuple<double, double>> points, ref List<DataPoint> originalData, int minPoints, double epsilonRDP)
    {
        List<DataPoint> resultList = new List<DataPoint>();

        List<Tuple<double, double>> simplifiedPoints = DiagramAnalyzer.RamerDouglasPeuckerAlgorithm(points, epsilonRDP);

        List<Segment> segments = DiagramAnalyzer.DetectSegments(simplifiedPoints, ref originalData, minPoints, epsilonRDP);

        foreach (Segment segment in segments)
        {
            int n = originalData.IndexOf(segment.Points.First());

            int m = originalData.IndexOf(segment.Points.Last());

            // All original points between the segment's first and last point, both included.
            List<DataPoint> pk = originalData.GetRange(n, m - n + 1);

            // Long spans (over 2 * minPoints) are halved repeatedly until the count is at most 1.5
            // * minPoints. Each pass removes odd indices from the end backwards and keeps both end
            // points. Example with minPoints 10: 25 points lose indices 23, 21, ..., 1, leaving
            // 13.
            if (pk.Count > 2 * minPoints)
            {
                while (pk.Count > 1.5 * minPoints)
                {
                    for (int i = pk.Count - 2; i > 0; i--)
                    {
                        if (i % 2 == 1)
                        {
                            pk.RemoveAt(i);
                        }
                    }
                }

                // Except skips points already collected, such as the end point shared by
                // neighbouring segments.
                resultList.AddRange(pk.Except(resultList).ToList());
            }
            else if (pk.Count < minPoints)
            {
                // Short spans (below minPoints) are densified by inserting a midpoint between each
                // neighbouring pair per pass, so n points become 2n - 1. Example with minPoints
                // 10: 4 points become 7, then 13.
                List<DataPoint> kraftsAdd = new List<DataPoint>();
                while (pk.Count < minPoints)
                {
                    for (int i = 0; i < pk.Count - 1; i++)
                    {
                        DataPoint p1 = pk[i];

                        DataPoint p2 = pk[i + 1];

                        DataPoint newPoint = DataPoint.InterpolatePoint(p1, p2);

                        kraftsAdd.Add(newPoint);
                    }

                    pk.AddRange(kraftsAdd);

                    // Sorting by time places each inserted midpoint between its two neighbours.
                    pk = pk.OrderBy(x => x.Time).ToList();

                    kraftsAdd.Clear();
                }

                resultList.AddRange(pk.Except(resultList).ToList());
            }
            else
            {
                resultList.AddRange(pk.Except(resultList).ToList());
            }
        }

        return resultList;
    }

    /// <summary>
    /// Builds DataPoints from the five parallel arrays, zeroes the originals, thins them with
    /// SimplifyBiaxialTestData and returns new arrays through the ref parameters. The thinned
    /// records are also written as M_*.txt files under dataFilePath plus R\. All five inputs must
    /// be at least as long as time.
    /// </summary>
    public static void ModifyInputDiagrams(int minPoints, double epsilonRDP, ref double[] time, ref double[] stressX, ref double[] strainX, ref double[] stressY, ref double[] strainY, out int newSize)
    {
        // DATA POINTS STRUCTURE DEFINITION
        List<DataPoint> totalDataPoints = new List<DataPoint>();

        for (int i = 0; i < time.Length; i++)
        {
            totalDataPoints.Add(new DataPoint(time[i], stressX[i], stressY[i], strainX[i], strainY[i]));
        }

        int biaxDiagSize = time.Length;

        // These clears zero the caller's original arrays, which the ref parameters replace with
        // the new ones below.
        Array.Clear(time, 0, biaxDiagSize);
        Array.Clear(stressX, 0, biaxDiagSize);
        Array.Clear(strainX, 0, biaxDiagSize);
        Array.Clear(stressY, 0, biaxDiagSize);
        Array.Clear(strainY, 0, biaxDiagSize);


        SimplifyBiaxialTestData(totalDataPoints, minPoints, epsilonRDP, out List<DataPoint> totalDataPointsNew);

        newSize = totalDataPointsNew.Count;

        double[] newTime = new double[newSize];
        double[] newStressX = new double[newSize];
        double[] newStressY = new double[newSize];
        double[] newStrainX = new double[newSize];
        double[] newStrainY = new double[newSize];

        int counter = 0;
        foreach (DataPoint point in totalDataPointsNew)
        {
            newTime[counter] = point.Time;
            newStressX[counter] = point.StressX;
            newStressY[counter] = point.StressY;
            newStrainX[counter] = point.StrainX;
            newStrainY[counter] = point.StrainY;
            counter++;
        }

        time = newTime;
        stressX = newStressX;
        strainX = newStrainX;
        stressY = newStressY;
        strainY = newStrainY;

        string biaxialFilePath = dataFilePath + "R\\";

        string[] arrays = { "M_TIME.txt", "M_SIGMA_X.txt", "M_SIGMA_Y.txt", "M_EPSILON_X.txt", "M_EPSILON_Y.txt" };

        PlotRValues(biaxialFilePath, arrays[0], time);
        PlotRValues(biaxialFilePath, arrays[1], stressX);
        PlotRValues(biaxialFilePath, arrays[2], stressY);
        PlotRValues(biaxialFilePath, arrays[3], strainX);
        PlotRValues(biaxialFilePath, arrays[4], strainY);
    }

    /// <summary>
    /// Loads the native library once per process. It tries programFolder\NEXX\ first and the bare
    /// file name second, then resolves MEMB_RVE_OPT. On failure it frees the handle and rethrows
    /// with the original as inner exception. loaded is set only after success.
    /// </summary>
    public static bool LoadFunctions(string programFolder)
    {
        if (importedFunction.loaded)
        {
            return true;
        }

        bool loaded = false;

        List<nint> ptrList = new List<nint>();

        try
        {
            // The folder gets \NEXX\ appended before being combined with the library file name.
            string path = Path.Combine(programFolder + "\\NEXX\\", importedFunction.dll);

            // předpokládá se 64bit
            nint fplPtr = SolverM.NativeMethods.LoadLibrary(path);

            if (fplPtr == IntPtr.Zero)
            {
                fplPtr = SolverM.NativeMethods.LoadLibrary(importedFunction.dll);
            }

            // Recorded before the check; the cleanup frees only nonzero entries.
            ptrList.Add(fplPtr);

            if (fplPtr == IntPtr.Zero)
            {
                throw new Exception("Unable to load dll " + path + ".");
            }

            // Stores the handle first, because the parameterless overload reads
            // importedFunction.fplPtr.
            SetFunctions(fplPtr, ptrList);

            if (!LoadFunctions())
            {
                throw new Exception("Unable to load functions from dll " + path + ".");
            }

            loaded = true;
        }
        catch (Exception ex)
        {

            for (int i = 0; i < ptrList.Count; i++)
            {
                if (ptrList[i] != IntPtr.Zero)
                {
                    SolverM.NativeMethods.FreeLibrary(ptrList[i]);
                    ptrList[i] = IntPtr.Zero;
                }
            }

            throw new Exception("", ex);
        }

        importedFunction.loaded = loaded;

        return loaded;
    }

    private static void SetFunctions(nint fplPtr, List<nint> ptrList)
    {
        importedFunction.fplPtr = fplPtr;
        importedFunction.ptrList = ptrList;
    }

    /// <summary>
    /// Resolves the MEMB_RVE_OPT export from the stored handle. It either returns true or throws.
    /// </summary>
    private static bool LoadFunctions()
    {
        bool loaded = false;

        if (importedFunction.fplPtr == IntPtr.Zero)
        {
            throw new Exception(importedFunction.dll + "is not loaded.");
        }
        else
        {
            IntPtr mro = SolverM.NativeMethods.GetProcAddress(importedFunction.fplPtr, "MEMB_RVE_OPT");

            importedFunction.fMembRveOptPtr = mro;

            if (importedFunction.fMembRveOptPtr == IntPtr.Zero)
            {
                throw new Exception("Unable to load function MEMB_RVE_OPT from " + importedFunction.dll);
            }

            loaded = true;
        }

        return loaded;
    }

    /// <summary>
    /// Writes the FemOpt bounds for one part. Rounds 1 and 2 use fixed wide ranges. Later rounds
    /// search around the current value with a half-width of 30%, narrowing to 15% after round 7 and
    /// 10% after round 10. Example: H1 = 0.02 in round 9 gives [0.017, 0.023].
    /// </summary>
    private static void SetArrC(e_part rvePart)
    {
        // A totalIteration below 3 means round 1 or 2.
        bool iterFirst = calculation.totalIteration < 3;

        double negVal = 30.0 / 100.0;

        if (calculation.totalIteration > 7)
        {
            negVal = 15.0 / 100.0;
        }

        if (calculation.totalIteration > 10)
        {
            negVal = 10.0 / 100.0;
        }

        double lowVal = 1.0 - negVal;

        double posVal = 1.0 + negVal;

        double min = 0.0;
        double max = 0.0;

        double supMin = 0.0;
        double supMax = 0.0;

        // fibril transverse force'ish parameters dealed by optimization
        double fibMin;
        double fibMax;

        double linMin;
        double linMax;

        List<double> valsReset = new List<double>();

        switch (rvePart)
        {
            // Row 0 bounds H1 and row 1 bounds H2, in the order SetOptimizedParameters reads them.
            case e_part.height:
                {
                    if (iterFirst)
                    {
                        min = 0.0001;
                        max = 0.25;

                        supMin = 0.0001;
                        supMax = 0.25;
                    }
                    else
                    {
                        min = calculation.actualH1 * lowVal;
                        max = calculation.actualH1 * posVal;

                        supMin = calculation.actualH2 * lowVal;
                        supMax = calculation.actualH2 * posVal;
                    }

                    optimizationSettings.arr_C[0, 0] = min;
                    optimizationSettings.arr_C[0, 1] = max;
                    optimizationSettings.arr_C[0, 2] = 0.0;

                    optimizationSettings.arr_C[1, 0] = supMin;
                    optimizationSettings.arr_C[1, 1] = supMax;
                    optimizationSettings.arr_C[1, 2] = 0.0;
                }
                break;
            case e_part.length:
                {
                    if (iterFirst)
                    {
                        // Since L2 = 1 / L1, this range also keeps L2 between 0.5 and 2.0.
                        min = 0.5;
                        max = 2.0;
                    }
                    else
                    {
                        min = calculation.actualL1 * lowVal;
                        max = calculation.actualL1 * posVal;
                    }

                    optimizationSettings.arr_C[0, 0] = min;
                    optimizationSettings.arr_C[0, 1] = max;
                    optimizationSettings.arr_C[0, 2] = 0.0;
                }
                break;
            case e_part.fibre:
            case e_part.link:
            case e_part.support:
                {
                    // The last parameter of a diagram part is its peak value; the others are shape
                    // weights.
                    int lastInd = optimizationSettings.par_C.Length - 1;

                    int secantLength = calculation.diagReferences[rvePart].Item2.Length;

                    fibMin = rvePart switch
                    {
                        e_part.fibre => 0,
                        e_part.link => 0,
                        e_part.support => 0,
                        _ => throw new InvalidOperationException("Unsupported type")
                    };

                    // Shape weights range over [0, 1]. SetOptGraphRangeY uses only their ratios,
                    // so scaling all weights together leaves the curve unchanged.
                    fibMax = 1.0;

                    for (int i = lastInd - 1; i > -1; i--)
                    {
                        optimizationSettings.arr_C[i, 0] = fibMin;
                        optimizationSettings.arr_C[i, 1] = fibMax;
                        optimizationSettings.arr_C[i, 2] = 0.0;
                    }

                    // In early rounds the peak ranges from zero to the larger record peak. Later
                    // rounds use ±negVal around the current diagram maximum. Example: a current
                    // peak of 50 in round 5 gives [35, 65].
                    if (iterFirst)
                    {
                        double maxSigma = calculation.maximalSigma;

                        linMin = 0.0;

                        linMax = maxSigma;
                    }
                    else
                    {
                        double maxSigma = rvePart switch
                        {
                            e_part.fibre => calculation.actualBF.Max(),
                            e_part.link => calculation.actualBL.Max(),
                            e_part.support => calculation.actualBS.Max(),
                            _ => throw new InvalidOperationException("Unsupported type")
                        };

                        // OPTIMIZATION FROM LAST ACTUAL VALUES
                        linMin = maxSigma * lowVal;

                        linMax = maxSigma * posVal;
                    }

                    optimizationSettings.arr_C[lastInd, 0] = linMin;
                    optimizationSettings.arr_C[lastInd, 1] = linMax;
                    optimizationSettings.arr_C[lastInd, 2] = 0.0;
                }
                break;
            case e_part.foil:
                {
                    if (iterFirst)
                    {
                        min = 0.0;
                        max = 1.0;
                    }
                    else
                    {
                        // Thickness is searched in normalized log space between 1e-7 and 1e-3.
                        // Example: T = 1e-5 normalizes to 0.5, so round 5 gives [0.35, 0.65],
                        // which DenormalizeLog maps to T between 10^-5.6 and 10^-4.4.
                        var norm = NormalizeLog(calculation.actualT, 1e-7, 1e-3);

                        min = norm * lowVal;
                        max = norm * posVal;
                    }

                    optimizationSettings.arr_C[0, 0] = min;
                    optimizationSettings.arr_C[0, 1] = max;
                    optimizationSettings.arr_C[0, 2] = 0.0;
                }
                break;
        }
    }

    /// <summary>
    /// Maps realValue to its position between min and max on a log10 scale: min gives 0, max gives
    /// 1, and 1e-5 between 1e-7 and 1e-3 gives 0.5. A non-positive value gives NaN or negative
    /// infinity from Math.Log10.
    /// </summary>
    private static double NormalizeLog(double realValue, double min, double max)
    {
        double logMin = Math.Log10(min);
        double logMax = Math.Log10(max);
        double logValue = Math.Log10(realValue);
        return (logValue - logMin) / (logMax - logMin);
    }

    /// <summary>
    /// Rebuilds the fibre, link and support diagrams in place. The x nodes are spread evenly over
    /// ±maximalStrain, and y comes from a preset shape scaled to maximalSigma. It then sets T =
    /// 1e-6 and L1 = L2 = 1. Needs SetMaximal first and diagram arrays sized by InitializeDiagrams.
    /// </summary>
    private static void SetInitializationValues()
    {
        Dictionary<int, (double, double)> maxima = new Dictionary<int, (double, double)>
        {
            { (int)e_part.fibre, (calculation.maximalStrain, calculation.maximalSigma) },
            { (int)e_part.link, (calculation.maximalStrain, calculation.maximalSigma) },
            { (int)e_part.support, (calculation.maximalStrain, calculation.maximalSigma) }
        };

        // References to the calculation's own arrays, A then B for each part, so clearing and
        // filling them changes the calculation directly.
        double[][] initArrays = { calculation.actualAF,
                                  calculation.actualBF,
                                  calculation.actualAL,
                                  calculation.actualBL,
                                  calculation.actualAS,
                                  calculation.actualBS };

        List<double> cuttenValues = new List<double>();

        int propIndex = 0;
        int prop = 0;

        int indexing = 0;

        for (int i = (int)e_part.fibre; i <= (int)e_part.support; i++)
        {
            prop = i;

            // The middle node keeps the zero written here, because the later writers skip it.
            Array.Clear(initArrays[indexing], 0, calculationSettings.functionNodesNumber[prop]);
            Array.Clear(initArrays[indexing + 1], 0, calculationSettings.functionNodesNumber[prop]);

            SetGraphDomainX(maxima[prop].Item1, calculationSettings.functionNodesNumber[prop], ref initArrays[indexing]);

            // Number of y values on one side of the middle node.
            propIndex = calculationSettings.optimizedFunctionNodesNumber[prop] - 1;

            SetRangeYParameters(prop, propIndex, maxima[prop].Item2, ref cuttenValues);

            SetGraphRangeY(prop, cuttenValues, ref initArrays[indexing + 1]);

            indexing += 2;
        }

        calculation.SetFoil(1e-6, 0.0, 0.0);

        calculation.SetLength(1.0);
    }

    /// <summary>
    /// Spreads NN nodes evenly from -max_v to max_v, with 0 at index NN / 2. Example: max_v 0.05
    /// and NN 5 give [-0.05, -0.025, 0, 0.025, 0.05].
    /// </summary>
    private static void SetGraphDomainX(double max_v, int NN, ref double[] act_A)
    {
        double min_x = 0.0;
        double max_x = 0.0;

        int middle = NN / 2;

        act_A[middle] = 0.0;
        act_A[0] = -1 * max_v;
        act_A[NN - 1] = max_v;

        double step = max_v / middle;

        min_x = step;

        max_x = step;

        int index = 1;

        for (int i = middle + 1; i < NN - 1; i++)
        {
            act_A[i] = max_x;

            act_A[middle - index] = -1 * max_x;

            max_x += step;

            index++;
        }
    }

    /// <summary>
    /// Mirrors the values about the middle node, then turns them into cumulative products from the
    /// outside in, so each inner node equals its ratio times the node beyond it. Example with 7
    /// nodes and values [r2, r3, peak]: the positive side becomes [r2*r3*peak, r3*peak, peak], and
    /// the negative side mirrors it.
    /// </summary>
    private static void SetGraphRangeY(int order, List<double> opt_func_values, ref double[] act_B)
    {
        int propIndex = calculationSettings.optimizedFunctionNodesNumber[order] - 1;

        for (int i = 0; i < propIndex; i++)
        {
            double value = Math.Abs(opt_func_values.ElementAt(i));

            act_B[propIndex + i + 1] = value;

            act_B[propIndex - i - 1] = -1 * value;
        }

        int curentIndex = propIndex;

        // Works inward from the second outermost pair. The negative side takes the absolute
        // product and negates it, so its signs stay negative.
        for (int i = 1; i < propIndex; i++)
        {
            curentIndex--;

            act_B[propIndex + curentIndex] *= act_B[propIndex + curentIndex + 1];

            act_B[propIndex - curentIndex] = -1.0 * Math.Abs(act_B[propIndex - curentIndex - 1] * act_B[propIndex - curentIndex]);
        }
    }

    /// <summary>
    /// Turns optimizer parameters into the positive half of a diagram; the last value is the peak
    /// and the others are shape weights. Fibre and support (2, 4) use suffix sums of the weights,
    /// so the curve rises fast and then flattens. Link (3) uses prefix sums, so it rises slowly and
    /// then steeply. The increments are accumulated, scaled so the outermost node equals the peak,
    /// and mirrored.
    /// </summary>
    private static void SetOptGraphRangeY(int order, List<double> values, ref double[] act_B)
    {
        List<double> difference = new List<double>();

        List<double> percentual = new List<double>();

        List<double> wider = new List<double>();

        int num = values.Count - 1;

        double max = values.Last();


        double dif = 0.0;

        double x, y;

        int propIndex;

        switch (order)
        {
            case 2:
            case 4:
                // Example with weights [1, 1, 1] and peak 50: the ratios are 1, 2/3 and 1/3, their
                // running sums 1, 5/3 and 2, and the nodes 25, 41.7 and 50.
                for (int i = 0; i < num; i++)
                {
                    x = values.GetRange(i, num - i).Sum();

                    y = values.GetRange(0, num).Sum();

                    difference.Add(x / y);
                }
                break;
            case 3:
                // Example with the same input: the ratios are 1/3, 2/3 and 1, their running sums
                // 1/3, 1 and 2, and the nodes 8.3, 25 and 50.
                for (int i = 0; i < num; i++)
                {
                    x = values.GetRange(0, i + 1).Sum();

                    y = values.GetRange(0, num).Sum();

                    difference.Add(x / y);
                }
                break;
        }

        dif = 0.0;

        double sum = 0.0;

        for (int i = 0; i < num; i++)
        {
            dif += difference[i];

            percentual.Add(dif);
        }

        // Dividing by the last running sum makes the outermost node equal the peak. All-zero
        // weights give 0/0 and NaN nodes.
        for (int i = 0; i < num; i++)
        {
            sum = (percentual[i] / percentual[num - 1]) * max;

            wider.Add(sum);
        }

        {
            // Writes outward from the middle node, which stays untouched.
            propIndex = calculationSettings.optimizedFunctionNodesNumber[order] - 1;

            for (int i = 0; i < propIndex; i++)
            {
                act_B[propIndex + i + 1] = wider[i];

                act_B[propIndex - i - 1] = -1 * wider[i];
            }
        }
    }

    /// <summary>
    /// Applies scalar candidates: part 0 sets H1 and H2, part 1 sets L1 (and so L2), part 5 sets T
    /// from its normalized log value. Example: 0.5 gives T = 1e-5.
    /// </summary>
    private static void SetOptimizedParameters(int order, List<double> opt_func_values)
    {
        switch (order)
        {
            case 0:
                calculation.SetHeight(opt_func_values.ElementAt(0),
                                      opt_func_values.ElementAt(1));
                break;
            case 1:
                calculation.SetLength(opt_func_values.ElementAt(0));
                break;
            case 5:
                double realT = DenormalizeLog(opt_func_values.ElementAt(0), 1e-7, 1e-3);

                calculation.SetFoil(realT, 0.0, 0.0);
                break;
        }
    }

    /// <summary>
    /// Inverse of NormalizeLog: 0 gives min and 1 gives max. With 1e-7 and 1e-3, an input of 0.25
    /// gives 1e-6.
    /// </summary>
    private static double DenormalizeLog(double normalizedValue, double min, double max)
    {
        double logMin = Math.Log10(min);
        double logMax = Math.Log10(max);
        double logValue = logMin + normalizedValue * (logMax - logMin);
        return Math.Pow(10, logValue);
    }

    /// <summary>
    /// Builds the start shape as outward ratios. Each ratio starts from (i - 1) / i, the value that
    /// makes the cumulative products of SetGraphRangeY linear. Fibre and support then move it
    /// toward 1 and link away from it. After the reversal, max_v is last. Example with num 3:
    /// linear ratios are [0.5, 0.667]; fibre gets [0.667, 0.889] (nodes at 0.593 and 0.889 of the
    /// peak), link gets [0.333, 0.444] (nodes at 0.148 and 0.444).
    /// </summary>
    private static void SetRangeYParameters(int order, int num, double max_v, ref List<double> opt_func_values)
    {
        double max_x = 0.0;

        opt_func_values.Clear();

        opt_func_values.Add(max_v);

        for (int i = num; i > 1; i--)
        {
            // (i - 1) / num divided by i / num reduces to (i - 1) / i.
            max_x = ((double)i - 1) / num / ((double)i / num);

            switch (order)
            {
                case 2:
                case 4:
                    max_x += (1 - max_x) * ((double)(i - 1) / num);
                    break;
                case 3:
                    max_x -= (1 - max_x) * ((double)(i - 1) / num);
                    break;
            }

            opt_func_values.Add(max_x);
        }

        opt_func_values.Reverse();
    }

    /// <summary>
    /// Walks inward from the last node over nodes - 1 positions along the secant through the origin
    /// and the last node. At each node it interpolates the secant a fraction (x_i - x_{i-1}) /
    /// (x_{i+1} - x_{i-1}) from x_i toward x_{i+1} and divides by the secant at x_{i+1}. Requires
    /// diagLength - nodes &gt;= 1. Example: x [-2, -1, 0, 1, 2] with last y 10 and 3 nodes gives
    /// ratios 0.75 and 0.5.
    /// </summary>
    private static double[] SetSecantValues(e_part rvePart)
    {
        (double[], double[]) diag = calculation.diagReferences[rvePart];

        int ind = (int)rvePart;

        int nodes = calculationSettings.optimizedFunctionNodesNumber[ind];

        List<double> resultNorm = new List<double>();

        int diagLength = diag.Item1.Length;

        int n = 1;

        double val = 0.0;

        double actX = diag.Item1.Last();
        double actY = diag.Item2.Last();

        double x = actX;
        double y = 0.0;
        double actzY = 0.0;

        List<double> actzYV = new List<double>();

        actzYV.Add(actY);

        // First pass: the secant value at the last node and at each of the next nodes - 1 nodes
        // inward.
        for (int i = diagLength - 2; i > diagLength - nodes - 1; i--)
        {
            x = diag.Item1[i];

            actzY = (actY / actX) * x;

            actzYV.Add(actzY);
        }

        for (int i = diagLength - 2; i > diagLength - nodes - 1; i--)
        {
            x = diag.Item1[i];

            actX = diag.Item1[i] - diag.Item1[i - 1];

            y = diag.Item1[i + 1] - diag.Item1[i - 1];

            actzY = ((actzYV[n - 1] - actzYV[n]) / y) * actX + actzYV[n];

            val = actzY / actzYV[n - 1];

            resultNorm.Add(val);

            n++;
        }

        return resultNorm.ToArray();
    }

    /// <summary>
    /// Returns a two-value range: [value, 1.0] for fibre and support, [0.0, value] for link, and
    /// [0.0, 0.0] for other parts.
    /// </summary>
    private static double[] ApplyConcaveConvexRange(e_part rvePart, double value)
    {
        double[] deltaRangeDiff = new double[2];

        switch (rvePart)
        {
            case e_part.fibre:
            case e_part.support:
                deltaRangeDiff[0] = value;
                deltaRangeDiff[1] = 1.0;
                break;
            case e_part.link:
                deltaRangeDiff[0] = 0.0;
                deltaRangeDiff[1] = value;
                break;
        }

        return deltaRangeDiff;
    }

    /// <summary>
    /// Regrids one diagram to the XMAX strain of its part and re-samples y on the new grid. Both
    /// are copied into the existing arrays, so diagReferences stays valid. Must follow
    /// OptimizeRvePart, whose FinalResults restored the accepted XMAX. Example: x ±0.05 over 5
    /// nodes with linear y ±50 and a new XMAX of 0.06 give x [-0.06, -0.03, 0, 0.03, 0.06], with y
    /// 30 at 0.03 and 60 at 0.06.
    /// </summary>
    private static void UpdateDiagrams(e_part rvePart)
    {
        int ind = (int)rvePart;

        int length = calculationSettings.functionNodesNumber[ind];

        double[] newX = new double[length];

        double newMaxX = calculation.maxCalculatedStrain[ind - 2];

        double[] oldDiagX = calculation.diagReferences[rvePart].Item1;
        double[] oldDiagY = calculation.diagReferences[rvePart].Item2;

        double oldMaxX = oldDiagX.Max();

        SetGraphDomainX(newMaxX, length, ref newX);

        double[] newY = InterpolateOrExtrapolateY(ref oldDiagX, ref oldDiagY, ref newX);

        (double[], double[]) diag = calculation.diagReferences[rvePart];

        Array.Copy(newX, diag.Item1, length);
        Array.Copy(newY, diag.Item2, length);
    }

    /// <summary>
    /// Piecewise-linear re-sampling that needs X ascending with at least two nodes. Points inside
    /// the range use their enclosing interval (the first match when exactly on a node); points
    /// outside extend the first or last segment.
    /// </summary>
    private static double[] InterpolateOrExtrapolateY(ref double[] X, ref double[] Y, ref double[] newX)
    {
        int n = X.Length;

        double[] newY = new double[newX.Length];

        for (int i = 0; i < newX.Length; i++)
        {
            double xNew = newX[i];

            // Check if the new X value is outside the original range
            if (xNew < X[0]) // Before the first point, use linear extrapolation
            {
                // Linearly extrapolate using the first two points
                double x0 = X[0];
                double y0 = Y[0];
                double x1 = X[1];
                double y1 = Y[1];

                newY[i] = y0 + (y1 - y0) * (xNew - x0) / (x1 - x0);
            }
            else if (xNew > X[n - 1]) // After the last point, use linear extrapolation
            {
                // Linearly extrapolate using the last two points
                double x2 = X[n - 2];
                double y2 = Y[n - 2];
                double x3 = X[n - 1];
                double y3 = Y[n - 1];

                newY[i] = y2 + (y3 - y2) * (xNew - x2) / (x3 - x2);
            }
            else // Within the original range, perform linear interpolation
            {
                // Find the interval in which the new X lies
                for (int j = 0; j < n - 1; j++)
                {
                    if (xNew >= X[j] && xNew <= X[j + 1])
                    {
                        double x0 = X[j];
                        double y0 = Y[j];
                        double x1 = X[j + 1];
                        double y1 = Y[j + 1];

                        // Perform linear interpolation
                        newY[i] = y0 + (y1 - y0) * (xNew - x0) / (x1 - x0);
                        break;
                    }
                }
            }
        }

        return newY;
    }

    /// <summary>
    /// Restores the stored entry with the highest id: the part's scalars or diagram y values, the
    /// XMAX of that run, and its iteration count in slot 1 of the record. A diagram copy takes
    /// functionNodesNumber of the part, which is the full stored length.
    /// </summary>
    private static void FinalResults(e_part rvePart, Dictionary<int, (int, double, double, List<double>, List<double>, int)> opt_values)
    {
        (int, double, double, List<double>, List<double>, int) rvePartMax = opt_values[opt_values.Keys.Max()];

        switch (rvePart)
        {
            case e_part.height:
                calculation.SetHeight(rvePartMax.Item2, rvePartMax.Item3);
                break;
            case e_part.length:
                calculation.SetLength(rvePartMax.Item2);
                break;
            case e_part.fibre:
                Array.Copy(rvePartMax.Item5.ToArray(), calculation.actualBF, calculationSettings.functionNodesNumber[rvePartMax.Item1]);
                break;
            case e_part.link:
                Array.Copy(rvePartMax.Item5.ToArray(), calculation.actualBL, calculationSettings.functionNodesNumber[rvePartMax.Item1]);
                break;
            case e_part.support:
                Array.Copy(rvePartMax.Item5.ToArray(), calculation.actualBS, calculationSettings.functionNodesNumber[rvePartMax.Item1]);
                break;
            case e_part.foil:
                calculation.SetFoil(rvePartMax.Item2, 0.0, 0.0);
                break;
        }

        Array.Copy(rvePartMax.Item4.ToArray(), calculation.maxCalculatedStrain, calculation.maxCalculatedStrain.Length);

        calculation.IterationRecord(0, rvePartMax.Item6);
    }

    /// <summary>
    /// Načte hodnoty z textoveho souboru ve jménu "file" v adresáři "dataFilePath".
    /// </summary>
    /// <param name="dataFilePath">Adresář obsahující načítaný soubor.</param>
    /// <param name="file">Jméno načítaného souboru ve formatu "*.txt".</param>
    /// <returns>Pole načtených hodnot.</returns>
    private static double[] GetDiagramData(string dataFilePath, string file)
    {
        // Values are parsed with double.Parse in the current culture, so an empty or malformed
        // line throws FormatException.
        string filePath = dataFilePath + file;

        if (File.Exists(filePath))
        {
            // Read all lines from the file
            string[] fileText = File.ReadAllLines(filePath);

            // Parse each line to double
            double[] values = new double[fileText.Length];

            for (int i = 0; i < fileText.Length; i++)
            {
                values[i] = double.Parse(fileText[i]);
            }

            return values;
        }

        return null;
    }

    /// <summary>
    /// Column titles for the rows OptimizeRvePart prints, with the same widths of 10 and 20.
    /// Diagram parts get K1 to K(n - 1) for the weights and SIG_F, SIG_L or SIG_S plus n for the
    /// peak; seven parameters give K1 to K6 and SIG_F7.
    /// </summary>
    private static void PrintConsoleHeader(e_part rvePart)
    {

        string consoleHeader = string.Empty;

        string id = "id";
        string h1 = "H1";
        string h2 = "H2";
        string l1 = "L1";
        string thickness = "T";

        string fit = "fitness";

        if (rvePart == e_part.height)
        {
            consoleHeader = "\n" + id.ToString().PadLeft(10) + " | " + h1.ToString().PadLeft(20) + " | " + h2.ToString().PadLeft(20);
        }
        else if (rvePart == e_part.length)
        {
            consoleHeader = "\n" + id.ToString().PadLeft(10) + " | " + l1.ToString().PadLeft(20);
        }
        else if (rvePart == e_part.foil)
        {
            consoleHeader = "\n" + id.ToString().PadLeft(10) + " | " + thickness.ToString().PadLeft(20);
        }
        else
        {
            consoleHeader = "\n" + id.ToString().PadLeft(10);

            for (int i = 1; i < optimizationSettings.par_C.Length; i++)
            {
                string cNo = "K" + i;
                consoleHeader += " | ";
                consoleHeader += cNo.ToString().PadLeft(20);
            }

            consoleHeader += " | ";

            string lastParam = string.Empty;

            switch (rvePart)
            {
                case e_part.fibre:
                    lastParam = "SIG_F";
                    break;
                case e_part.link:
                    lastParam = "SIG_L";
                    break;
                case e_part.support:
                    lastParam = "SIG_S";
                    break;
            }

            lastParam += optimizationSettings.par_C.Length;
            consoleHeader += lastParam.ToString().PadLeft(20);
        }

        consoleHeader += " | " + fit.ToString().PadLeft(20);

        Console.WriteLine(consoleHeader);
    }

    /// <summary>
    /// Creates the folder if needed and overwrites the file, one value per line, with '.' turned
    /// into ','. ReadFile turns the commas back into dots when reading.
    /// </summary>
    private static void PlotRValues(string dataFilePath, string rFile, double[] rData)
    {
        Directory.CreateDirectory(dataFilePath);

        // Open the file for writing.
        using (StreamWriter writer = new StreamWriter(dataFilePath + rFile))
        {
            foreach (double rValuesOut in rData)
            {
                string sig = rValuesOut.ToString().Replace('.', ',');

                writer.WriteLine(sig); // Write each item on a new line
            }
        }
    }

    /// <summary>
    /// Writes the interleaved response as one line per point, with x, y and xy separated by spaces
    /// in the current culture's number format.
    /// </summary>
    private static void PlotOutput(string dataFilePath, string rFile, double[] rData)
    {
        if(!Directory.Exists(dataFilePath))
        {
            Directory.CreateDirectory(dataFilePath);
        }

        // Open the file for writing.
        string concatFile = dataFilePath + rFile;

        int lineCount = rData.Length / 3;

        int ind = 0;

        string x = string.Empty;
        string y = string.Empty;
        string xy = string.Empty;

        using (StreamWriter writer = new StreamWriter(concatFile))
        {
            for (int i = 0; i < lineCount; i++)
            {
                ind = 3 * i;

                x = rData[ind].ToString();

                y = rData[ind + 1].ToString();

                xy = rData[ind + 2].ToString();

                writer.WriteLine(x + " " + y + " " + xy); // Write each item on a new line
            }
        }
    }

    /// <summary>
    /// Writes the key=value text that ReadData and ReadItSaveIt read back: settings, RMSE, geometry
    /// as pairs, diagrams as comma lists, foil values, XMAX and, when allocated, the test records.
    /// On reading, L=a,b comes back as L1 and L2.
    /// </summary>
    private static void PlotData(string dataFilePath, string rFile)
    {
        Directory.CreateDirectory(dataFilePath);

        using (StreamWriter writer = new StreamWriter(dataFilePath + rFile))
        {
            string dataLine = string.Empty;

            dataLine = "RVE=";
            dataLine += calculationSettings.rveNumber;
            writer.WriteLine(dataLine);

            dataLine = "COMP=";
            dataLine += calculationSettings.compression;
            writer.WriteLine(dataLine);

            dataLine = "ITER=";
            // ITER is slot 0 of the record and MAXITER is slot 1.
            dataLine += calculation.iterationRecord[0];
            writer.WriteLine(dataLine);

            dataLine = "MAXITER=";
            dataLine += calculation.iterationRecord[1];
            writer.WriteLine(dataLine);

            dataLine = "DSTIFF=";
            dataLine += calculationSettings.determineStiffness;
            writer.WriteLine(dataLine);

            dataLine = "MOD_ZAT=";
            dataLine += calculationSettings.loadMode;
            writer.WriteLine(dataLine);

            dataLine = "EPS_PLANE=";
            dataLine += calculationSettings.epsPlane;
            writer.WriteLine(dataLine);

            dataLine = "PREC=";
            dataLine += calculationSettings.precission;
            writer.WriteLine(dataLine);

            dataLine = "RMSE=";
            dataLine += calculation.rmse;
            writer.WriteLine(dataLine);

            writer.WriteLine();

            // PLOT CALCULATION RESPONSES

            dataLine = "L=";
            dataLine += (calculation.actualL1 + "," + calculation.actualL2);
            writer.WriteLine(dataLine);

            dataLine = "H=";
            dataLine += (calculation.actualH1 + "," + calculation.actualH2);
            writer.WriteLine(dataLine);

            int ind = 0;

            writer.WriteLine();

            ind = (int)e_part.fibre;

            dataLine = "TNF=";
            dataLine += calculationSettings.nonlinearityType[ind];
            writer.WriteLine(dataLine);

            dataLine = "NFNF=";
            dataLine += calculationSettings.functionNodesNumber[ind];
            writer.WriteLine(dataLine);

            dataLine = "AF=";
            dataLine += ArrayOneLinePlot(calculation.actualAF);
            writer.WriteLine(dataLine);

            dataLine = "BF=";
            dataLine += ArrayOneLinePlot(calculation.actualBF);
            writer.WriteLine(dataLine);


            writer.WriteLine();

            ind = (int)e_part.link;

            dataLine = "TNL=";
            dataLine += calculationSettings.nonlinearityType[ind];
            writer.WriteLine(dataLine);

            dataLine = "NFNL=";
            dataLine += calculationSettings.functionNodesNumber[ind];
            writer.WriteLine(dataLine);

            dataLine = "AL=";
            dataLine += ArrayOneLinePlot(calculation.actualAL);
            writer.WriteLine(dataLine);

            dataLine = "BL=";
            dataLine += ArrayOneLinePlot(calculation.actualBL);
            writer.WriteLine(dataLine);


            writer.WriteLine();

            ind = (int)e_part.support;

            dataLine = "TNS=";
            dataLine += calculationSettings.nonlinearityType[ind];
            writer.WriteLine(dataLine);

            dataLine = "NFNS=";
            dataLine += calculationSettings.functionNodesNumber[ind];
            writer.WriteLine(dataLine);

            dataLine = "AS=";
            dataLine += ArrayOneLinePlot(calculation.actualAS);
            writer.WriteLine(dataLine);

            dataLine = "BS=";
            dataLine += ArrayOneLinePlot(calculation.actualBS);
            writer.WriteLine(dataLine);


            writer.WriteLine();

            dataLine = "E=";
            dataLine += calculation.actualE;
            writer.WriteLine(dataLine);

            dataLine = "NY=";
            dataLine += calculation.actualNy;
            writer.WriteLine(dataLine);

            dataLine = "T=";
            dataLine += calculation.actualT;
            writer.WriteLine(dataLine);

            writer.WriteLine();

            dataLine = "XMAX=";
            dataLine += ArrayOneLinePlot(calculation.maxCalculatedStrain);
            writer.WriteLine(dataLine);

            // The records are skipped while InitializeStressStrain has not yet run.
            if (calculation.requiredSigmaX != null && calculation.requiredEpsilonX != null)
            {
                dataLine = "NBTR=";
                dataLine += calculation.requiredSigmaX.Length;
                writer.WriteLine(dataLine);

                dataLine = "EPSX=";
                dataLine += ArrayOneLinePlot(calculation.requiredEpsilonX);
                writer.WriteLine(dataLine);

                dataLine = "EPSY=";
                dataLine += ArrayOneLinePlot(calculation.requiredEpsilonY);
                writer.WriteLine(dataLine);

                dataLine = "SIGX=";
                dataLine += ArrayOneLinePlot(calculation.requiredSigmaX);
                writer.WriteLine(dataLine);

                dataLine = "SIGY=";
                dataLine += ArrayOneLinePlot(calculation.requiredSigmaY);
                writer.WriteLine(dataLine);
            }
        }
    }

    /// <summary>
    /// Writes a material element with geometry, foil values, the first three stiffness slots as
    /// moduli, and the three diagrams as node lists. RVE 1 maps to PLAIN, 2 to BASKET and any other
    /// value to an empty pattern. Nonlinearity 0 maps to ELASTIC and 1 to PLASTIC.
    /// </summary>
    private static void PlotDataXML(string dataFilePath, string rFile)
    {
        Directory.CreateDirectory(dataFilePath);

        using (StreamWriter writer = new StreamWriter(dataFilePath + rFile))
        {
            string dataLine = string.Empty;

            string quot = "\"";

            string rveBlueprint = string.Empty;

            if (calculationSettings.rveNumber == 1)
            {
                rveBlueprint = "PLAIN";
            }
            else if (calculationSettings.rveNumber == 2)
            {
                rveBlueprint = "BASKET";
            }

            dataLine = "<material id=" + quot + "1" + quot;
            dataLine += " xsi:type=" + quot + "material_woven_membrane_microstructure" + quot;
            dataLine += " weave_pattern=" + quot + rveBlueprint + quot;
            dataLine += " height_1=" + quot + calculation.actualH1 + quot;
            dataLine += " height_2=" + quot + calculation.actualH2 + quot;
            dataLine += " length_x=" + quot + calculation.actualL1 + quot;
            dataLine += " length_y=" + quot + calculation.actualL2 + quot;
            dataLine += " cover_elasticity_modulus=" + quot + calculation.actualE + quot;
            dataLine += " cover_poisson_ratio=" + quot + calculation.actualNy + quot;
            dataLine += " cover_thickness=" + quot + calculation.actualT + quot;
            // Specific weight and the thermal coefficients are written as fixed values.
            dataLine += " specific_weight=" + quot + "900" + quot;
            dataLine += " elasticity_modulus_x=" + quot + calculation.actualStiffness[0] + quot;
            dataLine += " elasticity_modulus_y=" + quot + calculation.actualStiffness[1] + quot;
            dataLine += " shear_modulus_xy=" + quot + calculation.actualStiffness[2] + quot;
            dataLine += " thermal_expansion_coefficient_x=" + quot + "0" + quot;
            dataLine += " thermal_expansion_coefficient_y=" + quot + "0" + quot;
            dataLine += ">";
            writer.WriteLine(dataLine);

            string nonlinearityType = string.Empty;

            // FIBRES
            if (calculationSettings.nonlinearityType[(int)e_part.fibre] == 0)
            {
                nonlinearityType = "ELASTIC";
            }
            else if (calculationSettings.nonlinearityType[(int)e_part.fibre] == 1)
            {
                nonlinearityType = "PLASTIC";
            }

            dataLine = "    <fibers part_nonlinearity=" + quot + nonlinearityType + quot + ">";
            writer.WriteLine(dataLine);

            dataLine = "        <diagram xsi:type=" + quot + "diagram_xy" + quot + " diagram_start=" + quot + "CONTINUOUS" + quot + " diagram_end=" + quot + "CONTINUOUS" + quot + ">";
            writer.WriteLine(dataLine);

            // The node count comes from functionNodesNumber, so the diagram arrays must hold at
            // least that many values.
            for (int i = 0; i < calculationSettings.functionNodesNumber[(int)e_part.fibre]; i++)
            {
                dataLine = "            <node x=" + quot + calculation.actualAF[i] + quot + " y=" + quot + calculation.actualBF[i] + quot + "/>";
                writer.WriteLine(dataLine);
            }

            dataLine = "        </diagram>";
            writer.WriteLine(dataLine);

            dataLine = "    </fibers>";
            writer.WriteLine(dataLine);

            nonlinearityType = string.Empty;

            // LINKS
            if (calculationSettings.nonlinearityType[(int)e_part.link] == 0)
            {
                nonlinearityType = "ELASTIC";
            }
            else if (calculationSettings.nonlinearityType[(int)e_part.link] == 1)
            {
                nonlinearityType = "PLASTIC";
            }

            dataLine = "    <links part_nonlinearity=" + quot + nonlinearityType + quot + ">";
            writer.WriteLine(dataLine);

            dataLine = "        <diagram xsi:type=" + quot + "diagram_xy" + quot + " diagram_start=" + quot + "CONTINUOUS" + quot + " diagram_end=" + quot + "CONTINUOUS" + quot + ">";
            writer.WriteLine(dataLine);

            for (int i = 0; i < calculationSettings.functionNodesNumber[(int)e_part.link]; i++)
            {
                dataLine = "            <node x=" + quot + calculation.actualAL[i] + quot + " y=" + quot + calculation.actualBL[i] + quot + "/>";
                writer.WriteLine(dataLine);
            }

            dataLine = "        </diagram>";
            writer.WriteLine(dataLine);

            dataLine = "    </links>";
            writer.WriteLine(dataLine);

            nonlinearityType = string.Empty;

            // SUPPORTS
            if (calculationSettings.nonlinearityType[(int)e_part.support] == 0)
            {
                nonlinearityType = "ELASTIC";
            }
            else if (calculationSettings.nonlinearityType[(int)e_part.support] == 1)
            {
                nonlinearityType = "PLASTIC";
            }

            dataLine = "    <supports part_nonlinearity=" + quot + nonlinearityType + quot + ">";
            writer.WriteLine(dataLine);

            dataLine = "        <diagram xsi:type=" + quot + "diagram_xy" + quot + " diagram_start=" + quot + "CONTINUOUS" + quot + " diagram_end=" + quot + "CONTINUOUS" + quot + ">";
            writer.WriteLine(dataLine);

            for (int i = 0; i < calculationSettings.functionNodesNumber[(int)e_part.support]; i++)
            {
                dataLine = "            <node x=" + quot + calculation.actualAS[i] + quot + " y=" + quot + calculation.actualBS[i] + quot + "/>";
                writer.WriteLine(dataLine);
            }

            dataLine = "        </diagram>";
            writer.WriteLine(dataLine);

            dataLine = "    </supports>";
            writer.WriteLine(dataLine);

            dataLine = "</material>";
            writer.WriteLine(dataLine);
        }
    }

    /// <summary>
    /// Joins the values with commas and drops the trailing one: [1.5, 2] gives "1.5,2". An empty
    /// array makes Remove(-1) throw ArgumentOutOfRangeException.
    /// </summary>
    private static string ArrayOneLinePlot(double[] arr)
    {
        string res = "";

        foreach (var item in arr)
        {
            res += item;

            res += ",";
        }

        res = res.Remove(res.Length - 1);

        return res;
    }

    /// <summary>
    /// A missing file leaves data unchanged. Commas become dots before TryParse, and lines that
    /// still fail are skipped.
    /// </summary>
    private static void ReadFile(string folderPath, string rFile, List<double> data)
    {
        string filePath = Path.Combine(folderPath, rFile);

        if (File.Exists(filePath))
        {
            foreach (var line in File.ReadLines(filePath))
            {
                string trimmedLine = line.Trim();

                trimmedLine = trimmedLine.Replace(',', '.');

                if (!string.IsNullOrEmpty(trimmedLine) && double.TryParse(trimmedLine, out double value))
                {
                    data.Add(value);
                }
            }
        }
    }

    /// <summary>
    /// Counts folders at any depth below folderPath whose name contains Input, case-insensitively.
    /// A missing folder throws DirectoryNotFoundException.
    /// </summary>
    private static int CountInputSubfolders(string folderPath)
    {
        if (!Directory.Exists(folderPath))
        {
            throw new DirectoryNotFoundException("Složka neexistuje: " + folderPath);
        }

        return Directory.GetDirectories(folderPath, "*", SearchOption.AllDirectories)
                        .Count(dir => Path.GetFileName(dir)
                        .IndexOf("Input", StringComparison.OrdinalIgnoreCase) >= 0);
    }

    /// <summary>
    /// Reads three space- or tab-separated numbers per line; lines with another field count or an
    /// unparsable value are reported on the console and skipped. Reallocates the stress and strain
    /// arrays at the parsed count and stores the values as required strain (mode 1, with shear) or
    /// stress (mode 2, shear zero). Returns that count.
    /// </summary>
    private static int ReadPathFile(string file)
    {
        string[] lines = File.ReadAllLines(file);

        List<double> sigx = new List<double>();
        List<double> sigy = new List<double>();
        List<double> sigxy = new List<double>();

        int lineFromFile = 0;

        foreach (var line in lines)
        {
            if (!string.IsNullOrWhiteSpace(line))
            {
                string[] values = line.Trim().Split([' ', '\t'], StringSplitOptions.RemoveEmptyEntries);

                if (values.Length != 3)
                {
                    Console.WriteLine("  Chybný řádek: \"" + line + "\"");
                }
                else
                {
                    if (double.TryParse(values[0], out double x) &&
                        double.TryParse(values[1], out double y) &&
                        double.TryParse(values[2], out double xy)
                       )
                    {
                        sigx.Add(x);
                        sigy.Add(y);
                        sigxy.Add(xy);
                        lineFromFile++;
                    }
                    else
                    {
                        Console.WriteLine("  Nepodařilo se převést řádek: \"" + line + "\"");
                    }
                }
            }
        }

        calculation.InitializeStressStrain(sigx.Count);

        int counter = calculationSettings.loadMode;

        switch (counter)
        {
            case 1:
                calculation.SetRequiredStrain(sigx.ToArray(), sigy.ToArray(), sigxy.ToArray());
                break;
            case 2:
                calculation.SetRequiredStress(sigx.ToArray(), sigy.ToArray());
                break;
        }

        return lineFromFile;
    }

    /// <summary>
    /// Parses key=value lines. Example: RVE=1 stores parameters[RVE] = 1, L=0.8,1.25 stores L1 and
    /// L2, and AF=-0.05,0,0.05 stores a three-value list under AF. A later repeat overwrites a
    /// scalar, while a repeated list key makes values.Add throw.
    /// </summary>
    private static void ReadData(string folderPath, string rFile, Dictionary<string, double> parameters, Dictionary<string, List<double>> values)
    {
        foreach (var line in File.ReadLines(Path.Combine(folderPath, rFile)))
        {
            string trimmedLine = line.Trim();

            if (!string.IsNullOrEmpty(trimmedLine) && trimmedLine.Contains("="))
            {
                // A line with more than one '=' falls through to the comma branch, which uses only
                // the text between the first two.
                string[] parts = trimmedLine.Split('=');

                // Zpracování jako klíč=hodnota
                if (parts.Length == 2 && double.TryParse(parts[1].Trim(), out double value))
                {
                    string key = parts[0].Trim();
                    parameters[key] = value;
                }
                // Zpracování jako klíč=hodnota1,hodnota2
                else if (parts[1].Contains(","))
                {
                    // Exactly two numbers become scalars under key1 and key2, so a two-node list
                    // is stored that way instead of as a list.
                    string[] values1 = parts[1].Split(',');

                    // klíč s dvěma hodnotami
                    if (values1.Length == 2 &&
                        double.TryParse(values1[0].Trim(), out double value1) &&
                        double.TryParse(values1[1].Trim(), out double value2))
                    {
                        string key0 = parts[0].Trim();
                        string key1 = key0 + "1";
                        string key2 = key0 + "2";

                        parameters[key1] = value1;
                        parameters[key2] = value2;
                    }
                    else
                    {
                        // Longer lists keep the entries that parse and are dropped entirely when
                        // none do.
                        string key = parts[0].Trim();
                        List<double> values2 = new List<double>();
                        foreach (var val2 in values1)
                        {
                            if (double.TryParse(val2, out double dubVal))
                            {
                                values2.Add(dubVal);
                            }
                        }
                        if (values2.Count > 0)
                        {
                            values.Add(key, values2);
                        }
                    }
                }
            }
        }
    }
}
