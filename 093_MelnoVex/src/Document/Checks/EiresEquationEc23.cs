/*
 * Writes the Eires equation from both direction results when constructed. GetEiFormula builds each
 * direction's ei formula, and CreateEiResFormula combines the two with cosine and sine terms of
 * one angle, then adds the reference. The constructor chooses the label, value and angle, and may
 * stop early with a plain zero value or with no output. It also orders the two formulas by the
 * coordinate system.
 */
using System;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class EiresEquationEc23 : EiresEquation
{
  public EiresEquationEc23(
    SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    // Both directions must be SecondOrderEffectResultDirectionEC23VM instances; otherwise the
    // as-casts yield null and GetEiFormula throws a NullReferenceException.
    SecondOrderEffectResultDirectionEC23VM dirY = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
    SecondOrderEffectResultDirectionEC23VM dirZ = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
    // Both formulas are built before any early return. Y is labelled with EthetaIamplifier and
    // EL0H, and Z with E02thetaI and EL0Z.
    IDocumentValue eiFormulaY = this.GetEiFormula(dirY, secondOrderEffectResultVM.IsIsolatedMember, EnumVariable.EthetaIamplifier, EnumVariable.EL0H);
    IDocumentValue eiFormulaZ = this.GetEiFormula(dirZ, secondOrderEffectResultVM.IsIsolatedMember, EnumVariable.E02thetaI, EnumVariable.EL0Z);
    EnumVariable eiResEnum = EnumVariable.EeiRes;
    double eiRes = secondOrderEffectResultVM.Eires;
    EnumVariable angleEnum = EnumVariable.EphiSinCosAlphaMRes;
    double angle = secondOrderEffectResultVM.SecondOrder_AlphaMRes;
    // In the main-axis case with BiggerSlenderness, the label, value and angle switch to the
    // chosen direction's own Ei. Without BiggerSlenderness the resultant defaults stay.
    if (secondOrderEffectResultVM.CalculationInMainAxis)
    {
      if (secondOrderEffectResultVM.Imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.BiggerSlenderness)
      {
        eiResEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.Eei1 : EnumVariable.Eei2;
        angleEnum = EnumVariable.EphiSinCosAlpha1Res;
        // Z uses the main axis angle as it is, and Y adds π/2; for example, 0.3 rad becomes about
        // 1.871 rad for Y.
        angle = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z ? secondOrderEffectResultVM.MainAxisAngle : secondOrderEffectResultVM.MainAxisAngle + Math.PI / 2.0;
        eiRes = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? dirY.Ei : dirZ.Ei;
        // A value within 1E-06 of zero is shown on its own with the reference, and the combined
        // formula is skipped.
        if (Numeric.IsZero(eiRes, 1E-06))
        {
          this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(eiResEnum), eiRes), UnitSystem.NONE));
          this.AddEiReference();
          return;
        }
      }
    }
    else if (secondOrderEffectResultVM.Imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.BiggerSlenderness)
      return;
    // The coordinate system decides which formula takes the cosine position: Z for eRightZright, Y
    // for eRightZUp. Any other system throws NotImplementedException.
    switch (secondOrderEffectResultVM.CoordinateSystem)
    {
      case ECoordinateSystem.eRightZright:
        this.CreateEiResFormula(eiFormulaZ, eiFormulaY, eiRes, eiResEnum, angle, angleEnum);
        break;
      case ECoordinateSystem.eRightZUp:
        this.CreateEiResFormula(eiFormulaY, eiFormulaZ, eiRes, eiResEnum, angle, angleEnum);
        break;
      default:
        throw new NotImplementedException();
    }
  }

  /// <summary>
  /// For a braced direction of an isolated member, the formula is L0CssAxis / 400. Every other case
  /// uses thetaI × (L0CssAxis / 2), with thetaI taken from the direction result.
  /// </summary>
  private IDocumentValue GetEiFormula(
    SecondOrderEffectResultDirectionEC23VM dirResultVM,
    bool isIsolatedMember,
    EnumVariable thetaIVar,
    EnumVariable l0Var)
  {
    return isIsolatedMember && dirResultVM.IsBraced ? (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(l0Var), dirResultVM.L0CssAxis), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 400.0)) : (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(thetaIVar), dirResultVM.Thetai), (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(l0Var), dirResultVM.L0CssAxis), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 2.0)));
  }

  /// <summary>
  /// Shows eiRes = (eiY × cos term + eiZ × sin term of the angle) × a constant shown as "1000",
  /// then the reference. The eiY argument can hold the Z formula, depending on the coordinate
  /// switch.
  /// </summary>
  private void CreateEiResFormula(
    IDocumentValue eiY,
    IDocumentValue eiZ,
    double eiRes,
    EnumVariable eiResEnum,
    double angle,
    EnumVariable angleEnum)
  {
    DocumentEquationInLine documentEquation = new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(eiResEnum), eiRes), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentLaTeXparen((IDocumentValue) new DocumentLaTeXPlus((IDocumentValue) new DocumentLaTeXTimes(eiY, (IDocumentValue) new DocumentLaTeXCos((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(angleEnum), angle), 2)), (IDocumentValue) new DocumentLaTeXTimes(eiZ, (IDocumentValue) new DocumentLaTeXSin((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(angleEnum), angle), 2)))), (IDocumentValue) new DocumentKConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), "1000")), UnitSystem.NONE);
    this.AddEquation((DocumentEquation) documentEquation);
    this.AddEiReference();
  }

  protected override void AddEiReference() => this.AddReference("", "7.2.1.2 (5)");
}
