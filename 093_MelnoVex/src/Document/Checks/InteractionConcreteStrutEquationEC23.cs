/*
 * Builds the EC23 interaction formulas and two AASHTO result tables. The equation classes turn an
 * InteractionResultEC23VM into inline formulas whose right sides are expression trees of named
 * values. Each formula's left side shows the view model's stored result, so the tree is
 * presentation only. Utilizations chain: U_ct and U_sr each get their own equation and reappear
 * inside the maximum of the NMVT total, and Sigma_sw_v and Sigma_sw_t feed the reinforcement
 * ratio. Equations appear in the order AddEquation is called, and the tables fill rows from AASHTO
 * overview lists.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class InteractionConcreteStrutEquationEC23 : HtmlEquation
    {
        public InteractionConcreteStrutEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
            UnitSystem unitSystem = UnitSystem.METRIC;

            // This is a linear interaction of two shear stress ratios, [ |TausEd|/TausRdmax +
            // |TautEd|/TautRdmax ]; for example, 1.2/4.0 + 0.9/3.0 = 0.6. The result is labelled
            // U_ct, the same symbol the NMV and NMVT maxima take as input.
            var unit = AppendPercentageFactor(variables, new DocumentLaTeXbrack(new DocumentLaTeXPlus(
                new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TausEd), interactionResultVM.TausEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.TausRdmax), interactionResultVM.TausRdmax)),
                new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TautEd), interactionResultVM.TautEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdmax), interactionResultVM.TautRdmax)))));

            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U_ct), interactionResultVM.U_ct), unit, unitSystem);
			AddEquation(equation1);

            // The EC23 references here pass an empty first argument and give only a clause.
            AddReference("", "8.3.6 (1)");
        }
    }

    public class InteractionShearByTauRdcEquationEC23: HtmlEquation
    {
        public InteractionShearByTauRdcEquationEC23(InteractionResultEC23VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            UnitSystem unitSystem = UnitSystem.METRIC;

            // This is also labelled U_ct and paired with the same stored vm.U_ct, but the tree
            // holds only |TausEd| over TauRdc; for example, 0.45/0.6 gives 0.75.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U_ct), vm.U_ct),
                AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TausEd), vm.TausEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdc), vm.TauRdc))),
                unitSystem);
            AddEquation(equation1);

            AddReference("", "8.3.3 (1)");
        }
    }


    public class InteractionShearReinforcementEquationEC23 : HtmlEquation
    {
        public InteractionShearReinforcementEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            UnitSystem unitSystem = UnitSystem.METRIC;

            // The shear and torsion stirrup stresses are summed and divided by the yield value:
            // (Sigma_sw_v + Sigma_sw_t)/Fydw. The symbol is Fydw, while its value comes from Fywd.
            // For (200 + 100)/435 the ratio is about 0.69.
            IDocumentValue unit = new DocumentLaTeXfraction(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_sw_v), interactionResultVM.Sigma_sw_v), new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_sw_t), interactionResultVM.Sigma_sw_t)),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fydw), interactionResultVM.Fywd)); ;

            // The factor is applied after the fraction is built, so it wraps the whole quotient
            // rather than a single term.
            unit = AppendPercentageFactor(variables, unit);

            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U_sr), interactionResultVM.U_sr), unit, unitSystem);
            AddEquation(equation1);
        }
    }

    public class InteractionSigmaSwTEquationEC23 : HtmlEquation
    {
        public InteractionSigmaSwTEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The second equation uses the US unit system, while the first one forces
            // UnitSystem.METRIC. This way the same stress is printed once with conversion and once
            // without.
            UnitSystem unitSystem = UnitSystem.IMPERIAL;

            // The shared tree is |TEd| / (2·Ak·Asw_t) · tan(Theta). Both equations below reuse
            // this one object, so their right sides always match. For example, TEd 20, Ak 0.1 and
            // Asw_t 5 give 20, and times tan(30°) ≈ 0.577 this gives about 11.5.
            IDocumentValue unit = new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd), interactionResultVM.TEd)),
                    new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANT), 2, 0),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), interactionResultVM.Ak), new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw_t), interactionResultVM.AswT))), new DocumentLaTeXTan(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), 1));

            // Only the metric line multiplies the shared tree by a constant shown as the text
            // 10.0. Both lines show the same stored Sigma_sw_t on the left.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_sw_t), interactionResultVM.Sigma_sw_t), (new DocumentLaTeXTimes(unit, new DocumentKConstantValue(Variables.Variable(EnumVariable.CONSTANT), "10.0", true))), UnitSystem.METRIC);
            AddEquation(equation1);

            var equation2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_sw_t), interactionResultVM.Sigma_sw_t), unit, unitSystem);
            AddEquation(equation2);

            AddReference("", "8.3.4 (2)");
        }
    }

    public class InteractionSigmaSwVEquationEC23 : HtmlEquation
    {
        public InteractionSigmaSwVEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            UnitSystem unitSystem = UnitSystem.IMPERIAL;

            // This is the shear counterpart, |VEd| / (Z·Asw) · tan(Theta), built once and shared
            // by both equations. For example, VEd 400, Z 0.5 and Asw 10 give 80, and times
            // tan(45°) = 1 the result stays 80.
            IDocumentValue unit = new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), interactionResultVM.VEd)),
                    new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), interactionResultVM.Z), new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), interactionResultVM.Asw))), new DocumentLaTeXTan(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), 1));

            // The metric line scales the tree by the constant text 10000.0, a different factor
            // from the torsion variant. The second line uses IMPERIAL and has no constant.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_sw_v), interactionResultVM.Sigma_sw_v), (new DocumentLaTeXTimes(unit, new DocumentKConstantValue(Variables.Variable(EnumVariable.CONSTANT), "10000.0", true))), UnitSystem.METRIC);
            AddEquation(equation1);

            var equation2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_sw_v), interactionResultVM.Sigma_sw_v), unit, unitSystem);
            AddEquation(equation2);

            AddReference("", "8.2.3 (5)");
        }
    }

    public class InteractionUNMEquationEC23 : HtmlEquation
    {
        public InteractionUNMEquationEC23(InteractionResultEC23VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // States the stored U_NM as a bare value with no formula; it is one of the two inputs
            // of the NMV maximum.
            AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.U_NM), vm.U_NM), UnitSystem.METRIC));

        }
    }

    public class InteractionUtilizationNMVEquationEC23 : HtmlEquation
    {
        public InteractionUtilizationNMVEquationEC23(InteractionResultEC23VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // U is printed as max(U_NM, U_ct), but the value shown is vm.U_NMV. With U_NM 0.7 and
            // U_ct 0.85, the line reads 0.85 only if the stored total matches.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U), vm.U_NMV),
                new DocumentLaTeXMax(new DocumentDoubleValue(Variables.Variable(EnumVariable.U_NM), vm.U_NM), new DocumentDoubleValue(Variables.Variable(EnumVariable.U_ct), vm.U_ct)), UnitSystem.METRIC);
            AddEquation(equation1);
        }
    }

    public class InteractionUtilizationNMVTEquationEC23 : HtmlEquation
    {
        public InteractionUtilizationNMVTEquationEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // This is a three-way maximum over U_ct, U_sr and U_sl; unlike the NMV total, U_NM is
            // not among them. With 0.6, 0.69 and 0.4 the maximum is 0.69, shown against the stored
            // U_NMVT.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U), interactionResultVM.U_NMVT),
                new DocumentLaTeXMax(new DocumentDoubleValue(Variables.Variable(EnumVariable.U_ct), interactionResultVM.U_ct), new DocumentDoubleValue(Variables.Variable(EnumVariable.U_sr), interactionResultVM.U_sr),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.U_sl), interactionResultVM.U_sl)), UnitSystem.METRIC);
            AddEquation(equation1);
        }
    }

    public class TEdEquationInteractionEC23 : HtmlEquation
    {
        public TEdEquationInteractionEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            UnitSystem unitSystem = UnitSystem.METRIC;

            // Prints TEd = M_x + VEd·Delta_d, where the VEd symbol carries VEdResultant rather
            // than VEd. For example, Mx 10, a resultant of 50 and DeltaD 0.1 give 15, but the left
            // side is still the stored TEd.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd), interactionResultVM.TEd), new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.M_x), interactionResultVM.Mx), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), interactionResultVM.VEdResultant), new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta_d), interactionResultVM.DeltaD))), unitSystem);
            AddEquation(equation1);
        }
    }

    public class VEdExpressEquationInteractionEC23 : HtmlEquation
    {
        public VEdExpressEquationInteractionEC23(InteractionResultEC23VM interactionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            UnitSystem unitSystem = UnitSystem.METRIC;

            // Here the VEd symbol carries interactionResultVM.VEd, not the resultant used in the
            // torsion line.
            var equation1 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), interactionResultVM.VEd), unitSystem);
            AddEquation(equation1);
        }
    }

    public class InteractionCheckResultsNotCalculatedAASHTO : HtmlTable
    {

        public InteractionCheckResultsNotCalculatedAASHTO(DocumentSettings documentSettings, Variables variables, InteractionResultAASHTOVM resultVM, VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            // A null or empty list adds no rows, leaving only what the base constructor set up
            // with the title.
            if (resultVM.NotCalculatedResults != null && resultVM.NotCalculatedResults.Count > 0)
            {
                foreach (InteractionResultOverviewAASHTOVM res in resultVM.NotCalculatedResults)
                {
                    // Each row has five cells: the translated label joined to the part Id with a
                    // dash, then Vu, Tu, Vueff and Vcelastic. The order of the list sets the
                    // column order.
                    AddRow(new Row(new Cells(new List<IDocumentValue>() { new DocumentStringValue(new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + res.Id), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vu), res.Vu), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Tu), res.Tu), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vueff), res.Veff), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vcelastic), res.Vc_elastic) })));
                }
            }
        }
    }

    public class InteractionCheckResultsOverviewAASHTO : HtmlTable
    {

        public InteractionCheckResultsOverviewAASHTO(DocumentSettings documentSettings, Variables variables, InteractionResultAASHTOVM resultVM, VALTETIAString title)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            // Uses the same guard as the not-calculated table. Both tables read
            // InteractionResultOverviewAASHTOVM items, but from different lists.
            if (resultVM.OverViewResults != null && resultVM.OverViewResults.Count > 0)
            {
                foreach (InteractionResultOverviewAASHTOVM res in resultVM.OverViewResults)
                {
                    // Each row has nine cells: the label with its Id, then Vu, Tu, Vueff, Vc, Vs,
                    // Vnm, Vresultant and U. These are filled from Vu, Tu, Veff, Vc, Vs, Vn, Vr
                    // and U respectively.
                    AddRow(new Row(new Cells(new List<IDocumentValue>() { new DocumentStringValue(new VALTETIAStringTranslate("GUI_ResistingPart") + "-" + res.Id), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vu), res.Vu), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Tu), res.Tu), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vueff), res.Veff), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vc), res.Vc), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vs), res.Vs), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vnm), res.Vn), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Vresultant), res.Vr), new DocumentDoubleValueHtml(variables.Variable(EnumVariable.U), res.U) })));
                }
            }
        }
    }

}
