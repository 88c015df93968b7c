/*
 * Binds a points view model, passed in through the constructor, to an inner element and leaves the
 * control's own DataContext to be inherited from its parent. When the control loads, that
 * inherited DataContext must be a shape view model, and its Model is assigned to the points view
 * model's Model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PrideLor.Exceptions;
using ZalraVan.UI.ResTrans;
using ZalraVan.UI.ViewModels.CrossSectionProperties.GeneralShape;

namespace ZalraVan.UI.Views.CrossSectionProperties.GeneralShape
{
  /// <summary>
  /// Interaction logic for XEP_PointsInShapeView.xaml
  /// </summary>
  public partial class XEP_PointsInShapeView : UserControl
  {
    #region P R I V A T E   I N T E R F A C E

    #region *** Fields ***

    /// <summary>
    /// Kept so the Loaded handler can pass the parent's Model to the same instance that the XAML is
    /// bound to.
    /// </summary>
    private XEP_PointsInShapeViewModel m_viewModel = null;

    #endregion // Fields

    #endregion // PRIVATE INTERFACE

    #region C T O R S

    public XEP_PointsInShapeView(XEP_PointsInShapeViewModel viewModel)
    {
      InitializeComponent();

      m_viewModel = viewModel;
      // Binding the inner root rather than this control keeps this.DataContext free to inherit the
      // parent's shape view model, which the Loaded handler reads.
      this.xaml_root4DataContext.DataContext = m_viewModel;
    }

    #endregion // CTORS

    #region P R I V A T E   M E M B E R S

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // The check is given InvalidOperationException and a localized message for the case where
      // the inherited DataContext is not a XEP_ShapeViewModel.
      XEP_Exceptions.CheckNull<InvalidOperationException>(
        ZalraVan.UI.ResTrans.Language.POINTS_IN_SHAPE_VIEW_MODEL_NULL, this.DataContext as XEP_ShapeViewModel);
        m_viewModel.Model = (this.DataContext as XEP_ShapeViewModel).Model;
    }

    #endregion // PRIVATE - MEMBERS
  }
}
