/*
 * Checks Program's update steps on the real app folder. control_updater copies DownloadManager.exe
 * and libvlc.dll and replaces Updater.exe with the contents of Updater2.exe. with_updater, given
 * an argument other than unicast or multicast, restores Updater.exe and starts it, as the
 * updater.log it writes shows.
 */
using System.IO;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class ProgramTests
    {
        static string App(string subor)
        {
            return Path.Combine(UI.AppDir, subor);
        }

        [Fact]
        public void Updater_path_copies_the_helpers_swaps_in_Updater2_and_starts_the_updater()
        {
            // Deleted first so that the Exists asserts prove the copies.
            foreach (string subor in new[] { "DownloadManager.exe", "libvlc.dll", "Updater.exe", "updater.log" })
                File.Delete(App(subor));
            File.WriteAllText(App("Updater2.exe"), "stiahnuty");

            Program.control_updater();

            Assert.True(File.Exists(App("DownloadManager.exe")));
            Assert.True(File.Exists(App("libvlc.dll")));
            Assert.Equal("stiahnuty", File.ReadAllText(App("Updater.exe")));
            Assert.False(File.Exists(App("Updater2.exe")));

            // Any argument other than unicast or multicast takes the updater path.
            File.Delete(App("Updater.exe"));
            Program.with_updater(new[] { "Multicast" });
            Assert.True(File.Exists(App("Updater.exe")));
            // The updater runs as a separate process, so the log is polled up to 100 times, 100 ms
            // apart.
            for (int i = 0; i < 100 && !File.Exists(App("updater.log")); i++)
                System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(App("updater.log")));
        }
    }
}
