/*
 * Builds an SVG text element that lives inside a parent scene and is positioned through transforms
 * added to that scene. Its content comes from a plain string, from a list of flagged fragments, or
 * is built up through AddSpan or AddSpansFromText and then Initialize, which does nothing until at
 * least one span exists. InitializeText adds a rotation and a shared translate to the parent
 * scene's transforms. AdjustTextAlignment and the offset methods then rewrite that translate from
 * the anchor x/y, the measured text bounds and the stored offset. Scale recomputes font sizes and
 * span shifts from a width ratio when class attributes are off, then realigns the text and resizes
 * the optional background polygon.
 */
using System.Collections.Generic;
using Svg;
using Svg.Transforms;
using System.Drawing;
using System;
using System.Linq;
using static MelnoVex.ISvgText;


namespace MelnoVex
{
    public class SvgCustomText : SvgText, ISvgText, IScalableSvgElement
    {
        private SvgScene _svgParentScene;
        private bool _backgroundRect;
        private SvgCustomPolygon _backgroundPolygon;
        private float offsetX;
        private float offsetY;
        /// <summary>
        /// Translate that InitializeText adds to the parent scene; AdjustTextAlignment resets it to
        /// the anchor and SetOffset adds the stored offset, so it stays null until initialization.
        /// </summary>
        private SvgTranslate svgTranslate;
        private ETextAlignments textAlignment;
        private SvgUnit x;
        private SvgUnit y;
        /// <summary>
        /// Shift of the last shifted span, kept so that the next normal span added through AddSpan
        /// can undo it with the opposite Dy.
        /// </summary>
        private ETextVerticalPosition _lastVerticalPosition;

        public enum ETextUnit
        {
            Pixel,
            Point,
            Centimeter
        }

        /// <summary>
        /// Combinable flags. AdjustTextAlignment tests only Left, MiddleHorizontal, Bottom and
        /// MiddleVertical; Right has the value zero and adds no shift.
        /// </summary>
        [Flags]
        public enum ETextAlignments
        {
            Right = 0,
            Left = 1,
            MiddleHorizontal = 2,
            Top = 4,
            Bottom = 8,
            MiddleVertical = 16
        }

        /// <summary>
        /// The text is set before InitializeText so that the alignment step inside it can measure
        /// the bounds.
        /// </summary>
        public SvgCustomText(SvgScene svgParentScene, string text, SvgUnit x, SvgUnit y, ETextUnit eTextUnit, bool addToScene, TextProperties textProperties)
        {
            Text = text;
            InitializeText(svgParentScene, x, y, eTextUnit, textProperties, addToScene);
        }

        /// <summary>
        /// Each flagged fragment gets Dy 1, and the first unflagged fragment after flagged ones
        /// gets Dy -1 to return to the baseline. Example: [(false,"m"),(true,"2"),(false,"x")]
        /// gives no Dy, 1 and -1. Whitespace-only fragments are dropped, and if none remain the
        /// element is neither transformed nor added to the scene.
        /// </summary>
        public SvgCustomText(SvgScene svgParentScene, List<(bool isSuperScript, string text)> textValues, SvgUnit x, SvgUnit y, ETextUnit eTextUnit, bool addToScene, TextProperties textProperties)
        {
            bool isBelow = false;
            foreach (var textValue in textValues)
            {
                bool isSuperScript = textValue.isSuperScript;
                string text = textValue.text;
                // Check if the text is not null or empty
                if (!string.IsNullOrWhiteSpace(text))
                {
                    SvgTextSpan span = new SvgTextSpan();
                    span.Text = text;
                    
                    // Set the Dy attribute for subscript
                    if (isSuperScript)
                    {
                        span.Dy = new SvgUnitCollection { new SvgUnit(1f) };
                        isBelow = true;
                    }
                    else
                    {
                        if (isBelow)
                        {
                            span.Dy = new SvgUnitCollection { new SvgUnit(-1f) };
                            isBelow = false;
                        }
                    }

                    // Add span to the parent element
                    this.Children.Add(span);
                }
            }

            // Proceed only if there are children
            if (this.Children.Count > 0)
            {
                InitializeText(svgParentScene, x, y, eTextUnit, textProperties, addToScene);
            }
        }

