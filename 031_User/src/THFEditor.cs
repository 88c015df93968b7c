/*
 * Hosts a canvas of text and picture objects (MainPanel) under a toolbar that edits whatever is
 * selected there, and loads or saves that content as XML. Selection changes on the panel flow into
 * UpdateIM, which copies the first selected text box's font, color and alignment into the toolbar
 * while IgnoreChanges is raised. Toolbar actions flow the other way: each handler rewrites the
 * selected objects and then calls MainPanel.RePaint. ActiveFont and ActiveColor build from the
 * toolbar state the font and color used for newly inserted text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using User.Properties;

namespace User
{
    public partial class THFEditor : UserControl
    {
        /// <summary>
        /// Raised by UpdateIM while it sets the toolbar from the selection, so the font list and
        /// size handlers do not write those values back onto the selected objects.
        /// </summary>
        private bool IgnoreChanges;

        /// <summary>
        /// Builds the style from the three toggle buttons by OR-ing their flags; with Bold and
        /// Italic checked the result is Bold | Italic.
        /// </summary>
        public FontStyle Style
        {
            get
            {
                FontStyle Style = FontStyle.Regular;
                if (IM_Bold.Checked) Style |= FontStyle.Bold;
                if (IM_Italic.Checked) Style |= FontStyle.Italic;
                if (IM_Underline.Checked) Style |= FontStyle.Underline;
                return Style;
            }
        }

        public Font ActiveFont
        {
            // The family comes from the combo's current text and the size from the NumericUpDown,
            // so new text uses whatever the toolbar shows.
            get { return new Font(IM_FontList.Text, (Single)Numeric_FontSize.Value, Style); }
        }

        public Color ActiveColor
        {
            // Unboxes the Tag, which the constructor sets to Black before any handler can run;
            // UpdateIM and the color dialog replace it later.
            get { return (Color)IM_FontColor.Tag; }
        }

        public THFEditor()
        {
            // InitializeComponent must run first, since every line below touches the controls it
            // creates.
            InitializeComponent();
            MainPanel.HFEditor = this;
            FillFieldList();
            // Only families that support the Regular style are listed, so building a Font with
            // Regular from any listed name does not fail on the style.
            foreach (var FF in FontFamily.Families)
                if (FF.IsStyleAvailable(FontStyle.Regular))
                    IM_FontList.Items.Add(FF.Name);
            // FindString returns -1 when the family is not installed, which leaves the combo with
            // no selection.
            IM_FontList.SelectedIndex = IM_FontList.FindString("Times New Roman");
            IM_FontColor.Tag = Color.Black;
            // The font size box is a separate control placed over the toolbar; this margin
            // reserves a gap its width plus 10 pixels wide, and the next line moves the box into
            // that gap.
            IM_Separator1.Margin = new Padding(0, 0, Numeric_FontSize.Width + 10, 0);
            Numeric_FontSize.Left = IM_FontList.Width + 20;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //-- Herramientas para mover elementos desde el teclado sin tocar el ratón. Utilizado sobre todo con el teclado táctil.
            if (keyData == (Keys.LButton | Keys.MButton | Keys.Space | Keys.Control))
            {//-- Mover hacia la izquierda
                // The combined flags have the same value as Keys.Left with Control (1 + 4 + 32 =
                // 37); each selected object moves 2 pixels, and the key still goes on to
                // base.ProcessCmdKey.
                foreach (var C in MainPanel.Selection)
                    C.Move(-2, 0);
                MainPanel.RePaint();
            }
            // 1 + 2 + 4 + 32 = 39, the value of Keys.Right, combined with Control.
            if (keyData == (Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {//-- Mover hacia la derecha
                foreach (var C in MainPanel.Selection)
                    C.Move(2, 0);
                MainPanel.RePaint();
            }
            // 2 + 4 + 32 = 38, the value of Keys.Up, combined with Control.
            if (keyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control))
            {//-- Mover hacia arriba
                foreach (var C in MainPanel.Selection)
                    C.Move(0, -2);
                MainPanel.RePaint();
            }
            // 8 + 32 = 40, the value of Keys.Down, combined with Control.
            if (keyData == (Keys.Back | Keys.Space | Keys.Control))
            {//-- Mover hacia abajo
                foreach (var C in MainPanel.Selection)
                    C.Move(0, 2);
                MainPanel.RePaint();
            }
            //-------------------- Borrar ------------------------------------
            if (!MainPanel.IsEditing)   //-- Si no se esta editando un TTextBox
            {
                // Backspace and Delete are left alone when the font size box has focus, so they
                // still edit its number.
                if ((keyData == Keys.Back || keyData == Keys.Delete) && !Numeric_FontSize.ContainsFocus)
                {
                    DeleteComponents();
                    // Returning true marks the key as handled so it goes no further.
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Import / Export --------------------------------
        public void LoadFromXML(XmlNode Node)
        {
            // Node must have a Controls child, or the indexer yields null and ChildNodes throws;
            // unknown element names are skipped, and new objects are appended to the existing
            // content, not swapped in for it.
            foreach (XmlNode I in Node["Controls"].ChildNodes)
                switch (I.Name)
                {
                    case "Text": MainPanel.Content.Add(new TTextBox(I)); break;
                    case "Picture": MainPanel.Content.Add(new TPictureBox(I)); break;
                }
            MainPanel.RePaint();
        }

        public void SaveToXML(XmlNode Node)
        {
            // Each call appends a new Controls element, the one LoadFromXML later reads; each
            // object writes its own child element under it.
            var CNode = Node.AppendChild(Node.OwnerDocument.CreateElement("Controls"));
            foreach (var C in MainPanel.Content)
                C.SaveToXML(CNode);
        }
        #endregion ----------------------------------------------

        public void Clear()
        {
            MainPanel.Clear();
        }

        public void PurgeEmptyObjects()
        {
            // ToArray takes a snapshot so that removing items does not change the sequence being
            // enumerated; only text boxes whose OrigText is null, empty or whitespace are removed,
            // and pictures are kept.
            foreach (var TB in MainPanel.Content.Where(C => C is TTextBox).ToArray())
            {
                if (string.IsNullOrWhiteSpace((TB as TTextBox).OrigText))
                    MainPanel.Content.Remove(TB);
            }
        }

        #region Events --------------------------------
        void MainPanel_SelectionChanged(object sender, EventArgs e)
        {
            UpdateIM();
            MainPanel.RePaint();
            // Focus goes to the size box only when no text box is being edited, so an edit in
            // progress keeps the caret.
            if (!MainPanel.EditBox.Visible)
                Numeric_FontSize.Focus();        //-- Para actualizar la caja de texto del fontsize
        }
        #endregion ---------------------------------

        #region ICONMENU events --------------------------------
        private void IM_FontList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the change when UpdateIM made it, so the selection's fonts are not rewritten
            // with their own values.
            if (IgnoreChanges) return;
            // Only the family changes; each text box keeps its own size and style.
            foreach (TTextBox TB in MainPanel.Selection.Where(S => (S is TTextBox)))
                TB.Font = new Font(IM_FontList.Text, TB.Font.Size, TB.Font.Style);
            MainPanel.RePaint();
        }

        private void Numeric_FontSize_ValueChanged(object sender, EventArgs e)
        {
            if (IgnoreChanges) return;
            // Only the size changes; each text box keeps its family and style.
            foreach (TTextBox TB in MainPanel.Selection.Where(S => (S is TTextBox)))
                TB.Font = new Font(TB.Font.Name, Convert.ToSingle(Numeric_FontSize.Value), TB.Font.Style);
            MainPanel.RePaint();
        }

        private void IM_Bold_Click(object sender, EventArgs e)
        {
            var Objecs = MainPanel.Selection.Where(S => (S is TTextBox)).Cast<TTextBox>().ToArray();
            if (Objecs.Length == 0) return;
            // The first text box decides the direction, so a mixed selection becomes uniform: if
            // the first is bold and the second is not, Apply is false and both end up not bold.
            bool Apply = !Objecs[0].Font.Bold;
            foreach (var Obj in Objecs)
            {
                if (Apply) Obj.Font = new Font(Obj.Font, Obj.Font.Style | FontStyle.Bold);
                else Obj.Font = new Font(Obj.Font, Obj.Font.Style & ~FontStyle.Bold);
            }
            MainPanel.RePaint();
        }

        private void IM_Underline_Click(object sender, EventArgs e)
        {
            var Objecs = MainPanel.Selection.Where(S => (S is TTextBox)).Cast<TTextBox>().ToArray();
            if (Objecs.Length == 0) return;
            // Same rule as bold: the first text box's underline state decides whether all gain or
            // lose it.
            bool Apply = !Objecs[0].Font.Underline;
            foreach (var Obj in Objecs)
            {
                if (Apply) Obj.Font = new Font(Obj.Font, Obj.Font.Style | FontStyle.Underline);
                else Obj.Font = new Font(Obj.Font, Obj.Font.Style & ~FontStyle.Underline);
            }
            MainPanel.RePaint();
        }

        private void IM_Italic_Click(object sender, EventArgs e)
        {
            var Objecs = MainPanel.Selection.Where(S => (S is TTextBox)).Cast<TTextBox>().ToArray();
            if (Objecs.Length == 0) return;
            // Same rule as bold, applied to italic.
            bool Apply = !Objecs[0].Font.Italic;
            foreach (var Obj in Objecs)
            {
                if (Apply) Obj.Font = new Font(Obj.Font, Obj.Font.Style | FontStyle.Italic);
                else Obj.Font = new Font(Obj.Font, Obj.Font.Style & ~FontStyle.Italic);
            }
            MainPanel.RePaint();
        }

        private void IM_FontColor_Click(object sender, EventArgs e)
        {
            // Applies the color stored in the button's Tag, so a plain click reuses the last
            // chosen color.
            foreach (TTextBox TB in MainPanel.Selection.Where(S => (S is TTextBox)))
                TB.ForeColor = ActiveColor;
            MainPanel.RePaint();
        }

        private void IM_FontColor_DropDownOpening(object sender, EventArgs e)
        {
            // Opening the split button's drop-down shows the color dialog; Cancel changes nothing.
            if (ColorDlg.ShowDialog() == DialogResult.OK)
            {
                // The chosen color goes into the Tag read by ActiveColor and into ForeColor so the
                // button shows it, then it is applied to the selection right away.
                IM_FontColor.Tag = IM_FontColor.ForeColor = ColorDlg.Color;
                IM_FontColor_Click(sender, e);
            }
        }

        private void IM_InsertField_Click(object sender, EventArgs e)
        {
            // With a text box open for editing, the field name replaces that box's selected text
            // at the caret; otherwise a new text box is placed at (100, 100) using the toolbar
            // font and color.
            if (MainPanel.EditBox.Visible)      //-- Si estamos editando una caja de texto...
                MainPanel.EditBox.SelectedText = (sender as ToolStripMenuItem).Text;    // Insertar el texto
            else
                MainPanel.AddTB((sender as ToolStripMenuItem).Text, 100, 100, ActiveFont, ActiveColor);
        }

        private void IM_InsertPicture_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the dialog or from a file Bitmap cannot read is shown in a
                // message box, and nothing is added.
                if (OpenDialog.ShowDialog() == DialogResult.OK)
                {
                    Bitmap BMP = new Bitmap(OpenDialog.FileName);       // Abrimos la imagen a insertar
                    // The picture is placed at (100, 100) at its own pixel size.
                    MainPanel.AddPictureBox(BMP, new Rectangle(100, 100, BMP.Width, BMP.Height));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void IM_AlignLeft_Click(object sender, EventArgs e)
        {
            // Sets the alignment of every selected object, pictures included, and checks only the
            // matching button.
            foreach (var S in MainPanel.Selection)
                S.Alignment = HorizontalAlignment.Left;
            IM_AlignLeft.Checked    = true;
            IM_AlignCenter.Checked  = false;
            IM_AlignRight.Checked   = false;
            MainPanel.RePaint();
        }

        private void IM_AlignCenter_Click(object sender, EventArgs e)
        {
            foreach (var S in MainPanel.Selection)
                S.Alignment = HorizontalAlignment.Center;
            IM_AlignLeft.Checked    = false;
            IM_AlignCenter.Checked  = true;
            IM_AlignRight.Checked   = false;
            MainPanel.RePaint();
        }

        private void IM_AlignRight_Click(object sender, EventArgs e)
        {
            foreach (var S in MainPanel.Selection)
                S.Alignment = HorizontalAlignment.Right;
            IM_AlignLeft.Checked    = false;
            IM_AlignCenter.Checked  = false;
            IM_AlignRight.Checked   = true;
            MainPanel.RePaint();
        }

        private void IM_AlignSelectionLeft_Click(object sender, EventArgs e)
        {
            // Selection[0] is the reference that stays in place; each other object moves by the
            // gap between left edges, so if the first Left is 50 and another's is 80 it moves by
            // -30. With fewer than two items nothing moves.
            for (int I = 1; I < MainPanel.Selection.Count; I++)
                MainPanel.Selection[I].Move(MainPanel.Selection[0].Bounds.Left - MainPanel.Selection[I].Bounds.Left, 0);
            MainPanel.RePaint();
        }

        private void IM_AlignSelectionRight_Click(object sender, EventArgs e)
        {
            // Lines up right edges with the first selected object in the same way.
            for (int I = 1; I < MainPanel.Selection.Count; I++)
                MainPanel.Selection[I].Move(MainPanel.Selection[0].Bounds.Right - MainPanel.Selection[I].Bounds.Right, 0);
            MainPanel.RePaint();
        }

        private void IM_AlignSelectionTop_Click(object sender, EventArgs e)
        {
            // Lines up top edges with the first selected object.
            for (int I = 1; I < MainPanel.Selection.Count; I++)
                MainPanel.Selection[I].Move(0, MainPanel.Selection[0].Bounds.Top - MainPanel.Selection[I].Bounds.Top);
            MainPanel.RePaint();
        }

        private void IM_AlignSelectionBotton_Click(object sender, EventArgs e)
        {
            // Lines up bottom edges with the first selected object.
            for (int I = 1; I < MainPanel.Selection.Count; I++)
                MainPanel.Selection[I].Move(0, MainPanel.Selection[0].Bounds.Bottom - MainPanel.Selection[I].Bounds.Bottom);
            MainPanel.RePaint();
        }
        #endregion ---------------------------------

        #region ContextMenu events --------------------------------
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Delete is offered only when something is selected; Select All is always enabled.
            CM_Delete.Enabled = MainPanel.Selection.Count > 0;
        }

        private void CM_Delete_Click(object sender, EventArgs e)
        {
            DeleteComponents();
        }

        private void CM_SelectAll_Click(object sender, EventArgs e)
        {
            MainPanel.SelectAll();
        }
        #endregion ---------------------------------

        #region Auxiliays --------------------------------
        private void UpdateIM()
        {
            // Raised so the assignments below do not trigger the apply handlers for the font list
            // and size box.
            IgnoreChanges = true;
            bool NonEmpty = MainPanel.Selection.Count > 0;
            IM_FontList.Enabled     = NonEmpty;
            Numeric_FontSize.Enabled= NonEmpty;
            IM_Bold.Enabled         = NonEmpty;
            IM_Italic.Enabled       = NonEmpty;
            IM_Underline.Enabled    = NonEmpty;
            IM_FontColor.Enabled    = NonEmpty;
            IM_AlignLeft.Enabled    = IM_AlignCenter.Enabled = IM_AlignRight.Enabled = NonEmpty;
            if (NonEmpty)
            {
                // The font controls copy the first text box in the selection; if the selection has
                // no text box they keep their previous values.
                var TB = MainPanel.Selection.FirstOrDefault(S => (S is TTextBox)) as TTextBox;
                if (TB != null)
                {
                    IM_FontList.SelectedIndex = IM_FontList.FindString(TB.Font.Name);
                    // NumericUpDown throws when Value is outside its Minimum of 5 and its Maximum.
                    Numeric_FontSize.Value = (decimal)TB.Font.Size;
                    IM_Bold.Checked     = TB.Font.Bold;
                    IM_Italic.Checked   = TB.Font.Italic;
                    IM_Underline.Checked= TB.Font.Underline;
                    IM_FontColor.Tag    = IM_FontColor.ForeColor = TB.ForeColor;
                }
                // Alignment comes from Selection[0] whatever its type, matching the object the
                // align handlers treat as reference.
                IM_AlignLeft.Checked    = MainPanel.Selection[0].Alignment == HorizontalAlignment.Left;
                IM_AlignCenter.Checked  = MainPanel.Selection[0].Alignment == HorizontalAlignment.Center;
                IM_AlignRight.Checked   = MainPanel.Selection[0].Alignment == HorizontalAlignment.Right;
            }
            IgnoreChanges = false;
        }

        /// <summary>
        /// Rellena el menú de selección de campos
        /// </summary>
        private void FillFieldList()
        {
            // Cleared first so a repeat call does not duplicate entries.
            IM_InsertField.DropDownItems.Clear();
            foreach (string Key in TProjectProperties.Keys)
            {
                // A "-" key becomes a separator; every other key becomes an item whose text is
                // inserted by IM_InsertField_Click.
                if (Key == "-")
                    IM_InsertField.DropDownItems.Add(new ToolStripSeparator());
                else
                {
                    var MI = new ToolStripMenuItem() { Text = Key };
                    MI.Click += IM_InsertField_Click;
                    IM_InsertField.DropDownItems.Add(MI);
                }
            }
        }

        private void DeleteComponents()
        {
            // The selection count is formatted into the confirmation text from SM.Get, and the
            // objects are deleted only if the user answers Yes.
            if (MessageBox.Show(string.Format(SM.Get("DeleteHFComponents"), MainPanel.Selection.Count), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                MainPanel.DeleteComponents(MainPanel.Selection);
        }
        #endregion ---------------------------------
    }
}
