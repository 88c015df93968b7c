/*
 * Creates construction-stage objects and their helper items. Stages and stage cross-sections are
 * either registered in the container storage under an id or, for the stand-alone stage, left
 * unregistered. Part info, local time axes and stage attributes are returned as new objects
 * without being added to any container.
 */
using CI.DataModel;
using CI.StructModel.Primitive3D.Geometry;
using CI.StructModel.Structure;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    public class ConstructionStageFactory : ModelItemFactoryBase, IConstructionStageFactory
    {
        public ConstructionStageFactory(IContainerStorage containerStorage)
            : base(containerStorage) { }

        /// <summary>
        /// Running id counter for stages built through the parameterless overload; it belongs to
        /// this factory instance only.
        /// </summary>
        private int lastConstructionStageId = 0;

        public IConstructionStage CreateConstructionStage()
        {
            // The counter is passed by ref, and its value after the call becomes the new stage's
            // Id.
            IConstructionStage item = CreatePersistentObj<ConstructionStage, IConstructionStage>(ref lastConstructionStageId);
            item.Id = lastConstructionStageId;
            return item;
        }

        public IConstructionStage CreateConstructionStage(int Id)
        {
            // This overload takes the id from the caller and registers the stage under it instead
            // of using the running counter.
            IConstructionStage item = new ConstructionStage();

            IContainer<IConstructionStage> container = this.containerStorage.GetContainer<IConstructionStage>();
            container.AddWithId(item, Id);

            return item;
        }

        public IConstructionStage CreateStandAloneConstructionStage()
        {
            // Not added to any container, so the stage exists only through the returned reference.
            IConstructionStage item = new ConstructionStage();
            return item;
        }

        public IConstructionStageCrossSection CreateConstructionStageCrossSection(int Id)
        {
            // Registered in the container for stage cross-sections under the caller's id.
            IConstructionStageCrossSection item = new ConstructionStageCrossSection();

            IContainer<IConstructionStageCrossSection> container = this.containerStorage.GetContainer<IConstructionStageCrossSection>();
            container.AddWithId(item, Id);

            return item;
        }

        public ICrossSectionPartInfo CreateConstructionStageCrossSectionPartInfo()
        {
            // The objects below are plain new instances; the caller is responsible for attaching
            // them to a stage or element.
            return new CrossSectionPartInfo();
        }

        public IMemberLocalTimeAxis CreateMemberLocalTimeAxis()
        {
            return new MemberLocalTimeAxis();
        }

        public ISupportStageAttribute CreateSupportAttribute()
        {
            return new SupportStageAttribute();
        }

        public IMemberStageAttribute CreateMemberAttribute()
        {
            return new MemberStageAttribute();
        }
    }
}
