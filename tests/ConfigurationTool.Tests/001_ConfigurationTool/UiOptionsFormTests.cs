/*
 * Preferences saves the application settings; a stored language the dictionary does not offer
 * leaves the language as it was.
 */
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Ui.Screens;
using Xunit;

namespace ConfigurationTool.Tests.UiTests
{
    /// <summary>
    /// Tests in the same xUnit collection don't run in parallel, which matters because this test
    /// changes the shared settings on DataManager.Instance.
    /// </summary>
    [Collection("UiDevice")]
    public class UiOptionsFormTests
    {
        [Fact]
        public void SettingsAreAcceptedWhenTheStoredLanguageIsNotOffered()
        {
            // The original language and start-up flag are kept so the finally block can put them
            // back.
            UserSettings settings = DataManager.Instance.UserSettings;
            string language = settings.SelectedApplicationLanguageKey;
            bool showAtStart = settings.ShowConnectionOnStart;
            settings.SelectedApplicationLanguageKey = "DE_DE";
            try
            {
                using (OptionsForm form = new OptionsForm(DataManager.Instance.AccessLevelData))
                {
                    UiDeviceFixture.AnsweringDialogs(form.Show);
                    // Inverting the current value lets the later assertion tell a saved change
                    // from the untouched original.
                    UiDeviceFixture.Find<CheckBox>(form, "chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart").Checked = !showAtStart;
                    UiDeviceFixture.Find<Button>(form, "btnOptionsAccept").PerformClick();

                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                // These checks run after the form is disposed, so they read what accepting the
                // form left in the shared settings.
                Assert.Equal(!showAtStart, settings.ShowConnectionOnStart);
                Assert.Equal("DE_DE", settings.SelectedApplicationLanguageKey);
            }
            finally
            {
                // The originals are restored and saved even when an assertion fails, so later
                // tests start from the earlier settings.
                settings.SelectedApplicationLanguageKey = language;
                settings.ShowConnectionOnStart = showAtStart;
                settings.Save();
            }
        }
    }
}
