/*
 * Holds an attachment's file name and text encoding, with Encoding.Default when none is given.
 * Each constructor at once checks that the file can be opened for reading. If it cannot, an error
 * message is shown and the exception is rethrown, so no instance is created.
 */
using System.Text;

namespace Pocket_Seller
{
	public class MailAttachment
	{
		Encoding encoding;
		string filename;
		
		public MailAttachment(string filename)
		{
			this.filename = filename;
			encoding = Encoding.Default;
			CheckFile(filename);
		}

		public MailAttachment(string filename, Encoding encoding)
		{
			this.filename = filename;
			this.encoding = encoding;	
			CheckFile(filename);
		}

		public string Filename
		{
			get {return filename;}
		}

		public Encoding Encoding
		{
			get {return encoding;}
		}

		private void CheckFile(string filename)
		{
			try{
				System.IO.File.Open(filename,System.IO.FileMode.Open,System.IO.FileAccess.Read,System.IO.FileShare.Read).Close();
			} catch {
				CMessages.MessageError("Niepoprawny załącznik");
				throw;
			}
		}
	}
}
