/*
 * Progress view code-behind. Construction only loads the XAML markup.
 */
using MvvmCross.Platforms.Wpf.Views;

namespace DraneNia.SafExchange.Wpf.Views.Shared;

public partial class SafProgressView : MvxWpfView
{
   public SafProgressView()
   {
      InitializeComponent();
   }
}
