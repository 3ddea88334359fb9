using System.Linq;
using netDumbster.smtp;
using Xunit;

namespace SmsWin.Tests
{
    public class EmailSmsTests
    {
        static EmailSmsViewModel Mail(string subject, string body, string mobile = "09121234567", string email = "customer@example.com") =>
            new EmailSmsViewModel { Mobile = mobile, Email = email, Subject = subject, EmailBody = body };

        [Fact]
        public void SendEmailDeliversSubjectAndBodyThroughSmtp()
        {
            // S7: netDumbster on port 110; mailhost.example points at 127.0.0.1 in /etc/hosts.
            using (var smtp = SimpleSmtpServer.Start(110))
            {
                Assert.True(EmailSms.SendEmail(Mail("Invoice 7", "<b>Ready</b>")));
                Assert.True(EmailSms.SendEmail(Mail("Invoice 8", "<i>Paid</i>")));
                Assert.False(EmailSms.SendEmail(Mail("x", "y", mobile: "12345")));
                Assert.False(EmailSms.SendEmail(Mail("x", "y", email: "")));

                var mails = smtp.ReceivedEmail.OrderBy(m => m.Headers["Subject"]).ToArray();
                Assert.Equal(new[] { "Invoice 7", "Invoice 8" }, mails.Select(m => m.Headers["Subject"]));
                Assert.Equal(new[] { "<b>Ready</b>", "<i>Paid</i>" }, mails.Select(m => m.MessageParts[0].BodyData.Trim()));
                Assert.Equal("customer@example.com", mails[1].ToAddresses[0].Address);
            }
        }

        [Fact]
        public void GetVCodeReadsTheTypesEntry()
        {
            Assert.Equal(12, EmailSms.getVCode("5,12,0", EmailSms.EmailSmsVerification.CREATE_FACTOR));
            Assert.Equal(0, EmailSms.getVCode(null, EmailSms.EmailSmsVerification.VERIFICATION));
            Assert.Equal(0, EmailSms.getVCode("5,12,0", EmailSms.EmailSmsVerification.FACTOR_READY));
        }
    }
}
