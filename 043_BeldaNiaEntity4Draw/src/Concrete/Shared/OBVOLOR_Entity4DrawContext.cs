/*
 * Bundles the services that the draw entities take in their constructors: colour helpers, value
 * converters, the model manager, drawing settings, resolvers for visual text and visual objects,
 * and the dialog service. The constructor stores each argument as given. The properties have
 * private setters, so nothing outside this class can replace them after construction.
 */
using ZalraVan.Model.Abstract.Setting;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.General;
using ZalraVan.Model.Abstract.Shared;
using PrideLor.Services;
using XEP_Prism.Interfaces;

namespace BeldaNia.Entity4Draw.Concrete.Shared
{
    public class OBVOLOR_Entity4DrawContext : Abstract.Shared.IXEP_Entity4DrawContext
    {
        public OBVOLOR_Entity4DrawContext(IXEP_DrawColorHelp drawHelp, IXEP_DrawConventors drawConventors, IZalraVanManager modelManager, IXEP_DrawingSettings drawingSetting,
            IXEP_Resolver<IXEP_VisualText> resText, IXEP_Resolver<IXEP_VisualObjectData> resVisualBase, IXEP_DialogService dialogService)
        {
            DrawHelp = drawHelp;
            DrawConventors = drawConventors;
            ModelManager = modelManager;
            DrawingSetting = drawingSetting;
            ResText = resText;
            ResVisualBase = resVisualBase;
            DialogService = dialogService;
        }

        public IXEP_DialogService DialogService { get; private set; }
        public IXEP_DrawColorHelp DrawHelp { get; private set; }
        public IXEP_DrawConventors DrawConventors { get; private set;}
        public IZalraVanManager ModelManager { get; private set;}
        public IXEP_DrawingSettings DrawingSetting { get; private set; }
        public IXEP_Resolver<IXEP_VisualText> ResText { get; private set; }
        public IXEP_Resolver<IXEP_VisualObjectData> ResVisualBase { get; private set; }
    }
}
