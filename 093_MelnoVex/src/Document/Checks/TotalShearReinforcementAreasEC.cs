/*
 * Makes the total shear reinforcement table label its maximum-area column with the AswSW variable.
 * The other columns are unchanged from the shared base layout.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class TotalShearReinforcementAreasEC : TotalShearReinforcementAreas
    {
        public TotalShearReinforcementAreasEC(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                             IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title) :
            base(documentSettings, variables, reinforcedCrossSectionVM, shearDesignReinforcement, title, EnumVariable.AswSW)
        { }
    }
}
