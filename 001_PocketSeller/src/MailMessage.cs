/*
 * E-mail that MailSmtp sends: sender, recipient, subject, body and the files to attach
 * (MailAttachment items added to Attachments).
 */
using System.Collections;

namespace Pocket_Seller
{
	public class MailMessage
	{
		public string From = "";
		public string To = "";
		public string Subject = "";
		public string Body = "";

		ArrayList attachments = new ArrayList();

		public IList Attachments
		{
			get {return attachments;}
		}
	}
}
