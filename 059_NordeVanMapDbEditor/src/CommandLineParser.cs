#region Using directives

using System.Collections.Generic;

#endregion

namespace NordeVanMapDbEditor {
  /// <summary>
  /// Reads the map editor's command line: every argument names one mapping database to open. The
  /// links start the editor with the map file as the argument, quoted or not.
  /// </summary>
  class CommandLineParser {

    public CommandLineParser(string[] _args) {
      m_fileList = new List<string>();
      if (_args != null) {
        foreach (string arg in _args) {
          string fileName = arg.Replace("\"", "").Trim();
          if (fileName.Length > 0) {
            m_fileList.Add(fileName);
          }
        }
      }
    }

    public List<string> fileList {
      get { return m_fileList; }
    }

    readonly List<string> m_fileList;
  }
}
