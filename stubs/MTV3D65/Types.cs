// A stand-in for the MTV3D65 engine, which draws nothing: the structures and constants that
// the program uses, so that its own code builds and runs without the real engine.
using System.Windows.Forms;

namespace MTV3D65
{
    public struct TV_3DVECTOR
    {
        public float x, y, z;

        public TV_3DVECTOR(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct TV_COLOR
    {
        public float r, g, b, a;

        public TV_COLOR(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct TV_PLANE
    {
        public TV_3DVECTOR Normal;
        public float Dist;
    }

    public struct TV_LIGHT
    {
        public CONST_TV_LIGHTTYPE type;
        public TV_3DVECTOR direction;
        public TV_COLOR diffuse;
        public float range;
        public TV_3DVECTOR attenuation;
    }

    public enum CONST_TV_MULTISAMPLE_TYPE
    {
        TV_MULTISAMPLE_2_SAMPLES = 2,
        TV_MULTISAMPLE_4_SAMPLES = 4,
        TV_MULTISAMPLE_6_SAMPLES = 6,
        TV_MULTISAMPLE_8_SAMPLES = 8
    }

    // Each key is its window-message virtual key code, which is how the stand-in's input sees it.
    public enum CONST_TV_KEY
    {
        TV_KEY_ESCAPE = (int)Keys.Escape,
        TV_KEY_LSHIFT = (int)Keys.LShiftKey,
        TV_KEY_W = (int)Keys.W,
        TV_KEY_A = (int)Keys.A,
        TV_KEY_S = (int)Keys.S,
        TV_KEY_D = (int)Keys.D
    }

    public enum CONST_TV_LANDSCAPE_PRECISION
    {
        TV_PRECISION_ULTRA_LOW,
        TV_PRECISION_LOW
    }

    public enum CONST_TV_LIGHTINGMODE
    {
        TV_LIGHTING_MANAGED,
        TV_LIGHTING_BUMPMAPPING_TANGENTSPACE
    }

    public enum CONST_TV_LIGHTTYPE
    {
        TV_LIGHT_DIRECTIONAL
    }

    public enum CONST_TV_NODETYPE
    {
        TV_NODETYPE_ACTOR
    }
}
