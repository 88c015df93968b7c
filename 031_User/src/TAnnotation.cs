/*
 * Shows a calculation's annotation page in an embedded browser with back and forward buttons.
 * SetLanguage picks the header URL for a language index, and SetURL resolves it: explicit http,
 * https or file URLs go straight through, then an existing local path, then a path beside the
 * calculation file, otherwise it is treated as a web address.
 */
using System;
using System.Windows.Forms;
using Equations4;
using System.IO;

// 7.9.2010: TAnnotation now uses language-specific URLs

namespace User
{
  public partial class TAnnotation : UserControl
  {
    public TMasterCLC MasterCLC;

    public TAnnotation(TMasterCLC _MasterCLC)
    {
      InitializeComponent();

      MasterCLC = _MasterCLC;
    }

    public void SetLanguage(int LangIndex)
    {
      SetURL(MasterCLC.ParentCalc.Header.URLs[LangIndex]);
    }

    /// <summary>
    /// Reads an Int32 count, then that many strings.
    /// </summary>
    internal string[] LoadURLsFromStream(TLoadContext LoadContext)
    {
      int n = LoadContext.BR.ReadInt32();
      string[] Result = new string[n];

      for (int i = 0; i < n; i++)
        Result[i] = LoadContext.BR.ReadString();

      return Result;
    }

    private void SetURL(string S)
    {
      // Failures, such as a null S, are swallowed and the browser stays on its current page.
      try
      {
        if (S.StartsWith("http://") || S.StartsWith("https://") || S.StartsWith("file://"))
        {
          Browser.Navigate(S);
          return;
        }

        if (File.Exists(S))
        {
          Browser.Navigate("file://" + S);
          return;
        }

        //Prepend filepath (higher priority)
        if (MasterCLC != null)
        {
          // FileName "C:\calc\a.clc" with S "help.htm" gives "C:\calc\help.htm".
          string Fn = Path.Combine(Path.GetDirectoryName(MasterCLC.ParentCalc.Header.FileName), S);
          if (File.Exists(Fn))
          {
            Browser.Navigate("file://" + Fn);
            return;
          }
        }

        Browser.Navigate("http://" + S);
      }
      catch
      {
      }
    }


    private void BTN_Forward_Click(object sender, EventArgs e)
    {
      Browser.GoForward();
    }

    private void BTN_Back_Click(object sender, EventArgs e)
    {
      Browser.GoBack();
    }

    private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
    {
      BTN_Back.Enabled = Browser.CanGoBack;
      BTN_Forward.Enabled = Browser.CanGoForward;

      // Only the URL path is shown, without scheme or host.
      L_Address.Text = e.Url.AbsolutePath;
    }
  }
}
