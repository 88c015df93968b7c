/*
 * A double-buffered panel that holds a list of drawn TControl items, such as text boxes and
 * pictures, and lets the user select them, move them and resize them with the mouse. Content is
 * both the paint order and the hit-test list. Selection is the subset whose Selected flag is set,
 * and the select methods keep the two in step and raise SelectionChanged. A mouse press records a
 * screen point and the grabbed corner, each move applies the delta since the previous point, and
 * the release decides what gets selected. A click on empty space creates an empty text box and
 * opens the inline EditBox, and a box left blank is removed when the EditBox closes.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace User
{
    public class THFPanel : Panel
    {
        /// <summary>
        /// Editing state is read from the EditBox's visibility rather than kept in a separate flag.
        /// </summary>
        public bool IsEditing { get { return EditBox.Visible; } }
        public List<TControl> Content = new List<TControl>();
        public List<TControl> Selection = new List<TControl>();
        internal TEditBox EditBox = new TEditBox();
        internal THFEditor HFEditor;
        public event EventHandler SelectionChanged;

        private Size OrigSize;
        public THFPanel() : base()
        {
            // Painting everything in WM_PAINT with an optimized double buffer keeps the redraws
            // during dragging from flickering.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            // The EditBox is a child of the panel and stays hidden until MyShow is called, and its
            // Closed handler is what removes text boxes left empty.
            EditBox = new TEditBox() { Parent = this, Visible = false };
            EditBox.Closed += EditBox_Closed;
            OrigSize = this.Size;
        }

        private Point LastClick;
        private bool WasDragged = false;
        private ePosition ClickPosition;
        /// <summary>
        /// The corner is resolved only when exactly one item is selected, so with several items
        /// selected any drag moves them all.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (IsEditing) EditBox.Close();

            if (Selection.Count == 1)
                ClickPosition = Selection[0].GetPosition(e.Location);
            else
                ClickPosition = ePosition.Other;

            // Stored in screen coordinates, and OnMouseMove overwrites it after every step, so
            // each move applies only the increment since the last event.
            LastClick = PointToScreen(e.Location);
            WasDragged = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A plain click with no drag, Ctrl or Shift starts a fresh selection, and Ctrl or
            // Shift keeps the current selection and adds to it.
            if (!WasDragged && ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift) ClearSelection();
            // Hit-testing takes the first match in Content order.
            TControl C = Content.FirstOrDefault(Ctrl => Ctrl.Bounds.Contains(e.Location));

            if (C == null)
            {
                // A click on empty space makes an empty text box at the pointer in the editor's
                // active font and colour and opens it for typing.
                TTextBox TB = AddTB("", e.X, e.Y, HFEditor.ActiveFont, HFEditor.ActiveColor);
                EditBox.MyShow(TB);
            }
            else
            {
                // Ctrl-clicking an item that is already selected toggles it off, and any other
                // click on an item adds it.
                if (ModifierKeys == Keys.Control && C.Selected)
                    DeSelectControl(C);
                else
                    SelectControl(C);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            SetCursor(e.Location);

            if (e.Button == MouseButtons.Left)
            {
                Point CurrPnt = PointToScreen(e.Location);
                int dX = CurrPnt.X - LastClick.X;
                int dY = CurrPnt.Y - LastClick.Y;
                // Example: a press at screen point (100,100) followed by a move to (105,98) gives
                // dX=5 and dY=-2. On the NW corner this calls Resize(5,-2,-5,2), while SE passes
                // the delta only into the last pair, as Resize(0,0,5,-2).
                if (Selection.Count == 1)
                {
                    switch (ClickPosition)
                    {
                        case ePosition.NW:
                            Selection[0].Resize(dX, dY, -dX, -dY);
                            break;
                        case ePosition.NE:
                            Selection[0].Resize(0, dY, dX, -dY);
                            break;
                        case ePosition.SW:
                            Selection[0].Resize(dX, 0 , -dX, dY);
                            break;
                        case ePosition.SE:
                            Selection[0].Resize(0, 0, dX, dY);
                            break;
                        default:
                            Selection[0].Move(dX, dY);
                            break;
                    }
                }
                else
                {
                    // WasDragged is set only here, for multi-selection or empty-selection drags,
                    // so the following mouse-up keeps the moved selection instead of clearing it.
                    foreach (TControl C in Selection)
                        C.Move(dX, dY);

                    WasDragged = true;
                    Cursor = Cursors.Default;
                }
                LastClick = CurrPnt;
                Invalidate();
            }  
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // EventArgs carries no location, so the current screen mouse position is converted to
            // client coordinates for the hit-test.
            TTextBox TB = Content.FirstOrDefault(C => C is TTextBox && C.Bounds.Contains(PointToClient(new Point(MousePosition.X, MousePosition.Y)))) as TTextBox;
            if (TB != null)   EditBox.MyShow(TB);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The items are drawn into an off-screen bitmap of the panel's size and copied in one
            // step, so later items in Content are painted over earlier ones.
            using (Bitmap B = new Bitmap(Width, Height))
            {
                using (Graphics G = Graphics.FromImage(B))
                {
                    G.Clear(BackColor);
                    foreach (TControl C in Content)
                        C.Paint(G);
                }
                e.Graphics.DrawImage(B, new Point(0, 0));
            }
        }

        private void EditBox_Closed(object sender, TEditboxClosedEventArgs e)
        {
            // A text box committed with blank or whitespace-only text is dropped from Content,
            // which undoes the box created by a click on empty space.
            if (string.IsNullOrWhiteSpace(e.TB.Text))
                Content.Remove(e.TB);

            RePaint();
        }

        public void RePaint()
        {
            Invalidate();
        }

        public void Clear()
        {
            // Neither the Selected flags are reset nor SelectionChanged raised here.
            Selection.Clear();
            Content.Clear();
            RePaint();
        }

        public void ClearSelection()
        {
            foreach (TControl C in Selection)
                C.Selected = false;

            Selection.Clear();
            // Raised even when the selection was already empty.
            if (SelectionChanged != null) SelectionChanged(this, null);
        }

        public void DeSelectControl(TControl C)
        {
            if (C.Selected)
            {
                C.Selected = false;
                Selection.Remove(C);
                if (SelectionChanged != null) SelectionChanged(this, null);
            }
        }

        public void SelectControl(TControl C)
        {
            if (!C.Selected)
            {
                C.Selected = true;
                Selection.Add(C);
                if (SelectionChanged != null) SelectionChanged(this, null);
            }
        }

        public void SelectAll()
        {
            // Only items not yet selected are added, so Selection gets no duplicates, and the
            // event fires once after the loop.
            foreach (TControl C in Content)
            {
                if (!C.Selected)
                {
                    C.Selected = true;
                    Selection.Add(C);
                }
            }
            if (SelectionChanged != null) SelectionChanged(this, null);
        }

        public void DeleteComponents(IEnumerable<TControl> Controls)
        {
            // Only Content is changed, so the Selection list and the Selected flags are left as
            // they are.
            foreach (TControl C in Controls) Content.Remove(C);
            RePaint();
        }

        public TTextBox AddTB(string Text, int X, int Y, Font F, Color C)
        {
            TTextBox TB = new TTextBox(this, Text, new Point(X, Y), F, C);
            // New items go to the end of Content, which puts them on top in paint order, and they
            // become the sole selection, so SelectionChanged fires twice.
            Content.Add(TB);
            ClearSelection();
            SelectControl(TB);
            return TB;
        }

        public TPictureBox AddPictureBox(Image IMG, Rectangle R)
        {
            TPictureBox TB = new TPictureBox(this, R, IMG);
            Content.Add(TB);
            ClearSelection();
            SelectControl(TB);
            return TB;
        }

        private void SetCursor(Point P)
        {
            // The first item whose bounds contain the point and whose GetPosition reports a corner
            // sets the cursor. NW and SE share the NWSE diagonal and NE and SW share the NESW one.
            TControl C = Content.FirstOrDefault(Ctrl => Ctrl.Bounds.Contains(P) && Ctrl.GetPosition(P) != ePosition.Other);
            if(C != null)
            {
                switch (C.GetPosition(P))
                {
                    case ePosition.NW:
                        Cursor = Cursors.SizeNWSE;
                        break;
                    case ePosition.NE:
                        Cursor = Cursors.SizeNESW;
                        break;
                    case ePosition.SW:
                        Cursor = Cursors.SizeNESW;
                        break;
                    case ePosition.SE:
                        Cursor = Cursors.SizeNWSE;
                        break;
                    case ePosition.Other:
                        Cursor = Cursors.Default;
                        break;
                    default:
                        Cursor = Cursors.Default;
                        break;
                }
            }
            else Cursor = Cursors.Default;

        }
    }
}
