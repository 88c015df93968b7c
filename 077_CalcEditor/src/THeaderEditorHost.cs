using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Equations4;

namespace CalcEditor
{
  /// <summary>
  /// The header tab of the editor: 056's WPF THeaderEditor in an ElementHost. Where WPF cannot
  /// run (Mono has no WPF) the tab stays empty and only keeps the calculation, so the editor
  /// itself still starts.
  /// </summary>
  public class THeaderEditorHost : Panel
  {
    private TCalculation _Calculation;
    // Typed as object, so that this class loads where the WPF assemblies are missing.
    private object Host;

    public TCalculation Calculation
    {
      get { return _Calculation; }
      set
      {
        _Calculation = value;
        try { ShowEditor(value); }
        catch (Exception E) when (E is System.IO.FileNotFoundException || E is TypeLoadException || E is InvalidOperationException) { }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowEditor(TCalculation Calculation)
    {
      if (Host == null)
      {
        var EH = new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill, Child = new WpfControls.THeaderEditor() };
        Controls.Add(EH);
        Host = EH;
      }
      ((WpfControls.THeaderEditor)((System.Windows.Forms.Integration.ElementHost)Host).Child).Calculation = Calculation;
    }
  }
}
