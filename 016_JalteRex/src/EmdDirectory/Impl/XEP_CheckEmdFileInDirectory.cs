/*
 * Keeps a member directory's .emd files and its MemberItemList.txt index consistent on load and
 * save. CheckDirectoryLoad creates any of four expected .emd files that are missing, writing only
 * a short tag into each. A newly created SectionChecks.emd is then loaded and saved through its
 * file object. Finally SectionChecks.emd and Reinforcement.emd are registered in the index.
 * CheckDirectorySave either registers Reinforcement.emd, or deletes it and drops it from the
 * index. Index edits happen only when exactly one MemberItemList.txt is found, and rewrites keep
 * the encoding detected while reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using Tortetra.Win32.IO;
using FileMode = Tortetra.Win32.IO.FileMode;
using FileAccess = Tortetra.Win32.IO.FileAccess;
using File = Tortetra.Win32.IO.File;
using Path = Tortetra.Win32.IO.Path;
using DirectoryInfo = Tortetra.Win32.IO.DirectoryInfo;
using FileInfo = Tortetra.Win32.IO.FileInfo;

using PrideLor.Exceptions;

using JalteRex.EmdFiles.Interface;
using JalteRex.ResTrans;

namespace JalteRex.EmdDirectory.Impl
{
class XEP_CheckEmdFileInDirectory : JalteRex.EmdDirectory.Interface.IXEP_CheckEmdFileInDirectory
{
	#region ATTRIBUTES

		/// <summary>
		/// Each tag is the entire content of a newly created file. The first two are built from the
		/// file name without its extension; the other two are literals.
		/// </summary>
		static readonly string s_cSWrittenTag4reinf = "(:" + Path.GetFileNameWithoutExtension("Reinforcement.emd") + " )";
		static readonly string s_cWrittenTag4sectioncheck = "(:" + Path.GetFileNameWithoutExtension("SectionChecks.emd") + " )";
		static readonly string s_cSWrittenTag4tendon = @"(:TendonBar )";
		static readonly string s_cSWrittenTagSLSForces=@"(:Section )";

	#endregion ATTRIBUTES

	#region METHODS
		public void CheckDirectoryLoad(string directoryPath)
		{
			// CheckBool is given !Exists, so the condition it reports, as an ArgumentException
			// carrying the path, is a missing directory.
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<ArgumentException>("XEP_CheckEmdFileInDirectory.CheckDirectoryLoad -> " + Resources.NO_DIRECTORY_4_CHECK + Resources.INPUTTED + directoryPath,
				!new DirectoryInfo(directoryPath).Exists);

			CheckAndCreateEmd(directoryPath, s_cSWrittenTag4reinf, "Reinforcement.emd");
			CheckAndCreateEmd(directoryPath, s_cSWrittenTag4tendon, "Tendons.emd");
			CheckAndCreateEmd(directoryPath, s_cSWrittenTagSLSForces, "SLSInternalForces.emd");

			// True only when the file was just created. The load and save round trip therefore
			// runs once, on a file holding only the tag, and replaces that tag with whatever the
			// section-check file object saves.
			if (CheckAndCreateEmd(directoryPath, s_cWrittenTag4sectioncheck, "SectionChecks.emd"))
			{
				IXEP_SectionCheckEmdFile sectionCheck = 
				JalteRex.Infrastructure.XEP_EmdFactory.CreateSectionCheckEmdFile();
				JalteRex.General.Impl.XEP_FileManipulator.OpenAndLoadFile(directoryPath, @"SectionChecks.emd", sectionCheck);
				JalteRex.General.Impl.XEP_FileManipulator.SaveFile(directoryPath, @"SectionChecks.emd", sectionCheck);
			}
			
			// Each name is appended only if absent. Without a MemberItemList.txt these calls
			// change nothing.
			CheckAndAddToMemberListFile(directoryPath, "SectionChecks.emd");
			CheckAndAddToMemberListFile(directoryPath, "Reinforcement.emd");
		}
		/// <summary>
		/// Rewrites MemberItemList.txt without every line exactly equal to sEmdName, touching the
		/// file only if such a line existed. Whatever sEmdName is, SectionChecks.emd is then
		/// deleted if present.
		/// </summary>
		public void CheckAndRemoveFromMemberListFile(string directoryPath, string sEmdName)
		{
			if (IsOneMemberItemListFile(directoryPath))
			{
				string listFilePath = Path.Combine(directoryPath, @"MemberItemList.txt");
				List<string> tmp = new List<string>();
				bool found = false;
				Encoding encoding;
				using (StreamReader objReader = File.OpenText(listFilePath))
				{
					string sLine = "";
					

					while ((sLine = objReader.ReadLine()) != null)
					{
						// Whole-line ordinal comparison: a line differing only in case or
						// surrounding spaces is kept.
						if(sLine!=sEmdName)
							tmp.Add(sLine);
						else
						{
							found = true;
						}
					}
					// Read after the loop because StreamReader settles CurrentEncoding only once
					// data has been read, for example from a byte order mark. The rewrite reuses
					// it so the file keeps its encoding.
					encoding = objReader.CurrentEncoding;
				}
				if (found)
				{
					File.Delete(listFilePath);
					StreamWriter objWriter = new StreamWriter(listFilePath, false, encoding);
					objWriter.NewLine = "\n";
					foreach (string str in tmp)
					{
						objWriter.WriteLine(str);
					}
					objWriter.Close();
				}
			}

			string sLastEmd = Path.Combine(directoryPath, @"SectionChecks.emd");
			if (File.Exists(sLastEmd))
			{
				File.Delete(sLastEmd);
			}
		}
		/// <summary>
		/// Appends sEmdName unless an identical line exists; the scan stops at the first match. The
		/// append reuses the encoding detected while reading.
		/// </summary>
		private static void CheckAndAddToMemberListFile(string directoryPath, string sEmdName)
		{
			if (IsOneMemberItemListFile(directoryPath))
			{
				bool bFound = false;
				Encoding encoding;
				string listFilePath = Path.Combine(directoryPath, @"MemberItemList.txt");
				using (StreamReader objReader = File.OpenText(listFilePath))
				{
					string sLine = "";
					while ((sLine = objReader.ReadLine()) != null)
					{
						if (sLine == sEmdName)
						{
							bFound = true;
							break;
						}
					}
					encoding = objReader.CurrentEncoding;
				}
				if (!bFound)
				{
					StreamWriter objWriter = new StreamWriter(listFilePath, true, encoding);
					objWriter.WriteLine(sEmdName);
					objWriter.Close();
				}
			}
		}

		/// <summary>
		/// True only when the listing holds exactly one file named MemberItemList.txt. A missing or
		/// empty directory goes to XEP_Exceptions.Throw instead.
		/// </summary>
		private static bool IsOneMemberItemListFile(string directoryPath)
		{
			DirectoryInfo directory = new Tortetra.Win32.IO.DirectoryInfo(directoryPath);
			if (!directory.Exists)
			{
				PrideLor.Exceptions.XEP_Exceptions.Throw<InvalidOperationException>(Resources.NO_DIRECTORY_4_CHECK);
				return false;
			}
			
			FileInfo[] list = directory.GetFiles();
			if (list.Count() == 0)
			{
				PrideLor.Exceptions.XEP_Exceptions.Throw<InvalidOperationException>(Resources.NO_FILE_IN_DIRECTORY);
			}
			var tmp1 = from file in list where file.Name == "MemberItemList.txt" select file;
			if (tmp1.Count() != 1)
				return false;

			return true;
		}

		/// <summary>
		/// Returns true only when it creates sEmdName, writing sWrittenTag as UTF-8 bytes; GetBytes
		/// adds no byte order mark. Returns false when the file exists or the directory is missing.
		/// An empty directory or several matches go to CheckBool.
		/// </summary>
		private static bool CheckAndCreateEmd(string directoryPath, string sWrittenTag, string sEmdName)
		{
			DirectoryInfo directory = new Tortetra.Win32.IO.DirectoryInfo(directoryPath);
			if (!directory.Exists)
			{
				
				return false;
			}

			FileInfo[] list = directory.GetFiles();
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.NO_FILE_IN_DIRECTORY, list.Count() == 0);

			var tmp1 = from file in list where file.Name == sEmdName select file;
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.MORE_THAN_ONE + sEmdName + Resources.FILE, tmp1.Count() > 1);
			if (tmp1.Count() == 0) //create file:
			{
				using (FileStream fs = File.Create(Path.Combine(directoryPath, sEmdName)))
				{
					Byte[] bytecode = new UTF8Encoding(true).GetBytes(sWrittenTag);
					fs.Write(bytecode, 0, bytecode.Length);
				}
				return true;

			}
			return false;
		}

		/// <summary>
		/// When reinforcement was input, Reinforcement.emd is only registered. Otherwise a count of
		/// zero or more than one goes to CheckBool with the same message. The file is then deleted
		/// and removed from the index, and that call also deletes SectionChecks.emd.
		/// </summary>
		public void CheckDirectorySave(string directoryPath, bool isReinforcementInputed)
		{
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<ArgumentException>("XEP_CheckEmdFileInDirectory.CheckDirectorySave -> " + Resources.NO_DIRECTORY_4_CHECK + Resources.INPUTTED + directoryPath,
				!new DirectoryInfo(directoryPath).Exists);

			if (isReinforcementInputed)
			{
				//reinforcement.emd:
				CheckAndAddToMemberListFile(directoryPath, "Reinforcement.emd");
			}
			else
			{
				//delete file, if it is in filelist and exists:

				DirectoryInfo directory = new Tortetra.Win32.IO.DirectoryInfo(directoryPath);
				if (!directory.Exists)
				{
					return;
				}

				FileInfo[] list = directory.GetFiles();
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.NO_FILE_IN_DIRECTORY, list.Count() == 0);
				
				var tmp1 = from file in list where file.Name == "Reinforcement.emd" select file;
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.MORE_THAN_ONE + "Reinforcement.emd" + Resources.FILE, tmp1.Count() > 1);
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(Resources.MORE_THAN_ONE + "Reinforcement.emd" + Resources.FILE, tmp1.Count() == 0);
				tmp1.First().Delete();
				CheckAndRemoveFromMemberListFile(directoryPath, "Reinforcement.emd");
			}
		}

	#endregion METHODS
}
}
