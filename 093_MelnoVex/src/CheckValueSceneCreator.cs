/*
 * Draws a check value as a square SVG ring gauge: a grey track, a green arc whose length is the
 * value in percent, and a bold centred label, all turned red from 100.1 percent up. The UTIL unit
 * taken in the constructor decides through IsRatio whether the label shows the raw value or a
 * percentage. CreateCheckValueImage builds the scene through an SvgCreator and returns the path
 * that its Save call reports.
 */
#region

using System;
using System.Drawing;
using System.Globalization;
using Svg;
using Math = System.Math;
using MelnoVex.Document;
using IxveTix;

#endregion

namespace MelnoVex
{
    public class CheckValueSceneCreator
    {
        #region Fields

        protected readonly DocumentSettings presSetting;
        /// <summary>
        /// Null when variables, its units or UTIL are missing; the label then shows a percentage.
        /// </summary>
        private readonly UnityCheckUnit _utilUnit;

        #endregion

        public CheckValueSceneCreator(DocumentSettings presSetting, Variables variables = null)
        {
            this.presSetting = presSetting;
            _utilUnit = variables?.Units?.UTIL;
        }

        public string CreateCheckValueImage(string path, float widthOfScene, double checkValue,
            EPictureTypes pictureType, PictureHandler documentPicturesDictionary)
        {
            // Snapping residues within 0.0001 of zero stops the ceiling below from turning them
            // into a 1 percent arc.
            if (Numeric.IsZero(checkValue, 0.0001))
            {
                checkValue = 0;
            }
            
            bool isRatio = _utilUnit?.IsRatio == true;

            double percent = checkValue * 100;
            double tolerance = 100.1;
            SvgCreator createScene = new SvgCreator(presSetting,
                new SvgCreatorSetting(path, widthOfScene, widthOfScene, pictureType),
                documentPicturesDictionary, 1000d);
            var rect = new SvgRectangle
            {
                X = new SvgUnit(SvgUnitType.Centimeter, -10), Y = new SvgUnit(SvgUnitType.Centimeter, -10), 
                Width = new SvgUnit(SvgUnitType.Centimeter, 30), Height = new SvgUnit(SvgUnitType.Centimeter, 30), 
                Fill = new SvgColourServer(Color.White)
            };
            createScene.Children.Add(rect);

            // Rounds up: 0.4567 gives 45.67 percent and an arc of 46.
            int value = (int)Math.Ceiling(percent);

            // The ceiling would give 101 here, so a value such as 100.05 is pulled back to a full
            // ring of 100.
            if ((percent >= 100) && (percent < tolerance))
            {
                value = 100;
            }

            int angle = value;
            int xlAngle = 100 - angle;
            Color darkColor = Color.FromArgb(61, 204, 0), lightColor = Color.FromArgb(238, 238, 238);
            Color redColor = Color.FromArgb(255, 0, 0);
            // At or above the tolerance, value exceeds 100, so the arc below is skipped and the
            // red track alone forms the ring.
            if (percent >= tolerance)
            {
                lightColor = redColor;
                darkColor = redColor;
            }

            SvgGroup elementGroup = new SvgGroup();
            float strokeWidth = 3;
            // Makes the circumference 2πr exactly 100 units, so the dash lengths below are
            // percentages.
            float radius = (float)(200.0 / (4 * System.Math.PI));

            var circle2 = new SvgCircle
            {
                CenterX = 0, CenterY = 0, Radius = radius, Fill = new SvgColourServer(Color.White)
            };
            elementGroup.Children.Add(circle2);

            var circle1 = new SvgCircle
            {
                CenterX = 0, CenterY = 0, Radius = radius, Fill = new SvgColourServer(Color.Transparent), 
                Stroke = new SvgColourServer(lightColor), StrokeWidth = strokeWidth
            };
            elementGroup.Children.Add(circle1);

            // A dash of angle plus a gap of 100 - angle spans the circumference once; the offset
            // of 25 moves the arc start by a quarter turn.
            if (angle <= 100)
            {
                var circle = new SvgCircle
                {
                    CenterX = 0, CenterY = 0, Radius = radius, Fill = new SvgColourServer(Color.Transparent),
                    Stroke = new SvgColourServer(darkColor), StrokeWidth = strokeWidth,
                    StrokeDashArray = new SvgUnitCollection {new SvgUnit(angle), new SvgUnit(xlAngle)}, StrokeDashOffset = new SvgUnit(25)
                };
                elementGroup.Children.Add(circle);
            }

            var label = new SvgText { Text = isRatio ? checkValue.ToString("F2", CultureInfo.InvariantCulture) : angle + "%" };
            // Text of 1000 percent or more gets the smaller font so it stays inside the ring.
            if (percent >= 1000)
            {
                label.FontSize = new SvgUnit(9);
            }
            else
            {
                label.FontSize = new SvgUnit(11);
            }
            label.X = new SvgUnitCollection {0f};
            label.Y = new SvgUnitCollection {0};
            label.Fill = new SvgColourServer(darkColor);
            // Shifting by half the measured bounds centres the text on the ring's centre.
            label.Dx = new SvgUnitCollection { -label.Bounds.Width / 2};
            label.Dy = new SvgUnitCollection { label.Bounds.Height / 2};
            label.FontWeight = SvgFontWeight.Bold;
            elementGroup.Children.Add(label);

            createScene.Children.Add(elementGroup);
            createScene.Width = new SvgUnit(SvgUnitType.Centimeter, widthOfScene);
            createScene.Height = new SvgUnit(SvgUnitType.Centimeter, widthOfScene);
            // Covers the ring plus half the stroke on every side, so the stroke is not clipped and
            // the larger background rectangle is cropped to the ring.
            createScene.ViewBox = new SvgViewBox(-radius - strokeWidth / 2, -radius - strokeWidth / 2, radius * 2 + strokeWidth,
                radius * 2 + strokeWidth);

            var imagePath = createScene.Save(false);

            return imagePath;
        }
    }
}
