/*
 * Checks that Settings turns the chosen resolution and FSAA enum values into fullscreen width,
 * height and multisample type, and that a value of -1 falls back to defaults.
 */
using MTV3D65;
using Xunit;

namespace PrisaLin.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ResolutionAndSamplesFollowTheDialogsItemsAndFallBackWithNoSelection()
        {
            Settings settings = new Settings();
            settings.Resolution = FullscreenResolution.R_1280x800;
            settings.FsaaSamples = FSAASamples.F_6X;
            Assert.Equal(1280, settings.FullscreenWidth);
            Assert.Equal(800, settings.FullscreenHeight);
            Assert.Equal(CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_6_SAMPLES, settings.MultisampleType);

            // An empty combo box stores -1.
            settings.Resolution = (FullscreenResolution)(-1);
            settings.FsaaSamples = (FSAASamples)(-1);
            // With no selection, the size falls back to 640 by 480, not to the earlier 1280 by
            // 800.
            Assert.Equal(640, settings.FullscreenWidth);
            Assert.Equal(480, settings.FullscreenHeight);
            // The sample fallback is eight samples, not none.
            Assert.Equal(CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_8_SAMPLES, settings.MultisampleType);
        }
    }
}
