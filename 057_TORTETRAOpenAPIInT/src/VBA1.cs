using Microsoft.Office.Interop.Excel;  // add reference Excel 16.0 Object Library COM reference
//Project > Add Reference > COM > Excel 16.0 Object Library
using Excel = Microsoft.Office.Interop.Excel;

using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.IO;
using System.Reflection;

/// <summary>
/// https://support.microsoft.com/en-us/help/302902/how-to-automate-microsoft-excel-from-visual-c-net-by-using-visual-stu
/// </summary>
namespace TORTETRA.OpenAPI_InT
{
    /// <summary>
    /// Runs the macro in the sample workbook through Excel COM automation and passes when the macro
    /// returns 0.
    /// </summary>
    [TestClass]
    public class VBA1
    {
        /// <summary>
        /// Execute VBA script and check it did not return an error
        /// </summary>
        [TestMethod()]
        [Timeout(3 * 60 * 1000)]
        public void VBAtest1()
        {
            string api_plugin_folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string api_plugin_path = api_plugin_folder + "\\" + "Tortetra.OpenAPI.dll";

            string script_folder = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\..\\..\\Src\\Plugins\\OpenAPI_InT\\TestData\\");
            var template_path = script_folder + "\\template.esa";

            Excel.Application application = new Excel.Application();
            // Requires Excel to be installed and registered for COM on the test machine.
            Excel.Workbook workbook = application.Workbooks.Open(script_folder + "\\vba_demo.xlsm");

            // Execute the macro
            dynamic result = application.Run("OpenApiExample.OpenApiExample", api_plugin_folder, template_path);

            // The workbook is closed without saving so the macro's edits never change the
            // checked-in workbook.
            workbook.Close(false);
            application.Quit();
            Console.WriteLine("VBA script returned value: " + result);
            // The macro result is dynamic, so this comparison is resolved at runtime through the
            // Microsoft.CSharp binder.
            Assert.IsTrue(result == 0, "KRV: script did not return 0 value - see the script what is wrong");
        }
    }
}
