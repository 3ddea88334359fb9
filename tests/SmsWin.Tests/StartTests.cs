/*
 * Checks what the main form shows at start and how it closes. The version label must match the
 * Main assembly's version, and the server address must be the URL passed to Agent.Start, with all
 * three token panels visible. Closing must hide the form rather than end it, and a double-click on
 * the tray icon must show it again.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SmsWin.Tests
{
    [Collection("agent")]
    public class StartTests
    {
        [Fact]
        public void StartShowsVersionServerAndTokenPanels()
        {
            var form = Agent.Start("http://127.0.0.1:5999");
            try
            {
                Assert.Equal(typeof(Main).Assembly.GetName().Version.ToString(), Agent.Text(form, "version"));
                Assert.Equal("http://127.0.0.1:5999", Agent.Text(form, "server_address"));
                Assert.True(Agent.Visible(form, "token_panel"));
                Assert.True(Agent.Visible(form, "call_token_panel"));
                Assert.True(Agent.Visible(form, "print_token_panel"));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void CloseHidesToTrayAndDoubleClickShows()
        {
            var form = Agent.Start();
            try
            {
                // The form stays alive after Close, which is why the later double-click can show
                // it again.
                Agent.OnUi(() => form.Close());
                Assert.False(Agent.OnUi(() => form.Visible));
                // notifyIcon1 is private, so it is read through reflection. Its double-click
                // handler is then invoked directly with a left-button, two-click event.
                var icon = (NotifyIcon)typeof(Main).GetField("notifyIcon1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Agent.OnUi(() => Agent.Call(icon, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                Assert.True(Agent.OnUi(() => form.Visible));
            }
            finally { Agent.Dispose(form); }
        }
    }
}
