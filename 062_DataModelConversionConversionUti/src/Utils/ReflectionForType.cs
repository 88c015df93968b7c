/*
 * Wraps one type and lazily caches its public properties and its Nordevan class guid.
 * GetPropertyInfo orders the properties so that those whose NordevanPropertyAttribute priority is
 * AfterSetters come last. RemovePropertyInfo drops a property from that cached list, which changes
 * what every later GetPropertyInfo returns. The class guid is looked up through
 * NordevanPropertyUtils the first time it is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveNor.CodeContracts;
using DataModelDataAccess.Attributes;

namespace DataModelConversion.ConversionUtils.Utils
{
    public class ReflectionForType
    {
        public ReflectionForType(Type reflectionType)
        {
            ReflectionType = Guard.IsNotNull(reflectionType, nameof(reflectionType));
        }

        #region Public properties

        public Type ReflectionType { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Builds the ordered list once and returns the same array afterwards, so callers that
        /// modify the array change the cache. Example: properties A (AfterSetters), B and C in
        /// GetProperties order give B, C, A; each group keeps its original relative order.
        /// </summary>
        public PropertyInfo[] GetPropertyInfo()
        {
            if (_propInfo == null)
            {
                IList<PropertyInfo> normalProperties = new List<PropertyInfo>();
                IList<PropertyInfo> lowPriorityProperties = new List<PropertyInfo>();
                PropertyInfo[] allProps = ReflectionType.GetProperties();
                foreach (PropertyInfo propInfo in allProps)
                {
                    NordevanPropertyAttribute nordevanPropertyAttribute = GetNordevanPropertyAttribute(propInfo);
                    // Properties without a NordevanPropertyAttribute count as normal priority because
                    // the null-conditional comparison is false.
                    if (nordevanPropertyAttribute?.Priority == ModelExchanger.Tortetra.DataAccess.Models.Attributes.NordevanPropertyPriority.AfterSetters)
                    {
                        lowPriorityProperties.Add(propInfo);
                    }
                    else
                    {
                        normalProperties.Add(propInfo);
                    }
                }

                _propInfo = normalProperties.Concat(lowPriorityProperties).ToArray();
            }

            return _propInfo;
        }

        /// <summary>
        /// The removal lasts for the life of this instance; names are matched with
        /// Type.GetProperty, and a name not found on the type returns false without changing the
        /// list.
        /// </summary>
        public bool RemovePropertyInfo(string propertyName)
        {
            if (propertyName == null)
            {
                return false;
            }

            // Initializes the property list, with the AfterSetters reordering, if
            // nothing has been read yet; a later GetPropertyInfo keeps that order because
            // _propInfo is no longer null.
            if (_propInfo == null)
            {
                _propInfo = GetPropertyInfo();
            }

            PropertyInfo itemForRemove = ReflectionType.GetProperty(propertyName);
            if (itemForRemove == null)
            {
                return false;
            }

            // Filters by PropertyInfo reference; removing the same name again still returns true,
            // because the property is still found on the type even though the list no longer holds
            // it.
            _propInfo = _propInfo.Where(x => x != itemForRemove).ToArray();
            return true;
        }

        /// <summary>
        /// Caches the guid only once the lookup yields a non-empty value; an Empty result is looked
        /// up again on the next call.
        /// </summary>
        public Guid GetNordevanClassGuid()
        {
            if (!NordevanPropertyUtils.IsGuidValid(_nordevanClassGuid))
            {
                _nordevanClassGuid = NordevanPropertyUtils.FindNordevanClassGuid(ReflectionType);
            }

            return _nordevanClassGuid;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads only the first NordevanPropertyAttribute found, or returns null when there is
        /// none.
        /// </summary>
        private NordevanPropertyAttribute GetNordevanPropertyAttribute(PropertyInfo prop)
        {
            object[] attrs = prop.GetCustomAttributes(typeof(NordevanPropertyAttribute), false);
            if (!attrs.Any())
            {
                return null;
            }
            return (NordevanPropertyAttribute)attrs[0];
        }

        #endregion

        #region Private member data

        private PropertyInfo[] _propInfo;
        private Guid _nordevanClassGuid = Guid.Empty;

        #endregion
    }
}
