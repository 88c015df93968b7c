/*
 * Turns the shape list from the cross-section input into a reinforced cross-section with one
 * concrete component per usable shape, and registers it with the model and the staged check
 * section. Run creates the ReinforcedCrossSection and its CrossSectionComponent with ids one above
 * the model's current maximum. For each input shape it then looks up the concrete material by
 * name, splits the point list into closed loops, and uses the first loop as the outline and the
 * rest as openings. Shapes with no matching concrete material or no closed loop are skipped.
 * Component phases come from the construction stages only when the shape count equals the stage
 * mapping's component count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MellaRia.Common;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Material;

using CrossSection = SyneLin.OpenModel.CrossSection.CrossSection;

namespace MellaRia.Mapping
{
    class XEP_CrossSectionMapping : XEP_BaseIomMapping
    {
        /// <summary>
        /// Openings with at least this many points are thinned before use.
        /// </summary>
        private const int num_point_whole_circle = 36;
        /// <summary>
        /// Divisor used to work out the thinning step for large openings.
        /// </summary>
        private const int minCircleSegmentation = 8;

        public XEP_CrossSectionMapping() : base("CrossSection.emd")
        {
        }

        public override void Run(XEP_MappingCurrentData mapCrtData)
        {
            // Both references are required up front, because the new section is attached to the
            // staged check section.
            if (mapCrtData.m_checkMember == null)
            {
                throw new Exception("Check member not set!");
            }

            if (mapCrtData.m_stagedCheckSection == null)
            {
                throw new Exception("Staged check section not set!");
            }

            var om = mapCrtData.m_iom;

            /* ReinforcedCrossSection start */
            var rcs = new ReinforcedCrossSection
            {
                Id = om.GetMaxId(new ReinforcedCrossSection()) + 1,                
            };

            // Both names reuse the reinforced section's id, so id 5 gives "R 5" and the component
            // "S 5", even though the component's own id is computed separately.
            rcs.Name = "R " + rcs.Id.ToString();
            mapCrtData.m_stagedCheckSection.ReinfSection = new ReferenceElement(rcs);
            om.AddObject(rcs);
            mapCrtData.m_reinforcedCrossSections.Add(rcs);

            var css = new CrossSectionComponent
            {
                Id = om.GetMaxId(new CrossSectionComponent()) + 1,
            };
            mapCrtData.m_iomRcsCssID = rcs.Id;
            css.Name = "S " + rcs.Id.ToString();
            rcs.CrossSection = new ReferenceElement(css);            

            om.AddObject(css);

            var stagesMapping = new XEP_ConStagesMapping();
            var compil = XEP_EmdDir.GetData().CrossSectionFile.GetShapes();
            // Phases are used only when stages exist and the input has exactly one shape per
            // staged component; otherwise every component gets phase 0.
            bool isMoreStages = stagesMapping.CountStages != 0 && compil.Shapes.Count == stagesMapping.CountCssComponents;

            // Counts every input shape, skipped ones included, so the phase lookup stays aligned
            // with the input order.
            int pointer = -1;
            foreach (var shapeIO in compil.Shapes)
            {
                pointer++;
                var matName = XEP_EmdDir.GetData().MaterialEmdFile.GetMaterialName4MaterialIDOrName(shapeIO.RefMaterial);
                // Only concrete materials are searched, so a shape whose material name is not
                // among them is left out of the section.
                var matConcrete = om.MatConcrete.FirstOrDefault(mat => mat.Name == matName);
                if (matConcrete == null)
                {
                    continue;
                }

                var shapes = SplitShapes(shapeIO.Shape);
                if (shapes.Count == 0 || shapes[0].Count == 0)
                {
                    continue;
                }

                int phase = 0;
                if (isMoreStages)
                {
                    phase = stagesMapping.GetCssComponentPhase(pointer);
                }


                // Ids run within this section: the first component gets 1 and each later one the
                // current maximum plus 1.
                var component = new CssComponent
                {
                    Id = css.Components.Count == 0 
                        ? 1 : css.Components.Max( cmp => cmp.Id) + 1,
                    Material = new ReferenceElement(matConcrete),
                    Phase = phase
                };

                Region2D reg = new Region2D();
                AddCrossSectionOutline(reg, shapes[0]);
                // The outline's first point is passed so that any opening point within 1e-06 of it
                // is dropped.
                AddOpenings(reg, shapes.Skip(1).ToList(), shapes[0][0]);
                component.Geometry = reg;                

                css.Components.Add(component);
            }
        }

        /// <summary>
        /// Each opening becomes one polyline in the region; large openings are thinned first.
        /// </summary>
        private void AddOpenings(Region2D region, List<List<System.Windows.Point>> openings, System.Windows.Point backToOutSidePoint)
        {
            if (openings.Count == 0)
            {
                return;
            }

            foreach (List<System.Windows.Point> oneO in openings)
            {
                List<System.Windows.Point> o = oneO;
                if (oneO.Count >= num_point_whole_circle)
                {
                    o = DecreaseCircleNoOfPoints(oneO);
                }

                region.Openings.Add(GeomHelper.GetPolyLine2D(RemoveBackToOutSidePoint(o, backToOutSidePoint)));
            }                          
        }

        /// <summary>
        /// Keeps every step-th point, starting with the first. Because opening.Count / segPerLine
        /// is integer division, 36 points give step 4 and 9 kept points (indexes 0 to 32), and 40
        /// points give step 5 and 8 kept points.
        /// </summary>
        private List<System.Windows.Point > DecreaseCircleNoOfPoints(List<System.Windows.Point> opening)
        {
            if (!opening.Any())
            {
                return opening;
            }

            const int  segPerLine = minCircleSegmentation;
            int step = (int)Math.Ceiling((double)(opening.Count / segPerLine));

            var list = new List<System.Windows.Point>();

            int pos = 0;
            do
            {
                list.Add(opening[pos]);
                pos += step;
            } while (pos < opening.Count);

            return list;
        }

        private void AddCrossSectionOutline(Region2D region, List<System.Windows.Point> lst)
        {
            if (lst.Count == 0)
            {
                return;
            }
            
            region.Outline = GeomHelper.GetPolyLine2D(lst);
        }

        /// <summary>
        /// Reads the flat point list as a run of closed loops; a loop starts at a point and ends at
        /// the next point exactly equal to it, both included. For A B C A D E F D G the result is
        /// [A B C A] and [D E F D], and the trailing G, which never closes, is dropped.
        /// </summary>
        private List<List<System.Windows.Point>> SplitShapes(IList<System.Windows.Point> Shapes)
        {
            var result = new List<List<System.Windows.Point>>();
            if (Shapes.Count == 0)
            {
                return result;
            }

            // Near-duplicates next to each other are removed first, so a repeated start point is
            // not taken as a loop closing straight away.
            Shapes = RemoveDuplicatePoints(Shapes);
            
            bool startNewShape = true;
            List<System.Windows.Point> shape = new List<System.Windows.Point>();
            System.Windows.Point shapeStartPoint = new System.Windows.Point();

            for (int i = 0; i < Shapes.Count; ++ i)
            {
                if (startNewShape)
                {
                    shape.Clear();
                    shapeStartPoint = new System.Windows.Point { X = Shapes[i].X, Y = Shapes[i].Y };
                    shape.Add(shapeStartPoint);
                    startNewShape = false;
                }
                else
                {
                    var cpoint = new System.Windows.Point { X = Shapes[i].X, Y = Shapes[i].Y };
                    shape.Add(cpoint);
                    // closed poligone need contain the same start in the end
                    if (shapeStartPoint.Equals(cpoint))
                    {
                        startNewShape = true;
                        // A copy is stored because the same list is cleared and reused for the
                        // next loop.
                        result.Add(new List<System.Windows.Point>(shape));
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Of each run of adjacent points within 1e-06 of one another, only the last is kept, and
        /// the final point is always kept. Repeats that are not adjacent, such as a loop's closing
        /// point, remain.
        /// </summary>
        private List<System.Windows.Point> RemoveDuplicatePoints(IList<System.Windows.Point> shapes)
        {
            var result = new List<System.Windows.Point>();
            for (int i = 0; i < shapes.Count(); i++)
            {
                if (i == shapes.Count() - 1 || !shapes[i].IsEqual(shapes[i + 1], 1e-06))
                {
                    result.Add(shapes[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Drops every point within 1e-06 of the given point, wherever it appears.
        /// </summary>
        private List<System.Windows.Point> RemoveBackToOutSidePoint(IList<System.Windows.Point> shapes, System.Windows.Point backToOutSidePoint)
        {
            var result = new List<System.Windows.Point>();
            for (int i = 0; i < shapes.Count(); i++)
            {
                if (!shapes[i].IsEqual(backToOutSidePoint, 1e-06))
                {
                    result.Add(shapes[i]);
                }
            }

            return result;
        }
    }
}
