using System.Linq;
using System.Windows.Forms;
using ControlsLibrary;
using Equations4;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The dialog's tab container of 117 across the calculation's languages.</summary>
    public class EditorAndMemberTests
    {
        /// <summary>A page added after the captions were translated keeps its caption when the dialog switches language.</summary>
        [Fact]
        public void TabControl_PageAddedAfterTranslation_SwitchesLanguage()
        {
            var Master = new TMasterCLC();
            Master.ParentCalc.Header.Languages = new TLanguageList(new[] { "EN", "DE" });
            var Dialog = new TDialog { MasterCLC = Master };
            var Tabs = new TTabControl(Dialog) { Texts = new[] { "Page 1|Page 2", "Seite 1|Seite 2" } };
            Dialog.Controls.Add(Tabs);
            Tabs.Pages = Tabs.Pages.Concat(new[] { new TabPage("Page 3") }).ToArray();

            Dialog.SetLanguage(1);

            Assert.Equal(new[] { "Seite 1", "Seite 2", "Page 3" }, Tabs.Pages.Select(P => P.Text));
        }
    }
}
