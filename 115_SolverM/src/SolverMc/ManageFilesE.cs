using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolverMc
{
    /// <summary>
    /// The files of a moisture-loading (Vacatko) calculation kept in its examples folder: the list of its runs in
    /// vacatko.json, and the .EXM (years, modifications) and .PRO files that SolverM takes from there into its working folder.
    /// </summary>
    public static class ManageFilesE
    {
        /// <summary>One entry of vacatko.json, with all the fields it holds.</summary>
        public class VacatkoInfo
        {
            [JsonExtensionData]
            public IDictionary<string, JToken> fields { get; set; } = new Dictionary<string, JToken>();
        }

        /// <summary>The entries of vacatko.json in the working folder, else in the examples folder; none when neither holds it.</summary>
        public static List<VacatkoInfo> GetVacatkoInfoList(string name, string examplesFolder, string workingFolder)
        {
            string file = new[] { workingFolder, examplesFolder }.Select(f => Path.Combine(f, "vacatko.json")).FirstOrDefault(File.Exists);
            return file == null ? new List<VacatkoInfo>() : JsonConvert.DeserializeObject<List<VacatkoInfo>>(File.ReadAllText(file)) ?? new List<VacatkoInfo>();
        }

        private static void CopyFiles(string from, string to, params string[] extensions)
        {
            Directory.CreateDirectory(to);
            foreach (string file in extensions.SelectMany(e => Directory.GetFiles(from, "*." + e)))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
        }

        /// <summary>Before SolverM runs: the .EXM files (years, modifications) of the examples folder into the working folder.</summary>
        public static void CopyFilesForVacatkoBeforeSolverM(string examplesFolder, string workingFolder) => CopyFiles(examplesFolder, workingFolder, "EXM");

        /// <summary>After the whole structure was changed: its .EXM and .PRO files of the examples folder replace those of the working folder.</summary>
        public static void PrepisCelehoPrikladuProVacatkoSolverM(string examplesFolder, string workingFolder) => CopyFiles(examplesFolder, workingFolder, "EXM", "PRO");
    }
}
