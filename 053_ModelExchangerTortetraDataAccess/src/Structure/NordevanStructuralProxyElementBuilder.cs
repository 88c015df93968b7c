/*
 * Builds structural proxy elements by joining a material, a solid geometry, a layer name and an
 * optional color. Each part can be replaced through its With* method before Build.
 */
using System.Drawing;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Solid3D;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;

public sealed class NordevanStructuralProxyElementBuilder : BuilderBase<NordevanStructuralProxyElement, NordevanStructuralProxyElementBuilder>
{
    /// <summary>
    /// Both defaults are made once for each builder and shared by every element it builds until
    /// they are replaced.
    /// </summary>
    NordevanStructuralMaterial material = NordevanMaterialBuilder.Create();
    NordevanSolid3D nordevanSolid = NordevanSolid3DBuilder.Create();

    string layer = "StructuralProxyElement";
    /// <summary>
    /// Color.ToArgb returns a signed int with alpha in the top byte, and the cast reinterprets it
    /// as uint.
    /// </summary>
    uint? color = (uint)Color.MediumPurple.ToArgb();

    protected override string NamePrefix => "Solid3D";

    protected override NordevanStructuralProxyElement CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Material = material,
        Geometry = nordevanSolid,
        Layer = layer,
        Color = color
    };

    public NordevanStructuralProxyElementBuilder WithMaterial(NordevanStructuralMaterial material)
    {
        this.material = material;
        return this;
    }

    public NordevanStructuralProxyElementBuilder WithGeometry(NordevanSolid3D geometry)
    {
        nordevanSolid = geometry;
        return this;
    }

    public NordevanStructuralProxyElementBuilder WithLayer(string layer)
    {
        this.layer = layer;
        return this;
    }

    /// <summary>
    /// Passing null is allowed and gives elements with no color.
    /// </summary>
    public NordevanStructuralProxyElementBuilder WithColor(uint? color)
    {
        this.color = color;
        return this;
    }
}
