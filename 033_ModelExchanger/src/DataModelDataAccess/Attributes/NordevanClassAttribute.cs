/*
 * Holds a TortetraClassId and, optionally, a TortetraClassIdJson for a class. The one-argument
 * constructor sets only the id and leaves TortetraClassIdJson null.
 */
using System;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelDataAccess.Attributes
{
    public class NordevanClassAttribute : Attribute
    {
        public NordevanClassAttribute(string guid)
        {
            TortetraClassId = guid;
        }

        public NordevanClassAttribute(string tortetraClassId, string tortetraClassIdJson)
        {
            TortetraClassId = tortetraClassId;
            TortetraClassIdJson = tortetraClassIdJson;
        }

        public string TortetraClassId { get; }

        public string TortetraClassIdJson { get; }
    }
}
