// Stand-in for the native DCE concrete design-check engine: a plain calculator that reads the model
// (DceModel), checks it and writes "<model>~res.xml", then hands the results to the report engine
// (MelnoVex, 093) for the document. Only the EN 1992-1-1 torsion check (6.3.2) is computed; every
// other check is refused with an error in the log, as the native engine is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using IxveTix;
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace DceEngine
{
    public class DceCalculator
    {
        private readonly StringBuilder _log = new StringBuilder();

        public DceCalculator(string code)
        {
            Code = code;
        }

        /// <summary>
        /// EN, AASHTO or EC23 (the wrapper's Calculation.Code); the simple calculator uses EN.
        /// </summary>
        public string Code { get; }

        public string Log => _log.ToString();

        /// <summary>
        /// Path of the last document written, as the wrapper's GetDocumentPath reports it.
        /// </summary>
        public string DocumentPath { get; private set; } = string.Empty;

        public static string ResultsPath(string modelPath) => Path.ChangeExtension(modelPath, null) + "~res.xml";

        private void Error(string message) => _log.AppendLine("Error: " + message);

        private void Info(string message) => _log.AppendLine("Info: " + message);

        /// <summary>
        /// Runs the checks on every set of internal forces of the model and writes the results file.
        /// </summary>
        public bool Execute(string modelPath, IEnumerable<string> checks, double theta, string setupXml)
        {
            try
            {
                var model = DceModel.Load(modelPath);
                var setup = DceSetup.Parse(setupXml);
                var results = new XElement("DceResults", new XAttribute("Code", Code));
                bool ok = true;
                foreach (var check in checks)
                {
                    if (Code != "EN" || check != "Torsion")
                    {
                        Error($"The engine stand-in does not compute the {check} check for {Code}.");
                        ok = false;
                        continue;
                    }

                    foreach (var forces in model.Forces)
                    {
                        results.Add(Torsion(model, setup, forces, theta));
                    }

                    Info($"{check}: {model.Forces.Count} set(s) of internal forces checked.");
                }

                new XDocument(results).Save(ResultsPath(modelPath));
                return ok;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// EN 1992-1-1 6.3.2 on the thin-walled closed section inscribed in the outline: t_ef = A/u,
        /// A_k and u_k of the wall's centre line, T_Rd,c from f_ctd (6.3.2 (5)), T_Rd,max (6.30),
        /// the longitudinal bars (6.28) and the stirrups, T_Rd = max(T_Rd,c; min(T_Rd,max; T_Rd,sl; T_Rd,sw)).
        /// </summary>
        public static XElement Torsion(DceModel model, DceSetup setup, DceForces forces, double theta)
        {
            double area = model.Area, perimeter = model.Perimeter;
            double tef = area / perimeter;
            double d = tef / 2, corners = model.InsetCornerSum();
            double ak = area - d * perimeter + d * d * corners;
            double uk = perimeter - 2 * d * corners;
            double fcd = setup.AlphaCc * model.Fck / setup.GammaC;
            double fctd = setup.AlphaCt * model.Fctk005 / setup.GammaC;
            double fyd = model.Fyk / setup.GammaS;
            double nu = 0.6 * (1 - model.Fck / 1e6 / 250);
            double alphaCw = 1.0;
            double ted = forces.Mx + forces.Vz * model.ShearCentreOffset;
            double trdc = 2 * ak * fctd * tef;
            double trdmax = 2 * nu * alphaCw * fcd * ak * tef * Math.Sin(theta) * Math.Cos(theta);
            double trdsl = 2 * ak * model.Asl * fyd / uk * Math.Tan(theta);
            double trdsw = 2 * ak * model.Asw * fyd / Math.Tan(theta);
            double trd = Math.Max(trdc, Math.Min(trdmax, Math.Min(trdsl, trdsw)));
            bool necessary = Math.Abs(ted) > trdc;

            return new XElement("Torsion",
                new XAttribute("Combination", forces.Combination), new XAttribute("Extreme", forces.Extreme),
                Value("TEd", ted), Value("Mx", forces.Mx), Value("VEd", forces.Vz), Value("Delta_d", model.ShearCentreOffset),
                Value("Ak", ak), Value("Uk", uk), Value("Tefi", tef), Value("Fcd", fcd), Value("Fctd", fctd), Value("Fyd", fyd), Value("Fywd", fyd),
                Value("Asl", model.Asl), Value("Asw", model.Asw), Value("Nu", nu), Value("Alfacw", alphaCw), Value("Theta", theta),
                Value("TRdc", trdc), Value("TRdmax", trdmax), Value("TRdsl", trdsl), Value("TRdsw", trdsw), Value("TRd", trd),
                Value("U", Math.Abs(ted) / (necessary ? trd : trdc)), new XAttribute("IsNecessaryShearAndTorsion", necessary));
        }

        private static XAttribute Value(string name, double value) => new XAttribute(name, DceModel.Text(value));

        /// <summary>
        /// Writes the report of one check from the model and its results file: "<name>.html" and
        /// ".lst" in the "<model name>_<check>" folder beside the model.
        /// </summary>
        public bool CreateDocument(string modelPath, string resultsPath, string check, bool extendedReport, string setupXml)
        {
            try
            {
                var model = DceModel.Load(modelPath);
                var torsion = XDocument.Load(resultsPath).Root?.Elements(check).OrderByDescending(r => DceModel.Number(r, "U")).FirstOrDefault();
                if (check != "Torsion" || torsion == null)
                {
                    Error($"The results file holds no {check} result.");
                    return false;
                }

                var setup = DceSetup.Parse(setupXml);
                var input = new CalculationInputDataEc(EEurocode.NEN_EN_1992_2_EUROCODE_2, setup.Annex, UnitSystem.METRIC,
                    Path.GetDirectoryName(Path.GetFullPath(modelPath)), model.Name + " " + check)
                {
                    ExtendedOutput = extendedReport,
                };
                var result = TorsionResult(model, torsion);
                var built = new MelnoVex.Document.Document(Section(model, setup), result, input).BuildDocument();
                foreach (var message in built.Item2?.Messages ?? new List<Tuple<LoggerType, string, string>>())
                {
                    _log.AppendLine((message.Item1 == LoggerType.ERROR ? "Error: " : "Warning: ") + message.Item2 + " " + message.Item3);
                }

                if (!built.Item1)
                {
                    Error(built.Item3);
                    return false;
                }

                DocumentPath = input.DCEIO.FullPathFileName.FullName;
                Info("Document written: " + DocumentPath);
                return true;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                Error(e.Message);
                return false;
            }
        }

        private static ReinforcedCrossSectionVM Section(DceModel model, DceSetup setup)
        {
            var section = new ReinforcedCrossSectionVM { Name = model.Name };
            var fcd = setup.AlphaCc * model.Fck / setup.GammaC;
            var fctm = 0.3 * Math.Pow(model.Fck / 1e6, 2.0 / 3.0) * 1e6;
            section.Components.Add(new CrossSectionComponentVM(1, new VALTETIAStringDoesNotTranslate(model.Name), 28)
            {
                Outline = new Points2dArrayVM(model.Outline.Select(p => new Point2D(p.X, p.Y)), 1),
                Material = new ConcreteMaterialEcVm(fcd, model.Fck, fctm, model.Ecm, 1, new VALTETIAStringDoesNotTranslate($"C{model.Fck / 1e6:0}")),
                Area = model.Area,
                TransformationCgPoint = new Point2D(model.Outline.Average(p => p.X), model.Outline.Average(p => p.Y)),
            });
            return section;
        }

        private static TorsionResultVM TorsionResult(DceModel model, XElement torsion)
        {
            double Get(string name) => DceModel.Number(torsion, name);
            return new TorsionResultVM
            {
                TEd = Get("TEd"), Mx = Get("Mx"), VEd = Get("VEd"), Delta_d = Get("Delta_d"), Ak = Get("Ak"), Uk = Get("Uk"), Tefi = Get("Tefi"),
                Fcd = Get("Fcd"), Fctd = Get("Fctd"), Fyd = Get("Fyd"), Fywd = Get("Fywd"), Asl = Get("Asl"), Asw = Get("Asw"), Nu = Get("Nu"),
                Alfacw = Get("Alfacw"), Theta = Get("Theta"), TRdc = Get("TRdc"), TRdmax = Get("TRdmax"), TRdsl = Get("TRdsl"),
                TRdsw = Get("TRdsw"), TRd = Get("TRd"), U = Get("U"), Constanta2 = 2,
                IsNecessaryShearAndTorsion = (bool)torsion.Attribute("IsNecessaryShearAndTorsion"),
                InternalForces = new InternalForcesVM(0, 0, Get("VEd"), Get("Mx"), 0, 0,
                    new VALTETIAStringDoesNotTranslate((string)torsion.Attribute("Extreme")), (string)torsion.Attribute("Combination")),
                TorsionModel = new TorsionModelVM(),
                ShearCentre = new Point2D(0, 0),
                GirderName = model.Girder, BeamName = model.Name, StationingName = model.Stationing,
                CombinationName = (string)torsion.Attribute("Combination"),
                CheckValue = Get("U"),
            };
        }

        /// <summary>
        /// Copies the model with only the internal forces of the given extreme.
        /// </summary>
        public bool SaveTestDataModelWithOneExtreme(string path, string extremeName)
        {
            try
            {
                var document = XDocument.Load(path);
                document.Root?.Elements("InternalForces").Where(f => (string)f.Attribute("Extreme") != extremeName).Remove();
                document.Save(Path.ChangeExtension(path, null) + "~" + extremeName + ".xml");
                return true;
            }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Turns the internal forces from the application's axes (z up) into the engine's (z to the
        /// right, y up): y' = z and z' = -y, so Vy' = Vz, Vz' = -Vy, My' = Mz, Mz' = -My.
        /// </summary>
        public bool ConvertInternalForcesToDCESystem(string path)
        {
            try
            {
                var document = XDocument.Load(path);
                foreach (var element in document.Root?.Elements("InternalForces") ?? Enumerable.Empty<XElement>())
                {
                    var forces = DceModel.ReadForces(element);
                    element.SetAttributeValue("Vy", DceModel.Text(forces.Vz));
                    element.SetAttributeValue("Vz", DceModel.Text(-forces.Vy));
                    element.SetAttributeValue("My", DceModel.Text(forces.Mz));
                    element.SetAttributeValue("Mz", DceModel.Text(-forces.My));
                }

                document.Save(path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                Error(e.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// National-annex values of a calculation: partial factors and the long-term coefficients, with
    /// the recommended values of EN 1992-1-1 where the setup names none.
    /// </summary>
    public class DceSetup
    {
        public EAnnexCode Annex { get; private set; } = EAnnexCode.E_ANNEX_CODE_VALUE_STANDARD;
        public double GammaC { get; private set; } = 1.5;
        public double GammaS { get; private set; } = 1.15;
        public double AlphaCc { get; private set; } = 1.0;
        public double AlphaCt { get; private set; } = 1.0;

        public static DceSetup Parse(string setupXml)
        {
            var setup = new DceSetup();
            if (string.IsNullOrWhiteSpace(setupXml))
            {
                return setup;
            }

            var root = XDocument.Parse(setupXml).Root;
            if (Enum.TryParse((string)root?.Attribute("Annex"), out EAnnexCode annex))
            {
                setup.Annex = annex;
            }

            foreach (var parameter in root?.Elements("Parameter") ?? Enumerable.Empty<XElement>())
            {
                double value = DceModel.Number(parameter, "Value");
                switch ((string)parameter.Attribute("Name"))
                {
                    case "GammaC": setup.GammaC = value; break;
                    case "GammaS": setup.GammaS = value; break;
                    case "AlphaCc": setup.AlphaCc = value; break;
                    case "AlphaCt": setup.AlphaCt = value; break;
                }
            }

            return setup;
        }

        /// <summary>
        /// Writes a setup file for the annex; an update keeps the values of the existing file and
        /// only sets the annex.
        /// </summary>
        public static bool Save(string path, bool isUpdate, int annex)
        {
            var setup = isUpdate && File.Exists(path) ? Parse(File.ReadAllText(path)) : new DceSetup();
            new XDocument(new XElement("DceSetup", new XAttribute("Annex", ((EAnnexCode)annex).ToString()),
                Parameter("GammaC", setup.GammaC), Parameter("GammaS", setup.GammaS),
                Parameter("AlphaCc", setup.AlphaCc), Parameter("AlphaCt", setup.AlphaCt))).Save(path);
            return true;
        }

        private static XElement Parameter(string name, double value) =>
            new XElement("Parameter", new XAttribute("Name", name), new XAttribute("Value", DceModel.Text(value)));
    }
}
