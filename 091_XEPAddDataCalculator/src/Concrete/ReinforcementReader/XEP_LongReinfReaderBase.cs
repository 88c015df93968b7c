/*
 * Shared helpers for longitudinal reinforcement readers that turn bars into keys of type T and
 * count them. A subclass implements Read to map one bar to a key. AddToStorage tallies a sequence
 * of such keys into a dictionary, so the dictionary's key equality decides which bars are merged
 * into one count. The resolver and sign constants are kept for subclasses.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Exceptions;
using JalteRex.EmdData.Inputs;
using XEP_Prism.Interfaces;

namespace XEP_AddDataCalculator.Concrete.ReinforcementReader
{
  /// <summary>
  /// Base class for XEP_LongReinfReaderColumn
  /// and XEP_LongReinfReaderBeam.
  /// Because c# doesn't support multi inheritance
  /// the class implements methods only
  /// </summary>
  public abstract class XEP_LongReinfReaderBase<T>
  {
    /// <summary>
    /// Resolver for key instances, stored by the constructor without a null check.
    /// </summary>
    protected readonly IXEP_Resolver<T> m_resLongReinfReadKey;

    public const string c_columnSign = "[□]";
    public const string c_axisPlusSign = "[z+]";
    public const string c_axisMinusSign = "[z-]";
    public const string c_detailingSign = "ᵈ";
    public const string c_diameterSign = "Ø";
    public const string c_dividerSign = "|";
    public const string c_noReinfSign = "";

    protected abstract T Read( IXEP_BarIO barIO );

    public XEP_LongReinfReaderBase( IXEP_Resolver<T> resLongReinfReadKey )
    {
      m_resLongReinfReadKey = resLongReinfReadKey;
    }

    /// <summary>
    /// Updates storage in place and adds to any counts already present. A new key starts at 1 and
    /// each repeat adds one, so three equal keys give a count of 3.
    /// </summary>
    protected void AddToStorage( IOrderedEnumerable<T> barsAbove, IDictionary<T, long> storage )
    {
      foreach ( var key in barsAbove )
      {
        //---------------------------------
        // add to result storage
        //---------------------------------
        if ( !storage.ContainsKey( key ) )
        {
          storage.Add( key, 1 );
        }
        else
        {
          storage[ key ]++;
        }
      }
    }

    /// <summary>
    /// A null collection and an empty one both count as empty.
    /// </summary>
    protected bool CheckEmpty( ICollection<IXEP_BarIO> barsIO )
    {
      if ( ( barsIO == null ) || ( barsIO.Count == 0 ) )
      {
        return true;
      }

      return false;
    }
  }
}
