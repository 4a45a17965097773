/*
 * Checks the volume bar: each add_volume or subtract_volume moves the canvas volume by 10 within 0
 * to 200 and passes it to libvlc. The bar opens without taking the keyboard from the menu, mute
 * and unmute swap between 0 and the earlier volume, and the bar closes by itself. The first test
 * starts a channel first so that libvlc has a player whose volume can be read back.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class ZvukTests
    {
        [Fact]
        public void Plus_and_minus_reach_libvlc_and_stop_at_0_and_200()
        {
            Platno p = UI.Spusti();
            Properties.Settings.Default.use_multicast = 0;
            UI.Run(() =>
            {
                p.aktual_kanal = p.kanaly[3];
                p.prepni_kanal();
            });
            UI.Cakaj(() => UI.libvlc_media_player_get_time(p.vlc_player) > 500);
            // The WAV's one audio track, without the "disable" entry libvlc counts too.
            UI.Cakaj(() => p.audio_channels == 1, 5);
            // The menu that has the keyboard keeps it when the bar opens, so the next key steps again.
            UI.Run(() =>
            {
                // A bar left open by an earlier test is closed so this one opens anew.
                if (p.zvuk != null)
                    p.zvuk.Close();
                p.save_activate_form(1);
                p.get_activate_form();
            });
            UI.Klavesnica(p.menu);
            UI.Cakaj(() => Form.ActiveForm == p.menu, 5);
            UI.Run(() =>
            {
                // From 100 each step adds 10: the first gives 110, the second 120.
                p.volume = 100;
                p.add_volume();
                Assert.True(p.menu.ContainsFocus);
                p.add_volume();
                Assert.Equal(120, p.volume);
                Assert.True(p.zvuk.Visible);
                Assert.Equal(120, UI.libvlc_audio_get_volume(p.vlc_player));
                // Twelve more steps would reach 240, so the volume stops at 200; 25 steps down
                // need only 20 to reach 0, and the rest leave it there.
                for (int i = 0; i < 12; i++)
                    p.add_volume();
                Assert.Equal(200, p.volume);
                for (int i = 0; i < 25; i++)
                    p.subtract_volume();
                Assert.Equal(0, p.volume);
                Assert.Equal(0, UI.libvlc_audio_get_volume(p.vlc_player));
            });
            Properties.Settings.Default.use_multicast = -1;
        }

        [Fact]
        public void Mute_sets_0_unmute_restores_the_volume_and_the_bar_closes_by_itself()
        {
            Platno p = UI.Spusti();
            UI.Run(() =>
            {
                p.volume = 140;
                // 140 plus one step gives 150, the value that unmute must restore.
                p.add_volume();
                // The bar is drawn in the picture's own paint, so a repaint keeps it.
                PictureBox obr = p.zvuk.Controls.OfType<PictureBox>().Single();
                using (Bitmap obraz = new Bitmap(obr.Width, obr.Height))
                {
                    obr.DrawToBitmap(obraz, obr.ClientRectangle);
                    // A white pixel at (100, 15) shows that the bar is drawn for the volume of
                    // 150.
                    Assert.Equal(Color.White.ToArgb(), obraz.GetPixel(100, 15).ToArgb());
                }
                p.zvuk.handle_mute();
                Assert.Equal(0, p.volume);
                p.zvuk.handle_mute();
                Assert.Equal(150, p.volume);
                // Only a click left of the slider mutes, not a drag that passes there.
                UI.Udalost(p.zvuk, "volume_picture_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 15, 0));
                UI.Udalost(p.zvuk, "volume_picture_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5, 15, 0));
                Assert.False(p.zvuk.mute);
                UI.Udalost(p.zvuk, "volume_picture_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 15, 0));
            });
            // Still open after 2 seconds, it must then close within the longer wait that follows.
            Thread.Sleep(2000);
            Assert.False(UI.Run(() => p.zvuk.IsDisposed));
            UI.Cakaj(() => p.zvuk.IsDisposed, 5);
        }
    }
}
