/*
 * Sends SMS and email notifications described by an EmailSmsViewModel, through two SMS web-service
 * clients and an SmtpClient. Each public SMS method picks a route from PanelVerifacationId: a
 * missing or non-positive id sends SmsBody as plain text, and a positive id calls the service's
 * verification or base-number method. getVCode picks one integer from a comma-separated string,
 * using the EmailSmsVerification constants as positions. All members are static and share no
 * state.
 */
using System;
using System.Net;
using System.Net.Mail;
using SmsWin.ServiceReference1;
using SmsWin.ServiceReference2;
using System.Text;

namespace SmsWin
{
    public class EmailSms
    {
        /// <summary>
        /// Zero-based positions into the comma-separated string read by getVCode.
        /// </summary>
        public static class EmailSmsVerification
        {
            public static int VERIFICATION = 0;
            public static int CREATE_FACTOR = 1;
            public static int CREATE_FACTOR_WITH_MMS = 2;
            public static int FACTOR_READY = 3;
            public static int CLOSE_CASH = 4;
        }
        /// <summary>
        /// Returns the entry at position type, or 0 if codes is null or has too few entries. For
        /// example, "5,0,12" with type 2 gives 12, and with type 3 gives 0. A non-numeric entry
        /// makes Convert.ToInt32 throw.
        /// </summary>
        public static int getVCode(string codes, int type)
        {
           
            int result=0;
            if (codes != null)
            {
                string[] smsVerification = codes.Split(',');
                if (smsVerification.Length > type)
                {
                    result = Convert.ToInt32(smsVerification[type]);
                }
            }
            return result;
        }

        private static bool _SendSms(EmailSmsViewModel model)
        {
            if (!Utils.CheckMobile(model.Mobile))
                return false;

            ServiceSoapClient service = new ServiceSoapClient();
            // Random.Next excludes its upper bound, so the id is an eight-digit number from
            // 11111111 to 99999998.
            string txtId = new Random().Next(11111111, 99999999).ToString();
            // Success is judged only by the returned value having a Length greater than 2.
            if (service.SendSms(model.PanelUsername, model.PanelPassword, model.SmsBody, Utils.normalizeMobileNumber(model.Mobile), txtId, 0, 0, null, "smsdomain", model.PanelNumber, 0, 0,null,null).Length > 2)
                return true;
            return false;
        }
        public static bool SendSms(EmailSmsViewModel model)
        {
            // A null, zero or negative id falls back to the plain-text send.
            if (model.PanelVerifacationId == null || model.PanelVerifacationId <= 0)
                return _SendSms(model);
            if (!Utils.CheckMobile(model.Mobile))
                return false;
            ServiceSoapClient service = new ServiceSoapClient();
            // On this route SmsBody must hold an integer, which is passed as the code. Otherwise
            // Convert.ToInt32 throws before the service is called.
            if (service.SENDVERIFICATIONCODE("smsdomain", model.PanelUsername, model.PanelPassword, Utils.normalizeMobileNumber(model.Mobile), model.PanelVerifacationId.Value, Convert.ToInt32(model.SmsBody)).Length > 2)
                return true;
            return false;
        }


        public static bool SendEmail(EmailSmsViewModel model)
        {
            if (!Utils.CheckMobile(model.Mobile))
               return false;

            try
            {
                using SmtpClient client = new SmtpClient();
                NetworkCredential SMTPUserInfo = new NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");
                using MailMessage message = new MailMessage();
                MailAddress fromAddress = new MailAddress("info@sender.example");
                // MailAddress throws on a null or malformed model.Email. The outer catch turns
                // that into a false result.
                MailAddress toAddress = new MailAddress(model.Email);
                client.Host = "mailhost.example";
                client.Port = 110;
                client.EnableSsl = true;
                client.UseDefaultCredentials = false;
                client.Credentials = SMTPUserInfo;
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                client.Timeout = 30000;
                message.SubjectEncoding = Encoding.UTF8;
                message.BodyEncoding = Encoding.UTF8;
                message.From = fromAddress;
                message.To.Add(toAddress);
                message.IsBodyHtml = true;
                message.Subject = model.Subject;
                message.Body = model.EmailBody;
                // Send failures are swallowed here, and setup failures in the outer catch. Both
                // reach the shared return false.
                try
                {
                    client.Send(message);
                    return true;

                }
                catch (Exception) { }
            }
            catch (Exception)
            {}
                return false;
        }

        private static string _SendFarapayamakSms(EmailSmsViewModel model)
        {
            if (!Utils.CheckMobile(model.Mobile))
            {
                // "--1" is returned for an invalid mobile instead of a service result.
                return "--1";
            }

            Send serv = new Send();
            // Only one recipient is sent, so the first element of the returned array is its
            // result.
            return serv.SendSimpleSMS(model.PanelUsername, model.PanelPassword, new string[] { Utils.normalizeMobileNumber(model.Mobile) }, model.PanelNumber, model.SmsBody, false)[0];
        }

        public static string SendFarapayamakSms(EmailSmsViewModel model)
        {
            if (model.PanelVerifacationId == null || model.PanelVerifacationId <= 0)
                return _SendFarapayamakSms(model);
            if (!Utils.CheckMobile(model.Mobile))
            {
                return "--1";
            }

            
            Send serv = new Send();

            // Unlike SendSms, SmsBody is passed through as text with no integer conversion. The
            // service's string is returned unchanged.
            return ( serv.SendByBaseNumber2(model.PanelUsername,model.PanelPassword,model.SmsBody,Utils.normalizeMobileNumber(model.Mobile), model.PanelVerifacationId.Value));
         

        }

    }

    /// <summary>
    /// Input to every method in EmailSms. A null or non-positive PanelVerifacationId selects
    /// plain-text SMS.
    /// </summary>
    public class EmailSmsViewModel
    {
        public string PanelUsername { get; set; }
        public string PanelPassword { get; set; }
        public string PanelNumber { get; set; }
        public int? PanelVerifacationId { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string EmailBody { get; set; }
        public string SmsBody { get; set; }
    }
}
