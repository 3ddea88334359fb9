/*
 * Checks that numbers appended to the queue file are each posted exactly once, in file order, as
 * receivecall records once a call token has been saved through the form. The environment variable
 * is set before Agent.Start so the new form finds the queue.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SmsWin.Tests
{
    [Collection("agent")]
    public class CallTests
    {
        [Fact]
        public void QueuedCallsArePostedOnceEachWithTheCallToken()
        {
            // S6 reads the numbers from the queue file named by TECHNOCALLER_QUEUE.
            var queue = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("TECHNOCALLER_QUEUE", queue);
            var form = Agent.Start();
            try
            {
                Agent.OnUi(() => Agent.Get<TextBox>(form, "call_token").Text = "call-token");
                Agent.Click(form, "save_call_token_button");
                // Counting existing records first keeps calls left by earlier tests in the agent
                // collection out of the check.
                int before = StandIns.Records("receivecall").Count;
                File.AppendAllText(queue, "09121110005\n02188776655\n");
                Assert.True(Agent.WaitFor(() => StandIns.Records("receivecall").Count == before + 2), Agent.Text(form, "error_panel_label"));
                // The pause after both numbers arrive gives any repeat posting time to appear, so
                // the equality below also rules out duplicates.
                Thread.Sleep(3000);
                Assert.Equal(new[] { "09121110005", "02188776655" },
                    StandIns.Records("receivecall").Skip(before).Select(c => (string)c["ReciveNumber"]));
            }
            finally
            {
                Agent.Dispose(form);
                File.Delete(queue);
            }
        }
    }
}
