using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Solver;
using Solver.XML;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SolverExe.Tests
{
    /// <summary>
    /// Runs Solver.exe in a fresh AppDomain (its LibGlob state is static) with a SolverDriver that
    /// answers its windows as a user would, against a project for the native solver's stand-in.
    /// </summary>
    internal static class SolverRun
    {
        public static string Bin { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public static T InDomain<T>(Func<SolverDriver, T> run)
        {
            AppDomain domain = AppDomain.CreateDomain("Solver", null, new AppDomainSetup { ApplicationBase = Bin });
            try
            {
                SolverDriver driver = (SolverDriver)domain.CreateInstanceAndUnwrap(typeof(SolverDriver).Assembly.FullName, typeof(SolverDriver).FullName);
                return run(driver);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// A fresh working folder with beam.EE$ (RFEM, Solver.exe's folder as program folder) and
        /// beam.PRO of a geometrically nonlinear calculation in nincr load increments.
        /// </summary>
        public static string Project(int nincr)
        {
            string folder = Path.Combine(Path.GetTempPath(), "solver-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            File.WriteAllLines(folder + "beam.EE$", new[] { "RFEM", "beam", folder, Bin.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, "0", "0" });
            File.WriteAllLines(folder + "beam.PRO", new[] { "! beam", "SYSTEM = RFEM", "VOLBY = FFFFFFFFTF", "NINCR = " + nincr,
                "MAXITER = 12", "GRAPH_UNIT_U_NAME = [mm]", "GRAPH_UNIT_U_MULTIPLIER = 1000" });
            return folder;
        }
    }

    public class SolverDriver : MarshalByRefObject
    {
        private readonly List<string> seen = new List<string>();
        private string answer;

        /// <summary>
        /// Solver.exe's Main with these arguments, as a start of the program runs it.
        /// </summary>
        public int Main(params string[] args)
        {
            Thread thread = new Thread(Poll) { IsBackground = true };
            thread.Start();
            return AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(SolverRun.Bin, "Solver.exe"), args);
        }

        /// <summary>
        /// Solver.exe's start without arguments of its own, as its restart runs it: the developer
        /// window starts the solver on the .EE$ file that its settings (the XML file given) hold
        /// and is closed after the run. Gives the lines of its Message page. A message box is
        /// answered Yes: the window asks whether to go on because the string table is not in the
        /// test host's folder.
        /// </summary>
        public string[] RunDeve(string settings)
        {
            new Thread(Poll) { IsBackground = true }.Start();
            Start("RESTART");
            List<string> lines = new List<string>();
            LibFormSolverDEVE form = new LibFormSolverDEVE(LibGlob.Arguments.ARGS_puvodni) { control_xml = new LibControlXml(settings) };
            form.Shown += (s, e) =>
            {
                ListBox messages = (ListBox)form.GetType().GetField("listBoxMessage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                lines.AddRange(messages.Items.Cast<object>().Select(item => item.ToString()));
                form.Close();
            };
            Application.Run(form);
            return lines.ToArray();
        }

        /// <summary>
        /// What Program.go_main sets up before it opens a window.
        /// </summary>
        private static void Start(params string[] args)
        {
            LibGlob.Arguments = new InputArguments(args);
            LibGlob.Arguments.Make();
            LibGlob.log_file = new LogFile(LibGlob.Arguments.guid);
            LibGlob.log_file.Open();
            LibGlob.manager_string_table = new ManagerStrings(LibGlob.Arguments.system, LibGlob.Arguments.lang);
        }

        /// <summary>
        /// A run started by ESA or RFEM with these arguments, whose Stop button is pressed as its
        /// window appears; the interrupt dialog is answered with the given button. Gives the
        /// increments of the graph's points.
        /// </summary>
        public long[] RunStopped(string button, params string[] args)
        {
            answer = button;
            new Thread(Poll) { IsBackground = true }.Start();
            Start(args);
            LibGlob.data_ee = new LibFileDataEE(LibGlob.Arguments.file_ee, LibGlob.Arguments.lang);
            Form form = LibGlob.Arguments.caller == eCaller.ESA ? new LibFormSolverESA() : new LibFormSolverRFEM();
            form.Shown += (s, e) => ((Button)form.CancelButton).PerformClick();
            Application.Run(form);
            return LibGlob.graf_new.manager_data.list_par_glob.Select(p => p.incr).ToArray();
        }

        public string[] Seen()
        {
            lock (seen)
                return seen.ToArray();
        }

        private void Record(string text)
        {
            lock (seen)
                seen.Add(text);
        }

        /// <summary>
        /// Answers each dialog once it is shown and records it; the developer and calculation windows
        /// are left to the run.
        /// </summary>
        private void Poll()
        {
            HashSet<Form> done = new HashSet<Form>();
            while (true)
            {
                Thread.Sleep(50);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in forms.Where(f => f.Visible && f.IsHandleCreated && !done.Contains(f) && !(f is ILibCalculation)))
                {
                    switch (form.GetType().Name)
                    {
                        case "LibFormPreruseniIteracnihoVypoctu":
                            done.Add(form);
                            Record(form.GetType().Name);
                            Button button = (Button)form.GetType().GetField(answer, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                            form.BeginInvoke(new Action(button.PerformClick));
                            break;
                        case "MessageBoxForm":
                            done.Add(form);
                            Record("MessageBoxForm: " + form.Text + " " + string.Join("|", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form))));
                            form.BeginInvoke(new Action(() => form.DialogResult = DialogResult.Yes));
                            break;
                        case "LibFormSolverDEVE":
                            break;
                        default:
                            done.Add(form);
                            Record(form.GetType().Name + ": " + form.Text);
                            form.BeginInvoke(new Action(form.Close));
                            break;
                    }
                }
            }
        }
    }
}
