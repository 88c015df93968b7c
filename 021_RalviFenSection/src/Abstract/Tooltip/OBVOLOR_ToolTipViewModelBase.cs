using System.Collections.Generic;
using System.Linq;
using PrideLor.Extensions;
using System.Windows;
using PrideLor.Info;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_Prism.Infrastructure;

namespace RalviFen.Section.Abstract.Tooltip
{
    /// <summary>
    /// Abstract class for ToolTip <see cref="OBVOLOR_ObservableObject"/>
    /// </summary>
    public abstract class OBVOLOR_ToolTipViewModelBase : XEP_ObservableObject
    {
        /// <summary>
        /// Property name of <see cref="Descri"/>
        /// </summary>
        private const string c_pnDescri = nameof(Descri);

        /// <summary>
        /// Property name of <see cref="IsVisible"/>
        /// </summary>
        private const string c_pnIsVisible = nameof(IsVisible);

        /// <summary>
        /// Property name of <see cref="PosY"/>
        /// </summary>
        private const string c_pnPosY = nameof(PosY);

        /// <summary>
        /// Property name of <see cref="PosZ"/>
        /// </summary>
        private const string c_pnPosZ = nameof(PosZ);

        /// <summary>
        /// Holds <see cref="IXEP_AplicationInfo"/>
        /// </summary>
        protected readonly IXEP_AplicationInfo m_aplicationInfo;

        /// <summary>
        /// Holds <see cref="IZalraVanManager"/>
        /// </summary>
        protected readonly IZalraVanManager m_manager;

        /// <summary>
        /// Holds names of <see cref="OBVOLOR_VisualObjectData"/>, that can draw ToolTip.
        /// Defined via constructor and <see cref="AddAdditionalVisualNames(string[])"/>
        /// </summary>
        private readonly ICollection<string> m_visualNames;

        /// <summary>
        /// Create instance.
        /// </summary>
        /// <param name="visualItemName">First <see cref="OBVOLOR_VisualObjectData"/> name</param>
        /// <param name="appInfo"><see cref="IXEP_AplicationInfo"/>. For formatting.</param>
        /// <param name="manager"><see cref="IZalraVanManager"/>. For access to Models for extra information.</param>
        public OBVOLOR_ToolTipViewModelBase(
            string visualItemName,
            IXEP_AplicationInfo appInfo,
            IZalraVanManager manager)
        {
            // The list exists before the first name is added; VisualItemName reads its first
            // element, so the constructor's name always stays first.
            m_visualNames = new List<string>();
            IsVisible = false;
            Descri = string.Empty;
            PosY = 0;
            PosZ = 0;
            m_aplicationInfo = appInfo;
            m_manager = manager;
            m_visualNames.Add(visualItemName);
        }

        #region IXEP_ToolTipViewModelBase

        /// <summary>
        /// Gets first element of <see cref="m_visualNames"/>    
        /// </summary>
        public string VisualItemName
        {
            get
            {
                // First() throws on an empty list, but the constructor always adds one name, so
                // the list is never empty here.
                return m_visualNames.First();
            }
        }

        /// <summary>
        /// Handle mouse move: prepare the ToolTip or clear it when the hit does not match.
        /// </summary>
        /// <param name="context"><see cref="IXEP_HandleMouseMoveToolTipContext"/></param>
        public virtual void HandleMouseMove(IXEP_HandleMouseMoveToolTipContext context)
        {
            // CheckCondition returns true when something is missing or the hit visual is not one
            // of this tooltip's names, so true means clear rather than show.
            if (CheckCondition(context))
            {
                ClearData();
                // Change notifications fire in both branches, so bindings refresh even when only
                // the cleared state is shown.
                RaiseAll();
            }
            else
            {
                PrepareToolTip(context);
                RaiseAll();
            }
        }

        /// <summary>
        /// Prepare ToolTip (Descri, IsVisible, PosY, PosZ)    
        /// </summary>
        /// <param name="context"><see cref="IXEP_HandleMouseMoveToolTipContext"/></param>  
        protected abstract void PrepareToolTip(IXEP_HandleMouseMoveToolTipContext context);
        
        /// <summary>
        /// Check data for visualization.   
        /// Data are set when context != null, manager is set, visual name match, visual is not null and visual base geometry is not null.
        /// </summary>
        /// <param name="context">IXEP_HandleMouseMoveToolTipContext</param>     
        protected virtual bool CheckCondition(IXEP_HandleMouseMoveToolTipContext context)
        {
            // Checks run left to right and stop at the first true one, so each later access relies
            // on the earlier null checks; a hit on a visual with an unlisted name counts as a
            // failure.
            return m_manager == null ||
                m_manager.ShapeManager == null ||
                m_manager.Manager4BarsLayout == null ||
                m_manager.Manager4BarsFree == null ||
                m_manager.Manager4StirrupsLayout == null ||
                m_manager.Manager4StirrupFree == null ||
                context == null ||
                context.RealPosCalculator == null ||
                context.HitTest == null ||
                context.HitTest.VisualHolder == null ||
                context.HitTest.VisualHolder.Name == null ||
                !m_visualNames.Any(item => item == context.HitTest.VisualHolder.Name) ||
                context.HitTest.VisualItem == null ||
                context.HitTest.VisualItem.BaseGeo == null ||
                context.HitTest.VisualItem.BaseGeo.Geometry == null;
        }
          
        /// <summary>
        /// Clear data.
        /// </summary>
        protected virtual void ClearData()
        {
            // Descri is left as it is; only IsVisible and the position are reset, so a hidden
            // tooltip keeps its last text.
            IsVisible = false;
            PosY = 0;
            PosZ = 0;
        }

        /// <summary>
        /// Fire <see cref="OBVOLOR_ObservableObject.RaisePropertyChanged(string)"/> for all properties      
        /// </summary>
        protected virtual void RaiseAll()
        {
            RaisePropertyChanged(c_pnDescri);
            RaisePropertyChanged(c_pnIsVisible);
            RaisePropertyChanged(c_pnPosY);
            RaisePropertyChanged(c_pnPosZ);
        }

        #endregion

        #region ExtensionMethod
        /// <summary>
        /// Add names, that can draw ToolTip. Can be provided from concrete <see cref="IXEP_VisualObjectData"/> items.    
        /// </summary>
        /// <param name="values">Names</param>
        protected void AddAdditionalVisualNames(params string[] values)
        {
            // Add with an array here is the Add extension imported from
            // PrideLor.Extensions, used so every name in values ends up in the list.
            m_visualNames.Add(values);
        }
        #endregion

        #region properties

        /// <summary>
        /// ToolTip description.
        /// </summary>
        public string Descri { get; protected set; }

        /// <summary>
        /// ToolTip visibility.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// ToolTip position Y.
        /// </summary>
        public double PosY { get; protected set; }

        /// <summary>
        /// ToolTip position Z.
        /// </summary>
        public double PosZ { get; protected set; }

        #endregion
    }
}
