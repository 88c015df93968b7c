/*
 * An attached bool property for TreeViewItem. When it is set true, the item scrolls itself into
 * view whenever it becomes selected, including when the selection is changed from code.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
  public static class TreeViewItemExtension
  {
    public static readonly DependencyProperty ViewWhenSelectedProperty = DependencyProperty.RegisterAttached("ViewWhenSelected", typeof(bool), typeof(TreeViewItemExtension), new UIPropertyMetadata(false, OnViewWhenSelectedChanged));
    public static bool GetViewWhenSelected(TreeViewItem TVI)
    {
      return (bool)TVI.GetValue(ViewWhenSelectedProperty);
    }
    public static void SetViewWhenSelected(TreeViewItem TVI, bool value)
    {
      TVI.SetValue(ViewWhenSelectedProperty, value);
    }
    private static void OnViewWhenSelectedChanged(DependencyObject DO, DependencyPropertyChangedEventArgs e)
    {
      TreeViewItem TVI = DO as TreeViewItem;
      if (TVI == null || !(e.NewValue is bool))
        return;
      // Property metadata calls this only when the value really changes, so the handler is never
      // added twice.
      if ((bool)e.NewValue)
        TVI.Selected += OnTreeViewItemSelected;
      else
        TVI.Selected -= OnTreeViewItemSelected;
    }
    private static void OnTreeViewItemSelected(object sender, RoutedEventArgs e)
    {
      // Selected bubbles up through the parent items, so only the item that was itself selected
      // scrolls, not each of its ancestors.
      if (sender != e.OriginalSource) return;
      TreeViewItem TVI = e.OriginalSource as TreeViewItem;
      if (TVI != null)
        TVI.BringIntoView();
    }
  }
}
