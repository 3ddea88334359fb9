using System;
using System.Net.Sockets;

namespace POS_PC_v3
{
    /// <summary>
    /// One TCP socket for the whole process. It stays open between calls, so a held purchase can be
    /// verified or reversed and a card that was read can be debited on the same link.
    /// </summary>
    public static class synchronousClient
    {
        private static Socket client;

        public static void StartClient(string ip, int port, int receiveTimeout, int sendTimeout)
        {
            ShutDown();
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.ReceiveTimeout = receiveTimeout;
            socket.SendTimeout = sendTimeout;
            socket.Connect(ip, port);
            client = socket;
        }

        public static void SendClient(byte[] data)
        {
            client.Send(data);
        }

        public static int GetClient(byte[] buffer)
        {
            return client.Receive(buffer);
        }

        public static void ShutDown()
        {
            Socket socket = client;
            client = null;
            if (socket == null)
                return;
            try
            {
                socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            socket.Close();
        }
    }
}
