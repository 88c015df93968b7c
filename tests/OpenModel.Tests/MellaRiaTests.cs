using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalteRex.EmdData.Interface;
using MellaRia;
using MellaRia.CheckResults;
using MellaRia.Mapping;
using PrideZa.RcsController;
using SyneLin.OpenModel.Concrete.CheckResult;
using SyneLin.OpenModel.Message;
using Xunit;

namespace OpenModel.Tests
{
    /// <summary>A copy of Data/Emd (the setups and the member folder B1) in a new temporary folder.</summary>
    internal static class EmdFolder
    {
        public static string Copy()
        {
            string target = Path.Combine(Path.GetTempPath(), "mellaria_" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Emd");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(target, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }

            return target;
        }
    }

    public class MellaRiaTests
    {
        [Fact]
        public void EmdDataOfAMemberBecomesAnRcsRequestAndItsResultComesBackAsTheCapacityRow()
        {
            string root = EmdFolder.Copy();
            try
            {
                XEP_EmdDir.Instance.Create(Path.Combine(root, "B1"));
                XEP_EmdDir.PrepareDataForSection(1);
                IXEP_EmdLoadCombiData combi = XEP_EmdDir.GetData().LoadFile.GetLoad().First(c => c.ID == 2);
                var data = new XEP_MappingCurrentData { m_sectionID = 1, m_origSectionID = 1, m_loadCombiData = combi };
                data.ResetData();
                // XEP_ConcreteMemberDataFromSetupMapping is left out: it holds a WPF value converter, which Mono cannot load.
                var mappings = new XEP_BaseIomMapping[]
                {
                    new XEP_ConcreteMaterialMapping(), new XEP_ReinforcementMaterialMapping(), new XEP_CheckMember1DMapping(),
                    new XEP_StagedCheckSectionMapping(), new XEP_CrossSectionMapping(), new XEP_ReinforcementMapping(),
                    new XEP_SetupMapping(), new XEP_StagesLoadingMapping(), new XEP_ExtremeInputLoad(),
                };
                foreach (var mapping in mappings)
                {
                    mapping.Run(data);
                }

                List<ConcreteCheckResults> results;
                using (var controller = new IdeaRcsController())
                {
                    Assert.True(controller.OpenIdeaProjectFromIdeaOpenModel(data.m_iom, "B1", out OpenMessages messages));
                    controller.Calculate(null);
                    results = controller.GetResultOnSection((List<int>)null).Select(s => s.ExtremeResults[data.m_extremeInx]).ToList();
                }

                var section = XEP_EmdDir.GetPlaceFile().GetSectionsData().First(s => s.ID == 1);
                SectionResult row = new XEP_CapacityCheckResults().CalculateResultForSectionCombi(section, combi, results);
                // N_Ed, M_Edy and the diagram utilisation; N_Rd at M_Edy on the tension (+) and compression (-) side
                Assert.Equal(-70000, row.doubleValues[7]);
                Assert.Equal(100000, row.doubleValues[8]);
                Assert.InRange(row.doubleValues[12], 0.4, 0.6);
                Assert.True(row.doubleValues[1] > 0 && row.doubleValues[4] < -2e6);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
