/*
 * Adds prestressing tendon bars for the current section to the first reinforced cross section.
 * Bars are filtered by section ID, and each bar's tendon directory supplies its geometry and
 * material. That material must already exist in the model under the same name. With no bars in the
 * section, it sets the no-prestress flag instead.
 */
using MellaRia.Common;
using SyneLin.OpenModel;
using SyneLin.OpenModel.CrossSection;
using System.Linq;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Interface;

namespace MellaRia.Mapping
{
	internal class XEP_TendonMapping : XEP_BaseIomMapping
	{
		public XEP_TendonMapping() : base("Tendons.emd")
		{
		}

		public override void Run(XEP_MappingCurrentData mapCrtData)
		{
			var iom = mapCrtData.m_iom;
			var rcs = mapCrtData.m_reinforcedCrossSections.FirstOrDefault();
			// Without a reinforced cross section nothing is mapped and the no-prestress flag stays
			// unchanged.
			if (rcs == null)
			{
				return;
			}

			AddTendons(mapCrtData, iom, rcs, mapCrtData.m_sectionID);
		}

		private void AddTendons(XEP_MappingCurrentData mapCrtData, OpenModel iomModel, ReinforcedCrossSection rcs, long sectionID)
		{
			var tendonbarList =
				XEP_EmdDir.GetData().TendonFile.GetTendonBars().Where(t => t.SectionID == sectionID).ToList();
			if (tendonbarList.Count == 0)
			{
				mapCrtData.m_noPrestressReinfInSection = true;
				return;
			}
			XEP_ConStagesMapping conStagesMapping = new XEP_ConStagesMapping();
			// Ids come from the list position, so skipped tendons leave gaps; e.g. if the second
			// is skipped, the ids are 1 and 3.
			for (var index = 0; index < tendonbarList.Count; index++)
			{
				IXEP_EmdTendonData tb = tendonbarList[index];
				var tendonFile = XEP_EmdDir.GetTendon(tb.TendonLink);
				if (tendonFile == null)
				{
					continue;
				}
				var tgd = tendonFile.TendonGeomFile.GetTendonData();
				string matName = tendonFile.MaterialEmdFile.GetMaterialName4MaterialIDOrName(tgd.RefMaterial);
				var prestressMat = iomModel.MatPrestressSteel.FirstOrDefault(mat => mat.Name == matName);
				if (prestressMat == null)
				{
					continue;
				}
				// Strand count is elements per tendon times tendons per group, e.g. 7 and 2 give
				// 14; cables map to Tendon and other types to External.
				TendonBar iomTendonBar = new TendonBar
				{
					Id = index + 1,
					Material = new ReferenceElement(prestressMat),
					Point = new SyneLin.OpenModel.Geometry2D.Point2D { X = tb.X, Y = tb.Y },
					NumStrandsInTendon = tgd.NumElemnsInTendon * tgd.NumTendonsInGroup,
					Phase = conStagesMapping.GetPrestressingPhase(tgd.PrestressLcData.ConStageId),
					TendonType = tgd.TendonType == XEP_eTendonBarType.Cable ? TendonBarType.Tendon : TendonBarType.External,
					PrestressingOrder = 1,
					PrestressReinforcementType = tgd.TendonType == XEP_eTendonBarType.TendonBar ?
						FatigueTypeOfPrestressingSteel.TendonBar : tgd.DuctMaterial == 0 ? FatigueTypeOfPrestressingSteel.Bonded : FatigueTypeOfPrestressingSteel.Unbonded
				};

				// Only cables get a duct, placed at the bar's position; duct material 0 gives
				// steel and any other value gives plastic.
				if (tgd.TendonType == XEP_eTendonBarType.Cable)
				{
					var duct = new TendonDuct()
					{
						Id = index + 1,
						Point = new SyneLin.OpenModel.Geometry2D.Point2D() { X = tb.X, Y = tb.Y },
						MaterialDuct = tgd.DuctMaterial == 0 ? MaterialDuct.Steel : MaterialDuct.Plastic,
						Diameter = tgd.D
					};
					iomTendonBar.TendonDuct = duct;
				}
				rcs.TendonBars.Add(iomTendonBar);
			}
		}

	}
}
