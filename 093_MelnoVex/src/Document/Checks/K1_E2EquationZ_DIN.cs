/*
 * Renders the K1 equation for the Z direction. It reads the main-axis flag and DirZ from a
 * Eurocode result and delegates to K1_E2Equation_DIN.CreateEquation.
 */
using MelnoVex.Results;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Document.Checks;
using MelnoVex.Document;
using MelnoVex;

namespace MelnoVex.Document.Checks
{ 
    public class K1_E2EquationZ_DIN : K1_E2Equation_DIN
    {
        public K1_E2EquationZ_DIN(SecondOrderEffectResultECVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            bool mainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            // If DirZ is not this type, the cast gives null, and CreateEquation then adds nothing,
            // not even a reference.
            SecondOrderEffectResultDirectionECVM directionECData = secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM;
            CreateEquation(directionECData, SecondOrderEffectDirection.Z, mainAxis);
        }
    }
}
