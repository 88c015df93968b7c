/*
 * Base for a reinforcement layout: it holds the bars, the stirrup set and the template choice, and
 * it handles XML storage, reflection over CSProperty members, and drawing. Subclasses compute Bars
 * and StirrupSet.Shapes in Update and expose their parameters as CSProperty properties.
 * LoadFromXML reads the layout Version, so older saved data can be rebuilt by a version-specific
 * Update. Draw renders whatever the last Update produced.
 */
using Equations4;
using Equations4.DynamicGraphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace ControlsLibrary
{
    public abstract class TCrossSectionReinforcement
    {
        public Image Icon;                           // 64x64 icon to be used in UI
        public TReinfBar[] Bars;
        public TCrossSectionStirrupSet StirrupSet = new TCrossSectionStirrupSet();
        public int StirrupTemplate; //0= allow for variable closed stirrup / 1 = allow for ext and int type stirrups
        /// <summary>
        /// New objects start at 2, and only data loaded without a "Ver" attribute drops to 0.
        /// </summary>
        internal int Version = 2;

        //---------
        internal abstract double Cover { set; }
        internal abstract double CoverMin { get; }
        internal abstract double CoverMax { get; }

        internal abstract void Update();

        internal virtual XmlElement SaveToXML(XmlElement ParentElement)
        {
            XmlElement ReinfElement = ParentElement.AppendChild(ParentElement.OwnerDocument.CreateElement("Reinf")) as XmlElement;
            // The fixed stirrup fields are written under their own attribute names before the
            // reflected properties, which use their property names.
            ReinfElement.SetAttribute("Ver", Version.ToString());
            ReinfElement.SetAttribute("Stirrup", StirrupTemplate.ToString());
            ReinfElement.SetAttribute("Stirrup_D", CF.DoubleToStr(StirrupSet.D, 6));
            ReinfElement.SetAttribute("Stirrup_ss", CF.DoubleToStr(StirrupSet.Ss, 6));
            ReinfElement.SetAttribute("Stirrup_α", CF.DoubleToStr(StirrupSet.α, 6));
            ReinfElement.SetAttribute("Stirrup_Ns", CF.DoubleToStr(StirrupSet.Ns, 6));

            IEnumerable<PropertyInfo> properties = GetProperties();

            foreach (PropertyInfo PI in properties)
            {
                ReinfElement.SetAttribute(PI.Name, CF.DoubleToStr(Convert.ToDouble(PI.GetValue(this, null)), 6));
            }

            return ReinfElement;
        }
        internal virtual void LoadFromXML(XmlElement ReinfElement)
        {
            // Data without a "Ver" attribute is treated as version 0, so subclasses can rebuild it
            // with the layout rules that ignore stirrup diameter.
            if (ReinfElement.Attributes["Ver"] != null)
            {
                Version = CF.StrToInt(ReinfElement.Attributes["Ver"].Value);
            }
            else
            {
                Version = 0;
            }

            //------------
            StirrupTemplate = CF.StrToInt(ReinfElement.Attributes["Stirrup"].Value);

            if (ReinfElement.Attributes["Stirrup_D"] != null)
            {
                StirrupSet.D = CF.StrToDouble(ReinfElement.Attributes["Stirrup_D"].Value);
            }
            if (ReinfElement.Attributes["Stirrup_ss"] != null)
            {
                StirrupSet.Ss = CF.StrToDouble(ReinfElement.Attributes["Stirrup_ss"].Value);
            }
            if (ReinfElement.Attributes["Stirrup_α"] != null)
            {
                StirrupSet.α = CF.StrToDouble(ReinfElement.Attributes["Stirrup_α"].Value);
            }
            if (ReinfElement.Attributes["Stirrup_Ns"] != null)
            {
                StirrupSet.Ns = CF.StrToDouble(ReinfElement.Attributes["Stirrup_Ns"].Value);
            }
            //-----------
            IEnumerable<PropertyInfo> properties = GetProperties();

            foreach (PropertyInfo PI in properties)
            {
                // Same rule as the section loader: missing attributes keep current values, Int32
                // and Double are restored, and any other property type throws.
                if (ReinfElement.Attributes[PI.Name] != null)
                {
                    switch (PI.PropertyType.Name)
                    {
                        case "Int32":
                            PI.SetValue(this, CF.StrToInt(ReinfElement.Attributes[PI.Name].Value.ToString()), null);
                            break;
                        case "Double":
                            PI.SetValue(this, CF.StrToDouble(ReinfElement.Attributes[PI.Name].Value.ToString()), null);
                            break;
                        default:
                            throw new Exception("Unsupported property type: " + PI.DeclaringType.Name + "." + PI.Name);
                    }
                }
            }
        }
        //-------------------------
        internal abstract bool TryUpdateFromIO(TReinfBar[] Bars, TCrossSectionStirrupSet Stirrups);

        //-------------------
        internal IEnumerable<PropertyInfo> GetProperties()
        {
            return GetType().GetProperties().Where(PI => Attribute.IsDefined(PI, typeof(CSProperty)));
        }
        //-----------
        Pen RedPen = new Pen(Color.Red, 2);
        internal void Draw(TGraphics Gr)
        {
            // Draws every bar and then every stirrup loop, so Update must have run at least once
            // to fill Bars.
            foreach (TReinfBar B in Bars)
                Gr.FillCircle(B.X, B.Y, B.D, Brushes.Red);


            foreach (PointD[] Stirrup in StirrupSet.Shapes)
                Gr.DrawPolyLine(Polyline.Round(Stirrup, 0.01, TCrossSectionStirrupSet.RoundSegments), RedPen);

        }
        //-----------------------------------
        protected virtual double GetStirrupCorner(int N, double CSWidth, double D)
        {
            // x is the clear width, less the bar size D and two stirrup diameters, divided into N
            // - 1 bar gaps. Up to N = 3 a single gap is returned. Beyond that, integer division
            // picks the gap count, e.g. N = 5 gives 6 / 2 = 3, so 3 * x.
            double x = (CSWidth - D - 2 * StirrupSet.D) / (N - 1);
            if (N <= 3) return x; // a unique space

            return x * Convert.ToInt32((N + 1) / 2);
        }
        //--------------------------------
    }
}
