using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Solver
{
    /// <summary>
    /// Named command line of the solver ("-key value" for every eArgkey). A key that is not given
    /// reads as "" and the typed properties give their defaults for it.
    /// </summary>
    public class BaseArguments
    {
        private readonly string[] args;
        private readonly Dictionary<eArgkey, string> dictionary = new Dictionary<eArgkey, string>();

        /// <summary>
        /// Number of keys Parse found on the command line; 0 means the old positional form.
        /// </summary>
        public int pocet_skutecne_nactenych_argumentu { get; private set; }

        public int? soilin_iter;

        public Encoding coding { get; set; } = Encoding.Default;

        public BaseArguments(string[] p_args)
        {
            args = p_args;
            foreach (eArgkey key in Enum.GetValues(typeof(eArgkey)))
                dictionary[key] = "";
        }

        /// <summary>
        /// Reads every key; the first occurrence wins and a key given last, without a value, is
        /// ignored.
        /// </summary>
        public void Parse()
        {
            foreach (eArgkey key in Enum.GetValues(typeof(eArgkey)))
            {
                int i = Array.IndexOf(args, "-" + key);
                if (i >= 0 && i < args.Length - 1)
                {
                    dictionary[key] = args[i + 1].Trim();
                    pocet_skutecne_nactenych_argumentu++;
                }
            }
            if (dictionary[eArgkey.caller] != "")
                caller = LibMyConvert.ToEnum<eCaller>(dictionary[eArgkey.caller].ToUpper());
        }

        private string Get(eArgkey key, string default_value)
        {
            return dictionary[key] == "" ? default_value : dictionary[key];
        }

        /// <summary>
        /// Who started the run; MANAGER when not named. Parse sets it, so a name that is no eCaller
        /// throws there and leaves the value as it was.
        /// </summary>
        public eCaller caller { get; set; } = eCaller.MANAGER;

        public string file_ee { get { return Get(eArgkey.file_ee, ""); } set { dictionary[eArgkey.file_ee] = value; } }

        public eLang lang
        {
            get { return LibMyConvert.ToEnumLang(Get(eArgkey.lang, "ENU")); }
            set { dictionary[eArgkey.lang] = value.ToString(); }
        }

        public eSpec spec
        {
            get { return GetESpec(Get(eArgkey.spec, "solver")); }
            set { dictionary[eArgkey.spec] = value.ToString(); }
        }

        public eSystem system
        {
            get { return LibMyConvert.ToEnum<eSystem>(Get(eArgkey.system, "RFEM").ToUpper()); }
            set { dictionary[eArgkey.system] = value.ToString(); }
        }

        public string name { get { return Get(eArgkey.name, "Data"); } }
        public string work_dir { get { return Get(eArgkey.work_dir, ""); } }
        public string prg_dir { get { return Get(eArgkey.prg_dir, ""); } }
        public int no_dlg { get { return int.Parse(Get(eArgkey.no_dlg, "0")); } }
        public float solved { get { return float.Parse(Get(eArgkey.solved, "0"), CultureInfo.InvariantCulture); } }

        public string parent_hwnd { get { return Get(eArgkey.parent_hwnd, ""); } set { dictionary[eArgkey.parent_hwnd] = value; } }

        /// <summary>
        /// "" and "0" give no window.
        /// </summary>
        public IntPtr parent_hwnd_IntPtr
        {
            get { return new IntPtr(long.Parse(Get(eArgkey.parent_hwnd, "0"))); }
        }

        /// <summary>
        /// Only the RFEM caller hands its window to the native module.
        /// </summary>
        public long get_parent_hwnd_Int64()
        {
            long hwnd = 0;
            if (caller == eCaller.RFEM)
                LibMyConvert.atoi64(parent_hwnd, out hwnd);
            return hwnd;
        }

        /// <summary>
        /// End status of the calculation that the process reports.
        /// </summary>
        public int actual_state
        {
            get { return int.Parse(Get(eArgkey.actual_state, "0")); }
            set { dictionary[eArgkey.actual_state] = value.ToString(); }
        }

        public string guid { get { return Get(eArgkey.guid, ""); } }
        public string ip_adress { get { return Get(eArgkey.ip_adress, ""); } }
        public int int_port { get { return int.Parse(Get(eArgkey.port, "0")); } }

        /// <summary>
        /// Part of the manager's progress bar that this run fills, given as "from:to" (default
        /// 0:1).
        /// </summary>
        public (float from, float to) scale_progress
        {
            get
            {
                string[] parts = Get(eArgkey.scale_progress, "0:1").Split(':');
                return (float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture));
            }
        }

        public string xml_dir { get { return Get(eArgkey.xml_dir, ""); } }
        public string src_dir { get { return Get(eArgkey.src_dir, ""); } }

        public string GetLanguage()
        {
            return lang.ToString();
        }

        public eSpec GetESpec(string p_spec)
        {
            return LibMyConvert.ToEnum<eSpec>(p_spec.ToLower());
        }
    }
}
