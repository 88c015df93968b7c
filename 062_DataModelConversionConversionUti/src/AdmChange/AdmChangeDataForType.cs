/*
 * Collects candidate objects of a single runtime type so that callers can later find each one and
 * take it out of the set. Materials, cross sections and subsoils are keyed by Name. Every other
 * type is keyed by Id. The first object added fixes the type for the rest of the instance's life.
 * A caller adds candidates, sets ContainerGiud and checks AreDataValid, then pulls matches one by
 * one with GetElementForNordevanObjectAndRemoveItFromCandidates. GetAll then returns whatever was
 * never matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataModelConversion.ConversionUtils.Utils;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace DataModelConversion.ConversionUtils.AdmChange
{
    public class AdmChangeDataForType
    {
        /// <summary>
        /// Set from the first accepted object and never reset; it decides which of the two
        /// dictionaries every later call uses.
        /// </summary>
        public Type NordevanElemeType { get; private set; }
        private Dictionary<Guid, INordevanObject> Elements { get;} = new Dictionary<Guid, INordevanObject>();
        private Dictionary<string, INordevanObject> ElementsName { get; } = new Dictionary<string, INordevanObject>();
        public Guid ContainerGiud { get; set; } = Guid.Empty;

        /// <summary>
        /// While no object has been added the type is null, so this returns false and the Id
        /// dictionary is the one consulted.
        /// </summary>
        private bool IsNameStrategy()
        {
            if (NordevanElemeType == typeof(NordevanStructuralMaterial) ||
                NordevanElemeType == typeof(NordevanStructuralCrossSection) ||
                NordevanElemeType == typeof(NordevanSubsoil))
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// The type test is an exact GetType comparison, so a subclass of the first object's type
        /// is rejected. An object whose key is already present replaces the earlier one and still
        /// returns true.
        /// </summary>
        public bool Add(INordevanObject nordevanElem)
        {
            if (nordevanElem == null)
            {
                return false;
            }
            if (NordevanElemeType == null)
            {
                NordevanElemeType = nordevanElem.GetType();
            }

            if (NordevanElemeType != nordevanElem.GetType())
            {
                return false;
            }

            // A name-strategy object whose Name is null is stored by Id instead.
            if (IsNameStrategy() && nordevanElem.Name != null)
            {
                ElementsName[nordevanElem.Name] = nordevanElem;
            }
            else
            {
                Elements[nordevanElem.Id] = nordevanElem;
            }
            return true;
        }
        /// <summary>
        /// Checks only the dictionary selected by the current strategy.
        /// </summary>
        public bool IsEmpty()
        {
            if (IsNameStrategy())
            {
                return !(ElementsName?.Any() ?? false);
            }
            return !(Elements?.Any() ?? false);
        }

        /// <summary>
        /// Valid only when candidates exist and the container guid passes
        /// NordevanPropertyUtils.IsGuidValid.
        /// </summary>
        public bool AreDataValid()
        {
            if (IsNameStrategy())
            {
                if (!(ElementsName != null && ElementsName.Any()) || !NordevanPropertyUtils.IsGuidValid(ContainerGiud))
                {
                    return false;
                }
            }
            else
            {
                if (!(Elements != null && Elements.Any()) || !NordevanPropertyUtils.IsGuidValid(ContainerGiud))
                {
                    return false;
                }
            }

            return true;
        }

         /// <summary>
         /// A match is removed as it is returned, so a second call with the same key gives null.
         /// For name-strategy types the name must not be null, since Dictionary.ContainsKey throws
         /// on a null key; tortetraAdmId is ignored in that case.
         /// </summary>
         public INordevanObject GetElementForNordevanObjectAndRemoveItFromCandidates(Guid tortetraAdmId, string name)
        {
            if (IsNameStrategy())
            {
                return GetElementForNameAndRemoveItFromCandidates(name);
            }
            return GetElementForAdmIdAndRemoveItFromCandidates(tortetraAdmId);
        }
        private INordevanObject GetElementForAdmIdAndRemoveItFromCandidates(Guid tortetraAdmId)
        {
            if (!Elements.ContainsKey(tortetraAdmId))
            {
                return null;
            }
            var returnedValue = Elements[tortetraAdmId];
            Elements.Remove(tortetraAdmId);
            return returnedValue;
        }
        private INordevanObject GetElementForNameAndRemoveItFromCandidates(string name)
        {
            if (!ElementsName.ContainsKey(name))
            {
                return null;
            }
            var returnedValue = ElementsName[name];
            ElementsName.Remove(name);
            return returnedValue;
        }

        /// <summary>
        /// Returns the dictionary's live Values view rather than a copy, so candidates removed
        /// afterwards no longer appear in it.
        /// </summary>
        public IEnumerable<INordevanObject> GetAll()
        {
            if (IsNameStrategy())
            {
                return ElementsName.Values;
            }
            return Elements.Values;
        }
    }
}
