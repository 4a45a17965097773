using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;

namespace TalriRex
{
	class StateObject
	{
		public Socket workSocket = null;
		public const int BufferSize = 65535;
		public byte[] buffer = new byte[BufferSize];
		public StringBuilder sb = new StringBuilder();

		/// <summary>
		/// Shuts down the socket, swallowing any error, closes it, then swaps in an empty buffer.
		/// </summary>
		public void Dispose()
        {
			if (workSocket != null)
            {
                try
                {
					workSocket.Shutdown(SocketShutdown.Both);
				}
				catch { }
				workSocket.Close();
            }

			buffer = new byte[0];
		}

    }
}
