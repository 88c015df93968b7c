/*
 * Builds rigid cross-link models with Id and Name taken from BuilderBase, linking a master and a
 * slave curve member that default to freshly built members.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Connections;

/// <summary>
/// Builds a rigid cross-link between two beams.
/// </summary>
public class NordevanRelConnectsRigidCrossBuilder : BuilderBase<NordevanRelConnectsRigidCross, NordevanRelConnectsRigidCrossBuilder>
{
    /// <summary>
    /// Both defaults are built once per builder instance, so every model built by one builder
    /// shares these two member objects until WithMembers replaces them.
    /// </summary>
    private NordevanStructuralCurveMember master = new NordevanStructuralCurveMemberBuilder().Build();
    private NordevanStructuralCurveMember slave = new NordevanStructuralCurveMemberBuilder().Build();

    protected override string NamePrefix => "CL";

    /// <summary>
    /// The current master and slave are passed through as they are, so a null given to WithMembers
    /// reaches the model as null.
    /// </summary>
    protected override NordevanRelConnectsRigidCross CreateModel() => new()
    {
        Id = Id,
        Name = Name,
        Member1DMaster = master,
        Member1DSlave = slave
    };

    /// <summary>
    /// Replaces both members together and returns this builder so calls chain; one member cannot be
    /// changed alone.
    /// </summary>
    public NordevanRelConnectsRigidCrossBuilder WithMembers(NordevanStructuralCurveMember masterMember, NordevanStructuralCurveMember slaveMember)
    {
        master = masterMember;
        slave = slaveMember;
        return this;
    }
}
