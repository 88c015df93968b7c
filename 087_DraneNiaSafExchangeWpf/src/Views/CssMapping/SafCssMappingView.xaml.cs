/*
 * Pushes the grid's current selection into the view model whenever the RadGridView selection
 * changes.
 */
using System.Windows;
using MvvmCross.Platforms.Wpf.Views;
using DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping;
using Telerik.Windows.Controls;

namespace DraneNia.SafExchange.Wpf.Views.CssMapping;

/// <summary>
///  Interaction logic for SafCssMappingView.xaml
/// </summary>
public partial class SafCssMappingView : MvxWpfView
{
   public SafCssMappingView()
   {
      InitializeComponent();
      GridView.SelectionChanged += SelectionChanged;
   }

   /// <summary>
   /// Does nothing unless the DataContext is a SafCssMappingViewModel. The whole SelectedItems
   /// collection is sent each time, not just the items that were added or removed.
   /// </summary>
   private void SelectionChanged(object sender, SelectionChangeEventArgs routedEventArgs)
   {
      if (DataContext is SafCssMappingViewModel safCssMappingViewModel)
      {
         if (sender is RadGridView gridView)
         {
            safCssMappingViewModel.UpdateSelectedItemsFromWpf(gridView.SelectedItems);
         }
      }
   }
}
