/*
 * Detects whether multicast traffic is arriving by listening for UDP datagrams from a fixed group
 * and port on a background thread, and reports true when the last datagram came less than 10
 * seconds ago. multicastTest starts the thread, and multicastTestThread opens, configures and
 * afterwards closes the socket. When the receive loop ends, it sets the static restart flag. The
 * loop ends on any exception, including a receive timeout after 5 seconds without data, so the
 * next call to haveMulticast after that starts a new listener. The listener thread writes
 * lastDataTime and haveMulticast reads it, both under thisLock.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace TalriRex
{
    class NetworkTester
    {
        /// <summary>
        /// Static, so it is shared by all instances; set to true when a listener thread finishes
        /// and back to false when a new one starts.
        /// </summary>
        static private bool restart = false;
        static string Target_IP = "224.2.127.254";
        /// <summary>
        /// Starts at DateTime.MinValue, so haveMulticast returns false until the first datagram
        /// arrives.
        /// </summary>
        private DateTime lastDataTime = DateTime.MinValue;
        static int Target_Port = 9875;

        Platno parent = null;
        private object thisLock = new object();

        Thread testThread = null;

        public NetworkTester(Platno parent)
        {
            this.parent = parent;
        }

        private void restartTester()
        {
            stopTester();
            multicastTest();
        }

        public void stopTester()
        {
            if (testThread != null)
                testThread.Abort();

            testThread = null;
        }

        public bool haveMulticast()
        {
            bool stav = false;

            if (restart)
                restartTester();

            GC.Collect();
            GC.WaitForPendingFinalizers();

            lock (thisLock)
            {
                Monitor.Wait(thisLock, 0);
                // Example: data 3 s ago gives 3 < 10 and true; nothing for 12 s gives false, and
                // by then the 5 s receive timeout has already ended the listener.
                if ((DateTime.Now - lastDataTime).TotalSeconds < 10)
                    stav = true;
                Monitor.Pulse(thisLock);
            }

            return stav;
        }

        public void multicastTest()
        {
            testThread = new Thread(multicastTestThread);
            try
            {
                testThread.Start();
            }
            catch { }
        }

        public void multicastTestThread()
        {
            restart = false;
            Socket UDPSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            IPEndPoint LocalHostIPEnd = new IPEndPoint(IPAddress.Any, Target_Port);
            IPEndPoint LocalIPEndPoint = new IPEndPoint(IPAddress.Any, Target_Port);
            StateObject state = new StateObject();

            multicastTestThreadStart(UDPSocket, LocalHostIPEnd, LocalIPEndPoint, state);

            // An unconnected UDP socket refuses Shutdown on some systems; it is closed all the same.
            try { UDPSocket.Shutdown(SocketShutdown.Both); } catch { }
            UDPSocket.Close();
            state.Dispose();
            restart = true;

            Thread.Sleep(1000);
        }

        public void multicastTestThreadStart(Socket UDPSocket, IPEndPoint LocalHostIPEnd, IPEndPoint LocalIPEndPoint, StateObject state)
        {
            try 
            {
                // UDP_NOCHECKSUM on Windows; Mono refuses it elsewhere, which must not end the test.
                try { UDPSocket.SetSocketOption(SocketOptionLevel.Udp, SocketOptionName.Debug, 1); } catch { }
                UDPSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                // ReuseAddress is set before Bind so that other sockets can bind the same port.
                UDPSocket.Bind(LocalHostIPEnd);
                UDPSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 12);
                UDPSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse(Target_IP)));
                // After 5 seconds with no datagram, ReceiveFrom throws; the empty catch below ends
                // the loop, and multicastTestThread then closes the socket and sets restart.
                UDPSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 5000);
                EndPoint Remote = LocalIPEndPoint;
                state.workSocket = UDPSocket;
         
                while(true)
                {
                   int length = UDPSocket.ReceiveFrom(state.buffer, 0, StateObject.BufferSize, SocketFlags.None, ref Remote);
                   if (length > 0)
                   {
                       lock (thisLock)
                       {
                           Monitor.Wait(thisLock, 0);
                            lastDataTime = DateTime.Now;
                           Monitor.Pulse(thisLock);
                       }
                   }
                }
            } 
            catch (Exception)
            {
            }  
        }
    }
}
