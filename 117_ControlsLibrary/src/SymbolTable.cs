/*
 * Keeps one TSymbolTable window for the whole program. SetETB gives it the text box it works with,
 * and Show opens it, fully opaque, at a given screen point.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Equations4;

#endregion

namespace ControlsLibrary
{
  public static class SymbolTable
  {
    private static TSymbolTable ST = new TSymbolTable();

    public static void SetETB(ExtendedTextBox ETB)
    {
      ST.ETB = ETB;
    }

    public static void Show(Point StartPosition)
    {
      ST.StartPosition = FormStartPosition.Manual;
      ST.Location = StartPosition;
      ST.Opacity = 1;
      ST.Show();
    }
  }
}
