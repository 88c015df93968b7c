/*
 * Works with intervals on a line as (start, end) pairs: MergeSegments joins overlapping or
 * touching ones into a sorted, disjoint list, and GetGaps returns the parts of the line that list
 * leaves uncovered. GetGaps calls MergeSegments first unless the caller says the input is already
 * merged. Neither method modifies the list it is given.
 */
using SolverM;
using static SolverMi.XML;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class MovingLoads
        {
            public partial class Settings
            {
                /// <summary>
                /// A sorted sweep: each segment either extends the last merged one or starts a new
                /// one. Example: (0,2),(1,3),(3,5),(6,7) gives (0,5),(6,7), since (3,5) touches
                /// (1,3) but 6 &gt; 5.
                /// </summary>
                internal static List<(double start, double end)> MergeSegments(List<(double start, double end)> segments, bool is_sorted = false)
                {
                    // Kontrola vstupu
                    if (segments == null || segments.Count == 0)
                        return new List<(double start, double end)>();

                    // Seřazení podle začátků (O(n log n))
                    List<(double start, double end)> list;
                    // With is_sorted true, the input order is taken as given; an unsorted list
                    // then gives wrong merges.
                    if (!is_sorted)
                        list = segments.OrderBy(s => s.start).ToList();
                    else
                        list = segments;

                    List<(double start, double end)> merged = new List<(double start, double end)>();
                    // The first segment opens the result, so the loop starts at index 1.
                    merged.Add(list[0]);

                    for (int i = 1; i < list.Count; i++)
                    {
                        var current = list[i];
                        int lastIdx = merged.Count - 1;
                        var last = merged[lastIdx];

                        // 3. Logika sjednocení:
                        // Pokud se stávající segment překrývá nebo dotýká (current.start <= last.end)
                        if (current.start <= last.end)
                        {
                            // Aktualizace posledního sjednoceného segmentu
                            merged[lastIdx] = (last.start, Math.Max(last.end, current.end));
                        }
                        else
                        {
                            // Segment je zcela vpravo od posledního sjednoceného
                            merged.Add(current);
                        }
                    }
                    // Segments in the result are disjoint and ordered by start.
                    return merged;
                }
                /// <summary>
                /// With is_merged true, segments must already be sorted and disjoint, as
                /// MergeSegments returns them.
                /// </summary>
                internal static List<(double start, double end)> GetGaps(List<(double start, double end)> segments, bool is_merged = false)
                {
                    var merged = is_merged ? segments : MergeSegments(segments);
                    List<(double start, double end)> intervals =new List<(double, double)>();
                    if (merged.Count == 0)
                    {
                        // With no segments, the whole range counts as one gap, but it starts at 0,
                        // not at double.MinValue.
                        intervals.Add(new(0, double.MaxValue));
                        return intervals;
                    }

                    // 3. První interval: od minu nekonečna do začátku prvního segmentu
                    if (merged[0].start > double.MinValue)
                    {
                        // double.MinValue and double.MaxValue stand for the open ends of the line.
                        intervals.Add(new(double.MinValue, merged[0].start));
                    }

                    // 4. Mezerníky mezi segmenty (výpočet v O(n))
                    for (int i = 0; i < merged.Count - 1; i++)
                    {
                        double currentEnd = merged[i].end;
                        double nextStart = merged[i + 1].start;

                        // Segments that only touch leave no gap, so zero-length intervals are
                        // never added.
                        if (currentEnd < nextStart)
                        {
                            intervals.Add(new(currentEnd, nextStart));
                        }
                    }

                    // 5. Poslední interval: od konce posledního segmentu do plus nekonečna
                    if (merged[merged.Count - 1].end < double.MaxValue)
                    {
                        // Example: merged (0,5),(6,7) gives gaps (MinValue,0), (5,6),
                        // (7,MaxValue).
                        intervals.Add(new(merged[merged.Count - 1].end, double.MaxValue));
                    }
                    return intervals;
                }
            }
        }
    }
}
