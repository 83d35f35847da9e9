/*
 * Performs a left click at a point given in a window's client coordinates: it converts the point
 * to screen coordinates, moves the cursor there, then sends a button-down event followed by a
 * button-up event.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace WorshipTime
{
    /// <summary>Clicks the left mouse button at a point of a window.</summary>
    internal static class ClickOnPointTool
    {
        [DllImport("user32.dll")]
        static extern bool ClientToScreen(IntPtr hWnd, ref Point lpPoint);

        [DllImport("user32.dll")]
        static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, IntPtr dwExtraInfo);

        private const int MOUSEEVENTF_LEFTDOWN = 0x02;
        private const int MOUSEEVENTF_LEFTUP = 0x04;

        internal static void ClickOnPoint(IntPtr wndHandle, Point clientPoint)
        {
            Point screenPoint = clientPoint;
            ClientToScreen(wndHandle, ref screenPoint);
            SetCursorPos(screenPoint.X, screenPoint.Y);
            // Both events use zero offsets and no move flag, so they act at the cursor position
            // that was just set.
            mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, IntPtr.Zero);
            mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, IntPtr.Zero);
        }
    }
}
