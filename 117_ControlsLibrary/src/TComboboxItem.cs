/*
 * Pairs a display text with any value for list controls; ToString returns the text, so lists show
 * that text.
 */
#region using directives

using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Equations4;

#endregion

namespace ControlsLibrary
{
  public class TComboboxItem
  {
    public String Text { get; set; }
    public Object Value { get; set; }
    public TComboboxItem(String _Text, Object _Value) { Text = _Text; Value = _Value; }
    public override String ToString() { return Text; }
  }
}
