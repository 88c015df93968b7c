/*
 * Lets the user add and remove result tables in a collection; setting TableCollection also makes
 * that collection the DataContext. Each new table gets the fixed title "Tabell", no variables and
 * the current Calculation, so Calculation should be set before Add is clicked.
 */
using Equations4;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    public partial class TResultTableEditor : UserControl
    {
        public TCalculation Calculation { get; set; }

        private TResultTableCollection _TableCollection;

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
            TableCollection.Add(new TResultTable("Tabell", new TVariable[0], Calculation));
        }

        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            if (Grid.SelectedItem != null)
            {
                // This runs only when a row is selected; with no selection the click does nothing.
                TableCollection.Remove(Grid.SelectedItem as TResultTable);
            }
        }
    }
}
