using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Solver
{
  /// <summary>
  /// Automaticky urcuje hodnoty osy X od hodnot, ktere jsou v gridu zobrazovany
  /// </summary>
  public class AxisValue
  {
    int LastValue { set; get; }

    int MAXITER { set; get; }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="p_MAXITER">max_axis_x to je cislo maximalni hodnoty MAXITER z nastaveni (10 - 25 atd.)</param>
    public AxisValue(int p_MAXITER)
    {
      MAXITER = p_MAXITER;
      LastValue = 10;
    }

    /// <summary>
    /// urci hodnotu proměnne int MAXITER na ose X v grafu tak, aby byl co nejmenší
    /// </summary>
    /// <param name="count">MAXITER</param>
    /// <returns></returns>
    public int GetCountAxisX(int count)
    {
      // Keeps the current range while count is no more than one above it, so an axis of 10 holds
      // up to 11 points.
      if (count <= LastValue + 1)
        return LastValue;

      // Doubles the range (10, 20, 40, …) until it covers count. If that goes past MAXITER it is
      // capped at MAXITER, but only while count is still below MAXITER. Otherwise the doubled value
      // is kept, so the axis can grow beyond MAXITER. With MAXITER 25 and count 22, 40 becomes 25.
      while (count > LastValue + 1)
        LastValue = LastValue + LastValue;
      if (LastValue > MAXITER)
      {
        if (count < MAXITER)
          LastValue = MAXITER;
      }
      return LastValue;
    }


    /// <summary>
    /// urci maximalni hodnotu na ose Y v grafu tak, aby byla co nejmenší
    /// </summary>
    /// <param name="value_y">value_y</param>
    /// <returns></returns>
    public float GetAxisY(float value_y)
    {
      if (value_y == 0)
        return 0;
      // Rounds up to a power of ten, then halves it up to three times while the value still fits,
      // giving steps of 1, 0.5, 0.25 and 0.125 of a decade. For example, 0.3 gives 1, then 0.5,
      // and stops there because 0.3 is larger than 0.25. Zero returns 0. A negative value gives
      // NaN from Log10.
      float valueWrk = (float)Math.Log10(value_y);
      int iValueWrk = (int)Math.Ceiling(valueWrk);
      valueWrk = (float)Math.Pow(10, iValueWrk);
      float valueWrk2 = valueWrk / 2;
      if (value_y <= valueWrk2)
        valueWrk = valueWrk2;
      valueWrk2 = valueWrk / 2;
      if (value_y <= valueWrk2)
        valueWrk = valueWrk2;
      valueWrk2 = valueWrk / 2;
      if (value_y <= valueWrk2)
        valueWrk = valueWrk2;

      return valueWrk;
    }
  }

  /// <summary>
  /// Data zobrazeni behem vypoctu (to co je zobrazeno na obrazovce)
  /// </summary>
  public class StateData
  {
    public int hight { set; get; }
    public int width { set; get; }
    public int max_axis_x { set; get; }
    public float max_axis_y_u { set; get; }
    public float max_axis_y_fi { set; get; }

    public bool[] show { set; get; }



    /// <summary>
    /// Aktualni na obrazovce
    /// </summary>
    /// <param name="p_show"></param>
    public StateData(bool[] p_show)
    {
      // Copies exactly ParameterCount flags, so p_show must be at least that long.
      show = new bool[(int)eParameter.ParameterCount];


      for (int ii = 0; ii < (int)eParameter.ParameterCount; ii += 1)
        show[ii] = p_show[ii];
    }

    /// <summary>
    /// Nove
    /// </summary>
    public StateData()
    {
      show = new bool[(int)eParameter.ParameterCount];

      for (int ii = 0; ii < (int)eParameter.ParameterCount; ii += 1)
        show[ii] = false;
    }

    /// <summary>
    /// Vrati TRUE, pokud se v nove strukture d2 militmetri neco, co neodpovida 'this'
    /// </summary>
    /// <param name="state_data">nova struktura se kterou porovnaja existuji stav</param>
    /// <returns></returns>
    public bool IsRedraw(StateData state_data)
    {
      if (hight != state_data.hight)
        return true;
      if (width != state_data.width)
        return true;
      if (max_axis_x != state_data.max_axis_x)
        return true;
      if (max_axis_y_u != state_data.max_axis_y_u)
        return true;
      if (max_axis_y_fi != state_data.max_axis_y_fi)
        return true;

      for (int ii = 0; ii < (int)eParameter.ParameterCount; ii += 1)
        if (show[ii] != state_data.show[ii])
          return true;

      return false; //zadna reakce
    }

    /// <summary>
    /// Kopiruje data z jine state_data (pro pozdejsi rozhodovani ReDraw())
    /// </summary>
    /// <param name="state_data"></param>
    public void Copy(StateData state_data)
    {
      hight = state_data.hight;
      width = state_data.width;
      max_axis_x = state_data.max_axis_x;
      max_axis_y_u = state_data.max_axis_y_u;
      max_axis_y_fi = state_data.max_axis_y_fi;

      for (int ii = 0; ii < (int)eParameter.ParameterCount; ii += 1)
        show[ii] = state_data.show[ii];
    }
  }


}
