/*
 * Builds the document equations that show the ei value for one direction, Y or Z, of a
 * second-order effect result. CreateEquation picks that direction's result and the variable
 * labels. It then shows ei in one of two ways: through a thetaI times l0/2 formula followed by a
 * reference, or as Eires times the sine (Y) or cosine (Z) of the resultant moment angle.
 * Subclasses decide the main-axis case, the reference and an optional isolated-member form, and
 * they can override the virtual helpers.
 */
using System;
using System.Linq;
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public abstract class EiEquation : HtmlEquation
{
  protected abstract void AddEiReference();

  /// <summary>
  /// Receives Eiinit, the chosen l0 and both labels. If it returns true, it has written its own
  /// equation, and CreateEquation returns before adding the default lines or calling
  /// AddEiReference.
  /// </summary>
  protected abstract bool CreateEquationIzolatedMember(double eiValue, double l0, EnumVariable eiEnum, EnumVariable l0Enum);

  protected abstract bool IsCalculationInMainAxis();

  protected EiEquation(DocumentSettings documentSettings, Variables variables)
    : base(documentSettings, variables)
  {
  }

  protected void CreateEquation(
    SecondOrderEffectResultVM secondOrderEffectResultVM,
    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
    double thetaI)
  {
    SecondOrderEffectResultDirectionVM directionResultVM = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
    SecondOrderEffectResultDirectionVM.ImperfectionDirectionType imperfections = secondOrderEffectResultVM.Imperfections;
    // These defaults apply to Y outside the main-axis case. In the main-axis case, Y takes Eei2
    // with EL0Axis1 and Z takes Eei1 with EL0Axis2.
    EnumVariable eiEnum = EnumVariable.EeiIY;
    EnumVariable l0Enum = EnumVariable.EL0H;
    if (this.IsCalculationInMainAxis())
    {
      eiEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.Eei2 : EnumVariable.Eei1;
      l0Enum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.EL0Axis1 : EnumVariable.EL0Axis2;
    }
    else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
    {
      eiEnum = EnumVariable.EeiIZ;
      l0Enum = EnumVariable.EL0Z;
    }
    // Outside the main-axis case, a non-zero L0CssAxis is used instead of L0. For example,
    // L0CssAxis 0 and L0 3.5 give l0 = 3.5. In the main-axis case L0 is always used.
    double l0 = !this.IsCalculationInMainAxis() && !Numeric.IsZero(directionResultVM.L0CssAxis) ? directionResultVM.L0CssAxis : directionResultVM.L0;
    bool hasNonconformityN500 = secondOrderEffectResultVM.Nonconformities.Any<NonconformityItemVM>((Func<NonconformityItemVM, bool>) (c => c.Id == ENonconformityId.N500));
    // This value is only tested for zero below; the formula lines show Eiinit instead.
    double eiValue = this.GetEiValue(directionResultVM);
    // The formula path is taken for BiggerSlenderness imperfections, an N500 nonconformity, or a
    // zero My or Mz. The sin/cos form, which adds no reference, is used only when none of these
    // holds.
    if (imperfections == SecondOrderEffectResultDirectionVM.ImperfectionDirectionType.BiggerSlenderness | hasNonconformityN500 || Numeric.IsZero(secondOrderEffectResultVM.Forces.My) || Numeric.IsZero(secondOrderEffectResultVM.Forces.Mz))
    {
      // A zero value is stated on its own without a formula, but the reference is still added
      // after it.
      if (Precision.IsZero(eiValue))
      {
        this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(eiEnum), eiValue), UnitSystem.NONE));
      }
      else
      {
        if (this.CreateEquationIzolatedMember(directionResultVM.Eiinit, l0, eiEnum, l0Enum))
          return;
        // Two lines show the same Eiinit value. The first multiplies by a constant shown as
        // "1000"; the second leaves that factor out.
        this.AddEquation((DocumentEquation) new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(eiEnum), directionResultVM.Eiinit), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Echithetainit), thetaI), (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(l0Enum), l0), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 2.0)), (IDocumentValue) new DocumentKConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), "1000")), UnitSystem.NONE));
        this.AddEquation((DocumentEquation) new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(eiEnum), directionResultVM.Eiinit), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Echithetainit), thetaI), (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(l0Enum), l0), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 2.0))), UnitSystem.NONE));
      }
      this.AddEiReference();
    }
    else
    {
      IDocumentValue sin = this.GetSinEiRes(secondOrderEffectResultVM);
      IDocumentValue cos = this.GetCosEiRes(secondOrderEffectResultVM);
      this.AddEquation(directionResultVM.Ei, secondOrderEffectResultVM.Eires, eiEnum, sin, cos, direction);
    }
  }

  protected virtual IDocumentValue GetSinEiRes(SecondOrderEffectResultVM secondOrderEffectResultVM)
  {
    return (IDocumentValue) new DocumentLaTeXSin((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EphiSinCosAlphaMRes), secondOrderEffectResultVM.SecondOrder_AlphaMRes));
  }

  protected virtual IDocumentValue GetCosEiRes(SecondOrderEffectResultVM secondOrderEffectResultVM)
  {
    return (IDocumentValue) new DocumentLaTeXCos((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EphiSinCosAlphaMRes), secondOrderEffectResultVM.SecondOrder_AlphaMRes));
  }

  /// <summary>
  /// Supplies the value that CreateEquation tests for zero; the default is the direction's Ei.
  /// </summary>
  protected virtual double GetEiValue(SecondOrderEffectResultDirectionVM directionVM)
  {
    return directionVM.Ei;
  }

  /// <summary>
  /// Shows ei = Eires × the sin term for Y or × the cos term for Z. Both terms were built by the
  /// caller before this choice, so both helpers run every time.
  /// </summary>
  protected virtual void AddEquation(
    double ei,
    double eiRes,
    EnumVariable eiEnum,
    IDocumentValue sin,
    IDocumentValue cos,
    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
  {
    DocumentEquationInLine documentEquation = new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(eiEnum), ei), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EeiRes), eiRes), direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? sin : cos), UnitSystem.NONE);
    this.AddEquation((DocumentEquation) documentEquation);
  }
}
