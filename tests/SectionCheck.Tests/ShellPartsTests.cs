/*
 * Checks small shell pieces one at a time: the language resources, a case-insensitive command-line
 * lookup, running an action on another thread, the registry-based language choice, language code
 * names, and per-class user settings. The registry test removes its key in a finally block, so
 * later runs start without it.
 */
using System;
using System.Threading;
using NorsaRio.Concrete.CmdLineUtils;
using NorsaRio.Concrete.ThreadHelp;
using XEP_Common;
using XEP_LanguageInitializer;
using Xunit;

namespace SectionCheck.Tests
{
    public class ShellPartsTests
    {
        /// <summary>
        /// Fills the base parser's parameter table directly from the first argument, so args needs
        /// at least one element.
        /// </summary>
        private class ArgsParser : OBVOLOR_CmdLineParser
        {
            public ArgsParser(string[] args)
            {
                m_parameters.Add("XmlSettingPath", args[0]);
            }
        }

        [Fact]
        public void LanguageResources_GiveTheirTexts()
        {
            Assert.Equal("Accept", XEP_LanguageResources.ResTrans.Language.ACCEPT);
            Assert.Equal("kN", XEP_LanguageResources.Res.LanguageNoTrans.kN_unit);
        }

        [Fact]
        public void CmdLineParser_LooksUpParametersIgnoringCase()
        {
            var parser = new ArgsParser(new[] { "/tmp/input.xml" });
            // A lowercase key finds the value, and an unknown key gives null rather than throwing.
            Assert.Equal("/tmp/input.xml", parser["xmlsettingpath"]);
            Assert.Null(parser["other"]);
        }

        [Fact]
        public void OtherThreadRunner_RunsTheActionOnAnotherThread()
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;
            // ranOn starts as the calling thread's id, so an action run on that same thread fails
            // the final assertion.
            int ranOn = threadId;
            var done = new ManualResetEventSlim();
            new OBVOLOR_OtherThreadRunner().RunActionOnOtherThread(() =>
            {
                ranOn = Thread.CurrentThread.ManagedThreadId;
                done.Set();
            }, 10);
            // Waits up to 5 s for the action to signal before comparing thread ids.
            Assert.True(done.Wait(5000));
            Assert.NotEqual(threadId, ranOn);
        }

        [Fact]
        public void LanguageInitializer_TakesTheCultureFromTheRegistry()
        {
            try
            {
                // The stored value 5 takes precedence over the default 9 passed in, and the
                // current culture becomes cs-CZ.
                EsaRegistryHelper.SetRegistryString("Settings", "Language", "Actual", "5");
                Assert.Equal(5, LanguageInitializer.GetLanguageNumber(9));
                Assert.Equal("cs-CZ", LanguageInitializer.GetCurrentCultureInfo().Name);
            }
            finally
            {
                // Removing the key lets GetLanguageNumber fall back to the default it is given, as
                // the assertion after the block shows.
                EsaRegistryHelper.RemoveRegistryKey(@"Settings\Language");
            }
            Assert.Equal(9, LanguageInitializer.GetLanguageNumber(9));
        }

        [Fact]
        public void LanguageDefinitions_GiveCodeNamesPerLcid()
        {
            // The same number maps to different code names in the two naming schemes.
            Assert.Equal("UK", LanguageDefinitions.GetEsaCodeName(0x09));
            Assert.Equal("US", LanguageDefinitions.GetRcNexCodeName(0x09));
            Assert.Equal("CZ", LanguageDefinitions.GetRcNexCodeName(0x05));
            Assert.Equal("FR-FR", LanguageDefinitions.GetEsaCodeName(0x040c));
        }

        [Fact]
        public void UserSettings_AddGetRemoveUnderTheClassName()
        {
            // Add fails until ClassName is set, because values are stored under the class name.
            var settings = new XEP_UserSettings.UserSettingsImpl();
            Assert.False(settings.Add("Width", "10"));

            settings.ClassName = "SectionCheckTests";
            Assert.True(settings.Add("Width", "120"));
            Assert.Equal("120", settings.Get("Width", "0"));
            // RemoveAll clears the class's values, so Get falls back to its default.
            Assert.True(settings.RemoveAll());
            Assert.Equal("0", settings.Get("Width", "0"));
        }
    }
}
