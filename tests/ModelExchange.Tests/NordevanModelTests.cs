/*
 * Checks the sample Nordevan model and the type order the exchange uses. One test builds the model
 * with its information, looks up a beam by id and by type and name, drains the dependency model in
 * two calls, and checks that each type comes after the types it depends on. The other test checks
 * that the combination builder keeps the category it is given.
 */
using System;
using System.Linq;
using GarveNor.Helpers;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Xunit;

namespace ModelExchange.Tests
{
    public class NordevanModelTests
    {
        [Fact]
        public void Sample_model_is_found_by_id_and_name_ordered_by_dependencies_and()
        {
            // With addModelInfo set, the builder fills ModelInformation, which the assertion below
            // needs.
            var model = new NordevanModelBuilder().CreateModel(addModelInfo: true);

            var beam = model.AllObjects.OfType<NordevanStructuralCurveMember>().First();
            // Both lookups must hand back the very same instance, so the test uses Assert.Same
            // rather than an equality check.
            Assert.Same(beam, model.GetItemForGuid(beam.Id));
            Assert.Same(beam, model.GetItemModelNameStorage(typeof(NordevanStructuralCurveMember), beam.Name));
            Assert.NotNull(model.ModelInformation);
            Assert.Equal(2, model.Subsoils.Count);
            // The model's own dependency model hands the objects out type by type, in the order they came in.
            Assert.All(model.DependencyModel.GetElementsAndDequeue(), item => Assert.IsType<NordevanLayer>(item));
            // Each call dequeues, so this second call sees the group that follows the layers;
            // swapping the two assertions would change what each call returns.
            Assert.Equal(2, model.DependencyModel.GetElementsAndDequeue().OfType<NordevanStructuralMaterial>().Count());

            // Ordered as the exchange orders all object types of the Nordevan model.
            var objectTypes = typeof(INordevanObject).Assembly.ExportedTypes.Where(x => typeof(INordevanObject).IsAssignableFrom(x) && x.IsClass && !x.IsAbstract);
            // The order is computed over every concrete exported class of the assembly that
            // implements INordevanObject; a type absent from it gives IndexOf -1, which sorts
            // before everything.
            var order = new DependsOnAttributeHelper().GetTypeDependencyTree(objectTypes).ToList();
            Assert.True(order.IndexOf(typeof(NordevanStructuralMaterial)) < order.IndexOf(typeof(NordevanStructuralCrossSection)));
            Assert.True(order.IndexOf(typeof(NordevanStructuralCrossSection)) < order.IndexOf(typeof(NordevanStructuralCurveMember)));
            // The beam action must follow both its member and, on the next line, its load case.
            Assert.True(order.IndexOf(typeof(NordevanStructuralCurveMember)) < order.IndexOf(typeof(NordevanStructuralCurveActionOnBeam)));
            Assert.True(order.IndexOf(typeof(NordevanStructuralLoadCase)) < order.IndexOf(typeof(NordevanStructuralCurveActionOnBeam)));
            Assert.True(order.IndexOf(typeof(NordevanStructuralSurfaceMemberRegion)) < order.IndexOf(typeof(NordevanStructuralSurfaceAction)));
        }

        [Fact]
        public void Combination_built_with_a_category_carries_that_category()
        {
            // Setup starts a fresh builder; the category set here must be read back unchanged from
            // the built combination.
            var combination = NordevanStructuralLoadCombinationBuilder.Setup().WithCategory(LoadCaseCombinationCategory.Ultimate).Build();

            Assert.Equal(LoadCaseCombinationCategory.Ultimate, combination.Category);
        }
    }
}
