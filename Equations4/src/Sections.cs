using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;

namespace Equations4
{
    /// <summary>A reinforcement bar of a concrete section: the position of its centre and its diameter, in metres.</summary>
    [Serializable]
    public class TReinfBar
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double D { get; set; }

        public TReinfBar(double x, double y, double d)
        {
            X = x;
            Y = y;
            D = d;
        }

        public override string ToString() { return "⌀" + CF.DoubleToStr(D * 1000, 1) + " [" + CF.DoubleToStr(X, 4) + "; " + CF.DoubleToStr(Y, 4) + "]"; }
    }

    /// <summary>The kinds of rolled steel sections, as flags of a filter.</summary>
    [Flags]
    public enum eRolledSections
    {
        None = 0, I = 1, Hollow = 2, Tube = 4, L = 8, U = 16, T = 32, Rect = 64, Circle = 128, AsymI = 256, Z = 512, Cold = 1024, Rail = 2048, Pairs = 4096,
        All = 8191
    }

    /// <summary>
    /// A steel section of the catalogue: its name, kind and dimensions (Geometry, in metres, with
    /// its FormCode), its outline (Shapes, one closed polygon per part) and its properties. The
    /// properties of the outline (areas, centroid, moments of inertia, section moduli, radii of
    /// gyration, plastic moduli) are computed from the shapes; the torsion and warping constants
    /// and the buckling factors come from the catalogue.
    /// </summary>
    public class TSteelSection2
    {
        public string Name;
        public int FormCode;
        public eRolledSections Kind;
        public int Fabrication;
        public Dictionary<string, double> Geometry = new Dictionary<string, double>();
        public List<PointF[]> Shapes = new List<PointF[]>();
        public double A, Ay, Az, AL, AD, cYUCS, cZUCS, IYLCS, IZLCS, IYZLCS, alpha, Iy, Iz, iy, iz, Wely, Welz, Wply, Wplz, Mplyp, Mplyn, Mplzp, Mplzn, dy, dz, It, Iw, beta_y, beta_z;

        public override string ToString() { return Name; }

        /// <summary>A section of the catalogue's &lt;Section Name= FormCode= Kind=.. dimensions../&gt;, with its outline from &lt;Shape&gt;&lt;P X= Y=/&gt;.. or, for an I section, from H, B, tw and tf.</summary>
        public TSteelSection2(XmlElement N)
        {
            Name = N.GetAttribute("Name");
            FormCode = N.HasAttribute("FormCode") ? CF.StrToInt(N.GetAttribute("FormCode")) : 0;
            Kind = N.HasAttribute("Kind") ? (eRolledSections)Enum.Parse(typeof(eRolledSections), N.GetAttribute("Kind")) : eRolledSections.I;
            if (N.HasAttribute("Fabrication")) Fabrication = CF.StrToInt(N.GetAttribute("Fabrication"));
            foreach (string G in new[] { "H", "B", "tw", "tf", "r1", "r2", "d", "t", "D" })
                if (N.HasAttribute(G)) Geometry[G] = CF.StrToDouble(N.GetAttribute(G));
            Geometry["FormCode"] = FormCode;
            foreach (XmlElement S in N.GetElementsByTagName("Shape"))
                Shapes.Add(S.ChildNodes.OfType<XmlElement>().Select(P => new PointF(CF.StrToFloat(P.GetAttribute("X")), CF.StrToFloat(P.GetAttribute("Y")))).ToArray());
            if (Shapes.Count == 0 && Kind == eRolledSections.I)
                Shapes.Add(IShape(Geometry["H"], Geometry["B"], Geometry["tw"], Geometry["tf"]));
            double Value(string Key) { return N.HasAttribute(Key) ? CF.StrToDouble(N.GetAttribute(Key)) : 0; }
            It = Value("IT");
            Iw = Value("Iw");
            beta_y = N.HasAttribute("beta_y") ? Value("beta_y") : 1;
            beta_z = N.HasAttribute("beta_z") ? Value("beta_z") : 1;
            ComputeProperties();
        }

        /// <summary>The outline of an I section centred on its web, its bottom on Y = 0 (corner radii left out).</summary>
        static PointF[] IShape(double H, double B, double tw, double tf)
        {
            float h = (float)H, b = (float)B / 2, w = (float)tw / 2, f = (float)tf;
            return new[] { new PointF(-b, 0), new PointF(b, 0), new PointF(b, f), new PointF(w, f), new PointF(w, h - f), new PointF(b, h - f), new PointF(b, h),
                           new PointF(-b, h), new PointF(-b, h - f), new PointF(-w, h - f), new PointF(-w, f), new PointF(-b, f), new PointF(-b, 0) };
        }

        /// <summary>Area, first and second moments of the shapes about the origin (Green's theorem over each closed polygon).</summary>
        void Integrate(out double Area, out double Sx, out double Sy, out double Ixx, out double Iyy, out double Ixy)
        {
            Area = Sx = Sy = Ixx = Iyy = Ixy = 0;
            foreach (PointF[] S in Shapes)
            {
                double a = 0, sx = 0, sy = 0, ixx = 0, iyy = 0, ixy = 0;
                for (int i = 0; i < S.Length; i++)
                {
                    PointF P = S[i], Q = S[(i + 1) % S.Length];
                    double c = (double)P.X * Q.Y - (double)Q.X * P.Y;
                    a += c;
                    sx += (P.X + Q.X) * c;
                    sy += (P.Y + Q.Y) * c;
                    ixx += ((double)P.Y * P.Y + P.Y * Q.Y + (double)Q.Y * Q.Y) * c;
                    iyy += ((double)P.X * P.X + P.X * Q.X + (double)Q.X * Q.X) * c;
                    ixy += ((double)P.X * Q.Y + 2.0 * P.X * P.Y + 2.0 * Q.X * Q.Y + (double)Q.X * P.Y) * c;
                }
                double Sign = a < 0 ? -1 : 1;
                Area += Sign * a / 2; Sx += Sign * sx / 6; Sy += Sign * sy / 6; Ixx += Sign * ixx / 12; Iyy += Sign * iyy / 12; Ixy += Sign * ixy / 24;
            }
        }

        /// <summary>The properties of the outline; Y of the drawing is the section's z axis.</summary>
        void ComputeProperties()
        {
            if (Shapes.Count == 0) return;
            Integrate(out double Area, out double Sx, out double Sy, out double Ixx, out double Iyy, out double Ixy);
            A = Area;
            cYUCS = Sx / Area;
            cZUCS = Sy / Area;
            IYLCS = Ixx - Area * cZUCS * cZUCS;
            IZLCS = Iyy - Area * cYUCS * cYUCS;
            IYZLCS = Ixy - Area * cYUCS * cZUCS;
            alpha = Math.Abs(IYZLCS) < 1e-15 ? 0 : 0.5 * Math.Atan2(-2 * IYZLCS, IYLCS - IZLCS) * 180 / Math.PI;
            double Mean = (IYLCS + IZLCS) / 2, R = Math.Sqrt(Math.Pow((IYLCS - IZLCS) / 2, 2) + IYZLCS * IYZLCS);
            Iy = IYLCS >= IZLCS ? Mean + R : Mean - R;
            Iz = IYLCS >= IZLCS ? Mean - R : Mean + R;
            iy = Math.Sqrt(Iy / A);
            iz = Math.Sqrt(Iz / A);
            var All = Shapes.SelectMany(S => S).ToList();
            double zMax = All.Max(P => P.Y) - cZUCS, zMin = cZUCS - All.Min(P => P.Y), yMax = All.Max(P => P.X) - cYUCS, yMin = cYUCS - All.Min(P => P.X);
            Wely = Iy / Math.Max(zMax, zMin);
            Welz = Iz / Math.Max(yMax, yMin);
            Wply = PlasticModulus(true);
            Wplz = PlasticModulus(false);
            double fy = 235e6;
            Mplyp = Mplyn = Wply * fy;
            Mplzp = Mplzn = Wplz * fy;
            Ay = Geometry.ContainsKey("tf") && Geometry.ContainsKey("B") ? 2 * Geometry["B"] * Geometry["tf"] : A;
            Az = A - Ay + (Geometry.ContainsKey("tw") && Geometry.ContainsKey("tf") ? 2 * Geometry["tw"] * Geometry["tf"] : 0);
            AL = Shapes.Sum(S => Enumerable.Range(0, S.Length - 1).Sum(i => Math.Sqrt(Math.Pow(S[i + 1].X - S[i].X, 2) + Math.Pow(S[i + 1].Y - S[i].Y, 2))));
            AD = AL;
        }

        /// <summary>
        /// The plastic modulus about the axis (Y: horizontal) through the line halving the area:
        /// the sum of the first moments of both halves about that line, found on strips.
        /// </summary>
        double PlasticModulus(bool AboutY)
        {
            var All = Shapes.SelectMany(S => S).ToList();
            double Min = AboutY ? All.Min(P => P.Y) : All.Min(P => P.X), Max = AboutY ? All.Max(P => P.Y) : All.Max(P => P.X);
            const int N = 2000;
            double h = (Max - Min) / N;
            double[] W = new double[N];
            for (int i = 0; i < N; i++)
            {
                double c = Min + (i + 0.5) * h;
                foreach (PointF[] S in Shapes)
                {
                    var X = new List<double>();
                    for (int k = 0; k < S.Length; k++)
                    {
                        PointF P = S[k], Q = S[(k + 1) % S.Length];
                        double p = AboutY ? P.Y : P.X, q = AboutY ? Q.Y : Q.X, pp = AboutY ? P.X : P.Y, qq = AboutY ? Q.X : Q.Y;
                        if ((p <= c && q > c) || (q <= c && p > c)) X.Add(pp + (c - p) / (q - p) * (qq - pp));
                    }
                    X.Sort();
                    for (int k = 0; k + 1 < X.Count; k += 2) W[i] += X[k + 1] - X[k];
                }
            }
            double Half = W.Sum() * h / 2, Acc = 0, Axis = Min;
            for (int i = 0; i < N; i++)
            {
                if (Acc + W[i] * h >= Half) { Axis = Min + i * h + (Half - Acc) / W[i]; break; }
                Acc += W[i] * h;
            }
            double Wpl = 0;
            for (int i = 0; i < N; i++) Wpl += W[i] * h * Math.Abs(Min + (i + 0.5) * h - Axis);
            return Wpl;
        }

        public TStructure GetGeometryStructure()
        {
            TStructure S = new TStructure("Geometry");
            foreach (var G in Geometry) S[G.Key] = G.Key == "FormCode" ? (object)FormCode : G.Value;
            return S;
        }

        public TStructure GetCharsStructure()
        {
            TStructure S = new TStructure("Chars");
            foreach (var F in GetType().GetFields().Where(F => F.FieldType == typeof(double)))
                S[F.Name] = F.GetValue(this);
            return S;
        }

        /// <summary>The parts of the section: each outline as a list of points.</summary>
        public TStructure GetComponentStructure()
        {
            TStructure S = new TStructure("Component");
            foreach (PointF[] Shape in Shapes)
                S.AddChild("Shape", Shape.Select(P => (object)new PointD(P.X, P.Y)).ToList());
            return S;
        }
    }

    /// <summary>A group of sections of one series (IPE, HEA ..).</summary>
    public class TSectionGroup
    {
        public string Name;
        public string Image;
        public List<TSteelSection2> Sections = new List<TSteelSection2>();

        public override string ToString() { return Name; }
    }

    /// <summary>A category of the steel section catalogue (rolled, welded, cold formed ..).</summary>
    public class TSectionCategory
    {
        public string Name;
        public List<TSectionGroup> Groups = new List<TSectionGroup>();

        public override string ToString() { return Name; }

        /// <summary>The catalogue file: &lt;Root&gt;&lt;Category Name=&gt;&lt;Group Name= Image=&gt;&lt;Section ../&gt;...</summary>
        public static List<TSectionCategory> Load(string FileName)
        {
            var Result = new List<TSectionCategory>();
            if (!File.Exists(FileName)) return Result;
            XmlDocument Doc = new XmlDocument();
            Doc.Load(FileName);
            foreach (XmlElement C in Doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                var Cat = new TSectionCategory { Name = C.GetAttribute("Name") };
                foreach (XmlElement G in C.ChildNodes.OfType<XmlElement>())
                {
                    var Group = new TSectionGroup { Name = G.GetAttribute("Name"), Image = G.GetAttribute("Image") };
                    foreach (XmlElement S in G.ChildNodes.OfType<XmlElement>()) Group.Sections.Add(new TSteelSection2(S));
                    Cat.Groups.Add(Group);
                }
                Result.Add(Cat);
            }
            return Result;
        }
    }
}
