/*
 * Adds a stress load for each tendon of the current section to the stages loading, for the current
 * load combination. It needs the staged check section and its stages loading already set. Each
 * tendon's time list comes from its prestress stage and removal stage.
 */
using MellaRia.Common;
using SyneLin.OpenModel.Concrete.Load;
using System;
using System.Linq;
using JalteRex.EmdData.Interface;

namespace MellaRia.Mapping
{
	internal class XEP_TendonStressMapping : XEP_BaseIomMapping
	{
		public XEP_TendonStressMapping() : base("TendonStresses.emd")
		{
		}

		public override void Run(XEP_MappingCurrentData mapCrtData)
		{
			if (mapCrtData.m_stagedCheckSection == null)
			{
				throw new Exception("Staged check section not set!");
			}
			if (mapCrtData.m_stagedCheckSection.StagesLoading == null)
			{
				throw new Exception("Stages loading not set!");
			}

			XEP_ConStagesMapping conStagesMapping = new XEP_ConStagesMapping();
			var tendonList = XEP_EmdDir.GetData().TendonFile.GetTendonBars().Where(t => t.SectionID == mapCrtData.m_sectionID).ToList();
			for (int i = 0; i < tendonList.Count; i++)
			{
				IXEP_EmdTendonData emdTendon = tendonList[i];
				var tendonDir = XEP_EmdDir.GetTendon(emdTendon.TendonLink);
				if (tendonDir == null)
				{
					continue;
				}

				var tendonSectionID = emdTendon.TendonSectionID;
				// Stresses are matched on the tendon's own section ID rather than the mapped
				// section ID, and on the combination ID.
				var stressList = tendonDir.TendonStressesFile.GetTendonStresses().Where(t => t.SectionID == tendonSectionID && t.LcID == mapCrtData.m_loadCombiData.ID).ToList();
				if (stressList.Count == 0)
				{
					continue;
				}
				// Ids follow the list position, so tendons skipped above leave gaps.
				TendonComponentLoading tendonStressLoad = new TendonComponentLoading
				{
					Id = i + 1
				};
				TendonStressLoading stressLoading = new TendonStressLoading();
				string conStageId = string.Empty;
				string removedStageId = string.Empty;

				var tendonData = tendonDir.TendonGeomFile.GetTendonData();
				// Without tendon geometry data, both stage IDs stay empty strings.
				if (tendonData != null)
				{
					conStageId = tendonData.PrestressLcData.ConStageId;
					removedStageId = tendonData.StageRemovingData.ConStageId;
				}
				var timeList = conStagesMapping.GetPrestressTimeList(conStageId, removedStageId);
				foreach (var tl in timeList)
				{
					// Only the first matching record's FinalStress is used, and it is repeated at
					// every time.
					TendonTimeStressLoading stressStageLoad = new TendonTimeStressLoading
					{
						Time = tl,
						Stress = stressList[0].FinalStress
					};
					stressLoading.Stresses.Add(stressStageLoad);
				}
				tendonStressLoad.Loading = stressLoading;
				mapCrtData.m_stagedCheckSection.StagesLoading.TendonComponentLoad.Add(tendonStressLoad);
			}
		}


	}
}
