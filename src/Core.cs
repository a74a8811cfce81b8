using System;
using MTV3D65;

namespace PrisaLin
{
    /// <summary>
    /// Owns the engine and its parts. Initialize boots the engine with the settings from the
    /// Configuration dialog and creates every part before Program uses any of them.
    /// </summary>
    public static class Core
    {
        public static TVEngine Engine;
        public static TVScene Scene;
        public static TVScreen2DText Text;
        public static TVAtmosphere Atmosphere;
        public static TVInputEngine Input;
        public static TVMathLibrary Maths;
        public static TVGlobals Globals;
        public static TVTextureFactory TextureFactory;
        public static TVMaterialFactory MaterialFactory;
        public static TVLightEngine Light;

        //Boot the engine into a window of the program
        public static void Initialize(Settings settings, IntPtr handle)
        {
            CreateEngine(settings);
            Engine.Init3DWindowed(handle);
            CreateParts();
        }

        //Boot the engine in fullscreen
        public static void Initialize(Settings settings)
        {
            CreateEngine(settings);
            Engine.Init3DFullscreen(settings.FullscreenWidth, settings.FullscreenHeight);
            CreateParts();
        }

        //Hand the dialog's settings to the engine before its 3D start
        private static void CreateEngine(Settings settings)
        {
            Engine = new TVEngine();
            Engine.SetBetaKey(settings.BetaUser, settings.BetaKey);

            //Every media path in Program is relative to BASE_PATH
            Engine.SetSearchDirectory(Program.BASE_PATH);

            //Indeterminate leaves the engine's default
            if (settings.UsesVSync != ThreeState.EngineDefault)
                Engine.SetVSync(settings.UsesVSync == ThreeState.On);
            if (settings.UsesFSAA != ThreeState.EngineDefault)
                Engine.SetAntialiasing(settings.UsesFSAA == ThreeState.On, settings.MultisampleType);
        }

        private static void CreateParts()
        {
            Scene = new TVScene();
            Text = new TVScreen2DText();
            Atmosphere = new TVAtmosphere();
            Maths = new TVMathLibrary();
            Globals = new TVGlobals();
            TextureFactory = new TVTextureFactory();
            MaterialFactory = new TVMaterialFactory();
            Light = new TVLightEngine();

            //Start input for keyboard and mouse
            Input = new TVInputEngine();
            Input.Initialize(true, true);
        }
    }
}
