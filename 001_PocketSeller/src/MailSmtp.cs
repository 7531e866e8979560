/*
 * Sends a MailMessage through the SMTP server named in SmtpServer, on port 25 without logging in.
 * Subject and body go out in UTF-8 and every MailAttachment is attached as a file. Send returns
 * true once the server has accepted the message, false when the server cannot be reached or
 * refuses it; a malformed address or a missing attachment file throws.
 */
using System.Text;
using System.Net.Mail;

namespace Pocket_Seller
{
	public class MailSmtp
	{
		public static string SmtpServer = "";

		public static bool Send(MailMessage message)
		{
			// UTF8Encoding(false): Encoding.UTF8 would put a byte-order mark at the start of the body under Mono
			Encoding utf8 = new UTF8Encoding(false);
			using (System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(message.From, message.To))
			{
				mail.Subject = message.Subject;
				mail.SubjectEncoding = utf8;
				mail.Body = message.Body;
				mail.BodyEncoding = utf8;
				foreach (MailAttachment attach in message.Attachments)
					mail.Attachments.Add(new Attachment(attach.Filename));

				SmtpClient smtp = new SmtpClient(SmtpServer, 25);
				try
				{
					smtp.Send(mail);
				}
				catch (SmtpException)
				{
					return false;
				}
			}
			return true;
		}
	}
}
