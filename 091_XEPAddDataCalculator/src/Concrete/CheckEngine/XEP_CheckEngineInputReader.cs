/*
 * Loads the EMD data of one add data item and prepares the check result manager for it. ReadInput
 * runs three steps in order. First it loads the beam directory and sets the read-write service's
 * member path, section and member IDs and section position. Next it builds the result combinations
 * from the internal forces and loads of the loaded files. Finally it has the load combination
 * reader fill from the EMD directory and the settings.
 */
using System;
using System.Collections.Generic;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using XEP_AddDataCalculator.Abstract.ProcessHelp;
using GalnoNo.Abstract.Repository;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Exceptions;
using PrideLor.Services;
using XEP_EmdReadWrite.Interfaces;
using JalteRex.EmdDirectory.Interface;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckServices.Abstract.Bootstrap;
using Path = Tortetra.Win32.IO.Path;


namespace XEP_AddDataCalculator.Concrete.CheckEngine;

public class XEP_CheckEngineInputReader : IXEP_CheckEngineInputReader
{
	private readonly IXEP_LoadCombiInfoFromEmdData m_loadCombiInfoFromEmdData;
	private readonly IXEP_DialogService m_dialogService;
	private readonly IXEP_EmdDirectory m_emdDirService;
	private readonly IXEP_EmdReadWriteService m_readWriteService;
	private readonly IXEP_SDFCalcCheckSettings m_settingService;
	private readonly IXEP_ProcessKiller m_killer;
	private readonly IXEP_CheckResultManager m_manager;

	public XEP_CheckEngineInputReader(IXEP_DialogService dialogService, IXEP_LoadCombiInfoFromEmdData loadCombiInfoFromEmdData,
		IXEP_ProcessKiller killer, IXEP_EmdDirectory emdDirService, IXEP_SDFCalcCheckSettings settingService,
		IXEP_EmdReadWriteService readWriteService, IXEP_CheckResultManager manager)
	{
		m_loadCombiInfoFromEmdData = loadCombiInfoFromEmdData;
		m_readWriteService = readWriteService;
		m_emdDirService = emdDirService;
		m_dialogService = dialogService;
		m_settingService = settingService;
		m_killer = killer;
		m_manager = manager;
	}

	public void ReadInput(IXEP_RepoAddDataItem item)
	{
		XEP_Exceptions.CheckNull<ArgumentNullException>(item);
		// The later steps read files through m_emdDirService, so the directory must be loaded
		// first.
		ReadMemberEmdData(item);
		PrepareCheckManager(); 
		m_loadCombiInfoFromEmdData.Load(m_emdDirService, m_settingService);
	}

	private void ReadMemberEmdData(IXEP_RepoAddDataItem addData)
	{
		// Any failure while loading shows the full exception and kills the process instead of
		// rethrowing it.
		try
		{
			string beamDir = Path.Combine(addData.AddDataDir, addData.EmdSetting.BeamDir);
			m_emdDirService.Load(beamDir);
			m_emdDirService.PrepareDirectory(addData.EmdSetting.SectionID);

			m_readWriteService.EmdDataContext.MemberPath = beamDir;
			m_readWriteService.EmdDataContext.SectionID = addData.EmdSetting.SectionID;
			m_readWriteService.EmdDataContext.MemberID = addData.EmdSetting.BeamID;
			m_readWriteService.EmdDataContext.SectionDx = m_emdDirService.PlaceFile.GetSectionPos(addData.EmdSetting.SectionID);
		}
		catch(Exception ex)
		{
			m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
			m_killer.Kill();
		}
	}

	private void PrepareCheckManager()
	{
		m_manager.ResultsCombi.CreateFrom(m_emdDirService.InternalForcesFile.GetInternalForces(-1),
			m_emdDirService.LoadFile.GetLoad());

		// The predicate accepts every check, so all configured checks feed both the combination
		// update and the check results.
		IEnumerable<KeyValuePair<int, IXEP_SDFCheckInfo>> checkSettings = m_settingService.GetAllChecksInfo(item => true);

		m_manager.ResultsCombi.UpdateChecks(checkSettings);
		m_manager.ResultsChecks.CreateFrom(checkSettings);
	}
}
