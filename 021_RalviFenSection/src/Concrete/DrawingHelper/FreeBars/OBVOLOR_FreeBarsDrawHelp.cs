/*
 * Binds the free-bars entity to the shared drawing helper base. The constructor forwards the three
 * services and adds the entity to the inherited m_drawingObjects list. RegistrDrawingObjects then
 * registers it under the free-bars key.
 */
using PrideLor.Extensions;
using PrideLor.Services;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using BeldaNia.Entity4Draw.Abstract.FreeBars;
using RalviFen.Section.Abstract.DrawingHelper.FreeBars;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.FreeBars
{
    /// <summary>
    /// With no access modifier the class is internal by C# default, the same access its siblings
    /// state explicitly.
    /// </summary>
    class OBVOLOR_FreeBarsDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_FreeBarsDrawHelp
    {

        #region Constructor
        //***********************************************************
        public OBVOLOR_FreeBarsDrawHelp(IXEP_DialogService dialogService,
                                    IXEP_Resolver<IXEP_VisualObjectData> resData,
                                        IZalraVanManager modelManager,
                                        IXEP_FreeBarsEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
        {
            m_drawingObjects.Add(drawringObject);
        }
        #endregion

        #region IXEP_DrawingHelper members
        //***********************************************************

        public override void RegistrDrawingObjects()
        {
            // The tooltip service uses this same free-bars key to look up the free-bar tooltip
            // view model.
            RegisterDrawingObject(XEP_DrawFrameworkConstants.c_entity4DrawFreeBars, 52, 0);
        }
        #endregion

    }
}
