using System;
using System.Windows.Forms;
using MTV3D65;
using Xunit;

namespace PrisaLin.Tests
{
    // The demo's play jobs, through Program's own code on the engine stand-in.
    public class ProgramTests : IDisposable
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_MOUSEMOVE = 0x200, WM_MOUSEWHEEL = 0x20A;

        private readonly Viewport viewport = new Viewport();
        private readonly string setUpErrors;

        // Boots the engine into the viewport and runs Program's Init calls in Initialize's order,
        // from the state that Program's field initializers give.
        public ProgramTests()
        {
            Reach.Set(Reach.Program, "currentState", null);
            Reach.Set(Reach.Program, "cameraAngleX", -25f);
            Reach.Set(Reach.Program, "cameraAngleY", 0f);
            Reach.Set(Reach.Program, "cameraDistance", -10f);
            Reach.Set(Reach.Program, "doLoop", true);
            Core.Initialize(new Settings(), viewport.Handle);

            // The stub's GetTex and GetMat print to standard error for a name never loaded or
            // created, so an empty result, checked first below, means every lookup found its name.
            setUpErrors = Reach.ErrorsOf(() =>
            {
                foreach (string init in new[] { "InitMaterials", "LoadTextures", "InitLandscape", "InitMeshes",
                    "InitAtmosphere", "InitGraphicFX", "InitPlayer" })
                    Reach.Call(init);
            });
        }

        public void Dispose()
        {
            viewport.Dispose();
        }

        private static TVActor Player
        {
            get { return Reach.Get<TVActor>(Reach.Program, "player"); }
        }

        // A window message from the viewport, handed to the input as the program's windows do.
        private void Hand(int message, long wParam, long lParam)
        {
            Message m = Message.Create(viewport.Handle, message, new IntPtr(wParam), new IntPtr(lParam));
            ((IMessageFilter)Core.Input).PreFilterMessage(ref m);
        }

        private void Send(int message, params Keys[] keys)
        {
            foreach (Keys key in keys)
                Hand(message, (long)key, 0);
        }

        private void MoveMouse(int x, int y)
        {
            // The stub reads x from the low 16 bits and y from the high ones: (120, 130) becomes
            // 130 << 16 | 120.
            Hand(WM_MOUSEMOVE, 0, y << 16 | x);
        }

        private static void Frame()
        {
            Reach.Call("CheckInput");
        }

        private static void AssertAt(TV_3DVECTOR expected, TV_3DVECTOR actual)
        {
            Assert.Equal(expected.x, actual.x, 3);
            Assert.Equal(expected.y, actual.y, 3);
            Assert.Equal(expected.z, actual.z, 3);
        }

        private static void AssertAnimation(int start, int end, float speed)
        {
            Assert.Equal(start, Reach.Get<int>(Player, "animationStart"));
            Assert.Equal(end, Reach.Get<int>(Player, "animationEnd"));
            Assert.Equal(speed, Reach.Get<float>(Player, "animationSpeed"));
        }

        [Fact]
        public void SetUpFindsEveryTextureAndMaterialAndStandsThePlayerIdleWithItsGearOnItsBones()
        {
            Assert.Equal("", setUpErrors);
            AssertAt(new TV_3DVECTOR(1092f, 0f, 1629f), Player.GetPosition());
            AssertAnimation(0, 100, 0.1f);
            foreach (var gear in new[] { Tuple.Create("weapon", "upper_torso"), Tuple.Create("cuirass", "upper_torso"),
                Tuple.Create("shield", "left_elbow") })
            {
                TVMesh mesh = Reach.Get<TVMesh>(Reach.Program, gear.Item1);
                Assert.Equal(Player.GetIndex(), Reach.Get<int>(mesh, "parentIndex"));
                Assert.Equal(Player.GetBoneID(gear.Item2), Reach.Get<int>(mesh, "parentBone"));
            }
        }

