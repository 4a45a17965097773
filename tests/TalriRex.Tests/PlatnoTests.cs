/*
 * Starts the application through UI.Spusti against the local test server. The tests follow the
 * loaded channel list into the menu buttons, the error state without a server, and how Escape and
 * a right click hide and restore the menu. They also cover playback of a clicked channel, the
 * address chosen from use_multicast and the NetworkTester, and autohide. Settings.Default is
 * shared by all tests, so a test that changes use_multicast or autohide sets it back to -1 or
 * false, and a test that writes its own config.dat deletes it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class PlatnoTests
    {
        /// <summary>
        /// First throws if no channel has that name, which fails the test at once.
        /// </summary>
        static Channels Kanal(Platno p, string nazov)
        {
            return p.kanaly.First(k => k.nazov == nazov);
        }

        [Fact]
        public void Loaded_channel_list_and_guide_end_in_the_menus_enabled_buttons()
        {
            Platno p = UI.Spusti();
            UI.Run(() =>
            {
                Assert.True(p.menu.but_televizia.Enabled && p.menu.but_radia.Enabled && p.menu.but_kamery.Enabled && p.menu.but_archiv.Enabled && p.menu.but_nastavenia.Enabled);
                Assert.Equal("Televízia", p.menu.but_televizia.Text.Trim());
                // Three TV channels, two radios and one camera, as the next test lists them: 3 + 2
                // + 1 = 6.
                Assert.Equal(6, p.kanaly.Count);
                Channels jednotka = Kanal(p, "Jednotka");
                Assert.Equal("udp://@239.1.1.1:1234", jednotka.kanal_multicast);
                Assert.True(jednotka.archived);
                // Durations in seconds of Jednotka's guide entries, in guide order.
                Assert.Equal(new[] { 120, 120, 3600 }, jednotka.chan_info.Select(i => i.duration));
                Assert.True(Kanal(p, "Šport").blocked);
            });
        }

        [Fact]
        public void Without_the_server_the_menu_tells_the_error_and_refuses_to_close()
        {
            UI.Spusti();
            // Port 1 on the loopback refuses connections, so the channel list download fails.
            UI.Config("<config><SOURCE_UPDATER_FILE>http://127.0.0.1:1/kanaly</SOURCE_UPDATER_FILE><stat_online>http://127.0.0.1:1/</stat_online><stat_watchtime>http://127.0.0.1:1/</stat_watchtime></config>");
            Platno druhe = UI.Run(() => { Platno n = new Platno(); n.Show(); return n; });
            try
            {
                // Waits until loading has ended: a status text is shown and the progress bar is
                // hidden.
                UI.Cakaj(() => druhe.menu.stav_text.Text.Length > 0 && !druhe.menu.progressBar.Visible);
                UI.Run(() =>
                {
                    Assert.Contains("refused", druhe.menu.stav_text.Text, StringComparison.OrdinalIgnoreCase);
                    Assert.False(druhe.menu.but_televizia.Enabled);
                    // While loading has failed, Escape leaves the menu open and undisposed.
                    UI.Udalost(druhe.menu, "LiquidWindow_KeyDown", new KeyEventArgs(Keys.Escape));
                    Assert.False(druhe.menu.IsDisposed);
                    Assert.False(druhe.menu_hidden);
                });
            }
            finally
            {
                File.Delete(Path.Combine(UI.AppDir, "config.dat"));
                UI.Run(() => druhe.Close());
            }
        }

        [Fact]
        public void After_loading_Escape_closes_the_menu_and_a_right_click_on_the_canvas_brings_it_back()
        {
            Platno p = UI.Spusti();
            UI.Run(() =>
            {
                LiquidWindow prve = p.menu;
                // After a successful load, Escape disposes the menu and marks it hidden.
                UI.Udalost(prve, "LiquidWindow_KeyDown", new KeyEventArgs(Keys.Escape));
                Assert.True(prve.IsDisposed);
                Assert.True(p.menu_hidden);

                // The right click builds a new menu rather than reusing the disposed one.
                UI.Udalost(p, "Platno_MouseClick", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
                Assert.NotSame(prve, p.menu);
                Assert.True(p.menu.Visible && p.menu.but_televizia.Enabled);
                Assert.False(p.menu_hidden);
            });
        }

        [Fact]
        public void A_TV_channel_click_plays_it_through_libvlc_and_hides_the_menu()
        {
            Platno p = UI.Spusti();
            // 0 makes the HTTP address play; -1 is put back at the end.
            Properties.Settings.Default.use_multicast = 0;
            UI.Run(() =>
            {
                p.menu_k.zobraz_1();
                Kanal(p, "Jednotka").tlacitko.PerformClick();
                Assert.False(p.menu_k.Visible);
                Assert.Equal("http://127.0.0.1:8077/media/jednotka.wav", UI.Mrl(p));
            });
            // More than 1500 ms of media time proves that libvlc really plays the stream.
            UI.Cakaj(() => UI.libvlc_media_player_get_time(p.vlc_player) > 1500);
            Assert.Contains("GET /media/jednotka.wav", UI.ServerLog("server.log"));
            Properties.Settings.Default.use_multicast = -1;
        }
        [Fact]
        public void Each_menu_lists_its_own_channels_and_a_blocked_one_cannot_be_played()
        {
            Platno p = UI.Spusti();
            UI.Run(() =>
            {
                // Texts of the buttons in the single FlowLayoutPanel, in display order.
                Func<string[]> zoznam = () => p.menu_k.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Control>().Select(c => c.Text).ToArray();
                p.menu_k.zobraz_2();
                Assert.Equal(new[] { "Rádio Slovensko", "Rádio Devín" }, zoznam());
                p.menu_k.zobraz_3();
                Assert.Equal(new[] { "Kamera Námestie" }, zoznam());
                p.menu_k.zobraz_1();
                Assert.Equal(new[] { "Jednotka", "Dvojka", "Šport" }, zoznam());

                Channels pred = p.aktual_kanal;
                Assert.False(Kanal(p, "Šport").tlacitko.Enabled);
                // PerformClick raises no Click on a disabled button, so the current channel must
                // stay the same.
                Kanal(p, "Šport").tlacitko.PerformClick();
                Assert.Same(pred, p.aktual_kanal);
                p.menu_k.Hide();
            });
        }

        [Fact]
        public void The_address_played_follows_use_multicast_and_the_NetworkTester()
        {
            Platno p = UI.Spusti();
            Properties.Settings nastavenia = Properties.Settings.Default;
            try
            {
                UI.Run(() =>
                {
                    p.aktual_kanal = Kanal(p, "Dvojka");
                    // 1 forces the multicast address and 0 the HTTP one, while -1 falls back to
                    // HTTP until the tester has seen multicast traffic.
                    nastavenia.use_multicast = 1;
                    p.prepni_kanal_now();
                    Assert.Equal("udp://@239.1.1.2:1234", UI.Mrl(p));
                    nastavenia.use_multicast = 0;
                    p.prepni_kanal_now();
                    Assert.Equal("http://127.0.0.1:8077/media/dvojka.wav", UI.Mrl(p));
                    nastavenia.use_multicast = -1;
                    p.prepni_kanal_now();
                    Assert.Equal("http://127.0.0.1:8077/media/dvojka.wav", UI.Mrl(p));
                });

                // Datagrams to the tester's group, sent over lo inside the test's namespace.
                using (UdpClient odosielatel = new UdpClient())
                {
                    // Sends through the loopback interface so the datagrams reach the tester on
                    // the same host.
                    odosielatel.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                    IPEndPoint skupina = new IPEndPoint(IPAddress.Parse("224.2.127.254"), 9875);
                    // At most 100 sends 100 ms apart, about 10 seconds, stopping as soon as the
                    // tester reports multicast.
                    for (int i = 0; i < 100 && !p.tester.haveMulticast(); i++)
                    {
                        odosielatel.Send(new byte[] { 1 }, 1, skupina);
                        System.Threading.Thread.Sleep(100);
                    }
                }
                UI.Run(() =>
                {
                    // Still -1, but now that multicast has been seen the same channel switches to
                    // its udp address.
                    p.prepni_kanal_now();
                    Assert.Equal("udp://@239.1.1.2:1234", UI.Mrl(p));
                });
            }
            finally
            {
                nastavenia.use_multicast = -1;
                UI.Run(() => p.vlc_stop());
            }
        }
        [Fact]
        public void With_autohide_a_shown_menu_hides_itself_after_a_few_seconds()
        {
            Platno p = UI.Spusti();
            Properties.Settings.Default.autohide = true;
            try
            {
                // get_activate_form shows the menu again, and autohide must then dispose it on its
                // own.
                LiquidWindow menu = UI.Run(() => { p.get_activate_form(); return p.menu; });
                UI.Run(() => Assert.True(menu.Visible && !p.menu_hidden));
                UI.Cakaj(() => menu.IsDisposed && p.menu_hidden, 10);
            }
            finally
            {
                Properties.Settings.Default.autohide = false;
                // Turns autohide off, then shows the menu again for the tests that follow.
                UI.Run(() => p.get_activate_form());
            }
        }
    }
}
