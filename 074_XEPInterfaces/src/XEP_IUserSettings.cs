/*
 * Declares string key-value settings grouped under ClassName, with a caller-supplied default for
 * Get.
 */
using System;

namespace XEP_Interfaces
{
    public interface XEP_IUserSettings
    {
        String ClassName { get; set; }

        bool Add(String key, String value);

        String Get(String key, String defaultValue);

        bool RemoveAll();
    }
}
