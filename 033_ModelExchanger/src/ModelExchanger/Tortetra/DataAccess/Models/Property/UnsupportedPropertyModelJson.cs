using System;
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Property
{
    /// <summary> Full JSON model for unsupported properties </summary>
    public sealed class UnsupportedPropertyModelJson
    {
        /// <summary> Version of NordevanProperty schema </summary>
        public string Version { get; set; } = "1.0.0";

        /// <summary> List of properties </summary>
        public IList<UnsupportedPropertyItemJson> Properties { get; set; } = new List<UnsupportedPropertyItemJson>();
    }

    /// <summary> Details of a single unsupported property </summary>
    public class UnsupportedPropertyItemJson
    {
        /// <summary>
        /// Id is a Guid and defaults to Guid.Empty if it is never set.
        /// </summary>
        public Guid Id { get; set; }

        public string PropertyName { get; set; }

        /// <summary>
        /// The value is kept as a string, so the consumer does any typed conversion.
        /// </summary>
        public string PropertyValue { get; set; }
    }
}
