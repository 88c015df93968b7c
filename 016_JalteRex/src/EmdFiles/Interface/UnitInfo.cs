namespace JalteRex.EmdFiles.Interface
{
  /// <summary>
  /// Formatting settings for one displayed unit: the unit label, the multiplier applied to stored
  /// values, and the number of decimals.
  /// </summary>
  public class UnitInfo
  {
    public string DisplayUnit { get; }        // например, "cm", "mm", "m²"
    public double ConversionFactor { get; }   // на сколько умножать (например, mm для линейных величин)
    public int DecimalPlaces { get; }         // сколько знаков после запятой

    public UnitInfo(string displayUnit, double conversionFactor, int decimalPlaces)
    {
      DisplayUnit = displayUnit;
      ConversionFactor = conversionFactor;
      DecimalPlaces = decimalPlaces;
    }
  }
}
