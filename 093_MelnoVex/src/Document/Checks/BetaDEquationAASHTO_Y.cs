/*
 * Specialises the BetaD equation for the Y direction by passing DirY and the Y-direction
 * displacement, maximum deflection and camber variables to BetaDEquationAASHTO, which does all of
 * the rendering.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class BetaDEquationAASHTO_Y : BetaDEquationAASHTO
    {
        public BetaDEquationAASHTO_Y(
            SecondOrderEffectResultAASHTOVM secondOrderEffectResultAASHTOVM,
            DocumentSettings documentSettings,
            Variables variables) :
        base(
            secondOrderEffectResultAASHTOVM,
            secondOrderEffectResultAASHTOVM.DirY,
            EnumVariable.DisplacementLoadAnalysis_dY,
            EnumVariable.MaxDeflectionLOLP_dY,
            EnumVariable.CamberAtCenter_dSDY,
            documentSettings,
            variables)
        {
        }
    }
}
