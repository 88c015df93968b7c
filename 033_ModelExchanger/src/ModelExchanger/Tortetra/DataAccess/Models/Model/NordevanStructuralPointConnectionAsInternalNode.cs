/*
 * Represents a point node tied to a parent object, with coordinates stored as Length values and
 * exposed as doubles in meters. Unlike NordevanStructuralPointConnection, its coordinates carry no
 * property identifiers and it holds no results. Parent holds the owning object, and
 * ReferenceParent returns that same reference.
 */
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary>
    /// The first class identifier is the same as NordevanStructuralPointConnection's, and a second
    /// identifier follows it.
    /// </summary>
    [NordevanClass("39A7F468-A0D4-4DFF-8E5C-5843E1807D13", "67a7e597-9270-4453-9919-32fd73558192")]
    [DependsOn(typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralCurveMemberRib),
        typeof(NordevanStructuralSurfaceMember), typeof(NordevanStructuralPointConnection))]
    public class NordevanStructuralPointConnectionAsInternalNode : NordevanBaseElement, INordevanPoint
    {
        private Length coordinateX;
        private Length coordinateY;
        private Length coordinateZ;

        public double X
        {
            get => coordinateX.Meters;
            set => coordinateX = Length.FromMeters(value);
        }

        public double Y
        {
            get => coordinateY.Meters;
            set => coordinateY = Length.FromMeters(value);
        }

        public double Z
        {
            get => coordinateZ.Meters;
            set => coordinateZ = Length.FromMeters(value);
        }

        /// <summary>
        /// Parent may hold any INordevanObject. It is null until set.
        /// </summary>
        public INordevanObject Parent { get; set; }
        /// <summary>
        /// Read-only view of Parent with no setter, so the reference changes only through Parent.
        /// </summary>
        public INordevanObject ReferenceParent => Parent;
    }
}
