/*
 * Turns the program's four raw command-line arguments into two action flags and three cleaned path
 * strings. The constructor only stores the array, and parse must run before the getters, which
 * otherwise return false and null. parse reads the action first and returns false on an unknown
 * action before any path field is set. All paths lose every double quote, and the temp folder also
 * loses trailing whitespace and gains a trailing backslash.
 */
namespace ObvoVo
{
   using System;
   using WELBENEX.Tools.DBC;
   using WELBENEX.Tools.Logger;

   class CmdParser
   {
      #region constants

      //#0 ACTION_NAME   : "-import" | "-export" | "-poirot"
      //#1 SOURCE_FILE   : "full/path/file.name"
      //#2 CONFIG_FILE   : "full/path/file.name"
      //#3 TEMP_FOLDER   : "full/path/tempfolder/"
      private const Byte ARGUMENT_COUNT = 4;
      private const String IMPORT_ACTION = "-import";
      private const String EXPORT_ACTION = "-export";
      private const String POIROT_ACTION = "-poirot";

      #endregion

      #region public methods

      public CmdParser(String[] _args)
      {
         LogDefs.logger.Debug(_args);
         m_args = _args;
      }

      public Boolean parse()
      {
         // Guards the fixed-position indexing below: an array whose length is not exactly four is
         // handed to DBCCond.RequireEx together with an exception carrying the command-line
         // message.
         DBCCond.RequireEx(m_args.GetLength(0) == ARGUMENT_COUNT, new System.Exception("incorrect params in cmdLine"));

         Boolean result = false;
         if (m_args[(Byte)ArgPos.ACTION_NAME] == IMPORT_ACTION)
         {
            m_isImport = true;
            result = true;
            m_isPoirot = false;
         }
         else if (m_args[(Byte)ArgPos.ACTION_NAME] == EXPORT_ACTION)
         {
            m_isImport = false;
            result = true;
            m_isPoirot = false;
         }
         else if (m_args[(Byte)ArgPos.ACTION_NAME] == POIROT_ACTION)
         {
            // The poirot action also counts as an import, so callers see both flags true.
            m_isImport = true;
            result = true;
            m_isPoirot = true;
         }
         else
         {
            return false;
         }

         m_srcFileName = m_args[(Byte)ArgPos.SOURCE_FILE];
         m_cfgFileName = m_args[(Byte)ArgPos.CONFIG_FILE];
         m_tempFolder  = m_args[(Byte)ArgPos.TEMP_FOLDER];

         // Every double quote is removed, not only surrounding ones, so a quoted "C:\data\a b.xml"
         // comes back as C:\data\a b.xml.
         m_srcFileName = m_srcFileName.Replace("\"", "");
         m_cfgFileName = m_cfgFileName.Replace("\"", "");

         // An empty trim-character array makes TrimEnd strip trailing whitespace. The backslash is
         // then added unconditionally, so C:\tmp becomes C:\tmp\.
         m_tempFolder  = m_tempFolder.TrimEnd(new char[0]);
         m_tempFolder  = m_tempFolder.Replace("\"", "");
         m_tempFolder += "\\";

         return result;
      }

      #endregion

      #region getters

      public Boolean IsImport
      {
          get { return m_isImport; }
      }

      public Boolean IsPoirot
      {
          get { return m_isPoirot; }
      }

      public String srcFileName 
      {
          get { return m_srcFileName; }
      }

      public String cfgFileName
      {
          get { return m_cfgFileName; }
      }

      public String tempFolder
      {
          get{ return m_tempFolder;}
      }

      #endregion

      #region private stuff
      private enum ArgPos : Byte
      {
         ACTION_NAME = 0,
         SOURCE_FILE = 1,
         CONFIG_FILE = 2,
         TEMP_FOLDER = 3
      }

      private readonly String[] m_args;
      private Boolean  m_isImport;
      private Boolean  m_isPoirot; 
      private String   m_srcFileName;
      private String   m_cfgFileName;
      private String   m_tempFolder;
      #endregion
   }
}
