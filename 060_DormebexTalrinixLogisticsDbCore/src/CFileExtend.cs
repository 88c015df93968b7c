/*
 * Builds the names and folders of an object's extra files and reads two validity flags for the
 * object. Names follow the pattern path + CodeName + optional '.*' + '.' + tag + '.' + extension,
 * where the path is the internal per-project folder, an external folder or nothing. When the
 * supplied FileStreamDataSet reports SQL FileStream storage, counts and names come from that
 * dataset and files are copied to the temporary folder. Otherwise the file system is searched,
 * first for indexed names through the wildcard and then for the plain name.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Dormebex.Talrinix.Logistics.DbTools;
using Dormebex.Talrinix.Logistics.DbCore.DataSets;
namespace Dormebex.Talrinix.Logistics.DbCore
{
	public class CFileExtend
	{
        /// <summary>
        /// For better oversight, extra files are
        /// gathered in 5 categories: 
        /// EPL = Element-Plan-File in PDF oder PLT(Plotfile).
        /// NCG = NC-Code-File.
        /// LST = A Production-Listfile.
        /// BIN = An Report-VAR-File.
        /// ABS = An Bvbs-Songs-File.
        /// </summary>
        [Flags]
        public enum FileExtendType 
        {
            /// <summary>
            /// Each value is a single bit, but the name helpers switch on single values only. A
            /// combined value matches no case and yields an empty tag and extension.
            /// </summary>
            eFE_ELEMENTPLAN_PDF = 0x0001,
            eFE_UNITECHNIK_TXT  = 0x0002,
            eFE_PRODUKTION_NCG  = 0x0004,
            eFE_LISTREPORT_VAR  = 0x0008,
            eFE_ELEMENTBVBS_ABS = 0x0010,
            eFE_ELEMENTPLAN_PLT = 0x0020,
        }

		/// <summary>
		/// Source of CodeName, ObjectID and the database. Every constructor throws
		/// ArgumentNullException when it is null.
		/// </summary>
		private CAttribExtraFiles attribExtraFiles;
        private FileStreamDataSet fileStreamDataSet;
        /// <summary>
        /// True only when a dataset was supplied and it reports SQL FileStream storage. This flag,
        /// not the database's ExistsSQLFileStream, decides whether file lookups go to the dataset.
        /// </summary>
        private bool SQLFileStream 
        {
            get
            {
                return (fileStreamDataSet != null && fileStreamDataSet.SQLFileStream);
            }
        }
        
		/// <summary>
		/// Internal File-Path (in System properties path for internal extra files)
		/// </summary>
        private string m_strInternalPath;
		/// <summary>
		/// External File-Path (a directory where all files fettched)
		/// </summary>
        private string m_strExternalPath;

        /// <summary>
        /// Passes an empty external path, so eFE_EXTERNALPATH names carry no directory.
        /// </summary>
        public CFileExtend(CAttribExtraFiles AttribExtraFiles, FileStreamDataSet _fileStreamDataSet)
            : this(AttribExtraFiles, string.Empty, _fileStreamDataSet)
        { 
        }
		/// <summary>
		/// Weist den abgeleiteten 3D-Elementobjekten aus tblElementBase die AttribExtraFile appponiert zu.
		/// </summary>
		/// <param name="AttribExtraFiles">übergebenen AttribExtraFiles</param>
		public CFileExtend(CAttribExtraFiles AttribExtraFiles, string externPath, string internProjectPath, FileStreamDataSet _fileStreamDataSet)
		{
			if(AttribExtraFiles==null)
			{
				throw new System.ArgumentNullException();
			}
			attribExtraFiles = AttribExtraFiles;
            fileStreamDataSet = _fileStreamDataSet;

            // This constructor builds the internal path directly, without checking that the folder
            // exists and without the SQL FileStream check that GetInternalPath applies for the
            // other constructors.
            string internPath = AttribExtraFiles.Database.Session.PathForExtraFiles;

            // The trailing backslash lets CodeName be appended directly. For example, base
            // 'D:\Extra' and project 'P1' give 'D:\Extra\P1\'.
            internPath += @"\" + internProjectPath + @"\";

			m_strInternalPath = internPath;

			m_strExternalPath = externPath;
		}

        public CFileExtend(CAttribExtraFiles AttribExtraFiles, string externPath, FileStreamDataSet _fileStreamDataSet)
        {
            if (AttribExtraFiles == null)
            {
                throw new System.ArgumentNullException();
            }
            attribExtraFiles = AttribExtraFiles;
            fileStreamDataSet = _fileStreamDataSet;

            m_strInternalPath = GetInternalPath(attribExtraFiles);

            m_strExternalPath = externPath;
        }

        /// <summary>
        /// Returns an empty path when the database uses SQL FileStream. Otherwise the base folder
        /// must exist, and the project ID is used, or the object's own ID when GetProjectID returns
        /// Guid.Empty. Exactly one tabAttribGeneral row must exist for that ID, and its Name is
        /// appended with a trailing backslash. Both checks throw InvalidOperationException.
        /// </summary>
        private static string GetInternalPath(CAttribExtraFiles AttribExtraFiles)
        {
            if (AttribExtraFiles.Database.ExistsSQLFileStream)
            {
                return string.Empty;
            }
            string ret = AttribExtraFiles.Database.Session.PathForExtraFiles;
            if (!Directory.Exists(ret))
            {
                throw new InvalidOperationException("Extra files' path doesn't exist!");
            }
            Guid objID = CStoredProcedures.GetProjectID(AttribExtraFiles.Database, AttribExtraFiles.ObjectID);
            if (objID == Guid.Empty)
            {
                objID = AttribExtraFiles.ObjectID;
            }

            string szWhere = string.Format("ObjectID='{{{0}}}'", objID.ToString());
            if (CDbSet.GetRecordsCount(AttribExtraFiles.Database, "tabAttribGeneral", szWhere) != 1)
            {
                throw new InvalidOperationException("Object's name not recognized!");
            }
            CAttribGeneral attribGeneral = (CAttribGeneral)(AttribExtraFiles.Database.GetAttribGeneral(objID));
            ret += @"\" + attribGeneral.Name + @"\";

            return ret;
        }

        /// <summary>
        /// Same resolution as the private overload, but for any CObject, so callers can get the
        /// folder without building a CFileExtend.
        /// </summary>
        public static string GetInternalPath(CObject element)
        {
            if (element.Database.ExistsSQLFileStream)
            {
                return string.Empty;
            }

            string ret = element.Database.Session.PathForExtraFiles;
            if (!Directory.Exists(ret))
            {
                throw new InvalidOperationException("Extra files' path doesn't exist!");
            }
            Guid objID = CStoredProcedures.GetProjectID(element.Database, element.ObjectID);
            if (objID == Guid.Empty)
            {
                objID = element.ObjectID;
            }
            
            string szWhere = string.Format("ObjectID='{{{0}}}'", objID.ToString());
            if (CDbSet.GetRecordsCount(element.Database, "tabAttribGeneral", szWhere) != 1)
            {
                throw new InvalidOperationException("Object's name not recognized!");
            }
            CAttribGeneral attribGeneral = (CAttribGeneral)(element.Database.GetAttribGeneral(objID));
            ret += @"\" + attribGeneral.Name + @"\";

            return ret;
        }



		/// <summary>
		/// Dateipfad-Selektor
		/// </summary>
		public enum FileExtendPath
		{
			/// <summary>
			/// Interne Varianate
			/// </summary>
			eFE_INTERNALPATH ,
			/// <summary>
			/// Externer Pfad
			/// </summary>
            eFE_EXTERNALPATH,
			/// <summary>
			/// Datei ohne Pfad
			/// </summary>
            eFE_WITHOUTPATH
		}
		/// <summary>
		/// Liefert die im Type angegebene  Zeichenkette mit Pfad
		/// </summary>
		/// <param name="path">bestimmt externe oder interne Path</param>
		/// <returns>Dateinamesting</returns>
		public string GetFileExtendPath(FileExtendPath path)
		{
			string pName = String.Empty;
			// Any value outside the three cases also returns an empty string.
			switch (path)
			{
				case FileExtendPath.eFE_EXTERNALPATH:
					pName = m_strExternalPath;
					break;
				case FileExtendPath.eFE_INTERNALPATH:
					pName = m_strInternalPath;
					break;
				case FileExtendPath.eFE_WITHOUTPATH:
					pName = String.Empty;
					break;
			}
			return pName;
		}

        public int GetCountFileName(FileExtendType type, FileExtendPath path)
        {
            // In SQL FileStream mode the path argument is ignored, and the dataset's list for the
            // type is counted.
            if (SQLFileStream)
            {
                return fileStreamDataSet.GetFileNames((int)type).Count;
            }
            // First counts indexed names matching Code.*.TAG.EXT. Only when none exist does it
            // fall back to the plain Code.TAG.EXT, which gives 0 or 1. A missing folder counts as
            // 0.
            string fileName = GetFileNameWildcat(type, FileExtendPath.eFE_WITHOUTPATH, true);
            string filePath = GetFileExtendPath(path);
            if (Directory.Exists(filePath))
            {
                string[] tmp = System.IO.Directory.GetFiles(filePath, fileName);
                if (tmp.Length == 0)
                {
                    fileName = GetFileNameWildcat(type, FileExtendPath.eFE_WITHOUTPATH, false);
                    tmp = System.IO.Directory.GetFiles(filePath, fileName);
                }
                return tmp.Length;
            }
            return 0;
        }

        public void DeleteAllInternalExtendFiles()
        {
            // The pattern Code.* covers every type and index of this object's files in the
            // internal folder.
            string fileName = GetFileNameWildcat_Ext(FileExtendPath.eFE_WITHOUTPATH);
            string filePath = GetFileExtendPath(FileExtendPath.eFE_INTERNALPATH);
            if (Directory.Exists(filePath))
            {
                string[] files = System.IO.Directory.GetFiles(filePath, fileName);
                if (files.Length > 0)
                {
                    // The try wraps the whole loop, so the first failed delete skips the remaining
                    // files and the error is discarded.
                    try
                    {
                        for (int i = 0; i < files.Length; ++i)
                        {
                            File.Delete(files[i]);
                        }
                    }
                    catch (Exception) { }
                }
                // The folder is removed only when nothing at all remains in it, including files
                // that do not start with this CodeName.
                files = System.IO.Directory.GetFiles(filePath, "*.*");
                if (files.Length == 0)
                {
                    System.IO.Directory.Delete(filePath);
                }
            }
        }
        ///<summary>
        /// Liefert den im Type angegebene vollständigen unskalierten Dateinammen
        /// der der angegebenen Pfad oder Index.
        /// Bei negativen Index wird nach Datei ohne Index suchen.
        /// </summary>
        public string GetFileNameIndex(FileExtendType type, FileExtendPath path, int index)
        {
            if (SQLFileStream)
            {
                // In SQL FileStream mode, index -1 is treated as 0. The named file is copied from
                // FileStream storage to PathForTemporaryFiles plus that name, and the temporary
                // path is returned.
                string retFile = fileStreamDataSet.GetFileNames((int)type)[(index == -1) ? 0 : index];
                string outPath = attribExtraFiles.Database.Session.PathForTemporaryFiles + retFile;

                CSQLFileStream.GetFileFromSQLFileStream(attribExtraFiles.Database.Session, this.ObjectID, retFile, outPath);

                return outPath;
            }

            // Index -1 prefers the plain unindexed file. If that file is absent, the first indexed
            // match is used instead.
            if (index == -1)
            {
                string fileName = GetFileName(type, path);
                if (File.Exists(fileName))
                    return fileName;

                index = 0;
            }
            string fileNameWildcat = GetFileNameWildcat(type, FileExtendPath.eFE_WITHOUTPATH, true);
            string filePath = GetFileExtendPath(path);
            if (Directory.Exists(filePath))
            {
                string[] tmp = System.IO.Directory.GetFiles(filePath, fileNameWildcat);
                if (tmp.Length > 0)
                {
                    // An index past the matches falls through to the empty string rather than
                    // throwing.
                    if (index >= 0 && index < tmp.Length)
                        return tmp[index];
                }
                else if (tmp.Length == 0)
                {
                    // With no indexed matches the index is ignored and the plain name is required.
                    // If it is absent, FileNotFoundException is thrown with the folder and pattern
                    // in its message.
                    fileNameWildcat = GetFileNameWildcat(type, FileExtendPath.eFE_WITHOUTPATH, false);
                    tmp = System.IO.Directory.GetFiles(filePath, fileNameWildcat);
                    if (tmp.Length == 0)
                    {
                        throw new System.IO.FileNotFoundException("File not found!\n\n" + filePath + fileNameWildcat);
                    }
                    return tmp[0];
                }
            }
            // Reached when the folder does not exist or the index is out of range.
            return (String.Empty);
        }
        /// <summary>
        /// Liefert den im Type angegebene nur den *-*(unskalierten) Wildcat 
        /// zum Suchen nach gescalten Dateinammen der der angegebenen Index. Erste Index bei 0
        /// Bei negativen Index wird nach Datei ohne Index suchen.
        /// </summary>
        public string GetFileNameOnlyWildcatIndex(FileExtendType type, FileExtendPath path, int index)
        {
            string sWild = string.Empty;
            string sTmp = string.Empty;
            if (SQLFileStream)
            {
                // Only the dataset name is read here; no file is copied, unlike in
                // GetFileNameIndex.
                sTmp = fileStreamDataSet.GetFileNames((int)type)[(index == -1) ? 0 : index];
            }
            else
            {
                sTmp = GetFileNameIndex(type, path, index);
            }
            if (sTmp == string.Empty)
            {
                return string.Empty;
            }
            // Extracts the part between CodeName and tag.extension. For example,
            // 'D:\P\E12.1-50.EPL.PDF' becomes 'E12.1-50.EPL.PDF', then '.1-50.EPL.PDF', then the
            // parts ['1-50','EPL','PDF'], and all but the last two parts are joined to give
            // '1-50'. An unindexed 'E12.EPL.PDF' leaves two parts and returns empty.
            string[] name = sTmp.Split('\\');
            sTmp = name[name.Length - 1];
            // Replace removes every occurrence of CodeName, including any inside the middle part.
            sTmp = sTmp.Replace(attribExtraFiles.CodeName, String.Empty);
            name = sTmp.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < name.Length - 2; ++i)
            {
                sWild = sWild + name[i] + ".";
            }
            if (sWild == string.Empty)
            {
                return string.Empty;
            }
            else
            {
                return sWild.Remove(sWild.Length - 1);
            }
        }



		/// <summary>
		/// Liefert den im Type angegebene vollständigen unskalierten Dateinammen
		/// </summary>
		public string GetFileName(FileExtendType type , FileExtendPath path)
		{
			 // Always the non-wildcard form, that is, the unindexed file name.
			 return GetFileNameWildcat(type , path, false);
		}





        /// <summary>
        /// Liefert den im Type angegebene  Zeichenkette. Wildcat wird zu Suche nach Dateiname,
        /// der der angegebenen Typen-Mask entspricht
        /// </summary>
        public string GetFileNameWildcat(FileExtendType type, FileExtendPath path, bool wildcat)
        {
            // Without a CodeName no name can be formed, and the empty result makes FileExist
            // report false.
            if (String.IsNullOrEmpty(attribExtraFiles.CodeName))
                return String.Empty;

            string fName = GetFileExtendPath(path);
            fName += attribExtraFiles.CodeName;

            // With CodeName 'E12', type eFE_ELEMENTPLAN_PDF and no path, wildcat true gives
            // 'E12.*.EPL.PDF' and false gives 'E12.EPL.PDF'. Directory.GetFiles uses the first
            // form to find indexed variants.
            if (wildcat)
            {
                fName += ".*";
            }
            fName += "." + GetFileNameKennung(type);
            fName += "." + GetFileNameExtension(type);
            return fName;
        }

        /// <summary>
        /// Liefert den im Type angegebene  Zeichenkette. Wildcat wird zu Suche nach Dateiname,
        /// der der angegebenen Typen-Mask entspricht
        /// </summary>
        public string GetFileNameWildcat_Ext(FileExtendPath path)
        {
            if (String.IsNullOrEmpty(attribExtraFiles.CodeName))
                return String.Empty;

            string fName = GetFileExtendPath(path);
            fName += attribExtraFiles.CodeName;
            // Unlike GetFileNameWildcat, this pattern matches any tag and extension of this
            // CodeName.
            fName += ".*";
            return fName;
        }


		/// <summary>
		/// Kennung für verschidene Dateien die gepresichert werden
		/// </summary>
		public static string GetFileNameKennung(FileExtendType type)
		{
			string pName = string.Empty;
			// PDF and PLT share the tag EPL, so they differ only by extension. Combined or
			// undefined values give an empty tag.
			switch (type)
			{
                case FileExtendType.eFE_ELEMENTPLAN_PDF:
                case FileExtendType.eFE_ELEMENTPLAN_PLT:
                    pName = "EPL";
				break;
			    case FileExtendType.eFE_UNITECHNIK_TXT:
                    pName += "NCG";
				break;
                case FileExtendType.eFE_PRODUKTION_NCG:
                    pName += "LST";
				break;
                case FileExtendType.eFE_LISTREPORT_VAR:
                    pName += "BIN";
                break;
                case FileExtendType.eFE_ELEMENTBVBS_ABS:
                    pName += "TXT";
                break;
			}	
			return pName;
		}

		/// <summary>
		/// Extension (Suchendung) des Stings der angegebenen Typen liefert.
		/// </summary>
		public static string GetFileNameExtension(FileExtendType type)
		{
            string pName = string.Empty;
			// eFE_UNITECHNIK_TXT and eFE_PRODUKTION_NCG both use the extension TXT and are told
			// apart only by their tags.
			switch (type)
			{
                case FileExtendType.eFE_ELEMENTPLAN_PDF:
					pName = "PDF";
					break;
                case FileExtendType.eFE_UNITECHNIK_TXT:
                    pName += "TXT";
                break;
                case FileExtendType.eFE_PRODUKTION_NCG:
                    pName += "TXT";
                break;
                case FileExtendType.eFE_LISTREPORT_VAR:
                    pName += "VAR";
                break;
                case FileExtendType.eFE_ELEMENTBVBS_ABS:
                    pName += "ABS";
                break;
                case FileExtendType.eFE_ELEMENTPLAN_PLT:
                    pName += "PLT";
                break;
			}
            return pName;
		}

		/// <summary>
		/// Liefert den im Param type angegebene kurze Dateinamensstring
		/// kodNo + Extension ohne Pfad, ohne Skalierung
		/// </summary>
		/// <param name="type">Dateianhange-Typ auf den Name ermittelt wird</param>
		public string GetShortFileName(FileExtendType type)
		{
			// CodeName must be set, yet the result omits it; for example, eFE_ELEMENTPLAN_PDF
			// gives 'EPL.PDF'.
			if (string.IsNullOrEmpty(attribExtraFiles.CodeName))
				return string.Empty;
			return GetFileNameKennung(type) + "." + GetFileNameExtension(type);
		}

		/// <summary>
		/// Functione prüft ob die angegebene Datei existiert
		/// </summary>
		public bool FileExist(FileExtendType type , FileExtendPath path)
		{
			// Checks only the unindexed name on disk. Indexed variants and SQL FileStream storage
			// are not considered.
			string fName = GetFileName(type, path);
			return ( fName != String.Empty && System.IO.File.Exists(fName));
		}

        /// <summary>
        /// Functione prüft ob der Element aus der Tabele tabAttribElementState gültig für Export ist
        /// </summary>
        public bool IsFileExtendValid
        {
            get
            {
                bool res = false;
                // Remembers whether the connection was already open, so the getter closes only a
                // connection it opened itself.
                bool isconnectedBefore = 
                    (this.attribExtraFiles.Database.SqlConnection.State == ConnectionState.Open);
                try
                {
                    if (!isconnectedBefore)
                    {
                        this.attribExtraFiles.Database.Connect();
                    }
                    IDbCommand command = CDbConnection.NewSqlCommand(this.attribExtraFiles.Database);
                    command.CommandType = CommandType.Text;
                    // Reads FileExportValid of the state that this object's tabAttribElementState
                    // row references.
                    command.CommandText = @"SELECT dbo.tabAttribState.FileExportValid FROM dbo.tabAttribElementState INNER JOIN dbo.tabAttribState ON dbo.tabAttribElementState.State = dbo.tabAttribState.ObjectID WHERE (dbo.tabAttribElementState.ObjectID ='" + this.attribExtraFiles.ObjectID + @"')";
                    TIMStackFrame.WriteLine(command.CommandText);
                    res = CDbTools.GetSafeBoolean(command.ExecuteScalar());

                    if (!isconnectedBefore)
                    {
                        this.attribExtraFiles.Database.Disconnect();
                    }
                }
                catch (Exception)
                {
                    // Any failure, including failing to connect, leaves the result false after the
                    // connection state is restored.
                    if (!isconnectedBefore)
                    {
                        this.attribExtraFiles.Database.Disconnect();
                    }
                }
                return res;
            }
        }
        /// <summary>
        /// Prüft ob der Element-Report aus der Tabele tabAttribElementState gültig ist
        /// </summary>
        public bool IsFileReportValid
        {
            get
            {
                // Same connection handling and error behaviour as IsFileExtendValid, but reads
                // ReportValid.
                bool res = false;
                bool isconnectedBefore = 
                    (this.attribExtraFiles.Database.SqlConnection.State == ConnectionState.Open);
                try
                {
                    if (!isconnectedBefore)
                    {
                        this.attribExtraFiles.Database.Connect();
                    }
                    IDbCommand command = CDbConnection.NewSqlCommand(this.attribExtraFiles.Database);
                    command.CommandType = CommandType.Text;
                    command.CommandText = @"SELECT dbo.tabAttribState.ReportValid FROM dbo.tabAttribElementState INNER JOIN dbo.tabAttribState ON dbo.tabAttribElementState.State = dbo.tabAttribState.ObjectID WHERE (dbo.tabAttribElementState.ObjectID ='" + attribExtraFiles.ObjectID + @"')";
                    TIMStackFrame.WriteLine(command.CommandText);
                    res = CDbTools.GetSafeBoolean(command.ExecuteScalar());

                    if (!isconnectedBefore)
                    {
                        this.attribExtraFiles.Database.Disconnect();
                    }
                }
                catch (Exception)
                {
                    if (!isconnectedBefore)
                    {
                        this.attribExtraFiles.Database.Disconnect();
                    }
                }
                return res;
            }
        }
        /// <summary>
        /// Liefert die ObjectID des AttribExtraFile 
        /// </summary>
		[System.ComponentModel.Browsable(false)]
        public Guid ObjectID
        {
			get
			{
				return attribExtraFiles.ObjectID;
			}
        }

        /// <summary>
        /// Liefert einen Dateinamen( ohne Pfad und Erweiterung)
        /// von einem String: Alle die im Dateinamen unzulässigen Zeichen werden
        /// rausgeworfen. Wird von mehrere externe Programme gebraucht.
        /// </summary>
        /// <param name="text">der String wo die unzulässige Zeichen rausgeworfen werden sollen</param>
        public static string FileNameFromText(string text)
        {
            // Removes only these eight characters and trims outer whitespace; for example, ' A/B.1
            // ' becomes 'AB1'.
            string res = text;
            res = res.Replace("\\", "");
            res = res.Replace("/", "");
            res = res.Replace("?", "");
            res = res.Replace("*", "");
            res = res.Replace(".", "");
            res = res.Replace(":", "");
            res = res.Replace("\'", "");
            res = res.Replace("\"", "");

            return res.Trim();
        }
	}
}
