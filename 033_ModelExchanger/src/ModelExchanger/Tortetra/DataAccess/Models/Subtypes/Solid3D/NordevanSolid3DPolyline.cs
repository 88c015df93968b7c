/*
 * A polyline held as a list of ints in Edges. ToString joins them with "|" and drops the trailing
 * separator, so [0, 3, 5] gives "0|3|5" and an empty list gives "".
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class NordevanSolid3DPolyline
    {
        public IList<int> Edges { get; set; } = new List<int>();

        public override string ToString()
        {
            string result = "";

            foreach (int index in Edges)
            {
                result += index.ToString();

                result += "|";
            }

            if (result.Length > 0)
            {
                result = result.Remove(result.Length - 1);
            }

            return result;
        }
    }
}
