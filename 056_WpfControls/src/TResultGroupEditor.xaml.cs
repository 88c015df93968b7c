/*
 * Lets the user add and remove result groups in a collection; setting ResultGroupCollection also
 * makes that collection the DataContext. Each added group starts with no variables and is tied to
 * Calculation, so Calculation should be set before Add is clicked.
 */
using Equations4;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    public partial class TResultGroupEditor : UserControl
    {
        private TResultGroupCollection _ResultGroupCollection;
        public TCalculation Calculation { get;  set; }

        public TResultGroupCollection ResultGroupCollection
        {
            get { return _ResultGroupCollection; }
            set { this.DataContext = _ResultGroupCollection = value; }
        }

        public TResultGroupEditor()
        {
            InitializeComponent();
        }

        private void BTN_AddClick(object sender, RoutedEventArgs e)
        {
            ResultGroupCollection.Add(new TResultGroup(new TVariable[0], Calculation));
        }

        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            if (Grid.SelectedItem != null)
            {
                // This runs only when a row is selected; with no selection the click does nothing.
                ResultGroupCollection.Remove(Grid.SelectedItem as TResultGroup);
            }
        }
    }
}
