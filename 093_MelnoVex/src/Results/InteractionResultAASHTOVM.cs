/*
 * Carries the results of an interaction check for display: an overview list, a second list of the
 * same item type, a shear model with many numeric shear quantities, a response and a per-component
 * result table. The outlines of active polygons, their openings and the center-point strain/stress
 * entries are gathered one item at a time through the Add methods, and each method creates its
 * list on the first call. Forces splits the base internal forces into a shear-only copy and a
 * moments copy. GetAllInputInternalForces asks the base for every component.
 */
using MelnoVex.Document;
using IxveTix;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class InteractionResultAASHTOVM : BaseCheckResultVM
    {
        /// <summary>
        /// Both overview lists start empty, so callers can add to them at once. The response, the
        /// table and every active-polygon collection start null and stay null until they are
        /// assigned or until an Add method creates them, so readers must handle null.
        /// </summary>
        public InteractionResultAASHTOVM() : base()
        {
            OverViewResults = new List<InteractionResultOverviewAASHTOVM>();
            NotCalculatedResults = new List<InteractionResultOverviewAASHTOVM>();

            ResponseResult = null;
            ResultTable = null;

            ActivePolygonsResultPictureData = null;
            ActivePolygonsGeometry = null;
            ActivePolygonsOpenings = null;
            CenterPointsStrainStress = null;
            ActivePolygonReinforcement = null;
            ActivePolygonReinfBars = null;
            ActivePolygonStirrups = null;
            ActivePolygonTendons = null;
        }

        public override OutputType OutputType => OutputType.InteractionChapter;

        public List<InteractionResultOverviewAASHTOVM> OverViewResults { get; set; }
        public List<InteractionResultOverviewAASHTOVM> NotCalculatedResults { get; set; }  // obsahuje neveřejné výsledky a výsledky nepočítané kvůli chybám
        public ShearModelVM ShearModel { get; set; }  //1,5 ne3

        //vypočtené veličiny pro ShearModel - [C5.562]
        public int IdExtreme { get; set; }  //7,5 ne3 0
        public double CheckValueNM { get; set; }  //8,5 ne2
        public double Veff { get; set; }  //9,5 ne2
        public double Vu { get; set; }  //10,5 ne1
        public double Tu { get; set; }  //11,5 ne1
        public double Vp { get; set; }  //12,5 ne1
        public double Vc { get; set; }  //13,5 ne4
        public double Vs { get; set; }  //14,5 ne1
        public double Vn { get; set; }  //15,5 ne1
        public double Vr { get; set; }  //16,5 ne1
        public double ShearResistanceFactor { get; set; }  //17,5 ne4    0.9
        public double Av { get; set; }  //18,5 ne4
        public double Eps1 { get; set; }  //22,5 ne2
        public double Theta { get; set; }  //23,5 ne2
        public double Bv { get; set; }  //24,5 ne1
        public double Dv { get; set; }  //25,5 ne4
        public double De { get; set; }  //26,5 ne1
        public double Fc { get; set; }  //27,5 ne1
        public double Fv { get; set; }  //30,5 ne1
        public double Fy { get; set; }  //35,5 ne1
        public double F1 { get; set; }  //42,5 ne2
        public double F2 { get; set; }  //43,5 ne1
        public double F2max { get; set; }  //44,5 ne1
        public double CrackWidth { get; set; }  //50,5 ne2
        public double CrackSpacingTheta { get; set; }  //51,5 ne2
        public double Ph { get; set; }  //52,5 ne3
        public double A0 { get; set; }  //53,5 ne3
        public bool Opening { get; set; }  //60,5 ne3
        public bool PositiveDirection { get; set; }  //61,5 ne3
        public double DuctDiameter { get; set; }  //62,5 ne3
        public double LambdaDuct { get; set; }  //63,5 ne3

        public ResponseResultVM ResponseResult { get; set; }
        public List<ResultInteractionLine> ResultTable { get; set; }

        public ResponseResultVM ActivePolygonsResultPictureData { get; set; }
        /// <summary>
        /// The geometry, opening and center-point collections have private setters, so outside code
        /// can fill them only through the Add methods below.
        /// </summary>
        public List<Tuple<int, Points2dArrayVM>> ActivePolygonsGeometry { get; private set; }
        public List<Tuple<int, Points2dArrayVM>> ActivePolygonsOpenings { get; private set; }
        public IList<StrainStressResultVM> CenterPointsStrainStress { get; private set; }
        /// <summary>
        /// These four id-pair lists have public setters and no Add helpers, so they are assigned
        /// whole.
        /// </summary>
        public List<Tuple<int, int>> ActivePolygonReinforcement { get; set; }
        public List<Tuple<int, int>> ActivePolygonReinfBars { get; set; }
        public List<Tuple<int, int>> ActivePolygonStirrups { get; set; }
        public List<Tuple<int, int>> ActivePolygonTendons { get; set; }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                // Returns two copies of InternalForces: the first shows only shear (eShear), the
                // second shows the three moments plus eEmpty. Each copy comes from the copy
                // constructor, so setting Settings here leaves the InternalForces object itself
                // unchanged. InternalForces must be non-null, because the copy constructor reads
                // its members.
                var shear = InternalForcesSettings.eShear;
                var other = InternalForcesSettings.eMx | InternalForcesSettings.eMy | InternalForcesSettings.eMz | InternalForcesSettings.eEmpty;

                var shearIF = new InternalForcesVM(InternalForces);
                var otherIF = new InternalForcesVM(InternalForces);

                List < InternalForcesVM > lst = new List<InternalForcesVM>();

                shearIF.Settings = shear;
                lst.Add(shearIF);

                otherIF.Settings = other;
                lst.Add(otherIF);

                return lst;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            // Delegates to the base overload with eAll, so every input force component is
            // included.
            return GetAllInputInternalForces(InternalForcesSettings.eAll);
        }

        public void AddCenterPointStrainStress(double strain, double stress, Point2D point, int id)
        {
            // The list is created on the first call and then extended with one concrete
            // strain/stress entry per call. Ids are not checked, so two calls with the same id add
            // two entries.
            if (CenterPointsStrainStress == null)
            {
                CenterPointsStrainStress = new List<StrainStressResultVM>();
            }

            var item = new StrainStressResultConcreteVM(strain, stress, point, id, false);
            CenterPointsStrainStress.Add(item);
        }

        public void AddActivePolygonGeometry(int id, Points2dArrayVM points)
        {
            // Pairs the id with its outline points and appends the pair, creating the list with
            // this pair as its first item if none exists yet. The list order is the call order.
            var item = new Tuple<int, Points2dArrayVM>(id, points);
            if (ActivePolygonsGeometry == null)
            {
                ActivePolygonsGeometry = new List<Tuple<int, Points2dArrayVM>>() {item };
            }
            else
            {
                ActivePolygonsGeometry.Add(item);
            }    
        }

        public void AddActivePolygonOpening(int id, Points2dArrayVM points)
        {
            // Uses the same create-or-append pattern as AddActivePolygonGeometry, but writes into
            // the separate openings list.
            var item = new Tuple<int, Points2dArrayVM>(id, points);
            if (ActivePolygonsOpenings == null)
            {
                ActivePolygonsOpenings = new List<Tuple<int, Points2dArrayVM>>() { item };
            }
            else
            {
                ActivePolygonsOpenings.Add(item);
            }
        }
    }
}
