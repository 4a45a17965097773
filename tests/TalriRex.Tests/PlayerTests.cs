/*
 * Plays an archive item and a local file through the Player form and reads its private trackBar,
 * cas_text and buttons by reflection through Pole. The archive test checks that the seek bar spans
 * the programme's 120 seconds and that moving it to 60 moves libvlc to 60000 ms. It also checks
 * that the player then asks the server for a byte range, and that stop, reload and the back button
 * reset or close the player. The file test builds a five-second WAV so the bar's maximum can be
 * checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class PlayerTests
    {
        static T Pole<T>(object form, string meno)
        {
            // Throws NullReferenceException if no private instance field has that name.
            return (T)form.GetType().GetField(meno, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static Button[] Archiv(Platno p)
        {
            p.menu_k.zobraz_5();
            // Reads the buttons zobraz_5 has just built, in the panel's order.
            return p.menu_k.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToArray();
        }

        [Fact]
        public void An_archive_item_plays_in_the_player_and_the_seek_bar_seeks_in_libvlc()
        {
            Platno p = UI.Spusti();
            Properties.Settings.Default.use_multicast = 0;
            UI.Run(() =>
            {
                Button[] polozky = Archiv(p);
                // Recorded programmes of archived channels only: not the one yet to be aired,
                // nor the recording of the channel that isn't archived.
                Assert.Equal(3, polozky.Length);
                Assert.Contains("Správy", polozky[0].Text);
                polozky[0].PerformClick();
                Assert.False(p.menu_k.Visible);
                Assert.True(p.player.Visible);
                Assert.Equal("http://127.0.0.1:8077/media/archiv-spravy.wav", UI.Mrl(p));
            });
            TrackBar bar = Pole<TrackBar>(p.player, "trackBar");
            UI.Cakaj(() => bar.Enabled);
            UI.Run(() => Assert.Equal(120, bar.Maximum));
            UI.Cakaj(() => Pole<Label>(p.player, "cas_text").Text.StartsWith("Cas: 0:00:0"));

            UI.Run(() => bar.Value = 60);
            UI.Cakaj(() => UI.libvlc_media_player_get_time(p.vlc_player) >= 60000);
            // A 206 answer to a Range starting above byte 0 shows the seek reached the server as a
            // partial request.
            UI.Cakaj(() => Regex.IsMatch(UI.ServerLog("server.log"), "GET /media/archiv-spravy.wav .* 206 - Range: bytes=[1-9]"));

            UI.Run(() =>
            {
                Pole<Button>(p.player, "stop").PerformClick();
                Assert.Equal("", Pole<Label>(p.player, "cas_text").Text);
                Assert.False(bar.Enabled);
                // Another programme's length and position, past the 120 s of this one.
                p.player.reload(150, 300);
                Assert.Equal(150, bar.Value);
                Pole<Button>(p.player, "but_spat_menu").PerformClick();
                Assert.True(p.player.IsDisposed);
                Assert.True(p.menu.Visible);
            });
            Properties.Settings.Default.use_multicast = -1;
        }

        [Fact]
        public void A_local_file_plays_by_its_path()
        {
            Platno p = UI.Spusti();
            string subor = Path.Combine(Path.GetTempPath(), "ton.wav");
            // 40000 unsigned 8-bit samples, five seconds at 8000 Hz, on a sine around 128 that
            // stays between 28 and 228.
            byte[] data = Enumerable.Range(0, 8000 * 5).Select(i => (byte)(128 + 100 * Math.Sin(i * 0.2))).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(subor)))
            {
                // The RIFF size counts what follows it: 36 header bytes plus the data, here 36 +
                // 40000 = 40036.
                w.Write("RIFF".ToCharArray()); w.Write(36 + data.Length); w.Write("WAVEfmt ".ToCharArray());
                // A 16-byte fmt chunk: PCM, one channel, 8000 Hz, 8000 bytes per second, 1-byte
                // blocks and 8 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(data.Length); w.Write(data);
            }
            UI.Run(() =>
            {
                p.new_player();
                // Type 4 with a path; the path is played as a file URI.
                p.zmen_aktual("ton.wav", subor, "4");
                p.prepni_kanal();
                Assert.Equal(new Uri(subor).AbsoluteUri, UI.Mrl(p));
            });
            UI.Cakaj(() => UI.libvlc_media_player_get_time(p.vlc_player) > 1000);
            UI.Cakaj(() => Pole<TrackBar>(p.player, "trackBar").Maximum == 5);
            UI.Run(() => p.player.Close());
        }
    }
}
