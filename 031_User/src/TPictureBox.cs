/*
 * An image item for the panel that draws its Image scaled into Bounds and saves itself as a
 * Picture element whose attributes hold the image as text through CF, the bounds, and the
 * alignment as an integer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;

namespace User
{
    public class TPictureBox:TControl
    {
        internal Image IMG;
        public TPictureBox(THFPanel MainPanel, Rectangle _Bounds, Image _IMG) : base(MainPanel, _Bounds.Location) 
        {
            IMG = _IMG;
            Bounds = _Bounds;
        }

        public TPictureBox(XmlNode TextNode):base(TextNode)
        {
            // Only the IMG attribute is read here, and the base constructor is given the same
            // node.
            IMG = Equations4.CF.StrToImage(TextNode.Attributes["IMG"].Value);
        }

        public override void SaveToXML(XmlNode ControlsNode)
        {
            XmlElement TextNode = ControlsNode.AppendChild(ControlsNode.OwnerDocument.CreateElement("Picture")) as XmlElement;
            TextNode.SetAttribute("IMG", Equations4.CF.ImageToStr(IMG));
            TextNode.SetAttribute("Bounds", RectangleToStr(Bounds));
            TextNode.SetAttribute("Alignment", ((int)Alignment).ToString());
        }

        public override void Paint(Graphics G)
        {
            G.DrawImage(IMG, Bounds);            
            base.Paint(G);
        }
    }
}
