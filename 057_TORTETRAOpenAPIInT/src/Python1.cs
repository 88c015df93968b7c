/*
 * Runs a Python demo script as a child process and passes when the process exits with code 0.
 * Paths to the OpenAPI DLL, its folder and the template project are derived from the test
 * assembly's location and handed to the script as quoted arguments, while the child's output and
 * error text are copied to the test console.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using TORTETRA.OpenAPI;
namespace TORTETRA.OpenAPI_InT
{
    [TestClass]
    public class Python1
    {
        /// <summary>
        /// Execute python script and check it did not return an error
        /// </summary>
        [TestMethod()]
        [Timeout(3 * 60 * 1000)]
        public void PythonTest1()
        {
            string api_plugin_folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string api_plugin_path = api_plugin_folder + "\\" + "Tortetra.OpenAPI.dll";

            // The TestData folder lies two levels above the assembly folder; GetFullPath collapses
            // the ".." segments, and the trailing backslash lets file names be appended directly.
            string script_folder = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\..\\..\\Src\\Plugins\\OpenAPI_InT\\TestData\\");
            var template_path = script_folder + "template.esa";

            System.Console.WriteLine("test MSTEST stadnard output");
            System.IO.TextWriter myStderr = System.Console.Error;
            myStderr.WriteLine("test MSTEST error output");

            // executes 
            Process process;
            process = new Process();
            process.StartInfo.WorkingDirectory = script_folder;
            process.StartInfo.FileName = "python.exe";
            // Each path is wrapped in double quotes so spaces stay inside one argument; the script
            // name is relative and resolves through WorkingDirectory.
            process.StartInfo.Arguments = "python_demo.py \"" + api_plugin_path + "\" \"" + api_plugin_folder + "\" \"" + template_path + "\""; // possibly also python3.6.exe 
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            // .NET requires UseShellExecute = false for output redirection to work.
            process.StartInfo.UseShellExecute = false;
            process.Start();
            StreamReader reader = process.StandardOutput;
            // Standard output is read to its end before WaitForExit, so this call returns only
            // once the child closes its output.
            string output = reader.ReadToEnd();
            System.Console.WriteLine(output);

            process.WaitForExit();
            int result = process.ExitCode;
            // Get output from the std output stream of the process
            System.Console.WriteLine(process.StandardOutput.ReadToEnd());
            string error = process.StandardError.ReadToEnd();
            myStderr.WriteLine(error);

            System.Console.WriteLine("VBA script returned value: " + result);
            // Any nonzero exit code fails the test; a failure to start python.exe throws earlier,
            // at Start.
            Assert.IsTrue(result == 0, "KRV: script or python.exe process did not return 0 value - see the script what is wrong");
        }
    }
}
