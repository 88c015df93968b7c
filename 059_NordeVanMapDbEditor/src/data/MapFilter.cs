/*
 * Models a named filter that also carries a property name and an editable value expression.
 * Equality and hashing use only the user name, and a filter equals another filter or a plain
 * string with that name. MapFilterPredicate wraps a name so that a lookup such as
 * List<MapFilter>.Find can locate the matching filter.
 */
#region Using directives

using System;

#endregion

namespace NordeVanMapDbEditor.data {
  public class MapFilterPredicate {
    public Predicate<MapFilter> equal { get { return new Predicate<MapFilter>(isEquals); } }
    public MapFilterPredicate(string _filter) {
      m_filterUserName = _filter;
    }

    public bool isEquals(MapFilter _compFilter) {
      WELBENEX.Tools.DBC.DBCCond.Require(m_filterUserName != null, "Internal filter object is not set");
      // The cast sends the call to the string branch of MapFilter.Equals. A null list entry throws
      // here.
      return _compFilter.Equals((object)m_filterUserName);
    }
    #region private members
    string m_filterUserName;
    #endregion
  }

  public class MapFilter {

    public MapFilter(string _userName, string _propertieName) {
      m_propertieName = _propertieName;
      m_userName = _userName;
    }

    #region eqality

    const int HASH_CONST = 349334;

    public override string ToString() {
      return this.m_userName;
    }

    /// <summary>
    /// The hash is based only on the name, matching Equals, and it throws if the name is null.
    /// </summary>
    public override int GetHashCode() {
      return HASH_CONST * (HASH_CONST ^ this.m_userName.GetHashCode());
    }

    public override bool Equals(object obj) {
      if(obj is MapFilter) {
        // String equality is ordinal and case-sensitive, so "IPE" does not equal "ipe".
        return (this.m_userName == ((MapFilter)obj).m_userName);
      }
      if(obj is string) {
        return (this.m_userName == (string)obj);
      }

      return false;
    }

    #endregion

    #region public properties
    public string valueExp {
      get { return m_valueExp; }
      set { m_valueExp = value; }
    }

    #endregion

    #region private members
    /// <summary>
    /// A new filter starts with an empty expression, not null.
    /// </summary>
    string m_valueExp = "";
    readonly string m_userName;

    #endregion

    #region readonly public members
    public readonly string m_propertieName;
    #endregion
  }

}
