/*
 * Holds the drawing settings view model, which Unity injects through the ViewModel property, as
 * the DataContext that its XAML bindings read.
 */
using System.Windows.Controls;
using RalviFen.Section.ViewModels;
using Unity;

namespace RalviFen.Section.Views
{
    public partial class XEP_DrawingSettingView : UserControl
    {
        [Dependency]
        public XEP_DrawingSettingViewModel ViewModel
        {
            // Reads the model back from DataContext, so this returns null if DataContext holds
            // anything else.
            get { return DataContext as XEP_DrawingSettingViewModel; }
            set 
            { 
                DataContext = value; 
            }
        }

        public XEP_DrawingSettingView()
        {
            InitializeComponent();
        }
    }
}
