/*
 * Creates a GUID with the Windows RPC UuidCreateSequential call, and falls back to a random
 * Guid.NewGuid when the call returns any status other than RPC_S_OK or throws, for example when
 * rpcrt4.dll cannot be loaded.
 */
using System;
using System.Runtime.InteropServices;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class UuidSequential
    {
        static int RPC_S_OK = 0;

        [DllImport("rpcrt4.dll", SetLastError = true)]
        static extern int UuidCreateSequential(out Guid guid);

        public static Guid CreateUuidSequential()
        {
            Guid oUUID = Guid.Empty;

            try
            {
                if (UuidCreateSequential(out oUUID) != RPC_S_OK)
                {
                    oUUID = Guid.NewGuid();
                }
            }
            catch
            {
                return Guid.NewGuid();
            }

            return oUUID;
        }
    }

}
