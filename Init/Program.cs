/*
 * Deletes the per-user local data folder and everything in it, printing one message and ignoring
 * any failure.
 */
using System;
using System.IO;

namespace Init
{
    class Program
    {
        static string AppDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TalriRex\\";

        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("Cleaning up old version...");
                // The delete is recursive; if the folder is missing nothing happens, and errors
                // such as a locked file are discarded by the empty catch.
                if (Directory.Exists(AppDir)) Directory.Delete(AppDir, true);
            }
            catch { }
        }
    }
}
