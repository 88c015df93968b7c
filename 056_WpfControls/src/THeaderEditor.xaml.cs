/*
 * Edits the header of one calculation and hands its result groups, result tables and drawing
 * groups to three child editors. Setting Calculation is the single entry point: it fills
 * DataContext and each child editor's Calculation and collection, so the buttons here depend on it
 * having been set first. The constructor fills the enum combos once. A chosen EWN or plugin file
 * is stored on the header only when its path passes a location check.
 */
using Equations4;

using Microsoft.Win32;

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WpfControls
{
    public partial class THeaderEditor : UserControl
    {
        public static NORDEVANUnitsWithDesc NORDEVANUnits { get { return _NORDEVANUnits; } }
        /// <summary>
        /// A single instance is shared by every editor and is created when the type is first used.
        /// </summary>
        private static NORDEVANUnitsWithDesc _NORDEVANUnits = new NORDEVANUnitsWithDesc();

        private TCalculation _Calculation;

        public TCalculation Calculation
        {
            set
            {
                // The same object goes to the field, DataContext and each child's Calculation
                // before the child collections are read below, so value must not be null.
                this.DataContext = this._Calculation = ResultGroupsEditor.Calculation = 
                ResultTablesEditor.Calculation = DrawGroupsEditor.Calculation = value;
                ResultGroupsEditor.ResultGroupCollection = _Calculation.ResultGroups;
                ResultTablesEditor.TableCollection = _Calculation.ResultTables;
                DrawGroupsEditor.DrawingGroupCollection = _Calculation.DrawGroups;
            }
            get
            {
                return _Calculation;
            }
        }

        public THeaderEditor()
        {
            InitializeComponent();

            // Each combo lists every value of its enum type.
            Combo_NormCode.ItemsSource = typeof(eNormCode).GetEnumValues();
            Combo_ElementType.ItemsSource=typeof(eStructuralMember).GetEnumValues();
            Combo_LimitState.ItemsSource = typeof(eLimitState).GetEnumValues();
            Combo_CheckType.ItemsSource = typeof(eCheckType).GetEnumValues();
        }

        private void RefreshGUID_Click(object sender, RoutedEventArgs e)
        {
            Calculation.Header.GUID = Guid.NewGuid().ToString();
        }

        private void OpenEWN_Click(object sender, RoutedEventArgs e)
        {
            var openDialog = new OpenFileDialog()
            {
                Filter = Strings.EWN_OpenDialog_Filter,
                InitialDirectory = Constants.GetEWNFilesFolder(  _Calculation.Header.CheckType)
            };

            if (openDialog.ShowDialog().Value)
            {
                // The allowed folder depends on the header's CheckType, and the prefix test
                // ignores case. A file outside that folder is silently ignored, and the header
                // keeps its old source.
                if (!openDialog.FileName.StartsWith(Constants.GetEWNFilesFolder(_Calculation.Header.CheckType),
                    true, System.Globalization.CultureInfo.CurrentCulture))
                { return; }
                Calculation.Header.EWNSource = openDialog.FileName;
            }
        }

        private void OpenPluginName_Click(object sender, RoutedEventArgs e)
        {
            var openDialog = new OpenFileDialog()
            {
                Filter = Strings.PluginName_OpenDialog_Filter,
                InitialDirectory = Constants.PluginNameFilesFolder
            };
            if (openDialog.ShowDialog().Value)
            {
                // Unlike the EWN check, this is a case-sensitive substring test anywhere in the
                // path, not a folder prefix.
                if (!openDialog.FileName.Contains("ExtPlugins")) { return; }
                Calculation.Header.PluginNameSource = openDialog.FileName;
            }
        }
    }
}
