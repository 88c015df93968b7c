/*
 * Connects the add data repository to the input service. ReadAddDataRepository loads the
 * repository from the file path in the input's AddDataRepositorySetting, and AddDataRepo exposes
 * the same repository object that was passed to the constructor.
 */
using System;
using XEP_AddDataCalculator.Abstract.Calculator;
using GalnoNo.Abstract.Input;
using GalnoNo.Abstract.Repository;
using PrideLor.Exceptions;


namespace XEP_AddDataCalculator.Concrete.Calculator;

public class XEP_AddDataPreparator : IXEP_AddDataPreparator
{
	private readonly IGalnoNo m_inputService;


	public XEP_AddDataPreparator(IXEP_AddDataRepository addDataRepo, IGalnoNo inputService)
	{
		XEP_Exceptions.CheckNull<ArgumentException>(addDataRepo, inputService);
		m_inputService = inputService;
		AddDataRepo = addDataRepo;
	}

	public IXEP_AddDataRepository AddDataRepo { get; private set; }

	public void ReadAddDataRepository()
	{
		AddDataRepo.ReadXmlInputFile(m_inputService.AddDataRepositorySetting.RepositoryFilePath);
	}
}
