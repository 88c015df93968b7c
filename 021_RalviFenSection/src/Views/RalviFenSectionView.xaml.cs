/*
 * Hosts the section drawing surface and hands its methods to other components as callbacks. The
 * constructor fills the drawing callbacks with the surface's render, create, change, delete and
 * registration checks, and gives the tooltip service hit testing, placement, context-menu state
 * and transform access. When Unity injects ViewModel, the setter binds it and calls
 * Manager.Prepare with that callbacks object, which the constructor has already filled. On load
 * the controller renders everything if the view model allows a redraw, and each mouse move that is
 * new and changes the hit test goes to the tooltip service.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RalviFen.Section.ViewModels;
using Unity;
using ZalraVan.Model.Abstract.Shared;
using RalviFen.Section.Abstract.Callbacks;
using System.Windows.Media;
using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Abstract.Services;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;

namespace RalviFen.Section.Views
{
    public partial class RalviFenSectionView : UserControl
    {
        private readonly IZalraVanManager m_modelManager;
        private readonly IXEP_DrawingCallbacks m_callback;

        private Point m_position;

        private IRalviFenToolTipService m_toolTipService;

        /// <summary>
        /// Connects the drawing callbacks to the canvas and the tooltip service to the view.
        /// </summary>
        public RalviFenSectionView(IZalraVanManager modelManager, IXEP_DrawingCallbacks callback, IRalviFenToolTipService toolTipService)
        {
            InitializeComponent();
            m_modelManager = modelManager;
            m_callback = callback;
            m_callback.RenderAllCallBack = xaml_drawingSurface.RenderAll;
            m_callback.CreateVisualCallBack = xaml_drawingSurface.Create;
            m_callback.ChangeShapeCallBack = xaml_drawingSurface.Change;
            m_callback.IsVisualRegistredCallBack = xaml_drawingSurface.IsRegistred;
            m_callback.DeleteVisualCallBack = xaml_drawingSurface.Delete;
            m_toolTipService = toolTipService;
            m_toolTipService.GetHitTestInfoCallBack = GetHitTestInfo;
            // Tooltips are allowed while the surface has no context menu or its menu is closed.
            m_toolTipService.IsContextMenuAvailableCallBack = () => xaml_drawingSurface.ContextMenu == null || !xaml_drawingSurface.ContextMenu.IsOpen;
            m_toolTipService.TogglePlacementCallBack = ToggleToolTipPlacement;
            m_toolTipService.GetActualTransformMatrixCallBack = GetGeoTransformMatrix;
        }

        [Dependency]
        public RalviFenSectionViewModel ViewModel
        {
            get { return DataContext as RalviFenSectionViewModel; }
            // The value must be non-null, because the Manager access reads it back through
            // DataContext.
            set
            {
                DataContext = value;
                ViewModel.Manager.Prepare(m_callback, m_modelManager.ModeContext);
            }
        }

        private void ToggleToolTipPlacement(Point actPoint)
        {
            if (this.xaml_drawingSurface.ToolTip != null)
            {
                // Assumes that a non-null ToolTip on the surface is a ToolTip control; other
                // content would make this cast yield null.
                ToolTip ttooltip = this.xaml_drawingSurface.ToolTip as ToolTip;

                ttooltip.HorizontalOffset = actPoint.X;
                ttooltip.VerticalOffset = actPoint.Y;
            }
        }

        private IXEP_VisualHitTestInfo GetHitTestInfo(Point actPoint)
        {
            return this.xaml_drawingSurface.GetHitTestInfo(actPoint);
        }


        #region EventHandling


        protected void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Rendering on load happens only if the view model reports the redraw as valid;
            // otherwise nothing is drawn here.
            if (ViewModel.IsValidRedraw())
            {
                var controller = ViewModel.Manager.FindController();
                controller.RenderAll();
            }
        }
       
        
        protected void XamlDrawingSurfaceMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Point aktPoint = e.GetPosition(this.xaml_drawingSurface);

            // Repeated events at the same point are dropped. m_position starts at (0,0), so a
            // first move landing exactly on the origin is also dropped.
            if (m_position.Equals(aktPoint))
            {
                return;
            }
            else
            {
                m_position = aktPoint;
            }

            // The position is stored before the hit test is checked, so a move that does not
            // change the hit test still counts as the latest point.
            if (m_toolTipService.IsHitTestChanged(aktPoint))
            {
                m_toolTipService.HandleMouseMove(aktPoint);
            }
        }




        #endregion


        /// <summary>
        /// Enables tooltip display on the drawing surface through the attached ToolTipService
        /// property.
        /// </summary>
        private void
            ToolTip_Opened_PerformActions()
        {
            ToolTipService.SetIsEnabled(this.xaml_drawingSurface, true);
        }

        /// <summary>
        /// Disables tooltip display on the drawing surface through the same attached property.
        /// </summary>
        private void
            ToolTip_Closed_PerformActions()
        {
            ToolTipService.SetIsEnabled(this.xaml_drawingSurface, false);
        }

        private MatrixTransform
            GetGeoTransformMatrix()
        {
            // The tooltip service calls this through GetActualTransformMatrixCallBack, so it gets
            // the matrix current at call time rather than a copy taken at construction.
            return this.xaml_drawingSurface.GetTransformMatrixContext(true).GeoMatrix;
        }
    }
}
