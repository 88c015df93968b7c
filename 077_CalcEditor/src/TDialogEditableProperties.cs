/*
 * Wraps a TDialog so that a property editor can change its Width under the Appearance category.
 * Reading returns the dialog's width. Writing moves the SplitContainer's splitter instead.
 */
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;
using Parser;

namespace CalcEditor
{
    class TDialogEditableProperties
    {
        private TDialog Dialog;

        [System.ComponentModel.Category("Appearance")]
        public int Width
        {
            get
            {
                return Dialog.Width;
            }
            // The cast assumes the dialog sits two parents below a SplitContainer.
            set
            {
                (Dialog.Parent.Parent as SplitContainer).SplitterDistance = value;
            }
        }

        public TDialogEditableProperties(TDialog _Dialog)
        {
            Dialog = _Dialog;
        }
    }
}
