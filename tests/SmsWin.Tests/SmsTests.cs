/*
 * Covers the SMS side of the agent. It checks saving the token with modem validation, and sending
 * queued messages through the modem's web gateway with each sent id reported back. It also checks
 * that incoming messages are posted and then deleted, and that an unknown token stops polling. A
 * sent report that fails to post is kept in settings and resent on the next start. The admin
 * password and Ctrl+F12 log panel are also tested here. State lives in Agent.Settings and the
 * StandIns record lists, and tests compare against counts taken before start because those records
 * accumulate.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using Xunit;

namespace SmsWin.Tests
{
    [Collection("agent")]
    public class SmsTests
    {
        [Fact]
        public void SmsSetupChecksModemThenSavesTheServersConfig()
        {
            var form = Agent.Start();
            try
            {
                Agent.OnUi(() => Agent.Get<TextBox>(form, "token").Text = "sms-token");
                // With no modem chosen, the save is refused with a message naming the modem type.
                // Modem 1 with an empty Com Port is refused next. The token setting stays "", so a
                // refused save stores nothing.
                Assert.Contains("نوع مودم", Agent.ClickForMessage(form, "save_token"));
                Agent.OnUi(() => { Agent.Get<ComboBox>(form, "modem_type").SelectedIndex = 1; Agent.Get<TextBox>(form, "com_port").Text = ""; });
                Assert.Contains("Com Port", Agent.ClickForMessage(form, "save_token"));
                Assert.Equal("", Agent.Settings["token"]);

                // Modem 2 needs no Com Port. The save reaches the server, and the company name
                // appears once it answers. Reload rereads the stored settings, so the check sees
                // the token and modem plus the web user, password and number the server supplied.
                Agent.OnUi(() => Agent.Get<ComboBox>(form, "modem_type").SelectedIndex = 2);
                Agent.Click(form, "save_token");
                Assert.True(Agent.WaitFor(() => Agent.Text(form, "company_name") == "Aban Co - Central"));
                Agent.Settings.Reload();
                Assert.Equal(new object[] { "sms-token", 2, "smsuser", "smspass", "3000123" },
                    new[] { "token", "modem", "sms_web_user", "sms_web_password", "sms_web_number" }.Select(n => Agent.Settings[n]));
            }
            finally { Agent.Dispose(form); }
        }

        /// <summary>
        /// Seeds the token, the modem and the web gateway credentials, so the form can poll without
        /// going through the save step.
        /// </summary>
        static Main StartSms(int modem, string token = "sms-token", string serverUrl = null) =>
            Agent.Start(serverUrl, ("token", token), ("modem", modem), ("sms_web_user", "smsuser"),
                ("sms_web_password", "smspass"), ("sms_web_number", "3000123"));

        /// <summary>
        /// SMSID is the id the control reply assigns to a queued message, which is the value later
        /// reported back under sent.
        /// </summary>
        static string Sent(JToken sms) => (string)sms["SMSID"];

        /// <summary>
        /// Modems 2 and 3 call different gateway operations, for plain and for template messages
        /// alike.
        /// </summary>
        [Theory]
        [InlineData(2, "SendSms", "SENDVERIFICATIONCODE")]
        [InlineData(3, "SendSimpleSMS", "SendByBaseNumber2")]
        public void OutgoingSmsGoThroughTheModemsGatewayAndAreReported(int modem, string plainOp, string templateOp)
        {
            // Three messages are queued: a plain one to +98…, a template with VerificationId 7,
            // and one with an invalid number. "+989121110001" must reach the gateway as
            // "09121110001". The invalid one must never be sent or reported.
            var plain = StandIns.Control("sms", new { SMS_MobileNumber = "+989121110001", SMS_Text = "Hello", SMS_Params = "Hello", SMS_VerificationId = 0 });
            var template = StandIns.Control("sms", new { SMS_MobileNumber = "09121110002", SMS_Text = "4321", SMS_Params = "4321", SMS_VerificationId = 7 });
            var invalid = StandIns.Control("sms", new { SMS_MobileNumber = "12345", SMS_Text = "Lost", SMS_Params = "Lost", SMS_VerificationId = 0 });
            // The outbox is counted before start, so Skip(outbox) leaves only this test's
            // messages.
            int outbox = StandIns.Records("outbox").Count;
            var form = StartSms(modem);
            try
            {
                // Waits until the template's id is reported. The extra second lets any stray
                // message reach the outbox, so the two-item comparison would catch it.
                Assert.True(Agent.WaitFor(() => StandIns.Records("sent").Select(s => (string)s).Contains(Sent(template)), 40000));
                Thread.Sleep(1000);
                var sent = StandIns.Records("outbox").Skip(outbox).ToList();
                Assert.Equal(new[] { plainOp, templateOp }, sent.Select(m => (string)m["op"]));
                Assert.Equal(new[] { "09121110001", "09121110002" }, sent.Select(m => (string)m["to"]));
                Assert.Equal(new[] { "Hello", "4321" }, sent.Select(m => (string)m["text"]));
                // The verification id reaches the gateway as the template value "7".
                Assert.Equal("7", (string)sent[1]["template"]);
                var reported = StandIns.Records("sent").Select(s => (string)s).ToList();
                Assert.Contains(Sent(plain), reported);
                Assert.DoesNotContain(Sent(invalid), reported);
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void IncomingSmsArePostedThenDeletedFromTheGateway()
        {
            // "989121110003" has no leading + or 0, and it must still be posted as "09121110003".
            StandIns.Control("inbox", new { mobile = "989121110003", text = "First" });
            StandIns.Control("inbox", new { mobile = "09121110004", text = "Second" });
            var form = StartSms(2);
            try
            {
                // An empty gateway inbox shows that each message was deleted after being read.
                Assert.True(Agent.WaitFor(() => StandIns.Records("inbox").Count == 0, 40000));
                // "Second" must be posted exactly once, so a later poll must not post it again.
                Assert.True(Agent.WaitFor(() => StandIns.Records("receive").Count(r => (string)r["SMS_Text"] == "Second") == 1));
                var first = StandIns.Records("receive").Single(r => (string)r["SMS_Text"] == "First");
                Assert.Equal("09121110003", (string)first["SMS_MobileNumber"]);
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void UnknownTokenStopsPollingWithItsMessage()
        {
            var form = StartSms(2, token: "wrong");
            try
            {
                Assert.True(Agent.WaitFor(() => Agent.Text(form, "errorSmsLabel") == "تنظیمات پیامک بصورت مستقیم میباشد.", 40000));
                // sms_timer is private, so it is read through reflection. It must be disabled once
                // the server rejects the token.
                Assert.False(Agent.OnUi(() => ((System.Windows.Forms.Timer)typeof(Main).GetField("sms_timer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void FailedSentReportIsKeptAndSentAgainOnTheNextStart()
        {
            // Port 1 is unreachable, so the stored sent id "77" can't be posted. After disposal
            // the setting still holds it.
            var form = Agent.Start("http://127.0.0.1:1", ("token", "sms-token"), ("modem", 2), ("sent", "77"));
            Assert.True(Agent.WaitFor(() => Agent.Visible(form, "errorSmsLabel")));
            Agent.Dispose(form);
            Agent.Settings.Reload();
            Assert.Equal("77", Agent.Settings["sent"]);

            // The restarted form must post "77" and then clear the sent setting.
            form = Agent.Restart();
            try
            {
                Assert.True(Agent.WaitFor(() => StandIns.Records("sent").Select(s => (string)s).Contains("77")));
                Assert.True(Agent.WaitFor(() => { Agent.Settings.Reload(); return string.IsNullOrEmpty((string)Agent.Settings["sent"]); }));
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void AdminPasswordUnlocksTheTokenPanelsAndTheLog()
        {
            var form = Agent.Start(null, ("token", "sms-token"), ("call_token", "call-token"), ("print_token", "print-token"));
            try
            {
                // An empty password, a wrong password and the right one each give their own
                // message. The panels stay hidden until the right one ("admin") is entered.
                Agent.Click(form, "admin_reset_btn");
                Assert.Equal("لطفا رمز عبور را وارد نمایید.", Agent.Text(form, "admin_error"));
                Agent.OnUi(() => Agent.Get<TextBox>(form, "admin_password").Text = "guess");
                Agent.Click(form, "admin_reset_btn");
                Assert.True(Agent.WaitFor(() => Agent.Text(form, "admin_error") == "رمز عبور صحیح نمیباشد."));
                Assert.False(Agent.Visible(form, "token_panel"));

                Agent.OnUi(() => Agent.Get<TextBox>(form, "admin_password").Text = "admin");
                Assert.Equal("تنظیمات فعال شد.", Agent.ClickForMessage(form, "admin_reset_btn"));
                foreach (var panel in new[] { "token_panel", "call_token_panel", "print_token_panel", "error_panel", "buttonDesigner" })
                    Assert.True(Agent.Visible(form, panel), panel);
            }
            finally { Agent.Dispose(form); }
        }

        [Fact]
        public void CtrlF12ShowsTheLogPanelAndXHidesIt()
        {
            // A print token makes the form attempt its SignalR link, so the log must show "start"
            // and then "connectSignalR".
            var form = Agent.Start(null, ("print_token", "print-token"));
            try
            {
                Agent.OnUi(() => Agent.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F12)));
                Assert.True(Agent.Visible(form, "error_panel"));
                Assert.True(Agent.Visible(form, "buttonDesigner"));
                Assert.Contains("start\n", Agent.Text(form, "error_panel_label"));
                Assert.True(Agent.WaitFor(() => Agent.Text(form, "error_panel_label").Contains("connectSignalR")));
                // The close button hides the log panel and the designer button together.
                Agent.Click(form, "close");
                Assert.False(Agent.Visible(form, "error_panel"));
                Assert.False(Agent.Visible(form, "buttonDesigner"));
            }
            finally { Agent.Dispose(form); }
        }
    }
}
