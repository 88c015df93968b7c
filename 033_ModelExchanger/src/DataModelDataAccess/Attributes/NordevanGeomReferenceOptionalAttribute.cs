/*
 * Marker attribute for properties, inherited by overrides; it has no state, so only its presence
 * carries meaning.
 */
using System;

namespace DataModelDataAccess.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class NordevanGeomReferenceOptionalAttribute : Attribute
    {
        public NordevanGeomReferenceOptionalAttribute()
        {
        }
    }
}
