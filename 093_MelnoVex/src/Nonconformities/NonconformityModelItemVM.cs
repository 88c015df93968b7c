/*
 * Holds the name and kind of one model item named in a nonconformity, and builds its display text
 * from the kind. Most kinds show the bare name untranslated. Shear and torsion models and
 * cross-section parts put a translated label key and a dash in front of the name.
 */
using System;
using System.Collections.Generic;

namespace MelnoVex.Nonconformities
{
    public class NonconformityModelItemVM
    {
        public NonconformityModelItemVM(string itemName, ENonconformityModelItemType modelItemType)
        {
            ItemType = modelItemType;
            Name = itemName;
        }
        #region Properties
        public ENonconformityModelItemType ItemType { get; private set; }
        public string Name { get; private set; }
        public VALTETIAString FullName
        {
            get
            {
                // Example: a TorsionModel named T1 yields three parts in this order, all handed to
                // VALTETIAStringItConsistsOf: the GUI_ResistingPart key marked for translation,
                // then the dash, then T1.
                switch (this.ItemType)
                {
                    case ENonconformityModelItemType.Combination:
                    case ENonconformityModelItemType.ReinforcementSet:
                    case ENonconformityModelItemType.Concrete:
                    case ENonconformityModelItemType.Reinforcement:
                        return new VALTETIAStringDoesNotTranslate(this.Name);
                    case ENonconformityModelItemType.Tendon:
                    case ENonconformityModelItemType.TendonDuct:
                    case ENonconformityModelItemType.ReinforcementBar:
                        return new VALTETIAStringDoesNotTranslate(this.Name);
                    case ENonconformityModelItemType.ShearModel:
                    case ENonconformityModelItemType.TorsionModel:
                        return new VALTETIAStringItConsistsOf(new List<VALTETIAString> { new VALTETIAStringTranslate("GUI_ResistingPart"), new VALTETIAStringDoesNotTranslate("-"), new VALTETIAStringDoesNotTranslate(this.Name) });
                    case ENonconformityModelItemType.CrossSectionPart:
                        return new VALTETIAStringItConsistsOf(new List<VALTETIAString> { new VALTETIAStringTranslate("GUI_Unit"), new VALTETIAStringDoesNotTranslate("-"), new VALTETIAStringDoesNotTranslate(this.Name) });
                    case ENonconformityModelItemType.Joint:
                        return new VALTETIAStringDoesNotTranslate(this.Name);
                    // Any kind not listed throws here, including enum values added later, and
                    // NonconformityItemVM.AllItems lets that exception through.
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        #endregion
    }
}
