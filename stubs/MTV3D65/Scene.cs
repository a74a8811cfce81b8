// A stand-in for the MTV3D65 engine, which draws nothing: the scene and what it holds. Objects
// keep the positions, rotations and animations that the program sets; render, effect and text
// calls draw nothing, and the terrain is flat at height 0.
using System;
using System.Collections.Generic;

namespace MTV3D65
{
    public class TVScene
    {
        private readonly TVCamera camera = new TVCamera();
        private int actors;

        public TVCamera GetCamera()
        {
            return camera;
        }

        public TVMesh CreateMeshBuilder()
        {
            return new TVMesh();
        }

        public TVActor CreateActor()
        {
            return new TVActor(actors++);
        }

        public TVRenderSurface CreateRenderSurface(int width, int height, bool depthBuffer)
        {
            return new TVRenderSurface();
        }

        public void SetShadowParameters(int color, bool enable)
        {
        }

        public void FinalizeShadows()
        {
        }

        /// <summary>
        /// Always 0 in this stub, where the engine reports a count of the scene's triangles.
        /// </summary>
        public int GetTriangleNumber()
        {
            return 0;
        }
    }

    public class TVCamera
    {
        private TV_3DVECTOR position, lookAt;

        public void SetViewFrustum(float fieldOfView, float farPlane, float nearPlane)
        {
        }

        public void SetPosition(float x, float y, float z)
        {
            position = new TV_3DVECTOR(x, y, z);
        }

        public void SetLookAt(float x, float y, float z)
        {
            lookAt = new TV_3DVECTOR(x, y, z);
        }
    }

    // What meshes and actors share. Angles are in degrees.
    public abstract class SceneNode
    {
        protected TV_3DVECTOR position, rotation;

        public void SetPosition(float x, float y, float z)
        {
            position = new TV_3DVECTOR(x, y, z);
        }

        public TV_3DVECTOR GetPosition()
        {
            return position;
        }

        public void SetRotation(float x, float y, float z)
        {
            rotation = new TV_3DVECTOR(x, y, z);
        }

        public void SetMaterial(int material)
        {
        }

        public void SetLightingMode(CONST_TV_LIGHTINGMODE mode)
        {
        }

        public void SetShadowCast(bool enable, bool selfShadow)
        {
        }
    }

    public class TVMesh : SceneNode
    {
        // The node, and its bone, that the mesh hangs from once attached.
        private CONST_TV_NODETYPE parentType;
        private int parentIndex = -1, parentBone = -1;

        internal TVMesh()
        {
        }

        /// <summary>
        /// Reads no file and returns true for any path, where the engine loads the mesh from the
        /// file and can fail.
        /// </summary>
        public bool LoadTVM(string file, bool loadTextures, bool loadMaterials)
        {
            return true;
        }

        public void AddFloor(int texture, float x1, float z1, float x2, float z2, float altitude, float tileU, float tileV)
        {
        }

        public void AttachTo(CONST_TV_NODETYPE type, int index, int bone, bool removeScale, bool removeRotation = false)
        {
            parentType = type;
            parentIndex = index;
            parentBone = bone;
        }

        public void Render()
        {
        }
    }

    public class TVActor : SceneNode
    {
        private readonly int index;
        private readonly List<string> bones = new List<string>();
        private int animationStart, animationEnd;
        private float animationSpeed;

        internal TVActor(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// Reads no file and returns true, so bones come only from GetBoneID below, where the
        /// engine loads the actor and its bones from the file.
        /// </summary>
        public bool LoadTVA(string file, bool loadTextures, bool loadMaterials)
        {
            return true;
        }

        public int GetIndex()
        {
            return index;
        }

        // No model file is read, so each bone name gets its own id when first asked for.
        public int GetBoneID(string name)
        {
            if (!bones.Contains(name))
                bones.Add(name);
            return bones.IndexOf(name);
        }

        public void SetCustomAnimation(int start, int end)
        {
            animationStart = start;
            animationEnd = end;
        }

        public void PlayAnimation(float speed)
        {
            animationSpeed = speed;
        }

        // Moves along the actor's own yaw: front ahead, right to its side, up on y.
        public void MoveRelative(float front, float up, float right)
        {
            double yaw = rotation.y * Math.PI / 180;
            float sin = (float)Math.Sin(yaw), cos = (float)Math.Cos(yaw);
            SetPosition(position.x + front * sin + right * cos, position.y + up, position.z + front * cos - right * sin);
        }

        public void Render(bool update)
        {
        }
    }

    public class TVLandscape
    {
        public bool GenerateTerrain(string heightMap, CONST_TV_LANDSCAPE_PRECISION precision, int patchesX, int patchesZ,
            float x, float y, float z, bool smooth)
        {
            return true;
        }

        public void ExpandTexture(int texture, int x, int z, int width, int height)
        {
        }

        public void SetDetailTexture(int texture)
        {
        }

        public void SetDetailTextureScale(float u, float v)
        {
        }

        public void SetCustomLightmap(int texture)
        {
        }

        public void EnableLOD(bool enable, float distance, CONST_TV_LANDSCAPE_PRECISION precision, float startDistance)
        {
        }

        /// <summary>
        /// Gives 0 for every point in this stub, where the engine gives the terrain's height at x,
        /// z from the height map that GenerateTerrain was given.
        /// </summary>
        public float GetHeight(float x, float z)
        {
            return 0.0f;
        }

        public void Render()
        {
        }
    }

    public class TVRenderSurface
    {
        internal TVRenderSurface()
        {
        }

        public void StartRender(bool clear)
        {
        }

        public void EndRender()
        {
        }
    }

    public class TVGraphicEffect
    {
        public bool InitGlowEffect(TVRenderSurface surface)
        {
            return true;
        }

        public void SetGlowParameters(TV_COLOR color, float strength, float size)
        {
        }

        public bool SetWaterReflection(TVMesh water, TVRenderSurface reflection, TVRenderSurface refraction, int mode,
            TV_PLANE plane)
        {
            return true;
        }

        public void UpdateGlow()
        {
        }

        public void DrawGlow()
        {
        }
    }

    public class TVAtmosphere
    {
        public void SkySphere_Enable(bool enable)
        {
        }

        public void SkySphere_SetTexture(int texture)
        {
        }

        public void SkySphere_SetRadius(float radius)
        {
        }

        public void SkySphere_Render()
        {
        }
    }

    public class TVScreen2DText
    {
        private int fonts;

        public int TextureFont_Create(string name, string font, int size, bool bold, bool underline, bool italic,
            bool international)
        {
            return fonts++;
        }

        public void Action_BeginText()
        {
        }

        public void TextureFont_DrawText(string text, float x, float y, int color, int font)
        {
        }

        public void Action_EndText()
        {
        }
    }
}
