/*
 * View models for the AASHTO fatigue chapter. One class stores a single component's stress result,
 * with its forces, stress and limit, unity check, type and extreme range names. The chapter class
 * collects these with response results, a force table, an input force table and cracked fibre
 * points. GetAllInputInternalForces merges the input table with wrapped copies of the force table
 * into one list without duplicates, setting the flexure display on each entry it adds. Both tables
 * must be assigned before that method or Forces is read.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class FatigueComponentResultsAASHTOVM
    {
        /// <summary>
        /// The type argument is cast straight to FatigueComponentType, so it must match one of that
        /// enum's values; idComponent is stored in a double property.
        /// </summary>
        public FatigueComponentResultsAASHTOVM(int id, int ownerId, string combiName, string extremeName, InternalForcesVM forces, double sigma, double sigma_lim, double fmin, double uc, int idComponent, int type, double radiusOfCurvature, string extremeRangeMax, string extremeRangeMin)
        {
            Id = id;
            OwnerId = ownerId;
            CombiName = combiName;
            Forces = forces;
            Sigma = sigma;
            Sigma_lim = sigma_lim;
            Fmin = fmin;
            UC = uc;
            IdCompoment = idComponent;
            CompomentType = (FatigueComponentType)type;
            ExtremeName = extremeName;
            RadiusOfCurvature = radiusOfCurvature;
            ExtremeRangeMax = extremeRangeMax;
            ExtremeRangeMin = extremeRangeMin;
        }

        public int Id { get; set; }
        public int OwnerId { get; set; }
        public string ExtremeName { get; private set; }
        public string CombiName { get; private set; }
        public InternalForcesVM Forces { get; private set; }
        public double Sigma { get; private set; }
        public double Sigma_lim { get; private set; }
        public double Fmin { get; private set; }
        public double UC { get; private set; }
        public double IdCompoment { get; private set; }
        public FatigueComponentType CompomentType { get; private set; }
        public double RadiusOfCurvature { get; private set; }
        public string ExtremeRangeMax { get; private set; }
        public string ExtremeRangeMin { get; private set; }

    }

    public class FatigueResultAASHTOVM : BaseCheckResultVM
    {
        /// <summary>
        /// Both tables start as null and are filled after construction; ForcesTable and the other
        /// lists are not initialised here.
        /// </summary>
        public FatigueResultAASHTOVM()
        {
            FibreStateCrackedPoints = null;
            InputInternalForcesTable = null;
        }

        public override OutputType OutputType => OutputType.FatigueChapter;

        public List<FatigueComponentResultsAASHTOVM> ComponentRsults { get; set; }
        public ResponseResultVM ResponseResultVariable { get; set; }
        public ResponseResultVM ResponseResultPermanent { get; set; }
        public ResponseResultVM ResponseResultDeltaFTHMax { get; set; }
        public ResponseResultVM ResponseResultDeltaFTHMin { get; set; }
        public ResponseResultVM ResponseInitialResult { get; set; }
        public List<InternalForcesVM> ForcesTable { get; set; }
        public List<InputInternalForcesVM> InputInternalForcesTable { get; set; }
        public List<Point2D> FibreStateCrackedPoints { get; set; }


        /// <summary>
        /// Excluded from JSON; each read sets the flexure settings on every stored entry and
        /// returns the stored list itself, not a copy.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                ForcesTable.ForEach(x => x.Settings = InternalForcesSettings.eFlexure);
                return ForcesTable;
            }
        }

        /// <summary>
        /// Builds one list, first from the input table and then from the wrapped force table,
        /// skipping any entry that ExistInputInternalForcesInList reports as already in the list.
        /// For example, two input entries judged equal and one force judged new give two entries in
        /// the result.
        /// </summary>
        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            var settings = InternalForcesSettings.eFlexure;

            var tabulka = new List<InputInternalForcesVM>();

            // Only entries that are added get their settings changed; a skipped duplicate keeps
            // its own settings.
            foreach (var item in InputInternalForcesTable)
            {
                if (!ExistInputInternalForcesInList(item, tabulka))
                {
                    item.Settings = settings;
                    tabulka.Add(item);
                }
            }

            // Reading Forces here also resets the force table's settings to flexure before each
            // force is wrapped.
            foreach (var item in Forces)
            {
                // Only the forces argument is filled; the other four constructor arguments are
                // null.
                var forces = new InputInternalForcesReinfCssVM(null, item, null,null,null);
                if (!ExistInputInternalForcesInList(forces, tabulka))
                {
                    forces.Settings = settings;
                    tabulka.Add(forces);
                }
            }

            return tabulka;
        }
    }
}
