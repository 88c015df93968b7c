using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Equations4;

namespace ControlsLibrary
{
  /// <summary>
  /// The code editor box of the calculation scripts: lines of text whose words may carry the id
  /// of the visual component they belong to. Text is set and read without the ids; they are
  /// given in the text as "→ID" before the marked word (Range.TextWithIDs) and kept per
  /// character.
  /// </summary>
  public class ExtendedTextBox : UserControl
  {
    List<string> Lines = new List<string> { "" };
    List<string[]> IDs = new List<string[]> { new string[0] };

    /// <summary>Marks "→ID" in the text: the arrow and an id of VCID's form.</summary>
    static readonly Regex IDMarker = new Regex(VCIDMarker.Marker + VCID.IDPattern);

    public override string Text
    {
      get { return string.Join("\n", Lines); }
      set
      {
        Lines.Clear();
        IDs.Clear();
        foreach (string Line in (value ?? "").Replace("\r\n", "\n").Split('\n'))
        {
          // Each id marks the run of word characters that follows it.
          List<string> LineIDs = new List<string>();
          string Plain = "";
          int Pos = 0;
          foreach (Match M in IDMarker.Matches(Line))
          {
            string Before = Line.Substring(Pos, M.Index - Pos);
            Plain += Before;
            LineIDs.AddRange(Enumerable.Repeat<string>(null, Before.Length));
            Pos = M.Index + M.Length;
            int WordEnd = Pos;
            while (WordEnd < Line.Length && (char.IsLetterOrDigit(Line[WordEnd]) || Line[WordEnd] == '_')) WordEnd++;
            Plain += Line.Substring(Pos, WordEnd - Pos);
            LineIDs.AddRange(Enumerable.Repeat(M.Value.Substring(1), WordEnd - Pos));
            Pos = WordEnd;
          }
          Plain += Line.Substring(Pos);
          LineIDs.AddRange(Enumerable.Repeat<string>(null, Line.Length - Pos));
          Lines.Add(Plain);
          IDs.Add(LineIDs.ToArray());
        }
      }
    }

    /// <summary>The whole text.</summary>
    public Range Range
    {
      get { return new Range(this, new Place(0, 0), new Place(Lines[Lines.Count - 1].Length, Lines.Count - 1)); }
    }

    /// <summary>The highest number of the ids of this author in the text, 0 when none.</summary>
    public int GetMaxVC_ID()
    {
      return IDs.SelectMany(L => L).Where(ID => ID != null).Select(VCID.GetNumber).DefaultIfEmpty(0).Max();
    }

    internal Place Next(Place P)
    {
      return P.iChar < Lines[P.iLine].Length ? new Place(P.iChar + 1, P.iLine) : new Place(0, P.iLine + 1);
    }

    /// <summary>The character at P; the end of a line gives '\n'.</summary>
    internal char CharAt(Place P)
    {
      return P.iChar < Lines[P.iLine].Length ? Lines[P.iLine][P.iChar] : '\n';
    }

    internal string IDAt(Place P)
    {
      return P.iChar < IDs[P.iLine].Length ? IDs[P.iLine][P.iChar] : null;
    }

    internal void SetID(Place P, string ID)
    {
      if (P.iChar < IDs[P.iLine].Length) IDs[P.iLine][P.iChar] = ID;
    }
  }
}
