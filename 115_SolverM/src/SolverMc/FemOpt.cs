/*
 * Drives an iterative optimization run that lives inside a native library. The extern methods bind
 * to that library's exported entry points. Optimize pins a bound matrix and a settings array and
 * starts the run with FemOptStart. It then repeatedly takes a candidate from FemOptGetItem,
 * evaluates an objective in managed code and reports it with FemOptSetItemResult. The loop ends
 * when FemOptAllFinishedWithChecks returns true. Main prints two FemOptTest probes and a table
 * header before calling Optimize.
 */
using System;
using System.Runtime.InteropServices;

namespace SolverMc
{
    public class FemOpt
    {
        /// <summary>
        /// The one-byte native return is marshaled as bool; Main's probes label a first argument of
        /// 10 as expected true and 100 as expected false.
        /// </summary>
        [DllImport("FemOpt.dll", EntryPoint = "?FemOptTest@FemOptTestClass@FemOptCpp@@SA_NHHHHH@Z")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool FemOptTest(int nPar, int nPar_D, int nPar_C, int nPar_M, int nPar_S);

        /// <summary>
        /// In Optimize each pointer passed as null is paired with a count of 0.
        /// </summary>
        [DllImport("FemOpt.dll", EntryPoint = "?FemOptStart@FemOptTestClass@FemOptCpp@@SAHHHPEANH0HPEAHH1H1@Z")]
        public static extern unsafe int FemOptStart(int nPar, int nPar_D, double* arr_D, int nPar_C, double* arr_C, int nPar_M, int* arr_M, int nPar_S, int* arr_S, int algorithm, int* settings);

        /// <summary>
        /// Optimize uses the return value as the item id and reads the candidate from the second
        /// buffer.
        /// </summary>
        [DllImport("FemOpt.dll", EntryPoint = "?FemOptGetItem@FemOptTestClass@FemOptCpp@@SAHPEAN0PEAH1@Z")]
        public static extern unsafe int FemOptGetItem(double* arr_D, double* arr_C, int* arr_M, int* arr_S);

        [DllImport("FemOpt.dll", EntryPoint = "?FemOptSetItemResult@FemOptTestClass@FemOptCpp@@SAHHHN@Z")]
        public static extern int FemOptSetItemResult(int itemId, int status, double fitness);

        [DllImport("FemOpt.dll", EntryPoint = "?FemOptAllFinishedWithChecks@FemOptTestClass@FemOptCpp@@SA_NXZ")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool FemOptAllFinishedWithChecks();

        /// <summary>
        /// The objective (x + 2y - 7)^2 + (2x + y - 5)^2 is zero at x = 1, y = 3 and positive
        /// elsewhere; at x = 0, y = 0 it is 49 + 25 = 74.
        /// </summary>
        public static unsafe void Optimize()
        {
            int nPar = 2;     // Two parameters
            int nPar_D = 2;      // Two lines in matrix D
            int nPar_S = 2;

            // Matrix D (design variables)
            double[,] arr_D = new double[nPar_D, 3];

            // Array S (setting)
            int[] arr_S = new int[10];

            // Receives each candidate's two values, which feed the objective as x and y.
            double[] arr_F = new double[2];

            // Initialize matrix D
            arr_D[0, 0] = -10;
            // Both rows hold -10, 10, 0; the six doubles lie contiguously in row-major order,
            // which is what pinning &arr_D[0, 0] hands to native code.
            arr_D[0, 1] = 10;
            arr_D[0, 2] = 0;
            arr_D[1, 0] = -10;
            arr_D[1, 1] = 10;
            arr_D[1, 2] = 0;

            // Initialize array S
            for (int i = 0; i < arr_S.Length; i++)
            {
                // Entries not overwritten below stay -1.
                arr_S[i] = -1;
            }
            arr_S[0] = 1;
            arr_S[1] = 20;
            arr_S[2] = 50;

            // Pin matrix D memory
            fixed (double* pD = &arr_D[0, 0])
            {
                // The nested fixed blocks keep all three arrays from moving while native code
                // holds their addresses across the whole loop.
                fixed (int* pS = &arr_S[0])
                {
                    fixed (double* pF = &arr_F[0])
                    {
                        // Initialize optimize class
                        FemOpt.FemOptStart(nPar, 0, null, nPar_D, pD, 0, null, 0, null, nPar_S, pS);

                        // Optimize cycle
                        bool nextStep = false;
                        // The matrix went in through the arr_C position with count nPar_D, nPar_S
                        // as the algorithm argument and the settings array last; each pass handles
                        // one item until the library reports completion.
                        while (!nextStep)
                        {
                            // Read optimalization item id
                            int itemId = FemOpt.FemOptGetItem(null, pF, null, null);

                            // What to do? Write to console
                            double result = Math.Pow(arr_F[0] + 2 * arr_F[1] - 7, 2) + Math.Pow(2 * arr_F[0] + arr_F[1] - 5, 2);
                            // The result is reported before the row is built, and only a status of
                            // 0 lets the row be printed.
                            int status = FemOpt.FemOptSetItemResult(itemId, 0, result);

                            // Perpare text to write
                            string text = itemId.ToString().PadLeft(10) + " | " + arr_F[0].ToString().PadLeft(20) + " | " + arr_F[1].ToString().PadLeft(20) + " | " + result.ToString().PadLeft(20);
                            // Rows with another status are still reported to the library, just not
                            // shown.
                            if (status == 0)
                            {
                                Console.WriteLine(text);
                            }

                            // Next step?
                            nextStep = FemOpt.FemOptAllFinishedWithChecks();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Czech console texts read "test of calling FemOptTest (expecting: true/false)", "own
        /// optimization cycle" and "press ENTER to exit".
        /// </summary>
        static void Main(string[] args)
        {
            // Info about console
            Console.WriteLine("----------------------------------------------------------------------------------------------------");
            Console.WriteLine("P a r O p t C s . e x e ");
            Console.WriteLine("----------------------------------------------------------------------------------------------------");

            // Test of dll call
            Console.WriteLine("Zkouska volani funkce FemOptTest (ocekavam: true) .... " + FemOptTest(10, 1, 2, 3, 4));
            // Only the first argument differs from the previous probe.
            Console.WriteLine("Zkouska volani funkce FemOptTest (ocekavam: false) ... " + FemOptTest(100, 1, 2, 3, 4));
            Console.WriteLine("----------------------------------------------------------------------------------------------------");
            Console.WriteLine("Vlastni optimalizacni cyklus:");
            Console.WriteLine("----------------------------------------------------------------------------------------------------");

            // Title
            Console.WriteLine("ID".PadLeft(10) + " | " + "X".PadLeft(20) + " | " + "Y".PadLeft(20) + " | " + "FITNESS".PadLeft(20));

            // Optimalizaiton
            Optimize();

            // End of program
            Console.WriteLine("----------------------------------------------------------------------------------------------------");
            Console.WriteLine("Stiskni ENTER pro ukonceni");
            // ReadKey returns on any single key press, keeping the console open until then.
            Console.ReadKey();
        }
    }
}
