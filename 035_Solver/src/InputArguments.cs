using System;
using System.Linq;

namespace Solver
{
    /// <summary>
    /// Command line of Solver.exe: the named form ("-caller MANAGER -name ...") or, when no key is
    /// named, the positional form of the hosts ("path.EE$ CZ ..." from ESA, "path.EE$ ENU hwnd spec"
    /// from RFEM). A command line with neither starts the developer window.
    /// </summary>
    public class InputArguments : BaseArguments
    {
        public string[] ARGS_puvodni { get; private set; }

        public InputArguments(string[] args) : base(args)
        {
            ARGS_puvodni = args;
        }

        public void Make()
        {
            Parse();
            if (pocet_skutecne_nactenych_argumentu != 0)
                return;
            caller = GetTypeOfCalculation();
            if (caller == eCaller.DEVE)
                return;
            system = caller == eCaller.ESA ? eSystem.ESA : eSystem.RFEM;
            LibCommandLineArguments command_line = new LibCommandLineArguments(new Arguments(ARGS_puvodni, system));
            file_ee = command_line.GetEE_FileName();
            lang = command_line.GetELang();
            parent_hwnd = command_line.args[(int)eArgsBOTH.hwnd];
            spec = command_line.GetESpec();
        }

        /// <summary>
        /// ESA names its language with two letters, RFEM with three.
        /// </summary>
        private eCaller GetTypeOfCalculation()
        {
            string[] esa = { "CZ", "ES", "FR", "GR", "NL", "PL", "RO", "RU", "SK", "US" };
            if (ARGS_puvodni.Any(a => esa.Contains(a.ToUpper())))
                return eCaller.ESA;
            if (ARGS_puvodni.Any(a => Enum.GetNames(typeof(eLang)).Contains(a.ToUpper())))
                return eCaller.RFEM;
            return eCaller.DEVE;
        }
    }
}
