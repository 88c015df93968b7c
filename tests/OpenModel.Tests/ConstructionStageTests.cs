/*
 * Exercises the construction-stage factory over a container storage and the stage objects it
 * returns. The factory registers each stage it creates in the storage's stage container and hands
 * out the next free id, keeping an id that is given explicitly. A member time axis sorts its
 * stages by Time and replaces the entry of a stage that is added again. A stage's list of
 * structural elements keeps each item once and drops the item's attributes when the item is
 * switched to removed.
 */
using System.Collections.Generic;
using System.Linq;
using CI.DataModel;
using CI.StructModel.Loading;
using CI.StructModel.Primitive3D.Geometry;
using SyneLin.StructModel.Libraries.ConstructionStage;
using Xunit;

namespace OpenModel.Tests
{
    public class ConstructionStageTests
    {
        [Fact]
        public void StagesAreStoredUnderNewIdsAndReadBackWithTheirLoadCases()
        {
            var storage = new ContainerStorage();
            var factory = new ConstructionStageFactory(storage);

            IConstructionStage given = factory.CreateConstructionStage(1);
            IConstructionStage first = factory.CreateConstructionStage();
            IConstructionStage second = factory.CreateConstructionStage();
            // Time is in seconds, so 28 * 24 * 3600 is 28 days.
            first.Time = 28 * 24 * 3600.0;
            first.LoadCases.Add(new LoadCase { Name = "LC1" });
            first.LoadCases.Add(new LoadCase { Name = "LC2" });

            var stored = storage.GetContainer<IConstructionStage>().GetElements();
            // The explicitly given id 1 is used as is, and the two stages created without an id
            // continue with 2 and 3.
            Assert.Equal(new[] { 1, 2, 3 }, stored.Keys.ToArray());
            Assert.Same(given, stored[1]);
            Assert.Equal(new[] { 2, 3 }, new[] { first.Id, second.Id });
            // LoadCasesText joins the names of the stage's load cases with ", " in the order they
            // were added.
            Assert.Equal("LC1, LC2", stored[2].LoadCasesText);
            Assert.Equal(0.65, second.RelativeHumidity);
            Assert.True(((PersistentBase)first).IsModified);
            // A stand-alone stage is not registered in the storage, so the count stays at the
            // three stages created above.
            factory.CreateStandAloneConstructionStage();
            Assert.Equal(3, storage.GetContainer<IConstructionStage>().Count);
        }

        [Fact]
        public void TimeAxisKeepsItsStagesInTimeOrderAndReplacesAStageAddedAgain()
        {
            var factory = new ConstructionStageFactory(new ContainerStorage());
            IConstructionStage late = factory.CreateConstructionStage();
            late.Time = 100;
            IConstructionStage early = factory.CreateConstructionStage();
            early.Time = 10;
            IMemberLocalTimeAxis axis = factory.CreateMemberLocalTimeAxis();

            // The late stage is inserted first, so the order checked below comes from Time and not
            // from insertion order.
            axis.AddStages(new Dictionary<IConstructionStage, lcpType> { { late, lcpType.Loading }, { early, lcpType.Casting } });
            // Adding the late stage again replaces its value instead of adding a second entry.
            axis.AddStages(new Dictionary<IConstructionStage, lcpType> { { late, lcpType.Prestressing } });

            // Sorted by Time: early (10) before late (100).
            Assert.Equal(new[] { early, late }, axis.Stages.Select(s => s.Key).ToArray());
            Assert.Equal(lcpType.Prestressing, axis.Stages.Last().Value);
            axis.RemoveStages(new[] { early });
            Assert.Single(axis.Stages);
        }

        [Fact]
        public void AnItemRemovedInAStageLosesItsAttributesAndLeavesTheAddedItems()
        {
            IConstructionStage stage = new ConstructionStageFactory(new ContainerStorage()).CreateStandAloneConstructionStage();
            var member = new CI.StructModel.Structure.Member1D { Id = 7 };

            Assert.True(stage.StructuralElements.AddItem(member, StageAction.Added, new List<object> { "diaphragm" }));
            // Adding the same member with the same action again returns false and keeps its one
            // attribute list.
            Assert.False(stage.StructuralElements.AddItem(member, StageAction.Added));
            Assert.Single(stage.StructuralElements.ItemAttributes);

            // Switching the member to Removed returns true, moves it from the added items to the
            // removed items and drops its attributes.
            Assert.True(stage.StructuralElements.AddItem(member, StageAction.Removed));
            Assert.Empty(stage.StructuralElements.AddedItems);
            Assert.Empty(stage.StructuralElements.ItemAttributes);
            Assert.Same(member, stage.StructuralElements.RemovedItems.Single());
        }
    }
}
