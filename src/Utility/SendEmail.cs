/*
 * Sends an HTML email through a fixed SMTP account and returns an OtpTracker recording the
 * recipient, one-time code, purpose and outcome. The tracker is filled before sending, so even on
 * failure the caller gets the recipient and code back. In that case IsSend stays at its default
 * and the exception text is placed in Error instead of being thrown.
 */
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using SOLRITRA.Utility.Models;

namespace SOLRITRA.GrpcService.Utility
{
    public class SendEmail
    {
        private const string SenderAddress = "admin@mailer.example";
        private const string SmtpHost = "smtp.mailer.example";
        private const string SmtpPassword = "<SMTP_PASSWORD>";

        public static OtpTracker Email(SendEmailVM sendEmailVM)
        {
            var tracker = new OtpTracker();
            try
            {
                string html = sendEmailVM.Handlebars;
                bool isSent = false;

                tracker.OtpTrackerId = Guid.NewGuid();
                // UserId is copied only when the new tracker already holds a User object; this
                // method never creates one.
                if (tracker.User != null)
                {
                    tracker.User.UserId = sendEmailVM.UserId;
                }
                tracker.Code = sendEmailVM.Otp;
                tracker.FromEmail = SenderAddress;
                tracker.ToEmail = sendEmailVM.Email;
                tracker.Purpose = sendEmailVM.Purpose;
                tracker.IsSendBy = sendEmailVM.Type;
                tracker.DateCreated = DateTime.Now;
                tracker.CcList = null;
                tracker.Context = sendEmailVM.Handlebars;

                // Port 587 with EnableSsl upgrades the connection via STARTTLS. Timeout is in
                // milliseconds, so one send may block for up to 50 seconds.
                using (var smtp = new SmtpClient(SmtpHost, 587))
                {
                    smtp.UseDefaultCredentials = false;
                    smtp.EnableSsl = true;
                    smtp.Credentials = new NetworkCredential(SenderAddress, SmtpPassword);
                    smtp.Timeout = 50000;

                    var from = new MailAddress(SenderAddress, "SGR");
                    var to = new MailAddress(sendEmailVM.Email, sendEmailVM.Name);

                    using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(html)))
                    using (var mail = new MailMessage(from, to))
                    using (var view = new AlternateView(stream))
                    {
                        // The plain body is left empty and the HTML goes in as a UTF-8 alternate
                        // view, so mail clients render the template.
                        view.ContentType = new ContentType("text/html; charset=utf-8");
                        mail.Subject = "Cuenta " + sendEmailVM.Purpose.ToString();
                        mail.Body = "";
                        mail.AlternateViews.Add(view);
                        smtp.Send(mail);
                        isSent = true;
                    }
                }

                // Reached only when Send returned without throwing, so IsSend true means the SMTP
                // server accepted the message.
                tracker.IsSend = isSent;
                return tracker;
            }
            catch (Exception ex)
            {
                tracker.Error = Convert.ToString(ex);
                return tracker;
            }
        }
    }
}
