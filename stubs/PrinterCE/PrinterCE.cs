/*
 * Stand-in for FieldSoftware PrinterCE.NetCF (the device's printing library). A printer is a
 * device, so "printing" here writes files: PrinterCE (graphic printing) records every text, line
 * and rectangle of a job, page by page, in the file printer-PrinterCE.prn; AsciiCE (AsciiCE.cs)
 * sends raw text to a port file. Files go to the folder named by POCKETSELLER_PRINTER_DIR, else
 * the current directory. Like the device library (one native DLL), a PrinterCE job and its
 * settings are shared by all instances until ShutDown. The enums carry every spelling the print
 * code uses, aliases with equal values. Licence keys are the library's business: accepted as is.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace FieldSoftware.PrinterCE_NetCF
{
	public class PrinterCEException : Exception
	{
		public PrinterCEException(string message) : base(message)
		{
		}
	}

	public class PrinterCE_Base
	{
		public enum ORIENTATION { PORTRAIT = 1, PRN_PORTRAIT = 1, PRORIENT_PORTRAIT = 1 }
		public enum MEASUREMENT_UNITS { CENTIMETERS = 7, PRN_CENTIMETRE = 7 }
		public enum JUSTIFY_HORIZ
		{
			JUSTIFY_LEFT = 0, PRN_LEFT = 0, HORIZ_LEFT = 0,
			JUSTIFY_RIGHT = 1, PRN_RIGHT = 1, HORIZ_RIGHT = 1,
			JUSTIFY_CENTRE = 2, PRN_CENTRE = 2, HORIZ_MIDDLE = 2
		}
		public enum JUSTIFY_VERT { JUSTIFY_BOTTOM = 1 }
		public enum DIALOGBOX_ACTION { PHONEPRINTPAGE = 3 }

		// The "printing..." dialog of the device; nothing is shown here.
		public DIALOGBOX_ACTION PrDialogBox { get; set; }

		public void PrDialogBoxText(string mainText, string titleText, string cancelButtonText)
		{
		}

		internal static string OutputPath(string name)
		{
			return Path.Combine(Environment.GetEnvironmentVariable("POCKETSELLER_PRINTER_DIR") ?? "", name);
		}

		// A file that cannot be written is a printer failure, reported as the library does.
		internal static void Write(string path, byte[] bytes, FileMode mode)
		{
			try
			{
				using (FileStream fs = new FileStream(path, mode, FileAccess.Write))
					fs.Write(bytes, 0, bytes.Length);
			}
			catch (IOException ex)
			{
				throw new PrinterCEException(ex.Message);
			}
			catch (UnauthorizedAccessException ex)
			{
				throw new PrinterCEException(ex.Message);
			}
		}
	}

	public class PrinterCE : PrinterCE_Base
	{
		// A4 in centimetres, the only unit the program uses.
		const double PaperWidth = 21.0, PaperHeight = 29.7;

		static StringBuilder doc;
		static int page;
		static double curX, curY;
		static double left, top, right, bottom, drawWidth;
		static int fontSize;
		static bool fontBold;
		static JUSTIFY_HORIZ horiz;
		static JUSTIFY_VERT vert;
		static ORIENTATION orientation;
		static MEASUREMENT_UNITS scaleMode;

		static PrinterCE()
		{
			Reset();
		}

		public PrinterCE()
		{
		}

		public PrinterCE(string license)
		{
		}

		public ORIENTATION PrOrientation { get { return orientation; } set { orientation = value; } }
		public MEASUREMENT_UNITS ScaleMode { get { return scaleMode; } set { scaleMode = value; } }
		public double PrLeftMargin { get { return left; } set { left = value; } }
		public double PrTopMargin { get { return top; } set { top = value; } }
		public double PrRightMargin { get { return right; } set { right = value; } }
		public double PrBottomMargin { get { return bottom; } set { bottom = value; } }
		public double DrawWidth { get { return drawWidth; } set { drawWidth = value; } }
		public double PrPgWidth { get { return PaperWidth - left - right; } }
		public double PrPgHeight { get { return PaperHeight - top - bottom; } }
		public int FontSize { get { return fontSize; } set { fontSize = value; } }
		public bool FontBold { get { return fontBold; } set { fontBold = value; } }
		public JUSTIFY_HORIZ JustifyHoriz { get { return horiz; } set { horiz = value; } }
		public JUSTIFY_VERT JustifyVert { get { return vert; } set { vert = value; } }

		// On the device: the printer-select dialog; here the file printer is always chosen.
		public bool SelectPrinter(bool startPrinting)
		{
			if (startPrinting)
				Job();
			return true;
		}

		public void DrawText(string text)
		{
			DrawText(text, curX, curY);
		}

		// One record per line of text; the cursor ends below the last line.
		public void DrawText(string text, double x, double y)
		{
			Job();
			foreach (string line in text.Split('\n'))
			{
				if (line.Length > 0)
					Add("TEXT {0:0.00} {1:0.00} {2}{3} {4}{5} {6}", x, y, "LRC"[(int)horiz], "TB"[(int)vert], fontSize, fontBold ? "b" : "", line.TrimEnd('\r'));
				y += fontSize * 2.54 / 72 * 1.2;
			}
			curX = x;
			curY = y;
		}

		public void DrawLine(double x1, double y1, double x2, double y2)
		{
			Job();
			Add("LINE {0:0.00} {1:0.00} {2:0.00} {3:0.00} w={4:0.00}", x1, y1, x2, y2, drawWidth);
		}

		public void DrawRect(double x1, double y1, double x2, double y2)
		{
			Job();
			Add("RECT {0:0.00} {1:0.00} {2:0.00} {3:0.00} w={4:0.00}", x1, y1, x2, y2, drawWidth);
		}

		public void NewPage()
		{
			Job();
			page++;
			curX = curY = 0;
			Add("PAGE {0}", page);
		}

		public void EndDoc()
		{
			if (doc != null)
				Finish("EndDoc");
		}

		// Frees the library: an open document is printed first, and the settings go back to defaults.
		public void ShutDown()
		{
			if (doc != null)
				Finish("ShutDown");
			Reset();
		}

		static void Job()
		{
			if (doc != null)
				return;
			doc = new StringBuilder();
			page = 1;
			curX = curY = 0;
			Add("JOB");
			Add("PAGE 1");
		}

		static void Add(string format, params object[] args)
		{
			doc.AppendFormat(CultureInfo.InvariantCulture, format, args).Append('\n');
		}

		static void Finish(string how)
		{
			Add("END {0}", how);
			string text = doc.ToString();
			doc = null;
			Write(OutputPath("printer-PrinterCE.prn"), new UTF8Encoding(false).GetBytes(text), FileMode.Create);
		}

		static void Reset()
		{
			left = top = right = bottom = 0;
			drawWidth = 0.02;
			fontSize = 10;
			fontBold = false;
			horiz = 0;
			vert = 0;
			orientation = ORIENTATION.PORTRAIT;
			scaleMode = MEASUREMENT_UNITS.CENTIMETERS;
		}
	}
}
