/*
 * Code-behind for an MvvmCross WPF view; its constructor only loads the XAML content, and no other
 * logic is here.
 */
using DraneNia.BimExchange.Core.Models.AppInOut;

using System.Windows.Controls;


namespace DraneNia.BimExchange.WPF.Views
{
    using MvvmCross.Platforms.Wpf.Views;

    
    public partial class InputModelView : MvxWpfView 
    {

        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public InputModelView()
        {
            InitializeComponent();
        }

    }
}
