/*
 * Sends report text to a printer through the PrinterCE library's text-mode AsciiCE object, and can
 * also build a copy of the same text as an RTF document in sbExport. Init picks the mode: direct
 * text printing to a configured port, export (text to the file port plus RTF), or graphic mode
 * with a PrinterCE object. Write, WriteLine and the font methods then emit text and escape
 * sequences to prt, choosing the sequences by the prtType option. In export mode each text call
 * also appends matching RTF to sbExport, and ShutDown must be called once at the end to close the
 * RTF group. Polish letters are remapped per configured code page by ConvertChars before output.
 */
using System;
using System.Text;
using FieldSoftware.PrinterCE_NetCF;

namespace Pocket_Seller
{
	/// <summary>
	/// Summary description for CPrint.
	/// </summary>
	public class CPrint
	{
		/// <summary>
		/// Graphic-mode printer object; only Init mode 2 creates it, and NewPage draws on it.
		/// </summary>
		protected PrinterCE	prce;
		/// <summary>
		/// Text-mode printer object used by every Write/font method; it stays null in mode 2, which
		/// CheckPrt reports.
		/// </summary>
		protected AsciiCE prt;

		/// <summary>
		/// Read from COptions when the object is constructed, not from the printType given to Init;
		/// selects which escape-sequence dialect the font and page methods emit (0 or 1, any other
		/// value emits nothing).
		/// </summary>
		protected int	prtType = COptions.PrintType;
		protected bool	prtFF = (COptions.PrintFF == 1);

		/// <summary>
		/// Set only by Init mode 1; when true every text and font call also appends RTF to
		/// sbExport.
		/// </summary>
		protected bool flgExport = false;
		public StringBuilder sbExport;

		protected static string License = "YOUR_PRINTERCE_LICENSE_KEY";

		public CPrint()
		{
		}
		/// <summary>
		/// Same as the parameterless constructor followed by Init, so fields are ready for printing
		/// straight away.
		/// </summary>
		public CPrint(int printType)
		{
			Init(printType);
		}

		/// <summary>
		/// Mode 0 prints text to the port chosen in options, mode 1 exports, mode 2 prepares
		/// graphic printing; any other value leaves prt and prce null.
		/// </summary>
		protected void Init(int printType)
		{
			try
			{
				switch (printType)
				{
					case 0:
						prt = new AsciiCE(License);
						prt.PrDialogBoxText("Trwa drukowanie", "Drukowanie...", "Anuluj");
						prt.PrDialogBox = PrinterCE_Base.DIALOGBOX_ACTION.PHONEPRINTPAGE;
						// PrintPort values 0 to 10 map to ports; any other value leaves the
						// library's default port selected.
						switch (COptions.PrintPort)
						{
							case 0:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Bluetooth);
								break;

							case 1:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Com1);
								break;
			
							case 2:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Com2);
								break;

							case 3:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_InfraRed);
								break;

							case 4:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Usb);
								break;

