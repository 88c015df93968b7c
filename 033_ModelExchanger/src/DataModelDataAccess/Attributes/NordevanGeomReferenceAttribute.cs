using System;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// Marks a property as a geometric reference.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class NordevanGeomReferenceAttribute : Attribute
    {
        /// <summary>
        /// Default value is TRUE
        /// </summary>
        public NordevanGeomReferenceAttribute()
        {
            // By default the property is written in the Nordevan-to-Tortetra direction.
            WriteForNordevanToTortetraDirection = true;
        }

        public NordevanGeomReferenceAttribute(bool writeToTortetraFromNordevan)
        {
            WriteForNordevanToTortetraDirection = writeToTortetraFromNordevan;
        }

        public bool WriteForNordevanToTortetraDirection { get; }
    }
}
