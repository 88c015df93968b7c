/*
 * Groups valid element colour data by key, so elements with equal keys share one list.
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
    /// <summary>
    /// Color Data relative to NordevanModel.
    /// </summary>
    public class NordevanModelColorData
	{
        public Dictionary<int, IList<NordevanElementColorData>> Data { set; get; } = new Dictionary<int, IList<NordevanElementColorData>>();

        /// <summary>
        /// Null or not valid data is dropped silently. The first item for a key creates that key's
        /// list, and later items with the same key are appended in call order.
        /// </summary>
        public void AddColorData(NordevanElementColorData colorData)
        {
            if(colorData == null)
            {
                return;
            }

            if(colorData.IsValid == false)
            {
                return;
            }

            if(Data.ContainsKey(colorData.Key) == false)
            {
                Data.Add(colorData.Key, new List<NordevanElementColorData>());
            }

            Data[colorData.Key].Add(colorData);
        }
	}
}
