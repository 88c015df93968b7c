using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace SectionCheck.Tests
{
    /// <summary>
    /// Runs only where WPF loads: 091's start-up reaches 027's WPF converters and 105's layout manager.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public WpfFactAttribute()
        {
            if (Type.GetType("Mono.Runtime") != null)
                Skip = "Mono has no PresentationFramework, which 091's start-up needs (027's converters, 105's layout manager).";
        }
    }

    public class AddDataCalculatorProcessTests
    {
        [WpfFact]
        public void AddDataCalculator_StartedAsAProcess_AnswersTheCalculateRequestThat064Sends()
        {
            string dir = Path.Combine(Path.GetTempPath(), "AddDataCalc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string results = Path.Combine(dir, "Results.xml");
            File.WriteAllText(Path.Combine(dir, "Repository.xml"), "<AddDataRepository><AddDataItems /></AddDataRepository>");
            File.WriteAllText(Path.Combine(dir, "Input.xml"),
                "<AddDataCalculatorInput Version=\"v0.0.001\"><ApplicationSetting EsaLang=\"en\" />" +
                "<PipeSetting PipeName=\"XEP_SectionCheckAddDataCalculatorPipe\" StopPipeName=\"XEP_SectionCheckAddDataCalculatorStopPipe\" />" +
                "<EmdInputSetting FormsDir=\"" + dir + "\" /><SdfTemplatesSetting />" +
                "<AddDataRepositorySetting RepositoryFile=\"" + Path.Combine(dir, "Repository.xml") + "\" ResultsFile=\"" + results + "\" />" +
                "<PicturesSetting PictureDir=\"" + Path.Combine(dir, "Pictures") + "\" /></AddDataCalculatorInput>");
            var calculator = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XEP_AddDataCalculator.exe"),
                "\"" + Path.Combine(dir, "Input.xml") + "\"") { UseShellExecute = false, WorkingDirectory = dir });
            var console = Console.Out;
            var output = new StringWriter();
            try
            {
                Console.SetOut(output);
                // 064's own request: CALCULATE_BRIEF on the calculator's pipe, the answer written to the console.
                var calculate = Type.GetType("XEP_AddDataCalculatorTest.XEP_AddDataCalculatorTest, XEP_AddDataCalculatorTest")
                    .GetMethod("Calculate", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.True(Task.Run(() => calculate.Invoke(null, null)).Wait(60000));
            }
            finally
            {
                Console.SetOut(console);
                if (!calculator.HasExited)
                    calculator.Kill();
            }

            // An empty repository: nothing to check, NoDataFound (4), and the results file written.
            Assert.Equal(new[] { "Calculation result is ->", "4" },
                output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            Assert.True(File.Exists(results));
        }
    }
}
