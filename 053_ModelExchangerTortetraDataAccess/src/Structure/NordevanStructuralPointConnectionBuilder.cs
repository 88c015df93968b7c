/*
 * Builds point connections with coordinates that default to (1, 2, 3), plus a results collection.
 * CreateModel uses the results given through WithResults, or otherwise one default displacement
 * result.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Results.ZeroD;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public sealed class NordevanStructuralPointConnectionBuilder : BuilderBase<NordevanStructuralPointConnection, NordevanStructuralPointConnectionBuilder>
{
    /// <summary>
    /// Null until WithResults is called, which tells CreateModel to make the default result.
    /// </summary>
    private IReadOnlyCollection<NordevanResult0DBase>? results;

    protected override NordevanStructuralPointConnection CreateModel()
    {
        // Default results are made lazily in CreateModel so the displacement result carries the
        // node's final Name. They are made anew for each build from this builder.
        var nodeResults = results ?? new List<NordevanResult0DBase> {
            NordevanDisplacementInNodes0DBuilder.CreateWithName(Name)
        };

        return new NordevanStructuralPointConnection
        {
            Name = Name,
            X = coordinateX,
            Y = coordinateY,
            Z = coordinateZ,
            Results = nodeResults,
            Id = Id
        };
    }

    /// <summary>
    /// All three coordinates are replaced together, so no axis keeps its default after this call.
    /// </summary>
    public NordevanStructuralPointConnectionBuilder WithXYZ(double coordinateX, double coordinateY, double coordinateZ)
    {
        this.coordinateX = coordinateX;
        this.coordinateY = coordinateY;
        this.coordinateZ = coordinateZ;
        return this;
    }

    /// <summary>
    /// The given collection is handed to every node built afterwards; the default result is no
    /// longer made.
    /// </summary>
    public NordevanStructuralPointConnectionBuilder WithResults(IReadOnlyCollection<NordevanResult0DBase> results)
    {
        this.results = results;
        return this;
    }

    protected override string NamePrefix { get; } = "N";

    /// <summary>
    /// Set at construction, so any Build before WithXYZ places the node at (1, 2, 3).
    /// </summary>
    double coordinateX = 1;
    double coordinateY = 2;
    double coordinateZ = 3;
}
