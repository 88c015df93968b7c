/*
 * Works out where a new edge lies along an original edge, as distances from a reference node of
 * the original edge. The reference is the original start node, or its end node when the comparer
 * says the directions differ. The two distances are ordered so that the start section is never
 * larger than the end. Example: original (0,0,0)–(10,0,0), new edge (2,0,0)–(6,0,0): same
 * direction gives 2 m–6 m; reversed gives 8 and 4, returned as 4 m–8 m.
 */
using System;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class StripPointsToSectionsCalculator : IStripPointsToSectionsCalculator
    {
        private readonly IOriginalEdgeToNewEdgeDirectionComparer originalEdgeToNewEdgeDirectionComparer;

        public StripPointsToSectionsCalculator(IOriginalEdgeToNewEdgeDirectionComparer originalEdgeToNewEdgeDirectionComparer)
        {
            this.originalEdgeToNewEdgeDirectionComparer = originalEdgeToNewEdgeDirectionComparer;
        }
        public OutOfBoundsResultsStripSections Calculate(OutOfBoundsResultsInterpolationParameters parameters)
        {
            var offsetStart = parameters.OriginalEdge.NodeStart.ToGeometryPoint();
            if (originalEdgeToNewEdgeDirectionComparer.HaveDifferentDirections(parameters.OriginalEdge, parameters.NewEdgeStartPoint, parameters.NewEdgeEndPoint))
            {
                offsetStart = parameters.OriginalEdge.NodeEnd.ToGeometryPoint();
            }
            var startSection = (parameters.NewEdgeStartPoint - offsetStart).Magnitude;
            var endSection = (parameters.NewEdgeEndPoint - offsetStart).Magnitude;
            // The distances can come out in reverse order when the edges run opposite ways, so Min
            // and Max restore start ≤ end.
            var sectionStart = Math.Min(startSection, endSection);
            var sectionEnd = Math.Max(startSection, endSection);
            return new OutOfBoundsResultsStripSections(Length.FromMeters(sectionStart), Length.FromMeters(sectionEnd));
        }
    }
}
