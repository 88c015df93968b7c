/*
 * Builds the stages loading of the staged check section from EMD internal forces of the current
 * load combination. It needs the staged check section already set and attaches an empty loading
 * before looking up the combination. It then adds prestress loads from the Primary and Secondary
 * sub-results and a cross-section component load from the Initial sub-result, one entry per
 * prestress time.
 */
using MellaRia.Common;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.Concrete.Load;
using SyneLin.OpenModel.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdData.Interface;

namespace MellaRia.Mapping
{
	public class XEP_StagesLoadingMapping : XEP_BaseIomMapping
	{
		public XEP_StagesLoadingMapping() : base("Load.emd")
		{

		}

		public override void Run(XEP_MappingCurrentData mapCrtData)
		{

			if (mapCrtData.m_stagedCheckSection == null)
			{
				throw new Exception("Staged check section not set!");
			}
			var iIntForces = XEP_EmdDir.GetData().InternalForcesFile.GetInternalForces(-1);
			var iLoadData = XEP_EmdDir.GetData().LoadFile.GetLoad();

			// If either the force list or the load data is empty, the section gets no stages
			// loading at all.
			if (!iIntForces.Any() || !iLoadData.Any())
			{
				return;
			}

			StagesLoading stagesLoading = new StagesLoading
			{
				PrestressInputType = PrestressInputType.PrestressingForce,
				CssEffectType = CssEffectType.TakenFromCss

			};
			// Attached before the combination lookup, so a missing combination still leaves an
			// empty loading in place.
			mapCrtData.m_stagedCheckSection.StagesLoading = stagesLoading;

			var lcIntForce = iIntForces.FirstOrDefault(intForce => intForce.ID == mapCrtData.m_loadCombiData.ID);

			if (lcIntForce == null)
			{
				return;
			}

			XEP_ConStagesMapping conStagesMapping = new XEP_ConStagesMapping();
			// The same time list feeds both the prestress and the component loads.
			var timeList = conStagesMapping.GetPrestressTimeList(string.Empty, string.Empty);
			AddPrestressLoadsForLC(stagesLoading.PrestressLoad, lcIntForce, timeList);
			AddCSSComponentLoadsForLC(stagesLoading.CssComponentLoad, lcIntForce, timeList);
		}

		private void AddCSSComponentLoadsForLC(List<CssComponentLoading> cssComponentLoad, IXEP_EmdInternalForcesData InternalForces, List<double> timeList)
		{
			IXEP_EmdInternalForcesSubCombiData secondForces = InternalForces.InternalForceSubCombiData.FirstOrDefault(intf => intf.Name == "Initial");
			if (secondForces == null)
			{
				return;
			}

			// A single component loading with Id 1 gets one copy of the Initial forces per time,
			// and without an Initial sub-result nothing is added.
			var load = new CssComponentLoading {Id = 1 };
			foreach (var tl in timeList)
			{
				load.Loading.Add(new CssComponentTimeLoading() { Time = tl, Loading = secondForces.CopyForces() });
			}
			cssComponentLoad.Add(load);
		}
		private void AddPrestressLoadsForLC(List<PrestressLoading> PrestressLoad, IXEP_EmdInternalForcesData InternalForces, List<double> timeList)
		{
			IXEP_EmdInternalForcesSubCombiData primForces = InternalForces.InternalForceSubCombiData.FirstOrDefault(intf => intf.Name == "Primary");
			IXEP_EmdInternalForcesSubCombiData secondForces = InternalForces.InternalForceSubCombiData.FirstOrDefault(intf => intf.Name == "Secondary");
			// Both Primary and Secondary must exist, otherwise no prestress entries are added.
			if (primForces == null || secondForces == null)
			{
				return;
			}
			foreach (double tl in timeList)
			{
				PrestressLoading pl = new PrestressLoading
				{
					PrimaryForces = primForces.CopyForces(),
					SecondaryForces = secondForces.CopyForces(),
					Time = tl
				};
				PrestressLoad.Add(pl);
			}
		}
	}

}
