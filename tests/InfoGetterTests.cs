/*
 * Drives the settings dialog through its private controls: Proceed fills every choice and clicks
 * Proceed, one test reads the Settings this gives, and the other saves them, reopens the dialog to
 * see them restored, then overwrites the settings file with another header and expects a dialog
 * with no settings and an empty user box.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PrisaLin.Tests
{
    public class InfoGetterTests
    {
        // Fills the dialog as a user would and presses Proceed.
        private static InfoGetter Proceed(bool save)
        {
            InfoGetter dialog = new InfoGetter();
            dialog.Show();
            Reach.Get<TextBox>(dialog, "txtUsername").Text = "tester";
            Reach.Get<TextBox>(dialog, "txtKey").Text = "KEY-1";
            Reach.Get<RadioButton>(dialog, "rbnFullscreen").Checked = true;
            // Index 5 is expected to be 1024x768, as the checks on width and height and on the
            // reopened combo's text show.
            Reach.Get<ComboBox>(dialog, "cboResolution").SelectedIndex = 5;
            Reach.Get<CheckBox>(dialog, "chkVSync").CheckState = CheckState.Unchecked;
            Reach.Get<CheckBox>(dialog, "chkFSAA").CheckState = CheckState.Checked;
            // Index 2 is expected to be 4 samples, which Settings holds as F_4X.
            Reach.Get<ComboBox>(dialog, "cboFSAA").SelectedIndex = 2;
            Reach.Get<CheckBox>(dialog, "chkSaveInfo").Checked = save;
            Reach.Get<Button>(dialog, "btnProceed").PerformClick();
            dialog.Close();
            return dialog;
        }

        /// <summary>
        /// Makes and disposes a dialog only to read tempFilePath, the path where the dialog keeps
        /// saved choices.
        /// </summary>
        private static string SettingsFile()
        {
            InfoGetter dialog = new InfoGetter();
            dialog.Dispose();
            return Reach.Get<string>(dialog, "tempFilePath");
        }

        [Fact]
        public void ProceedRecordsTheChoices()
        {
            Settings settings = Proceed(false).Settings;

            Assert.Equal("tester", settings.BetaUser);
            Assert.Equal("KEY-1", settings.BetaKey);
            Assert.True(settings.IsFullscreen);
            Assert.Equal(1024, settings.FullscreenWidth);
            Assert.Equal(768, settings.FullscreenHeight);
            Assert.Equal(ThreeState.Off, settings.UsesVSync);
            Assert.Equal(ThreeState.On, settings.UsesFSAA);
            Assert.Equal(FSAASamples.F_4X, settings.FsaaSamples);
        }

        [Fact]
        public void SavedChoicesComeBackAndAFileWithAnotherHeaderIsIgnored()
        {
            string file = SettingsFile();
            // Deleting the file first means the reopened dialog can only have read what
            // Proceed(true) wrote.
            File.Delete(file);
            Proceed(true);

            InfoGetter reopened = new InfoGetter();
            Assert.Equal("tester", reopened.Settings.BetaUser);
            Assert.True(Reach.Get<RadioButton>(reopened, "rbnFullscreen").Checked);
            // A restored fullscreen choice and a checked FSAA box are expected to leave both the
            // resolution and the sample combos enabled.
            Assert.True(Reach.Get<ComboBox>(reopened, "cboResolution").Enabled);
            Assert.Equal("1024x768", Reach.Get<ComboBox>(reopened, "cboResolution").Text);
            Assert.Equal(CheckState.Unchecked, Reach.Get<CheckBox>(reopened, "chkVSync").CheckState);
            Assert.True(Reach.Get<ComboBox>(reopened, "cboFSAA").Enabled);
            Assert.Equal("4 samples", Reach.Get<ComboBox>(reopened, "cboFSAA").Text);
            reopened.Dispose();

            // BinaryWriter writes length-prefixed strings; this file holds a header unlike the
            // dialog's own, then a key and a user, and it stays on disk after the test.
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                writer.Write("SettingsFile.v0");
                writer.Write("KEY-1");
                writer.Write("tester");
            }
            InfoGetter defaults = new InfoGetter();
            Assert.Null(defaults.Settings);
            Assert.Equal("", Reach.Get<TextBox>(defaults, "txtUsername").Text);
            defaults.Dispose();
        }
    }
}
