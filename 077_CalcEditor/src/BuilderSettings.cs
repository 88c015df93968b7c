using System;
using System.ComponentModel;

namespace CalcEditor
{
    /// <summary>Contains the main settings for the Calculation Editor's functioning</summary>
    public static class BuilderSettings
    {
        /// <summary>true if the CLS file is automatically saved at compile time, provided it has a writeable filename</summary>
        public static Boolean AutosaveCLS = true;
        /// <summary>true if the C# code is automatically generated after compilation </summary>
        public static Boolean CompileToCS = true;
        /// <summary>folder to automatically save the current calculation code, if it has a writeable filename</summary>
        public static String AutosaveFolder = "";
        /// <summary>the time between automatic saves for the current CLS file, in seconds (default 5 minutes)</summary>
        public static int AutosavePeriod = 300;
        /// <summary>true if backups are created</summary>
        public static Boolean CreateBackups = true;
        /// <summary>True if all dialogs are updated at each change to a dialog input object</summary>
        public static Boolean DialogInputChangeUpdate = false;
        public static Boolean TranslateOnlyTextsWithConstant = true;
        /// <summary>true to save the variables' values to the CLS file whenever it is compiled</summary>
        public static Boolean SaveVariableValuesToCLS = false;
        /// <summary>true to activate intellisense</summary>
        public static Boolean ShowIntelliSense = true;

        /// <summary>grid size for MF editing : 0 no grid, 1 = 50mm, 2=25mm, 3=12.5mm</summary>
        public static int Grid = 0;
        /// <summary>The path where to load and store a test's results</summary>
        public static string TraceComparator = "";

        /// <summary>
        /// Only Properties.Settings.Default is saved. The static fields above persist only if they
        /// have been copied into those settings beforehand.
        /// </summary>
        public static void SaveCalcEditorSettings()
        {
#pragma warning disable 618
            Properties.Settings.Default.Save();
#pragma warning restore 618
        }
    }
}
