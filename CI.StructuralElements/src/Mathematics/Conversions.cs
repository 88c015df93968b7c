namespace CI.Mathematics
{
  /// <summary>Unit conversions into the system units (SI: seconds).</summary>
  public static class Conversions
  {
    public const double SecondsPerDay = 24 * 3600;

    public static double DaysToSystem(double days)
    {
      return days * SecondsPerDay;
    }
  }
}
