/*
 * Makes the designed shear reinforcement table use the AASHTO variables for its design, user and
 * maximum area columns.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class DesignedShearReinforcementAreasAASHTO : DesignedShearReinforcementAreas
    {
        /// <summary>
        /// Passes the three AASHTO area variables in the order design, user, maximum, matching the
        /// base constructor's parameters.
        /// </summary>
        public DesignedShearReinforcementAreasAASHTO(DocumentSettings documentSettings, Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                                    IEnumerable<ShearDesignReinforcementAreaVM> shearDesignReinforcement, VALTETIAString title) :
            base(documentSettings, variables, reinforcedCrossSectionVM, shearDesignReinforcement, title, EnumVariable.AASHTO_AswShearDesign,
                        EnumVariable.AASHTO_AswShearUser, EnumVariable.AASHTO_AswShearMax)
        { }
    }
}
