using System.Drawing;

namespace MelnoVex
{
    /// <summary>
    /// Text style. FontSize and StrokeColor come from the class settings, while alignment,
    /// background and angle are given per call.
    /// </summary>
    public class TextProperties
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextProperties"/> class.
        /// </summary>
        /// <param name="textProperties">The text properties.</param>
        /// <param name="textAlignment">The text alignment.</param>
        public TextProperties(TextProperties textProperties, SvgCustomText.ETextAlignments textAlignment)
        {
            // Copy constructor that keeps every value except the alignment, which is replaced.
            FontSize = textProperties.FontSize;
            StrokeColor = textProperties.StrokeColor;
            TextAlignment = textAlignment;
            BackgroundRect = textProperties.BackgroundRect;
            BackgroundOpacity = textProperties.BackgroundOpacity;
            Angle = textProperties.Angle;
            SvgClassSettingsText = textProperties.SvgClassSettingsText;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextProperties"/> class.
        /// </summary>
        /// <param name="svgClassSettingsText">The class settings.</param>
        /// <param name="textAlignment">The text alignment.</param>
        /// <param name="backgroundRect">if set to <c>true</c> [background rect].</param>
        /// <param name="backgroundOpacity">The background opacity.</param>
        /// <param name="angle">The angle.</param>
        public TextProperties(SvgClassSettingsText svgClassSettingsText, SvgCustomText.ETextAlignments textAlignment = SvgCustomText.ETextAlignments.Right, bool backgroundRect = false, float backgroundOpacity = 1, double angle = 0)
        {
            // FontSize and StrokeColor are copied once at construction, so later changes to the
            // class settings are not seen here.
            FontSize = svgClassSettingsText.FontSize;
            StrokeColor = svgClassSettingsText.StrokeColor;
            TextAlignment = textAlignment;
            BackgroundRect = backgroundRect;
            BackgroundOpacity = backgroundOpacity;
            // The angle is in degrees, as shown by its use with Matrix.Rotate in SvgCircleLabel.
            Angle = angle;
            SvgClassSettingsText = svgClassSettingsText;
        }

        /// <summary>
        /// Gets the size of the font.
        /// </summary>
        /// <value>
        /// The size of the font.
        /// </value>
        public float FontSize { get; private set; }

        /// <summary>
        /// Gets the color of the stroke.
        /// </summary>
        /// <value>
        /// The color of the stroke.
        /// </value>
        public Color? StrokeColor { get; private set; }

        /// <summary>
        /// Gets the text alignment.
        /// </summary>
        /// <value>
        /// The text alignment.
        /// </value>
        public SvgCustomText.ETextAlignments TextAlignment { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [background rect].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [background rect]; otherwise, <c>false</c>.
        /// </value>
        public bool BackgroundRect { get; private set; }

        /// <summary>
        /// Gets the background opacity.
        /// </summary>
        /// <value>
        /// The background opacity.
        /// </value>
        public float BackgroundOpacity { get; private set; }

        /// <summary>
        /// Gets the angle.
        /// </summary>
        /// <value>
        /// The angle.
        /// </value>
        public double Angle { get; private set; }

        /// <summary>
        /// Gets the class settings.
        /// </summary>
        public SvgClassSettingsText SvgClassSettingsText { get; private set; }
    }
}
