using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Libraries
{
    /// <summary>
    /// A cross-section of the model; the subclass tells how it is defined.
    /// </summary>
    public abstract class StructuralCrossSection : StructuralAnalysisObjectBase
    {
        public StructuralMaterial Material { get; set; }

        public CrossSectionalProperties CrossSectionalProperties { get; set; }
    }

    /// <summary>
    /// A section given by its shape and dimensions.
    /// </summary>
    public class StructuralParametricCrossSection : StructuralCrossSection
    {
        public ProfileLibraryId Shape { get; set; }

        public IReadOnlyList<Length> Parameters { get; set; } = new Length[0];
    }

    /// <summary>
    /// A rolled section from a manufacturer's library.
    /// </summary>
    public class StructuralManufacturedCrossSection : StructuralCrossSection
    {
        public string Profile { get; set; }

        public FormCode? FormCode { get; set; }

        public DescriptionId? DescriptionId { get; set; }
    }

    /// <summary>
    /// A section composed of library shapes.
    /// </summary>
    public class StructuralCompoundCrossSection : StructuralCrossSection
    {
        public string Profile { get; set; }
    }

    /// <summary>
    /// A pair or group of sections acting together.
    /// </summary>
    public class StructuralCombinationCrossSection : StructuralCrossSection
    {
        public DescriptionId? DescriptionId { get; set; }
    }

    /// <summary>
    /// A section given by its outline.
    /// </summary>
    public class StructuralGeneralCrossSection : StructuralCrossSection
    {
        public CompositeProfileDefinition Definition { get; set; }
    }

    /// <summary>
    /// Properties of a cross-section computed from its shape.
    /// </summary>
    public class CrossSectionalProperties
    {
        public Area? A { get; set; }
    }

    /// <summary>
    /// A span of a varying member, from one cross-section to another.
    /// </summary>
    public class ArbitraryDefinitionSegment
    {
        public StructuralCrossSection CrossSectionBegin { get; set; }

        public StructuralCrossSection CrossSectionEnd { get; set; }

        public double Span { get; set; }

        public CurveAlignment Alignment { get; set; } = CurveAlignment.Center;
    }
}
