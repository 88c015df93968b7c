/*
 * Adds the same flexural check equation as the AASHTO variant, built by
 * CheckOfUltimateEquationAashto.PresentationCapacityEquation from the capacity result.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks;

public class CheckOfUltimateEquationEc2 : HtmlEquation
{

    /// <summary>
    /// Constructor
    /// </summary>
    public CheckOfUltimateEquationEc2(CapacityResultVm capacity, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
    {
        var checkOfUltimateEquationInLine = CheckOfUltimateEquationAashto.PresentationCapacityEquation(capacity, variables);
        AddEquation(checkOfUltimateEquationInLine);
    }

}
