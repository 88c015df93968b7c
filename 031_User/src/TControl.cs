/*
 * Base for controls placed on a panel, holding bounds in world units and an alignment. It outlines
 * itself with a dotted red pen while selected, moves and resizes by deltas, and reports which
 * corner of its bounds a point is near. Bounds travel through XML as "X;Y;Width;Height" text, read
 * by the XML constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;

namespace User
{
    public class TControl
    {
        /// <summary>
        /// Static, so every instance draws its selection outline with this one pen.
        /// </summary>
        static System.Drawing.Pen BorderPen = new System.Drawing.Pen(System.Drawing.Color.Red,1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };


        /// <summary>
        /// Defines how is control aligned in output
        /// </summary>
        public HorizontalAlignment Alignment { get; set; }
        /// <summary>
        /// Is control selected?
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// Geometry information
        /// </summary>
        public Rectangle Bounds;//In world unit

        public TControl(THFPanel _MainPanel, Point Location)
        {
            Alignment = HorizontalAlignment.Left;
            // A new control starts as a 10 by 10 square at the given point.
            Bounds = new Rectangle(Location, new Size(10, 10));//In world unit
        }
        public TControl(XmlNode Node)
        {
            // Both attributes must be present; Alignment is stored as the enum's integer value.
            Bounds = StrToRectangle(Node.Attributes["Bounds"].Value);
            Alignment = (HorizontalAlignment)Convert.ToInt32(Node.Attributes["Alignment"].Value);
        }

        public virtual void Paint(Graphics G)
        {
            // Nothing is drawn for an unselected control.
            if (Selected)
                G.DrawRectangle(BorderPen, Bounds);
        }
        public virtual void SaveToXML(XmlNode ControlsNode)
        {

        }
        internal void Move(int dX, int dY)
        {
            Bounds = new Rectangle(Bounds.Left + dX, Bounds.Top + dY, Bounds.Width, Bounds.Height);
        }
        internal void Resize(int dX, int dY, int dW, int dH)
        {
            // Rejects any change leaving width or height zero or less, e.g. width 10 with dW -10.
            // The whole call is then ignored, including dX and dY.
            if (Bounds.Width + dW > 0 && Bounds.Height + dH > 0)
                Bounds = new Rectangle(Bounds.Left + dX, Bounds.Top + dY,
                                        Bounds.Width + dW, Bounds.Height + dH);
        }
        internal ePosition GetPosition(Point P)
        {
            // A point counts as near an edge when it is within 5 world units of it. E.g. bounds
            // (0,0,10,10) and point (3,12) give SW. Tests run NW, NE, SW, SE, so on a control
            // under 10 units across the earlier corner wins.
            int dP = 5;
            bool L = Math.Abs(P.X - Bounds.Left) < dP;
            bool R = Math.Abs(P.X - Bounds.Right) < dP;
            bool T = Math.Abs(P.Y - Bounds.Top) < dP;
            bool B = Math.Abs(P.Y - Bounds.Bottom) < dP;
            if (T && L)
                return ePosition.NW;
            if (T && R)
                return ePosition.NE;
            if (B && L)
                return ePosition.SW;
            if (B && R)
                return ePosition.SE;
            return ePosition.Other;

        }


        /// <summary>
        /// Converts rectangle to string in format "X;Y;Width;Height"
        /// </summary>
        /// <returns>Format of string is "X;Y;Width;Height"</returns>
        protected string RectangleToStr(Rectangle R)
        {
            // E.g. (1,2,30,40) gives "1;2;30;40", the text StrToRectangle reads back.
            return R.Left.ToString() + ";" + R.Top.ToString() + ";" + R.Width.ToString() + ";" + R.Height.ToString();
        }
        /// <summary>
        /// Converts string in format "X;Y;Width;Height" to rectangle
        /// </summary>
        /// <param name="S">Format of string is "X;Y;Width;Height"</param>
        protected Rectangle StrToRectangle(string S)
        {
            string[] RN = S.Split(';');
            // Needs at least four fields, each parsed as an integer with the current culture.
            return new Rectangle(Convert.ToInt32(RN[0]), Convert.ToInt32(RN[1]), Convert.ToInt32(RN[2]), Convert.ToInt32(RN[3]));
        }
    }
}
