using System;
using System.Reflection;
using System.Resources;

namespace Dormebex.Talrinix.PPManager.Resource
{
    /// <summary>
    /// A string table of the planner, an embedded resource "Dormebex.Talrinix.PPManager.Resource.NAME" of this
    /// assembly. A key that no table holds (or a table that is not shipped) reads as the key itself.
    /// </summary>
    public class PPStringTable
    {
        private readonly ResourceManager manager;

        public PPStringTable(string tableName)
        {
            manager = new ResourceManager("Dormebex.Talrinix.PPManager.Resource." + tableName, typeof(PPStringTable).Assembly);
        }

        public string GetString(string key)
        {
            try
            {
                return manager.GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }

    /// <summary>
    /// The product's name and version, and the release dates of the database scripts this version expects
    /// (compared with the versions stored in the database when a session logs in).
    /// </summary>
    public static class PPResource
    {
        public const string TIMShortName = "bim+";

        public static readonly string ProgrammVersion = typeof(PPResource).Assembly.GetName().Version.ToString();

        public static readonly DateTime ReleaseDateForDatabase = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForRevision = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForTables = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForDrop = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForTypes = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForFunctions = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForViews = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForProcedures = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForProcExec = new DateTime(2012, 1, 1);
        public static readonly DateTime ReleaseDateForReports = new DateTime(2012, 1, 1);
    }
}
