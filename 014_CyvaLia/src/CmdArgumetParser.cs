namespace CyvaLia
{
    using System;
    using WELBENEX.Tools.DBC;
    using WELBENEX.Tools.Logger;

    /// <summary>
    /// Reads the four-argument command line the host starts the link with:
    /// action ("-import" | "-export" | "-poirot"), ETABS file, configuration file, material map file.
    /// </summary>
    class CmdArgumetParser
    {
        private const Byte ARGUMENT_COUNT = 4;
        private const String IMPORT_ACTION = "-import";
        private const String EXPORT_ACTION = "-export";
        private const String POIROT_ACTION = "-poirot";

        private enum ArgPos : Byte
        {
            ACTION_NAME = 0,
            SOURCE_FILE = 1,
            CONFIG_FILE = 2,
            MATERIAL_FILE = 3
        }

        private readonly String[] m_args;

        public CmdArgumetParser(String[] _args)
        {
            LogDefs.logger.Debug(_args);
            m_args = _args;
        }

        public Boolean parse()
        {
            DBCCond.RequireEx(m_args.GetLength(0) == ARGUMENT_COUNT, new Exception("incorrect params in cmdLine"));

            String action = m_args[(Byte)ArgPos.ACTION_NAME];
            if (action == IMPORT_ACTION || action == POIROT_ACTION)
            {
                IsImport = true;
            }
            else if (action != EXPORT_ACTION)
            {
                return false;
            }
            IsPoirot = action == POIROT_ACTION;

            srcFileName = m_args[(Byte)ArgPos.SOURCE_FILE].Replace("\"", "");
            cfgFileName = m_args[(Byte)ArgPos.CONFIG_FILE].Replace("\"", "");
            materialFileName = m_args[(Byte)ArgPos.MATERIAL_FILE].Replace("\"", "");
            return true;
        }

        public Boolean IsImport { get; private set; }

        public Boolean IsPoirot { get; private set; }

        public String srcFileName { get; private set; }

        public String cfgFileName { get; private set; }

        public String materialFileName { get; private set; }
    }
}
