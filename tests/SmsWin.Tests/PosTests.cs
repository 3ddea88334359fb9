/*
 * Tests POS payments driven through a linked agent form. Pay pushes a POS command through
 * StandIns.Control and waits for the posresult record with the same ID, which must carry the
 * amount 15000. Pos values 1, 2 and 4 pass different ports. Pos 0 points at a TCP listener created
 * in the test that answers with the reply under test.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SmsWin.Tests
{
    [Collection("agent")]
    public class PosTests
    {
        /// <summary>Pushes a POS command of 15000 to a linked agent and returns the posresult S1 records for its id.</summary>
        static JToken Pay(int pos, int port, int id)
        {
            var form = Agent.Start();
            try
            {
                Assert.True(Agent.Link(form));
                StandIns.Control("push", new { Type = "POS", Pos = pos, PosType = 2, PosIP = "127.0.0.1", PosPort = port, Amount = "15000", ID = id });
                JToken result = null;
                // WaitFor's result is ignored, and the NotNull check below fails when no record
                // with this ID arrived in time.
                Agent.WaitFor(() => (result = StandIns.Records("posresult").FirstOrDefault(r => (int)r["ID"] == id)) != null);
                Assert.NotNull(result);
                Assert.Equal("15000", (string)result["Amount"]);
                return result;
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void Pos1PaysThroughPcPos() => Assert.True((bool)Pay(1, 0, 201)["Success"]);

        [Fact]
        public void Pos2PaysThroughThePnaTerminal() => Assert.True((bool)Pay(2, StandIns.PnaPort, 202)["Success"]);

        [Fact]
        public void Pos4PaysThroughPosPcV3() => Assert.True((bool)Pay(4, StandIns.PosPort, 204)["Success"]);

        // A command without Pos takes the PNA path; the reply comes from a listener here, in pieces split at '|'.
        [Theory]
        [InlineData(211, "@@PNA@@081234567806000001120000000000010201000200" + "16603799******1234" + "06120000", true)]
        [InlineData(212, "@@ERR@@081234567806000001120000000000010201000200" + "16603799******1234" + "06120000", false)]
        [InlineData(213, "@@PNA@@081234567806000001120000000000010201000200" + "16603799", false)]
        [InlineData(214, "@@PNA@@08123456780600|0001120000000000010201000200" + "16603799******1234|" + "06120000", true)]
        public void PnaReplyIsParsed(int id, string reply, bool success)
        {
            // Port 0 makes the OS choose a free port, which is read back from LocalEndpoint when
            // the command is pushed.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // One read takes in the request before replying; its content is not checked.
                    stream.Read(new byte[1024], 0, 1024);
                    foreach (var piece in reply.Split('|'))
                    {
                        // Pieces go out 300 ms apart, so case 214 succeeds only if the reply is
                        // read until complete. Case 212 differs from 211 only in its prefix and
                        // case 213 stops early, and both must fail.
                        stream.Write(Encoding.ASCII.GetBytes(piece), 0, piece.Length);
                        Thread.Sleep(300);
                    }
                }
            });
            // Stopping the listener in finally frees its port even when the assertion fails.
            try { Assert.Equal(success, (bool)Pay(0, ((IPEndPoint)listener.LocalEndpoint).Port, id)["Success"]); }
            finally { listener.Stop(); }
        }
    }
}
