using System.Drawing;

namespace TalriRex
{
    /// <summary>
    /// Colours shared by the menu, the player and the volume bar.
    /// </summary>
    static class Colors
    {
        public static Color cp_Background = Color.FromArgb(20, 24, 28);
        public static Color lightBlue = Color.FromArgb(22, 78, 99);
        public static Color white = Color.White;
        public static Color yellow2 = Color.FromArgb(230, 190, 30);
    }
}
