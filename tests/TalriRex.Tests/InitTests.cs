/*
 * Runs Init.exe as a separate mono process against a temporary data folder. It checks that
 * Init.exe removes the TalriRex folder with everything in it, leaves other files alone and still
 * exits with code 0 when the folder is already gone.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TalriRex.Tests
{
    [Collection("TalriRex")]
    public class InitTests
    {
        /// <summary>Init.exe, started as the README says, in a home of its own.</summary>
        static void Spusti_init(string data)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", Path.Combine(Path.GetDirectoryName(typeof(InitTests).Assembly.Location), "Init.exe"));
            info.UseShellExecute = false;
            // Points the data home at the test's own folder, whose TalriRex subfolder the asserts
            // then check.
            info.EnvironmentVariables["XDG_DATA_HOME"] = data;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void Init_deletes_the_app_folder_tree_and_leaves_a_missing_one_alone()
        {
            string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(data, "TalriRex", "logo", "male"));
            File.WriteAllText(Path.Combine(data, "TalriRex", "config.dat"), "x");
            File.WriteAllText(Path.Combine(data, "TalriRex", "logo", "male", "1.png"), "x");
            // A file beside the app folder, which must survive.
            File.WriteAllText(Path.Combine(data, "iny.txt"), "x");

            Spusti_init(data);
            Assert.False(Directory.Exists(Path.Combine(data, "TalriRex")));
            Assert.True(File.Exists(Path.Combine(data, "iny.txt")));

            // Second run: there is nothing to delete, yet the exit code must still be 0.
            Spusti_init(data);
            Assert.False(Directory.Exists(Path.Combine(data, "TalriRex")));
        }
    }
}
