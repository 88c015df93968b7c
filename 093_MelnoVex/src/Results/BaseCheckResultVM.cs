/*
 * Holds the shared state of one check result at one stationing: the check value and its limit, the
 * internal forces that fed the check, naming data for beam, combination and stage,
 * nonconformities, and initial forces per component and tendon. Derived checks supply their force
 * rows through Forces and GetAllInputInternalForces. The base turns CheckValue and LimitCheckValue
 * into a verdict, formats the stationing from either StationingName or PositionOnMember, and
 * builds an output directory name from the naming data. Nonconformities and combination time-point
 * initials are de-duplicated when added, and component and tendon initial forces go into lists
 * created on first use.
 */
using MelnoVex.Document;
using MelnoVex.Nonconformities;
using IxveTix;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public abstract class BaseCheckResultVM : BaseResultVM, ITableForces
    {
        /// <summary>
        /// CheckValue starts at 0 and the limit at 1, so a fresh result reports Passed rather than
        /// NotDone until a value is set. The nonconformity and time-point lists start empty, so the
        /// Add methods can append at once.
        /// </summary>
        protected BaseCheckResultVM()
        {
            InternalForces = null;
            InputInternalForces = null;
            CheckValue = 0.0;
            LimitCheckValue = 1.0;
            StationingName = string.Empty;
            PositionOnMember = null;
            CombinationName = string.Empty;
            ConstructionStageName = string.Empty;
            BeamName = string.Empty;
            ResultName = string.Empty;
            Nonconformities = new List<NonconformityItemVM>();
            AllCombiTimePointsInitialResults = new List<OneCombiTimePointInitialsResultsVM>();
            AnchorageSectionResults = null;
            CoordinateSystem = ECoordinateSystem.eRightZright;
        }

        /// <summary>
        /// Force rows shown for this result. Derived checks pick the rows and usually stamp their
        /// Settings before returning them.
        /// </summary>
        public abstract IEnumerable<InternalForcesVM> Forces { get; }

        /// <summary>
        /// The shown brittle-failure and capacity results build on the settings overload further
        /// down and add their own rows.
        /// </summary>
        public abstract List<InputInternalForcesVM> GetAllInputInternalForces();

        public double CheckValue { get; set; }

        public double LimitCheckValue { get; set; }

        /// <summary>
        /// NaN or a value below zero, compared through Numeric with tolerance 1E-06, means the
        /// check was not run. Otherwise the check passes while CheckValue does not exceed
        /// LimitCheckValue. Example with limit 1.0: 0.8 gives Passed, 1.2 gives Failed, -0.5 gives
        /// NotDone.
        /// </summary>
        public ECheckResult CheckResult
        {
            get
            {
                if (double.IsNaN(this.CheckValue) || Numeric.IsLess(this.CheckValue, 0.0, 1E-06))
                    return ECheckResult.NotDone;
                return !Numeric.IsLessOrEqual(this.CheckValue, this.LimitCheckValue, 1E-06) ? ECheckResult.Failed : ECheckResult.Passed;
            }
        }

        public InternalForcesVM InternalForces { get; set; }

        public InputInternalForcesVM InputInternalForces { get; set; }

        public string StationingName { get; set; }

        /// <summary>
        /// Supplies the stationing only when StationingName is empty. While it has a value, the
        /// unit text is forced to "unit"; see StationingNameUnitNoBrackets.
        /// </summary>
        public double? PositionOnMember { get; set; }

        /// <summary>
        /// Caches the first non-empty text that StationingPosition produces. After that the cached
        /// text is returned as is, even if StationingName or PositionOnMember change later.
        /// </summary>
        private string stationingPosition = string.Empty;

        /// <summary>
        /// Parses the part of StationingName before the first '[' with invariant culture and
        /// formats it with five decimals; a name that does not parse is returned whole. Example:
        /// "12.5[m]" gives "12.50000", while "Support A" stays "Support A". PositionOnMember is
        /// used only when the name is empty. With neither set, the result is empty and nothing is
        /// cached.
        /// </summary>
        public string StationingPosition
        {
            get
            {
                var resultValue = this.stationingPosition;
                if (!string.IsNullOrEmpty(this.StationingName) && string.IsNullOrEmpty(resultValue))
                {
                    var statdouble = 0.0;
                    if (!string.IsNullOrEmpty(this.StationingName))
                    {
                        if (double.TryParse(this.StationingName.Split('[')[0], NumberStyles.Any, CultureInfo.InvariantCulture, out statdouble))
                            resultValue = statdouble.ToString("F5");
                        else
                            resultValue = this.StationingName;
                    }
                }

                if (string.IsNullOrEmpty(resultValue) && string.IsNullOrEmpty(this.StationingName))
                {
                    if (this.PositionOnMember.HasValue)
                        resultValue = this.PositionOnMember.Value.ToString("F5");
                }

                if (!string.IsNullOrEmpty(resultValue))
                    this.stationingPosition = resultValue;

                return resultValue;
            }
        }

        /// <summary>
        /// Numeric form of the stationing, computed anew on each read. It is the parsed part of
        /// StationingName before '[', or 0 if that part does not parse. An empty name falls back to
        /// PositionOnMember, and to 0 when that has no value either. Example: "3.25[ft]" gives
        /// 3.25.
        /// </summary>
        public double DoubleStationingNumber
        {
            get
            {
                double dValue = 0.0;
                if (!string.IsNullOrEmpty(this.StationingName))
                {
                    if (!string.IsNullOrEmpty(this.StationingName) &&
                        !double.TryParse(this.StationingName.Split('[')[0],
                            NumberStyles.Any, CultureInfo.InvariantCulture, out dValue))
                        dValue = 0.0;
                }

                if (string.IsNullOrEmpty(this.StationingName))
                {
                    if (this.PositionOnMember.HasValue)
                        dValue = this.PositionOnMember.Value;
                }

                return dValue;
            }
        }

        /// <summary>
        /// Imperial output is rebuilt from DoubleStationingNumber with three decimals. Any other
        /// system uses the cached five-decimal StationingPosition. Both append the bracketed unit.
        /// Example: the name "10[ft]" gives "10.000[ft]" in imperial and "10.00000[ft]" otherwise.
        /// </summary>
        public string StationingWithUnits(UnitSystem unitSystem)
        {
            if (unitSystem == UnitSystem.IMPERIAL)
                return DoubleStationingNumber.ToString("F3") + this.StationingNameUnit;
            else
                return this.StationingPosition + this.StationingNameUnit;
        }

        /// <summary>
        /// Always adds brackets, so an unknown unit yields "[]".
        /// </summary>
        public string StationingNameUnit => '[' + this.StationingNameUnitNoBrackets + ']';

        /// <summary>
        /// Unit text cached from the first StationingName that contains a '['.
        /// </summary>
        private string stationingNameUnitNoBrackets = string.Empty;

        /// <summary>
        /// A set PositionOnMember always returns the fixed text "unit". Otherwise the text after
        /// the first '[' of StationingName, with trailing ']' trimmed, is cached and later name
        /// changes do not update it. Example: "4.0[m]" gives "m"; a name without '[' gives an empty
        /// string.
        /// </summary>
        public string StationingNameUnitNoBrackets
        {
            get
            {
                if (this.PositionOnMember.HasValue)
                    return "unit";
                if (!string.IsNullOrEmpty(this.StationingName) && string.IsNullOrEmpty(this.stationingNameUnitNoBrackets) &&
                    (!string.IsNullOrEmpty(this.StationingName) && this.StationingName.Contains("[")))
                {
                    var numbers = this.StationingName.Split('[');
                    this.stationingNameUnitNoBrackets = numbers[1].TrimEnd(']');
                }

                return this.stationingNameUnitNoBrackets;
            }
        }

        public string BeamName { get; set; }

        public string ResultName { get; set; }

        public string ConstructionStageName { get; set; }

        public string CombinationName { get; set; }

        public string GirderName { get; set; }

        public double GlobalTime { get; set; }

        /// <summary>
        /// Filled through AddNonconformity, which merges entries that share an Id.
        /// </summary>
        public List<NonconformityItemVM> Nonconformities { get; private set; }

        /// <summary>
        /// Stamps the caller's settings onto the stored InputInternalForces itself, then wraps it
        /// in a new list. With no input forces the list is empty rather than null.
        /// </summary>
        public List<InputInternalForcesVM> GetAllInputInternalForces(InternalForcesSettings settings)
        {
            if (InputInternalForces != null)
            {
                this.InputInternalForces.Settings = settings;
                return new List<InputInternalForcesVM>() { InputInternalForces };
            }

            return new List<InputInternalForcesVM>();
        }

        public List<OneCombiTimePointInitialsResultsVM> AllCombiTimePointsInitialResults { get; set; }

        public AnchorageSectionResultVm AnchorageSectionResults { get; set; }

        public ECoordinateSystem CoordinateSystem { get; set; }



        /// <summary>
        /// Adds the entry unless one with the same ExtremeName and CombinationName is already
        /// stored. The first entry for a pair is kept and later ones are dropped.
        /// </summary>
        public void AddCombiTimePointsInitialResults(OneCombiTimePointInitialsResultsVM initials)
        {
            if (!this.AllCombiTimePointsInitialResults.Exists((c => c.ExtremeName == initials.ExtremeName && c.CombinationName == initials.CombinationName)))
            {
                this.AllCombiTimePointsInitialResults.Add(initials);
            }
        }

        /// <summary>
        /// Tells whether allResults holds an entry matching actForces. For each candidate, every
        /// force type the candidate lists is compared where both sides have forces of that type:
        /// the NMM values through IsEqualNMM, the extreme names and the combination names must all
        /// agree. Types missing on either side are skipped, so a candidate that shares no type with
        /// actForces counts as a match. An empty list gives false.
        /// </summary>
        protected bool ExistInputInternalForcesInList(InputInternalForcesVM actForces, List<InputInternalForcesVM> allResults)
        {
            foreach (InputInternalForcesVM results in allResults)
            {
                bool sameForcecCase = true;

                foreach (EInputIntenalForcesType item in results.AllInternalForcesTypes)
                {
                    var resultForces = results.GetInputInternalForces(item);
                    var actualForces = actForces.GetInputInternalForces(item);
                    if (sameForcecCase && resultForces != null && actualForces != null)
                    {
                        bool isNMMPart = actualForces.IsEqualNMM(resultForces);
                        bool isExtremePart = AreExtremeNamesEqual(resultForces.ExtremeName, actualForces.ExtremeName);
                        bool isCombination = actualForces.CombiName == resultForces.CombiName;
                        if (!isNMMPart || !isExtremePart || !isCombination)
                            sameForcecCase = false;
                    }
                }

                if (sameForcecCase)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null on both sides counts as equal and null on one side as different; otherwise the two
        /// Value properties are compared.
        /// </summary>
        private bool AreExtremeNamesEqual(VALTETIAString? extremeName1, VALTETIAString? extremeName2)
        {
            if (extremeName1 == null && extremeName2 == null)
            {
                return true;
            }
            if (extremeName1 == null || extremeName2 == null)
            {
                return false;
            }

            return extremeName1.Value == extremeName2.Value;
        }

        /// <summary>
        /// Per-component initial forces. The list stays null until the first
        /// AddComponentInitalInternalForces call creates it.
        /// </summary>
        private IList<ComponentPermanentForcesVM> ComponentInitalInternalForces { get; set; }

        /// <summary>
        /// Per-tendon initial forces. The list stays null until the first
        /// AddTendonInitialInternalForces call creates it.
        /// </summary>
        private IList<ComponentPermanentForcesVM> TendonInitialInternalForces { get; set; }

        /// <summary>
        /// Set only by AddTotalInitialInternalForces; each call replaces the previous value.
        /// </summary>
        private InternalForcesVM TotalInitialInternalForces { get; set; }


        /// <summary>
        /// An entry with a new Id is stored as given. For an Id already present, only the first
        /// name in the incoming ItemsName is appended to the stored entry, and only when that name
        /// has a FullName. The rest of the incoming entry is discarded.
        /// </summary>
        public void AddNonconformity(NonconformityItemVM nonc)
        {
            if (this.Nonconformities.Exists((c => c.Id == nonc.Id)))
            {
                if (nonc.ItemsName.Any() && (nonc.ItemsName.FirstOrDefault()?.FullName) != null)
                {
                    this.Nonconformities.Find((c => c.Id == nonc.Id))?.ItemsName.Add(nonc.ItemsName.FirstOrDefault());
                }
            }
            else
            {
                this.Nonconformities.Add(nonc);
            }

        }

        /// <summary>
        /// Each call appends a row with an empty, non-translated extreme name. Repeated calls with
        /// the same componentId are kept as separate rows.
        /// </summary>
        public void AddComponentInitalInternalForces(int componentId, double N, double Vy, double Vz, double Mx, double My, double Mz)
        {
            if (this.ComponentInitalInternalForces == null)
            {
                this.ComponentInitalInternalForces = new List<ComponentPermanentForcesVM>();
            }
            this.ComponentInitalInternalForces.Add(new ComponentPermanentForcesVM(componentId, new InternalForcesVM(N, Vy, Vz, Mx, My, Mz, new VALTETIAStringDoesNotTranslate(""))));
        }

        /// <summary>
        /// Collects component rows first and tendon rows after, marks each for flexure and names it
        /// "Concrete &lt;id&gt;" or "Tendon &lt;id&gt;". The stored rows are changed in place, so
        /// these settings and names persist. With neither list present, the result is an empty
        /// list.
        /// </summary>
        public IList<InternalForcesVM> GetAllModelComponentsPermInternalForces()
        {
            var permanentInternalForcesVm = new List<InternalForcesVM>();

            if (this.ComponentInitalInternalForces != null)
            {
                foreach (var comp in this.ComponentInitalInternalForces)
                {
                    comp.InternalForces.Settings = InternalForcesSettings.eFlexure;
                    comp.InternalForces.ExtremeName = new VALTETIAStringDoesNotTranslate("Concrete " + comp.ComponentId);
                    permanentInternalForcesVm.Add(comp.InternalForces);
                }
            }

            if (this.TendonInitialInternalForces != null)
            {
                foreach (var tendon in this.TendonInitialInternalForces)
                {
                    tendon.InternalForces.Settings = InternalForcesSettings.eFlexure;
                    tendon.InternalForces.ExtremeName = new VALTETIAStringDoesNotTranslate("Tendon " + tendon.ComponentId);
                    permanentInternalForcesVm.Add(tendon.InternalForces);
                }
            }

            return permanentInternalForcesVm;
        }

        public void AddTendonInitialInternalForces(int tendonId, double N, double Vy, double Vz, double Mx, double My, double Mz)
        {
            if (this.TendonInitialInternalForces == null)
            {
                this.TendonInitialInternalForces = new List<ComponentPermanentForcesVM>();
            }
            this.TendonInitialInternalForces.Add(new ComponentPermanentForcesVM(tendonId, new InternalForcesVM(N, Vy, Vz, Mx, My, Mz, new VALTETIAStringDoesNotTranslate(""))));
        }

        public void AddTotalInitialInternalForces(double N, double Vy, double Vz, double Mx, double My, double Mz)
        {
            this.TotalInitialInternalForces = new InternalForcesVM(N, Vy, Vz, Mx, My, Mz, new VALTETIAStringDoesNotTranslate(""));
        }

        /// <summary>
        /// Sums only the component rows, leaving out tendon rows and the stored total. Each Add
        /// result replaces the running sum. With no components, a default InternalForcesVM is
        /// returned.
        /// </summary>
        public InternalForcesVM GetTotalPermanentInternalForces()
        {
            InternalForcesVM permForces = new InternalForcesVM();
            if (this.ComponentInitalInternalForces == null)
                return permForces;
            foreach (var comp in this.ComponentInitalInternalForces)
            {
                permForces = permForces.Add(comp.InternalForces);
            }
            return permForces;
        }

        /// <summary>
        /// Builds "result_girder_stationing_position", with RESNAME and GIRDER as placeholders for
        /// empty names. The position comes from BeamName: text containing BEGIN becomes "front",
        /// text containing END becomes "back" (END is checked last, so it wins), and an empty beam
        /// name gives FRONT_BACK. An idPart above 1 is appended as a suffix. Example: result
        /// "Flex", girder "G1", stationing "10[m]", beam "BEGIN", metric gives
        /// "Flex_G1_10.00000[m]_front", which FixPath then cleans.
        /// </summary>
        public override string GetOutputDirectory(UnitSystem unitSystem, ulong idPart)
        {
            var position = string.IsNullOrEmpty(this.BeamName) == false ? this.BeamName : "FRONT_BACK";
            if (position.Contains("BEGIN"))
                position = "front";
            if (position.Contains("END"))
                position = "back";
            if (string.IsNullOrEmpty(position))
                position = "FRONT_BACK";
            var DefaultStat = unitSystem == UnitSystem.METRIC ? "0.000[m]" : "0.000[ft]";

            var statName = string.IsNullOrEmpty(this.StationingWithUnits(unitSystem)) ? DefaultStat : this.StationingWithUnits(unitSystem);
            var outputDir = (string.IsNullOrEmpty(ResultName)) ? "RESNAME" : ResultName;
            var logName = outputDir += "_" + (string.IsNullOrEmpty(this.GirderName) ? "GIRDER" : this.GirderName) +
            "_" + statName + "_" + position.Trim();
            if (idPart > 1)
                logName += "_" + idPart;

            logName = this.FixPath(logName);
            return logName;
        }



        /// <summary>
        /// First turns each "[] " (the text an empty unit leaves) into '_'. Then it replaces every
        /// character the platform rejects in paths or file names, plus { } # % &amp; and the colon,
        /// with '_'. Finally it collapses underscore runs. Example: "A:B__C" becomes "A_B_C". Null
        /// or empty input is returned unchanged.
        /// </summary>
        public string FixPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            char[] invalidChars = Path.GetInvalidPathChars().Concat(Path.GetInvalidFileNameChars()).Concat("{}#%&:".ToCharArray()).Distinct().ToArray();
            path = path.Replace("[] ", "_");
            var result = path;
            foreach (char c in invalidChars)
            {
                result = result.Replace(c, '_');
            }
            // Repeats until no pair is left, because one pass turns "___" into "__".
            while (result.Contains("__"))
            {
                result = result.Replace("__", "_");
            }
            return result;
        }


    }
}
