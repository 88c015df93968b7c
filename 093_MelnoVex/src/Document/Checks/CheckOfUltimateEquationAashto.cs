/*
 * Builds the inline equation that shows how the flexural check value of a capacity result is
 * obtained from the design forces and two limit points on the capacity boundary. The constructor
 * here and the EC2 equation class both call PresentationCapacityEquation. That method wraps the
 * limit points in InternalForcesVM, finds which force components are equal at both points, and
 * picks N, Mz, My or a resultant as the compared quantity. When all three components keep their
 * sign from point 1 to point 2, the equation is an interpolation ratio between the two points;
 * otherwise it is a plain design-to-limit ratio against point 1. The chosen fraction passes
 * through AppendPercentageFactor and is set against CheckValueFlexure.
 */
using System;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class CheckOfUltimateEquationAashto : HtmlEquation
{

    /// <summary>
    /// Constructor
    /// </summary>
    public CheckOfUltimateEquationAashto(CapacityResultVm capacity, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
    {
        // PresentationCapacityEquation is static and is also called by CheckOfUltimateEquationEc2;
        // this constructor only adds its result to the base equation.
        var checkOfUltimateEquationInLine = PresentationCapacityEquation(capacity, variables);
        AddEquation(checkOfUltimateEquationInLine);
    }

    /// <summary>
    /// Presentation of capacity where one of the loads are static and the rest varying.
    /// </summary>
    internal static DocumentEquationInLine PresentationCapacityEquation(CapacityResultVm capacity, Variables variables)
    {
        DocumentEquationInLine checkOfUltimateEquationInLine;

        var point1 = new InternalForcesVM(capacity.LimitPoint1);
        var point2 = new InternalForcesVM(capacity.LimitPoint2);

        // True when both N values have the same sign, or when point 1 is zero while point 2 is
        // not. Both values zero count as the same sign. For example, point1.N = 0 and point2.N =
        // -5 give true, but point1.N = -5 and point2.N = 0 give false. The My and Mz flags below
        // follow the same rule.
        var isNSameSign = Math.Sign(point1.N) == Math.Sign(point2.N) || (Precision.IsZero(point1.N) && !Precision.IsZero(point2.N));
        var isMySameSign = Math.Sign(point1.My) == Math.Sign(point2.My) || (Precision.IsZero(point1.My) && !Precision.IsZero(point2.My));
        var isMzSameSign = Math.Sign(point1.Mz) == Math.Sign(point2.Mz) || (Precision.IsZero(point1.Mz) && !Precision.IsZero(point2.Mz));

        // Branch order matters: when both moments are equal at the two limit points, N is compared
        // whatever the design moments are, and the My and Mz branches below are not reached.
        if (point1.My.IsEquals(point2.My) && point1.Mz.IsEquals(point2.Mz))
        {
            // Interpolation ratio |N_Ed − N_2| / |N_1 − N_2|. For example, N_Ed = −300, N_1 = −500
            // and N_2 = −100 give 200 / 400 = 0.5, the position of the design point between the
            // two limits.
            if (isNSameSign && isMySameSign && isMzSameSign)
            {
                // vary N, My and Mz are constant. Use N only in limit value calculation
                IDocumentValue eqTop = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_N_Ed), capacity.Ed.N), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_N_Limit2), point2.N)));
                IDocumentValue eqBottom = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_N_Limit1), point1.N), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_N_Limit2), point2.N)));
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(eqTop, eqBottom)));
            }
            else
            {
                // vary N only.
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_N_Ed), capacity.Ed.N), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_N_Limit), point1.N))));
            }
        }
        else if (!Precision.IsZero(capacity.Ed.My) && point1.My.IsEquals(point2.My))
        {
            // Reached only when the moments are not both equal at the limit points, the design My
            // is nonzero and My is equal at both points. Mz then carries the comparison, in the
            // same form as the N case but with the moment labels.
            if (isNSameSign && isMySameSign && isMzSameSign)
            {
                // vary Mz only, My and N are constant. Use Mz only in limit value calculation
                var eqTop = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Ed), capacity.Ed.Mz), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit2), point2.Mz)));
                var eqBottom = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit1), point1.Mz), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit2), point2.Mz)));
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(eqTop, eqBottom)));
            }
            else
            {
                // vary Mz only.
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Ed), capacity.Ed.Mz), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit), point1.Mz))));
            }
        }
        else if (!Precision.IsZero(capacity.Ed.Mz) && point1.Mz.IsEquals(point2.Mz))
        {
            // Mirrors the previous case: reached when the design Mz is nonzero and Mz is equal at
            // both points, and My is compared. If the design My is zero, the Mz branch above is
            // skipped even when My is equal at both points, so control can land here or in the
            // resultant case.
            if (isNSameSign && isMySameSign && isMzSameSign)
            {
                // vary My only, Mz and N are constant. Use My only in limit value calculation
                var eqTop = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Ed), capacity.Ed.My), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit2), point2.My)));
                var eqBottom = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit1), point1.My), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit2), point2.My)));
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(eqTop, eqBottom)));
            }
            else
            {
                // vary My only.
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Ed), capacity.Ed.My), new DocumentDoubleValue(variables.Variable(EnumVariable.FF_M_Limit), point1.My))));
            }
        }
        else
        {
            // When N is the same at both limit points, the moment labels and ResM are used;
            // otherwise the design-value labels and ResF are used. The four label choices and the
            // resultant selector all depend on this same test and must stay consistent with each
            // other.
            EnumVariable desAbb = point1.N.IsEquals(point2.N) ? EnumVariable.FF_M_Ed : EnumVariable.CheckOfUlt_DesignValueSuitableForCheck_Ed;
            EnumVariable limAbb = point1.N.IsEquals(point2.N) ? EnumVariable.FF_M_Limit : EnumVariable.CheckOfUlt_DesignValueLimit_Ed;
            EnumVariable limAbb1 = point1.N.IsEquals(point2.N) ? EnumVariable.FF_M_Limit1 : EnumVariable.CheckOfUlt_DesignValueLimitPoint1_Ed;
            EnumVariable limAbb2 = point1.N.IsEquals(point2.N) ? EnumVariable.FF_M_Limit2 : EnumVariable.CheckOfUlt_DesignValueLimitPoint2_Ed;
            // The selector is applied to the design forces and to both limit points, each time
            // with the capacity's IsRestraintSetting, so every term of the fraction uses the same
            // kind of resultant.
            Func<InternalForcesVM, double> resFAbb = point1.N.IsEquals(point2.N) ? f => f.ResM(capacity.IsRestraintSetting) : f => f.ResF(capacity.IsRestraintSetting);

            if (isNSameSign && isMySameSign && isMzSameSign)
            {
                // vary several components. Use the resultant in limit value calculation.
                IDocumentValue eqTop = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(desAbb), resFAbb(capacity.Ed)), new DocumentDoubleValue(variables.Variable(limAbb2), resFAbb(point2))));
                IDocumentValue eqBottom = new DocumentLaTeXAbs(new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(limAbb1), resFAbb(point1)), new DocumentDoubleValue(variables.Variable(limAbb2), resFAbb(point2))));
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(eqTop, eqBottom)));
            }
            else
            {
                // vary several components. Use the resultant in limit value calculation - but no difference fraction.
                checkOfUltimateEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(variables.Variable(EnumVariable.CheckValue_Flexure), capacity.CheckValueFlexure), AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(variables.Variable(desAbb), resFAbb(capacity.Ed)), new DocumentDoubleValue(variables.Variable(limAbb), resFAbb(point1)))));
            }
        }

        return checkOfUltimateEquationInLine;
    }

}
