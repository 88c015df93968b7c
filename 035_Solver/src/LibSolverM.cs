/*
 * Runs the manager path: the soilin_sm spec sets actual_state to 1 and shows an error box instead
 * of calculating, and any other spec runs the RFEM solver form until it closes.
 */
using System.Windows.Forms;

namespace Solver
{
    internal static class LibSolverM
    {
        public static void DataSolverM()
        {
            if (((BaseArguments)LibGlob.Arguments).spec == eSpec.soilin_sm)
            {
                LibGlob.Arguments.actual_state = 1;
                System.Windows.Forms.MessageBox.Show("SOILIN via Solver64.exe is no longer supported. The calculation runs via SolverM.exe.", 
                    "Solver", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                Application.Run(new LibFormSolverRFEM());
            }
        }
    }
}
