/*
 * Nine static classes, each holding one PPStringTable over its own embedded string table and
 * passing every key to it, so a caller picks the table by choosing the class. When a key is
 * missing, or the table is not shipped, PPStringTable returns the key itself, so callers get
 * printable text instead of null or an exception.
 */
using Dormebex.Talrinix.PPManager.Resource;

namespace Dormebex.Talrinix.Logistics.Resources
{
    // The string tables of the planner's parts, read through PPStringTable (a text not in the table reads as its key).

    public static class ResourceManagerAdmin
    {
        /// <summary>
        /// The table is built once per class and then shared by every GetText call, so each text
        /// lookup reuses the same resource manager.
        /// </summary>
        private static readonly PPStringTable Table = new PPStringTable("StringTableAdmin");
        /// <summary>
        /// The lookup uses the thread's current UI culture, because PPStringTable calls
        /// ResourceManager.GetString without passing a culture.
        /// </summary>
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerType
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTableType");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerApplication
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTableApplication");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerForms
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTableForms");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerAttributes
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTableAttributes");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerAssembler
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTableAssembler");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerObjectNavigator
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTableObjectNavigator");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class ResourceManagerPPResourcePlanner
    {
        private static readonly PPStringTable Table = new PPStringTable("StringTablePPResourcePlanner");
        public static string GetText(string key) { return Table.GetString(key); }
    }

    public static class RessourceManagerPPName
    {
        /// <summary>
        /// This is the same pattern over StringTablePPName, and callers reach it under this exact
        /// class name.
        /// </summary>
        private static readonly PPStringTable Table = new PPStringTable("StringTablePPName");
        public static string GetText(string key) { return Table.GetString(key); }
    }
}
