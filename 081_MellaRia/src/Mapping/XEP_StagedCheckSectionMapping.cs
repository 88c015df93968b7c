/*
 * Creates one staged check section for the current check member, adds it to the model and stores
 * it on the shared mapping data for later mappings.
 */
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.Result;
using System;

namespace MellaRia.Mapping
{
	public class XEP_StagedCheckSectionMapping : XEP_BaseIomMapping
	{

		public XEP_StagedCheckSectionMapping() : base("")
		{

		}

		public override void Run(XEP_MappingCurrentData mapCrtData)
		{
			// The check member has to be mapped before this runs.
			if (mapCrtData.m_checkMember == null)
			{
				throw new Exception("Check member not set!");
			}

			StagedCheckSection stagedCheckSection = new StagedCheckSection
			{
				Description = "S 1",
				CheckMember = new ReferenceElement(mapCrtData.m_checkMember)
			};

			mapCrtData.m_iom.AddObject(stagedCheckSection);
			mapCrtData.m_stagedCheckSection = stagedCheckSection;
		}
	}
}
