using System;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary> NORDEVAN code 56de8d92-c9d3-11d4-a46b-00c06c542707 </summary>
    [NordevanClass("56DE8D92-C9D3-11D4-A46B-00C06C542707")]
    [GarveNor.Attributes.DependsOnAttribute(typeof(NordevanStructuralCurveMember))]
    public class NordevanRelConnectsStructuralMember : Base.NordevanBaseElement
    {
        /// <summary>Support reference to the member</summary>
        [NordevanGeomReference]
        public NordevanStructuralCurveMember Member { get; set; }

        /// <summary>Position of the support node</summary>
        [NordevanProperty("9F02C1E2-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public Position Position { get; set; }

        /// <summary>X-translation constraint type</summary>
        [NordevanProperty("9F02C1D0-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsStructuralMemberConstraintType TranslationXType { get; set; }

        /// <summary>X-translation stiffness</summary>
        [NordevanProperty("9F02C1D1-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationXStiffness { get; set; }

        /// <summary>Y-translation constraint type</summary>
        [NordevanProperty("9F02C1D3-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsStructuralMemberConstraintType TranslationYType { get; set; }

        /// <summary>Y-translation stiffness</summary>
        [NordevanProperty("9F02C1D4-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationYStiffness { get; set; }

        /// <summary>Z-translation constraint type</summary>
        [NordevanProperty("9F02C1D6-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsStructuralMemberConstraintType TranslationZType { get; set; }

        /// <summary>Z-translation stiffness</summary>
        [NordevanProperty("9F02C1D7-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double TranslationZStiffness { get; set; }

        /// <summary>X-rotation constraint type</summary>
        [NordevanProperty("9F02C1D9-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsStructuralMemberConstraintType RotationXType { get; set; }

        /// <summary>X-rotation stiffness</summary>
        [NordevanProperty("9F02C1DA-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationXStiffness { get; set; }

        /// <summary>Y-rotation constraint type</summary>
        [NordevanProperty("9F02C1DC-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsStructuralMemberConstraintType RotationYType { get; set; }

        /// <summary>Y-rotation stiffness</summary>
        [NordevanProperty("9F02C1DD-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationYStiffness { get; set; }

        /// <summary>Z-rotation constraint type</summary>
        [NordevanProperty("9F02C1DF-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public NordevanRelConnectsStructuralMemberConstraintType RotationZType { get; set; }

        /// <summary>Z-rotation stiffness</summary>
        [NordevanProperty("9F02C1E0-5BA6-4f86-BA1D-7DE57A5BA67E")]
        public double RotationZStiffness { get; set; }

        /// <summary> Store the parent Id </summary>
        public Guid? ParentId { get; set; }
    }
}
