// A stand-in for the MTV3D65 engine, which draws nothing: its input. It reads the window
// messages of the program's windows through a message filter, which Application.DoEvents runs.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MTV3D65
{
    public class TVInputEngine : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
        private const int WM_MOUSEMOVE = 0x200, WM_MOUSEWHEEL = 0x20A;

        private bool keyboard, mouse;
        private readonly HashSet<int> keysDown = new HashSet<int>();
        // The last pointer position and its window, and what moved since GetMouseState.
        private IntPtr mouseWindow;
        private int mouseX, mouseY, movedX, movedY, wheel;

        public bool Initialize(bool useKeyboard, bool useMouse)
        {
            keyboard = useKeyboard;
            mouse = useMouse;
            Application.AddMessageFilter(this);
            return true;
        }

        public bool IsKeyPressed(CONST_TV_KEY key)
        {
            return keysDown.Contains((int)key);
        }

        // Buttons as they are now; movement and wheel since the last call.
        public void GetMouseState(ref int x, ref int y, ref bool button1, ref bool button2, ref bool button3,
            ref bool button4, ref int scroll)
        {
            MouseButtons buttons = Control.MouseButtons;
            button1 = (buttons & MouseButtons.Left) != 0;
            button2 = (buttons & MouseButtons.Right) != 0;
            button3 = (buttons & MouseButtons.Middle) != 0;
            button4 = (buttons & MouseButtons.XButton1) != 0;
            x = movedX;
            y = movedY;
            scroll = wheel;
            movedX = movedY = wheel = 0;
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                    if (keyboard)
                        keysDown.Add(KeyOf(m));
                    break;
                case WM_KEYUP:
                case WM_SYSKEYUP:
                    keysDown.Remove(KeyOf(m));
                    break;
                case WM_MOUSEMOVE:
                    if (!mouse)
                        break;
                    int x = (short)(long)m.LParam, y = (short)((long)m.LParam >> 16);
                    // A window's first move only sets where the pointer is.
                    if (m.HWnd == mouseWindow)
                    {
                        movedX += x - mouseX;
                        movedY += y - mouseY;
                    }
                    mouseWindow = m.HWnd;
                    mouseX = x;
                    mouseY = y;
                    break;
                case WM_MOUSEWHEEL:
                    if (mouse)
                        wheel += (short)((long)m.WParam >> 16);
                    break;
            }
            // The program's windows still get every message.
            return false;
        }

        // The shift keys come as one; they stand for the left one.
        private static int KeyOf(Message m)
        {
            int key = (int)(long)m.WParam;
            return key == (int)Keys.ShiftKey ? (int)Keys.LShiftKey : key;
        }
    }
}
