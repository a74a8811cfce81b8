using System;
using System.Windows.Forms;
using MTV3D65;

namespace PrisaLin
{
    /// <summary>
    /// Static host for the whole demo. Every field is filled by the Init calls before MainLoop
    /// starts, so the loop code assumes none of them is null.
    /// </summary>
    internal static class Program
    {
        //Relative paths to the media
        public static string BASE_PATH = Application.StartupPath.LastIndexOf(@"\bin\") < 0
            ? Application.StartupPath
            : Application.StartupPath.Substring(0, Application.StartupPath.LastIndexOf(@"\bin\"));

        private static Settings settings;
        private static Viewport viewport;

        //Meshes
        private static TVMesh weapon;
        private static TVMesh shield;
        private static TVMesh cuirass;

        //Player object for 3rd person mode
        private static TVActor player;

        //Animation states for the player
        private enum AnimationStates
        {
            Idle,
            Walking,
            Running
        }
        //Current animation state - none until the first one is set, so that one plays too
        private static AnimationStates? currentState;

        //Landscape templates
        private static TVLandscape terrain;

        //A mesh building
        private static TVMesh house;

        //A water mesh
        private static TVMesh water;

        private static TV_PLANE waterPlane;

        //Elements for higher speed waterFx
        private static TVGraphicEffect waterEffect;
        private static TVRenderSurface reflectRS;
        private static TVRenderSurface refractRS;

        //Elements for renderSurface Glow
        private static TVGraphicEffect glowEffect;
        private static TVRenderSurface glowRS;

        //Write some TextureFont text to the screen
        private static int textureFontId;

        //Main loop runs until ESC is pressed
        private static bool doLoop = true;

        //Cameras
        private static float cameraAngleX = -25f;
        private static float cameraAngleY;
        private static float cameraDistance = -10f;

        //Entry point of the demo
        [STAThread]
        private static void Main()
        {
            // Initialize returns false only when the settings dialog is not confirmed, and then
            // the engine loop never starts.
            if (!Initialize())
                return;

            MainLoop();
        }

        private static bool Initialize()
        {
            //Enable GDI+ XP style
            Application.EnableVisualStyles();

            //Get the engine settings
            InfoGetter infoGetter = new InfoGetter();
            infoGetter.ShowDialog();

            // DialogResult is read after ShowDialog returns, so any close other than OK (Cancel,
            // the window's X button) exits without booting the engine.
            if (infoGetter.DialogResult == DialogResult.OK)
                settings = infoGetter.Settings;
            else
                return false; //Disregard user request to boot the engine

            //Fullscreen or windowed engine start? - 
            if (!settings.IsFullscreen)
            {
                //Start viewport - there is no other way to connect TVE with Winforms
                viewport = new Viewport();

                //Boot the graphic engine in window mode
                Core.Initialize(settings, viewport.Handle);
            }
            else
            {
                //Boot the engine in fullscreen
                Core.Initialize(settings);
            }

            //Set some basic camera values
            Core.Scene.GetCamera().SetViewFrustum(60.0f, 10000.0f, 1.0f);

            //Create the TextureFont for this example
            textureFontId = Core.Text.TextureFont_Create("TextureFont", "Tahoma",
                10, true, false, false, false);

            //Init core elements
            InitMaterials();
            // Textures and materials must be registered before the Init calls below, which look
            // them up by name through GetTex and GetMat.
            LoadTextures();

            // The landscape has to exist before InitPlayer, because the player's start height
            // comes from terrain.GetHeight.
            InitLandscape();
            InitMeshes();
            InitAtmosphere();
            // This also creates the water mesh rendered in the loop, so it must run before
            // MainLoop.
            InitGraphicFX();

            //Create the player object
            InitPlayer();

            //Fullscreen mode uses the main TVE window, windowed mode will use our viewport for simplicity
            if(!settings.IsFullscreen)
                viewport.Show();

            // The viewport is shown only after all assets are loaded, so the window appears
            // already initialised.
            return true;
        }

        //Demo mainLoop
        private static void MainLoop()
        {
            // doLoop is rewritten every frame by CheckInput, so the loop ends on the first frame
            // in which ESC is held.
            while (doLoop)
            {
                //Give Windows Forms some processing time, so the message queue doesn't overflow
                Application.DoEvents();

                //Check for input every frame -- CRUCIAL for TVE input
                CheckInput();

                //Render our effects to get updated info
                RenderGlow();
                // Both effect passes render into their own surfaces, so they run before Clear and
                // the main-screen pass rather than in the middle of it.
                RenderWater();

                Core.Engine.Clear();

                //Render the sky first
                Core.Atmosphere.SkySphere_Render();

                // The sky and terrain are drawn before FinalizeShadows, so they receive shadows
                // but are not set up as casters.
                terrain.Render();

                //Have finalize shadows happen before any shadow casting objects render
                Core.Scene.FinalizeShadows();

                // Everything from here on is drawn after FinalizeShadows, as the casting objects
                // require.
                house.Render();
                water.Render();

                // The weapon, shield and cuirass are attached to the actor's bones, so they are
                // drawn after the actor has been rendered.
                player.Render(true);
                weapon.Render();
                shield.Render();
                cuirass.Render();

                //Write text to the screen after the rendered scene
                RenderText();

                //Show the glow effect on the screen after rendering the objects
                glowEffect.DrawGlow();

                // Presents the finished frame. The text and glow were added on top of the scene
                // just above.
                Core.Engine.RenderToScreen();
            }
        }

        #region Local Getters / Setters

        //Animation state for the player - only 3 animations in this demo
        //Transition to ones we need
        private static AnimationStates AnimationState
        {
            // Each branch restarts the frame range only on a real change of state. Setting the
            // same state every frame therefore keeps the current animation playing instead of
            // restarting it at its first frame.
            set
            {
                //Check if an animation change is required
                switch (value)
                {
                    case AnimationStates.Idle:
                        if(currentState != AnimationStates.Idle)
                        {
                            // Idle uses frames 0 to 100 of the actor at 0.1 speed. Walking and
                            // running below use other frame ranges of the same model.
                            player.SetCustomAnimation(0, 100);
                            player.PlayAnimation(0.1f);
                        }
                        break;
                    case AnimationStates.Walking:
                        if (currentState != AnimationStates.Walking)
                        {
                            player.SetCustomAnimation(110, 149);
                            player.PlayAnimation(0.3f);
                        }
                        break;
                    case AnimationStates.Running:
                        if (currentState != AnimationStates.Running)
                        {
                            player.SetCustomAnimation(181, 215);
                            player.PlayAnimation(0.4f);
                        }
                        break;
                }

                //Animation has changed, update
                currentState = value;
            }
        }

        #endregion

        #region Loop Calls

        //Check for input 
        private static void CheckInput()
        {
            //Are we running?
            bool running = Core.Input.IsKeyPressed(CONST_TV_KEY.TV_KEY_LSHIFT);

            //Advanced movement input
            float forward = 0.0f;
            // Zero on both axes is what selects the Idle animation further down.
            float right = 0.0f;

            //Move the player
            if (Core.Input.IsKeyPressed(CONST_TV_KEY.TV_KEY_W))
            {
                //Walk at a slow pace or run at a medium pace - set an animation
                forward = running ? 0.5f : 0.25f;
            }
            // S is tested after W, so when both keys are held S wins. Likewise D overrides A.
            if (Core.Input.IsKeyPressed(CONST_TV_KEY.TV_KEY_S))
            {
                // Backward and strafe speeds are lower than forward speed. Running forward is 0.5
                // against 0.25 when walking.
                forward = running ? -0.3f : -0.2f;
            }

            //Side strafing
            if (Core.Input.IsKeyPressed(CONST_TV_KEY.TV_KEY_A))
            {
                right = running ? -0.3f : -0.2f;
            }
            if (Core.Input.IsKeyPressed(CONST_TV_KEY.TV_KEY_D))
            {
                right = running ? 0.3f : 0.2f;
            }

            //Mouse move
            int x = 0, y = 0, z = 0;
            // GetMouseState fills these by ref. x and y are movement since the last read, and z is
            // the wheel.
            bool button1 = false, button2 = false, button3 = false, button4 = false;
            Core.Input.GetMouseState(ref x, ref y, ref button1, ref button2, ref button3, ref button4, ref z);

            //Modify camera based on mouse movements
            cameraDistance += z / 50f;
            // Each unit of mouse movement turns the camera by half a degree. The pitch is not
            // clamped.
            cameraAngleX += y * 0.5f;
            cameraAngleY -= x * 0.5f;

            //Animations
            if (forward == 0.0f && right == 0.0f)
                AnimationState = AnimationStates.Idle;
            else if (running)
                AnimationState = AnimationStates.Running;
            else
                AnimationState = AnimationStates.Walking;
                

            //Test custom movement algoritm    
            player.SetRotation(0.0f, cameraAngleY, 0.0f);
            // The rotation is set first so that MoveRelative steps along the camera's yaw. W
            // always moves away from the camera.
            player.MoveRelative(forward, 0f, right);

            //Adjust player's height
            TV_3DVECTOR playerNewPos = player.GetPosition();
            // Every frame the player is snapped to the terrain height at its new x and z, so it
            // never floats or sinks.
            player.SetPosition(playerNewPos.x, terrain.GetHeight(playerNewPos.x, playerNewPos.z), playerNewPos.z);

            //Set camera's position
            TV_3DVECTOR cameraPosition = Core.Maths.MoveAroundPoint(playerNewPos, cameraDistance,
                cameraAngleY, cameraAngleX);

            //Stop camera from falling below the terrain
            float minCameraHeight = terrain.GetHeight(cameraPosition.x, cameraPosition.z);

            //Adjust camera height
            if (cameraPosition.y <= minCameraHeight) cameraPosition.y = minCameraHeight + 1;

            // Camera and look-at are both raised by 4, so the view aims at the character's upper
            // body. Together with the +1 clamp above, the camera stays at least 5 units over the
            // ground beneath it.
            Core.Scene.GetCamera().SetPosition(cameraPosition.x, cameraPosition.y + 4.0f, cameraPosition.z);
            Core.Scene.GetCamera().SetLookAt(playerNewPos.x, playerNewPos.y + 4.0f, playerNewPos.z);

            //Check for ESC key pressed to exit demo
            doLoop = !Core.Input.IsKeyPressed(CONST_TV_KEY.TV_KEY_ESCAPE);
        }

        //Render our glow FX
        private static void RenderGlow()
        {
            //Start rendering the scene inside the renderSurface object
            glowRS.StartRender(false);

            //Render the terrain and it's texture 
            Core.Atmosphere.SkySphere_Render();
            // The glow pass renders the same objects as the main pass, including the water, into
            // the 256x256 glow surface.
            terrain.Render();

            //Render the house
            house.Render();

            //Render the player mesh
            player.Render(true);
            // The water is drawn in the glow pass, but it is left out of both water passes below
            // so it never appears in its own reflection or refraction.
            water.Render();

            //Render the player's weapons
            weapon.Render();
            shield.Render();
            cuirass.Render();

            //End render inside the renderSurface -> generate the surface texture
            glowRS.EndRender();

            //Updates the GraphicEffect glow parameters
            glowEffect.UpdateGlow();
        }

        //Renders our reflecting and refracting surfaces
        public static void RenderWater()
        {
            //You could also use the renderScene() function for it's simplicity
            reflectRS.StartRender(false);

            //Render the terrain and its texture
            Core.Atmosphere.SkySphere_Render();
            // The reflection pass draws the full scene except the water into the 512x512 surface.
            terrain.Render();

            //Render the house mesh
            house.Render();
            
            //Render the player
            player.Render(true);

            //Render the player's weapons
            weapon.Render();
            shield.Render();
            cuirass.Render();

            // The reflection must be finished before the refraction pass starts, since each
            // StartRender/EndRender pair owns its own surface.
            reflectRS.EndRender();
            

            //Render the refracting surface
            refractRS.StartRender(false);

            //Render the terrain and its texture
            Core.Atmosphere.SkySphere_Render();
            // The refraction pass draws the same set of objects into the smaller 256x256 surface.
            terrain.Render();

            //Render the mesh
            house.Render();

            //Render the player mesh
            player.Render(true);

            //Render the player's weapons
            weapon.Render();
            shield.Render();
            cuirass.Render();

            // Both surfaces are now up to date for this frame's water.Render call in the main
            // pass.
            refractRS.EndRender();
        }

        //Draw our text info on screen
        public static void RenderText()
        {
            //Begin adding text to the screen
            Core.Text.Action_BeginText();

            //Add text to render and easily blend with the scene
            Core.Text.TextureFont_DrawText("Position X :" + player.GetPosition().x, 10.0f, 50.0f,
                Core.Globals.RGBA(1.0f, 1.0f, 1.0f, 1.0f), textureFontId);
            // Text lines sit 20 pixels apart, starting at y 50. The help lines below start after a
            // 30 pixel gap.
            Core.Text.TextureFont_DrawText("Position Y :" + player.GetPosition().y, 10.0f, 70.0f,
                Core.Globals.RGBA(1.0f, 1.0f, 1.0f, 1.0f), textureFontId);
            Core.Text.TextureFont_DrawText("Position Z :" + player.GetPosition().z, 10.0f, 90.0f,
                Core.Globals.RGBA(1.0f, 1.0f, 1.0f, 1.0f), textureFontId);
            // The triangle count is read while the frame is being composed.
            Core.Text.TextureFont_DrawText("Polycount :" + Core.Scene.GetTriangleNumber(), 10.0f, 110.0f,
                Core.Globals.RGBA(1.0f, 1.0f, 1.0f, 1.0f), textureFontId);

            // The on-screen help must stay in step with the keys tested in CheckInput.
            Core.Text.TextureFont_DrawText("Run: Hold Shift and W", 10.0f, 140.0f,
                Core.Globals.RGBA(1.0f, 1.0f, 1.0f, 1.0f), textureFontId);
            Core.Text.TextureFont_DrawText("Zoom in/out: Mouse wheel", 10.0f, 160.0f,
                Core.Globals.RGBA(1.0f, 1.0f, 1.0f, 1.0f), textureFontId);

            //Stop adding text to the scene surface
            Core.Text.Action_EndText();
        }

        #endregion

        #region Init calls

        private static void InitMaterials()
        {
            //Create the custom materials that will be used in the demo
            //Create the matte material choice
            int materialId = Core.MaterialFactory.CreateMaterial("Matte");

            //Set material parameters
            Core.MaterialFactory.SetAmbient(materialId, 0.25f, 0.25f, 0.25f, 1.0f);
            // Matte has no specular colour and a power of 0, so it shows no highlight.
            Core.MaterialFactory.SetDiffuse(materialId, 1.0f, 1.0f, 1.0f, 1.0f);
            Core.MaterialFactory.SetSpecular(materialId, 0.0f, 0.0f, 0.0f, 1.0f);
            Core.MaterialFactory.SetEmissive(materialId, 0.0f, 0.0f, 0.0f, 1.0f);
            Core.MaterialFactory.SetOpacity(materialId, 1.0f);
            Core.MaterialFactory.SetPower(materialId, 0.0f);

            //Create the shiny material choice
            materialId = Core.MaterialFactory.CreateMaterial("Shiny");

            //Set material parameters
            Core.MaterialFactory.SetAmbient(materialId, 0.25f, 0.25f, 0.25f, 1.0f);
            // Shiny has full white specular with power 25, giving the attached armour and weapon
            // visible highlights.
            Core.MaterialFactory.SetDiffuse(materialId, 0.9f, 0.9f, 0.9f, 1.0f);
            Core.MaterialFactory.SetSpecular(materialId, 1.0f, 1.0f, 1.0f, 1.0f);
            Core.MaterialFactory.SetEmissive(materialId, 0.0f, 0.0f, 0.0f, 1.0f);
            Core.MaterialFactory.SetOpacity(materialId, 1.0f);
            Core.MaterialFactory.SetPower(materialId, 25.0f);
        }

        //Compile the textures for easy useage
        private static void LoadTextures()
        {
            //Load a detail tiled texture
            Core.TextureFactory.LoadTexture(@"Maps\Isle1\isle1_Detail.dds", "TerrainDetail");

            //Terrain diffuse texture
            Core.TextureFactory.LoadTexture(@"Maps\Isle1\isle1_Tex.dds", "TerrainDiffuse");

            //Lightmap for the terrain
            Core.TextureFactory.LoadTexture(@"Maps\Isle1\isle1_Lmap.dds", "TerrainLightmap");

            //Load the texture used for the skysphere
            Core.TextureFactory.LoadTexture(@"Maps\Sky\Sky1.dds", "Sky");

            //Load the DUDV texture used for the water
            Core.TextureFactory.LoadDUDVTexture(@"Maps\Isle1\Water_DUV.dds", "WaterDUDV", -1, -1, 50.0f, false);
        }

        //Starts the demo terrain
        private static void InitLandscape()
        {
            // Paths are relative, so they depend on the engine resolving them against the media
            // folder.
            terrain = new TVLandscape();

            //Generate the terrain with 10x10 patches, x spacing 0, y spacing 0, z spacing 0
            terrain.GenerateTerrain(@"Maps\Isle1\isle1_Height.bmp",
                CONST_TV_LANDSCAPE_PRECISION.TV_PRECISION_LOW,
                10, 10, 0.0f, 0.0f, 0.0f, true);

            //Spread the diffuse texture over the 10x10 terrain chunks
            terrain.ExpandTexture(Core.Globals.GetTex("TerrainDiffuse"), 0, 0, 10, 10);

            //Add a medium-tiled detail texture
            terrain.SetDetailTexture(Core.Globals.GetTex("TerrainDetail"));
            // A scale of 15 repeats the detail texture across the terrain on top of the expanded
            // diffuse map.
            terrain.SetDetailTextureScale(15.0f, 15.0f);
            // A baked lightmap is used for the terrain's shading.
            terrain.SetCustomLightmap(Core.Globals.GetTex("TerrainLightmap"));

            //Enable some basic LOD for the terrain
            //LOD = Level of Detail - lower triangle density as objects get farther from camera
            terrain.EnableLOD(true, 500.0f, CONST_TV_LANDSCAPE_PRECISION.TV_PRECISION_ULTRA_LOW, 500.0f);
        }

        //Create and store needed meshes
        private static void InitMeshes()
        {
            //Create the house mesh
            house = Core.Scene.CreateMeshBuilder();
            // The house is placed about 36 units from the player's start at 1092, 1629, so it is
            // in view at launch.
            house.LoadTVM(@"Models\Buildings\Human_building_2st.TVM", true, true);
            house.SetMaterial(Core.Globals.GetMat("Matte"));

            //Use bump mapping in order to accentuate the shapes and give visual cues about surface shapes
            house.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_BUMPMAPPING_TANGENTSPACE);

            //Place the house somewhere close to the middle
            house.SetPosition(1120.0f, 35.2f, 1607.0f);

            //Allow casting shadows with this house
            house.SetShadowCast(true, true);
        }

        //Set atmosphere effects - skysphere and light
        private static void InitAtmosphere()
        {
            //Enable the skySphere and set prefs
            Core.Atmosphere.SkySphere_Enable(true);
            // The sky radius of 5000 matches the water floor's half-size, and both fit inside the
            // camera's far plane of 10000.
            Core.Atmosphere.SkySphere_SetTexture(Core.Globals.GetTex("Sky"));
            Core.Atmosphere.SkySphere_SetRadius(5000.0f);

            //Add directional sunlight to the scene and allow for updates
            TV_LIGHT light1 = new TV_LIGHT();
            // A directional light has no position; only its direction sets the shadow angle.
            light1.type = CONST_TV_LIGHTTYPE.TV_LIGHT_DIRECTIONAL;
            light1.direction = new TV_3DVECTOR(0.5f, -0.5f, 0.8f);
            light1.diffuse = new TV_COLOR(0.8f, 0.8f, 0.8f, 1.0f);
            light1.range = 2500.0f;
            light1.attenuation = new TV_3DVECTOR(0.0f, 0.0f, 0.0f);
            // The light is registered under the name Sunlight.
            int lightId = Core.Light.CreateLight(ref light1, "Sunlight");
            Core.Light.EnableLight(lightId, true);
            // Ambient is set to black below, so surfaces turned away from the sun rely on the
            // lightmap and materials alone.
            Core.Light.SetLightProperties(lightId, true, true, false);

            //Set the ambient global light affecting all meshes
            Core.Light.SetGlobalAmbient(0.0f, 0.0f, 0.0f);

            //Set shadow parameters of the scene for shadow casting objects
            Core.Scene.SetShadowParameters(Core.Globals.RGBA(0.0f, 0.0f, 0.0f, 0.5f), true);
        }

        //Set up the glow and water graphic effects
        private static void InitGraphicFX()
        {
            //Start the glowFX
            glowEffect = new TVGraphicEffect();
            // The glow surface is only 256x256. The effect works on that low-resolution copy and
            // is then drawn over the full screen.
            glowRS = Core.Scene.CreateRenderSurface(256, 256, true);
            glowEffect.InitGlowEffect(glowRS);
            glowEffect.SetGlowParameters(new TV_COLOR(1.0f, 1.0f, 1.0f, 1.0f), 0.75f, 1.0f);

            //Start the water effect

            //Graphic effect that handles the water reflection
            waterEffect = new TVGraphicEffect();

            //The water mesh - just a large plane
            water = Core.Scene.CreateMeshBuilder();

            //Create reflective render surface
            reflectRS = Core.Scene.CreateRenderSurface(512, 512, true);

            //Create refractive render surface
            refractRS = Core.Scene.CreateRenderSurface(256, 256, false);

            //Add the water floor with the DUDV texture
            water.AddFloor(Core.Globals.GetTex("WaterDUDV"), -5000.0f, -5000.0f, 5000.0f, 5000.0f, 30.0f, -50.0f, -50.0f);

            //The water plane, facing up

            waterPlane.Dist = -32.0f;
            // The normal points up, so the reflection is taken about a horizontal plane.
            waterPlane.Normal = new TV_3DVECTOR(0.0f, 1.0f, 0.0f);

            //Set the water's effect parameters
            waterEffect.SetWaterReflection(water, reflectRS, refractRS, 0, waterPlane);

            //Position the water somewhere in the map
            water.SetPosition(2000.0f, 0.0f, 2000.0f);
        }

        //Create the player object
        private static void InitPlayer()
        {
            //Create a weapon for the character
            weapon = Core.Scene.CreateMeshBuilder();
            weapon.LoadTVM(@"Models\w_a\Guardians_Claymore.TVM", true, true);
            weapon.SetMaterial(Core.Globals.GetMat("Shiny"));
            weapon.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_BUMPMAPPING_TANGENTSPACE);

            //Create a shield for protection
            shield = Core.Scene.CreateMeshBuilder();
            shield.LoadTVM(@"Models\w_a\Guardians_Shield.TVM", true, true);
            shield.SetMaterial(Core.Globals.GetMat("Shiny"));
            shield.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_BUMPMAPPING_TANGENTSPACE);
            // The shield and cuirass cast shadows along with the actor and the house.
            shield.SetShadowCast(true, true);

            //Cover some space for the player too
            cuirass = Core.Scene.CreateMeshBuilder();
            cuirass.LoadTVM(@"Models\w_a\Iron_Cuirass.TVM", true, true);
            cuirass.SetMaterial(Core.Globals.GetMat("Shiny"));
            cuirass.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_BUMPMAPPING_TANGENTSPACE);
            cuirass.SetShadowCast(true, true);

