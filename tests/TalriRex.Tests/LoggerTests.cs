/*
 * Tests Logger_info's watch-time and error records and the saving of settings. Instead of waiting,
 * they call the logger's private one-second timer handler by reflection. A view counts only above
 * 60 ticks, and closing a canvas posts both records to the test server, whose stats.log the
 * asserts read. The Collection attribute puts these tests in one xUnit collection with the others,
 * so they run one after another on the shared settings and folders.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class LoggerTests
    {
        /// <summary>Seconds of viewing, as the logger's one-second timer counts them.</summary>
        static void Pozeraj(Logger_info logger, int sekundy)
        {
            // Found by name, so renaming casovac_Tick breaks this helper; both handler arguments
            // are passed as null.
            MethodInfo tik = typeof(Logger_info).GetMethod("casovac_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < sekundy; i++)
                tik.Invoke(logger, new object[] { null, null });
        }

        [Fact]
        public void Only_a_view_over_60_seconds_is_a_watch_time_line()
        {
            Logger_info logger = UI.Run(() => new Logger_info("10.0.0.1"));
            UI.Run(() =>
            {
                logger.casovac_start("7");
                Pozeraj(logger, 60);
                logger.casovac_end();
                Assert.False(logger.has_watch_time());

                logger.casovac_start("7");
                Pozeraj(logger, 61);
                logger.casovac_end();
                // The line holds the channel, the start time, the seconds and then two zero
                // fields, so 61 ticks end it with |61|0|0.
                Assert.Matches(@"^7\|\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\|61\|0\|0$", Assert.Single(logger.dlzka_pozerania));
            });
        }

        [Fact]
        public void An_address_libvlc_cannot_open_counts_as_an_error_and_closing_posts_both_records()
        {
            UI.Spusti();
            Platno druhe = UI.Run(() => { Platno n = new Platno(); n.Show(); return n; });
            UI.Cakaj(() => druhe.download_ok);
            UI.Run(() =>
            {
                druhe.zmen_aktual("zly", "http://127.0.0.1:1/nic.wav", "1");
                druhe.prepni_kanal();
            });
            UI.Cakaj(() => druhe.logger.errors > 0);
            UI.Run(() =>
            {
                Pozeraj(druhe.logger, 61);
                druhe.Close();
                Assert.True(druhe.logger.is_empty());
            });
            string zaznam = UI.ServerLog("stats.log");
            // URL encoding turns the pipes into %7c, the space in the time into + and the colons
            // into %3a.
            Assert.Matches(@"/stat_watchtime\.php ip=[\d.]*&watchtime=zly%7c[\d-]+\+[\d%a-f]+%7c61%7c0%7c0", zaznam);
            Assert.Matches(@"/stat_online\.php ip=[\d.]*&pts=\d+&warnings=\d+&errors=[1-9]", zaznam);
        }

        [Fact]
        public void The_settings_screen_saves_a_change_when_it_is_left()
        {
            Platno p = UI.Spusti();
            Properties.Settings nastavenia = Properties.Settings.Default;
            UI.Run(() =>
            {
                p.menu_k.zobraz_4();
                Assert.Same(nastavenia, p.menu_k.Controls.OfType<PropertyGrid>().Single().SelectedObject);
                nastavenia.hue = "--hue=20";
                UI.Udalost(p.menu_k, "but_spat_menu_Click", System.EventArgs.Empty);
                Assert.False(p.menu_k.Visible);
            });
            // Changed in memory before Reload, so the assert proves that 20 came from the saved
            // file.
            nastavenia.hue = "--hue=0";
            nastavenia.Reload();
            Assert.Equal("--hue=20", nastavenia.hue);
            // Restores the stored value for the later tests.
            nastavenia.hue = "--hue=0";
            nastavenia.Save();
        }
    }
}
