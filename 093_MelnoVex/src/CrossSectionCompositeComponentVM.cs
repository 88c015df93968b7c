/*
 * Outline, openings, joints and transformation point of a composite section, with a copy
 * constructor that gives the copy its own containers.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class CrossSectionCompositeComponentVM
    {
        public CrossSectionCompositeComponentVM()
        {
            Outline = new Points2dArrayVM();
            Openings = new List<OpeningVM>();
            Joints = new List<JointVM>();
            TransformationCgPoint = null;
        }

        public CrossSectionCompositeComponentVM(CrossSectionCompositeComponentVM source)
        {
            // The copied outline gets ID 0 whatever the source ID was. The opening and joint lists
            // are new but hold the same item objects as the source.
            Outline = new Points2dArrayVM(source.Outline,0);
            Openings = new List<OpeningVM>(source.Openings);
            Joints = new List<JointVM>(source.Joints);
            TransformationCgPoint = source.TransformationCgPoint != null ? new Point2D(source.TransformationCgPoint.X,source.TransformationCgPoint.Y) : null;
        }
        public Points2dArrayVM Outline { get; set; }
        public List<OpeningVM> Openings { get; set; }
        public List<JointVM> Joints { get; set; }

        public Point2D TransformationCgPoint { get; set; }
    }
}
