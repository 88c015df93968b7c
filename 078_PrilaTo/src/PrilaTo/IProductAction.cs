/*
 * Decides whether a security product reported by WMI is active, with one subclass for antivirus
 * records and one for firewall records. Each override picks its rule by OS type: older systems
 * read a boolean property by name, and newer ones decode the productState number in the shared
 * base helper. A null record, an unsupported OS or any exception yields false.
 */
using System;
using System.Text;

namespace PrilaTo
{
    public interface IProductAction
    {
        bool IsActive(System.Management.ManagementBaseObject mgObject);

    }
    public abstract class AntivirusProductActionCommon : IProductAction
    {
        #region IProductAction member
        /// <summary>
        /// The base default reports every product as inactive; the concrete classes replace it.
        /// </summary>
        public virtual bool IsActive(System.Management.ManagementBaseObject mgObject)
        {
            return false;
        }
        protected bool IsActiveNew(System.Management.ManagementBaseObject mgObject)
        {
            int state = Convert.ToInt32(mgObject["productState"].ToString());
            byte[] bytes = BitConverter.GetBytes(state);
            // bytes[1] is the second byte of the integer; on a little-endian machine 266240
            // (0x041000) gives 16 and returns true, while 262144 (0x040000) gives 0 and returns
            // false.
            if (bytes[1] == 16 || bytes[1] == 17)
            {
                return true;
            }
            return false;
        }

        #endregion
    }

    public  class AntivirusProductAction : AntivirusProductActionCommon
    {
    
        #region IProductAction memeber
        public override bool IsActive(System.Management.ManagementBaseObject mgObject)
        {
            try
            {
               OSTypes osType= OSTypesImpl.GetOSType();   
                   
                if (mgObject==null || osType == OSTypes.eUnsupported)
                {
                    return false;
                }
                if (osType == OSTypes.eOldType)
                {
                    // Convert.ToBoolean accepts only True or False text in any case; anything else
                    // throws, and the catch turns that into false.
                    return Convert.ToBoolean(mgObject["onAccessScanningEnabled"].ToString());
                }
                return IsActiveNew(mgObject);
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
    public class FirewallProductAction : AntivirusProductActionCommon
    {
        #region IProductAction memeber
        public override bool IsActive(System.Management.ManagementBaseObject mgObject)
        {
            try
            {
                OSTypes osType = OSTypesImpl.GetOSType();   
                   
                if (mgObject==null || osType == OSTypes.eUnsupported)
                {
                    return false;
                }
                if (osType == OSTypes.eOldType)
                {
                    return Convert.ToBoolean(mgObject["enabled"].ToString());
                }
                return IsActiveNew(mgObject);
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

    }
}
