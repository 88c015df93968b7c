/*
 * Describes one nonconformity: its id, its type, a description and the model items it concerns.
 * The constructor seeds the item list with at most one entry. Callers can add more through the
 * exposed IList, since the private setter only stops the list itself from being replaced.
 * AllItems, Code and PictureName derive their display text from this state on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace MelnoVex.Nonconformities
{
    public class NonconformityItemVM
    {
        public NonconformityItemVM(ENonconformityId id, ENonconformityType type, string description, string itemName, ENonconformityModelItemType modelItemType)
        {
            Id = id;
            Type = type;
            Description = new VALTETIAStringTranslate(description);
            ItemsName = new List<NonconformityModelItemVM>();
            // A null or empty itemName leaves the list empty, so AllItems then returns an empty
            // untranslated string instead of null.
            if (!string.IsNullOrEmpty(itemName))
            {
                ItemsName.Add(new NonconformityModelItemVM(itemName, modelItemType));
            }
        }

        #region Properties
        public ENonconformityId Id { get; private set; }
        public ENonconformityType Type { get; private set; }
        public VALTETIAString Description { get; private set; }
        public IList<NonconformityModelItemVM> ItemsName { get; private set; }
        public VALTETIAString AllItems
        {
            get
            {
                VALTETIAString retVal = null;
                // FullName throws NotImplementedException for item types it has no case for, and
                // that exception passes straight out of this getter.
                foreach (VALTETIAString item in ItemsName.Select(item => item.FullName))
                {
                    if (item != null)
                    {
                        // The separator goes only between names, so two items named C1 and C2 give
                        // C1, C2 with no leading comma.
                        retVal = (retVal == null) ? item : retVal + ", " + item;
                    }
                }
                return (retVal != null) ? retVal : new VALTETIAStringDoesNotTranslate(string.Empty);
            }
        }
        public string Code
        {
            get 
            {
                string strType;
                // Info maps to the letter N, not I. A type outside the three cases gets no letter,
                // so an Id value of 12 gives W12 for a warning but just 12 for an unknown type.
                switch (Type)
                {
                    case ENonconformityType.Error:
                        strType = "E";
                        break;
                    case ENonconformityType.Warning:
                        strType = "W";
                        break;
                    case ENonconformityType.Info:
                        strType = "N";
                        break;
                    default:
                        strType = "";
                        break;
                }
                return string.Format("{0}{1}",strType,(int)Id);
            } 
        }
        public string PictureName
        {
            get 
            {
                // A type outside the three cases gives an empty name rather than an exception.
                switch (Type)
                {
                    case ENonconformityType.Info:
                        return "info";
                    case ENonconformityType.Warning:
                        return "warning";
                    case ENonconformityType.Error:
                        return "error";
                    default:
                    return string.Empty;
                }
            }    
        }
        #endregion
    }
}
