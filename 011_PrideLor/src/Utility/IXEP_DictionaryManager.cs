/*
 * Generic contract over a class type: clearable int-keyed item dictionary, plus Resolve.
 */
using System.Collections.Generic;

namespace PrideLor.Utility
{
    public interface IXEP_DictionaryManager<T> where T : class
    {
        void Clear();
        IDictionary<int, T> Items { get; }
        T Resolve();
    }
}
