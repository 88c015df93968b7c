/*
 * Static helpers for the conversion: validity checks on guids, ids and model objects, reflection
 * queries that find properties carrying a given attribute, and readers for the Tortetra property
 * guid stored in NordevanPropertyAttribute. Further helpers look up already converted objects by
 * property type. Class guid lookups go through the attribute service obtained from
 * JalvaVexConversionIntegrationService. SetTargetProperty writes found references into a target
 * object's property, choosing between a single value and the whole list from the property's type.
 * GetCandidatesData combines the candidate lookup with the class guid of the first candidate to
 * report whether the candidates can be used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using DraneNia.JalvaVex.Conversion.Integration.Tortetra;

namespace DataModelConversion.ConversionUtils.Utils
{
    public static class NordevanPropertyUtils
    {
        /// <summary>
        /// Asks the INordevanAttributeService from the integration service for the class guid of
        /// the given type; every call fetches the service again.
        /// </summary>
        public static Guid FindNordevanClassGuid(Type type4Job)
        {
            INordevanAttributeService attrService = JalvaVexConversionIntegrationService.Instance().GetConversionService<INordevanAttributeService>();
            return attrService.FindNordevanClassGuid(type4Job);
        }

        public static bool IsGuidValid(Guid candidateGuid)
        {
            // Any guid other than Guid.Empty counts as valid.
            return candidateGuid.CompareTo(Guid.Empty) != 0;
        }

        public static bool IsDsIdValid(int dsId)
        {
            // Zero is a valid id; only negative ids fail.
            return dsId > -1;
        }

        public static bool IsNordevanElemValid(INordevanObject nordevanObjects)
        {
            // A NordevanId of zero or below marks an object as not yet having an id.
            return nordevanObjects != null && nordevanObjects.NordevanId > 0;
        }

        public static bool IsNotNullAndNotEmpty<T>(IEnumerable<T> elemEnumerable)
        {
            return elemEnumerable != null && elemEnumerable.Any();
        }

        /// <summary>
        /// True for a null array or any null element; an empty array gives false.
        /// </summary>
        public static bool IsAnyNull(params object[] test)
        {
            if (test == null)
            {
                return true;
            }
            return test.Any(x => x == null);
        }

        /// <summary>
        /// True when any public property of objectType carries attributeType.
        /// </summary>
        public static bool IsAttribute(Type objectType, Type attributeType)
        {
            if (objectType == null || attributeType == null)
            {
                return false;
            }

            PropertyInfo[] propertyInfos = objectType.GetProperties();
            return propertyInfos?.Any(x => AreCustomAttributes(x, attributeType)) == true;
        }

        public static bool AreCustomAttributes(PropertyInfo targetProperty, Type attributeType)
        {
            if (targetProperty == null || attributeType == null)
            {
                return false;
            }

            object[] propAttributes = targetProperty.GetCustomAttributes(attributeType, false);
            return propAttributes != null && propAttributes.Any();
        }

        /// <summary>
        /// Returns the first public property carrying attributeType, or null if none does; "first"
        /// follows the order GetProperties returns.
        /// </summary>
        public static PropertyInfo GetPropertyInfoForAttribute(Type objectType, Type attributeType)
        {
            if (objectType == null || attributeType == null)
            {
                return null;
            }

            PropertyInfo[] propertyInfos = objectType.GetProperties();
            return propertyInfos.FirstOrDefault(x => AreCustomAttributes(x, attributeType));
        }

        /// <summary>
        /// Requires both the attribute and an exact PropertyType match; a property typed as a
        /// subclass or interface of propType does not match.
        /// </summary>
        public static bool HasPropertyInfoAttributeWithSpecificType(PropertyInfo targetProperty, Type attributeType, Type propType)
        {
            if (targetProperty == null || attributeType == null || propType == null)
            {
                    return false;
            }

            if (!AreCustomAttributes(targetProperty, attributeType))
            {
                return false;
            }

            return targetProperty.PropertyType == propType;
        }

        /// <summary>
        /// Returns the first property that passes HasPropertyInfoAttributeWithSpecificType, or null
        /// when none does or an argument is null.
        /// </summary>
        public static PropertyInfo HasTypeAttributeWithSpecificType(Type testedType, Type attributeType, Type propType)
        {
            if (testedType == null || attributeType == null || propType == null)
            {
                return null;
            }

            PropertyInfo[] propertyInfos = testedType.GetProperties();
            return propertyInfos.FirstOrDefault(x => HasPropertyInfoAttributeWithSpecificType(x, attributeType, propType));
        }


        /// <summary>
        /// Checks only the first property carrying the attribute: the result is true when that
        /// property's current value on the object is not null.
        /// </summary>
        public static bool IsAttributeAndDataAreValid(object objectForTest, Type attributeType)
        {
            if (objectForTest == null || attributeType == null)
            {
                return false;
            }

            PropertyInfo propInfo = GetPropertyInfoForAttribute(objectForTest.GetType(), attributeType);
            if (propInfo == null)
            {
                return false;
            }

            object value = propInfo.GetValue(objectForTest);
            return value != null;
        }

        /// <summary>
        /// Reads the TortetraPropertyId of the property's NordevanPropertyAttribute as a guid; a
        /// null property, no attribute or a blank id all give Guid.Empty, and only the first
        /// attribute found is read.
        /// </summary>
        public static Guid GetNordevanPropertyAttributeGuid(PropertyInfo prop)
        {
            Guid nordevanPropertyAttributeGuid = Guid.Empty;
            if (prop == null)
            {
                return nordevanPropertyAttributeGuid;
            }
            object[] attrs = prop.GetCustomAttributes(typeof(NordevanPropertyAttribute), false);
            if (!attrs.Any())
            {
                return nordevanPropertyAttributeGuid;
            }
            NordevanPropertyAttribute propAttr = (NordevanPropertyAttribute)attrs[0];
            if (string.IsNullOrWhiteSpace(propAttr.TortetraPropertyId))
            {
                return nordevanPropertyAttributeGuid;
            }
            // Guid.Parse throws if TortetraPropertyId is present but not a guid string.
            nordevanPropertyAttributeGuid = Guid.Parse(propAttr.TortetraPropertyId);
            return nordevanPropertyAttributeGuid;
        }

        /// <summary>
        /// Same as GetNordevanPropertyAttributeGuid, except that an attribute with WriteToTortetra
        /// false also gives Guid.Empty, so only properties marked for writing to Tortetra yield a
        /// guid.
        /// </summary>
        public static Guid GetNordevanPropertyAttributeGuidWithWriteToTortetraValidity(PropertyInfo prop)
        {
            Guid nordevanPropertyAttributeGuid = Guid.Empty;
            if (prop == null)
            {
                return nordevanPropertyAttributeGuid;
            }
            object[] attrs = prop.GetCustomAttributes(typeof(NordevanPropertyAttribute), false);
            if (!attrs.Any())
            {
                return nordevanPropertyAttributeGuid;
            }
            NordevanPropertyAttribute propAttr = (NordevanPropertyAttribute)attrs[0];
            if (!propAttr.WriteToTortetra)
            {
                return nordevanPropertyAttributeGuid;
            }
            if (string.IsNullOrWhiteSpace(propAttr.TortetraPropertyId))
            {
                return nordevanPropertyAttributeGuid;
            }
            nordevanPropertyAttributeGuid = Guid.Parse(propAttr.TortetraPropertyId);
            return nordevanPropertyAttributeGuid;
        }

        /// <summary>
        /// Returns false without touching the target for null arguments or an empty reference list.
        /// </summary>
        public static bool SetTargetProperty(IList<INordevanObject> finalReferences, INordevanObject target, PropertyInfo targetProperty)
        {
            if (finalReferences == null || target == null|| targetProperty == null )
            {
                return false;
            }
            if (!finalReferences.Any())
            {
                return false;
            }

            // A single reference is assigned directly here unless the property is a collection,
            // which the code below then sets with the list.
            if (finalReferences.Count == 1 && (targetProperty.PropertyType == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(targetProperty.PropertyType)))
            {
                //Set as single object
                targetProperty.SetValue(target, finalReferences.First());
            }

            // string implements IEnumerable, so it counts as enumerable here.
            bool isEnumerable = typeof(IEnumerable).IsAssignableFrom(targetProperty.PropertyType);
            // Non-collection properties receive only the first reference, even when several were
            // found.
            if (targetProperty.PropertyType != typeof(string) && !isEnumerable)
            {
                // Property is single element - set as single object
                targetProperty.SetValue(target, finalReferences.First());
                return true;
            }

             //Set as list
            targetProperty.SetValue(target, finalReferences);
            return true;
            
        }

        /// <summary>
        /// Looks up converted objects by exact type key; null inputs or a type with no entry give
        /// null.
        /// </summary>
        public static Dictionary<int, INordevanObject> GetCandidates(Type targetPropertyType, Dictionary<Type, Dictionary<int, INordevanObject>> doneItems)
        {
            if (targetPropertyType == null || doneItems == null)
            {
                return null;
            }

            if (!doneItems.ContainsKey(targetPropertyType))
            {
                return null;
            }

            return doneItems[targetPropertyType];
        }

        public static Guid GetCandidateGuid(Dictionary<int, INordevanObject> candidates)
        {
            Guid guid = Guid.Empty;

            if (candidates == null)
            {
                return guid;
            }

            if (!candidates.Any())
            {
                return guid;
            }

            // The class guid is taken from the first candidate only, assuming all candidates in
            // one dictionary share a type; a non-NordevanBaseElement first value gives Guid.Empty.
            NordevanBaseElement baseElem = candidates.Values.FirstOrDefault() as NordevanBaseElement;
            if (baseElem == null)
            {
                return guid;
            }

            return FindNordevanClassGuid(baseElem.GetType());
        }

        /// <summary>
        /// areValid is true only when candidates were found and their class guid is not Guid.Empty;
        /// an empty candidate dictionary is still returned, with areValid false.
        /// </summary>
        public static (Dictionary<int, INordevanObject> candidates, Guid guid, bool areValid) GetCandidatesData(Type targetPropertyType, Dictionary<Type, Dictionary<int, INordevanObject>> doneItems)
        {
            Dictionary<int, INordevanObject> candidates = GetCandidates(targetPropertyType, doneItems);
            if (candidates == null)
            {
                return (null, Guid.Empty, false);
            }

            Guid guid = GetCandidateGuid(candidates);

            return (candidates, guid, guid != Guid.Empty);
        }

        /// <summary>
        /// Uses the configuration's PropertyType as the key; a null configuration passes a null
        /// type and so gives null.
        /// </summary>
        public static Dictionary<int, INordevanObject> GetCandidatesDataConfiguration(INordevanObjectPropertyConfiguration targetPropertyType, Dictionary<Type, Dictionary<int, INordevanObject>> doneItems)
        {
            Dictionary<int, INordevanObject> candidates = GetCandidates(targetPropertyType?.PropertyType, doneItems);
            return candidates;
        }
    }
}
