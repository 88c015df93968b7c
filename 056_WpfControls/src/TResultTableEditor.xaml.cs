/*
 * User control for editing a result table collection, which also becomes the DataContext once
 * assigned. Its buttons add empty tables or remove the grid's selected item.
 */
using System.Windows;
using System.Windows.Controls;
using Equations4;

namespace WpfControls
{
    public partial class TResultTableEditor : UserControl
    {
        private TResultTableCollection _TableCollection;

        public TCalculation Calculation { get; set; }

        public TResultTableCollection TableCollection
        {
            get { return _TableCollection; }
            set { this.DataContext = _TableCollection = value; }
        }

        public TResultTableEditor()
        {
            InitializeComponent();
        }

        private void BTN_AddClick(object sender, RoutedEventArgs e)
        {
            // Each added table starts with no variables.
            TableCollection.Add(new TResultTable(new TVariable[0]));
        }

        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            // Nothing is removed when the grid has no selection.
            if (Grid.SelectedItem != null)
                TableCollection.Remove(Grid.SelectedItem as TResultView);
        }
    }
}
