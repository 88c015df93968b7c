/*
 * Sets result positions on mapped surface edges by passing each 2D edge result, sorted by name, to
 * the single-result setter along with the shared dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;

namespace ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport
{
    public sealed class MultipleResultPositionSetter : IMultipleResultPositionSetter
    {
        private readonly ISingleResultPositionSetter singleResultPositionSetter;

        public MultipleResultPositionSetter(ISingleResultPositionSetter singleResultPositionSetter)
        {
            this.singleResultPositionSetter = singleResultPositionSetter;
        }

        public void SetPositions(
            IReadOnlyList<NordevanInternalForcesOn2DEdge> only2DEdges,
            IDictionary<string, SurfaceEdge> dictionary)
        {
            int i = 0;
            string lastName = "";

            // OrderBy is stable, so results that share a name keep their input order and reach the
            // setter one after another.
            foreach (NordevanInternalForcesOn2DEdge edgeResult in only2DEdges.OrderBy(edgeResult => edgeResult.Name))
            {
                if (lastName != edgeResult.Name)
                {
                    lastName = edgeResult.Name;
                    i = 0;
                }

                // Every row is passed on, whether or not its name was mapped into the dictionary.
                singleResultPositionSetter.SetResultPosition(dictionary, edgeResult);

                i++;
            }
        }
    }
}
