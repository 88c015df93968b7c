/*
 * Entry point: turns on visual styles and runs the CalcTester form on an STA thread until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace CalculationTester {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CalcTester());
        }
    }
}
