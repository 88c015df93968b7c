/*
 * Borderless multiline box that edits a TTextBox in place. MyShow copies the box's font, text,
 * colour, alignment and position, and blanks its Text while editing. The editor grows to fit as
 * text changes. Close runs when focus leaves and writes the text back into the TTextBox before
 * raising Closed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace User
{
    public class TEditBox : TextBox
    {
        public event TEditboxClosed Closed;

        /// <summary>
        /// Set by MyShow; null until the first edit opens.
        /// </summary>
        TTextBox TB;
        
        public TEditBox()
        {
            BorderStyle = BorderStyle.None;
            Multiline = true;
        }

        public void MyShow(TTextBox _TB)
        {
            TB = _TB;
            Font = TB.Font;
            Text = TB.OrigText;
            ForeColor = TB.ForeColor;
            TextAlign = TB.Alignment;

            Left = TB.Bounds.Left;
            Top = TB.Bounds.Top;
            // Blanked so only the editor's copy shows on top; Close puts the edited text back.
            TB.Text = "";

            SelectAll();
            Show();
            Focus();
        }
        public void Close()
        {
            // Text and OrigText both receive the edited value.
            TB.OrigText = TB.Text = Text;

            Hide();
            if (Closed != null)
                Closed(this, new TEditboxClosedEventArgs(TB));
        }
       //Events
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // PreferredSize follows the content, so the box resizes on every keystroke.
            Size = PreferredSize;
        }
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            // Losing focus commits the edit; a box that never opened one (the form validates every child on closing) has none.
            if (TB != null) Close();
        }

    }
    /// <summary>
    /// Carries the TTextBox whose edit just ended to Closed handlers.
    /// </summary>
    public class TEditboxClosedEventArgs : EventArgs
    {
        public TTextBox TB;

        public TEditboxClosedEventArgs(TTextBox _TB)
            : base()
        {
            TB = _TB;
        }
    }

}
