/*
 * Represents a point node whose coordinates are stored as UnitsNet Length values. They are exposed
 * as doubles in meters for the property mapping and as Length through the explicit ICoordinate
 * implementation. Both views read the same backing fields, so setting X also changes
 * ICoordinate.X. Results holds zero-dimensional results and is excluded from Newtonsoft JSON
 * output.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("39A7F468-A0D4-4DFF-8E5C-5843E1807D13")]
    public class NordevanStructuralPointConnection : NordevanBaseElement, INordevanPoint, ICoordinate
    {
        private Length coordinateX;
        private Length coordinateY;
        private Length coordinateZ;

        /// <summary>
        /// Starts empty, so Results does not return null before its setter runs.
        /// </summary>
        private IReadOnlyCollection<NordevanResult0DBase> _results = new List<NordevanResult0DBase>();

        [NordevanProperty("C1DD759A-4291-481B-B819-92E3AA9E04B7")]
        public double X
        {
            get => coordinateX.Meters;
            // Setting 2.5 stores Length.FromMeters(2.5): X then reads back 2.5, and ICoordinate.X
            // gives a 2.5 m Length.
            set => coordinateX = Length.FromMeters(value);
        }

        /// <summary>
        /// Returns the stored Length without converting it, so callers using ICoordinate can read
        /// it in any unit.
        /// </summary>
        Length ICoordinate.X => coordinateX;

        [NordevanProperty("A84A15AC-FEC2-4C27-84B4-CFA676615934")]
        public double Y
        {
            get => coordinateY.Meters;
            set => coordinateY = Length.FromMeters(value);
        }

        Length ICoordinate.Y => coordinateY;

        [NordevanProperty("1017EA1E-F76B-4D4B-8A4C-7E58FDED1B02")]
        public double Z
        {
            get => coordinateZ.Meters;
            set => coordinateZ = Length.FromMeters(value);
        }

        Length ICoordinate.Z => coordinateZ;

        [NordevanProperty("")]
        [Newtonsoft.Json.JsonIgnore]
        public IReadOnlyCollection<NordevanResult0DBase> Results
        {
            get => _results;
            // The value goes through Guard.IsNotNull before it replaces the field.
            set => _results = Guard.IsNotNull(value, nameof(value));
        }
    }
}
