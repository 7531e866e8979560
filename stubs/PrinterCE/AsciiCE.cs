/*
 * Stand-in for FieldSoftware PrinterCE.NetCF's AsciiCE: raw text to a printer port. SelectPort
 * opens (empties) the port's file and every call writes straight through, as the device sends
 * straight to the port, so a job left open (CPrint.Test1 never closes the port) is complete on
 * disk. Text goes out in Windows-1250, the device's ANSI code page, as the printer would get it.
 * The file port writes \output.prn under exactly that name, the one FKasaAdd and FWizytyAdd
 * move afterwards, so it lands wherever the runtime puts that path for them too (with
 * MONO_IOMAP=all: /output.prn; without it: a file named "\output.prn" in the current directory).
 * Any other port writes printer-<port>.prn (see PrinterCE.cs for the folder).
 */
using System.IO;
using System.Text;

namespace FieldSoftware.PrinterCE_NetCF
{
	public class AsciiCE : PrinterCE_Base
	{
		public enum ASCIIPORT
		{
			PrPort_Bluetooth, PrPort_Com1, PrPort_Com2, PrPort_InfraRed, PrPort_Usb, PrPort_Tcp_Ip,
			PrPort_Serial, PrPort_Console, PrPort_Parallel, PrPort_Lpt1, PrPort_File
		}

		static readonly Encoding Ansi = Encoding.GetEncoding(1250);

		string port;

		public AsciiCE(string license)
		{
		}

		public void SelectPort(ASCIIPORT p)
		{
			port = p == ASCIIPORT.PrPort_File ? @"\output.prn" : OutputPath("printer-" + p + ".prn");
			Write(port, new byte[0], FileMode.Create);
		}

		public void Text(string s)
		{
			Write(port, Ansi.GetBytes(s), FileMode.Append);
		}

		public void Char(char c)
		{
			Text(c.ToString());
		}

		public void CrLf()
		{
			Text("\r\n");
		}

		public void ClosePort()
		{
			port = null;
		}
	}
}
