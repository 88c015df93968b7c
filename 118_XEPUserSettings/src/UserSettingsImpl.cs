/*
 * Reads and writes string settings through EsaRegistryHelper, grouped under a subkey named by
 * ClassName below the fixed _keyPath. ClassName must be set before any call: every public method
 * first checks that it is non-empty. If it is empty, Add and RemoveAll return false and Get
 * returns the caller's default, all without touching the registry. MEF creates a new instance for
 * each import, so a ClassName set on one instance does not carry over to another.
 */
using System.ComponentModel.Composition;
using XEP_Common;
using XEP_Interfaces;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Events;
namespace XEP_UserSettings
{
    [Export(typeof(XEP_IUserSettings))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class UserSettingsImpl:XEP_IUserSettings
    {
         private string _className;

        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        /// <summary>
        /// 载入键值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Add(string key, string value)
        {
            if (!CheckParameters())
                return false;

            // Passes the base path and ClassName separately, so each key is stored under that
            // class's group, and returns the helper's success flag.
            return EsaRegistryHelper.SetRegistryString(_keyPath, ClassName, key, value);
        }

        /// <summary>
        /// 获取键值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Get(string key,string defaultValue)
        {
            if (!CheckParameters())
                return defaultValue;

            return EsaRegistryHelper.GetRegistryString(_keyPath, ClassName, key,defaultValue);

        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <returns></returns>
        public bool RemoveAll()
        {
            if (!CheckParameters())
                return false;
            // Deletes the whole subkey for this ClassName, taking every value Add stored for the
            // class with it.
            return EsaRegistryHelper.RemoveRegistryKey(_keyPath + @"\" + ClassName);

        }


        private bool CheckParameters()
        {
            if (!CheckClassName())
                return false;

            return true;
        }

        /// <summary>
        /// 检查参数
        /// </summary>
        /// <returns></returns>
        private bool CheckClassName()
        {
            if (string.IsNullOrEmpty(ClassName))
                return false;

            return true;
        }
        /// <summary>
        /// Base path shared by all three public methods.
        /// </summary>
        private string _keyPath = @"Workspace\ProjectManager\";
    }
}
