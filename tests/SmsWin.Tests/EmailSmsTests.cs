/*
 * Tests EmailSms in two parts. SendEmail runs against an SMTP process started for the test, which
 * writes each accepted mail as one JSON line. getVCode is checked by reading entries from a
 * comma-separated list. The mail test trusts only the certificate that process writes, matched by
 * thumbprint. In finally it clears the global validation callback and stops the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SmsWin.Tests
{
    public class EmailSmsTests
    {
        static EmailSmsViewModel Mail(string subject, string body, string mobile = "09121234567", string email = "customer@example.com") =>
            new EmailSmsViewModel { Mobile = mobile, Email = email, Subject = subject, EmailBody = body };

        [Fact]
        public void SendEmailDeliversSubjectAndBodyThroughSmtpOverTls()
        {
            // S7 (stubs/smtp) on port 110, which takes mail only after STARTTLS and AUTH;
            // mailhost.example points at 127.0.0.1 in /etc/hosts.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "s7-" + Guid.NewGuid().ToString("N"))).FullName;
            var s7 = StandIns.Start(new ProcessStartInfo("dotnet", $"stubs/smtp/bin/Debug/net10.0/SmtpStandIn.dll --port 110 --out {dir}/mail.jsonl --cert {dir}/mailhost.cer")
            { EnvironmentVariables = { ["OPENSSL_CONF"] = "stubs/smtp/openssl.cnf" } }, 110);
            try
            {
                // Matching this one thumbprint lets TLS succeed with the process's own certificate
                // while refusing any other. The callback is global, hence the reset in finally.
                var trusted = new X509Certificate2(Path.Combine(dir, "mailhost.cer")).GetCertHashString();
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == trusted;

                Assert.True(EmailSms.SendEmail(Mail("Invoice 7", "<b>Ready</b>")));
                Assert.True(EmailSms.SendEmail(Mail("Invoice 8", "<i>Paid</i>")));
                // A five-digit mobile or an empty email makes SendEmail return false, and the file
                // check below confirms that nothing was sent for them.
                Assert.False(EmailSms.SendEmail(Mail("x", "y", mobile: "12345")));
                Assert.False(EmailSms.SendEmail(Mail("x", "y", email: "")));

                // Sorting by subject makes the checks independent of delivery order, so index 1 is
                // always Invoice 8.
                var mails = File.ReadAllLines(Path.Combine(dir, "mail.jsonl")).Select(JObject.Parse).OrderBy(m => (string)m["subject"]).ToArray();
                Assert.Equal(new[] { "Invoice 7", "Invoice 8" }, mails.Select(m => (string)m["subject"]));
                Assert.Equal(new[] { "<b>Ready</b>", "<i>Paid</i>" }, mails.Select(m => ((string)m["body"]).Trim()));
                Assert.Equal("customer@example.com", (string)mails[1]["to"]);
                // Every stored mail must have used a secure session and logged in as
                // SMTP_USERNAME.
                Assert.All(mails, m => Assert.Equal((true, "SMTP_USERNAME"), ((bool)m["secure"], (string)m["user"])));
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                s7.Kill();
                s7.WaitForExit();
            }
        }

        [Fact]
        public void GetVCodeReadsTheTypesEntry()
        {
            // For the list 5,12,0, CREATE_FACTOR reads 12 and FACTOR_READY reads 0, and a null
            // list gives 0.
            Assert.Equal(12, EmailSms.getVCode("5,12,0", EmailSms.EmailSmsVerification.CREATE_FACTOR));
            Assert.Equal(0, EmailSms.getVCode(null, EmailSms.EmailSmsVerification.VERIFICATION));
            Assert.Equal(0, EmailSms.getVCode("5,12,0", EmailSms.EmailSmsVerification.FACTOR_READY));
        }
    }
}
