/*
 * Builds Urls against different config.dat files in the app folder and checks which tag values win
 * over the built-in defaults. Each test deletes config.dat in finally, so the next Urls starts
 * again from the first-run copy.
 */
using System.IO;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class UrlsTests
    {
        /// <summary>
        /// The built-in default of PROGRAM_UPDATER_FILE, which no test config sets.
        /// </summary>
        const string Povodny = "http://vstb.tvmaster.isp.example/export_epg.php";

        [Fact]
        public void Config_dat_overrides_a_tag_given_once_and_keeps_the_defaults_otherwise()
        {
            string config = Path.Combine(UI.AppDir, "config.dat");
            try
            {
                // On the first run the start folder's config.dat is copied and read.
                File.Delete(config);
                Assert.Equal("http://127.0.0.1:8077/export_channels.php", new Urls().SOURCE_UPDATER_FILE);
                Assert.True(File.Exists(config));

                // SOURCE_UPDATER_FILE appears once and wins; stat_online appears twice, so its
                // default stays.
                UI.Config("<config><SOURCE_UPDATER_FILE>http://a.example/k</SOURCE_UPDATER_FILE><stat_online>http://x/</stat_online><stat_online>http://y/</stat_online></config>");
                Urls urls = new Urls();
                Assert.Equal("http://a.example/k", urls.SOURCE_UPDATER_FILE);
                Assert.Equal("http://vstb.tvmaster.isp.example/stat_online.php", urls.STAT_ONLINE);
                Assert.Equal(Povodny, urls.PROGRAM_UPDATER_FILE);

                // Plain XML written straight to the file isn't taken, and the default comes back.
                File.WriteAllText(config, "<config><SOURCE_UPDATER_FILE>http://a.example/k</SOURCE_UPDATER_FILE></config>");
                Assert.Equal("http://vstb.tvmaster.isp.example/export_channels.php", new Urls().SOURCE_UPDATER_FILE);
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void Save_to_rewrites_a_value_or_adds_the_tag_and_a_new_Urls_reads_it()
        {
            string config = Path.Combine(UI.AppDir, "config.dat");
            try
            {
                UI.Config("<config><SOURCE_UPDATER_FILE>http://a.example/k</SOURCE_UPDATER_FILE></config>");
                Urls urls = new Urls();
                // Rewrites a tag the file already has, then adds PROGRAM_UPDATER_FILE, which it
                // lacks.
                urls.save_to("SOURCE_UPDATER_FILE", "http://b.example/k");
                urls.save_to("PROGRAM_UPDATER_FILE", "http://b.example/p");
                // save_to writes only the file; the loaded instance keeps its old value.
                Assert.Equal("http://a.example/k", urls.SOURCE_UPDATER_FILE);

                Urls nove = new Urls();
                Assert.Equal("http://b.example/k", nove.SOURCE_UPDATER_FILE);
                Assert.Equal("http://b.example/p", nove.PROGRAM_UPDATER_FILE);
                // The saved values are in the file, yet not as readable text.
                Assert.DoesNotContain("b.example", File.ReadAllText(config));
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
