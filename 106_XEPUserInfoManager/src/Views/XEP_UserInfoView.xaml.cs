/*
 * Hosts the user-info view, whose data context is the view model that Unity injects through the
 * ViewModel property.
 */
using System.Windows.Controls;

using Unity;

using XEP_UserInfoManager.ViewModels;

namespace XEP_UserInfoManager.Views;
/// <summary>
/// Interaction logic for XEP_UserInfoView.xaml
/// </summary>
public partial class XEP_UserInfoView : UserControl
{
    #region Properties
    [Dependency]
    public XEP_UserInfoViewModel ViewModel
    {
        // Returns null when the data context is not this view model type.
        get => DataContext as XEP_UserInfoViewModel;
        set => DataContext = value;
    }
    #endregion Properties

    public XEP_UserInfoView()
    {
        InitializeComponent();
    }
}
