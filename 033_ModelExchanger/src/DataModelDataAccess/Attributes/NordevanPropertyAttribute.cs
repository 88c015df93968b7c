using System;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelDataAccess.Attributes
{
    /// <summary>
    /// Indica che la proprietà può essere scritta o letta nel modello NORDEVAN e in Tortetra
    /// Se WriteToTortetra è false, allora è solo per le operazioni di LOAD
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class NordevanPropertyAttribute : Attribute
    {
        /// <summary>
        /// Maps a property to the application's property id; it is written by default with Normal
        /// priority.
        /// </summary>
        public NordevanPropertyAttribute(string guid)
        {
            TortetraPropertyId = guid;
        }

        /// <summary>
        /// No property id: an empty id, as for NordevanReference.
        /// </summary>
        public NordevanPropertyAttribute() : this("")
        {
        }

        /// <summary>
        /// Sets priority only; WriteToTortetra stays true.
        /// </summary>
        public NordevanPropertyAttribute(string tortetraPropertyId, NordevanPropertyPriority priority) : this(tortetraPropertyId)
        {
            Priority = priority;
        }

        /// <summary>
        /// Passing false makes the property load-only, per the summary above.
        /// </summary>
        public NordevanPropertyAttribute(string tortetraPropertyId, bool writeToTortetra) : this(tortetraPropertyId)
        {
            WriteToTortetra = writeToTortetra;
        }

        public string TortetraPropertyId { get; }

        public bool WriteToTortetra { get; } = true;

        public NordevanPropertyPriority Priority { get; } = NordevanPropertyPriority.Normal;
    }
}
