/*
 * Holds a selectable group of form codes as a set, built from a list or from one code, with an
 * IsSelected flag a view can toggle.
 */
using System.Collections.Generic;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.ProfileLibrary
{
    public class ProfileLibraryFormCodeSelectionViewModel
    {
        public ProfileLibraryFormCodeSelectionViewModel(IList<long> formCodes)
        {
            // Duplicate codes in the list collapse into one entry, and a null list makes the
            // HashSet constructor throw.
            FormCodes = new HashSet<long>(formCodes);
        }

        public ProfileLibraryFormCodeSelectionViewModel(long formCode)
        {
            FormCodes = new HashSet<long> { formCode }; ;
        }

        public bool IsSelected { get; set; }

        public ISet<long> FormCodes { get; }

    }
}
