/*
 * Compares the geometric imperfection values of the two directions. It renders eta_y against eta_z
 * with ≥ or <, whichever holds, as one inline inequality tagged with reference 7.3.5. There is no
 * biaxial-check guard, so it always adds an equation.
 */
using IxveTix;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <!-- START_XML_TAG -->
    /// <!-- <EquationGroupReference>Gi</EquationGroupReference> -->
    /// <!-- <EquationCodeReferenceYZ>DG_EN: 7.3.5</EquationCodeReferenceYZ> -->
    /// <!-- <EquationCodeReferenceY>DG_EN: 7.3.5</EquationCodeReferenceY> -->
    public class GeomImperfectionEtaCheckEquationEc23 : HtmlEquation
    /// <!-- END_XML_TAG -->
    {
        public GeomImperfectionEtaCheckEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {      
            // The as casts give null when a direction result is not the EC23 type. Both results
            // must therefore be EC23 results, or the comparison below throws a
            // NullReferenceException.
            SecondOrderEffectResultDirectionEC23VM resY = secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM;
            SecondOrderEffectResultDirectionEC23VM resZ = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM;
                      
            // Numeric.IsMoreOrEqual decides the operator, so equal values show ≥. Example: 0.004
            // and 0.003 render as eta_y ≥ eta_z, while 0.002 and 0.003 render with <.
            IDocumentOperator operation = Numeric.IsMoreOrEqual(resY.GeomImperfectionEta, resZ.GeomImperfectionEta) ? (IDocumentOperator)new DocumentLaTeXGreaterThanOrEqualTo() : new DocumentLaTeXLess();

            DocumentInequationInLine eta = new DocumentInequationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.eta_y), resY.GeomImperfectionEta), operation, 
                                                                         new DocumentDoubleValue(Variables.Variable(EnumVariable.eta_z), resZ.GeomImperfectionEta),
                                                                         UnitSystem.METRIC);
            AddEquation(eta);
            AddReference("DG_EN: 7.3.5");
        }
    }
}
