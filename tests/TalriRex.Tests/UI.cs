using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TalriRex.Tests
{
    /// <summary>All the tests, one after another; at the end the program is closed, as a user would.</summary>
    [CollectionDefinition("TalriRex")]
    public class Program_kolekcia : ICollectionFixture<Program_koniec> { }

    public class Program_koniec : IDisposable
    {
        public void Dispose()
        {
            if (UI.Spustene)
                UI.Run(() => UI.Spusti().Close());
        }
    }

    /// <summary>
    /// TalriRex started once for the tests as Program starts it with "multicast", on its own UI
    /// thread; the tests work on its windows through Invoke.
    /// </summary>
    static class UI
    {
        static Platno platno;

        public static bool Spustene
        {
            get { return platno != null; }
        }

        public static Platno Spusti()
        {
            if (platno == null)
            {
                // Windows Forms is set up here, before the program's thread uses it, as the two
                // threads doing it at once can fail to open the display.
                new Control().Dispose();
                Thread ui = new Thread(() => Program.with_updater(new[] { "multicast" }));
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Cakaj(() => Application.OpenForms.OfType<Platno>().Any(p => p.IsHandleCreated && p.Visible));
                platno = Application.OpenForms.OfType<Platno>().First();
                Cakaj(() => platno.download_ok);
            }
            return platno;
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)Spusti().Invoke(f);
        }

        public static void Run(Action a)
        {
            Spusti().Invoke(a);
        }

        /// <summary>Polls the condition on the UI thread until it holds, failing after the timeout.</summary>
        public static void Cakaj(Func<bool> podmienka, int sekundy = 20)
        {
            DateTime koniec = DateTime.Now.AddSeconds(sekundy);
            while (!(platno == null ? podmienka() : Run(podmienka)))
            {
                Assert.True(DateTime.Now < koniec, "timed out");
                Thread.Sleep(100);
            }
        }

        /// <summary>Calls a form's private event handler, as a key press or click would.</summary>
        public static void Udalost(object form, string handler, EventArgs e)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
        }

        public static string AppDir
        {
            get { return ApplicationDirectory.getAppDirectory(); }
        }

        /// <summary>Writes config.dat into the app folder, encrypted as the program reads it.</summary>
        public static void Config(string xml)
        {
            File.WriteAllText(Path.Combine(AppDir, "config.dat"), Sifrovanie.Encrypt(xml));
        }

        public static string ServerLog(string meno)
        {
            string cesta = Path.Combine(Environment.GetEnvironmentVariable("TALRIREX_LOGS") ?? ".", meno);
            return File.Exists(cesta) ? File.ReadAllText(cesta) : string.Empty;
        }

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        static extern int XSetInputFocus(IntPtr display, IntPtr window, int revert_to, IntPtr time);

        [DllImport("libX11.so.6")]
        static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Gives a form's X window the keyboard, as `xdotool windowfocus` does: the tests' Xvfb has no
        /// window manager to do it.
        /// </summary>
        public static void Klavesnica(Form f)
        {
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object h = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { Run(() => f.Handle) });
            IntPtr okno = (IntPtr)hwnd.GetField("whole_window", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h);
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, okno, 2, IntPtr.Zero);
            XCloseDisplay(display);
        }

        [DllImport("libvlc.so.5")]
        public static extern long libvlc_media_player_get_time(IntPtr player);

        [DllImport("libvlc.so.5")]
        public static extern int libvlc_audio_get_volume(IntPtr player);

        [DllImport("libvlc.so.5")]
        static extern IntPtr libvlc_media_player_get_media(IntPtr player);

        [DllImport("libvlc.so.5")]
        static extern IntPtr libvlc_media_get_mrl(IntPtr media);

        /// <summary>The address libvlc was handed last.</summary>
        public static string Mrl(Platno p)
        {
            return Marshal.PtrToStringAnsi(libvlc_media_get_mrl(libvlc_media_player_get_media(p.vlc_player)));
        }
    }
}
