/*
 * Shows the total column height as EL0Member when constructed, then the base L0 values, then the
 * bearing members number of Y and of Z.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class ImperfectionsVariablesEquationEc23 : ImperfectionsVariablesEquation
{
  public ImperfectionsVariablesEquationEc23(
    SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EL0Member), secondOrderEffectResultECVM.TotalColumnHeight), UnitSystem.NONE));
    this.AddEquations((SecondOrderEffectResultVM) secondOrderEffectResultECVM);
    // These counts are converted to double for display and are added even in the main-axis case,
    // where the base adds nothing. Both directions must be SecondOrderEffectResultDirectionEC23VM,
    // or the as-cast yields null and this line throws a NullReferenceException.
    this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Enbry), (double) (secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM).BearingMembersNumber, 0), UnitSystem.NONE));
    this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Enbrz), (double) (secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionEC23VM).BearingMembersNumber, 0), UnitSystem.NONE));
  }
}