            //Load the character model, this one will also cast shadows
            player = Core.Scene.CreateActor();
            // The actor's animation ranges used in the AnimationState setter refer to frames of
            // this file.
            player.LoadTVA(@"Actors\Hmale\hmale.tva", true, false);
            player.SetMaterial(Core.Globals.GetMat("Matte"));

            //Set lighting mode of the player to use all lights
            player.SetLightingMode(CONST_TV_LIGHTINGMODE.TV_LIGHTING_MANAGED);
            // The start height is sampled from the terrain at the same x and z as the position.
            player.SetShadowCast(true, true);

            //Position player
            player.SetPosition(1092.0f, terrain.GetHeight(1092.0f, 1629.0f), 1629.0f);

            //Set default animation
            AnimationState = AnimationStates.Idle;

            //Attach everything to the player actor
            AttachPlayerAssets();
        }

        //Attach the weapon, cuirass and shield to the player character
        private static void AttachPlayerAssets()
        {
            //Get reference to the torso bone
            int torsoId = player.GetBoneID("upper_torso");

            //Attach weapon to player's torso
            weapon.AttachTo(CONST_TV_NODETYPE.TV_NODETYPE_ACTOR, player.GetIndex(), torsoId, false);

            //Place the weapon on the torso
            weapon.SetRotation(0.0f, -100.0f, 0.0f);
            // Rotation and position after AttachTo are offsets relative to the torso bone, not
            // world coordinates.
            weapon.SetPosition(1.0f, -0.65f, 0.0f);

            //Attach armor to player's torso
            cuirass.AttachTo(CONST_TV_NODETYPE.TV_NODETYPE_ACTOR, player.GetIndex(), torsoId, false, false);

            //Fix rotation issues
            cuirass.SetRotation(-90.0f, 0.0f, -90.0f);
            // The cuirass uses the five-argument AttachTo overload, unlike the weapon and shield.
            cuirass.SetPosition(-1.5f, 0.25f, 0.0f);

            //Attach the shield to the player -> left hand
            shield.AttachTo(CONST_TV_NODETYPE.TV_NODETYPE_ACTOR, player.GetIndex(),
                player.GetBoneID("left_elbow"), false);

            //Adjust the shield's placement
            shield.SetRotation(0.0f, 0.0f, 0.0f);
            // The shield hangs from the left elbow bone, so it follows the arm animation.
            shield.SetPosition(0.5f, 0.0f, 0.2f);
        }

        #endregion
    }
}
