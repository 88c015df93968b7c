/*
 * Collects installed antivirus and firewall products from the Security Center WMI namespace and
 * checks whether the built-in Windows Firewall is on. All detection runs once in the constructor,
 * so the lists and the flag are a snapshot taken at creation and are not refreshed later. Init
 * first builds the namespace path, then runs one query per product kind. Each result row goes to
 * the matching IProductAction, which sets ProductInfo.IsActive.
 */
using System;
using System.Collections.Generic;
using System.Management;
using NetFwTypeLib;

namespace PrilaTo
{
    public class SecurityDetection
    {
        #region  fields

        List<string> _antivirusNames = new List<string>();
        List<string> _firewallNames = new List<string>();
        List<ProductInfo> _antiviruses = new List<ProductInfo>();
        List<ProductInfo> _firewalls = new List<ProductInfo>();
        #endregion

        #region Constructor
        public SecurityDetection()
        {
            Init();
        }
        #endregion

        #region Properties
        public bool IsWindowsFirewall
        {
            get;
            set;
        }
        /// <summary>
        /// Init fills the list held at construction; assigning a new list later replaces it without
        /// running detection again.
        /// </summary>
        public List<ProductInfo> Antiviruses
        {
            get
            {
                return _antiviruses;
            }
            set
            {
                _antiviruses = value;
            }
        }
        public List<ProductInfo> Firewalls
        {
            get
            {
                return _firewalls;
            }
            set
            {
                _firewalls = value;
            }
        }
        #endregion
        #region Private function
        private void Init()
        {
            string wmiPath=GetWMIPath();
            //  //get common antivirus
            GetInfo(wmiPath, "SELECT * FROM AntivirusProduct", Antiviruses, new AntivirusProductAction());

            //  //get common firewall
            GetInfo(wmiPath, "SELECT * FROM FirewallProduct", Firewalls,new FirewallProductAction());

            //windows firewall
            IsWindowsFirewall = DetectWindowsFirewall();

        }
        private bool GetInfo(string wmipathstr, string query, List<ProductInfo> products,IProductAction productAction)
        { 
            // A null list returns false before any WMI query is made.
            if (products == null)
            {
                return false;
            }
            // Clearing first means a repeated call replaces earlier results rather than appending
            // to them.
            products.Clear();
            try
            {
                ManagementObjectSearcher searcherProduct = new ManagementObjectSearcher(wmipathstr, query);
                ManagementObjectCollection searcherProductCollection = searcherProduct.Get();
                foreach (ManagementObject managementobject in searcherProductCollection)
                {
                    ProductInfo productinfo = new ProductInfo();
                    // If a row lacks displayName, the ToString call throws and the loop stops;
                    // rows already added stay in the list.
                    productinfo.Name = managementobject["displayName"].ToString();
                    productinfo.IsActive = productAction.IsActive(managementobject);
                    products.Add(productinfo);
                   
                }
                // Returns true only when at least one product was found.
                return 0 < products.Count;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds a path such as \\HOST\root\SecurityCenter2 on newer systems; an unsupported OS
        /// yields String.Empty.
        /// </summary>
        private string GetWMIPath()
        {   
            string pathStr = @"\\" + System.Environment.MachineName;
         
            switch (OSTypesImpl.GetOSType())
            {
                case OSTypes.eOldType:
                    return pathStr+ @"\root\SecurityCenter";
                case OSTypes.eNewType:
                    return pathStr+@"\root\SecurityCenter2";
            }
            return String.Empty; 
        }  
        private  bool DetectWindowsFirewall()
        {
            try
            {
                // With throwOnError false, an unregistered ProgID gives null and CreateInstance
                // then throws. The catch reports false in that case, as it does for any COM
                // failure along the chain.
                Type objectType = Type.GetTypeFromProgID("HNetCfg.FwMgr", false);
                INetFwMgr ofwMgr = (INetFwMgr)Activator.CreateInstance(objectType);
                return ofwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;
            }
            catch (Exception ex)
            {
                return false;
            }
           
        }
        #endregion
      
    }
}
