using System.Xml.Linq;
using Solver;
using Solver.JSON;

namespace SolverM.Worker
{
    /// <summary>
    /// The solver's texts by number, read from the string file in the program folder (SolverStrings.xml, for RFEM
    /// RF_RC_Solv_Strings.xml): one element a text, its ID "BSOLV_IDS_" + table letter + "_" + number, one child a
    /// language and TYPE (ERROR or WARNING). A text not found is "?" and is looked for in English next.
    /// </summary>
    public class ManagerStrings
    {
        private readonly XElement strings;
        private readonly eLang lang;

        public ManagerStrings(eSystem system, eLang lang, string program_folder)
        {
            this.lang = lang;
            string file = Path.Combine(program_folder, system == eSystem.RFEM ? "RF_RC_Solv_Strings.xml" : "SolverStrings.xml");
            strings = File.Exists(file) ? XElement.Load(file) : null;
        }

        private string GetText(string id, string child)
        {
            XElement text = strings?.Elements().FirstOrDefault(e => (string)e.Attribute("ID") == id)?.Element(child);
            return text == null ? "?" : (string)text;
        }

        /// <summary>The table of a number: E below 11000, B to 12000, N to 15000, G to 16000, D to 20000, X above.</summary>
        private static eStringTable GetStringTable(int key)
            => key < 11000 ? eStringTable.IDS_E_0000 : key < 12000 ? eStringTable.IDS_B_0000 : key < 15000 ? eStringTable.IDS_N_0000
            : key < 16000 ? eStringTable.IDS_G_0000 : key < 20000 ? eStringTable.IDS_D_0000 : eStringTable.IDS_X_0000;

        /// <summary>E.g. 10012 is BSOLV_IDS_E_12 or BSOLV_IDS_E_0012.</summary>
        private string TryGetValue(int key, string child)
        {
            eStringTable table = GetStringTable(key);
            string number = (key - (int)table).ToString(), name = "BSOLV_" + table.ToString().Substring(0, 6);
            string ret = GetText(name + number, child);
            return ret == "?" ? GetText(name + number.PadLeft(4, '0'), child) : ret;
        }

        private string InLanguage(Func<string, string> get)
        {
            string ret = get(lang.ToString());
            return ret == "?" && lang != eLang.ENU ? get(eLang.ENU.ToString()) : ret;
        }

        public string LoadString(int key) => InLanguage(l => TryGetValue(key, l));

        public string LoadString(int key, out string type)
        {
            type = TryGetValue(key, "TYPE");
            return LoadString(key);
        }

        public eErrorType LoadErrorType(int key)
            => TryGetValue(key, "TYPE").ToUpper() == "WARNING" ? eErrorType.WARNING : eErrorType.ERROR;

        public string LoadString(eSolverStringsXml key) => InLanguage(l => GetText(key.ToString(), l));
    }
}
