/*
 * Hosts a libvlc player that draws into this window, with overlay windows for the menus, playback
 * and volume. The constructor builds the libvlc instance from option strings in the settings,
 * attaches a log callback and binds a media player to the window handle. It also starts a
 * one-second UI timer that polls the audio track count and the media length. When the window is
 * shown, the menu overlay is created first, then a background thread downloads the channel list
 * and the programme guide and reports progress on that menu. Channel switches build media from
 * aktual_kanal. Volume keys show a bar that a restartable thread closes. Closing stops playback,
 * uploads the viewing statistics and releases the libvlc handles, the player before the instance.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


using Timer = System.Windows.Forms.Timer;

#endregion

namespace TalriRex
{
	/// <summary>
	/// The main window: the canvas that libvlc draws into, under the menu, the channel menu, the
	/// player and the volume bar.
	/// </summary>
	public class Platno : Form
	{
		public Jazyk jaz;
		public Channels aktual_kanal;
		/// <summary>
		/// Set only after both downloads parse; until then auto-hide does nothing and a recreated
		/// menu keeps its buttons disabled.
		/// </summary>
		public bool download_ok = false;
		/// <summary>
		/// Cleared whenever get_activate_form shows an overlay, set when auto-hide closes them.
		/// </summary>
		public bool menu_hidden = false;
		public bool activated = false;
		/// <summary>
		/// Kept between 0 and 200 by zmen_volume, in steps of 10, and passed to libvlc after each
		/// change and each play.
		/// </summary>
		public int volume = 100;
		/// <summary>
		/// The usable audio track count, refreshed each timer tick; -1 when libvlc reports no
		/// tracks.
		/// </summary>
		public int audio_channels = -1;
		/// <summary>
		/// Counts from 1; -1 adds no track option to the media, and prepni_kanal resets it to -1
		/// for each new channel.
		/// </summary>
		public int audio_channel_selected = -1;
		/// <summary>
		/// The most recent auto-hide thread, replaced each time an overlay is shown.
		/// </summary>
		public Thread auto_hide_menu_t;

		internal Menu_kanalov menu_k;
		internal LiquidWindow menu;
		internal Player player;
		internal Zvuk zvuk;
		internal Urls sites;
		internal Logger_info logger;
		internal NetworkTester tester;
		internal List<Channels> kanaly = new List<Channels>();
		/// <summary>
		/// Created in the constructor and released in Platno_FormClosing, vlc_player before vlc.
		/// </summary>
		internal IntPtr vlc;
		internal IntPtr vlc_player;

		private int aktivny_form = 1;
		/// <summary>
		/// False from each play until the media length has been handed to the player, so the length
		/// is sent once per media.
		/// </summary>
		private bool dlzka_odovzdana = false;
		private Thread volume_bar_t;
		/// <summary>
		/// A Windows Forms timer, so casovac_Tick runs on the UI thread together with the overlay
		/// forms it touches.
		/// </summary>
		private Timer casovac = new Timer();
		// Kept in a field so that the collector does not take it while libvlc calls it.
		private VlcLog vlc_log;

		#region libvlc

		/// <summary>
		/// Matches libvlc's cdecl log callback; args is the printf argument list, which
		/// vlc_log_sprava does not read.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void VlcLog(IntPtr data, int level, IntPtr ctx, IntPtr fmt, IntPtr args);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr libvlc_new(int argc, string[] argv);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_log_set(IntPtr instance, VlcLog cb, IntPtr data);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr libvlc_media_player_new(IntPtr instance);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_player_release(IntPtr player);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_release(IntPtr instance);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_player_set_hwnd(IntPtr player, IntPtr hwnd);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr libvlc_media_new_location(IntPtr instance, string mrl);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr libvlc_media_new_path(IntPtr instance, string path);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_add_option(IntPtr media, string option);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_player_set_media(IntPtr player, IntPtr media);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_release(IntPtr media);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern int libvlc_media_player_play(IntPtr player);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_player_stop(IntPtr player);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern void libvlc_media_player_set_time(IntPtr player, long time);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern long libvlc_media_player_get_length(IntPtr player);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern int libvlc_audio_set_volume(IntPtr player, int volume);

		[DllImport("libvlc", CallingConvention = CallingConvention.Cdecl)]
		private static extern int libvlc_audio_get_track_count(IntPtr player);

		#endregion

		public Platno()
		{
			InitializeComponent();

			jaz = new Jazyk();
			sites = new Urls();
			// The logger gets the host's first IPv4 address, or an empty string.
			logger = new Logger_info(moja_ip());
			tester = new NetworkTester(this);
			tester.multicastTest();
			menu_k = new Menu_kanalov(this);
			menu_k.Owner = this;

			// The settings hold whole VLC command-line options, e.g. "--aspect-ratio=16:10".
			Properties.Settings nastavenia = Properties.Settings.Default;
			string[] volby = { nastavenia.aspect_ratio, nastavenia.contrast, nastavenia.brightness, nastavenia.hue, nastavenia.saturation, nastavenia.gama, nastavenia.vout };
			vlc = libvlc_new(volby.Length, volby);
			// The delegate is stored in a field before it is passed, so it stays alive for as long
			// as libvlc can call it.
			vlc_log = new VlcLog(vlc_log_sprava);
			libvlc_log_set(vlc, vlc_log, IntPtr.Zero);
			vlc_player = libvlc_media_player_new(vlc);
			// Reading Handle creates the window handle if it does not exist yet, so video has a
			// target before any play.
			libvlc_media_player_set_hwnd(vlc_player, Handle);

			casovac.Interval = 1000;
			casovac.Tick += new EventHandler(casovac_Tick);
			casovac.Start();
		}

		/// <summary>
		/// Returns the first IPv4 address of the local host; a host with none, or any exception
		/// from the DNS calls, gives an empty string.
		/// </summary>
		private static string moja_ip()
		{
			try
			{
				foreach (IPAddress adresa in Dns.GetHostAddresses(Dns.GetHostName()))
					if (adresa.AddressFamily == AddressFamily.InterNetwork)
						return adresa.ToString();
			}
			catch { }
			return string.Empty;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Platno
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(960, 540);
			this.Name = "Platno";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TalriRex";
			this.Shown += new System.EventHandler(this.Platno_Shown);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Platno_MouseClick);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Platno_FormClosing);
			this.ResumeLayout(false);
		}

		private void Platno_Shown(object sender, EventArgs e)
		{
			// Showing overlay 1 creates menu before the download thread starts, and nacitaj_data
			// reads that field at once.
			save_activate_form(1);
			get_activate_form();

			Thread stahovanie = new Thread(nacitaj_data);
			// A background thread, so an unfinished download does not keep the process running
			// after the window closes.
			stahovanie.IsBackground = true;
			stahovanie.Start();
		}

		/// <summary>
		/// Downloads the channel list and the programme guide, reporting on the menu. A failure
		/// leaves its message in the status text and the buttons disabled.
		/// </summary>
		private void nacitaj_data()
		{
			// All progress calls go to the menu that existed when the thread started, even if the
			// field is replaced later.
			LiquidWindow m = menu;
			m.set_progressbar(-1);
			m.set_progressbar(-100);
			try
			{
				WebClient web = new WebClient();
				web.Encoding = Encoding.UTF8;

				m.stav_text_zmen("Sťahujem zoznam kanálov...");
				// A failed download, malformed XML or a missing element throws here and ends in
				// the catch below, so the second download is skipped.
				nacitaj_kanaly(web.DownloadString(sites.SOURCE_UPDATER_FILE));
				m.set_progressbar(50);

				m.stav_text_zmen("Sťahujem program...");
				nacitaj_program(web.DownloadString(sites.PROGRAM_UPDATER_FILE));
				m.set_progressbar(50);

				m.stav_text_zmen(string.Empty);
				download_ok = true;
				m.enable_buttons();
				m.FlushMemory();
			}
			catch (Exception ex)
			{
				m.stav_text_zmen(ex.Message);
			}
			// Reached after success and after failure alike.
			m.set_progressbar(-2);
		}

		private static XmlDocument nacitaj_xml(string data)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities; malformed text
			// throws an XmlException.
			doc.XmlResolver = null;
			doc.LoadXml(data);
			return doc;
		}

		private void nacitaj_kanaly(string data)
		{
			// The list is built apart and assigned only at the end, so a failure partway keeps the
			// previous kanaly.
			List<Channels> nove = new List<Channels>();
			foreach (XmlNode k in nacitaj_xml(data).GetElementsByTagName("kanal"))
			{
				// A missing child element makes the indexer return null, and the InnerText read
				// then throws.
				bool blocked = k["blocked"].InnerText == "1";
				nove.Add(new Channels(k["nazov"].InnerText, k["multicast"].InnerText, k["unicast"].InnerText, k["typ"].InnerText, k["id"].InnerText,
				                      blocked ? Properties.Resources.blocked : Properties.Resources.no_image, new Button(), k["archived"].InnerText == "1", blocked));
			}
			kanaly = nove;
		}

		private void nacitaj_program(string data)
		{
			// Runs after nacitaj_kanaly, so entries attach to the channels that were just loaded.
			foreach (XmlNode p in nacitaj_xml(data).GetElementsByTagName("program"))
			{
				// The time must match the pattern exactly, with a four-digit year and a 24-hour
				// clock, or ParseExact throws a FormatException.
				Channel_info info = new Channel_info(DateTime.ParseExact(p["cas"].InnerText, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
				                                     p["nazov"].InnerText, p["g_id"].InnerText, p["popis"].InnerText, p["url"].InnerText, p["length"].InnerText, p["recorded"].InnerText == "1");
				// length must be an integer string, or int.Parse throws and the remaining entries
				// are not read.
				info.duration = int.Parse(info.length);
				// An entry is added to every channel whose id matches, and dropped when no channel
				// matches.
				foreach (Channels kanal in kanaly)
					if (kanal.id == p["kanal"].InnerText)
						kanal.chan_info.Add(info);
			}
		}

		/// <summary>
		/// 1 the menu, 2 the channel menu: the overlay that get_activate_form brings back.
		/// </summary>
		public void save_activate_form(int form)
		{
			aktivny_form = form;
		}

		public void get_activate_form()
		{
			if (aktivny_form == 2)
				menu_k.Show();
			else
			{
				// Auto-hide closes the menu, which disposes it, so the next showing builds a new
				// one.
				bool novy = menu == null || menu.IsDisposed;
				if (novy)
				{
					menu = new LiquidWindow(this);
					menu.Owner = this;
				}
				menu.Show();
				// Enabled once shown, the buttons leave the focus on the menu, whose Escape then closes it.
				if (novy && download_ok)
					menu.enable_buttons();
			}
			menu_hidden = false;

			if (Properties.Settings.Default.autohide)
			{
				// Aborting the previous thread restarts the five-second countdown from this
				// showing.
				if (auto_hide_menu_t != null)
					auto_hide_menu_t.Abort();
				auto_hide_menu_t = new Thread(auto_hide_menu_sleep);
				auto_hide_menu_t.IsBackground = true;
				auto_hide_menu_t.Start();
			}
		}

		/// <summary>
		/// With the autohide setting, hides the menus a few seconds after they were shown; not
		/// while the channel list is still loading.
		/// </summary>
		public void auto_hide_menu_sleep()
		{
			Thread.Sleep(5000);
			// Closing and hiding the forms must happen on the UI thread, so the work is queued
			// there.
			BeginInvoke((MethodInvoker)delegate
			{
				if (!download_ok)
					return;
				if (menu != null && !menu.IsDisposed)
					menu.Close();
				menu_k.Hide();
				menu_hidden = true;
			});
		}

		private void Platno_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				get_activate_form();
		}

		public void zmen_aktual(string nazov, string url, string typ)
		{
			// The one url serves as both the multicast and the unicast address, and the name
			// serves as the id.
			aktual_kanal = new Channels(nazov, url, url, typ, nazov, null, null, false, false);
		}

		public void prepni_kanal()
		{
			// Ends the logger's timing for the previous channel and starts it for the new id.
			logger.casovac_end();
			logger.casovac_start(aktual_kanal.id);
			audio_channel_selected = -1;
			prepni_kanal_now();
		}

		/// <summary>
		/// Plays aktual_kanal: a file (typ "4") by its path, else the multicast address when the
		/// setting use_multicast is 1, the unicast one when 0, and when -1 as the NetworkTester finds.
		/// </summary>
		public void prepni_kanal_now()
		{
			IntPtr media;
			int use_multicast = Properties.Settings.Default.use_multicast;
			// For example, with use_multicast -1 and a tester that finds no multicast, the unicast
			// address is played.
			if (aktual_kanal.typ == "4")
				media = libvlc_media_new_path(vlc, aktual_kanal.kanal_unicast);
			else if (use_multicast == 1 || (use_multicast == -1 && tester.haveMulticast()))
				media = libvlc_media_new_location(vlc, aktual_kanal.kanal_multicast);
			else
				media = libvlc_media_new_location(vlc, aktual_kanal.kanal_unicast);

			// audio_channel_selected counts from 1, VLC's audio-track from 0.
			if (audio_channel_selected != -1)
				libvlc_media_add_option(media, ":audio-track=" + (audio_channel_selected - 1));

			libvlc_media_player_set_media(vlc_player, media);
			// The player keeps its own reference to the media, so this one can be released right
			// after set_media.
			libvlc_media_release(media);
			dlzka_odovzdana = false;
			libvlc_media_player_play(vlc_player);
			libvlc_audio_set_volume(vlc_player, volume);
		}

		public void vlc_stop()
		{
			libvlc_media_player_stop(vlc_player);
		}

		public void vlc_seek_to(int sekundy)
		{
			// Seconds become milliseconds in a long, for example 90 becomes 90000.
			libvlc_media_player_set_time(vlc_player, sekundy * 1000L);
		}

		/// <summary>
		/// Once a second: the audio tracks (VLC counts a "disable" entry too), and the media's
		/// length, handed once to an open player.
		/// </summary>
		private void casovac_Tick(object sender, EventArgs e)
		{
			int stopy = libvlc_audio_get_track_count(vlc_player);
			// For example, 3 reported tracks give 2; a count of 0, or -1 with no media, gives -1.
			audio_channels = stopy > 0 ? stopy - 1 : -1;
			if (zvuk != null && !zvuk.IsDisposed)
				zvuk.change_audiobutton_text();

			if (!dlzka_odovzdana && player != null && !player.IsDisposed)
			{
				// The length is 0 or less until libvlc knows it; the player then gets whole
				// seconds, for example 5400500 ms becomes 5400.
				long dlzka = libvlc_media_player_get_length(vlc_player);
				if (dlzka > 0)
				{
					player.zmen_cas((int)(dlzka / 1000));
					dlzka_odovzdana = true;
				}
			}
		}

		public void add_volume()
		{
			zmen_volume(10);
		}

		public void subtract_volume()
		{
			zmen_volume(-10);
		}

		private void zmen_volume(int krok)
		{
			// For example, 195 + 10 gives 200, and 5 - 10 gives 0.
			volume = Math.Max(0, Math.Min(200, volume + krok));
			if (zvuk == null || zvuk.IsDisposed)
			{
				// The bar leaves the keyboard with the window that had it, so each further key steps the volume.
				Form aktivne = Form.ActiveForm;
				zvuk = new Zvuk(this);
				zvuk.Show(this);
				if (aktivne != null)
					aktivne.Focus();
			}
			end_volume_bar_thread();
		}

		/// <summary>
		/// Applies the volume and restarts the thread that closes the volume bar.
		/// </summary>
		public void end_volume_bar_thread()
		{
			libvlc_audio_set_volume(vlc_player, volume);
			// The thread captures this bar, so it closes the bar that was current when it started.
			Zvuk bar = zvuk;
			bar.redraw_volume();

			// Restarting the thread keeps the bar visible for three seconds after the last change.
			if (volume_bar_t != null)
				volume_bar_t.Abort();
			volume_bar_t = new Thread(delegate()
			{
				Thread.Sleep(3000);
				bar.safe_close();
			});
			volume_bar_t.IsBackground = true;
			volume_bar_t.Start();
		}

		public void new_player()
		{
			if (player != null && !player.IsDisposed)
				player.Close();
			player = new Player(this);
			player.StartPosition = FormStartPosition.Manual;
			// Centres the player horizontally over this window, 40 pixels above its bottom edge;
			// for example, Left 100, Width 960 and a player 400 wide give x = 380.
			player.Location = new Point(Left + (Width - player.Width) / 2, Bottom - player.Height - 40);
			player.Show(this);
		}

		public void redraw_all()
		{
			Refresh();
			// Every overlay shown with this window as owner is refreshed too.
			foreach (Form f in OwnedForms)
				f.Refresh();
		}

		public void show_logger()
		{
			MessageBox.Show("ip: " + logger.ip + Environment.NewLine +
			                "pts: " + logger.pts + Environment.NewLine +
			                "warnings: " + logger.warnings + Environment.NewLine +
			                "errors: " + logger.errors + Environment.NewLine +
			                string.Join(Environment.NewLine, logger.dlzka_pozerania.ToArray()), "Logger");
		}

		/// <summary>
		/// Counts libvlc's warnings and errors, and its messages about PTS.
		/// </summary>
		private void vlc_log_sprava(IntPtr data, int level, IntPtr ctx, IntPtr fmt, IntPtr args)
		{
			// fmt is the printf template rather than the formatted message, so "PTS" is matched in
			// the template text only.
			string sprava = Marshal.PtrToStringAnsi(fmt);
			if (sprava != null && sprava.Contains("PTS"))
				Interlocked.Increment(ref logger.pts);
			// In libvlc's log levels, 3 is a warning and 4 is an error.
			if (level == 3)
				Interlocked.Increment(ref logger.warnings);
			else if (level == 4)
				Interlocked.Increment(ref logger.errors);
		}

		private void Platno_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Playback stops and the timer halts before the handles are released below, so no tick
			// polls a released player.
			vlc_stop();
			casovac.Stop();
			logger.casovac_end();
			// A failed upload is ignored so that the close continues.
			try
			{
				WebClient web = new WebClient();
				if (logger.has_watch_time())
					web.UploadValues(sites.STAT_WATCHTIME, new NameValueCollection { { "ip", logger.ip }, { "watchtime", string.Join("\n", logger.dlzka_pozerania.ToArray()) } });
				if (!logger.is_empty())
					web.UploadValues(sites.STAT_ONLINE, new NameValueCollection { { "ip", logger.ip }, { "pts", logger.pts.ToString() }, { "warnings", logger.warnings.ToString() }, { "errors", logger.errors.ToString() } });
			}
			catch { }
			logger.clean();
			tester.stopTester();

			// Ends libvlc's threads, which entered the program through its log and would keep it alive.
			libvlc_media_player_release(vlc_player);
			libvlc_release(vlc);
		}
	}
}
