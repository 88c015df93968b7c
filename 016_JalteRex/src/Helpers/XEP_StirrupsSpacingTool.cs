namespace JalteRex.Helpers
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using EmdData.Interface;
  using PrideLor.Exceptions;
  using PrideLor.Math;

  /// <summary>
  /// Позволяет отыскать ближайший к указанному стержню в массиве. Удобно для кода проектирующего сечение, когда
  /// необходимо подобрать поперечное армирование в соответствии с назначенной сеткой - удобно перебирать массив стержней.
  /// </summary>
  public class XEP_StirrupsSpacingTool
  {
    /// <summary>
    /// Массив стержней.
    /// </summary>
    public IList<IXEP_EmdStirrupData> Stirrups { get; set; }

    /// <summary>
    /// Ближайший левый стержень из последнего поиска.
    /// </summary>
    public IXEP_EmdStirrupData NearestLeft { get; private set; }

    /// <summary>
    /// Ближайший правый стержень из последнего поиска.
    /// </summary>
    public IXEP_EmdStirrupData NearestRight { get; private set; }

    /// <summary>
    /// Ближайший из последнего поиска.
    /// </summary>
    public IXEP_EmdStirrupData Nearest { get; private set; }

    /// <summary>
    /// Возвращает true, если testStirrup.Dss совпадает с Dss соседних стержней.
    /// </summary>
    public bool IsUniformSpacing(IXEP_EmdStirrupData testStirrup)
    {
      // The guard covers only testStirrup; a null Stirrups list throws on Any() in the next line.
      XEP_Exceptions.CheckNull<ArgumentNullException>("testStirrup is null", testStirrup);
      // With an empty list there is no neighbour to compare against, so spacing counts as uniform.
      if (!Stirrups.Any())return true;
      // Stirrups at the same DX as testStirrup are skipped, so testStirrup itself is never its own
      // neighbour.
      var lrStirrups = FindLeftRightStirrup(testStirrup.DX);

      // Missing neighbours are ignored. If only one side exists, only that side is compared; if
      // neither exists, All on an empty sequence gives true.
      return
        lrStirrups
          .Where(s => s != null)
          .All(s => XEP_MathUtils.CompareDouble(s.Dss, testStirrup.Dss));
    }

    /// <summary>
    /// Находит ближайший стержень.
    /// </summary>
    /// <param name="sectionPos">Координата, для которой отыскивается ближайший стержень.</param>
    /// <returns></returns>
    public IXEP_EmdStirrupData FindNearestStirrup(double sectionPos)
    {
      // Nearest is not reset on this early return, so it keeps the result of the previous search.
      if (Stirrups == null || Stirrups.Count == 0)
      {
        return null;
      }

      var minDist = double.MaxValue;
      IXEP_EmdStirrupData nearestStir = null;

      foreach (var act in Stirrups)
      {
        // The loop uses a strict < test, so on a tie the earlier stirrup in the list wins. For
        // example, with DX 1.0 and 3.0 and a position of 2.0, the stirrup at 1.0 is returned.
        var actDistance = Math.Abs(sectionPos - act.DX);

        CheckMinDistance(actDistance, ref minDist, act, ref nearestStir);
      }

      Nearest = nearestStir;
      return
        Nearest;
    }

    /// <summary>
    /// Находит два ближайших стержня - левый и правый.
    /// </summary>
    /// <param name="sectionPos">Координата, для которой отыскиваются ближайшие стержни.</param>
    private IXEP_EmdStirrupData[] FindLeftRightStirrup(double sectionPos)
    {
      // NearestLeft and NearestRight are left unchanged on this early return.
      if (Stirrups == null || Stirrups.Count == 0)
      {
        return null;
      }

      var minLeftDist = double.MaxValue;
      var minRightDist = double.MaxValue;

      IXEP_EmdStirrupData nearestLeftStir = null;
      IXEP_EmdStirrupData nearestRightStir = null;

      foreach (var act in Stirrups)
      {
        // Stirrups that coincide with the position within CompareDouble tolerance are skipped, so
        // neither side ever holds a stirrup at the position itself.
        var actDistance = Math.Abs(sectionPos - act.DX);

        // если координаты совпадают - переходим
        if (XEP_MathUtils.CompareDouble(actDistance, 0))
        {
          continue;
        }

        // Stirrups exactly on one side go right only if DX is strictly greater. Because coincident
        // stirrups were skipped above, only positions clearly past sectionPos count as right.
        if (act.DX - sectionPos > 0)
        {
          // справа от тчк
          CheckMinDistance(actDistance, ref minRightDist, act, ref nearestRightStir);
        }
        else
        {
          // слева
          CheckMinDistance(actDistance, ref minLeftDist, act, ref nearestLeftStir);
        }
      }

      NearestLeft = nearestLeftStir;
      NearestRight = nearestRightStir;

      return
        new[] { NearestLeft, NearestRight };
    }

    /// <summary>
    /// Корректирует минимальный найденный на данный момент стержень.
    /// </summary>
    /// <param name="actDistance">Актуальное расстояние - для текущего стержня.</param>
    /// <param name="minDistance">Минимальное расстояние - найденное на данный момент.</param>
    /// <param name="actStir">Актуальный стержень - для которого проверяем.</param>
    /// <param name="nearestStir">Минимальный стержень - найденный на данный момент.</param>
    private void CheckMinDistance(double actDistance, ref double minDistance, IXEP_EmdStirrupData actStir, ref IXEP_EmdStirrupData nearestStir)
    {
      // A strict < keeps the first of several equally distant stirrups.
      if (actDistance < minDistance)
      {
        // записываем минимальное расстояние
        minDistance = actDistance;
        // и ближайший стержень
        nearestStir = actStir;
      }
    }
  }
}
