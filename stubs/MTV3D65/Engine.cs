// A stand-in for the MTV3D65 engine, which draws nothing: the engine object, its factories,
// globals, maths and lights. It keeps what the program hands it, so that the program runs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MTV3D65
{
    public class TVEngine
    {
        private string searchDirectory;
        // Null until the program sets them: the engine's default is kept.
        private bool? vSync;
        private bool? antialiasing;
        private CONST_TV_MULTISAMPLE_TYPE multisampleType;
        private IntPtr windowHandle;
        private Form fullscreenWindow;

        // A new engine starts with no textures or materials.
        public TVEngine()
        {
            TVTextureFactory.Names.Clear();
            TVMaterialFactory.Names.Clear();
        }

        // The stand-in can check no key, so it accepts none.
        public void SetBetaKey(string user, string key)
        {
            Console.Error.WriteLine("MTV3D65 stand-in: the beta key of user '" + user + "' is refused.");
        }

        public void SetSearchDirectory(string directory)
        {
            searchDirectory = directory;
        }

        public void SetVSync(bool enable)
        {
            vSync = enable;
        }

        public void SetAntialiasing(bool enable, CONST_TV_MULTISAMPLE_TYPE type)
        {
            antialiasing = enable;
            multisampleType = type;
        }

        public bool Init3DWindowed(IntPtr handle)
        {
            windowHandle = handle;
            return true;
        }

        // Stands for the engine's own fullscreen window.
        public bool Init3DFullscreen(int width, int height)
        {
            fullscreenWindow = new Form();
            fullscreenWindow.FormBorderStyle = FormBorderStyle.None;
            fullscreenWindow.StartPosition = FormStartPosition.Manual;
            fullscreenWindow.Location = Point.Empty;
            fullscreenWindow.ClientSize = new Size(width, height);
            fullscreenWindow.Show();
            windowHandle = fullscreenWindow.Handle;
            return true;
        }

        public void Clear()
        {
        }

        public void RenderToScreen()
        {
        }
    }

    public class TVGlobals
    {
        public int GetTex(string name)
        {
            return Lookup(TVTextureFactory.Names, "texture", name);
        }

        public int GetMat(string name)
        {
            return Lookup(TVMaterialFactory.Names, "material", name);
        }

        // 8 bits a channel, alpha highest.
        public int RGBA(float r, float g, float b, float a)
        {
            return (int)(a * 255) << 24 | (int)(r * 255) << 16 | (int)(g * 255) << 8 | (int)(b * 255);
        }

        // An unknown name is told on standard error and gives -1.
        private static int Lookup(Dictionary<string, int> names, string kind, string name)
        {
            int id;
            if (names.TryGetValue(name, out id))
                return id;
            Console.Error.WriteLine("MTV3D65 stand-in: no " + kind + " named '" + name + "'.");
            return -1;
        }

        // Gives name the next id, starting at 1.
        internal static int Register(Dictionary<string, int> names, string name)
        {
            return names[name] = names.Count + 1;
        }
    }

    public class TVTextureFactory
    {
        internal static readonly Dictionary<string, int> Names = new Dictionary<string, int>();

        public int LoadTexture(string file, string name)
        {
            return TVGlobals.Register(Names, name);
        }

        public int LoadDUDVTexture(string file, string name, int width, int height, float scale, bool compress)
        {
            return TVGlobals.Register(Names, name);
        }
    }

    public class TVMaterialFactory
    {
        internal static readonly Dictionary<string, int> Names = new Dictionary<string, int>();

        public int CreateMaterial(string name)
        {
            return TVGlobals.Register(Names, name);
        }

        public void SetAmbient(int material, float r, float g, float b, float a)
        {
        }

        public void SetDiffuse(int material, float r, float g, float b, float a)
        {
        }

        public void SetSpecular(int material, float r, float g, float b, float a)
        {
        }

        public void SetEmissive(int material, float r, float g, float b, float a)
        {
        }

        public void SetOpacity(int material, float opacity)
        {
        }

        public void SetPower(int material, float power)
        {
        }
    }

    public class TVMathLibrary
    {
        // Angles in degrees: the point at distance from centre, turned angleY about y and
        // pitched angleX.
        public TV_3DVECTOR MoveAroundPoint(TV_3DVECTOR centre, float distance, float angleY, float angleX)
        {
            double yaw = angleY * Math.PI / 180, pitch = angleX * Math.PI / 180;
            return new TV_3DVECTOR(
                centre.x + distance * (float)(Math.Cos(pitch) * Math.Sin(yaw)),
                centre.y + distance * (float)Math.Sin(pitch),
                centre.z + distance * (float)(Math.Cos(pitch) * Math.Cos(yaw)));
        }
    }

    public class TVLightEngine
    {
        private int lights;

        public int CreateLight(ref TV_LIGHT light, string name)
        {
            return lights++;
        }

        public void EnableLight(int light, bool enable)
        {
        }

        public void SetLightProperties(int light, bool specular, bool shadows, bool bumpmapping)
        {
        }

        public void SetGlobalAmbient(float r, float g, float b)
        {
        }
    }
}
