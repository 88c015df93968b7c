// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, buttons): the button over the WPF button, and a split
// button whose drop-down content shows in a popup below it on a right click.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }

    public class RadSplitButton : Button
    {
        readonly Popup DropDown = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };

        public RadSplitButton() { DropDown.PlacementTarget = this; }

        public object DropDownContent
        {
            get { return DropDown.Child; }
            set { DropDown.Child = value as System.Windows.UIElement; }
        }

        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
            DropDown.IsOpen = true;
        }
    }
}
