/*
 * User control for editing a drawing group collection. Assigning the collection also makes it the
 * DataContext, and the add and remove buttons change that same collection.
 */
using System.Windows;
using System.Windows.Controls;
using Equations4;

namespace WpfControls
{
    public partial class TDrawingGroupEditor : UserControl
    {
        private TDrawingGroupCollection _DrawingGroupCollection;

        public TCalculation Calculation { get; set; }

        public TDrawingGroupCollection DrawingGroupCollection
        {
            get { return _DrawingGroupCollection; }
            set { this.DataContext = _DrawingGroupCollection = value; }
        }

        public TDrawingGroupEditor()
        {
            InitializeComponent();
        }

        private void BTN_AddClick(object sender, RoutedEventArgs e)
        {
            // Each new group starts with an empty variable array.
            DrawingGroupCollection.Add(new TDrawingGroup(new TVariable[0]));
        }

        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            // Nothing is removed unless the grid has a selected row.
            if (Grid.SelectedItem != null)
                DrawingGroupCollection.Remove(Grid.SelectedItem as TDrawingGroup);
        }
    }
}
