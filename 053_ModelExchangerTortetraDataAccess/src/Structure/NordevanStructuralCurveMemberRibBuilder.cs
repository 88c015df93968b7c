/*
 * Builds rib curve members from fixed default values, with fluent With* methods that each replace
 * one setting and return the builder for chaining. The constructor sets up a closed three-curve
 * outline, and CreateModel copies the current fields into a new rib on every build. The six width
 * fields are shared state: WithWidth zeroes all of them and then sets only those picked by the
 * current effectiveWidth and position. Because WithWidth reads those two settings when it is
 * called, WithRibWidth and WithPosition must come before it in the chain. A later change to either
 * one does not re-map widths that were already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public class NordevanStructuralCurveMemberRibBuilder : BuilderBase<NordevanStructuralCurveMemberRib, NordevanStructuralCurveMemberRibBuilder>
{
    protected override string NamePrefix { get; } = "Rib";

    /// <summary>
    /// Built once for each builder, so every rib built from the same builder gets this same cross
    /// section and surface unless they are replaced through WithCrossSection or WithMember2D.
    /// </summary>
    NordevanStructuralCrossSection css = new NordevanStructuralCrossSectionBuilder().Build();

    NordevanStructuralSurfaceMember surface = new NordevanStructuralSurfaceMemberBuilder().Build();

    IReadOnlyCollection<NordevanResult1DBase> results = new List<NordevanResult1DBase>();

    /// <summary>
    /// Starts empty, so a rib has no internal nodes unless WithInternalNodes supplies them.
    /// </summary>
    IReadOnlyList<NordevanStructuralPointConnection> internalNodes = Array.Empty<NordevanStructuralPointConnection>();

    private IEnumerable<Curve> curves;

    /// <summary>
    /// These defaults last only until the first WithWidth call, which zeroes all six before it
    /// writes any of them.
    /// </summary>
    double width = 1.1;
    double widthLeft = 4.4;
    double widthRight = 2.2;

    double widthLength = 3.3;
    double widthLeftLength = 5.5;
    double widthRightLength = 6.6;

    /// <summary>
    /// Chooses which width group WithWidth writes: WithWidth selects the *Length fields, and any
    /// other value selects the plain width fields.
    /// </summary>
    RibWidth effectiveWidth = RibWidth.WithoutWidth;

    RibShape position = RibShape.InSurface;

    Guid? parentId;

    public NordevanStructuralCurveMemberRibBuilder()
    {
        // Indexing 0 to 2 below requires QuickBuild to yield at least three nodes.
        var nodes = new NordevanStructuralPointConnectionBuilder().WithXYZ(0, 0, 0).QuickBuild(3, 1).ToArray();
        // The three lines run 0→1, 1→2 and 2→0, which closes the triangle.
        curves = new[] { new Curve(CurveGeometricalShape.Line, nodes[0], nodes[1]), new Curve(CurveGeometricalShape.Line, nodes[1], nodes[2]), new Curve(CurveGeometricalShape.Line, nodes[2], nodes[0]) };
    }

    protected override NordevanStructuralCurveMemberRib CreateModel()
    {
        // Each width value goes into both its ForCheck and its ForForces property, so with the
        // defaults both WidthLeftForCheck and WidthLeftForForces are 4.4.
        NordevanStructuralCurveMemberRib result = new()
        {
            Id = Id,
            Name = Name,
            CrossSection = css,
            Curves = curves.ToList(),
            Member2D = surface,
            Type = Member1DType.Rib,
            Behaviour = CurveBehaviour.ThreeD,
            Layer = "Layer2",
            Length = 5.223,
            Color = 0xFF0000,
            BucklingLength = "B123",
            WidthForCheck = width,
            WidthLeftForCheck = widthLeft,
            WidthRightForCheck = widthRight,
            WidthForForces = width,
            WidthLeftForForces = widthLeft,
            WidthRightForForces = widthRight,

            WidthForCheckLength = widthLength,
            WidthLeftForCheckLength = widthLeftLength,
            WidthRightForCheckLength = widthRightLength,

            WidthForForcesLength = widthLength,
            WidthLeftForForcesLength = widthLeftLength,
            WidthRightForForcesLength = widthRightLength,

            EffectiveWidth = effectiveWidth,
            TypeOfConnection = TypeOfConnection.BasePoint,
            Alignment = RibAlignment.Center,
            Position = position,
            Results = results,
            EccentricityEz = Length.FromMeters(2),
            InternalNodes = internalNodes,
            ParentId = parentId
        };

        return result;
    }

    public NordevanStructuralCurveMemberRibBuilder WithNodes(IEnumerable<NordevanStructuralPointConnection> nodes, int count)
    {
        // Replaces the whole curve set, including the default triangle, with count curves made by
        // NordevanCurveBuilder from the given nodes.
        curves = new NordevanCurveBuilder().WithNodes(nodes).QuickBuild(count, 1);
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithCrossSection(NordevanStructuralCrossSection css)
    {
        this.css = css;
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithCurves(IEnumerable<Curve> curves)
    {
        this.curves = curves;
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithMember2D(NordevanStructuralSurfaceMember surface)
    {
        this.surface = surface;
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithResults(IReadOnlyCollection<NordevanResult1DBase> results)
    {
        this.results = results;
        return this;
    }

    /// <summary>
    /// The caller's meaning of value and value2 depends on position. Example:
    /// WithRibWidth(RibWidth.WithWidth).WithPosition(RibShape.Mixed).WithWidth(2, 3) gives
    /// widthLeftLength 2 and widthRightLength 3, and all other widths 0.
    /// </summary>
    public NordevanStructuralCurveMemberRibBuilder WithWidth(double value, double? value2 = null)
    {
        // Clearing first keeps the defaults and any earlier WithWidth values out of the result, so
        // only the fields chosen below are non-zero.
        ClearAll();
        if (effectiveWidth == RibWidth.WithWidth)
        {
            HandleRibWidth(value, value2);
        }
        else
        {
            HandleRibNoWidth(value, value2);
        }

        return this;
    }

    /// <summary>
    /// Maps onto the plain width fields. OutlineLeft writes the right width and OutlineRight writes
    /// the left one. value2 is read only for Mixed, where a missing value2 gives 0.
    /// </summary>
    private void HandleRibNoWidth(double value, double? value2)
    {
        if (position == RibShape.OutlineTop || position == RibShape.InSurface)
        {
            width = value;
        }
        else if (position == RibShape.OutlineLeft)
        {
            widthRight = value;
        }
        else if (position == RibShape.OutlineRight)
        {
            widthLeft = value;
        }
        else if (position == RibShape.Mixed)
        {
            widthLeft = value;
            widthRight = value2 ?? 0;
        }
        else
        {
            // Any RibShape not handled above ends up here.
            throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Same position mapping as HandleRibNoWidth, but it writes the *Length fields used when
    /// effectiveWidth is WithWidth.
    /// </summary>
    private void HandleRibWidth(double value, double? value2)
    {
        if (position == RibShape.OutlineTop || position == RibShape.InSurface)
        {
            widthLength = value;
        }
        else if (position == RibShape.OutlineLeft)
        {
            widthRightLength = value;
        }
        else if (position == RibShape.OutlineRight)
        {
            widthLeftLength = value;
        }
        else if (position == RibShape.Mixed)
        {
            widthLeftLength = value;
            widthRightLength = value2 ?? 0;
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Zeroes all six width fields, the plain ones and the Length ones, whichever group WithWidth
    /// then writes.
    /// </summary>
    private void ClearAll()
    {
        width = 0;
        widthRight = 0;
        widthLeft = 0;

        widthLength = 0;
        widthRightLength = 0;
        widthLeftLength = 0;
    }

    public NordevanStructuralCurveMemberRibBuilder WithInternalNodes(IReadOnlyList<NordevanStructuralPointConnection> value)
    {
        internalNodes = value;
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithParentId(Guid parentId)
    {
        // Until this is called, parentId stays null and the rib is built with no parent.
        this.parentId = parentId;
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithPosition(RibShape value)
    {
        position = value;
        return this;
    }

    public NordevanStructuralCurveMemberRibBuilder WithRibWidth(RibWidth value)
    {
        effectiveWidth = value;
        return this;
    }
}
