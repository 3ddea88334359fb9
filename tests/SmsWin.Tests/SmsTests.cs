using System.Linq;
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
                Assert.Contains("نوع مودم", Agent.ClickForMessage(form, "save_token"));
                Agent.OnUi(() => { Agent.Get<ComboBox>(form, "modem_type").SelectedIndex = 1; Agent.Get<TextBox>(form, "com_port").Text = ""; });
                Assert.Contains("Com Port", Agent.ClickForMessage(form, "save_token"));
                Assert.Equal("", Agent.Settings["token"]);

                Agent.OnUi(() => Agent.Get<ComboBox>(form, "modem_type").SelectedIndex = 2);
                Agent.Click(form, "save_token");
                Assert.True(Agent.WaitFor(() => Agent.Text(form, "company_name") == "Aban Co - Central"));
                Agent.Settings.Reload();
                Assert.Equal(new object[] { "sms-token", 2, "smsuser", "smspass", "3000123" },
                    new[] { "token", "modem", "sms_web_user", "sms_web_password", "sms_web_number" }.Select(n => Agent.Settings[n]));
            }
            finally { Agent.Dispose(form); }
        }
    }
}
