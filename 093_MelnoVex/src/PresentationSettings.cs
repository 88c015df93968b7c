/*
 * Supplies the drawing styles for cross-section pictures: a PenSetting pairs a colour with a
 * stroke width, and PresentationSettings builds one fixed set of pens and a dimension-line setting
 * in its constructor. Its properties are get-only, but PenSetting has public setters, so a caller
 * holding a pen can still change that pen's colour or width.
 */
using System.Drawing;

namespace MelnoVex
{
    public class PenSetting
    {
        public PenSetting(Color strokeColor, float strokeWidth)
        {
            StrokeColor = strokeColor;
            StrokeWidth = strokeWidth;
        }

        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }
    }

    public class PresentationSettings
    {
        /// <summary>
        /// Colours are built from RGB components, and the boundary colour is shared by both
        /// boundary pens and the tendon duct pen.
        /// </summary>
        public PresentationSettings()
        {
            Color boundaryColor = Color.FromArgb(38, 144, 204);
            Color concreteColor = Color.FromArgb(146, 210, 238);
            Color concreteU2Color = Color.FromArgb(96, 189, 230);
            Color barColor = Color.FromArgb(251, 151, 5);
            Color tendonColor = Color.FromArgb(237, 72, 55);
            Color pressureColor = Color.FromArgb(182, 225, 244);    // light blue
            Color tensionColor = Color.FromArgb(235, 247, 251);
            Color jointColor = Color.FromArgb(196, 120, 226);

            BoundaryPen = new PenSetting(boundaryColor, 1);
            BoundaryPenThin = new PenSetting(boundaryColor, 0.5f);
            BackgroundPen = new PenSetting(Color.White, 1);
            ConcretePen = new PenSetting(concreteColor, 1);
            ConcreteUnit2Pen = new PenSetting(concreteU2Color, 1);
            BarPen = new PenSetting(barColor, 1);
            // The three tendon pens get the same colour and width but are separate instances, so
            // changing one does not change the others.
            PostTendonPen = new PenSetting(tendonColor, 0.3f);
            UnbondedTendonPen = new PenSetting(tendonColor, 0.3f);
            PreTendonPen = new PenSetting(tendonColor, 0.3f);
            TendonDuctPen = new PenSetting(boundaryColor, 0.3f);
            PressurePartPen = new PenSetting(pressureColor, 1f);
            TensionPartPen = new PenSetting(tensionColor, 1f);
            // FontSize is an auto-property initializer, which runs before this constructor body,
            // so it already holds 0.22 when it is passed here.
            DimensionLineSetting = new DimensionLineSetting(ClassValue.dimensionLine, ClassValue.dimensionText, new PenSetting(Color.DimGray, 1), FontSize, EPresentedStrings.Value, EnumVariable.Always);
            ShearLagPen = new PenSetting(Color.Red, 1);
            StressBoundaryPen = new PenSetting(Color.Black, 0.3f);
            // The joint pen has the widest stroke in the set, 3.
            JointPen = new PenSetting(jointColor, 3);
        }

        public double CoeffPressure { get; } = -1;

        public float FontSize { get; } = 0.22f;
        public EPresentedStrings GetPresentedStringSetting { get; } = EPresentedStrings.Value;

        public ELabelExtremeType LabelExtremeType { get; } = ELabelExtremeType.Extremes;

        public PenSetting BoundaryPen { get; }

        public PenSetting BoundaryPenThin { get; }

        public PenSetting BackgroundPen { get; }

        public PenSetting ConcretePen { get; }

        public PenSetting ConcreteUnit2Pen { get; }

        public PenSetting BarPen { get; }

        public PenSetting PostTendonPen { get; }
        public PenSetting UnbondedTendonPen { get; }
        public PenSetting PreTendonPen { get; }
        public PenSetting TendonDuctPen { get; }

        public PenSetting PressurePartPen { get; }

        public PenSetting TensionPartPen { get; }

        public PenSetting ShearLagPen { get; }

        public PenSetting StressBoundaryPen { get; }

        public DimensionLineSetting DimensionLineSetting { get; }

        public PenSetting JointPen { get; }
    }
}
