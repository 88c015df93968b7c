// Stand-in for the native DCE concrete design-check engine: its section data model (SDM), the
// engine's input for one section of a member. The EMD converter (061) fills it through the native
// objects below (handles to the managed model, see DceHost) and exports it as the model file that
// DceModel reads (Sect_N.xml), with the materials, outlines, reinforcement, tendons, member data and
// internal forces it was given; its setup values are written as the engine's setup file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using DceEngine;

/// <summary>
/// The engine's interface over a section data model (its simple and full models share it).
/// </summary>
public struct ISDMUnified
{
    public int Handle;

    public SectionDataModel Model => DceHost.Get<SectionDataModel>(Handle);
}

/// <summary>
/// A section data model of the engine, constructed in place by the filler of its code generation.
/// </summary>
public struct DataModel
{
    public int Handle;

    public SectionDataModel Model => DceHost.Get<SectionDataModel>(Handle);
}

/// <summary>
/// The materials of one kind added to a model: the model's id of each EMD material (by its id).
/// </summary>
public struct MaterialVector
{
    public int Handle;

    public Dictionary<string, ulong> Ids => DceHost.Get<Dictionary<string, ulong>>(Handle);

    public static MaterialVector Create() => new MaterialVector { Handle = DceHost.Register(new Dictionary<string, ulong>()) };

    /// <summary>
    /// The model's id of an EMD material; 0 (no material) when it was not added.
    /// </summary>
    public ulong Find(string emdMaterial) => emdMaterial != null && Ids.TryGetValue(emdMaterial, out var id) ? id : 0;
}

/// <summary>
/// One set of internal forces of a load combination: N, Vy, Vz, Mx, My, Mz (N, Nm).
/// </summary>
public struct InternalForcesSet
{
    public double N, Vy, Vz, Mx, My, Mz;
}

namespace XEP_CheckStandard.NET.DesignCheckEvaluator
{
    /// <summary>
    /// The engine's record of one set of internal forces (the layout of InternalForcesSet).
    /// </summary>
    public struct InternalForcesSDM
    {
        public double N, Vy, Vz, Mx, My, Mz;
    }
}

namespace DceEngine
{
    public class SectionDataModel
    {
        private readonly XElement _root;
        private readonly XElement _section = new XElement("Section");
        private readonly XElement _setup = new XElement("SUBCODE");
        private ulong _lastMaterial;

        /// <summary>
        /// A model of the code generation ("EC" or "EC23"); the simple model takes no setup values.
        /// </summary>
        public SectionDataModel(string generation, bool isSimple)
        {
            Generation = generation;
            IsSimple = isSimple;
            _root = new XElement("DceModel", new XAttribute("Generation", generation), new XAttribute("Simple", isSimple ? 1 : 0));
        }

        public string Generation { get; }

        public bool IsSimple { get; }

        public static DataModel Create(string generation, bool isSimple) =>
            new DataModel { Handle = DceHost.Register(new SectionDataModel(generation, isSimple)) };

        public void SetLocale(string nationalCode, string annex)
        {
            _root.SetAttributeValue("Code", nationalCode);
            _root.SetAttributeValue("Annex", annex);
        }

        public void SetMember(string name, ulong section, double position, double length, int exposureUpper, int exposureLower, bool integration, bool pretensioned)
        {
            _root.SetAttributeValue("Name", name);
            _root.SetAttributeValue("Stationing", Text(position));
            _root.Add(new XElement("Member", new XAttribute("Section", section), Number("Length", length),
                new XAttribute("ExposureUpper", exposureUpper), new XAttribute("ExposureLower", exposureLower),
                new XAttribute("Integration", integration ? 1 : 0), new XAttribute("Pretensioned", pretensioned ? 1 : 0)));
        }

        /// <summary>
        /// Adds a concrete (Pa); the first one added is the model's concrete. Returns its id.
        /// </summary>
        public ulong AddConcrete(string name, double fck, double fctm, double fctk005, double ecm, int cementClass, int aggregate) =>
            AddMaterial("Concrete", new XAttribute("Name", name), Number("fck", fck), Number("fctm", fctm),
                Number("fctk005", fctk005), Number("Ecm", ecm), new XAttribute("CementClass", cementClass), new XAttribute("Aggregate", aggregate));

        public ulong AddReinforcement(string name, double fyk, double es, double k, double epsUk) =>
            AddMaterial("Steel", new XAttribute("Name", name), Number("fyk", fyk), Number("Es", es), Number("k", k), Number("eps_uk", epsUk));

        public ulong AddPrestress(string name, double fpk, double fp01k, double ep, double area) =>
            AddMaterial("Prestress", new XAttribute("Name", name), Number("fpk", fpk), Number("fp01k", fp01k), Number("Ep", ep), Number("Area", area));

        private ulong AddMaterial(string kind, params XAttribute[] values)
        {
            var material = new XElement(kind, new XAttribute("Id", ++_lastMaterial), values);
            var last = _root.Elements().LastOrDefault(element => element.Attribute("Id") != null);
            if (last == null)
            {
                _root.AddFirst(material);
            }
            else
            {
                last.AddAfterSelf(material);
            }

            return _lastMaterial;
        }

        /// <summary>
        /// Adds a part of the outline (m) of the given material; a closing point that repeats the
        /// first one is dropped.
        /// </summary>
        public void AddPolygon(IList<(double X, double Y)> points, ulong material)
        {
            int count = points.Count > 1 && points[0] == points[points.Count - 1] ? points.Count - 1 : points.Count;
            _section.Add(new XElement("Outline", new XAttribute("Material", material),
                string.Join("; ", points.Take(count).Select(p => Text(p.X) + " " + Text(p.Y)))));
        }

