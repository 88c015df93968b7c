using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_DrawFramework.Canvas.Concrete.VisualObjects;
using XEP_DrawFramework.Shared.Abstract;
using XEP_Prism.Implementation;

namespace XEP_DrawFramework.Canvas.Module
{
    /// <summary>
    /// Registers the visual objects, shapes and texts that the drawing helpers and entities
    /// resolve; the canvas itself is created by the view that shows it.
    /// </summary>
    [Module(ModuleName = "OBVOLOR_DrawFrameworkCanvasModule")]
    public class OBVOLOR_DrawFrameworkCanvasModule : XEP_Module
    {
        public OBVOLOR_DrawFrameworkCanvasModule(IUnityContainer container)
            : base(container)
        {
        }

        public override void InitializeOnlyTypes()
        {
            RegisterType<IXEP_VisualObjectData, XEP_VisualObjectData>();
            RegisterType<IXEP_VisualShapes, XEP_VisualShapes>();
            RegisterType<IXEP_VisualText, XEP_VisualText>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
