/*
 * Starts the application by first bringing the helper files in the application directory up to
 * date and then either opening the player form or handing off to the updater. Main calls
 * with_updater, which runs control_updater before it reads the command line. Only a first argument
 * of "unicast" or "multicast" runs the Platno form; any other argument, or none, launches
 * Updater.exe and lets Main return. A shared timer can close the application once
 * kill_after_minute starts it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TalriRex
{
	static class Program
	{
		static Timer t = new Timer();
		
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			
			with_updater(args);
		}
		
		public static void kill_after_minute()
		{
			// 600000 ms is ten minutes, which matches the message below; the tick handler exits
			// the application on the first tick.
			t.Interval = 600000;
			t.Tick += new System.EventHandler(t_Tick);
			t.Start();
			
			MessageBox.Show("This trial application will close after 10 minutes!");
		}
		
		static void t_Tick(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		
		public static void without_updater()
		{
			Application.Run(new Platno());
		}
		
		public static void with_updater(string[] args)
		{
			control_updater();
			
       		if (args.Length > 0)
       		{//if is argument then open player
       			if(args[0] == "unicast" || args[0] == "multicast")
       			{
       				Application.Run(new Platno());//start player
       			}
       			else{start_updater();}//start updater if not right argument
       		}else{start_updater();}//start updater if no argument
		}
		
		public static void control_updater()//is replacement for system updater
		{
			System.Threading.Thread.Sleep(1000);//for case that update was applied and updater must start after closing current one
			
			// Each helper file missing from the application directory is copied there from the
			// start directory, and copies already present are left as they are.
			if(File.Exists(ApplicationDirectory.getAppDirectory()+"DownloadManager.exe") == false){File.Copy(ApplicationDirectory.getStartDirectory()+"DownloadManager.exe", ApplicationDirectory.getAppDirectory()+"DownloadManager.exe");}
			if(File.Exists(ApplicationDirectory.getAppDirectory()+"libvlc.dll") == false){File.Copy(ApplicationDirectory.getStartDirectory()+"libvlc.dll", ApplicationDirectory.getAppDirectory()+"libvlc.dll");}
			if(File.Exists(ApplicationDirectory.getAppDirectory()+"Updater.exe") == false){File.Copy(ApplicationDirectory.getStartDirectory()+"Updater.exe", ApplicationDirectory.getAppDirectory()+"Updater.exe");}
			
			// A downloaded Updater2.exe replaces Updater.exe by deleting the old file and then
			// moving the new one; any file error here is swallowed.
			try{if(File.Exists(ApplicationDirectory.getAppDirectory()+"Updater2.exe") == true)
			{
				if(File.Exists(ApplicationDirectory.getAppDirectory()+"Updater.exe") == true){File.Delete(ApplicationDirectory.getAppDirectory()+"Updater.exe");}
				File.Move(ApplicationDirectory.getAppDirectory()+"Updater2.exe", ApplicationDirectory.getAppDirectory()+"Updater.exe");
			}}catch{}
		}
		
		public static void start_updater()
		{
			try
			{
				// Uses the copy in the application directory if present and falls back to the
				// start directory; launch failures are ignored.
				if(File.Exists(ApplicationDirectory.getAppDirectory()+"Updater.exe") == true){Process.Start(ApplicationDirectory.getAppDirectory()+"Updater.exe");}
       			else{Process.Start(ApplicationDirectory.getStartDirectory()+"Updater.exe");}
			}catch{}
		}
	}
}