        public void AddBar(double x, double y, double diameter, ulong material, bool torsion) =>
            _root.Add(new XElement("Bar", Number("X", x), Number("Y", y), Number("D", diameter), new XAttribute("Material", material), new XAttribute("Torsion", torsion ? 1 : 0)));

        public void AddStirrups(double diameter, double spacing, int legs, ulong material, bool torsion) =>
            _root.Add(new XElement("Stirrups", Number("D", diameter), Number("Spacing", spacing), new XAttribute("Legs", legs),
                new XAttribute("Material", material), new XAttribute("Torsion", torsion ? 1 : 0)));

        public void AddTendon(string link, double x, double y, ulong material, double inclinationHorizontal, double inclinationVertical) =>
            _root.Add(new XElement("Tendon", new XAttribute("Link", link), Number("X", x), Number("Y", y), new XAttribute("Material", material),
                Number("InclinationY", inclinationHorizontal), Number("InclinationZ", inclinationVertical)));

        /// <summary>
        /// The angles of the outline's left, right, bottom and top edges to the member axis (rad).
        /// </summary>
        public void SetEdgeInclinations(double left, double right, double bottom, double top) =>
            _section.Add(new XElement("EdgeInclinations", Number("Left", left), Number("Right", right), Number("Bottom", bottom), Number("Top", top)));

        /// <summary>
        /// Adds the internal forces of a load combination: its type is the engine's (ULS, SLS
        /// characteristic ...) numbering of the code generation, the load-case type that of a load case.
        /// </summary>
        public void AddInternalForces(string combination, string extreme, int type, int loadCaseType, XEP_CheckStandard.NET.DesignCheckEvaluator.InternalForcesSDM forces) =>
            _root.Add(Forces("InternalForces", forces, new XAttribute("Combination", combination), new XAttribute("Extreme", extreme ?? string.Empty),
                new XAttribute("Type", type), new XAttribute("LoadCaseType", loadCaseType)));

        /// <summary>
        /// Adds a named part (long-term, permanent, variable ...) to the last internal forces added.
        /// </summary>
        public void AddInternalForcesPart(string part, XEP_CheckStandard.NET.DesignCheckEvaluator.InternalForcesSDM forces) =>
            _root.Elements("InternalForces").Last().Add(Forces("Part", forces, new XAttribute("Name", part)));

        private static XElement Forces(string name, XEP_CheckStandard.NET.DesignCheckEvaluator.InternalForcesSDM forces, params XAttribute[] attributes) =>
            new XElement(name, attributes, Number("N", forces.N), Number("Vy", forces.Vy), Number("Vz", forces.Vz),
                Number("Mx", forces.Mx), Number("My", forces.My), Number("Mz", forces.Mz));

        public void SetSetupValue(string key, params double[] values) =>
            _setup.Add(new XElement(key, values.Select(v => new XElement("v", new XAttribute("value", Text(v))))));

        public double[] SetupValue(string key) =>
            _setup.Element(key)?.Elements("v").Select(v => DceModel.Number(v, "value")).ToArray();

        /// <summary>
        /// The model file: numbers with the given decimal separator; the torsion reinforcement is the
        /// bars and closed stirrups marked for torsion (A_sl; A_sw/s of one leg).
        /// </summary>
        public XDocument ToXml(char decimalSeparator)
        {
            var model = new XElement(_root);
            model.Add(new XElement(_section));
            var bars = model.Elements("Bar").Where(b => (int)b.Attribute("Torsion") == 1).Sum(b => Math.PI * Math.Pow(DceModel.Number(b, "D"), 2) / 4);
            var stirrups = model.Elements("Stirrups").Where(s => (int)s.Attribute("Torsion") == 1)
                .Sum(s => Math.PI * Math.Pow(DceModel.Number(s, "D"), 2) / 4 / DceModel.Number(s, "Spacing"));
            model.Add(new XElement("Torsion", Number("Asl", bars), Number("Asw", stirrups), Number("ShearCentreOffset", 0)));
            if (decimalSeparator != '.')
            {
                foreach (var attribute in model.DescendantsAndSelf().Attributes().Where(a => double.TryParse(a.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                {
                    attribute.Value = attribute.Value.Replace('.', decimalSeparator);
                }
            }

            return new XDocument(model);
        }

        /// <summary>
        /// The engine's setup file of the model: the partial factors of the stand-in's checks
        /// (DceSetup, persistent values of EC2:2023 when set) and the code's values (SUBCODE, one element a value, its components as "v").
        /// </summary>
        public string SetupXml()
        {
            var setup = new XElement("DceSetup", new XAttribute("Code", (string)_root.Attribute("Code") ?? string.Empty));
            var gammaC = SetupValue("EC23_GAMMA_C");
            var gammaS = SetupValue("EC23_GAMMA_S");
            if (gammaC?.Length > 0 && gammaS?.Length > 0 && gammaC[0] > 0 && gammaS[0] > 0)
            {
                setup.Add(Parameter("GammaC", gammaC[0]), Parameter("GammaS", gammaS[0]));
            }

            setup.Add(new XElement(_setup));
            return setup.ToString();
        }

        private static XElement Parameter(string name, double value) => new XElement("Parameter", new XAttribute("Name", name), Number("Value", value));

        private static XAttribute Number(string name, double value) => new XAttribute(name, Text(value));

        private static string Text(double value) => DceModel.Text(value);
    }
}
