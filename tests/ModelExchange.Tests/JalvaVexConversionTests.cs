/*
 * Tests of the services that convert between a builder model and the analysis model, checking the
 * conversion results and the change sets they produce. Tests that use the conversion services run
 * their body through MainProgramThread.Run. They cover a storey round trip, a JSON export that has
 * to fail, the preparation of an update against stored items, the rule for which load types are
 * exported, and the connector configuration file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Export;
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelConversion.ConversionUtils.Utils;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.JalvaVex.Conversion.Contracts.NordevanModelUtils;
using DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;
using DraneNia.JalvaVex.Conversion.Models.ModelExchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using ModelExchanger.Tortetra.DataAccess.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;
using Xunit;

namespace ModelExchange.Tests
{
    public class JalvaVexConversionTests
    {
        [Fact]
        public void Model_with_storeys_exchanged_to_the_analysis_model_and_back_gets_storeys_in_order_with_their_heights()
        {
            MainProgramThread.Run(() =>
            {
                var service = JalvaVexConversionIntegrationService.Instance();
                var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);
                // Adds a storey at zero height to a model created with model info.
                nordevan.Add(NordevanStructuralStoreyBuilder.Setup().WithHeight(Length.Zero).Build());

                var adm = service.GetConversionService<IExchangeNordevanToAdm>().Exchange(new ExchangeNordevanToCoreContext(nordevan));
                // A failed conversion shows the exception message as the reason the assertion
                // failed.
                Assert.True(adm.Status == AdmChangeStatus.Ok, adm.Exception?.Message);

                var back = service.GetConversionService<IExchangeAdmToNordevan>().Exchange(new ExchangeCoreToNordevanContext(adm.Model));
                Assert.True(back.Status == AdmChangeStatus.Ok, back.Exception?.ToString());
                var storeys = back.Model.AllObjects.OfType<NordevanStructuralStorey>().ToList();
                // Levels come back sorted as 0, 3 and 6 m, and the first two storeys each report a
                // height of 3 m, which matches the spacing between their levels.
                Assert.Equal(new[] { 0.0, 3.0, 6.0 }, storeys.Select(x => x.HeightLevel.Meters));
                Assert.Equal(new[] { 3.0, 3.0 }, storeys.Take(2).Select(x => x.GetHeight().Meters));
            });
        }

        [Fact]
        public void Analysis_model_whose_Nordevan_export_result_is_missing_is_reported_and_not_written_to_json()
        {
            MainProgramThread.Run(() =>
            {
                var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);
                var adm = JalvaVexConversionIntegrationService.Instance().GetConversionService<IExchangeNordevanToAdm>().Exchange(new ExchangeNordevanToCoreContext(nordevan));
                Assert.True(adm.Status == AdmChangeStatus.Ok, adm.Exception?.Message);
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

                // The result of a plain conversion lacks the export result this method needs, so
                // it returns false, marks the result's info as not ok and writes no file at the
                // path.
                Assert.False(ExportSAFDataHelp.CreateJsonFromNordevanToCore(adm, path));
                Assert.False(adm.Info.IsOk);
                Assert.False(File.Exists(path));
            });
        }

        [Fact]
        public void Update_of_a_stored_model_lists_the_changed_member_for_update_the_missing_one_for_delete_and_the_new_one_for_create()
        {
            MainProgramThread.Run(() =>
            {
                var nordevan = new NordevanModelBuilder().CreateModel();
                // Comparing the exact type leaves out subclasses, so only plain curve members
                // count as beams.
                var beams = nordevan.AllObjects.OfType<NordevanStructuralCurveMember>().Where(x => x.GetType() == typeof(NordevanStructuralCurveMember)).ToList();
                var classGuid = NordevanPropertyUtils.FindNordevanClassGuid(typeof(NordevanStructuralCurveMember));
                var stored = new NordevanDataServer();
                // Stores the first beam under its own Id with number 7, so that beam should end up
                // in the update set.
                stored.AddItem(new NordevanDataServerItem(classGuid, beams[0].Id, 7, beams[0].Name) { SpecificData = new NordevanDataServerItemSpecificDataBeam() });
                // A random Guid that no model object has, with number 8, so this item should end
                // up in the delete set.
                var deleted = new NordevanDataServerItem(classGuid, Guid.NewGuid(), 8, "deleted beam") { SpecificData = new NordevanDataServerItemSpecificDataBeam() };
                stored.AddItem(deleted);

                var treeMaker = JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanModelService>();
                // Compares the stored items with the current model and splits the difference into
                // update, delete and create models.
                var change = new AdmModelChangePreparator(new AdmChangeBase(treeMaker)).PrepareUpdateModel(stored, nordevan);

                Assert.Equal(AdmChangeStatus.Ok, change.Status);
                var updated = Assert.Single(change.UpdateModel.AllObjects.OfType<NordevanStructuralCurveMember>());
                // The updated beam keeps the model's Id and takes the stored number 7 as its
                // NordevanId.
                Assert.Equal((beams[0].Id, 7), (updated.Id, updated.NordevanId));
                Assert.Equal(new[] { 8 }, change.DeleteModel.GetAllItems().Select(x => x.DsId));
                // Every plain beam except the first one is new, and they are listed in the model's
                // order.
                Assert.Equal(beams.Skip(1).Select(x => x.Id), change.CreateModel.AllObjects.OfType<NordevanStructuralCurveMember>().Where(x => x.GetType() == typeof(NordevanStructuralCurveMember)).Select(x => x.Id));
            });
        }

        [Fact]
        public void Generated_surface_loads_are_exported_in_masonry_mode_only()
        {
            Assert.True(ExportHelpTortetraToNordevan.IsTypeValidForExport(true, true, typeof(NordevanStructuralGeneratedSurfaceAction)));
            // Only the second flag differs between the two calls; the generated surface action is
            // accepted only when it is true, which the test name ties to masonry mode.
            Assert.False(ExportHelpTortetraToNordevan.IsTypeValidForExport(true, false, typeof(NordevanStructuralGeneratedSurfaceAction)));
        }

        [Fact]
        public void Zennelia_connector_configuration_is_well_formed_xml_naming_the_selected_element()
        {
            var element = Guid.NewGuid();
            // Writes a configuration file for the given element and returns its path; the file is
            // deleted in finally.
            var path = new ZenneliaLauncher(null, null).CreateZenneliaBimConnectorConfigurationFile(element);
            try
            {
                var configuration = new XmlDocument();
                configuration.Load(path);
                // The Guid element under ElementPreSelection must hold the element's Guid in its
                // default string form.
                Assert.Equal(element.ToString(), configuration.SelectSingleNode("/BimConnectorConfiguration/ElementPreSelection/Guid").InnerText);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
