// Stand-in for the activator of the host engineering application (ESAAtl80Extern.dll): it creates the host's
// automation object for the installation folder it is given. The host itself is the plain in-process stand-in of
// this folder (EsaEnvironment and the classes beside it); no host program is started.
using System;
using EnvESA80;

namespace ESAAtl
{
    public static class ESAActivator
    {
        private static string s_esaPath;

        /// <summary>The installation folder of the host; the host keeps its Temp folder there.</summary>
        public static void SetESAPath(string esaPath)
        {
            s_esaPath = esaPath;
        }

        /// <summary>Creates the automation object of the class given; only the environment class is creatable.</summary>
        public static object newESA(Type rclsid)
        {
            if (rclsid != typeof(EnvESAClass))
                throw new ArgumentException("Class is not creatable here: " + rclsid, nameof(rclsid));
            return new EsaHost.EsaEnvironment(s_esaPath);
        }
    }
}
