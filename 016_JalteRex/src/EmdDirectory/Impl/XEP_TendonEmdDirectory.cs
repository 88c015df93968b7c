/*
 * Owns eleven emd file objects for a tendon member directory and fills them from disk. The
 * constructor creates each object through XEP_EmdFactory. Load or LoadParallel then fills eight of
 * them from the member directory, and LoadSetups fills the remaining three from that directory's
 * parent. Every property getter, and also Load, LoadParallel and PrepareDirectory, first pass
 * IsApplicationPreStart to XEP_Exceptions.CheckBool. The flag therefore gates them, and the
 * constructor sets it to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using System.IO;

using Tortetra.Win32.IO;
using FileMode = Tortetra.Win32.IO.FileMode;
using FileAccess = Tortetra.Win32.IO.FileAccess;

using PrideLor.Exceptions;

using JalteRex.Infrastructure;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdData.Interface;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Impl;
namespace JalteRex.EmdDirectory.Impl
{
internal class XEP_TendonEmdDirectory : IXEP_TendonEmdDirectory
{
	#region ATTRIBUTES

		/// <summary>
		/// Readonly and assigned once in the constructor, which always replaces these null
		/// initializers. The load methods fill the factory-made objects in place rather than
		/// swapping them, so references taken from the properties stay current.
		/// </summary>
		private readonly IXEP_TendonGeomEmdFile		m_tendonGeomFile = null;
		private readonly IXEP_BeamMappingEmdFile	m_beamMappingFile = null;
		private readonly IXEP_TendonStressesEmdFile	m_tendonStressesFile = null;
		private readonly IXEP_TendonLossesEmdFile	m_tendonLossesFile = null;
		private readonly IXEP_PlacesEmdFile			m_placeFile = null;
		private readonly IXEP_LoadEmdFile			m_loadFile = null;
		private readonly IXEP_MaterialsEmdFile		m_materialEmdFile = null;
		private readonly IXEP_MemberInfoEmdFile		m_memberInfoFile = null;
		private readonly IXEP_CheckSettingsEmdFile	m_checkSettingsFile = null;
		private readonly IXEP_SetupEmdFile			m_setupFile = null;
		private readonly IXEP_SetupNAEmdFile		m_setupNAFile = null;
	#endregion ATTRIBUTES

	#region PROPERTIES
		/// <summary>
		/// Public setter, so callers can change the gate after construction. It is the only mutable
		/// state in the class.
		/// </summary>
		public bool IsApplicationPreStart { get; set; }
		public IXEP_TendonGeomEmdFile TendonGeomFile
		{
			get
			{
				// The check runs on each access, before the field is read. The other getters
				// repeat it.
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_tendonGeomFile;
			}
		}
		public IXEP_BeamMappingEmdFile BeamMappingFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_beamMappingFile;
			}
		}
		public IXEP_TendonStressesEmdFile TendonStressesFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_tendonStressesFile;
			}
		}
		public IXEP_TendonLossesEmdFile TendonLossesFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_tendonLossesFile;
			}
		}
		public IXEP_PlacesEmdFile PlaceFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_placeFile;
			}
		}
		public IXEP_LoadEmdFile LoadFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_loadFile;
			}
		}
		public IXEP_CheckSettingsEmdFile CheckSettingsFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_checkSettingsFile;
			}
		}
		public IXEP_SetupEmdFile SetupFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_setupFile;
			}
		}
		public IXEP_SetupNAEmdFile SetupNAFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_setupNAFile;
			}
		}
		public IXEP_MaterialsEmdFile MaterialEmdFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_materialEmdFile;
			}
		}
		public IXEP_MemberInfoEmdFile MemberInfoFile
		{
			get
			{
				PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
				return m_memberInfoFile;
			}
		}
	#endregion PROPERTIES

	#region METHODS
		/// <summary>
		/// All eleven objects are created empty up front. They hold data only after Load or
		/// LoadParallel, and LoadSetups, have run.
		/// </summary>
		public XEP_TendonEmdDirectory()
		{
			m_tendonGeomFile = XEP_EmdFactory.CreateTendonGeomEmdFile();
			m_beamMappingFile = XEP_EmdFactory.CreateBeamMappingEmdFile();
			m_tendonStressesFile = XEP_EmdFactory.CreateTendonStressesEmdFile();
			m_tendonLossesFile = XEP_EmdFactory.CreateTendonLossesEmdFile();
			m_materialEmdFile = XEP_EmdFactory.CreateMaterialsEmdFile();
			m_placeFile = XEP_EmdFactory.CreatePlacesEmdFile();
			m_loadFile = XEP_EmdFactory.CreateLoadEmdFile();
			m_checkSettingsFile = XEP_EmdFactory.CreateCheckSettingsEmdFile();
			m_setupFile = XEP_EmdFactory.CreateSetupEmdFile();
			m_setupNAFile = XEP_EmdFactory.CreateSetupNAEmdFile();				
			m_memberInfoFile= XEP_EmdFactory.CreateMemberInfo();
			IsApplicationPreStart = false;
		}
		/// <summary>
		/// Loads the eight member files in order from emdDirPath. An exception from one file stops
		/// the rest, leaving the later objects unloaded. Setup, SetupNA and CheckSettings are not
		/// read here.
		/// </summary>
		public void Load(string emdDirPath)
		{
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);

			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"TendonGeom.emd", m_tendonGeomFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"BeamMapping.emd", m_beamMappingFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"TendonStresses.emd", m_tendonStressesFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"TendonLosses.emd", m_tendonLossesFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"Materials.emd", m_materialEmdFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"Places.emd", m_placeFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"Load.emd", m_loadFile);
			XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"MemberInfo.emd", m_memberInfoFile);
		}

		/// <summary>
		/// Loads the same eight files as Load, each on its own task. Every task fills a different
		/// field object and shares only the read-only path, so no two tasks write into the same
		/// object.
		/// </summary>
		public void LoadParallel(string emdDirPath)
		{
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
			List<Task> tasks = new List<Task>();

			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"TendonGeom.emd", m_tendonGeomFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"BeamMapping.emd", m_beamMappingFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"TendonStresses.emd", m_tendonStressesFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"TendonLosses.emd", m_tendonLossesFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"Materials.emd", m_materialEmdFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"Places.emd", m_placeFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"Load.emd", m_loadFile)));
			tasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, @"MemberInfo.emd", m_memberInfoFile)));

			try
			{
				// WaitAll waits for every task, even when some fail, and then throws one
				// AggregateException holding all failures.
				Task.WaitAll(tasks.ToArray());
			}
			catch (AggregateException ex)
			{
				// Flatten lifts nested AggregateExceptions into a single level. The caller
				// receives a new exception listing every failed file, not only the first.
				throw ex.Flatten();
			}
		}

		/// <summary>
		/// Reads from the parent of emdDirPath: for C:\proj\member1 the three files come from
		/// C:\proj. With a trailing separator, as in C:\proj\member1\, GetParent yields
		/// C:\proj\member1 itself. For a root path it yields null, so parent.FullName throws. No
		/// IsApplicationPreStart check runs here.
		/// </summary>
		public void LoadSetups(string emdDirPath)
		{
			System.IO.DirectoryInfo parent = System.IO.Directory.GetParent(emdDirPath);
			
			XEP_FileManipulator.OpenAndLoadFile(parent.FullName, @"Setup.emd", m_setupFile);
			XEP_FileManipulator.OpenAndLoadFile(parent.FullName, @"SetupNA.emd", m_setupNAFile);
			XEP_FileManipulator.OpenAndLoadFile(parent.FullName, @"CheckSettings.emd", m_checkSettingsFile);
		}

		public void PrepareDirectory(int sectionID)
		{
			PrideLor.Exceptions.XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
		}
	#endregion METHODS
};
}
