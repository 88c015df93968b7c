namespace Dormebex.Talrinix.Logistics.DbCore.Catalogs
{
  /// <summary> Kategorien der Rückrechung - TIM-13819 
  /// </summary>
  public enum DateLookBackCategory
  {
    /// <summary> Bezugsdatum ist der Auslieferungstermin
    /// </summary>
    Delivery = 1,
    /// <summary> Bezugsdatum ist der Fertigstellungstermin
    /// </summary>
    Production,
    /// <summary> Bezugsdatum ist der Konstruktionstermin
    /// </summary>
    Design
  }

  /// <summary> Bezugsdatum-Optionen zur Rückrechung des Produktionstermins - TIM-13819 
  /// </summary>
  public enum DateLookBackOption
  {
    /// <summary> Produktionstermin ist gleich Konstruktionstermin
    /// </summary>
    AsAssembler = 1,
    /// <summary> Produktionstermin ist gleich Fertigstellungstermin
    /// </summary>
    AsProduction,
    /// <summary> Produktionstermin ist gleich Fertigstellungslock
    /// </summary>
    AsProductionManager,
    /// <summary> Produktionstermin ist gleich Auslieferungstermin
    /// </summary>
    AsDelivery,
    /// <summary> Produktionstermin ist um die Dauer der Konstruktion älter als der Konstruktionstermin
    /// </summary>
    FromAssembler,
    /// <summary> Produktionstermin ist um die Dauer der Konstruktion älter als der Fertigstellungstermin
    /// </summary>
    FromProduction,
    /// <summary> Produktionstermin ist um die Dauer der Konstruktion älter als der Fertigstellungslock
    /// </summary>
    FromProductionManager,
    /// <summary> Produktionstermin ist um die Dauer der Konstruktion älter als der Auslieferungstermin
    /// </summary>
    FromDelivery,
    /// <summary> Produktionstermin ist um die Annahmetage älter als der Auslieferungstermin
    /// </summary>
    FromDeliveryDate,
    /// <summary> Produktionstermin wird um 1 Tag älter
    /// </summary>
    FromLastProductionDate
  }

  /// <summary> Prioritäten der Bezugsdaten zur Rückrechung des Produktionstermins  - TIM-13836 
  /// </summary>
  public enum DateLookBackPriority
  {
    /// <summary> Hauptaltersbezugsdatum
    /// </summary>
    First = 1,
    /// <summary> Nebenaltersbezugsdatum & Datumsmanagerbezugsdatum
    /// </summary>
    Second = 2,
    /// <summary> Versand & Werke
    /// </summary>
    Third = 3
  }
}
