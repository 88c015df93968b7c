/*
 * Holds several helper types. TSteelSectionFilterList is a checked list that edits an
 * eRolledSections flag value. TCLCHandler reads and writes a binary file made of a calculation and
 * four dialogs, in a fixed order gated by a leading version number. TComboDoubleItem is a
 * text-and-number item for lists. TOutputPanel draws a list of paragraphs through per-paragraph
 * bitmaps cached at the current zoom.
 */
using Equations4;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ControlsLibrary
{
  internal class TSteelSectionFilterList : CheckedListBox
  {
    private IWindowsFormsEditorService EditorService;

    public eRolledSections GetFilter()
    {
      // Combines the checked flags with a bitwise OR; with nothing checked the result is 0.
      eRolledSections Filter = 0;
      foreach (eRolledSections Section in CheckedItems)
        Filter |= Section;
      return Filter;
    }

    public TSteelSectionFilterList(eRolledSections Value, IWindowsFormsEditorService EditorService)
    {
      this.EditorService = EditorService;
      DisplayMember = "Name";
      Font = new Font("MS Sans Serif", 10f);
      ItemHeight = 20;
      CheckOnClick = true;
      MultiColumn = true;
      ColumnWidth = 100;
      Height = 150;
      Width = 220;

      Items.Clear();
      // Each enum value is checked when Value contains it, and then the All and None entries are
      // removed so only individual sections stay selectable.
      foreach (eRolledSections Section in Enum.GetValues(typeof(eRolledSections)))
        Items.Add(Section, Value.HasFlag(Section));
      Items.Remove(eRolledSections.All);
      Items.Remove(eRolledSections.None);
    }
  }

  public class TCLCHandler
  {
    public TMasterCLC MasterCLC;
    public TDialog MainDialog;
    public TDialog MemberDialog;
    public TDialog SetupDialog;
    public TDialog CommandDialog;

    public TCLCHandler(bool InitAll)
    {
      MasterCLC = new TMasterCLC();

      // With InitAll false the four dialogs stay null and must be assigned before SaveCLC, or
      // before LoadCLC with LoadAll.
      if (InitAll)
      {
        MainDialog = new TDialog();
        MemberDialog = new TDialog();
        SetupDialog = new TDialog();
        CommandDialog = new TDialog();
      }
    }

    public TCLCHandler(TMasterCLC _MasterCLC, TDialog _MainDialog, TDialog _MemberDialog, TDialog _SetupDialog, TDialog _CommandDialog)
    {
      MasterCLC = _MasterCLC;
      MainDialog = _MainDialog ?? new TDialog();
      MemberDialog = _MemberDialog ?? new TDialog();
      SetupDialog = _SetupDialog ?? new TDialog();
      CommandDialog = _CommandDialog ?? new TDialog();
    }

    public void LoadCLC(string FileName, bool LoadAll)
    {
      var LC = new TLoadContext(MasterCLC)
      {
        BR = new System.IO.BinaryReader(System.IO.File.OpenRead(FileName))
      };
      // The leading Int32 is the version that decides which sections follow, so read order must
      // mirror SaveCLC exactly.
      LC.Version = LC.BR.ReadInt32();

      var MCLC = MasterCLC;
      MCLC.ParentCalc.Header.FileName = FileName;
      MCLC.ParentCalc.LoadFromStream(LC);

      // Without LoadAll only the calculation is read, and the dialogs keep their current contents.
      if (LoadAll)
      {
        MainDialog.MasterCLC = MemberDialog.MasterCLC = SetupDialog.MasterCLC = CommandDialog.MasterCLC = MasterCLC;
        MainDialog.LoadFromStream(LC, true);

        // Older files lack the member and setup dialogs, files below 60000 lack the command
        // dialog, and files below 60004 carry a URL list after the dialogs.
        if (LC.Version >= 51000)
        {
          MemberDialog.LoadFromStream(LC, true);
          SetupDialog.LoadFromStream(LC, true);
        }
        if (LC.Version >= 60000)
          CommandDialog.LoadFromStream(LC, true);
        if (LC.Version < 60004)
          MCLC.ParentCalc.Header.URLs = LoadURLsFromStream(LC.BR);
      }
      LC.BR.Close();
    }

    public void SaveCLC(string FileName, TSaveContext SaveContext)
    {
      var BW = new System.IO.BinaryWriter(System.IO.File.Open(FileName, System.IO.FileMode.Create));
      // LoadCLC reads this value back as the version; because it is at least 60004, reloading
      // reads all four dialogs and no URL block.
      BW.Write(170005);

      MasterCLC.ParentCalc.SaveToStream(BW, SaveContext);
      MainDialog.SaveToStream(BW, SaveContext);
      MemberDialog.SaveToStream(BW, SaveContext);
      SetupDialog.SaveToStream(BW, SaveContext);
      CommandDialog.SaveToStream(BW, SaveContext);
      
      BW.Close();
    }

    private string[] LoadURLsFromStream(System.IO.BinaryReader BR)
    {
      // Reads an Int32 count followed by that many length-prefixed strings; a count of 0 gives an
      // empty array.
      var NURLs = BR.ReadInt32();
      var URLs = new string[NURLs];
      for(int i = 0; i < NURLs; i++)
      {
        URLs[i] = BR.ReadString();
      }
      return URLs;
    }
  }

  public class TComboDoubleItem
  {
    public string Text { get; set; }
    public double Value { get; set; }

    public override string ToString()
    {
      // Shows the text, two spaces, then the value formatted by CF.DoubleToStr with argument 2, in
      // parentheses.
      return Text + "  (" + CF.DoubleToStr(Value, 2) + ")";
    }

    public TComboDoubleItem()
    {
      Text = "";
      Value = 0;
    }

    public TComboDoubleItem(string _Text, double _Value)
    {
      Text = _Text;
      Value = _Value;
    }
  }

  public class TOutputPanel : Panel
  {
    public Graphics G;
    float _Zoom = 1.0f;
    Size _PrefSize = Size.Empty;
    Bitmap[] BMPs = new Bitmap[0];

    List<TParagraph> _Pars;
    public List<TParagraph> Pars
    {
      get { return _Pars; }
      set 
      {
        // A new list invalidates the cached size and replaces the bitmap cache with one empty slot
        // per paragraph.
        _Pars = value; _PrefSize = Size.Empty;
        BMPs = new Bitmap[value != null ? value.Count : 0];
      }
    }

    public int DeltaX { get { return HorizontalScroll.Visible ? HorizontalScroll.Value : 0; } }
    
    public int DeltaY { get { return VerticalScroll.Visible ? VerticalScroll.Value : 0; } }
    
    public float Zoom
    {
      get { return _Zoom; }
      // Cached bitmaps were rendered at the old zoom, so they are dropped and re-rendered on the
      // next draw.
      set { _Zoom = value; ClearBMPCache(); }
    }
    
    public Size PrefSize
    {
      get
      {
        // Computed once from the largest paragraph right and bottom in unzoomed units; it stays at
        // 50 by 50 when there are no paragraphs.
        if (_PrefSize.IsEmpty)
        {
          if (Pars != null && Pars.Count > 0)
            _PrefSize = new System.Drawing.Size(
              Convert.ToInt32(Pars.Max(P => P.Bounds.Right)),
              Convert.ToInt32(Pars.Max(P => P.Bounds.Bottom))
            );
          else
            _PrefSize = new Size(50, 50);
        }
        return _PrefSize;
      }
    }
    
    public virtual void DrawStrip(float MoveX)
    {
      // The visible area in paragraph units: at Zoom 2 with DeltaX 100 and Width 400, x starts at
      // 50 and spans 200.
      var ClientRect = new RectangleF(DeltaX / Zoom, DeltaY / Zoom, Width / Zoom, Height / Zoom);

      // Requires Pars to be set and G to be created by OnResize or OnHandleCreated.
      for (int i = 0; i < Pars.Count; i++)
      {
        if (Pars[i].VisibleAt(ClientRect))
        {
          // A paragraph's bitmap is rendered only the first time it becomes visible and is reused
          // afterwards.
          if (BMPs[i] == null) BMPs[i] = Pars[i].GetBMP(Zoom);
          G.DrawImage(BMPs[i], Convert.ToInt32(MoveX + Zoom * Pars[i].Bounds.Left - DeltaX), Convert.ToInt32(Zoom * Pars[i].Bounds.Top - DeltaY));
        }
      }
    }

    void ClearBMPCache()
    {
      for (int i = 0; i < BMPs.Length; i++) BMPs[i] = null;
    }

    void SetScrollMax()
    {
      int RefX, RefY;
      if (Pars != null && Pars.Count > 0)
      {
        RefX = Convert.ToInt32(Pars.Max(P => P.Bounds.Right));
        RefY = Convert.ToInt32(Pars.Max(P => P.Bounds.Bottom));
      }
      else RefX = RefY = 0;

      // Each scrollbar appears only when the unzoomed content overflows the client size, and its
      // maximum is that overflow.
      HorizontalScroll.Visible = RefX > Width;
      if (HorizontalScroll.Visible) HorizontalScroll.Maximum = RefX - Width;
      VerticalScroll.Visible = RefY > Height;
      if (VerticalScroll.Visible) VerticalScroll.Maximum = RefY - Height;
    }

    protected override void OnResize(EventArgs eventargs)
    {
      G = CreateGraphics();
    }

    /// <summary>A window made anew (Mono makes one when the border changes) needs its own G.</summary>
    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      G = CreateGraphics();
    }
  }
}
