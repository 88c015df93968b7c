/*
 * Holds the geometry of a concrete section and its list of reinforcement layouts, and turns them
 * into XML, a drawing or a property structure. One entry of Reinfs is made current through
 * SelectedReinf, which also sets Reinf. Subclasses supply Outline and Update and mark their
 * editable numeric properties with CSProperty. GetProperties finds these through reflection, and
 * that single list drives saving, loading and GetPropStructure. PrepareGr builds a new TGraphics
 * into Gr on each call, so Gr shows the state from the last call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Equations4;
using Equations4.DynamicGraphics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Reflection;

namespace ControlsLibrary
{
    public abstract class ConcreteCrossSection
    {
        public PointD[] Outline;    // outer perimeter
        public eFormCodes FormCode;

        //----------------
        internal List<TCrossSectionReinforcement> Reinfs= new List<TCrossSectionReinforcement>();
        /// <summary>
        /// Backing index for SelectedReinf; it is changed only through the setter, so Reinf stays
        /// in step with it.
        /// </summary>
        private int _SelectedReinf;
        public TCrossSectionReinforcement Reinf;
        public int SelectedReinf
        {
            get => _SelectedReinf;
            set
            {
                _SelectedReinf = value;
                // Reinf is a cached copy of the list entry, so assigning the index is the only way
                // Reinf follows the selection; an index outside Reinfs throws here, before Reinf
                // changes.
                Reinf = Reinfs[value];
            }
        }

        //-------------------
        public abstract void Update();
        internal TGraphics Gr;

        /// <summary>
        /// Writes a "CS" child holding the selection index and every CSProperty value, each
        /// converted to double first, so int properties are written through the same double
        /// formatting.
        /// </summary>
        internal virtual XmlElement SaveToXML(XmlElement ParentElement)
        {
            XmlElement CSElement = ParentElement.AppendChild(ParentElement.OwnerDocument.CreateElement("CS")) as XmlElement;
            CSElement.SetAttribute("SelReinf", SelectedReinf.ToString());
            IEnumerable<PropertyInfo> properties = GetProperties();

            foreach (PropertyInfo PI in properties)
            {
                CSElement.SetAttribute(PI.Name, CF.DoubleToStr(Convert.ToDouble(PI.GetValue(this, null)), 6));
            }

            return CSElement;
        }
        internal virtual void LoadFromXML(XmlElement CSElement)
        {
            // "SelReinf" is read without a null check, so it must be present, and Reinfs must
            // already be filled before loading or the setter throws.
            SelectedReinf = CF.StrToInt((CSElement.Attributes["SelReinf"]).Value);

            IEnumerable<PropertyInfo> properties = GetProperties();

            foreach (PropertyInfo PI in properties)
            {
                // Properties whose attribute is missing keep their current values; only Int32 and
                // Double properties can be restored, and any other type throws.
                if (CSElement.Attributes[PI.Name] != null)
                {
                    switch (PI.PropertyType.Name)
                    {
                        case "Int32":
                            PI.SetValue(this, CF.StrToInt(CSElement.Attributes[PI.Name].Value.ToString()), null);
                            break;
                        case "Double":
                            PI.SetValue(this, CF.StrToDouble(CSElement.Attributes[PI.Name].Value.ToString()), null);
                            break;
                        default:
                            throw new Exception("Unsupported property type: " + PI.DeclaringType.Name + "." + PI.Name);
                    }
                }
            }
        }
        //---------------------------------------------

        public virtual void PrepareGr(TDimStyle DimStyle, PointD? P, bool DrawReinf)
        {
            double MaxX, MinX, MaxY, MinY;
            MaxX = Outline.Max(p => p.X);
            MinX = Outline.Min(p => p.X);
            MaxY = Outline.Max(p => p.Y);
            MinY = Outline.Min(p => p.Y);

            Gr = new TGraphics(null);
            Gr.DefaultDimStyle = DimStyle;
            Gr.FillPolygon(Outline, Brushes.Silver);
            if (P != null) Gr.FillCircle(P.Value.X, P.Value.Y, 0.05, Brushes.Orange);
            Gr.DrawPolyLine(Outline, new Pen(Color.Black, 3));

            if (DrawReinf) Reinf.Draw(Gr);

            // The axis overhang is a sixth of the smaller outline extent, e.g. an outline 0.3 wide
            // and 0.5 high gives L = 0.3 / 6 = 0.05 past each end.
            double L = Math.Min(MaxX - MinX, MaxY - MinY) / 6;
            //draw axis
            Gr.DrawArrow(new PointD(Outline.Max(p => p.X) + L, 0), new PointD(Outline.Min(p => p.X) - L, 0), eArrowShape.Thin, 10, Pens.Green);
            Gr.DrawText("Y", new Font("Arial", 12), Outline.Max(p => p.X) + L, 0, ContentAlignment.TopLeft, Color.Green);
            Gr.DrawArrow(new PointD(0, Outline.Max(p => p.Y) + L), new PointD(0, Outline.Min(p => p.Y) - L), eArrowShape.Thin, 10, Pens.Green);
            Gr.DrawText("Z", new Font("Arial", 12), 0, Outline.Max(p => p.Y) + L, ContentAlignment.BottomLeft, Color.Green);
        }
        //-----------------------------
        public TStructure GetPropStructure()
        {
            TStructure Result = new TStructure("");
            IEnumerable<PropertyInfo> properties = GetProperties();

            foreach (PropertyInfo PI in properties)
            {
                Result[PI.Name] = PI.GetValue(this, null);
            }
            // FormCode has no CSProperty attribute, so it is added by hand, as an int, after the
            // reflected values.
            Result["FormCode"] = (int)FormCode;
            return Result;
        }
        //---------------------------------
        internal IEnumerable<PropertyInfo> GetProperties()
        {
            // Only public properties carrying CSProperty are returned, including those declared in
            // subclasses, because GetType gives the runtime type.
            return GetType().GetProperties().Where(PI => Attribute.IsDefined(PI, typeof(CSProperty)));
        }
    }
}
