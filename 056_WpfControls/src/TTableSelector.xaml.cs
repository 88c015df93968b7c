/*
 * Lets the user move result tables between the bound calculation's full table list and the
 * UsedTables of the TResultGroup in DataContext. A change to the calculation, to its table
 * collection or to the DataContext rebuilds the Available list. The buttons then trade selected
 * tables between that list and UsedTables.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Equations4;

namespace WpfControls
{
    public partial class TTableSelector : UserControl
    {
        /// <summary>
        /// Registered so Calculation can be bound, and the callback rewires the table collection
        /// handler on each change.
        /// </summary>
        public static readonly DependencyProperty CalculationDP = DependencyProperty.Register("Calculation", typeof(TCalculation), typeof(TTableSelector), new PropertyMetadata(new PropertyChangedCallback(OnCalculationDP_Changed)));

        public TCalculation Calculation
        {
            get { return (TCalculation)this.GetValue(CalculationDP); }
            set { this.SetValue(CalculationDP, value); }
        }

        private ObservableCollection<TResultTable> Available { get; set; }

        public TTableSelector()
        {
            InitializeComponent();
        }

        private static void OnCalculationDP_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TTableSelector Selector = d as TTableSelector;
            TCalculation OldCalculation = e.OldValue as TCalculation;
            // Unhooking the old calculation stops its table changes from refreshing this selector
            // after it has been replaced.
            if (OldCalculation != null)
                OldCalculation.ResultTables.CollectionChanged -= Selector.ResultTables_CollectionChanged;
            if (Selector.Calculation != null)
                Selector.Calculation.ResultTables.CollectionChanged += Selector.ResultTables_CollectionChanged;
            Selector.UpdateAvailable();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateAvailable();
        }

        private void ResultTables_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAvailable();
        }

        private void BTN_AddClick(object sender, RoutedEventArgs e)
        {
            // The selection is copied to an array first, because removing a table from Available
            // changes the grid's selected items inside the loop.
            foreach (TResultTable Table in AvailableGrid.SelectedItems.Cast<TResultTable>().ToArray())
            {
                (this.DataContext as TResultGroup).UsedTables.Add(Table);
                Available.Remove(Table);
            }
        }

        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            foreach (TResultTable Table in UsedGrid.SelectedItems.Cast<TResultTable>().ToArray())
            {
                (this.DataContext as TResultGroup).UsedTables.Remove(Table);
                Available.Add(Table);
            }
        }

        private void UpdateAvailable()
        {
            if (this.DataContext is TResultGroup && Calculation != null)
            {
                TResultGroup ResGroup = this.DataContext as TResultGroup;
                List<TResultTable> AllTables = Calculation.ResultTables.Cast<TResultTable>().ToList();
                // The loop runs over a copy, so that used tables no longer in the calculation can
                // be removed as it goes.
                foreach (TResultTable Table in ResGroup.UsedTables.ToArray())
                {
                    if (!AllTables.Contains(Table))
                        ResGroup.UsedTables.Remove(Table);
                }
                // Available holds every calculation table not already used. For example, tables A,
                // B and C with B used gives A and C.
                Available = new ObservableCollection<TResultTable>(AllTables.Where(RT => !ResGroup.UsedTables.Contains(RT)));
            }
            else
            {
                Available = new ObservableCollection<TResultTable>();
            }
            // The grid is rebound because Available is a new collection each time.
            AvailableGrid.ItemsSource = Available;
        }
    }
}
