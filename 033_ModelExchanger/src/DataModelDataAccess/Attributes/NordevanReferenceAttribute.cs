/*
 * Attribute that tags a property with a NordevanPropertyId. The parameterless constructor stores
 * an empty string, so that path never yields a null id.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelDataAccess.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class NordevanReferenceAttribute : Attribute
    {
        public NordevanReferenceAttribute()
        {
            NordevanPropertyId = "";
        }

        public NordevanReferenceAttribute(string guid)
        {
            NordevanPropertyId = guid;
        }

        public string NordevanPropertyId { get; }
    }
}
