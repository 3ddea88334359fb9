using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SmsWin.Tests
{
    [CollectionDefinition("agent")]
    public class AgentCollection : ICollectionFixture<StandIns>
    {
    }

    /// <summary>
    /// Starts S1 with S2 (stubs/agent_server.py; S2 on 5001, where App.config points) and S3
    /// (stubs/pos_terminal.py) for the agent's tests, and talks to S1's control interface.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public static readonly int Port = FreePort(), PosPort = FreePort(), PnaPort = FreePort();
        public static string Url => "http://127.0.0.1:" + Port;
        static readonly HttpClient http = new HttpClient { DefaultRequestHeaders = { ConnectionClose = true } };
        Process s1, s3;

        public StandIns()
        {
            StartServer();
            s3 = Start($"stubs/pos_terminal.py --port {PosPort} --pna-port {PnaPort}", PosPort);
        }

        public void StartServer() => s1 = Start($"stubs/agent_server.py --port {Port} --gateway-port " +
            (Environment.GetEnvironmentVariable("SMSWIN_GATEWAY_PORT") ?? "5001"), Port);

        public void StopServer()
        {
            s1.Kill();
            s1.WaitForExit();
        }

        static Process Start(string args, int port) => Start(new ProcessStartInfo("python3", args), port);

        /// <summary>Starts a stand-in in the project's root and waits until it takes connections on the port.</summary>
        public static Process Start(ProcessStartInfo info, int port)
        {
            info.WorkingDirectory = Agent.Root;
            info.UseShellExecute = false;
            var p = Process.Start(info);
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return p; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>POSTs a JSON body to S1's control interface, e.g. "sms", "push", "drop", "inbox".</summary>
        public static JToken Control(string name, object body = null) =>
            JToken.Parse(http.PostAsync(Url + "/control/" + name,
                new StringContent(JsonConvert.SerializeObject(body ?? new { }), Encoding.UTF8, "application/json")).Result
                .Content.ReadAsStringAsync().Result);

        /// <summary>One list of what S1 and S2 recorded: sent, receive, receivecall, pcconnect, printerlist,
        /// posresult, outbox, inbox.</summary>
        public static JArray Records(string name) =>
            (JArray)JObject.Parse(http.GetStringAsync(Url + "/control/records").Result)[name];

        public void Dispose()
        {
            foreach (var p in new[] { s1, s3 })
                if (!p.HasExited)
                    p.Kill();
        }
    }
}
