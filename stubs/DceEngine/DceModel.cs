// Stand-in for the native DCE concrete design-check engine: its input model, read from a plain XML
// file in basic SI units (m, Pa, N, Nm). The native engine's own model format is not available.
//
// <DceModel Name="B1" Girder="G1" Stationing="S1">
//   <Concrete fck="30e6" fctk005="2.0e6" Ecm="33e9" />
//   <Steel fyk="500e6" />
//   <Section><Outline>-0.15 -0.25; 0.15 -0.25; 0.15 0.25; -0.15 0.25</Outline></Section>
//   <Torsion Asl="8e-4" Asw="5e-4" ShearCentreOffset="0" />
//   <InternalForces Combination="ULS1" Extreme="Max" N="0" Vy="0" Vz="0" Mx="20e3" My="0" Mz="0" />
// </DceModel>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace DceEngine
{
    public class DceForces
    {
        public string Combination { get; set; }
        public string Extreme { get; set; }
        public double N { get; set; }
        public double Vy { get; set; }
        public double Vz { get; set; }
        public double Mx { get; set; }
        public double My { get; set; }
        public double Mz { get; set; }
    }

    public class DceModel
    {
        public string Name { get; set; }
        public string Girder { get; set; }
        public string Stationing { get; set; }
        public double Fck { get; set; }
        public double Fctk005 { get; set; }
        public double Ecm { get; set; }
        public double Fyk { get; set; }
        public List<(double X, double Y)> Outline { get; } = new List<(double X, double Y)>();
        public double Asl { get; set; }
        public double Asw { get; set; }
        public double ShearCentreOffset { get; set; }
        public List<DceForces> Forces { get; } = new List<DceForces>();

        public XDocument Source { get; private set; }

        public static DceModel Load(string path) => Parse(XDocument.Load(path));

        /// <summary>
        /// Rewrites an older model with the values it leaves to defaults written out (f_ctk,0.05,
        /// E_cm and f_yk); false when the file cannot be read as a model.
        /// </summary>
        public static bool Update(string path)
        {
            try
            {
                var model = Load(path);
                var root = model.Source.Root;
                var concrete = root.Element("Concrete");
                concrete.SetAttributeValue("fctk005", Text(model.Fctk005));
                concrete.SetAttributeValue("Ecm", Text(model.Ecm));
                if (root.Element("Steel") == null)
                {
                    root.Add(new XElement("Steel"));
                }

                root.Element("Steel").SetAttributeValue("fyk", Text(model.Fyk));
                model.Source.Save(path);
                return true;
            }
            catch (Exception e) when (e is System.IO.IOException || e is FormatException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        public static DceModel Parse(XDocument document)
        {
            var root = document.Root ?? throw new FormatException("The model has no root element.");
            var model = new DceModel
            {
                Source = document,
                Name = (string)root.Attribute("Name") ?? string.Empty,
                Girder = (string)root.Attribute("Girder") ?? string.Empty,
                Stationing = (string)root.Attribute("Stationing") ?? string.Empty,
            };

            var concrete = root.Element("Concrete") ?? throw new FormatException("The model has no Concrete element.");
            model.Fck = Number(concrete, "fck");
            model.Fctk005 = Number(concrete, "fctk005", 0.7 * 0.3 * Math.Pow(model.Fck / 1e6, 2.0 / 3.0) * 1e6);
            model.Ecm = Number(concrete, "Ecm", 22e9 * Math.Pow((model.Fck / 1e6 + 8) / 10, 0.3));
            model.Fyk = Number(root.Element("Steel"), "fyk", 500e6);

            var outline = (string)root.Element("Section")?.Element("Outline") ?? throw new FormatException("The model has no section outline.");
            foreach (var point in outline.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var xy = point.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                model.Outline.Add((double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture)));
            }

            var torsion = root.Element("Torsion");
            model.Asl = Number(torsion, "Asl", 0);
            model.Asw = Number(torsion, "Asw", 0);
            model.ShearCentreOffset = Number(torsion, "ShearCentreOffset", 0);

            foreach (var forces in root.Elements("InternalForces"))
            {
                model.Forces.Add(ReadForces(forces));
            }

            return model;
        }

        public static DceForces ReadForces(XElement forces) => new DceForces
        {
            Combination = (string)forces.Attribute("Combination") ?? string.Empty,
            Extreme = (string)forces.Attribute("Extreme") ?? string.Empty,
            N = Number(forces, "N", 0),
            Vy = Number(forces, "Vy", 0),
            Vz = Number(forces, "Vz", 0),
            Mx = Number(forces, "Mx", 0),
            My = Number(forces, "My", 0),
            Mz = Number(forces, "Mz", 0),
        };

        public static double Number(XElement element, string name, double? fallback = null)
        {
            var text = (string)element?.Attribute(name);
            if (text == null)
            {
                return fallback ?? throw new FormatException($"The value {name} is missing.");
            }

            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        public static string Text(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        public double Area => Math.Abs(Enumerable.Range(0, Outline.Count)
            .Sum(i => Outline[i].X * Outline[(i + 1) % Outline.Count].Y - Outline[(i + 1) % Outline.Count].X * Outline[i].Y)) / 2;

        public double Perimeter => Enumerable.Range(0, Outline.Count)
            .Sum(i => Distance(Outline[i], Outline[(i + 1) % Outline.Count]));

        /// <summary>
        /// Sum of cot(α/2) over the interior angles of the (convex) outline: an inset by d shrinks
        /// the perimeter by 2·d·Σ and the area by d·u − d²·Σ.
        /// </summary>
        public double InsetCornerSum()
        {
            double sum = 0;
            for (int i = 0; i < Outline.Count; i++)
            {
                var previous = Outline[(i + Outline.Count - 1) % Outline.Count];
                var point = Outline[i];
                var next = Outline[(i + 1) % Outline.Count];
                double ax = previous.X - point.X, ay = previous.Y - point.Y, bx = next.X - point.X, by = next.Y - point.Y;
                double angle = Math.Acos((ax * bx + ay * by) / (Math.Sqrt(ax * ax + ay * ay) * Math.Sqrt(bx * bx + by * by)));
                sum += 1 / Math.Tan(angle / 2);
            }

            return sum;
        }

        private static double Distance((double X, double Y) a, (double X, double Y) b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }
}
