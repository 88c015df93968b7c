/*
 * Concrete cross-section part with an outline, openings, an age and an optional transformation
 * point, plus the opening record it uses. The part's presentation type is always eConcrete. Its
 * presentation names are built from a fixed text and the item name.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex
{
    public class OpeningVM
    {
        public OpeningVM(Points2dArrayVM opening, bool existComponentInOpening)
        {
            Opening = opening;
            ExistComponentInOpening = existComponentInOpening;
        }
        public Points2dArrayVM Opening { get; private set; }
        public bool ExistComponentInOpening { get; private set; }
    }
    public class CrossSectionComponentVM : BaseItemVM
    {
        public CrossSectionComponentVM(int id, VALTETIAString name, double age) : base(id, name, MelnoVex.PresentationType.eConcrete)
        {
            // Outline starts null, so it must be assigned before anything reads its points;
            // Openings starts as an empty list.
            Outline = null;
            Openings = new List<OpeningVM>();
            Age = age;
            TransformationCgPoint = null;
        }
        public Points2dArrayVM Outline { get; set; }
        public List<OpeningVM> Openings { get; set; }
        public double Age { get; set; }

        public Point2D TransformationCgPoint { get; set; }

        public override VALTETIAString PresentationName
        {
            get
            {
                return new VALTETIAStringTranslate("GUI_Unit");
            }
        }

        public override VALTETIAString PresentationNameWithName
        {
            get
            {
                return PresentationName + " " + Name;
            }
        }
    }
}