							case 5:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Tcp_Ip);
								break;

							case 6:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Serial);
								break;
							case 7:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Console);
								break;

							case 8:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Parallel);
								break;

							case 9:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_Lpt1);
								break;

							case 10:
								prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_File);
								break;
						}
						break;

					case 1:
						// RTF header: code page 1250, a Courier New font, then page size and
						// margins in twips; the text itself is still also sent to prt on the file
						// port.
						flgExport = true;
						sbExport = new StringBuilder("{\\rtf1\\ansi\\ansicpg1250\\deff0\\deflang1045{\\fonttbl{\\f0\\fmodern\\fprq1\\fcharset238{\\*\\fname Courier New;}Courier New CE;}}");
						sbExport.Append("\n\\viewkind1\\paperw11906\\paperh16838\\margl340\\margr340\\margt567\\margb567\n");
						prt = new AsciiCE(License);
						prt.PrDialogBoxText("Trwa eksportowanie", "Eksportowanie...", "Anuluj");
						prt.SelectPort(AsciiCE.ASCIIPORT.PrPort_File);
						break;
					case 2:
						// Only prce is created here, so Write and the font methods would use a
						// null prt in this mode.
						prce = new PrinterCE(License);
						break;
				}
			}
			catch (PrinterCEException)
			{
				// ShutDown here only closes the RTF group if export was already flagged; no
				// printer object is released.
				CMessages.MessageError("Błąd podczas inicjacji drukarki!");
				ShutDown();
			}
		}

		public void Test1()
		{
			WriteLine("Wydruk testowy dla trybu tekstowego.");
		}
		/// <summary>
		/// Uses its own local PrinterCE, independent of this instance's fields, and the finally
		/// block shuts it down even when printing fails.
		/// </summary>
		public void Test2()
		{
			PrinterCE prt = null;
			try
			{
				prt = new PrinterCE(License);
				prt.SelectPrinter(true);
				prt.DrawText("Wydruk testowy dla trybu graficznego");
				prt.EndDoc();
			}
			catch (PrinterCEException)
			{
				CMessages.MessageError("Błąd podczas drukowania!");
			}
			finally
			{
				if (prt != null)
					prt.ShutDown();
			}
		}
		protected bool CheckPrt()
		{
			if (this.prt == null)
				return false;
			return true;
		}
		/// <summary>
		/// Appends the closing brace that balances the opening one of the RTF header; calling it
		/// twice adds a second brace.
		/// </summary>
		public void ShutDown()
		{
			if (flgExport)
				sbExport.Append("}\n");
		}

		public void WriteLine()
		{
			WriteLine("");
		}
		/// <summary>
		/// Order matters: text first, then the printer line break, then the RTF paragraph marker.
		/// </summary>
		public void WriteLine(string str)
		{
			Write(str);
			prt.CrLf();
			if (flgExport)
				sbExport.Append("\\par\n");
		}
		/// <summary>
		/// Pads on the left only: "ABC" in a width of 10 gives n = 7, 7/2 = 3 spaces, "   ABC"; a
		/// string longer than total gets no padding.
		/// </summary>
		public void WriteLineCenter(string str, int total)
		{
			int n = (total >= str.Length ? total - str.Length : 0);
			WriteLine("".PadLeft(n/2) + str);
		}
		/// <summary>
		/// PadLeft leaves a string already at least total long unchanged, so over-long text is not
		/// truncated.
		/// </summary>
		public void WriteLineRight(string str, int total)
		{
			WriteLine(str.PadLeft(total, ' '));
		}
		/// <summary>
		/// The printer gets the configured code page; the RTF copy gets either code page 0 (letters
		/// reduced to plain ASCII) or 1 (bytes left as code page 1250), since any value above 1
		/// becomes 1.
		/// </summary>
		public void Write(string str)
		{
			int codePage = COptions.PrintChar;
			prt.Text(this.ConvertChars(str, codePage));
			// The RTF copy gets no line break here; only WriteLine and LineFeed add paragraph
			// markers.
			if (flgExport)
				sbExport.Append(this.ConvertChars(str, (codePage > 1 ? 1 : codePage)));
		}
		/// <summary>
		/// Writes a bare line feed without carriage return to the printer, while the RTF side
		/// starts a new paragraph.
		/// </summary>
		public void LineFeed()
		{
			prt.Char('\n');
			if (flgExport)
				sbExport.Append("\\par\n");
		}
		public void FormFeed()
		{
			switch (this.prtType) 
			{
				case 0:
					// With the PrintFF option off, three line feeds are sent instead of a
					// form-feed character.
					if (this.prtFF) 
					{
						this.prt.Char('\f');
					}
					else 
					{
						this.prt.Char('\n');
						this.prt.Char('\n');
						this.prt.Char('\n');
					}
					break;
				case 1:
					this.prt.Char('\x1B');
					this.prt.Char('&');
					this.prt.Char('l');
					this.prt.Char('0');
					this.prt.Char('H');
					break;
			}
		}
		/// <summary>
		/// Both branches of the RTF part reset bold and set a font size (fs14 or fs22,
		/// half-points), so condensed text in the export is never bold.
		/// </summary>
		public void FontCondensed(bool flg)
		{
			switch (this.prtType) 
			{
				case 0:
					this.prt.Char((flg ? '\x000F' : '\x0012'));
					break;
				case 1:
					this.prt.Char('\x1B');
					this.prt.Char('&');
					this.prt.Char('k');
					this.prt.Char((flg ? '2' : '0'));
					this.prt.Char('S');
					break;
			}
			if (flgExport)
			{
				if (flg)
					sbExport.Append("\\f0\\b0\\fs14 ");
				else
					sbExport.Append("\\f0\\b0\\fs22 ");
			}
		}
		public void FontBold(bool flg)
		{
			switch (this.prtType) 
			{
				case 0:
					this.prt.Char('\x1B');
					this.prt.Char((flg ? 'E' : 'F'));
					break;
				case 1:
					this.prt.Char('\x1B');
					this.prt.Char('(');
					this.prt.Char('s');
					this.prt.Char((flg ? '1' : '0'));
					this.prt.Char('B');
					break;
			}
		}
		/// <summary>
		/// Returns the bold sequence as a string so callers can embed it inside text passed to
		/// Write.
		/// </summary>
		public string FontBoldStr(bool flg)
		{
			StringBuilder sb = new StringBuilder();
			switch (this.prtType) 
			{
				case 0:
					sb.Append('\x1B');
					sb.Append(flg ? 'E' : 'F');
					break;
				case 1:
					sb.Append('\x1B');
					sb.Append('(');
					sb.Append('s');
					sb.Append(flg ? '1' : '0');
					sb.Append('B');
					break;
			}
			// In export mode an empty string is returned so raw escape characters never end up in
			// the RTF text.
			if (flgExport)
				return "";
			return sb.ToString();
		}
		/// <summary>
		/// Turning the big font off in RTF also turns bold off and restores size fs22, matching
		/// FontCondensed(false).
		/// </summary>
		public void FontBig(bool flg)
		{
			switch (this.prtType) 
			{
				case 0:
					this.prt.Char('\x1B');
					this.prt.Char('W');
					this.prt.Char((flg ? '1' : '0'));
					break;
				case 1:
					this.prt.Char('\x1B');
					this.prt.Char('&');
					this.prt.Char('k');
					this.prt.Char((flg ? '1' : '0'));
					this.prt.Char('S');
					break;
			}
			if (flgExport)
			{
				if (flg)
					sbExport.Append("\\f0\\b\\fs32 ");
				else
					sbExport.Append("\\f0\\b0\\fs22 ");
			}
		}

		/// <summary>
		/// Only dialect 1 gets an initialisation sequence; charSet 0, 1 or 2 adds a symbol-set
		/// selection, any other value adds none.
		/// </summary>
		public void PrintInit(int charSet)
		{
			if (this.prtType == 1)
			{
				this.prt.Char('\x1B');
				this.prt.Char('&');
				this.prt.Char('l');
				this.prt.Char('2');
				this.prt.Char('6');
				this.prt.Char('A');
				this.prt.Char('\x1B');
				this.prt.Char('&');
				this.prt.Char('l');
				this.prt.Char('@');
				switch (charSet) 
				{
					case 0:
						this.prt.Char('\x1B');
						this.prt.Char('(');
						this.prt.Char('9');
						this.prt.Char('E');
						break;
					case 1:
						this.prt.Char('\x1B');
						this.prt.Char('(');
						this.prt.Char('2');
						this.prt.Char('N');
						break;
					case 2:
						this.prt.Char('\x1B');
						this.prt.Char('(');
						this.prt.Char('1');
						this.prt.Char('7');
						this.prt.Char('U');
						break;
				}
			}
		}

		/// <summary>
		/// Emits a reset sequence only for dialect 1; dialect 0 gets nothing.
		/// </summary>
		public void Reset()
		{
			if (this.prtType == 1)
			{
				this.prt.Char('\x1B');
				this.prt.Char('E');
			}
		}

		/// <summary>
		/// Encodes to code page 1250, replaces the bytes of the Polish letters with those of the
		/// chosen target table, then decodes the bytes again as 1250; code page 1 and any unlisted
		/// value leave the bytes unchanged.
		/// </summary>
		private string ConvertChars(string str, int codePage)
		{
			// zamiana polskich znaków
			Encoding enc = System.Text.Encoding.GetEncoding(1250);
			char[] x = new char[str.Length];
			// Bytes not listed in the selected table, including all ASCII, pass through unchanged.
			byte[] coded = enc.GetBytes(str);
			// Table 0 replaces each Polish letter with its unaccented ASCII letter, so "Łódź"
			// becomes "Lodz".
			switch (codePage) 
			{
				case 0:
					for (int i=0; i<coded.Length; i++)
						switch (coded[i]) 
						{
							// Ą
							case 165:
								coded[i] = 65;
								break;
							// Ć
							case 198:
								coded[i] = 67;
								break;
							// Ę
							case 202:
								coded[i] = 69;
								break;
							// Ł
							case 163:
								coded[i] = 76;
								break;
							// Ń
							case 209:
								coded[i] = 78;
								break;
							// Ó
							case 211:
								coded[i] = 79;
								break;
							// Ś
							case 140:
								coded[i] = 83;
								break;
							// Ź
							case 143:
								coded[i] = 90;
								break;
							// Ż
							case 175:
								coded[i] = 90;
								break;
							// ą
							case 185:
								coded[i] = 97;
								break;
							// ć
							case 230:
								coded[i] = 99;
								break;
							// ę
							case 234:
								coded[i] = 101;
								break;
							// ł
							case 179:
								coded[i] = 108;
								break;
							// ń
							case 241:
								coded[i] = 110;
								break;
							// ó
							case 243:
								coded[i] = 111;
								break;
							// ś
							case 156:
								coded[i] = 115;
								break;
							// ź
							case 159:
								coded[i] = 122;
								break;
							// ż
							case 191:
								coded[i] = 122;
								break;
						}
					break;
				case 2:
					for (int i=0; i<coded.Length; i++)
						switch (coded[i]) 
						{
							// Ą
							case 165:
								coded[i] = 143;
								break;
							// Ć
							case 198:
								coded[i] = 149;
								break;
							// Ę
							case 202:
								coded[i] = 144;
								break;
							// Ł
							case 163:
								coded[i] = 156;
								break;
							// Ń
							case 209:
								coded[i] = 165;
								break;
							// Ó
							case 211:
								coded[i] = 163;
								break;
							// Ś
							case 140:
								coded[i] = 152;
								break;
							// Ź
							case 143:
								coded[i] = 160;
								break;
							// Ż
							case 175:
								coded[i] = 161;
								break;
							// ą
							case 185:
								coded[i] = 134;
								break;
							// ć
							case 230:
								coded[i] = 141;
								break;
							// ę
							case 234:
								coded[i] = 145;
								break;
							// ł
							case 179:
								coded[i] = 146;
								break;
							// ń
							case 241:
								coded[i] = 164;
								break;
							// ó
							case 243:
								coded[i] = 162;
								break;
							// ś
							case 156:
								coded[i] = 158;
								break;
							// ź
							case 159:
								coded[i] = 166;
								break;
							// ż
							case 191:
								coded[i] = 167;
								break;
						}
					break;
				// Several entries here map a byte to itself; only the listed letters whose values
				// differ actually change.
				case 3:
					for (int i=0; i<coded.Length; i++)
						switch (coded[i]) 
						{
							// Ą
							case 165:
								coded[i] = 161;
								break;
							// Ć
							case 198:
								coded[i] = 198;
								break;
							// Ę
							case 202:
								coded[i] = 202;
								break;
							// Ł
							case 163:
								coded[i] = 163;
								break;
							// Ń
							case 209:
								coded[i] = 209;
								break;
							// Ó
							case 211:
								coded[i] = 211;
								break;
							// Ś
							case 140:
								coded[i] = 166;
								break;
							// Ź
							case 143:
								coded[i] = 172;
								break;
							// Ż
							case 175:
								coded[i] = 175;
								break;
							// ą
							case 185:
								coded[i] = 177;
								break;
							// ć
							case 230:
								coded[i] = 230;
								break;
							// ę
							case 234:
								coded[i] = 234;
								break;
							// ł
							case 179:
								coded[i] = 179;
								break;
							// ń
							case 241:
								coded[i] = 241;
								break;
							// ó
							case 243:
								coded[i] = 243;
								break;
							// ś
							case 156:
								coded[i] = 182;
								break;
							// ź
							case 159:
								coded[i] = 188;
								break;
							// ż
							case 191:
								coded[i] = 191;
								break;
						}
					break;
				case 4:
				{
					for (int i=0; i<coded.Length; i++)
						switch (coded[i]) 
						{
							// Ą
							case 165:
								coded[i] = 164;
								break;
							// Ć
							case 198:
								coded[i] = 143;
								break;
							// Ę
							case 202:
								coded[i] = 168;
								break;
							// Ł
							case 163:
								coded[i] = 157;
								break;
							// Ń
							case 209:
								coded[i] = 227;
								break;
							// Ó
							case 211:
								coded[i] = 224;
								break;
							// Ś
							case 140:
								coded[i] = 151;
								break;
							// Ź
							case 143:
								coded[i] = 141;
								break;
							// Ż
							case 175:
								coded[i] = 189;
								break;
							// ą
							case 185:
								coded[i] = 165;
								break;
							// ć
							case 230:
								coded[i] = 134;
								break;
							// ę
							case 234:
								coded[i] = 169;
								break;
							// ł
							case 179:
								coded[i] = 136;
								break;
							// ń
							case 241:
								coded[i] = 228;
								break;
							// ó
							case 243:
								coded[i] = 162;
								break;
							// ś
							case 156:
								coded[i] = 152;
								break;
							// ź
							case 159:
								coded[i] = 171;
								break;
							// ż
							case 191:
								coded[i] = 190;
								break;
						}
					break;
				}
			}
			// The decoded characters fill x, which was sized to the input length, and are returned
			// as a new string.
			Decoder dec = System.Text.Encoding.GetEncoding(1250).GetDecoder();
			dec.GetChars(coded, 0, coded.Length, x, 0);
			StringBuilder sb = new StringBuilder();
			sb.Append(x);
			return sb.ToString();
		}

		/// <summary>
		/// Takes the current page count and returns it incremented; callers must store the returned
		/// value, since the parameter is a copy.
		/// </summary>
		protected int NewPage(int licznik)
		{
			prce.PrOrientation = PrinterCE_Base.ORIENTATION.PORTRAIT;
			prce.ScaleMode = PrinterCE_Base.MEASUREMENT_UNITS.CENTIMETERS;
			prce.NewPage();
			// The counter is raised before drawing, so passing 0 labels the new page "Strona 1".
			licznik ++;
			prce.FontSize = 9;
			prce.DrawText(" ", 3.81, 0.3175);
			prce.FontSize = 10;
			prce.DrawText("Strona " + licznik, 0.0, 0.3175);
			prce.DrawLine(0.0, 25.908, 19.304, 25.908);
			prce.FontSize = 6;
			prce.DrawText("BELLAZA Software", 17.9324, 25.9588);
			
			prce.FontSize = 9;
			return licznik;
		}
	}
}
