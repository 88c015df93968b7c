/*
 * Defines two parallel sets of identifiers for drawing entities: unique name strings, and integer
 * positions described as LM or legend-mode positions. It also has two arrays of names, one for all
 * entities and one for mouse tracking. Each position is a private group base plus a small offset,
 * and several related entities share one position.
 */
namespace XEP_DrawFramework.Shared.Infrastructure
{
  /// <summary>
  /// Eineindeutige Namen zur Benennung der Entitäten für die Zeichenfunktionen.
  /// Verwendung im Draw Framework.
  /// </summary>
  public static class XEP_DrawFrameworkConstants
  {
    /// <summary>
    /// Each value is a shared prefix plus the member name after c_, which keeps the names distinct.
    /// Two equal values would make two entities indistinguishable to anything keyed on the name.
    /// </summary>
    public const string c_entity4DrawShapeOffset = "OBVOLOR_DrawFramework_entity4DrawShapeOffset";
    public const string c_entity4DrawCssShape = "OBVOLOR_DrawFramework_entity4DrawCssShape";
    public const string c_entity4DrawCssShapePoints = "OBVOLOR_DrawFramework_entity4DrawCssShapePoints";

    public const string c_entity4DrawBarLayers = "OBVOLOR_DrawFramework_entity4DrawBarLayers";
    public const string c_entity4DrawBarLayersText = "OBVOLOR_DrawFramework_entity4DrawBarLayersText";
    public const string c_entity4DrawBarLayersCircleText = "OBVOLOR_DrawFramework_entity4DrawBarLayersCircleText";
    public const string c_entity4DrawStirrups = "OBVOLOR_DrawFramework_entity4DrawStirrups";
    public const string c_entity4DrawStirrupsText = "OBVOLOR_DrawFramework_entity4DrawStirrupsText";
    public const string c_entity4DrawStirrupsCircleText = "OBVOLOR_DrawFramework_entity4DrawStirrupsCircleText";
    public const string c_entity4DrawCoverRectangle = "OBVOLOR_DrawFramework_entity4DrawCoverRectangle";
    public const string c_entity4DrawCoverRectangleText = "OBVOLOR_DrawFramework_entity4DrawCoverRectangleText";
    public const string c_entity4DrawCoverCircle = "OBVOLOR_DrawFramework_entity4DrawCoverCircle";
    public const string c_entity4DrawCoverCircleText = "OBVOLOR_DrawFramework_entity4DrawCoverCircleText";
    public const string c_entity4DrawFreeBars = "OBVOLOR_DrawFramework_entity4DrawFreeBars";
    public const string c_entity4DrawFreeStirrups = "OBVOLOR_DrawFramework_entity4DrawFreeStirrups";
    public const string c_entity4DrawHorizontalAxis = "OBVOLOR_DrawFramework_entity4DrawHorizontalAxis";
    public const string c_entity4DrawVerticalAxis = "OBVOLOR_DrawFramework_entity4DrawVerticalAxis";
    public const string c_entity4DrawHorizontalAxisText = "OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText";
    public const string c_entity4DrawVerticalAxisText = "OBVOLOR_DrawFramework_entity4DrawVerticalAxisText";
    public const string c_entity4DrawPointSelection = "OBVOLOR_DrawFramework_entity4DrawPointSelection";
    public const string c_entity4DrawFreeStirrupSelection = "OBVOLOR_DrawFramework_entity4DrawFreeStirrupSelection";
    public const string c_entity4DrawLayoutStirrupSelection = "OBVOLOR_DrawFramework_entity4DrawLayoutStirrupSelection";
    public const string c_entity4DrawBarLayersSelection = "OBVOLOR_DrawFramework_entity4DrawBarLayersSelection";
    public const string c_entity4DrawGridLines = "OBVOLOR_DrawFramework_entity4DrawGridLines";
    public const string c_entity4DrawGridLinesText = "OBVOLOR_DrawFramework_entity4DrawGridLinesText";



    /// <summary>
    /// The group bases are 0, 10, 30, 40, 50, 80, 100 and 500, and each position adds an offset,
    /// e.g. c_entity4DrawCssShapePos = 0 + 2 = 2. An offset that reaches the next base collides
    /// with that group: grid lines at 10 + 20 would equal the cover base 30.
    /// </summary>
    private const int c_start = 0;
    /// <summary>
    /// LM-Position für die Umfassung
    /// </summary>
    public const int c_entity4DrawShapeOffsetPos = c_start + 1;
    /// <summary>
    /// LM-Position für den Querschnitt
    /// </summary>
    public const int c_entity4DrawCssShapePos = c_start + 2;
    /// <summary>
    /// LM-Position für die Querschnittspunkte
    /// </summary>
    public const int c_entity4DrawCssShapePointsPos = c_start + 3;

    private const int c_startGridLines = 10;
    /// <summary>
    /// Grid lines take 11 and their text 12.
    /// </summary>
    public const int c_entity4DrawGridLinesPos = c_startGridLines + 1;
    public const int c_entity4DrawGridLinesTextPos = c_startGridLines + 2;

    private const int c_startCover = 30;
    /// <summary>
    /// LM-Position für Betondeckung, rechteckig
    /// </summary>
    public const int c_entity4DrawCoverRectanglePos = c_startCover + 0;
    /// <summary>
    /// LM-Position für Betondeckung, kreisförmig
    /// </summary>
    public const int c_entity4DrawCoverCirclePos = c_startCover + 0;

