/*
 * Builds line-support models with Id and Name from BuilderBase. The member and the rib are two
 * independent optional fields, each null until its With method sets it, so either one, both or
 * neither can end up on the model.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Connections;

/// <summary>
/// Builds a line support fixed in all directions over the whole length of a beam or a rib.
/// </summary>
public class NordevanStructuralCurveConnectionBuilder : BuilderBase<NordevanStructuralCurveConnection, NordevanStructuralCurveConnectionBuilder>
{
    /// <summary>
    /// Null unless WithMember is called; CreateModel passes it through as it is, as it does
    /// memberRib.
    /// </summary>
    private NordevanStructuralCurveMember member;
    private NordevanStructuralCurveMemberRib memberRib;

    protected override string NamePrefix => "LS";

    /// <summary>
    /// With CoordinateDefinition.Relative, StartPoint 0 and EndPoint 1 span the member from start
    /// to end. All six constraints are Fixed on every build, and no With method changes them.
    /// </summary>
    protected override NordevanStructuralCurveConnection CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Member = member,
        MemberRib = memberRib,
        CoordinateDefinition = CoordinateDefinition.Relative,
        StartPoint = 0,
        EndPoint = 1,
        TranslationXType = ConstraintType.Fixed,
        TranslationYType = ConstraintType.Fixed,
        TranslationZType = ConstraintType.Fixed,
        RotationXType = ConstraintType.Fixed,
        RotationYType = ConstraintType.Fixed,
        RotationZType = ConstraintType.Fixed
    };

    /// <summary>
    /// Both With methods return this builder, so member and rib can be set in one chain.
    /// </summary>
    public NordevanStructuralCurveConnectionBuilder WithMember(NordevanStructuralCurveMember value)
    {
        member = value;
        return this;
    }

    public NordevanStructuralCurveConnectionBuilder WithMemberRib(NordevanStructuralCurveMemberRib value)
    {
        memberRib = value;
        return this;
    }
}
