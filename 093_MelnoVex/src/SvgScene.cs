/*
 * Builds an SVG drawing scene as a group whose children are dimension lines, axes, labels and
 * text. Model coordinates are multiplied by a scale factor, 1000 by default, and Y is negated when
 * they become SVG units. The factory methods pass this scene and its scale into each element's
 * constructor. Some of them append the result to Children, while others only return it. Text goes
 * through CreateISvgText, which picks a span-building path by the string's runtime type and ends
 * in FinalizeText, where each text gets its own nested child scene. Bounds is widened by a mutable
 * margin, which SvgScenesGrid reads when it places scenes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using Point = System.Windows.Point;

using Svg;
using Svg.Transforms;

namespace MelnoVex
{
    public class SvgScene : SvgGroup
    {
        /// <summary>
        /// Starts as an all-zero margin through the implicit float conversion in the constructor.
        /// SetMargin changes this one instance rather than replacing it, and Bounds reads it on
        /// every access.
        /// </summary>
        protected SvgSceneMargin svgSceneMargin;
        /// <summary>
        /// Factor from model units to SVG units, used by CreateSvgUnit and handed to most created
        /// elements. It is readonly, so a scene's scale is fixed at construction.
        /// </summary>
        readonly protected double sceneScale;

        /// <summary>
        /// Transforms gets a fresh collection so Rotate and the grid's Insert(0, …) have a list to
        /// work on. The literal 0 converts through float and then through SvgSceneMargin's implicit
        /// operator into a margin of zero on all four sides.
        /// </summary>
        public SvgScene(SvgDefinitionList svgDefinitionList, double sceneScale = 1000)
        {
            Transforms = new SvgTransformCollection();
            this.sceneScale = sceneScale;
            svgSceneMargin = 0;
            SvgDefinitionList = svgDefinitionList;
        }


        public SvgDefinitionList SvgDefinitionList { get; }

        public double SceneScale => sceneScale;

        /// <summary>
        /// The margin is in the same units as Bounds and is not multiplied by sceneScale.
        /// </summary>
        public void SetMargin(float margin)
        {
            svgSceneMargin.SetMargin(margin);
        }

        public void SetMargin(float top, float right, float bottom, float left)
        {
            svgSceneMargin.SetMargin(top, right, bottom, left);
        }

        /// <summary>
        /// Grows the group's own bounds outward by the margin. Left and top move the origin back
        /// and are added to the size, while right and bottom only add to the size. For example,
        /// base X = 10 and Width = 100 with Left = 5 and Right = 3 give X = 5 and Width = 108.
        /// </summary>
        public override RectangleF Bounds
        {
            get
            {
                // Start with the base bounds
                RectangleF baseBounds = base.Bounds;

                // Increase the bounds based on the svgSceneMargin
                baseBounds.X -= svgSceneMargin.Left;
                baseBounds.Width += svgSceneMargin.Left;
                baseBounds.Width += svgSceneMargin.Right;

                baseBounds.Y -= svgSceneMargin.Top;
                baseBounds.Height += svgSceneMargin.Top;
                baseBounds.Height += svgSceneMargin.Bottom;

                return baseBounds;
            }
        }

        public enum EDimensionLineType
        {
            NotDefined = 0,
            HorizontalTop = 1,
            HorizontalBottom = 2,
            VerticalLeft = 3,
            VerticalRight = 4,
            General = 5
        }

        public void CreateDimensionLine(Variables variables, IList<Point2D> points, EDimensionLineType eDimensionLineType, DimensionLineSetting dimensionLineSetting, double planeOfStrainAngle = 0, bool offsetDimLine = true, IList<double> userValues = null, bool avoidExistingDimLines = true)
        {
            // A null list or one with fewer than two points adds nothing.
            if (points == null || points.Count < 2) return;
            // The new element is appended to Children after construction, so it is drawn above
            // everything already in the scene.
            SvgDimensionLineScene svgDimensionLine = new(variables, this, points, eDimensionLineType, dimensionLineSetting, planeOfStrainAngle, sceneScale, offsetDimLine, userValues, avoidExistingDimLines);
            Children.Add(svgDimensionLine);
        }

        /// <summary>
        /// Like the other factories that return their element, this one only constructs the cross
        /// mark with this scene as owner and does not add it to Children here.
        /// </summary>
        public SvgCrossMark CreateCrossMark(Point2D point, SvgClassSettingsLine classSettingsLine, float size = 1)
        {
            return new SvgCrossMark(this, point, classSettingsLine, size, sceneScale);
        }

        public SvgCustomPolygon CreatePolygon(IList<Point2D> points, SvgClassSettingsPolygon svgClassSettingsPolygon)
        {
            return new SvgCustomPolygon(this, points, svgClassSettingsPolygon);
        }

        public SvgCustomPolyline CreatePolyLine(IList<Point2D> points, SvgClassSettingsPolyLine svgClassSettingsPolyLine, bool scale = true, float fillOpacity = 0)
        {
            return new SvgCustomPolyline(this, points, svgClassSettingsPolyLine, scale, fillOpacity);
        }

        public void CreateSingleAxis(Point2D startPoint, Point2D endPoint, bool labelAxis, VALTETIAString label, TextProperties textProperties, ClassValue lineClassValue)
        {
            // Either end missing makes the call a no-op.
            if (startPoint == null || endPoint == null) return;
            Children.Add(new SvgAxis(SvgDefinitionList, startPoint, endPoint, sceneScale, labelAxis, label, textProperties, lineClassValue));
        }

        public void CreateAxis(Point2D leftBottomPoint, Point2D rightTopPoint, Point2D middlePoint, bool labelAxis, VALTETIAString labelH, VALTETIAString labelV, TextProperties textProperties, ClassValue lineClassValue)
        {
            // The horizontal axis runs at the middle point's Y from the left-bottom X to the
            // right-top X. The vertical axis runs at the middle point's X from the bottom Y to the
            // top Y. Example: corners (0, 0) and (10, 6) with middle (4, 2) give (0, 2)–(10, 2)
            // and (4, 0)–(4, 6). Unlike CreateSingleAxis, none of the three points is checked for
            // null.
            Point2D point1 = new(leftBottomPoint.X, middlePoint.Y);
            Point2D point2 = new(rightTopPoint.X, middlePoint.Y);
            Point2D point3 = new(middlePoint.X, leftBottomPoint.Y);
            Point2D point4 = new(middlePoint.X, rightTopPoint.Y);
            Children.Add(new SvgAxis(SvgDefinitionList, point1, point2, sceneScale, labelAxis, labelH, textProperties, lineClassValue));

            // Vertical axis text is on the left of the axis.
            TextProperties textPropertiesVertical = new(textProperties, SvgCustomText.ETextAlignments.Top);

            Children.Add(new SvgAxis(SvgDefinitionList, point3, point4, sceneScale, labelAxis, labelV, textPropertiesVertical, lineClassValue));
        }

        public SvgArrow CreateArrow(Point2D arrowPoint, Vector arrowOrientation, float arrowLength, SvgClassSettingsLine classSettingsLine, EArrowTypes arrowType = EArrowTypes.IncludeArrowLine)
        {
            // A missing anchor point returns null, so callers have to handle a null arrow.
            if (arrowPoint == null) return null;
            return new SvgArrow(this, arrowPoint, arrowOrientation, classSettingsLine, arrowLength, sceneScale, arrowType);
        }

        public SvgCustomLine CreateLine(Point2D point1, Point2D point2, SvgClassSettingsLine classSettingsLine)
        {
            // Null ends return null instead of reaching the coordinate overload.
            if (point1 == null || point2 == null) return null;
            return CreateLine(point1.X, point1.Y, point2.X, point2.Y, classSettingsLine);
        }

        public SvgCustomLine CreateLine(double x1, double y1, double x2, double y2, SvgClassSettingsLine classSettingsLine)
        {
            // Coordinates are wrapped in WPF points as given. Unlike CreateSvgUnit, there is no
            // sceneScale multiplication or Y negation here.
            return new SvgCustomLine(this, new Point(x1, y1), new Point(x2, y2), classSettingsLine);
        }

        /// <summary>
        /// Create a circle
        /// </summary>
        public SvgCustomCircle CreateCircle(Point2D centrePoint, double diameter, SvgClassSettingsCircle svgClassSettingsCircle)
        {
            return new SvgCustomCircle(this, new Circle(centrePoint, diameter), svgClassSettingsCircle);
        }

        /// <summary>
        /// Create a circle with specified stroke and fill
        /// </summary>
        public SvgCustomDot CreateDot(Point2D centrePoint, double diameter, SvgClassSettingsCircle svgClassSettingsCircle)
        {
            // The diameter is narrowed to float, whereas CreateCircle passes it unchanged into a
            // Circle.
            return new SvgCustomDot(this, centrePoint, (float)diameter, svgClassSettingsCircle);
        }

        /// <summary>
        /// Each call appends another rotation to Transforms, so repeated calls accumulate rather
        /// than replace. Angle and centre are narrowed to float.
        /// </summary>
        public void Rotate(double angle, double centerX, double centerY)
        {
            Transforms.Add(new SvgRotate((float)angle, (float)centerX, (float)centerY));
        }
        /// <summary>
        /// With no centre given, the rotation is about the scene's origin.
        /// </summary>
        public void Rotate(double angle)
        {
            Transforms.Add(new SvgRotate((float)angle));
        }

        /// <summary>
        /// Copies references to the other scene's children into this one. The other scene's own
        /// Transforms, such as its rotations, and its margin are not carried over.
        /// </summary>
        public void AddSceneToScene(SvgScene scene)
        {
            foreach (var child in scene.Children)
            {
                Children.Add(child);
            }
        }

        internal SvgUnit CreateSvgUnit(double x, bool coordinateY = false)
        {
            return CreateSvgUnit((float)x, coordinateY);
        }


        /// <summary>
        /// Multiplies by sceneScale. A Y coordinate is also negated, so larger model Y values lie
        /// higher in SVG, whose Y axis points down. With the default scale 1000, x = 0.25 gives
        /// 250, and the same value as a Y coordinate gives -250.
        /// </summary>
        internal SvgUnit CreateSvgUnit(float x, bool coordinateY = false)
        {
            if (coordinateY == false)
            {
                return new SvgUnit(x * (float)sceneScale);
            }
            else
            {
                return new SvgUnit((x * (float)sceneScale) * -1);
            }

        }

        /// <summary>
        /// Erstellt eine Textausgabe mit dem Text aus der übersetzungsdatei und fügt Formatierungstags für Hoch/Tief stellen hinzu
        /// </summary>
        public ISvgText CreateISvgText(VALTETIAString text, Point2D point, TextProperties textProperties, bool addToScene = true)
        {
            // Subtypes are tested before the general case, so numbers and composed strings get
            // their own span building. Everything else falls to CreateTextAsString; a null text
            // ends there as well and yields null.
            if (text is VALTETIAStringNumber valtetiaStringNumber)
            {
                return CreateTextAsNumber(valtetiaStringNumber, point, textProperties, addToScene);
            }
            else if (text is VALTETIAStringItConsistsOf valtetiaStringItConsistsOf)
            {
                return CreateTextComposed(valtetiaStringItConsistsOf, point, textProperties, addToScene);
            }
            else
            {
                return CreateTextAsString(text, point, textProperties, addToScene);
            }
        }

        public SvgCustomText CreateTextAsNumber(VALTETIAStringNumber valtetiaStringNumber, Point2D point, TextProperties textProperties, bool addToScene = true)
        {
            // A null number yields null and creates nothing.
            if (valtetiaStringNumber == null) return null;

            var textObj = new SvgCustomText();
            AddNumberSpans(textObj, valtetiaStringNumber);

            return FinalizeText(textObj, point, textProperties, addToScene);
        }

        /// <summary>
        /// Creates a composed text from VALTETIAStringItConsistsOf by adding spans for each element.
        /// </summary>
        private SvgCustomText CreateTextComposed(VALTETIAStringItConsistsOf composed, Point2D point, TextProperties textProperties, bool addToScene = true)
        {
            // A null or empty list yields null without creating a text element.
            if (composed == null || composed.Strings == null || composed.Strings.Count == 0) return null;

            var textObj = new SvgCustomText();

            // Parts are appended in list order into one text element. Number parts use the same
            // presentation switch as CreateTextAsNumber, and every other part is treated as a
            // plain or translated string.
            foreach (var elem in composed.Strings)
            {
                if (elem is VALTETIAStringNumber num)
                {
                    AddNumberSpans(textObj, num);
                }
                else
                {
                    AddStringSpan(textObj, elem);
                }
            }

            return FinalizeText(textObj, point, textProperties, addToScene);
        }

        /// <summary>
        /// Common finalization: positions the text element, applies color and background.
        /// </summary>
        private SvgCustomText FinalizeText(SvgCustomText textObj, Point2D point, TextProperties textProperties, bool addToScene)
        {
            // Empty text returns null before anything is added, so no empty child scene is
            // created.
            if (!textObj.HasContent) return null;

            // Each text gets its own child scene with the fixed scale 1000, independent of this
            // scene's sceneScale. That child scene is attached to Children before the text is
            // initialised into it.
            var textScene = new SvgScene(SvgDefinitionList, 1000);
            Children.Add(textScene);

            // The position goes through this scene's CreateSvgUnit, so it is scaled by this
            // scene's sceneScale and its Y is negated. The text unit is given as centimetres.
            textObj.Initialize(textScene,
                CreateSvgUnit(point.X),
                CreateSvgUnit(point.Y, coordinateY: true),
                SvgCustomText.ETextUnit.Centimeter,
                textProperties, addToScene);

            // Stroke colour is set only when present, while background opacity is always applied.
            if (textProperties.StrokeColor.HasValue)
            {
                textObj.SetColor(textProperties.StrokeColor.Value);
            }
            textObj.SetBackgroundOpacity(textProperties.BackgroundOpacity);

            return textObj;
        }

        /// <summary>
        /// Converts a VALTETIAStringNumber into spans according to its PresentedStrings value.
        /// </summary>
        private void AddNumberSpans(SvgCustomText textObj, VALTETIAStringNumber valtetiaStringNumber)
        {
            // The unit type name comes through null-conditional access and is null when the
            // dependent value or its unit is absent. AddUnitSpan then leaves out the type
            // attribute.
            var docValue = valtetiaStringNumber.DocumentDoubleValueHtml;
            var presented = valtetiaStringNumber.PresentedStrings;
            string unitType = docValue.DependentValue?.Unit?.Name;

            // Each presentation mode appends its spans in reading order. For
            // TeXAbbreviationEqualsValueAndUnit with abbreviation F, value 12.5 and unit kN, the
            // spans are F, " = ", 12.5, " " and kN.
            switch (presented)
            {
                case EPresentedStrings.Value:
                    AddValueSpan(textObj, docValue);
                    break;

                case EPresentedStrings.ValueUnit:
                // Both modes produce the same spans. When the unit abbreviation is empty, the unit
                // span is skipped but the separating space span is still added.
                case EPresentedStrings.ValueUnitHtml:
                    AddValueSpan(textObj, docValue);
                    AddStaticSpan(textObj, " ");
                    AddUnitSpan(textObj, docValue.TeXUnitAbbrevitation, unitType);
                    break;

                case EPresentedStrings.HtmlAbbreviation:
                    AddAbbreviationSpan(textObj, docValue.TeXAbbrevitation);
                    break;

                case EPresentedStrings.Unit:
                    AddUnitSpan(textObj, docValue.TeXUnitAbbrevitation, unitType);
                    break;

                case EPresentedStrings.UnitInSquareBrackets:
                    // The brackets are written only together with a non-empty unit, so an empty
                    // unit adds no span at all rather than a bare [].
                    if (!string.IsNullOrEmpty(docValue.TeXUnitAbbrevitation))
                    {
                        AddStaticSpan(textObj, "[");
                        AddUnitSpan(textObj, docValue.TeXUnitAbbrevitation, unitType);
                        AddStaticSpan(textObj, "]");
                    }
                    break;

                case EPresentedStrings.TeXAbbreviationEqualsValue:
                    AddAbbreviationSpan(textObj, docValue.TeXAbbrevitation);
                    AddStaticSpan(textObj, " = ");
                    AddValueSpan(textObj, docValue);
                    break;

                case EPresentedStrings.TeXAbbreviationEqualsValueAndUnit:
                    AddAbbreviationSpan(textObj, docValue.TeXAbbrevitation);
                    AddStaticSpan(textObj, " = ");
                    AddValueSpan(textObj, docValue);
                    AddStaticSpan(textObj, " ");
                    AddUnitSpan(textObj, docValue.TeXUnitAbbrevitation, unitType);
                    break;

                case EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets:
                    // The abbreviation is always written. The bracketed unit, with a leading
                    // space, follows only when a unit abbreviation exists.
                    AddAbbreviationSpan(textObj, docValue.TeXAbbrevitation);
                    if (!string.IsNullOrEmpty(docValue.TeXUnitAbbrevitation))
                    {
                        AddStaticSpan(textObj, " [");
                        AddUnitSpan(textObj, docValue.TeXUnitAbbrevitation, unitType);
                        AddStaticSpan(textObj, "]");
                    }
                    break;

                default:
                    // Any other presentation mode falls back to the bare value.
                    AddValueSpan(textObj, docValue);
                    break;
            }
        }

        /// <summary>
        /// Adds a span for a VALTETIAString (translation key or literal string).
        /// </summary>
        private void AddStringSpan(SvgCustomText textObj, VALTETIAString valtetiaString)
        {
            // Null strings and empty values add nothing.
            if (valtetiaString == null || string.IsNullOrEmpty(valtetiaString.Value)) return;
            string text = DecodeHtmlEntities(valtetiaString.Value);
            // Translated strings store their key in dt-k, and other strings store their undecoded
            // value in dt-s. The attribute keeps the raw text while the visible text is
            // entity-decoded.
            var attrs = valtetiaString.Type == StringType.Translate
                ? new Dictionary<string, string> { { "dt-k", valtetiaString.KeyValue } }
                : new Dictionary<string, string> { { "dt-s", valtetiaString.Value } };

            textObj.AddSpansFromText(text, attrs);
        }

        /// <summary>
        /// Adds a span for a value from DocumentDoubleValueHtml.
        /// </summary>
        private void AddValueSpan(SvgCustomText textObj, DocumentDoubleValueHtml docValue)
        {
            string text = DecodeHtmlEntities(docValue.Value);
            // The value's own attributes are copied into a new dictionary, and class is then set
            // to convert, overwriting any class already present.
            var attrs = new Dictionary<string, string>(docValue.Attributes) { ["class"] = "convert" };
            textObj.AddSpan(text, attrs);
        }

        /// <summary>
        /// Adds a span for a value symbol (TeX) or abbreviation (plain text).
        /// </summary>
        private void AddAbbreviationSpan(SvgCustomText textObj, string abbreviation)
        {
            // dt-s keeps the abbreviation as given, while the visible text has its entities
            // decoded.
            string text = DecodeHtmlEntities(abbreviation);
            var attrs = new Dictionary<string, string>
            {
                { "class", "convert" },
                { "dt-s", abbreviation }
            };
            textObj.AddSpansFromText(text, attrs);
        }

        /// <summary>
        /// Adds a span for a static string like " " or "[" or "]" or " = ".
        /// </summary>
        private void AddStaticSpan(SvgCustomText textObj, string text)
        {
            // Separators are added as one span each, without entity decoding, and empty strings
            // add nothing.
            if (string.IsNullOrEmpty(text)) return;

            var attrs = new Dictionary<string, string>
            {
                { "class", "convert" },
                { "dt-s", text }
            };
            textObj.AddSpan(text, attrs);
        }

        /// <summary>
        /// Adds a span for a unit symbol with unit type metadata.
        /// </summary>
        private void AddUnitSpan(SvgCustomText textObj, string unitAbbreviation, string unitType)
        {
            // An empty unit adds nothing, which matches the non-empty checks the bracket cases
            // make before writing their brackets.
            if (string.IsNullOrEmpty(unitAbbreviation)) return;

            string text = DecodeHtmlEntities(unitAbbreviation);
            var attrs = new Dictionary<string, string>
            {
                { "class", "convert" },
                { "dt-u", unitAbbreviation }
            };
            // dt-t is present only when the unit's type name is known.
            if (!string.IsNullOrEmpty(unitType))
            {
                attrs.Add("dt-t", unitType);
            }

            textObj.AddSpansFromText(text, attrs);
        }

        private string DecodeHtmlEntities(string text)
        {
            // Null and empty input is returned unchanged.
            if (string.IsNullOrEmpty(text)) return text;
            // Only substrings shaped like an entity are decoded, one match at a time. Such a
            // substring is an ampersand, then characters other than ';' or whitespace, then ';'.
            // For example, "kN&middot;m" becomes "kN·m", while "a & b" has no match and stays as
            // it is.
            return System.Text.RegularExpressions.Regex.Replace(text, @"&[^;\s]+;", m =>
            {
                return System.Net.WebUtility.HtmlDecode(m.Value);
            });
        }

        /// <summary>
        /// Erstellt eine Text element nur mit einem String
        /// </summary>
        public SvgCustomText CreateTextAsString(VALTETIAString translatedText, Point2D point, TextProperties textProperties, bool addToScene = true)
        {
            // A null string yields null and creates nothing.
            if (translatedText == null) return null;

            var textObj = new SvgCustomText();
            AddStringSpan(textObj, translatedText);

            return FinalizeText(textObj, point, textProperties, addToScene);
        }

        public void CreateCircleLabel(VALTETIAString label, Point2D startPoint, double angle, double length, SvgClassSettingsLabel svgClassSettingsLabel, float backgroundOpacity = 1)
        {
            // Text settings are derived from the label settings, using its text class, font size
            // and pen colour. Right alignment, the given background opacity and the angle are
            // added, and the label is appended to Children here.
            Children.Add(new SvgCircleLabel(SvgDefinitionList, label, startPoint, length, sceneScale, svgClassSettingsLabel, new TextProperties(new SvgClassSettingsText(svgClassSettingsLabel.ClassValueText, svgClassSettingsLabel.FontSize, svgClassSettingsLabel.Pen.StrokeColor), SvgCustomText.ETextAlignments.Right, false, backgroundOpacity, angle)));
        }
        public void CreateLineLabel(VALTETIAString label, Point2D startPoint, double angle, double length, SvgClassSettingsLabel svgClassSettingsLabel, float backgroundOpacity = 1)
        {
            // Built the same way as CreateCircleLabel, but produces a line label.
            Children.Add(new SvgLineLabel(SvgDefinitionList, label, startPoint, length, sceneScale, svgClassSettingsLabel, new TextProperties(new SvgClassSettingsText(svgClassSettingsLabel.ClassValueText, svgClassSettingsLabel.FontSize, svgClassSettingsLabel.Pen.StrokeColor), SvgCustomText.ETextAlignments.Right, false, backgroundOpacity, angle)));
        }

        public SvgMomentArrow CreateMomentArrow(Point2D center, bool positive, double radius, SvgClassSettingsLine svgClassSettingsLine, float arrowLength)
        {
            return new SvgMomentArrow(this, center, positive, radius, svgClassSettingsLine, arrowLength, sceneScale);
        }

        public SvgRangeLegendScene CreateRangeLegend(Variables variables, List<Color> colorsStrings, double minValue, double maxValue, float fontSize)
        {
            return new SvgRangeLegendScene(variables, this, colorsStrings, minValue, maxValue, fontSize, sceneScale);
        }


        /// <summary>
        /// Create Angular Dimension
        /// </summary>
        public SvgAngularDimension CreateAngularDimension(VALTETIAString text, Arc arc, SvgClassSettingsLabel svgClassSettingsLabel, bool insideArrows, bool angleLines)
        {
            // Uses the same derived text settings as the label methods, but with background
            // opacity 1 and angle 0. It only returns the dimension without adding it to Children.
            return new SvgAngularDimension(this, text, arc, svgClassSettingsLabel, new TextProperties(new SvgClassSettingsText(svgClassSettingsLabel.ClassValueText, svgClassSettingsLabel.FontSize, svgClassSettingsLabel.Pen.StrokeColor), SvgCustomText.ETextAlignments.Right, false, 1, 0), sceneScale, insideArrows, angleLines);
        }
    }
}
