/*
 * Builds surface connections that link a 2D surface member to a subsoil, with an optional region
 * of that surface.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public class NordevanStructuralSurfaceConnectionBuilder : BuilderBase<NordevanStructuralSurfaceConnection, NordevanStructuralSurfaceConnectionBuilder>
{
    /// <summary>
    /// Subsoil and surface are built once for each builder and shared by its connections. The
    /// region stays null unless WithRegion sets it.
    /// </summary>
    NordevanSubsoil? _subsoil = new NordevanSubsoilBuilder().Build();
    NordevanStructuralSurfaceMember? _surface = new NordevanStructuralSurfaceMemberBuilder().Build();
    private NordevanStructuralSurfaceMemberRegion? _region;

    protected override NordevanStructuralSurfaceConnection CreateModel()
    {
        var res = new NordevanStructuralSurfaceConnection
        {
            Id = Id,
            Name = Name,
            Member2D = _surface,
            Subsoil = _subsoil,
            Member2DRegion = _region
        };

        return res;
    }

    /// <summary>
    /// Replacing the surface does not change the region, so a region set earlier stays in use even
    /// if it came from another surface.
    /// </summary>
    public NordevanStructuralSurfaceConnectionBuilder WithSurface(NordevanStructuralSurfaceMember surface)
    {
        _surface = surface;
        return this;
    }

    public NordevanStructuralSurfaceConnectionBuilder WithSubsoil(NordevanSubsoil subsoil)
    {
        _subsoil = subsoil;
        return this;
    }

    /// <summary>
    /// Takes null, so a region set earlier can be cleared for later builds.
    /// </summary>
    public NordevanStructuralSurfaceConnectionBuilder WithRegion(NordevanStructuralSurfaceMemberRegion? value)
    {
        _region = value;
        return this;
    }

    protected override string NamePrefix { get; } = "SS";
}
