/*
 * Trims a model to the selected 2D geometry. First every non-2D object type is removed, then every
 * surface member whose name is not in the selection. Both steps share the same model and change it
 * in place.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Models.ZenneliaMasonry;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry;

public sealed class NonSelectedMembersRemover : INonSelectedMembersRemover
{
    private readonly INon2DMemberRemover non2DMemberRemover;
    private readonly INotSelectedMemberRemover notSelectedMemberRemover;

    public NonSelectedMembersRemover(INon2DMemberRemover non2DMemberRemover, INotSelectedMemberRemover notSelectedMemberRemover)
    {
        this.non2DMemberRemover = non2DMemberRemover;
        this.notSelectedMemberRemover = notSelectedMemberRemover;
    }

    public void Remove(AnalysisModel model, IReadOnlyList<Member2DGeometry> newGeometrySelection)
    {
        non2DMemberRemover.Remove(model);
        notSelectedMemberRemover.Remove(model, newGeometrySelection);
    }
}
