/*
 * A picture box that stretches its image and lets the user select, move and resize it with the
 * mouse. OnPaint rebuilds eight handle rectangles from the client area on every paint and draws
 * them only while the box is selected, and GetPosition hit-tests a point against them. OnMouseDown
 * marks the box selected and stores the handle under the pointer and the screen point. While the
 * left button is held, OnMouseMove applies the screen-space delta to the bounds according to that
 * stored handle. The handles exist only after a first paint, so before that every press counts as
 * In or Out.
 */
using System.Drawing;
using System.Windows.Forms;

namespace User
{
    public class TResizeablePictureBox : PictureBox {
        /// <summary>
        /// Screen position of the previous mouse event; screen coordinates are used because moving
        /// the control shifts its client coordinates under the cursor, which would distort the
        /// deltas.
        /// </summary>
        private Point LastClick;
        /// <summary>
        /// Handle or area under the mouse at press time; it stays fixed for the whole drag even if
        /// the cursor leaves that handle.
        /// </summary>
        private ePosition ClickPosition;
        /// <summary>
        /// Handle squares in client coordinates, rebuilt in OnPaint and read by GetPosition.
        /// </summary>
        private Rectangle NW, N, NE, E, SE, S, SW, W;
        /// <summary>
        /// Selection state is held in the border style, where a single border means selected; this
        /// class itself only ever sets it to true.
        /// </summary>
        public bool Selected { get => BorderStyle == BorderStyle.FixedSingle; set => BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }

        int RRS = 5; //Rechteck rand size

        public TResizeablePictureBox(Image IMG) {
            Image = IMG;
            SizeMode = PictureBoxSizeMode.StretchImage;
        }
        /// <summary>
        /// Example with a 100 by 60 client area and RRS of 5: N sits at x (0+100-5)/2 = 47, y 0,
        /// and E at x 95, y (0+60-5)/2 = 27, so the edge handles are centred.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Rectangle R = ClientRectangle;
            NW = new Rectangle(R.Left, R.Top, RRS, RRS);
            N = new Rectangle((R.Left + R.Right - RRS) / 2, R.Top, RRS, RRS);
            NE = new Rectangle(R.Right - RRS, R.Top, RRS, RRS);
            E = new Rectangle(R.Right - RRS, (R.Top + R.Bottom - RRS) / 2, RRS, RRS);
            SE = new Rectangle(R.Right - RRS, R.Bottom - RRS, RRS, RRS);
            S = new Rectangle((R.Left + R.Right - RRS) / 2, R.Bottom - RRS, RRS, RRS);
            SW = new Rectangle(R.Left, R.Bottom - RRS, RRS, RRS);
            W = new Rectangle(R.Left, (R.Top + R.Bottom - RRS) / 2, RRS, RRS);
            // The rectangles are computed whether or not the box is selected, so hit-testing still
            // works; only the drawing depends on Selected.
            if (Selected) {
                e.Graphics.FillRectangle(Brushes.Black, NW);
                e.Graphics.FillRectangle(Brushes.Black, N);
                e.Graphics.FillRectangle(Brushes.Black, NE);
                e.Graphics.FillRectangle(Brushes.Black, E);
                e.Graphics.FillRectangle(Brushes.Black, SE);
                e.Graphics.FillRectangle(Brushes.Black, S);
                e.Graphics.FillRectangle(Brushes.Black, SW);
                e.Graphics.FillRectangle(Brushes.Black, W);
            }
        }
        /// <summary>
        /// Any press selects the box and fixes which handle the following drag will resize.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            Selected = true;
            LastClick = PointToScreen(e.Location);
            ClickPosition = GetPosition(e.Location);
            base.OnMouseDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            if (Selected) {
                // The cursor follows the handle under the pointer, not the one pressed; Out
                // matches no case and leaves the cursor as it was.
                switch (GetPosition(e.Location)) {
                    case ePosition.NW:
                        Cursor = Cursors.SizeNWSE;
                        break;
                    case ePosition.N:
                        Cursor = Cursors.SizeNS;
                        break;
                    case ePosition.NE:
                        Cursor = Cursors.SizeNESW;
                        break;
                    case ePosition.E:
                        Cursor = Cursors.SizeWE;
                        break;
                    case ePosition.SW:
                        Cursor = Cursors.SizeNESW;
                        break;
                    case ePosition.S:
                        Cursor = Cursors.SizeNS;
                        break;
                    case ePosition.SE:
                        Cursor = Cursors.SizeNWSE;
                        break;
                    case ePosition.W:
                        Cursor = Cursors.SizeWE;
                        break;
                    case ePosition.In:
                        Cursor = Cursors.Arrow;
                        break;
                }
                if (e.Button == MouseButtons.Left) {
                    Point P=PointToScreen(e.Location);
                    // Each branch moves the edges named by the handle: a north or west edge moves
                    // Top or Left by the delta and changes Height or Width by the opposite amount,
                    // so the far edge stays put. Example: dragging W from screen x 200 to 210
                    // gives Left +10 and Width -10.
                    switch (ClickPosition) {
                        case ePosition.NW:
                            Left += P.X - LastClick.X;
                            Top += P.Y - LastClick.Y;
                            Width -= P.X - LastClick.X;
                            Height -= P.Y - LastClick.Y;
                            break;
                        case ePosition.N:
                            Top += P.Y - LastClick.Y;
                            Height -= P.Y - LastClick.Y;
                            break;
                        case ePosition.NE:
                            Top += P.Y - LastClick.Y;
                            Width += P.X - LastClick.X;
                            Height -= P.Y - LastClick.Y;
                            break;
                        case ePosition.E:
                            Width += P.X - LastClick.X;
                            break;
                        case ePosition.SW:
                            Left += P.X - LastClick.X;
                            Width -= P.X - LastClick.X;
                            Height += P.Y - LastClick.Y;
                            break;
                        case ePosition.S:
                            Height += P.Y - LastClick.Y;
                            break;
                        case ePosition.SE:
                            Width += P.X - LastClick.X;
                            Height += P.Y - LastClick.Y;
                            break;
                        case ePosition.W:
                            Left += P.X - LastClick.X;
                            Width -= P.X - LastClick.X;
                            break;
                        case ePosition.In:
                            Left += P.X - LastClick.X;
                            Top += P.Y - LastClick.Y;
                            Parent.Refresh();
                            break;
                    }
                    // Moving the anchor to the current point makes each delta relative to the
                    // previous event, so the deltas add up to the total drag.
                    LastClick = P;
                }
            } else {
                Cursor = Cursors.Arrow;
            }
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Corners are tested before edge midpoints and the first match wins, which decides the
        /// result when a small box makes handles overlap; points outside the client area give Out.
        /// </summary>
        private ePosition GetPosition(Point P) {
            if (NW.Contains(P))
                return ePosition.NW;
            if (N.Contains(P))
                return ePosition.N;
            if (NE.Contains(P))
                return ePosition.NE;
            if (E.Contains(P))
                return ePosition.E;
            if (SE.Contains(P))
                return ePosition.SE;
            if (S.Contains(P))
                return ePosition.S;
            if (SW.Contains(P))
                return ePosition.SW;
            if (W.Contains(P))
                return ePosition.W;
            return ClientRectangle.Contains(P) ? ePosition.In : ePosition.Out;
        }
        private enum ePosition { Out, In, NW, N, NE, E, SE, S, SW, W };
    }
}
