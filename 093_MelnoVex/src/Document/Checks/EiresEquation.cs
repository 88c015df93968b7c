/*
 * Builds one equation showing Eires from thetaI and half of L0res, then adds a reference.
 * Subclasses supply thetaI and the reference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public abstract class EiresEquation : HtmlEquation
{
  protected abstract void AddEiReference();

  protected EiresEquation(DocumentSettings documentSettings, Variables variables)
    : base(documentSettings, variables)
  {
  }

  protected void CreateEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, double thetaI)
  {
    // BiggerSlenderness imperfections produce no lines at all, not even the reference.
    if (secondOrderEffectResultVM.Imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.BiggerSlenderness)
      return;
    // Shows Eires = thetaI × (L0res / 2) × a constant shown as "1000". The Eires value is taken
    // from the result and is not computed here.
    DocumentEquationInLine documentEquation = new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EeiRes), secondOrderEffectResultVM.Eires), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Echithetainit), thetaI), (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EL0Res), secondOrderEffectResultVM.L0res), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 2.0)), (IDocumentValue) new DocumentKConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), "1000")), UnitSystem.NONE);
    this.AddEquation((DocumentEquation) documentEquation);
    this.AddEiReference();
  }
}
