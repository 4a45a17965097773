#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;


using Timer = System.Windows.Forms.Timer;

#endregion

namespace TalriRex
{
	/// <summary>
	/// State object for reading client data asynchronously
	/// </summary>
	internal class StateObject
	{
		// Client  socket.
		public Socket workSocket = null;
		// Size of receive buffer.
		public const int BufferSize = 65535;
		// Receive buffer.
		public byte[] buffer = new byte[BufferSize];
		// Received data string.
		public StringBuilder sb = new StringBuilder();
	}

	/// <summary>
	/// Вспомогательный класс для работы с сетью
	/// </summary>
	internal class NetworkTester
	{
		private System.DateTime lastDataTime = DateTime.MinValue;
		private Platno parent = null;
		private object thisLock = new object();
		Thread testThread = null;

        private static String Target_IP = "224.2.127.254";
        private static int Target_Port = 9875;        

		/// <summary>
		/// Конструктор
		/// </summary>
		public NetworkTester(Platno parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Метод прерывает работу тестера попадания пакетов multicast
		/// </summary>
		public void stopTester()
		{
			// Abort raises ThreadAbortException in the receive loop; the catch there cannot
			// swallow it, so the thread ends.
			if(testThread!=null)
				testThread.Abort();
			testThread = null;
		}

		/// <summary>
		/// Метод определяет есть ли multicast
		/// </summary>
		/// <returns>Multicast доступен?</returns>
		public bool haveMulticast()
		{
			bool result = false;
			lock(thisLock)
			{
			// True only if a datagram arrived in the last 10 seconds; before the first one,
			// lastDataTime is MinValue, so this stays false.
			if((DateTime.Now - lastDataTime).TotalSeconds < 10)result = true;
			}
			return result;
		}
		
		/// <summary>
		/// Метод запускает тест на работу multicast
		/// </summary>
		public void multicastTest()
		{
			testThread = new Thread(new ThreadStart(multicastTestThread));
			try{	
			testThread.Start();
			}
			catch{}
		}
		
		/// <summary>
		/// Метод запускает тест на работу multicast в потоке
		/// </summary>
		public void multicastTestThread()
		{
			// Any socket error rebuilds the socket after a one-second pause, so the test keeps
			// trying for the life of the thread.
			while(true)
			{
			try
			{
				Socket sParent = new Socket(AddressFamily.InterNetwork,SocketType.Dgram,ProtocolType.Udp);
				IPEndPoint ipLocal = new IPEndPoint (IPAddress.Any , Target_Port);
				
				sParent.SetSocketOption(SocketOptionLevel.Udp,SocketOptionName.Debug,1);
				// ReuseAddress has to be set before Bind to take effect, so other listeners can
				// share the port.
				sParent.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.ReuseAddress,1);
				sParent.Bind(ipLocal);
				
				sParent.SetSocketOption(SocketOptionLevel.IP,SocketOptionName.MulticastTimeToLive,12);

				sParent.SetSocketOption(SocketOptionLevel.IP,SocketOptionName.AddMembership,new MulticastOption(IPAddress.Parse(Target_IP)));

				IPEndPoint nTarget = new IPEndPoint (IPAddress.Any , Target_Port);
				EndPoint nTargetRemote = (EndPoint)(nTarget);
	            
				StateObject so = new StateObject();
				so.workSocket = sParent;
	            
				while(true)
				{
				// Blocks until a datagram arrives; only an exception or Abort leaves this loop.
				int iRx = sParent.ReceiveFrom(so.buffer, 0, StateObject.BufferSize, SocketFlags.None, ref nTargetRemote);
				if(iRx > 0)
				{
					// Shares a lock with haveMulticast, which reads this DateTime from another
					// thread.
					lock(thisLock)
					{
					lastDataTime = DateTime.Now;
					}
				}
				}
			}
			catch(Exception)
			{
			}
			Thread.Sleep(1000);
			}
		}	
	}

	/// <summary>
	/// Класс для хранения информации о boxe
	/// </summary>
	internal class Logger_info
	{
		/// <summary>
		/// A Forms timer ticks on the UI thread, once a second, so aktual_length counts seconds of
		/// viewing.
		/// </summary>
		private Timer casovac = new Timer();
		
		public string ip = string.Empty;
		public int pts = 0;
		public int warnings = 0;
		public int errors = 0;
		public List<string> dlzka_pozerania = new List<string>();
		
		private string aktual_kanal = string.Empty;
		private int aktual_length = 0;
		
		private string start_time = string.Empty;
		
		public Logger_info(string ip)
		{
			casovac.Interval = 1000;
			casovac.Tick += new EventHandler(casovac_Tick);
			this.ip = ip;
		}
		
		public void casovac_start(string kanal_id)
		{
			start_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			aktual_kanal = kanal_id;
			aktual_length = 0;
			casovac.Start();
		}
		
		public void casovac_end()
		{
			casovac.Stop();
			
			// Only views over 60 seconds are kept; 95 ticks append "id|start|95|0|0".
			if(aktual_length > 60)
			{
				dlzka_pozerania.Add(aktual_kanal+"|"+start_time+"|"+aktual_length.ToString()+"|0|0");
			}
		}
		
		void casovac_Tick(object sender, EventArgs e)
		{
			aktual_length++;
		}
		
		public bool has_watch_time()
		{
			if(dlzka_pozerania.Count == 0) return false; else return true;
		}
		
		public bool is_empty()
		{
			if(pts != 0) return false;
			else if(warnings != 0) return false;
			else if(errors != 0) return false;
			
			return true;
		}
		
		/// <summary>
		/// Resets the counters only; recorded viewing times stay.
		/// </summary>
		public void clean()
		{
			pts = 0;
			warnings = 0;
			errors = 0;
		}
	}
}
