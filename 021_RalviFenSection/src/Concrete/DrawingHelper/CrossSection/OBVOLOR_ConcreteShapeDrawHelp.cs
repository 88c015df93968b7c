/*
 * Binds the concrete cross-section shape entity to the shared drawing helper base. The constructor
 * forwards the three services and adds the entity to the inherited m_drawingObjects list.
 * RegistrDrawingObjects then registers it under the shape key.
 */
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.CrossSection
{
    internal class OBVOLOR_ConcreteShapeDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_ConcreteShapeDrawHelp
    {
         #region Constructor
        //***********************************************************
        public OBVOLOR_ConcreteShapeDrawHelp(IXEP_DialogService dialogService,
                                        IZalraVanManager modelManager,
                                        IXEP_Resolver<IXEP_VisualObjectData> resData,
                                        IXEP_ConcreteShapeEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
        {
            // This constructor takes the model manager before the resolver, unlike its sibling
            // helpers, yet passes them to the base in the usual resolver-then-manager order.
            m_drawingObjects.Add(drawringObject);
        }
	    #endregion

        #region Public methods
        //***********************************************************
        public override void RegistrDrawingObjects()
        {
            // The shape key registered here is the same name the mouse-position tooltip view model
            // gives its base.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawCssShape, 2 ,0);
        }
        #endregion
    }
}