        /// <summary>
        /// Used for the incremental path: add spans first, then call Initialize.
        /// </summary>
        internal SvgCustomText()
        {
        }

        /// <summary>
        /// A non-normal position sets Dy to that enum's integer value and remembers it. The next
        /// normal span gets the negated value once, which returns it to the baseline, and the
        /// memory resets to Normal. Whitespace-only text is ignored and leaves the memory
        /// unchanged. Attributes are copied onto the span, and a repeated key overwrites the
        /// earlier value.
        /// </summary>
        internal void AddSpan(string text, Dictionary<string, string> attributes = null, ETextVerticalPosition verticalPosition = ETextVerticalPosition.Normal)
        {
            if (string.IsNullOrWhiteSpace(text))
                return;

            SvgTextSpan span = new SvgTextSpan();
            span.Text = text;

            if (verticalPosition != ETextVerticalPosition.Normal)
            {
                span.Dy = new SvgUnitCollection { new SvgUnit((int)verticalPosition) };
                _lastVerticalPosition = verticalPosition;
            }
            else if (_lastVerticalPosition != ETextVerticalPosition.Normal)
            {
                span.Dy = new SvgUnitCollection { new SvgUnit(-(int)_lastVerticalPosition) };
                _lastVerticalPosition = ETextVerticalPosition.Normal;
            }

            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    span.CustomAttributes[attribute.Key] = attribute.Value;
                }
            }

