using System;
using System.Runtime.InteropServices;

namespace TalriRex
{
    /// <summary>
    /// user32 functions that LiquidWindow.CreateBorder and BorderRefresh use, and the region of a
    /// GDI region handle for the borderless forms.
    /// </summary>
    static class Win32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [Flags]
        public enum RDW : uint
        {
            INVALIDATE = 0x0001,
            ALLCHILDREN = 0x0080,
            UPDATENOW = 0x0100,
            FRAME = 0x0400
        }

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref Rect lpRect);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("user32.dll")]
        public static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, int bErase);

        [DllImport("user32.dll")]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Region.FromHrgn copies the handle's region, so the handle is freed afterwards.
        /// </summary>
        public static System.Drawing.Region prevezmi_oblast(IntPtr hrgn)
        {
            System.Drawing.Region oblast = System.Drawing.Region.FromHrgn(hrgn);
            DeleteObject(hrgn);
            return oblast;
        }
    }
}
