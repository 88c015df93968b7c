/*
 * Reduces a model to its surface members by cascade-deleting every curve member, proxy element,
 * edge connection, surface opening, surface region and free surface action. Each type is handled
 * by a separate call to the shared type remover, in the order shown.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class Non2DMemberRemover : INon2DMemberRemover
{
    private readonly IMemberTypeRemover memberTypeRemover;

    public Non2DMemberRemover(IMemberTypeRemover memberTypeRemover)
    {
        this.memberTypeRemover = memberTypeRemover;
    }

    public void Remove(AnalysisModel model)
    {
        memberTypeRemover.RemoveAllOfType<StructuralCurveMember>(model);
        memberTypeRemover.RemoveAllOfType<StructuralProxyElement>(model);
        memberTypeRemover.RemoveAllOfType<StructuralEdgeConnection>(model);  
        memberTypeRemover.RemoveAllOfType<StructuralSurfaceMemberOpening>(model);
        memberTypeRemover.RemoveAllOfType<StructuralSurfaceMemberRegion>(model);
        memberTypeRemover.RemoveAllOfType<StructuralSurfaceActionFree>(model);
    }
}
