/*
 * Shows the member length as EL0Member when constructed, then the base direction lengths. The
 * output follows the call order, so the member length always comes first.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class ImperfectionsVariablesEquationEc2 : ImperfectionsVariablesEquation
{
  public ImperfectionsVariablesEquationEc2(
    SecondOrderEffectResultECVM secondOrderEffectResultECVM,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EL0Member), secondOrderEffectResultECVM.MemberLength), UnitSystem.NONE));
    this.AddEquations((SecondOrderEffectResultVM) secondOrderEffectResultECVM);
  }
}
