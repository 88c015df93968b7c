/*
 * Holds inclusive place and combination index ranges; int.MaxValue in a Last field means
 * open-ended until UpdateLimits replaces it with count minus one, so 4 places give LastPlace 3.
 */
using System;

namespace CalcExe
{
   class TCalcLimits
   {
      public int FirstPlace;
      public int LastPlace;
      public int FirstCombi;
      public int LastCombi;

      public TCalcLimits()
      {
         FirstPlace = 0;
         LastPlace = int.MaxValue;
         FirstCombi = 0;
         LastCombi = int.MaxValue;
      }
      public TCalcLimits(int _FirstPlace, int _LastPlace, int _FirstCombi, int _LastCombi)
      {
         FirstPlace = _FirstPlace;
         LastPlace = _LastPlace;
         FirstCombi = _FirstCombi;
         LastCombi = _LastCombi;
      }
      /// <summary>
      /// Only sentinel values change; explicit ranges pass through unchecked.
      /// </summary>
      public void UpdateLimits(int PlaceCount, int LoadCount)
      {
         if (LastPlace == Int32.MaxValue)
            LastPlace = PlaceCount - 1;
         if (LastCombi == Int32.MaxValue)
            LastCombi = LoadCount - 1;
      }

   }
}
