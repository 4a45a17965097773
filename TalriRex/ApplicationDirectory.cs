using System;
using System.IO;

namespace TalriRex
{
    /// <summary>
    /// The app folder (LocalApplicationData\TalriRex\, the one Init deletes) and the folder the
    /// program was started from, each with a trailing separator.
    /// </summary>
    static class ApplicationDirectory
    {
        public static string getAppDirectory()
        {
            string adresar = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TalriRex\\";
            if (!Directory.Exists(adresar))
                Directory.CreateDirectory(adresar);

            return adresar;
        }

        public static string getStartDirectory()
        {
            return Path.GetDirectoryName(typeof(ApplicationDirectory).Assembly.Location) + "\\";
        }
    }
}
