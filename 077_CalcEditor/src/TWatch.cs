/*
 * Declares the handler signatures for editor events and selection changes.
 */
using System.Windows.Forms;
using Equations4;

namespace CalcEditor
{
    public delegate void TCalcEditorEventDelegate(object sender, TCalcEditorEventArgs e);
    public delegate void TSelectionChangedDelegate(object sender, TSelectionChangedEventArgs e);
}
