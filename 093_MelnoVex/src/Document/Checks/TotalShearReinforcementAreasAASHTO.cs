/*
 * Makes the total shear reinforcement table label its maximum-area column with the AASHTO maximum
 * shear area variable.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class TotalShearReinforcementAreasAASHTO : TotalShearReinforcementAreas
    {
        public TotalShearReinforcementAreasAASHTO(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                                 IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title) :
            base(documentSettings, variables, reinforcedCrossSectionVM, shearDesignReinforcement, title, EnumVariable.AASHTO_AswShearMax)
        { }
    }
}
