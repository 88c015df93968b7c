/*
 * Specialises the BetaD equation for the Z direction by passing DirZ and the Z-direction
 * displacement, maximum deflection and camber variables to BetaDEquationAASHTO, which does all of
 * the rendering.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class BetaDEquationAASHTO_Z : BetaDEquationAASHTO
    {
        public BetaDEquationAASHTO_Z(
            SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings,
            Variables variables) :
        base(
            secondOrderEffectResultAASHTOVM,
            secondOrderEffectResultAASHTOVM.DirZ,
            EnumVariable.DisplacementLoadAnalysis_dZ,
            EnumVariable.MaxDeflectionLOLP_dZ,
            EnumVariable.CamberAtCenter_dSDZ,
            documentSettings,
            variables)
        {
        }
    }
}
