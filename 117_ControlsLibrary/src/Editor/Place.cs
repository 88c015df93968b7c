using System;

namespace ControlsLibrary
{
  /// <summary>
  /// A position in the text of an ExtendedTextBox: the character index in its line and the line
  /// index, both from 0. Places compare by line first, then by character.
  /// </summary>
  public struct Place : IEquatable<Place>
  {
    public int iChar;
    public int iLine;

    public Place(int iChar, int iLine)
    {
      this.iChar = iChar;
      this.iLine = iLine;
    }

    public void Offset(int dx, int dy)
    {
      iChar += dx;
      iLine += dy;
    }

    public bool Equals(Place Other) { return iChar == Other.iChar && iLine == Other.iLine; }
    public override bool Equals(object obj) { return obj is Place && Equals((Place)obj); }
    public override int GetHashCode() { return iLine * 65536 + iChar; }

    public static bool operator ==(Place P1, Place P2) { return P1.Equals(P2); }
    public static bool operator !=(Place P1, Place P2) { return !P1.Equals(P2); }
    public static bool operator <(Place P1, Place P2) { return P1.iLine < P2.iLine || (P1.iLine == P2.iLine && P1.iChar < P2.iChar); }
    public static bool operator >(Place P1, Place P2) { return P2 < P1; }
    public static bool operator <=(Place P1, Place P2) { return !(P2 < P1); }
    public static bool operator >=(Place P1, Place P2) { return !(P1 < P2); }

    public override string ToString() { return "(" + iChar + "," + iLine + ")"; }
  }
}
