using System;
using System.Drawing;
using System.Windows.Forms;
using MTV3D65;
using Xunit;

namespace PrisaLin.Tests
{
    public class CoreTests
    {
        [Fact]
        public void WindowedBootHandsOnEverySettingAndRendersIntoTheViewport()
        {
            Settings settings = new Settings();
            settings.BetaUser = "tester";
            settings.BetaKey = "KEY-1";
            // On and Off make CreateEngine call both SetVSync and SetAntialiasing, so both fields
            // hold a value, true and false, rather than staying null.
            settings.UsesVSync = ThreeState.On;
            settings.UsesFSAA = ThreeState.Off;
            Viewport viewport = new Viewport();
            string refusal = Reach.ErrorsOf(() => Core.Initialize(settings, viewport.Handle));

            Assert.Contains("'tester' is refused", refusal);
            Assert.Equal(viewport.Handle, Reach.Get<IntPtr>(Core.Engine, "windowHandle"));
            Assert.Equal(Reach.Get<string>(Reach.Program, "BASE_PATH"), Reach.Get<string>(Core.Engine, "searchDirectory"));
            Assert.Equal(true, Reach.Get<bool?>(Core.Engine, "vSync"));
            Assert.Equal(false, Reach.Get<bool?>(Core.Engine, "antialiasing"));
            // GetFields gives Core's public static fields, the engine and its nine parts, so each
            // of the ten must be set once Initialize returns.
            foreach (var part in typeof(Core).GetFields())
                Assert.NotNull(part.GetValue(null));
            viewport.Dispose();
        }

        [Fact]
        public void FullscreenBootOpensAWindowOfTheChosenSizeAndLeavesIndeterminateToTheEngine()
        {
            Settings settings = new Settings();
            settings.IsFullscreen = true;
            settings.Resolution = FullscreenResolution.R_1024x768;
            // EngineDefault makes CreateEngine skip SetVSync, so the stub's vSync stays null, as
            // checked below.
            settings.UsesVSync = ThreeState.EngineDefault;
            settings.UsesFSAA = ThreeState.On;
            settings.FsaaSamples = FSAASamples.F_4X;

            Core.Initialize(settings);

            Form window = Reach.Get<Form>(Core.Engine, "fullscreenWindow");
            Assert.True(window.Visible);
            Assert.Equal(new Size(1024, 768), window.ClientSize);
            Assert.Null(Reach.Get<bool?>(Core.Engine, "vSync"));
            Assert.Equal(true, Reach.Get<bool?>(Core.Engine, "antialiasing"));
            Assert.Equal(CONST_TV_MULTISAMPLE_TYPE.TV_MULTISAMPLE_4_SAMPLES,
                Reach.Get<CONST_TV_MULTISAMPLE_TYPE>(Core.Engine, "multisampleType"));
            // Init3DFullscreen shows a new borderless form on each boot, and the test disposes it
            // here.
            window.Dispose();
        }
    }
}
