/*
 * Gives xUnit test classes a python3 process running stubs/pos_terminal.py on two free loopback
 * ports, started once per fixture and killed on Dispose. The constructor walks up from the test
 * binaries to the folder holding the script. It starts the script with its standard output
 * captured line by line into lines, then waits until the main port accepts connections. Open
 * builds a Transaction aimed at that port, and LineWith searches the captured output. The assembly
 * attribute turns off parallel test runs, since tests change static Connection settings that every
 * Transaction reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using POS_PC_v3;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace POS_PC_v3.Tests
{
    /// <summary>
    /// Starts S3 (stubs/pos_terminal.py) on two free ports for the test class and stops it after.
    /// </summary>
    public sealed class Terminal : IDisposable
    {
        public readonly int Port = FreePort(), PnaPort = FreePort();
        readonly Process s3;
        readonly List<string> lines = new List<string>();

        public Terminal()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "pos_terminal.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            s3 = Process.Start(new ProcessStartInfo("python3", $"stubs/pos_terminal.py --port {Port} --pna-port {PnaPort}")
            { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true });
            // Output events arrive on another thread, so lines is locked here and in LineWith. The
            // event passes null Data when the stream closes, which is why LineWith skips nulls.
            s3.OutputDataReceived += (s, e) => { lock (lines) lines.Add(e.Data); };
            s3.BeginOutputReadLine();
            for (int i = 0; ; i++)
            {
                // Polls up to 100 times at 100 ms, about ten seconds in all. The filter lets the
                // SocketException escape on the last attempt, so a script that never listens fails
                // the fixture.
                try { new TcpClient("127.0.0.1", Port).Close(); return; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
        }

        /// <summary>A Transaction on S3 over TCP; also puts back the shared (static) link settings.</summary>
        public Transaction Open()
        {
            var conn = new Transaction.Connection();
            conn.CommunicationType = "TCP/IP";
            conn.POS_IP = "127.0.0.1";
            conn.POS_PORTtcp = Port;
            conn.POSPC_TCPCOMMU_SocketRecTimeout = 5000;
            conn.PC_PORT_Name = "COM1";
            conn.PC_PORT_ReadTimeout = 180000;
            return new Transaction(conn);
        }

        /// <summary>S3's last log line that contains <paramref name="text"/>, waited for up to 5 s.</summary>
        public string LineWith(string text)
        {
            string line = null;
            // SpinUntil gives up after 5000 ms and leaves line null, so an assertion on the result
            // then fails.
            SpinWait.SpinUntil(() => { lock (lines) return (line = lines.FindLast(l => l != null && l.Contains(text))) != null; }, 5000);
            return line;
        }

        static int FreePort()
        {
            // Binding port 0 lets the OS pick an unused port, which is released at once so the
            // script can bind it.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // Waiting for exit ensures the process is gone before the next fixture picks its
            // ports.
            s3.Kill();
            s3.WaitForExit();
        }
    }
}
