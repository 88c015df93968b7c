namespace MelnoVex
{
    /// <summary>
    /// Settings for one dimension line: pen, font size, presented string and class values for line
    /// and text. Exactly one of Variable or VariableDirect is set, depending on which constructor
    /// is used; the other keeps its default.
    /// </summary>
    public class DimensionLineSetting
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DimensionLineSetting"/> class.
        /// </summary>
        /// <param name="classValueLine">The class value for line.</param>
        /// <param name="classValueText">The class value for text.</param>
        /// <param name="dimensionLinePen">The dimension line pen.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="presentedString">The presented string.</param>
        /// <param name="variable">The variable.</param>
        public DimensionLineSetting(
            ClassValue classValueLine,
            ClassValue classValueText,
            PenSetting dimensionLinePen, 
            float fontSize,
            EPresentedStrings presentedString, 
            EnumVariable variable)
        {
            // Both constructors start with automatic length on and text opacity 0.5; callers
            // change these through the public setters afterwards.
            DimensionLinePen = dimensionLinePen;
            FontSize = fontSize;
            PresentedString = presentedString;
            Variable = variable;
            // Automatic length is on by default; set it to false after construction to keep a
            // caller-given length.
            CalculateLenghtAutomatic = true;
            TextOpacity = 0.5f;
            ClassValueLine = classValueLine;
            ClassValueText = classValueText;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DimensionLineSetting"/> class.
        /// </summary>
        /// <param name="classValueLine">The class value for line.</param>
        /// <param name="classValueText">The class value for text.</param>
        /// <param name="dimensionLinePen">The dimension line pen.</param>
        /// <param name="fontSize">Size of the font.</param>
        /// <param name="presentedString">The presented string.</param>
        /// <param name="variableDirect">The variable.</param>
        public DimensionLineSetting(
            ClassValue classValueLine,
            ClassValue classValueText,
            PenSetting dimensionLinePen,
            float fontSize,
            EPresentedStrings presentedString,
            DependentValue variableDirect)
        {
            // Only VariableDirect is set here, so Variable keeps the default enum value; code
            // reading Variable must not assume it was chosen.
            DimensionLinePen = dimensionLinePen;
            FontSize = fontSize;
            PresentedString = presentedString;
            VariableDirect = variableDirect;
            CalculateLenghtAutomatic = true;
            TextOpacity = 0.5f;
            ClassValueLine = classValueLine;
            ClassValueText = classValueText;
        }

        /// <summary>
        /// Gets the dimension line pen.
        /// </summary>
        /// <value>
        /// The dimension line pen.
        /// </value>
        public PenSetting DimensionLinePen { get; private set; }

        /// <summary>
        /// Gets the size of the font.
        /// </summary>
        /// <value>
        /// The size of the font.
        /// </value>
        public float FontSize { get; private set; }

        /// <summary>
        /// Gets the presented string.
        /// </summary>
        /// <value>
        /// The presented string.
        /// </value>
        public EPresentedStrings PresentedString { get; private set; }

        /// <summary>
        /// Gets the variable.
        /// </summary>
        /// <value>
        /// The variable.
        /// </value>
        public EnumVariable Variable { get; private set; }

        /// <summary>
        /// Gets the variable direct.
        /// </summary>
        /// <value>
        /// The variable direct.
        /// </value>
        public DependentValue VariableDirect { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether [calculate lenght automatic].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [calculate lenght automatic]; otherwise, <c>false</c>.
        /// </value>
        public bool CalculateLenghtAutomatic { get; set; }

        /// <summary>
        /// Gets or sets the text opacity.
        /// </summary>
        /// <value>
        /// The text opacity.
        /// </value>
        public float TextOpacity { get; set; }

        /// <summary>
        /// Gets the class value line.
        /// </summary>
        public ClassValue ClassValueLine { get; private set; }

        /// <summary>
        /// Gets the class value text.
        /// </summary>
        public ClassValue ClassValueText { get; private set; }
    }
}
