using System;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary> NORDEVAN code 73A30999-84BB-4326-AB5B-59E401F1EEBA </summary>
    [NordevanClass("73A30999-84BB-4326-AB5B-59E401F1EEBA")]
    [GarveNor.Attributes.DependsOn(typeof(NordevanStructuralSurfaceMember))]
    public class NordevanRelConnectsSurfaceEdge : Base.NordevanBaseElement, IHasNordevanCoordinateDefinition, IHasNordevanEdgeIndex
    {
        /// <summary> Reference to the 2D member which the support is inserted at </summary>
        [NordevanGeomReference]
        public NordevanStructuralSurfaceMember Member2D { get; set; }

        //Curve
        /// <summary>Curve Index</summary>
        [NordevanProperty("85F8CE07-AF66-4b70-8861-2B6DFD899DAE")]
        public int Edge { get; set; }

        //Coordinates Definiton
        /// <summary>Coordinates Definiton</summary>
        [NordevanProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; } = CoordinateDefinition.Ratio;

        /// <summary>Gets or sets StartPointClosest corner.</summary>
        [NordevanProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; } = Origin.Begin;

        /// <summary>Gets or sets StartPoint.</summary>
        [NordevanProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
        public double StartPoint { get; set; } = 0;

        /// <summary>Gets or sets EndPoint.</summary>
        [NordevanProperty("F68C16F0-8E6D-11d4-A419-000000000000")]
        public double EndPoint { get; set; } = 1;

        //Translation
        /// <summary>X-translation constraint type</summary>
        [NordevanProperty("9F02C1D0-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsSurfaceEdgeConstraintType TranslationXType { get; set; }

        /// <summary>X-translation stiffness</summary>
        [NordevanProperty("9F02C1D1-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationXStiffness { get; set; }

        /// <summary>Y-translation constraint type</summary>
        [NordevanProperty("9F02C1D3-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsSurfaceEdgeConstraintType TranslationYType { get; set; }

        /// <summary>Y-translation stiffness</summary>
        [NordevanProperty("9F02C1D4-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationYStiffness { get; set; }

        /// <summary>Z-translation constraint type</summary>
        [NordevanProperty("9F02C1D6-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsSurfaceEdgeConstraintType TranslationZType { get; set; }

        /// <summary>Z-translation stiffness</summary>
        [NordevanProperty("9F02C1D7-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationZStiffness { get; set; }

        /// <summary>X-rotation constraint type</summary>
        [NordevanProperty("9F02C1D9-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsSurfaceEdgeConstraintType RotationXType { get; set; }

        /// <summary>X-rotation stiffness</summary>
        [NordevanProperty("9F02C1DA-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationXStiffness { get; set; }

        /// <summary>Y-rotation constraint type</summary>
        [NordevanProperty("9F02C1DC-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsSurfaceEdgeConstraintType RotationYType { get; set; }

        /// <summary>Y-rotation stiffness</summary>
        [NordevanProperty("9F02C1DD-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationYStiffness { get; set; }

        /// <summary>Z-rotation constraint type</summary>
        [NordevanProperty("9F02C1DF-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsSurfaceEdgeConstraintType RotationZType { get; set; }

        /// <summary>Z-rotation stiffness</summary>
        [NordevanProperty("9F02C1E0-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationZStiffness { get; set; }

        /// <summary>Store the parent Id</summary>
        public Guid? ParentId { get; set; }
    }
}
