/*
 * MvvmCross WPF view whose code-behind only loads its XAML.
 */
using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.SafExchange.Wpf.Views.ProfileLibrary; 

public partial class ProfileLibraryView : MvxWpfView
{
   public ProfileLibraryView()
   {
      InitializeComponent();
   }
}
