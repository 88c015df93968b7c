using System;
using DataModelDataAccess;

namespace DataModelConversion
{
    /// <summary>
    /// Enable in a simplified way condition checking.
    /// </summary>
    public class Guard
    {
        private Guard()
        {
        }
        // Typesafe null checking
        public static unsafe void IsNotNull(void* data)
        {
            if ( data == null)
            {
                // Use NordevanDMException instead of ArgumentNullException to allow
                // C# MX function to catch it.
                throw new NordevanDMException(NordevanErrorCode.DM_ERR);
            }
        }
        // Typesafe null checking
        public static ItemType IsNotNull<ItemType>(ItemType data)
        {
            if (data == null)
            {
                // Use NordevanDMException instead of ArgumentNullException to allow
                // C# MX function to catch it.
                throw new NordevanDMException(NordevanErrorCode.DM_ERR);
            }
            return data;
        }

    }
}