    private const int c_startStirrups = 40;
    /// <summary>
    /// LM-Position für Bügel, Legendenmodusposition.
    /// </summary>
    public const int c_entity4DrawStirrupsPos = c_startStirrups + 1;
    public const int c_entity4DrawFreeStirrupsPos = c_startStirrups + 2;

    private const int c_startBars = 50;
    /// <summary>
    /// LM-Position für die Bewehrungslagen, Legendenmodusposition.
    /// </summary>
    public const int c_entity4DrawBarLayersPos = c_startBars + 1;
    /// <summary>
    /// LM-Position für die freie Bewehrungslage, Legendenmodusposition.
    /// </summary>
    public const int c_entity4DrawFreeBarPos = c_startBars + 2;

    private const int c_startAxis = 80;
    /// <summary>
    /// LM-Position für die horizontale Achse
    /// </summary>
    public const int c_entity4DrawHorizontalAxisPos = c_startAxis + 1;
    /// <summary>
    /// LM-Position für die vertikale Achse
    /// </summary>
    public const int c_entity4DrawVerticalAxisPos = c_startAxis + 2;
    /// <summary>
    /// LM-Position für die Text zur horizontalen Achse
    /// </summary>
    public const int c_entity4DrawHorizontalAxisTextPos = c_startAxis + 3;
    /// <summary>
    /// LM-Position für die Text zur vertikalen Achse
    /// </summary>
    public const int c_entity4DrawVerticalAxisTextPos = c_startAxis + 4;

    private const int c_startText = 100;
    /// <summary>
    /// LM-Position für Texte zur Betondeckung, rechteckig
    /// </summary>
    public const int c_entity4DrawCoverRectangleTextPos = c_startText + 0;
    /// <summary>
    /// LM-Position für Texte zur Betondeckung, kreisförmig
    /// </summary>
    public const int c_entity4DrawCoverCircleTextPos = c_startText + 0;
    public const int c_entity4DrawBarStirrupsText = c_startText + 1;
    public const int c_entity4DrawBarStirrupsCircleText = c_startText + 1;
    /// <summary>
    /// LM-Position für die Bewehrungslagentexte, Legendenmodusposition.
    /// </summary>
    public const int c_entity4DrawBarLayersTextPos = c_startText + 2;
    public const int c_entity4DrawBarLayersCircleTextPos = c_startText + 2;

    private const int c_startSelection = 500;
    /// <summary>
    /// Selections sit well above the other groups, at 500 to 502; free and layout stirrup selection
    /// share 500.
    /// </summary>
    public const int c_entity4DrawFreeStirrupSelectionPos = c_startSelection + 0;
    public const int c_entity4DrawLayoutStirrupSelectionPos = c_startSelection + 0;
    public const int c_entity4DrawPointSelectionPos = c_startSelection + 1;
    public const int c_entity4DrawBarLayersSelectionPos = c_startSelection + 2;

    public const string c_drawKeyDivider = "|";

    /// <summary>
    /// Lists all 25 name constants of this class, grouped by kind of entity.
    /// </summary>
    public static string[] s_Entity4DrawAll = { c_entity4DrawShapeOffset,
            c_entity4DrawCssShape, c_entity4DrawCssShapePoints,
            c_entity4DrawBarLayers, c_entity4DrawBarLayersText, c_entity4DrawBarLayersCircleText,
            c_entity4DrawStirrups, c_entity4DrawStirrupsText, c_entity4DrawStirrupsCircleText,
            c_entity4DrawCoverRectangle, c_entity4DrawCoverRectangleText, c_entity4DrawCoverCircle, c_entity4DrawCoverCircleText,
            c_entity4DrawFreeBars, c_entity4DrawFreeStirrups,
            c_entity4DrawHorizontalAxis, c_entity4DrawVerticalAxis, c_entity4DrawHorizontalAxisText, c_entity4DrawVerticalAxisText,
            c_entity4DrawPointSelection, c_entity4DrawFreeStirrupSelection, c_entity4DrawLayoutStirrupSelection, c_entity4DrawBarLayersSelection,
            c_entity4DrawGridLines, c_entity4DrawGridLinesText};

    /// <summary>
    /// Holds 20 of the 25 names. It leaves out the cross-section points, the bar layers with their
    /// two texts, and the free bars, while the free stirrups are included.
    /// </summary>
    public static string[] s_Entity4MouseTracking = { c_entity4DrawShapeOffset,
            c_entity4DrawCssShape,
            c_entity4DrawCoverRectangle, c_entity4DrawCoverRectangleText, c_entity4DrawCoverCircle, c_entity4DrawCoverCircleText,
            c_entity4DrawHorizontalAxis, c_entity4DrawVerticalAxis, c_entity4DrawHorizontalAxisText, c_entity4DrawVerticalAxisText,
            c_entity4DrawPointSelection, c_entity4DrawFreeStirrupSelection, c_entity4DrawLayoutStirrupSelection, c_entity4DrawBarLayersSelection,
            c_entity4DrawGridLines, c_entity4DrawGridLinesText, c_entity4DrawStirrups, c_entity4DrawFreeStirrups, c_entity4DrawStirrupsText, c_entity4DrawStirrupsCircleText };
  }
}
