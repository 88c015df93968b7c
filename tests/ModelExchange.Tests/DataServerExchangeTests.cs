/*
 * Exercises the exchange between the data server, Nordevan JSON files and the analysis model. The
 * server-backed tests build a Nordevan sample model, convert it to the analysis model and import
 * it into a data server. From there they check three things. JSON export must mention every beam.
 * Exporting and re-importing into an empty server must reproduce the element counts per class. An
 * update with an edited model must change only what was edited. The JSON test checks that two
 * files compare equal when numbers differ beyond six decimals.
 */
using System;
using System.IO;
using System.Linq;
using DataServer;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Xunit;

namespace ModelExchange.Tests
{
    public class DataServerExchangeTests
    {
        [Fact]
        public unsafe void Model_in_the_data_server_is_exported_to_Nordevan_json_and_the_analysis_model_and_imported_back_into_an_empty_data_server()
        {
            // The body runs on the shared worker thread of MainProgramThread, and any exception is
            // rethrown here on the test thread.
            MainProgramThread.Run(() =>
            {
                var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);
                // The sample model is converted to the analysis model by the conversion service.
                // The result is the reference that the server round trip is compared against.
                var adm = JalvaVexConversionIntegrationService.Instance().GetConversionService<IExchangeNordevanToAdm>().Exchange(new ExchangeNordevanToCoreContext(nordevan)).Model;
                var service = new ModelExchangerService.ModelExchangerService();
                // The second server stays untouched until the exported model is imported into it.
                using (var server = new DsServer())
                using (var empty = new DsServer())
                {
                    // The server's handle is passed as an unsigned number. A status other than Ok
                    // prints the captured exception.
                    var import = service.ImportCoreModel((ulong)server.Unknown, adm);
                    Assert.True(import.Status == AdmChangeStatus.Ok, import.Exception?.ToString());

                    var json = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                    // The export writes JSON files into the temporary folder. They are read and
                    // joined into one string, and the folder is deleted before the beam names are
                    // searched for.
                    Assert.True(service.ExportNordevanModel(json, server.Unknown, true));
                    var written = string.Concat(Directory.GetFiles(json, "*.json").Select(File.ReadAllText));
                    Directory.Delete(json, true);
                    Assert.All(nordevan.AllObjects.OfType<NordevanStructuralCurveMember>(), member => Assert.Contains(member.Name, written));

                    // The model read back from the server is compared by type and name with the
                    // one imported.
                    var exported = service.ExportCoreModel((ulong)server.Unknown, null);
                    Assert.True(exported.Status == AdmChangeStatus.Ok, exported.Info?.Message + exported.Exception);
                    // Names sorts the "Type:Name" keys, so the comparison does not depend on
                    // object order.
                    Assert.Equal(Names(adm), Names(exported.Model));

                    var back = service.ImportCoreModel((ulong)empty.Unknown, exported.Model);
                    Assert.True(back.Status == AdmChangeStatus.Ok, back.Exception?.ToString());
                    // Both servers must end up with the same number of elements for each class id,
                    // which checks the export and re-import as a whole.
                    Assert.Equal(server.Elements.GroupBy(x => x.ClassId).ToDictionary(x => x.Key, x => x.Count()), empty.Elements.GroupBy(x => x.ClassId).ToDictionary(x => x.Key, x => x.Count()));
                }
            });
        }

        [Fact]
        public unsafe void Update_of_the_data_server_with_a_changed_analysis_model_moves_a_node_deletes_a_combination_and_keeps_the_other_elements()
        {
            MainProgramThread.Run(() =>
            {
                var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);
                var adm = JalvaVexConversionIntegrationService.Instance().GetConversionService<IExchangeNordevanToAdm>().Exchange(new ExchangeNordevanToCoreContext(nordevan)).Model;
                var service = new ModelExchangerService.ModelExchangerService();
                using (var server = new DsServer())
                {
                    Assert.Equal(AdmChangeStatus.Ok, service.ImportCoreModel((ulong)server.Unknown, adm).Status);
                    // A snapshot of the elements before the update, used at the end to check which
                    // ones survived.
                    var before = server.Elements.ToList();
                    var changed = service.ExportCoreModel((ulong)server.Unknown, null).Model;
                    var node = changed.OfType<StructuralPointConnection>().First();
                    // The first node is moved 1 m along X in the exported copy only. The server
                    // does not change until the update call.
                    node.X += UnitsNet.Length.FromMeters(1);
                    var combination = changed.OfType<StructuralLoadCombination>().First();
                    // Removing the combination from the edited model should delete it from the
                    // server on update.
                    new AnalysisModelService().RemoveItemFromModel(changed, combination);

                    var update = service.UpdateWithCoreModel((ulong)server.Unknown, changed);

                    Assert.True(update.Status == AdmChangeStatus.Ok, update.Exception?.ToString());
                    var exported = service.ExportCoreModel((ulong)server.Unknown, null);
                    Assert.True(exported.Status == AdmChangeStatus.Ok, exported.Info?.Message + exported.Exception);
                    var after = exported.Model;
                    // The node's new X must survive the update and the following export.
                    Assert.Equal(node.X, after.OfType<StructuralPointConnection>().Single(x => x.Name == node.Name).X);
                    Assert.DoesNotContain(combination.Name, after.OfType<StructuralLoadCombination>().Select(x => x.Name));
                    // The element ids must match the snapshot in the same order with the
                    // combination left out. So every other element is kept rather than deleted and
                    // recreated.
                    Assert.Equal(before.Where(x => x.Name != combination.Name).Select(x => x.Id), server.Elements.Select(x => x.Id));
                }
            });
        }

        [Fact]
        public unsafe void Json_files_compare_equal_when_their_numbers_agree_to_six_decimals_and_unequal_when_one_value_differs()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            var first = Path.Combine(folder, "first.json");
            var rounded = Path.Combine(folder, "rounded.json");
            var other = Path.Combine(folder, "other.json");
            File.WriteAllText(first, "{\"Name\":\"B1\",\"Length\":5.0000001,\"Height\":3.0}");
            File.WriteAllText(rounded, "{\"Name\":\"B1\",\"Length\":5.0000002,\"Height\":3.0}");
            File.WriteAllText(other, "{\"Name\":\"B1\",\"Length\":5.0000001,\"Height\":3.5}");
            // The comparison takes raw character pointers, so the path strings are pinned for the
            // duration of the calls.
            fixed (char* firstPath = first, roundedPath = rounded, otherPath = other)
            {
                Assert.True(AdmToAdm.AdmToAdmHelper.CompareJsonFiles(firstPath, roundedPath));
                Assert.False(AdmToAdm.AdmToAdmHelper.CompareJsonFiles(firstPath, otherPath));
            }

            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Each object becomes "TypeName:Name" and the list is sorted, which lets two models be
        /// compared as sets of names.
        /// </summary>
        private static string[] Names(System.Collections.Generic.IEnumerable<IAnalysisObject> model) => model.Select(x => x.GetType().Name + ":" + x.Name).OrderBy(x => x).ToArray();
    }
}
