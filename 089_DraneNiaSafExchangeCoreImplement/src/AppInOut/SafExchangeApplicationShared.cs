using System.Collections.Generic;

namespace DraneNia.SafExchange.Core.Implementation.AppInOut
{
    /// <summary>
    /// What the tool keeps between its runs: the last SAF files and mapping-rule files the user chose, newest
    /// last.
    /// </summary>
    public class SafExchangeApplicationShared
    {
        public Queue<string> UserPlacesSafFiles { get; set; } = new Queue<string>();

        public Queue<string> UserPlacesCssMappingRules { get; set; } = new Queue<string>();
    }

    /// <summary>
    /// SafExchangeApplicationShared as its JSON file holds it.
    /// </summary>
    public class SafExchangeApplicationSharedJson
    {
        public List<string> UserPlacesSafFiles { get; set; } = new List<string>();

        public List<string> UserPlacesCssMappingRules { get; set; } = new List<string>();
    }
}
