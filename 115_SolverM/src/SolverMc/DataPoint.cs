/*
 * Splits a sampled curve into runs of rising, falling or flat values. RamerDouglasPeuckerAlgorithm
 * first thins a list of (x, y) pairs down to the corners of the curve. DetectSegments then walks
 * the thinned pairs and labels each step by comparing consecutive y values against epsilonRDP. It
 * groups consecutive steps with the same label into Segment objects. Each Segment holds full
 * DataPoint records looked up from the original data by matching a pair's first item to Time, so
 * the thinned x values must be exact Time values taken from that data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverMc
{
    /// <summary>
    /// One sample of a test record: a time stamp with two stress and two strain components.
    /// </summary>
    public struct DataPoint
    {
        public double Time;
        public double StressX;
        public double StressY;
        public double StrainX;
        public double StrainY;

        public DataPoint(double time, double stressX, double stressY, double strainX, double strainY)
        {
            Time = time;
            StressX = stressX;
            StressY = stressY;
            StrainX = strainX;
            StrainY = strainY;
        }

        /// <summary>
        /// Returns the field-by-field midpoint of A and B; for Time 0 and 2 with StressX 10 and 20
        /// the result has Time 1 and StressX 15.
        /// </summary>
        public static DataPoint InterpolatePoint(DataPoint A, DataPoint B)
        {
            return new DataPoint(
                (A.Time + B.Time) / 2,
                (A.StressX + B.StressX) / 2,
                (A.StressY + B.StressY) / 2,
                (A.StrainX + B.StrainX) / 2,
                (A.StrainY + B.StrainY) / 2
            );
        }
    }

    /// <summary>
    /// A run of points sharing one trend label; Trend holds "Increasing", "Decreasing" or
    /// "Constant" from DetermineTrend, or stays null for a segment built from a single point.
    /// </summary>
    public class Segment
    {
        public List<DataPoint> Points { get; set; }
        public string Trend { get; set; }
        public double MeanDiff { get; set; }

        public Segment()
        {
            Points = new List<DataPoint>();
        }

        /// <summary>
        /// Stores the threshold exactly as given; no mean is computed here.
        /// </summary>
        public void SetMeanDiff(double epsilonRDP)
        {
            MeanDiff = epsilonRDP;
        }

        /// <summary>
        /// Looks up the record whose Time equals point.Item1 exactly; with several matches the
        /// first is taken, and with none First throws InvalidOperationException.
        /// </summary>
        public void AddPoint(Tuple<double, double> point, ref List<DataPoint> dataPoints)
        {
            Points.Add(dataPoints.Where(x => x.Time == point.Item1).First());
        }
    }

    public class DiagramAnalyzer
    {
        /// <summary>
        /// An empty input yields an empty list, and a single point yields one segment with that
        /// point and a null trend. After a trend change the previous point is added to the new
        /// segment too, so neighbouring segments share their boundary point. Example with
        /// epsilonRDP 1 and y values 0, 5, 10, 10.5, 3: [0, 5, 10] Increasing, [10, 10.5] Constant,
        /// [10.5, 3] Decreasing.
        /// </summary>
        public static List<Segment> DetectSegments(List<Tuple<double, double>> simplifiedPoints, ref List<DataPoint> originalData, int minPoints, double epsilonRDP)
        {
            var segments = new List<Segment>();
            if (simplifiedPoints.Count == 0)
            {
                return segments;
            }

            var currentSegment = new Segment();
            currentSegment.AddPoint(simplifiedPoints[0], ref originalData);

            for (int i = 1; i < simplifiedPoints.Count; i++)
            {
                var previousPoint = simplifiedPoints[i - 1];
                var currentPoint = simplifiedPoints[i];

                currentSegment.SetMeanDiff(epsilonRDP);

                string currentTrend = DetermineTrend(previousPoint.Item2, currentPoint.Item2, currentSegment.MeanDiff);

                // The first step only labels the segment that already holds the first point.
                if (i == 1)
                {
                    currentSegment.Trend = currentTrend;
                }
                else if (currentTrend != currentSegment.Trend)
                {
                    segments.Add(currentSegment);
                    currentSegment = new Segment { Trend = currentTrend };
                    currentSegment.AddPoint(previousPoint, ref originalData);
                }

                currentSegment.AddPoint(currentPoint, ref originalData);
            }

            if (currentSegment.Points.Count > 0)
            {
                segments.Add(currentSegment);
            }

            return segments;
        }

        /// <summary>
        /// Height of the triangle formed by the three points: the shoelace formula gives its area,
        /// and twice the area over the base length is the distance to the line. For start (0,0),
        /// end (2,0) and point (1,5): area 5, base 2, result 5. If start and end coincide, area and
        /// base are both 0 and the result is NaN.
        /// </summary>
        private static double PerpendicularDistance(Tuple<double, double> point, Tuple<double, double> lineStart, Tuple<double, double> lineEnd)
        {
            double area = Math.Abs(0.5 * (lineStart.Item1 * lineEnd.Item2 + lineEnd.Item1 * point.Item2 + point.Item1 * lineStart.Item2
                                                        - lineEnd.Item1 * lineStart.Item2 - point.Item1 * lineEnd.Item2 - lineStart.Item1 * point.Item2));
            double bottom = Math.Sqrt(Math.Pow(lineStart.Item1 - lineEnd.Item1, 2) + Math.Pow(lineStart.Item2 - lineEnd.Item2, 2));
            return area / bottom * 2;
        }

        /// <summary>
        /// Keeps the endpoints and finds the interior point farthest from the chord. Only points
        /// whose y differs from the first point's y by more than epsilonRDP/10 are counted. If that
        /// distance exceeds epsilonRDP, both halves are simplified recursively around that point;
        /// otherwise only the two endpoints remain. Inputs of fewer than three points come back as
        /// a copy.
        /// </summary>
        public static List<Tuple<double, double>> RamerDouglasPeuckerAlgorithm(List<Tuple<double, double>> points, double epsilonRDP)
        {
            if (points.Count < 3)
            {
                return new List<Tuple<double, double>>(points);
            }

            int index = -1;
            double maxDistance = 0;

            for (int i = 1; i < points.Count - 1; i++)
            {
                double distance = PerpendicularDistance(points[i], points[0], points[^1]);
                double yDiff = Math.Abs(points[i].Item2 - points[0].Item2);

                // A NaN distance fails this comparison, so points measured against a zero-length
                // chord are never picked.
                if (distance > maxDistance && yDiff > epsilonRDP / 10)
                {
                    maxDistance = distance;
                    index = i;
                }
            }

            // index is set whenever maxDistance rises above its starting 0, so it is valid in this
            // branch. With (0,0), (1,5), (2,0) and epsilonRDP 1 the middle point has distance 5
            // and is kept.
            if (maxDistance > epsilonRDP)
            {
                var recResults1 = RamerDouglasPeuckerAlgorithm(points.GetRange(0, index + 1), epsilonRDP);
                var recResults2 = RamerDouglasPeuckerAlgorithm(points.GetRange(index, points.Count - index), epsilonRDP);

                // Both halves contain the split point, so the first half's last element is dropped
                // to avoid listing it twice.
                return recResults1.Take(recResults1.Count - 1).Concat(recResults2).ToList();
            }
            else
            {
                return new List<Tuple<double, double>> { points[0], points[^1] };
            }
        }

        /// <summary>
        /// A change smaller than meanDiff counts as Constant; a change exactly equal to it already
        /// counts as Increasing or Decreasing.
        /// </summary>
        private static string DetermineTrend(double previousValue, double currentValue, double meanDiff)
        {
            if (Math.Abs(currentValue - previousValue) < meanDiff)
            {
                return "Constant";
            }
            return currentValue > previousValue ? "Increasing" : "Decreasing";
        }
    }
}
