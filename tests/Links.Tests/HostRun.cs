/*
 * Runs the exe inside a throwaway AppDomain and answers its WinForms dialogs from a background
 * thread. Start creates the domain, builds a DialogDriver inside it through remoting, starts its
 * polling, runs the exe on paths in the folder, and returns the texts the driver recorded before
 * unloading the domain. The driver reads each dialog's controls by field name through reflection.
 * It posts clicks to the form's own thread and posts again any that did not act. Folder and Data
 * lay out the input files a run reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Links.Tests
{
    /// <summary>
    /// Starts CyvaLia.exe the way the host does (Main with its four arguments), each run in a
    /// fresh AppDomain because the program's loggers and manager are static. A DialogDriver in
    /// that domain answers the dialogs as a user would and records what they showed.
    /// </summary>
    internal static class HostRun
    {
        public static string[] Start(string _action, string _folder, string _limitAnswer = "OK")
        {
            // The new domain uses the same base directory as its application base, so it loads the
            // exe and this assembly from here.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CyvaLia.exe");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
            AppDomain domain = AppDomain.CreateDomain("CyvaLia", null, setup);
            try
            {
                // DialogDriver is a MarshalByRefObject, so this returns a proxy to an instance
                // living in the new domain, where the exe's forms will be.
                DialogDriver driver = (DialogDriver)domain.CreateInstanceAndUnwrap(
                    typeof(DialogDriver).Assembly.FullName, typeof(DialogDriver).FullName);
                driver.Start(_limitAnswer);
                // Blocks until the exe's Main returns while the driver's thread answers its
                // dialogs; the paths are the model, config and material map in the folder.
                domain.ExecuteAssembly(exe, new[] {
                    _action,
                    Path.Combine(_folder, "model.e2k"),
                    Path.Combine(_folder, "cfg.xml"),
                    Path.Combine(_folder, "materials.xml") });
                // If ExecuteAssembly throws, the driver is never stopped, and unloading the domain
                // ends its thread.
                return driver.Stop();
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// A fresh folder holding the model, the material map and the given extra data files.
        /// </summary>
        public static string Folder(string _model, params string[] _dataFiles)
        {
            string folder = Path.Combine(Path.GetTempPath(), "cyvalia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "model.e2k"), _model);
            // materials.xml is always copied after any extra files, with overwrite on.
            foreach (string name in _dataFiles.Concat(new[] { "materials.xml" }))
                File.Copy(Data(name), Path.Combine(folder, name), true);
            return folder;
        }

        public static string Data(string _name)
        {
            // Data files are read from the Data folder under the test's base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", _name);
        }
    }

    /// <summary>
    /// Polls the open forms of its domain and answers each dialog once (the material mapping
    /// dialog once per material); every answer is posted to the form's own thread.
    /// </summary>
    public class DialogDriver : MarshalByRefObject
    {
        /// <summary>
        /// Texts recorded in answer order; locked because form threads add to it while Stop reads
        /// it from the caller.
        /// </summary>
        private readonly List<string> m_seen = new List<string>();
        /// <summary>
        /// Per form, when an answer was last posted and the answer itself. The answer is null once
        /// it has acted, and stays non-null while pending, so it can be posted again.
        /// </summary>
        private readonly Dictionary<Form, KeyValuePair<DateTime, Func<bool>>> m_done = new Dictionary<Form, KeyValuePair<DateTime, Func<bool>>>();
        /// <summary>
        /// Volatile so the polling thread sees the flag that Stop sets from another thread.
        /// </summary>
        private volatile bool m_stop;
        private string m_limitAnswer;
        /// <summary>
        /// Index of the list item the next MaterialSelectDlg picks: 0 for the first material, 1 for
        /// the second, and so on.
        /// </summary>
        private int m_materialsPicked;
        /// <summary>
        /// Until this time the material mapping dialog is left alone after a select click, giving
        /// the picker dialog time to open.
        /// </summary>
        private DateTime m_busyUntil;
        private Thread m_thread;

        public void Start(string _limitAnswer)
        {
            m_limitAnswer = _limitAnswer;
            // Runs in the background, so a driver that is never stopped does not keep the process
            // alive.
            m_thread = new Thread(Poll) { IsBackground = true };
            m_thread.Start();
        }

        public string[] Stop()
        {
            m_stop = true;
            // After Join no poll pass is running, so no more dialogs are answered or recorded, and
            // the copy taken is final.
            m_thread.Join();
            lock (m_seen)
                return m_seen.ToArray();
        }

        private void Poll()
        {
            while (!m_stop)
            {
                Thread.Sleep(100);
                Form[] forms;
                // OpenForms can change while this thread enumerates it; a pass that hits that
                // exception is skipped.
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in forms)
                {
                    // An answer posted while the dialog was still coming up can be lost or find its button not yet
                    // selectable (Mono): one that has not acted three seconds later is posted again.
                    KeyValuePair<DateTime, Func<bool>> answered;
                    bool done;
                    lock (m_done)
                        done = m_done.TryGetValue(form, out answered);
                    // A pending answer older than three seconds on a visible form is posted again;
                    // Post resets its time, so it is retried every three seconds.
                    if (done && answered.Value != null && form.Visible && DateTime.Now - answered.Key > TimeSpan.FromSeconds(3))
                    {
                        try { Post(form, answered.Value); }
                        catch (ObjectDisposedException) { }
                        catch (InvalidOperationException) { }
                    }
                    // A form already in m_done is never passed to Answer again. A hidden form or
                    // one without a handle waits for a later pass, because Invoke needs the
                    // handle. Answer cases that exit without posting leave the form out of m_done,
                    // so it is looked at again.
                    if (done || !form.Visible || !form.IsHandleCreated)
                        continue;
                    // Invoke runs Answer on the form's thread and waits, so controls are read and
                    // set on their own thread.
                    try { form.Invoke(new Action(() => Answer(form))); }
                    catch (ObjectDisposedException) { }
                    catch (InvalidOperationException) { }
                }
            }
        }

        private static T Field<T>(Form _form, string _name)
        {
            // Reads an instance field by name, public or not; the dialogs' controls are reached
            // this way.
            return (T)_form.GetType().GetField(_name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_form);
        }

        private void Record(string _text)
        {
            lock (m_seen)
                m_seen.Add(_text);
        }

        private void Click(Form _form, string _button)
        {
            Button button = Field<Button>(_form, _button);
            // While the button cannot be selected, the answer returns false without clicking, and
            // Post keeps it pending for a repost.
            Post(_form, () => { if (!button.CanSelect) return false; button.PerformClick(); return true; });
        }

        private void Post(Form _form, Func<bool> _answer)
        {
            // Marked pending before posting, so the poll loop skips this form and the three-second
            // repost has a start time.
            lock (m_done)
                m_done[_form] = new KeyValuePair<DateTime, Func<bool>>(DateTime.Now, _answer);
            _form.BeginInvoke(new Action(() =>
            {
                lock (m_done)
                {
                    // Returns when the entry no longer holds this answer: either a newer answer
                    // replaced it, or an earlier copy of this one already acted and set it to
                    // null.
                    if (m_done[_form].Value != _answer)
                        return;
                    // Marked as acted before running; the pending entry is put back below if the
                    // form is hidden or the answer returns false.
                    m_done[_form] = new KeyValuePair<DateTime, Func<bool>>(DateTime.Now, null);
                }
                if (!_form.Visible || !_answer())
                    lock (m_done)
                        m_done[_form] = new KeyValuePair<DateTime, Func<bool>>(DateTime.Now, _answer);
            }));
        }

        private void Answer(Form _form)
        {
            // Dispatches on the dialog's class name, and each case reads that class's controls by
            // field name.
            switch (_form.GetType().Name)
            {
                case "ImportDlg":
                    Record("ImportDlg: " + Field<TextBox>(_form, "ProjectNameEdit").Text);
                    Click(_form, "ImportBtn");
                    break;
                case "ExportDlg":
                    Record("ExportDlg: " + Field<TextBox>(_form, "ProjectNameEdit").Text);
                    Click(_form, "ExportBtn");
                    break;
                case "MaterialSelectEqDlg":
                    ListBox mapped = Field<ListBox>(_form, "EsaMtrlList");
                    // An entry equal to "***" is selected and sent through SelectMtrlBtn; when
                    // IndexOf finds none (-1), the list is recorded and OK clicked.
                    int open = mapped.Items.IndexOf("***");
                    // Leaves the dialog alone while a select click is settling or the picker is
                    // open, so one entry is not sent twice.
                    if (DateTime.Now < m_busyUntil || Application.OpenForms.OfType<Form>().Any(f => f.GetType().Name == "MaterialSelectDlg"))
                        break;
                    if (open < 0)
                    {
                        Record("MaterialSelectEqDlg: " + string.Join(", ", mapped.Items.Cast<object>()));
                        Click(_form, "OkBtn");
                    }
                    else
                    {
                        mapped.SelectedIndex = open;
                        Button select = Field<Button>(_form, "SelectMtrlBtn");
                        // Clicked through BeginInvoke instead of Post, so this form stays out of
                        // m_done and is answered again for the next entry.
                        _form.BeginInvoke(new Action(select.PerformClick));
                        m_busyUntil = DateTime.Now.AddMilliseconds(500);
                    }
                    break;
                case "MaterialSelectDlg":
                    Field<ListBox>(_form, "MaterialList").SelectedIndex = m_materialsPicked++;
                    Click(_form, "OkBtn");
                    break;
                case "ImportLimitErrorDlg":
                    Record("ImportLimitErrorDlg");
                    // "OK" presses ImportBtn, "Abort" presses SkipBtn, and anything else presses
                    // CancelBtn.
                    Click(_form, m_limitAnswer == "OK" ? "ImportBtn" : m_limitAnswer == "Abort" ? "SkipBtn" : "CancelBtn");
                    break;
                case "ReportDlg":
                    TextBox box = _form.Controls.OfType<TextBox>().FirstOrDefault();
                    // Without a browser (Mono) the report's box comes at the form's Load, which can follow its showing.
                    if (box == null && Field<WebBrowser>(_form, "ReportLogWebBox").Document == null)
                        break;
                    // Records the text box's text when the form has one, otherwise the browser's
                    // document text.
                    Record("ReportDlg: " + (box != null ? box.Text : Field<WebBrowser>(_form, "ReportLogWebBox").DocumentText));
                    Click(_form, "CloseBtn");
                    break;
                default:
                    Record(_form.GetType().Name + ": " + _form.Text);
                    // Any other dialog is recorded with its title and closed.
                    Post(_form, () => { _form.Close(); return true; });
                    break;
            }
        }
    }
}
