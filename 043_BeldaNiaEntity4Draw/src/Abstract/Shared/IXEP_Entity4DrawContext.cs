namespace BeldaNia.Entity4Draw.Abstract.Shared
{
    using System.Windows.Media;
    
    using ZalraVan.Model.Abstract.Shared;
    using ZalraVan.Model.Abstract.Setting;

    using XEP_Prism.Interfaces;

    using XEP_DrawFramework.Shared.Abstract;
    using PrideLor.Services;

    using BeldaNia.Entity4Draw.Abstract.General;

    /// <summary>
    /// Shared services handed to every drawing entity through its constructor.
    /// </summary>
    public interface IXEP_Entity4DrawContext
    {
        /// <summary>
        /// Interactive Service for User Interface
        /// </summary>
        IXEP_DialogService DialogService { get; }

        /// <summary>
        /// Drawing Colors
        /// </summary>
        IXEP_DrawColorHelp DrawHelp { get; }

        /// <summary>
        /// Converters used when drawn values are bound for display.
        /// </summary>
        IXEP_DrawConventors DrawConventors { get; }

        /// <summary>
        /// Concrete Section Manager Access
        /// </summary>
        IZalraVanManager ModelManager { get; }

        /// <summary>
        /// Drawing settings shared by all entities.
        /// </summary>
        IXEP_DrawingSettings DrawingSetting { get; }

        /// <summary>
        /// Resolver for visual texts
        /// </summary>
        IXEP_Resolver<IXEP_VisualText> ResText { get; }

        /// <summary>
        /// Resolver for visual base
        /// </summary>
        IXEP_Resolver<IXEP_VisualObjectData> ResVisualBase { get; }
    }
}
