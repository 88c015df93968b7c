/*
 * Lets the user add and remove drawing groups in a collection that the control also uses as its
 * DataContext. Calculation must be set before Add is clicked, because each new group is built with
 * it.
 */
using Equations4;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    public partial class TDrawingGroupEditor : UserControl
    {
        public TCalculation Calculation { get; set;}
        private TDrawingGroupCollection _DrawingGroupCollection;

        public TDrawingGroupCollection DrawingGroupCollection
        {
            get { return _DrawingGroupCollection; }
            // The chained assignment stores the collection and rebinds the view in one step, so
            // the XAML always shows the collection that was set last.
            set { this.DataContext = _DrawingGroupCollection = value; }
        }

        public TDrawingGroupEditor()
        {
            InitializeComponent();
        }

        private void BTN_AddClick(object sender, RoutedEventArgs e)
        {                        
            DrawingGroupCollection.Add(new TDrawingGroup(new TVariable[0], Calculation));
        }

        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            // Remove does nothing when no row is selected.
            if(Grid.SelectedItem != null)
            {
                DrawingGroupCollection.Remove(Grid.SelectedItem as TDrawingGroup);
            }
        }
    }
}
