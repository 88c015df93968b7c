using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ControlsLibrary
{
  /// <summary>
  /// A span of an ExtendedTextBox's text from Start (inclusive) to End (exclusive). Start may
  /// lie after End (a selection made backwards) until Normalize.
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

    public Range(ExtendedTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine)
      : this(tb, new Place(iStartChar, iStartLine), new Place(iEndChar, iEndLine)) { }

    Place From { get { return Start < End ? Start : End; } }
    Place To { get { return Start < End ? End : Start; } }

    public bool IsEmpty { get { return Start == End; } }

    public Range Clone() { return new Range(tb, Start, End); }

    /// <summary>Puts Start before End.</summary>
    public void Normalize()
    {
      Place F = From, T = To;
      Start = F;
      End = T;
    }

    public bool Contains(Place P) { return P >= From && P <= To; }

    /// <summary>The characters of the range, a line break as '\n'.</summary>
    public IEnumerable<Char> GetChars()
    {
      for (Place P = From; P < To; P = tb.Next(P))
        yield return tb.CharAt(P);
    }

    /// <summary>
    /// The text of the range, with the sub- and superscripts marked (↓..←, ↑..←), and for every
    /// character of it and one place past the end, its place in the box; a line break is one
    /// '\n'. A marker takes the place of the character after it.
    /// </summary>
    public void GetText(out string Text, out List<Place> Places)
    {
      StringBuilder SB = new StringBuilder();
      Places = new List<Place>();
      eCharScript Script = eCharScript.Standard;
      for (Place P = From; P < To; P = tb.Next(P))
      {
        Char C = tb.CharAt(P);
        eCharScript S = C.c == '\n' ? eCharScript.Standard : C.Script;
        if (S != Script)
        {
          if (Script != eCharScript.Standard) { SB.Append('←'); Places.Add(P); }
          if (S == eCharScript.Upper) { SB.Append('↑'); Places.Add(P); }
          if (S == eCharScript.Lower) { SB.Append('↓'); Places.Add(P); }
          Script = S;
        }
        SB.Append(C.c);
        Places.Add(P);
      }
      if (Script != eCharScript.Standard) { SB.Append('←'); Places.Add(To); }
      Places.Add(To);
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
        GetText(out string T, out List<Place> Places);
        StringBuilder SB = new StringBuilder();
        string Last = "";
        for (int i = 0; i < T.Length; i++)
        {
          string ID = "↑↓←".IndexOf(T[i]) >= 0 || T[i] == '\n' ? Last : tb.CharAt(Places[i]).VC_ID;
          if (ID != "" && ID != Last) SB.Append(VCIDMarker.Marker + ID);
          Last = ID;
          SB.Append(T[i]);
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
      for (Place P = From; P < To; P = tb.Next(P))
        if (tb.CharAt(P).VC_ID != "") return tb.CharAt(P).VC_ID;
      if (!Create || IsEmpty) return "";
      string NewID = Equations4.VCID.GetVCID(tb.GetMaxVC_ID() + 1);
      for (Place P = From; P < To; P = tb.Next(P))
        tb.Modify(P, C => { C.VC_ID = NewID; return C; });
      return NewID;
    }

    /// <summary>Gives the characters of the range a script (normal, upper or lower index).</summary>
    public void SetScript(eCharScript Script)
    {
      for (Place P = From; P < To; P = tb.Next(P))
        tb.Modify(P, C => { if (C.c != '\n') C.Script = Script; return C; });
      tb.OnTextChanged(this);
    }

    /// <summary>Gives the characters of the range a brush (null: the fore colour).</summary>
    public void SetStyle(Brush Style)
    {
      for (Place P = From; P < To; P = tb.Next(P))
        tb.Modify(P, C => { C.Style = Style; return C; });
    }

    public void SetUnderline(bool Underline)
    {
      for (Place P = From; P < To; P = tb.Next(P))
        tb.Modify(P, C => { C.Underline = Underline; return C; });
      tb.Invalidate();
    }

    /// <summary>The ranges of the matches of a pattern in the range's text (without index markers).</summary>
    public IEnumerable<Range> GetRanges(Regex Pattern)
    {
      var Places = new List<Place>();
      StringBuilder SB = new StringBuilder();
      for (Place P = From; P < To; P = tb.Next(P))
      {
        SB.Append(tb.CharAt(P).c);
        Places.Add(P);
      }
      Places.Add(To);
      foreach (Match M in Pattern.Matches(SB.ToString()))
        yield return new Range(tb, Places[M.Index], Places[M.Index + M.Length]);
    }

    public IEnumerable<Range> GetRanges(string Pattern) { return GetRanges(new Regex(Pattern)); }
    public IEnumerable<Range> GetRanges(string Pattern, RegexOptions Options) { return GetRanges(new Regex(Pattern, Options)); }

    public override string ToString() { return "Start: " + Start + " End: " + End; }
  }

  static class VCIDMarker
  {
    public const string Marker = "→";
  }
}
