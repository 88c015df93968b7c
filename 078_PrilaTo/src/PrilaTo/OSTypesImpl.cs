/*
 * Classifies the running OS: NT systems below major version 6 are old, 6 and above are new, and
 * Win9x or non-Windows platforms are unsupported.
 */
using System;

namespace PrilaTo
{
    public enum OSTypes
    {
        eOldType,
        eNewType,
        eUnsupported
    }
    public class OSTypesImpl
    {
        public static OSTypes GetOSType()
        {
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;

            if (os.Platform == PlatformID.Win32Windows)
            {
                return OSTypes.eUnsupported;
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                // For example, version 5.1 maps to eOldType and 6.1 to eNewType.
                if (6 > vs.Major)
                {
                    return OSTypes.eOldType;
                }
                else
                    return OSTypes.eNewType;
            }
            else
                return OSTypes.eUnsupported;
        }
    }
}
