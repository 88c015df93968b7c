using System.Collections.Generic;
using System.Text;

namespace ControlsLibrary
{
  /// <summary>
  /// A span of an ExtendedTextBox's text from Start (inclusive) to End (exclusive).
  /// </summary>
  public class Range
  {
    readonly ExtendedTextBox tb;
    public Place Start;
    public Place End;

    public Range(ExtendedTextBox tb, Place Start, Place End)
    {
      this.tb = tb;
      this.Start = Start;
      this.End = End;
    }

    /// <summary>
    /// The text of the range and, for every character of it and one place past the end, its
    /// place in the box; a line break is one '\n'.
    /// </summary>
    public void GetText(out string Text, out List<Place> Places)
    {
      StringBuilder SB = new StringBuilder();
      Places = new List<Place>();
      for (Place P = Start; P < End; P = tb.Next(P))
      {
        SB.Append(tb.CharAt(P));
        Places.Add(P);
      }
      Places.Add(End);
      Text = SB.ToString();
    }

    public string Text
    {
      get
      {
        GetText(out string Result, out _);
        return Result;
      }
    }

    /// <summary>
    /// The text with the visual-component id of each marked word written before it as "→ID",
    /// the form in which the code is saved.
    /// </summary>
    public string TextWithIDs
    {
      get
      {
        StringBuilder SB = new StringBuilder();
        string Last = null;
        for (Place P = Start; P < End; P = tb.Next(P))
        {
          string ID = tb.IDAt(P);
          if (ID != null && ID != Last) SB.Append(VCIDMarker.Marker + ID);
          Last = ID;
          SB.Append(tb.CharAt(P));
        }
        return SB.ToString();
      }
    }

    /// <summary>
    /// The visual-component id of the first marked character of the range, or "" when none is
    /// marked. With Create, an unmarked range gets a new id, one above the highest in the box.
    /// </summary>
    public string GetVC_ID(bool Create)
    {
      for (Place P = Start; P < End; P = tb.Next(P))
        if (tb.IDAt(P) != null) return tb.IDAt(P);
      if (!Create || !(Start < End)) return "";
      string NewID = Equations4.VCID.GetVCID(tb.GetMaxVC_ID() + 1);
      for (Place P = Start; P < End; P = tb.Next(P))
        tb.SetID(P, NewID);
      return NewID;
    }
  }

  static class VCIDMarker
  {
    public const string Marker = "→";
  }
}
