/*
 * Forces invariant culture, validates the arguments, and exits quietly if they are invalid.
 * Otherwise it builds the calculation runner from the folder, the application Guid and the
 * optional flag, then runs it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MellaRia;

namespace IdeaCalculation
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            // Setting this first keeps culture-sensitive parsing and formatting the same on every
            // machine locale.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            OBVOLOR_CommandLineParser lv_CommandLineParser = new OBVOLOR_CommandLineParser();
            List<String> lv_CommandLineArgs = lv_CommandLineParser.Parse(args: args);
            if (lv_CommandLineArgs == null)
                return;

            OBVOLOR_MellaRia lv_CalculationRunner =
                new OBVOLOR_MellaRia(pi_TemporaryOutputFolderPath: lv_CommandLineArgs[0],
                    pi_ApplicationId: Guid.Parse(lv_CommandLineArgs[1]),
                    pi_UseInternalProcess: lv_CommandLineArgs.Count==3?
                        bool.Parse(lv_CommandLineArgs[2]):true);

            lv_CalculationRunner.Run();

        }
    }
}
