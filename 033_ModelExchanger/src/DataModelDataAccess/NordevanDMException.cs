/*
 * Exception that carries a NordevanErrorCode in a read-only property and passes no message to the
 * base.
 */
using System;
using GarveNor.CodeContracts;

namespace DataModelDataAccess
{
    public class NordevanDMException : Exception
    {
        public NordevanDMException(NordevanErrorCode code)
        {
            this.code = code;
        }

        public NordevanErrorCode code { get; }
    }
}
