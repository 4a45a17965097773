// Stand-in for the maker's separate updater: records that it ran (time, arguments) in
// updater.log beside itself, and exits.
using System;
using System.IO;

class Program
{
    static void Main(string[] args)
    {
        string log = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "updater.log");
        File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
