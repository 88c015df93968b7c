/*
 * Lets the user move a calculation's result variables between an "available" grid and the
 * TResultView held in DataContext. Available is rebuilt whenever Calculation or DataContext
 * changes, from every result variable the view does not use yet. Add and Remove then move items
 * one by one between the view and Available, so the two lists stay disjoint without a full
 * rebuild.
 */
using Equations4;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    public partial class TVarSelector : UserControl
    {
      

        /// <summary>
        /// This is registered as a dependency property so it can be bound. Any change rebuilds the
        /// available list.
        /// </summary>
        public static readonly DependencyProperty CalculationDP =
            DependencyProperty.Register("Calculation", typeof(TCalculation), typeof(TVarSelector), 
                new PropertyMetadata( new PropertyChangedCallback(OnCalculationDP_Changed) ) );
        private static void OnCalculationDP_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TVarSelector).UpdateAvailable();
        }
        public TCalculation Calculation {
            get { return (TCalculation)GetValue(CalculationDP); }
            set { SetValue(CalculationDP, value); }
        }

        ObservableCollection<TVariable> Available { get; set; }
               

        public TVarSelector()
        {
            InitializeComponent();
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateAvailable();
        }


        private void BTN_AddClick(object sender, RoutedEventArgs e)
        {
            // The selection is copied first, because removing items from Available changes
            // SelectedItems during the loop.
            foreach (TVariable selected in AvailableGrid.SelectedItems.Cast<TVariable>().ToArray())
            {
                (DataContext as TResultView).Add(new TResult(selected));
                Available.Remove(selected);
            }
        }
        private void BTN_RemoveClick(object sender, RoutedEventArgs e)
        {
            foreach (TResult selected in UsedGrid.SelectedItems.Cast<TResult>().ToArray())
            {
                (DataContext as TResultView).Remove(selected);
                // The variable goes back to the end of Available, not to its former position.
                Available.Add(selected.Variable);
            }
        }

        private void UpdateAvailable()
        {
            // Both the view and the calculation are needed; if either is missing, the grid shows
            // an empty list. For example, with result variables A, B and C and a view holding a
            // result for B, Available becomes A and C.
            if (DataContext is TResultView && Calculation != null)
            {
                var Used = (DataContext as TResultView).Select(RG => RG.Variable).ToList();
                Available = new ObservableCollection<TVariable>(Calculation.Results.ResultVariables.Where(V => !Used.Contains(V)));
            }
            else
            {
                Available = new ObservableCollection<TVariable>();
            }
            AvailableGrid.ItemsSource = Available;
        }


    }
}
