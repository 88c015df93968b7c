namespace CalcEditor
{
  /// <summary>The C# form of the calculation, read-only, in a code pane; the error list marks its compile errors in it.</summary>
  public class TCompiledCodeEditor : TCodeEditor
  {
    public TCompiledCodeEditor(TCalcEditor CalcEditor) : base(CalcEditor)
    {
      ReadOnly = true;
      Text = "C#";
    }

    public string CompiledCode
    {
      get { return ETB.Text; }
      set { ETB.Text = value; }
    }
  }
}
