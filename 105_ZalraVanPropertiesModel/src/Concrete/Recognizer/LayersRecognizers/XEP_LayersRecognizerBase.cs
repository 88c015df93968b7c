/*
 * Groups the bars of a reinforcement file into layers. SortToLayers builds a key for each bar
 * through the derived CreateLayerKey and searches the existing keys for one that the derived
 * CompareKeys accepts. It then either appends the bar to that layer or starts a new layer through
 * CreateLayerFromBar. Matching relies on CompareKeys rather than dictionary hashing, so keys can
 * be judged equal by any rule a subclass chooses, such as a tolerance. The search is a linear scan
 * over all keys for every bar.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdDirectory.Interface;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    internal abstract class XEP_LayersRecognizerBase
    {
        protected abstract T CreateLayerKey<T>(IXEP_BarIO bar)
            where T : XEP_BarsLayerKey;

        protected abstract bool CompareKeys<T>(T key1, T key2)
            where T : XEP_BarsLayerKey;

        protected abstract U CreateLayerFromBar<T, U>(IXEP_BarIO bar, T key)
            where T : XEP_BarsLayerKey
            where U : XEP_BarsLayer;

        protected virtual Dictionary<T, U> SortToLayers<T, U>(IXEP_EmdDirectory emdDir)
            where T : XEP_BarsLayerKey
            where U : XEP_BarsLayer
        {
            var layers = new Dictionary<T, U>();

            List<IXEP_BarIO> bars = emdDir.ReinforcementFile.GetBars(-1);
            foreach (IXEP_BarIO bar in bars)
            {
                T key = CreateLayerKey<T>(bar);
                // The first key registered for a group stays as the dictionary key. Keys built for
                // later bars of the same group are discarded.
                if (ContainsKey(layers, key, out T foundKey))
                {
                    U layer = layers[foundKey];
                    layer.Bars.Add(bar);
                }
                else
                {
                    U newLayer = CreateLayerFromBar<T, U>(bar, key);
                    layers.Add(key, newLayer);
                }
            }

            return layers;
        }

        /// <summary>
        /// Returns the first key in enumeration order that CompareKeys accepts. When none matches,
        /// foundKey is default(T).
        /// </summary>
        private bool ContainsKey<T, U>(Dictionary<T, U> dict, T key, out T foundKey)
            where T : XEP_BarsLayerKey
            where U : XEP_BarsLayer
        {
            foreach (T dictKey in dict.Keys)
            {
                if (CompareKeys(dictKey, key))
                {
                    foundKey = dictKey;
                    return true;
                }
            }

            foundKey = default(T);
            return false;
        }
    }
}
