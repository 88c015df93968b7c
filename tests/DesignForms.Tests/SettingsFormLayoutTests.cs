using System.Linq;
using System.Windows.Forms;
using Builder;
using Xunit;

namespace DesignForms.Tests
{
    /// <summary>The Builder's Settings form (Tools > Settings) laid out from its designer resources.</summary>
    public class SettingsFormLayoutTests
    {
        /// <summary>Every control of a group or panel lies inside it, with a size, and overlaps none of its siblings.</summary>
        internal static void AssertLaidOut(Control Parent)
        {
            var Shown = Parent.Controls.Cast<Control>().Where(C => C.Visible).ToList();
            foreach (Control C in Shown)
            {
                Assert.True(C.Width > 0 && C.Height > 0, C.Name);
                Assert.True(Parent.ClientRectangle.Contains(C.Bounds), C.Name + " " + C.Bounds + " in " + Parent.Name);
                Assert.DoesNotContain(Shown, O => O != C && O.Bounds.IntersectsWith(C.Bounds));
                if (C is GroupBox || C is Panel)
                    AssertLaidOut(C);
            }
        }

        [Fact]
        public void SettingsForm_ControlsHaveTheirSizesAndTexts()
        {
            using (var Form = new TSettingsForm())
            {
                Form.Show();
                Application.DoEvents();
                Assert.Equal("Settings", Form.Text);
                Assert.True(Form.ClientSize.Width > 400 && Form.ClientSize.Height > 500, Form.ClientSize.ToString());
                AssertLaidOut(Form);
                Control Find(string Name) => Form.Controls.Find(Name, true).Single();
                Assert.Equal("OK", Find("BTN_OK").Text);
                Assert.Equal("Cancel", Find("BTN_Cancel").Text);
                Assert.Equal("Autosave", Find("CHB_Autosave").Text);
                Assert.Equal("Language", Find("label3").Text);
                // The groups stand one below another down the form, the buttons at its bottom right.
                Assert.True(Find("groupBox2").Top >= Find("groupBox1").Bottom);
                Assert.Equal(Form.ClientSize.Height, Find("panel1").Bottom);
                Assert.True(Find("BTN_Cancel").Left > Find("BTN_OK").Right);
            }
        }
    }
}
