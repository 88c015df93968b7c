using System.Collections.Generic;
using Equations4;

namespace XEP_SDFCalculationProvider.Implementation.Help
{
    /// <summary>
    /// Caches one loaded calculation object per file path, so each path is loaded at most once.
    /// </summary>
    public class XEP_TCalculationProxy
    {
        private readonly Dictionary<string, TMasterCLC> m_objectDictionary;
        private readonly object m_lock;

        public XEP_TCalculationProxy()
        {
            m_objectDictionary = new Dictionary<string, TMasterCLC>();
            m_lock = new object();
        }

        public TMasterCLC GetCalcObjectForClc(string clcPath)
        {
            // Every read and write of the cache happens under the lock, so two threads that both
            // miss cannot add the same key twice.
            lock (m_lock)
            {
                if (!m_objectDictionary.ContainsKey(clcPath))
                {
                    var calcObject = new TMasterCLC(clcPath);
                    m_objectDictionary.Add(clcPath, calcObject);

                    return calcObject;
                }
                return m_objectDictionary[clcPath];
            }
        }
    }
}