        [Fact]
        public void WWalksSBacksAndWinsDStrafesOverAAndNoKeyIsIdle()
        {
            Send(WM_KEYDOWN, Keys.W);
            Frame();
            // At yaw 0 the stub's MoveRelative adds front times cos 0 to z, so one W frame is 0.25
            // forward: 1629 to 1629.25.
            AssertAt(new TV_3DVECTOR(1092f, 0f, 1629.25f), Player.GetPosition());
            AssertAnimation(110, 149, 0.3f);

            Send(WM_KEYDOWN, Keys.S);
            Frame();
            // With W and S both held, the frame moves z from 1629.25 to 1629.05, 0.2 back.
            AssertAt(new TV_3DVECTOR(1092f, 0f, 1629.05f), Player.GetPosition());

            Send(WM_KEYUP, Keys.W, Keys.S);
            Send(WM_KEYDOWN, Keys.A, Keys.D);
            Frame();
            // At yaw 0 a move to the right adds to x, so D's strafe wins: x goes from 1092 to
            // 1092.2.
            AssertAt(new TV_3DVECTOR(1092.2f, 0f, 1629.05f), Player.GetPosition());
            AssertAnimation(110, 149, 0.3f);

            Send(WM_KEYUP, Keys.A, Keys.D);
            Frame();
            AssertAt(new TV_3DVECTOR(1092.2f, 0f, 1629.05f), Player.GetPosition());
            AssertAnimation(0, 100, 0.1f);
        }

        [Fact]
        public void ShiftWithWRuns()
        {
            // The stub's KeyOf turns ShiftKey into LShiftKey, the code TV_KEY_LSHIFT carries;
            // running gives 0.5 a frame instead of 0.25.
            Send(WM_KEYDOWN, Keys.ShiftKey, Keys.W);
            Frame();
            AssertAt(new TV_3DVECTOR(1092f, 0f, 1629.5f), Player.GetPosition());
            AssertAnimation(181, 215, 0.4f);
        }

        [Fact]
        public void TheMouseTurnsAndTheWheelZoomsTheCameraWhichStaysOverTheGroundWithThePlayerOnIt()
        {
            // The first move in this window only sets the pointer, so the two moves give a
            // movement of 20 right and 30 down; the wheel's 120 sits in the high word of wParam.
            MoveMouse(100, 100);
            MoveMouse(120, 130);
            Hand(WM_MOUSEWHEEL, 120 << 16, 0);
            Send(WM_KEYDOWN, Keys.W);
            Frame();

            // Turned 10 degrees left and pitched up to -10, 7.6 away; W follows the turn.
            double yaw = -10 * Math.PI / 180, pitch = yaw;
            TV_3DVECTOR player = new TV_3DVECTOR(1092f + 0.25f * (float)Math.Sin(yaw), 0f,
                1629f + 0.25f * (float)Math.Cos(yaw));
            AssertAt(player, Player.GetPosition());
            TVCamera camera = Core.Scene.GetCamera();
            // The camera sits 7.6 from the look-at point, which is 4 above the player, along the
            // stub's MoveAroundPoint direction taken the other way.
            AssertAt(new TV_3DVECTOR(player.x - 7.6f * (float)(Math.Cos(pitch) * Math.Sin(yaw)),
                4f - 7.6f * (float)Math.Sin(pitch), player.z - 7.6f * (float)(Math.Cos(pitch) * Math.Cos(yaw))),
                Reach.Get<TV_3DVECTOR>(camera, "position"));
            AssertAt(new TV_3DVECTOR(player.x, 4f, player.z), Reach.Get<TV_3DVECTOR>(camera, "lookAt"));

            // Pitched to 40 the camera would go under the ground; the player floated off it.
            Send(WM_KEYUP, Keys.W);
            // From y 130 to 230 the pointer moves 100 down in one frame.
            MoveMouse(120, 230);
            Player.SetPosition(player.x, 3f, player.z);
            Frame();
            // The stub's terrain is 0 everywhere, so the frame puts the player back at y 0, and
            // the camera is held at y 5 rather than going under.
            Assert.Equal(0f, Player.GetPosition().y);
            Assert.Equal(5f, Reach.Get<TV_3DVECTOR>(camera, "position").y);
        }

        [Fact]
        public void MainLoopRunsAWholeFrameAndEndsOnTheFirstFrameWithEscHeld()
        {
            Send(WM_KEYDOWN, Keys.W, Keys.Escape);
            // Escape is already held when MainLoop starts, yet the player has moved one W step of
            // 0.25, so the test expects the loop to run a frame before it checks Escape.
            Reach.Call("MainLoop");
            AssertAt(new TV_3DVECTOR(1092f, 0f, 1629.25f), Player.GetPosition());
        }
    }
}
