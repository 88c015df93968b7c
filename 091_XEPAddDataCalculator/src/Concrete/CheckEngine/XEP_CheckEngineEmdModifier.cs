/*
 * Rewrites the member's EMD files for one add data item. For a section item, it loads the
 * reinforcement layout from its serialization file, prepares the steel material for it and writes
 * it into the beam directory. For a member item that has no reinforcement entered, it prepares
 * shapes from the shear layouts and writes the active layout only when the reload helper reports
 * success. It then records each template's name, check type and calculated flag, sets the add data
 * name and saves the section check file into the beam directory.
 */
using System;
using System.Linq;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using GalnoNo.Abstract.Repository;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;
using JalteRex.Infrastructure;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Input;
using XEP_SectionCheckServices.Concrete.EmdHelp;
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.EmdModification;
using ZalraVanProperties.Model.Abstract.Serialization;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Abstract.Layouts;
using XEP_Prism.Interfaces;
using Path = Tortetra.Win32.IO.Path;


namespace XEP_AddDataCalculator.Concrete.CheckEngine;

public class XEP_CheckEngineEmdModifier : IXEP_CheckEngineEmdModifier
{
	private readonly IXEP_ReloadHelperMember m_reloadHelperMember;
	private readonly IZalraVanPropertiesManager m_propertiesModelManager;
	private readonly IXEP_ShapePreparator m_shapePreparator;
	private readonly IXEP_EmdDirectory m_emdDirService;
	private readonly IXEP_SDFCalcCheckSettings m_settingService;
	private readonly IXEP_Resolver<IXEP_ReinforcementLayout> m_actualLayoutRes;
	private readonly IXEP_ReinfLayoutSerializer m_layoutSerializer;
	private readonly IXEP_EmdModificator m_emdModificator;
	private readonly IXEP_MaterialPreparator4SectionAddData m_materialPreparator4SectionAddData;

	public XEP_CheckEngineEmdModifier(IXEP_EmdDirectory emdDirService, IXEP_SDFCalcCheckSettings settingService,
		IXEP_ReinfLayoutSerializer layoutSerializer, IXEP_EmdModificator emdModificator,
		IZalraVanPropertiesManager propertiesModelManager, IXEP_ShapePreparator shapePreparator,
		IXEP_ReloadHelperMember reloadHelperMember, IXEP_MaterialPreparator4SectionAddData materialPreparator4SectionAddData,
		IXEP_Resolver<IXEP_ReinforcementLayout> actualLayoutRes)
	{
		m_reloadHelperMember = reloadHelperMember;
		m_shapePreparator = shapePreparator;
		m_propertiesModelManager = propertiesModelManager;
		m_emdModificator = emdModificator;
		m_actualLayoutRes = actualLayoutRes;
		m_layoutSerializer = layoutSerializer;
		m_emdDirService = emdDirService;
		m_settingService = settingService;
		m_materialPreparator4SectionAddData = materialPreparator4SectionAddData;
	}

	public void ModifyEmd(IXEP_RepoAddDataItem item)
	{
		XEP_Exceptions.CheckNull<ArgumentNullException>(item);
		// Calculation types other than section and member skip both branches and go straight to
		// the template loop.
		if(item.AddDataCalculationType == XEP_eAddDataCalculationType.eEmdSection)
		{
			// Load fills the resolved layout before the material preparation and the EMD writer
			// use it.
			IXEP_ReinforcementLayout layout = m_actualLayoutRes.Resolve();
			m_layoutSerializer.Load(layout, item.ReinfLayoutSerializationFilePath);
			string materialName = m_emdDirService.GetBaseSteelMaterialName();
			m_materialPreparator4SectionAddData.Run(m_emdDirService.MaterialEmdFile, layout, materialName);
			m_emdModificator.Run(layout, Path.Combine(item.AddDataDir, item.EmdSetting.BeamDir));
		}
		else
		{
			if(item.AddDataCalculationType == XEP_eAddDataCalculationType.eEmdMember)
			{
				// If reinforcement is already entered, the member branch changes nothing, and only
				// the template and name steps below run.
				if(!m_emdDirService.ReinforcementFile.IsReinforcementInputed())
				{
					m_shapePreparator.Run(m_propertiesModelManager.ShapeManager,
						m_propertiesModelManager.LayoutManager.ShearLayoutData.Layouts.Items.Values);
					if(m_reloadHelperMember.Run(m_propertiesModelManager.ShapeManager, m_propertiesModelManager.LayoutManager))
					{
						m_emdModificator.Run(m_propertiesModelManager.LayoutManager.ActiveLayout, Path.Combine(item.AddDataDir, item.EmdSetting.BeamDir));
					}
				}
			}
		}

		foreach(IXEP_RepoTemplate template in item.Templates.Items)
		{
			IXEP_SdfTemplateSetting sdfControlInfo = m_settingService.GetTemplate(template.ClcID);
			// A ClcID with no matching template in the settings throws InvalidOperationException,
			// so the section check file is not saved.
			XEP_Exceptions.CheckNull<InvalidOperationException>(sdfControlInfo);
			m_emdDirService.SectionCheckFile.SetTemplateName(sdfControlInfo.TemplateName,
				XEP_CheckTypeConverter.Convert(sdfControlInfo.Check), sdfControlInfo.Calculated);
		}

		m_emdDirService.SectionCheckFile.SetAddDataName(item.AddDataName);
		// This is the same beam directory that both branches above wrote to, so the section check
		// file is saved next to the modified EMD data.
		string emdFullPath = Path.Combine(item.AddDataDir, item.EmdSetting.BeamDir);

		m_emdDirService.SectionCheckFile.SaveFile(emdFullPath);
	}

	public void RepairIsSelected(IXEP_RepoAddDataItem addData)
	{
		XEP_Exceptions.CheckNull<ArgumentNullException>(addData);
		int counter = 0;
		// Keys are template positions counted from zero in repository order. For example, three
		// templates marked selected, not selected, selected give {0: true, 1: false, 2: true};
		// counter is local, so each call starts again at zero.
		m_settingService.RepairIsSelected(
			addData.Templates.Items.ToDictionary(item => counter++, item => item.IsSelected));
	}
}