            this.Children.Add(span);
        }

        /// <summary>
        /// Splits the string on &lt;sub&gt;…&lt;/sub&gt; and &lt;sup&gt;…&lt;/sup&gt; pairs: plain
        /// runs become normal spans and tag contents become shifted spans. Tags are not nested, and
        /// the earliest opening tag is handled first. Example: 'H&lt;sub&gt;2&lt;/sub&gt;O' yields
        /// 'H' normal, '2' subscript, and 'O' normal with the reverse shift.
        /// </summary>
        internal void AddSpansFromText(string text, Dictionary<string, string> attributes = null)
        {
            if (string.IsNullOrEmpty(text))
                return;

            if (!text.Contains("<sub>") && !text.Contains("<sup>"))
            {
                AddSpan(text, attributes, ETextVerticalPosition.Normal);
                return;
            }

            int position = 0;
            while (position < text.Length)
            {
                int subStart = text.IndexOf("<sub>", position);
                int supStart = text.IndexOf("<sup>", position);
                int tagStart = -1;
                bool isSubscript = false;
                // Takes whichever opening tag comes first; if neither is found, tagStart stays -1
                // and the rest of the string becomes one normal span.
                if (subStart >= 0 && (supStart < 0 || subStart < supStart))
                {
                    tagStart = subStart;
                    isSubscript = true;
                }
                else if (supStart >= 0)
                {
                    tagStart = supStart;
                }

                if (tagStart < 0)
                {
                    AddSpan(text.Substring(position), attributes, ETextVerticalPosition.Normal);
                    return;
                }

                if (tagStart > position)
                {
                    AddSpan(text.Substring(position, tagStart - position), attributes, ETextVerticalPosition.Normal);
                }

                string closingTag = isSubscript ? "</sub>" : "</sup>";
                int closingStart = text.IndexOf(closingTag, tagStart);
                // An opening tag with no closing tag is kept literally, together with everything
                // after it, as one normal span.
                if (closingStart < 0)
                {
                    AddSpan(text.Substring(tagStart), attributes, ETextVerticalPosition.Normal);
                    return;
                }

                // Both opening tags are five characters long and both closing tags six. In
                // 'H<sub>2</sub>O' the tag starts at 1, the content at 6 and the closing tag at 7,
                // so scanning resumes at 13.
                int contentStart = tagStart + 5;
                string content = text.Substring(contentStart, closingStart - contentStart);
                AddSpan(content, attributes, isSubscript ? ETextVerticalPosition.Subscript : ETextVerticalPosition.Superscript);
                position = closingStart + 6;
            }
        }

        /// <summary>
        /// Ends the incremental path; callers can check HasContent first, because with no spans
        /// nothing is initialized.
        /// </summary>
        internal void Initialize(SvgScene svgParentScene, SvgUnit x, SvgUnit y, ETextUnit eTextUnit, TextProperties textProperties, bool addToScene)
        {
            if (this.Children.Count > 0)
            {
                InitializeText(svgParentScene, x, y, eTextUnit, textProperties, addToScene);
            }   
        }

        internal bool HasContent => this.Children.Count > 0;

        /// <summary>
        /// In class mode the text's class value is appended to any existing value of that
        /// attribute, separated by a space. Otherwise the requested size is kept in CustomFontSize
        /// and the SVG font size is set to 1 until Scale computes the real size.
        /// </summary>
        private void InitializeText(SvgScene svgParentScene, SvgUnit x, SvgUnit y, ETextUnit eTextUnit, TextProperties textProperties, bool addToScene)
        {
            if (SvgCreator.UseClassAttribute())
            {
                string currentClassesValues = "";
                if (CustomAttributes.ContainsKey(textProperties.SvgClassSettingsText.ClassAttributeName))
                {
                    currentClassesValues = CustomAttributes[textProperties.SvgClassSettingsText.ClassAttributeName] + " ";
                }
                CustomAttributes[textProperties.SvgClassSettingsText.ClassAttributeName] = currentClassesValues + textProperties.SvgClassSettingsText.ClassAttributeValue;
            }
            else
            {
                //Set FontSize in SVG to 1
                CustomFontSize = textProperties.FontSize;
                FontSize = new SvgUnit(1);
            }

            this.x = x;
            this.y = y;
            // The rotation about the anchor and then the translate go on the parent scene's
            // transform list, not on this element. Alignment has to run after the translate exists
            // because it writes into it.
            svgParentScene.Transforms.Add(new SvgRotate((float)textProperties.Angle, x, y));
            svgTranslate = new SvgTranslate(0, 0);
            svgParentScene.Transforms.Add(svgTranslate);
            TextUnit = eTextUnit;
            this.textAlignment = textProperties.TextAlignment;
            _svgParentScene = svgParentScene;
            AdjustTextAlignment();
            // The background flag must be stored before AddToScene, which reads it to decide
            // whether to create the polygon.
            _backgroundRect = textProperties.BackgroundRect;
            if (addToScene)
            {
                AddToScene();
            }
        }


        /// <summary>
        /// Replaces the stored offset and adds it to the current translate. AdjustTextAlignment
        /// applies the stored offset again, so it survives realignment. Two AddOffset calls in a
        /// row add both values until the next realignment.
        /// </summary>
        public void AddOffset(float offsetX, float offsetY)
        {
            this.offsetX = offsetX;
            this.offsetY = offsetY;

            SetOffset();
        }
        private void SetOffset()
        {
            svgTranslate.X += offsetX;
            svgTranslate.Y += offsetY;
        }



        /// <summary>
        /// In class mode the colour comes from the class, so the call is ignored.
        /// </summary>
        public void SetColor(Color color)
        {
            if(!SvgCreator.UseClassAttribute())
                Fill = new SvgColourServer(color);
        }

        public ETextUnit TextUnit { get; set; }
        /// <summary>
        /// Font size in cm
        /// </summary>
        public float CustomFontSize { get; set; }
        /// <summary>
        /// Resets the translate to the anchor, shifts it by the measured bounds according to the
        /// flags, then adds the stored offset. Left moves the text its full width plus 50 to the
        /// left and MiddleHorizontal moves it half its width; Bottom and MiddleVertical move it
        /// down by the full or half height. Example: width 80 with Left gives x − 130. With no
        /// content, or if reading Bounds throws ArgumentException, only the offset is applied.
        /// </summary>
        public void AdjustTextAlignment()
        {
            svgTranslate.X = x;
            svgTranslate.Y = y;
            if(Children.Count == 0 && string.IsNullOrEmpty(Text))
            {
                SetOffset();
                return;
            }
            RectangleF rectangleF;
            try
            {
                rectangleF = Bounds;
            }
            catch (ArgumentException)
            {
                SetOffset();

                return;
            }
            if (textAlignment.HasFlag(ETextAlignments.Left))
            {
                var spaceBetweenLineStartAndText = 50;
                svgTranslate.X -= rectangleF.Width + spaceBetweenLineStartAndText;
            }
            if (textAlignment.HasFlag(ETextAlignments.MiddleHorizontal))
                svgTranslate.X -= rectangleF.Width / 2;
            if (textAlignment.HasFlag(ETextAlignments.Bottom))
                svgTranslate.Y += rectangleF.Height;
            if (textAlignment.HasFlag(ETextAlignments.MiddleVertical))
                svgTranslate.Y += rectangleF.Height / 2;
            SetOffset();
        }

        public float GetX()
        {
            return x;
        }
        /// <summary>
        /// Only stores the anchor; the translate follows on the next AdjustTextAlignment.
        /// </summary>
        public void SetX(float x)
        {
            this.x = x;
        }


        public float GetY()
        {
            return y;
        }
        public void SetY(float y)
        {
            this.y = y;
        }


        /// <summary>
        /// Hides the base Scale. In class mode it returns at once, with no realignment. For
        /// centimetre text the size becomes CustomFontSize × widthRatio × 1.35, so 0.5 at ratio 100
        /// gives 67.5. Spans whose first Dy is positive get that shift times widthRatio × 0.02 and
        /// 80 % of the size. Spans whose first Dy is negative get the scaled shift and the full
        /// size. Spans without Dy are unchanged.
        /// </summary>
        public new void Scale(float widthRatio)
        {
            if (SvgCreator.UseClassAttribute())
                return;

            if (TextUnit == ETextUnit.Centimeter)
            {
                float resultString = CustomFontSize * widthRatio * 1.35f;
                FontSize = resultString;
                //Font size for sub and superscript
                float scalingFactor = 0.02f;
                foreach (SvgElement svgElement in Children)
                {
                    
                    if (svgElement is SvgTextSpan spanElement)
                    {
                        if(spanElement.Dy != null)
                            if(spanElement.Dy.FirstOrDefault() > 0)
                            {
                                spanElement.Dy = new SvgUnitCollection { new SvgUnit(spanElement.Dy[0] * widthRatio * scalingFactor) };
                                spanElement.FontSize = resultString * 0.8f;
                                continue;
                            }

                        if (spanElement.Dy != null)
                            if(spanElement.Dy.FirstOrDefault() < 0)
                            {
                                spanElement.Dy = new SvgUnitCollection { new SvgUnit(spanElement.Dy[0] * widthRatio * scalingFactor) };
                                spanElement.FontSize = resultString;
                                continue;
                            }


                    }


                }
            }
            // Realignment runs for every unit. The background polygon is then stretched over the
            // text bounds as top-left, top-right, bottom-right, bottom-left.
            AdjustTextAlignment();
            if (_backgroundRect)
                _backgroundPolygon.Points = new SvgPointCollection
                {
                    Bounds.Left,
                    Bounds.Top,
                    Bounds.Right,
                    Bounds.Top,
                    Bounds.Right,
                    Bounds.Bottom,
                    Bounds.Left,
                    Bounds.Bottom
                };
        }

        /// <summary>
        /// Has no effect before the background polygon exists.
        /// </summary>
        public void SetBackgroundOpacity(float opacity)
        {
            if(_backgroundPolygon is not null)
                _backgroundPolygon.FillOpacity = opacity;
        }

        /// <summary>
        /// Relies on InitializeText having stored the parent scene. The background is created
        /// before the text is appended to that scene.
        /// </summary>
        public void AddToScene()
        {
            AddBackgroundRect();
            _svgParentScene.Children.Add(this);
        }

        private void AddBackgroundRect()
        {
            if(_backgroundRect)
            {
                IList<Point2D> points = new List<Point2D>
                {
                    new Point2D(0, 0),
                    new Point2D(0, 0),
                    new Point2D(0, 0),
                    new Point2D(0, 0)
                };
                // Starts as a degenerate white polygon at the origin; Scale later sets its corners
                // from the text bounds.
                _backgroundPolygon = _svgParentScene.CreatePolygon(points, new SvgClassSettingsPolygon(ClassValue.dimensionLine, System.Drawing.Color.White, 0f, System.Drawing.Color.White));
            }
        }
    }

}
