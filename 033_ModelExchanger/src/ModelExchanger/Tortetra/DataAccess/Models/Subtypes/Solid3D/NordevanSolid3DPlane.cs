/*
 * A solid face made of polylines. ToString joins their strings with "|", so polylines "0|1" and
 * "2" give "0|1|2", and an empty plane gives "".
 */
using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D
{
    public sealed class NordevanSolid3DPlane
    {
        public IList<NordevanSolid3DPolyline> Polylines { get; set; } = new List<NordevanSolid3DPolyline>();

        public override string ToString()
        {
            string result = "";

            foreach (NordevanSolid3DPolyline nordevanLine in Polylines)
            {
                result += nordevanLine.ToString();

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
