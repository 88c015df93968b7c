 /*
  * Enumerations shared by the logistics database layer for calculated dimensions, stacking
  * algorithms, stop positions, rotations, planning directions and constraints, storage, frame
  * types, dependencies, color grouping and phases. Most members carry explicit integer values, so
  * a stored or cast value depends on these numbers.
  */
 using System;

namespace Dormebex.Talrinix.Logistics.DbCore {
  
  /// <summary>
  /// None is -1, so default(eCalculationProperty), which is 0, is Length rather than None.
  /// </summary>
  public enum eCalculationProperty {
    None        = -1,
    Length      = 0,
    Width       = 1,
    Height      = 2,
    Weight      = 3,
    Area        = 4,
    Volume      = 5,
  }

  /// <summary>
  /// Definition des Aufsetz-Algorithmus [TIM-1579]
  /// </summary>
  public enum eAlternatingAlgorithm {
    /// <summary>
    /// Der einfache Modus bleibt unverändert zum bisher hinterlegten Verhalten.
    /// </summary>
    Simple                  = 0,
    /// <summary>
    /// SwitchPerElement = Auch innerhalb von Projektabhängigkeiten wird der Layer-Wechsel an Hand der Objekt-Abhängigkeiten und nicht mehr an Hand der Projektabhängigkeiten bestimmt. Standardmäßig sind alle Projekte also vom
    /// SwitchPerElement-Algorithmus betroffen. Lediglich für Projekt-Abhängigkeiten mit der Eigenschaft KeepFreeWhenBlocked=true findet auch im Modus SwitchPerElement entsprechend neue Wechsel-Regeln Anwendung.
    /// </summary>
    SwitchPerElement        = 1,
  }
  
  /// <summary>
  /// Same meaning as ePercentageIndicator but numbered differently: USED_LENGTH is 0 here and
  /// UsedLength is 1 there, so convert by name, not by casting the integer.
  /// </summary>
  public enum eBedTablePercentageIndicator
  {
    USED_LENGTH = 0,
    USED_AREA = 1
  }

  /// <summary>
  /// Each position is its own bit, so positions combine, e.g. FrontLeft | BackRight = 1 + 256 =
  /// 257. Unknown is 0, and HasFlag(Unknown) is true for every value, so test it with equality.
  /// </summary>
  [Flags] public enum eStopPosition {
                                      Unknown     = 0,
                                      FrontLeft   = 1,
                                      FrontCenter = 2,
                                      FrontRight  = 4,
                                      MiddleLeft  = 8,
                                      MiddleCenter= 16,
                                      MiddleRight = 32,
                                      BackLeft    = 64,
                                      BackCenter  = 128, 
                                      BackRight   = 256
                                    }

  public enum eSetStateMode {
    Manual    = 0,
    Automatic = 1,
    External  = 2,
  }

  public enum ePercentageIndicator {
    NotUsed = 0,
    UsedLength = 1,
    UsedArea = 2
  }

  public enum ePrecastRotation {
    NoRotation              = 0,
    Anticlockwise_Deg90     = 1,
    Clockwise_Deg180        = 2,
    Clockwise_Deg90         = 3,

    Undefined               = 100
  }

  public enum ePlacementDirecton {
    YPositive = 0,
    YNegative = 1,
    ZPositive = 2,
    XPositive = 3,
    XNegative = 4,
    ZNegative = 5,
  }

  public enum ePlanningXDirection {
    LeftToRight = 0,
    RightToLeft = 1
  }

  public enum ePlanningYDirection {
    BottomToTop = 0,
    TopToBottom = 1
  }

  public enum ePlanningType {
    Linear = 0,
    Parallel = 1,
    ChangeSides = 2
  }


  public enum eStoring {
    Unknown = 0,
    Standing = 1,
    Lying = 2
  }

  public enum ePlanningConstraintType {
    Warning    = 0,
    Allowed    = 1,
    NotAllowed = 2
  }

  public enum eFrameType {
    Unknown    = 0,
    Palette    = 1,
    A_Rack     = 2,
    Innenlader = 3,
    U_Bock     = 4,
    Box        = 5
  }

  /// <summary>
  /// Mirrors ePlanningConstraintType with other numbers: WARNING is 2 here but Warning is 0 there,
  /// and NOT_ALLOWED is 1 against NotAllowed 2, so an integer cast between the two changes the
  /// meaning.
  /// </summary>
  public enum ePlanningBedConstraintType
  {
    ALLOWED = 0,
    NOT_ALLOWED = 1,
    WARNING = 2
  }

  /// <summary>
  /// NotDefined is -1, so an unset value of 0 reads as EndToStart.
  /// </summary>
  public enum eDependencyType {
    NotDefined = -1,
    EndToStart = 0,
    StartToStart = 1,
    EndToEnd = 2,
    StartToEnd = 3,
  }

  public enum eColorGroupBy{
    NONE = 0,
    ELEMENT_TYPE = 1,
    CONCRETE_CLASS = 2,
    REINFORCEMENT_CLASS = 3,
    DELIVERY_DATE = 4,
    STATUS = 5
  }

  public enum ePhaseType
  {
    UnknownPhase = 0,
    AssemblyPhase = 1,
    DeliveryPhase = 2,
    ProductionPhase = 3,
    ContractRulePhase = 4,
    GeoMap = 5,
    GeoLine = 6
  }

  /// <summary>
  /// No explicit values: Include is 0 and IncludeForSimulation is 3, so inserting a member before
  /// the end renumbers those after it.
  /// </summary>
  public enum eProjectLoadGraphCalculation
  {
    Include,
    NotInclude,
    IncludeLowestPriority,
    IncludeForSimulation
  }
}
