/*
 * Holds an inspection run in memory as a header and a fixed array of 1024 step entries, and writes
 * that run out as a PDF or CSV log. Each log goes in the folder returned by
 * m_DataPathList.GetData(1), under a name made from an SM_ or SF_ prefix (chosen by function mode)
 * and a timestamp. Both writers first copy the temperature and humidity text boxes into the
 * header. They then walk InspectionData up to nRegistNumber and stop at the first entry whose
 * strTime is empty, so only steps with a recorded time are logged. Other helpers check the
 * registration grid for duplicate well addresses through m_nInspect, and scan the shared-memory
 * receive buffer for XON or XOFF bytes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using LormeNix.UserClass;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SuperMultiMode.Properties;
using System.Diagnostics;

namespace SuperMultiMode
{
	public partial class SuperMultiInspectionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Init must run before DataReset, because DataReset indexes InspectionData, which is null
		/// in a default-constructed struct. InspectionData is an array, so copies of this struct
		/// share the same step entries.
		/// </summary>
		public struct SUPERMULTI_DATA
		{
			public INSPECTION_HEADER InspectionHeader;

			public INSPECTION_DATA[] InspectionData;

			/// <summary>
			/// Allocates a fresh 1024-entry array, so calling Init again drops every previously
			/// stored step.
			/// </summary>
			public void Init()
			{
				this.InspectionData = new INSPECTION_DATA[1024];
				this.DataReset();
			}

			/// <summary>
			/// Zeroes the three header counts and marks every step unused with -1 and an empty
			/// strTime; the log writers treat an empty strTime as the end of data. Other header
			/// fields keep their values. The hard-coded 1024 must match the array length set in
			/// Init.
			/// </summary>
			public void DataReset()
			{
				this.InspectionHeader.nRegistNumber = 0;
				this.InspectionHeader.nExhaustNumber = 0;
				this.InspectionHeader.nAbsorbNumber = 0;
				for (int i = 0; i < 1024; i++)
				{
					this.InspectionData[i].nMode = -1;
					this.InspectionData[i].nValue = -1;
					this.InspectionData[i].nAddressX = -1;
					this.InspectionData[i].nAddressY = -1;
					this.InspectionData[i].nSpeed = -1;
					this.InspectionData[i].nMixingVal = -1;
					this.InspectionData[i].strTime = "";
				}
			}
		}

		/// <summary>
		/// One recorded step. nValue and nMixingVal are in tenths (the writers divide by 10).
		/// nAddressY 0 to 15 prints as A to P. nAddressX is zero-based and printed plus one. nSpeed
		/// 0 to 4 prints as Lo, 2, 3, 4, Hi.
		/// </summary>
		public struct INSPECTION_DATA
		{
			public int nMode;

			public int nValue;

			public int nAddressX;

			public int nAddressY;

			public int nSpeed;

			public int nMixingVal;

			public string strTime;
		}

		/// <summary>
		/// Run-level data shown in both logs. nPipettyType 0, 1 and 2 print as 20, 250 and 1000,
		/// and any other value prints as its raw number. nRegistNumber bounds how many steps the
		/// writers read.
		/// </summary>
		public struct INSPECTION_HEADER
		{
			public int nFileType;

			public int nPipettyType;

			public int nInspectionMode;

			public string strWorkerName;

			public string strDate;

			public string strTime;

			public string strTemperative;

			public string strHumidity;

			public string strPipettyNo;

			public string strUsedChip;

			public string strReagent;

			public string strNote;

			public int nRegistNumber;

			public int nExhaustNumber;

			public int nAbsorbNumber;

			public int nPaletteSel;
		}

		public struct PATTERN_DATA
		{
			public double dValue;

			public double dMixValue;

			public int nAddressX;

			public int nAddressY;
		}

		/// <summary>
		/// Builds an A4 PDF with a two-column header table followed by a step table. m_bLogSave is
		/// set before the try block, so it is already true when a write error is caught.
		/// </summary>
		private void MakeLogFilePdf()
		{
			string path = this.m_DataPathList.GetData(1);
			string text;
			if (this.m_dwFunctionMode == RUN_SUPERMULTI_MODE)
			{
				text = "SM_";
				text += DateTime.Now.ToString("yyyyMMdd_HHmmss");
				text += ".pdf";
			}
			else
			{
				text = "SF_";
				text += DateTime.Now.ToString("yyyyMMdd_HHmmss");
				text += ".pdf";
			}
			this.m_bLogSave = true;
			// FileMode.Create replaces any file with the same name; names only resolve to the
			// second, so two logs in the same second and mode share one path.
			Document document = new Document(PageSize.A4);
			FileStream fileStream = null;
			try
			{
				path += "\\";
				path += text;
				PdfWriter.GetInstance(document, fileStream = new FileStream(path, FileMode.Create));
				// Both fonts are iTextSharp's built-in Japanese CID fonts, so the Japanese
				// resource strings can be rendered. font (10pt) is used for the step table and
				// font2 (12pt) for the header table.
				Font font = new Font(BaseFont.CreateFont("HeiseiMin-W3", "UniJIS-UCS2-HW-H", false), 10f);
				Font font2 = new Font(BaseFont.CreateFont("HeiseiKakuGo-W5", "UniJIS-UCS2-HW-H", false), 12f);
				// Open must come after PdfWriter.GetInstance has bound the writer and before any
				// Add call.
				document.Open();
				// Left-aligned horizontally (0) and vertically middle (5). The title spans both
				// columns, and the following cells fill two per row: pipette no and date, reagent
				// and volume, worker and tip, then temperature and humidity.
				Table table = new Table(2)
				{
					Width = 100f,
					Widths = new float[2]
					{
						0.5f,
						0.5f
					},
					DefaultHorizontalAlignment = 0,
					DefaultVerticalAlignment = 5,
					Padding = 3f,
					Spacing = 0f,
					BorderColor = new BaseColor(0, 0, 0)
				};
				if (this.m_dwFunctionMode == RUN_SUPERMULTI_MODE)
				{
					text = Resources.ids_LogTitleSuperMultiMode;
				}
				else
				{
					text = Resources.ids_LogTitleSingleFowardMode;
				}
				Cell cell = new Cell(new Phrase(text, font2))
				{
					Colspan = 2
				};
				table.AddCell(cell);
				text = Resources.ids_LogTitlePipettyNo;
				text += this.m_SuperMultiData.InspectionHeader.strPipettyNo;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				text = Resources.ids_LogTitleDate;
				text += this.m_SuperMultiData.InspectionHeader.strDate;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				text = Resources.ids_LogTitleReagent;
				text += this.m_SuperMultiData.InspectionHeader.strReagent;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				text = Resources.ids_LogTitleValue;
				// Turns the pipette type code into its printed volume, so type 1 gives the label
				// followed by 250 and the unit string.
				switch (this.m_SuperMultiData.InspectionHeader.nPipettyType)
				{
					case 0:
						text += "20";
						break;
					case 1:
						text += "250";
						break;
					case 2:
						text += "1000";
						break;
					default:
						text += this.m_SuperMultiData.InspectionHeader.nPipettyType.ToString();
						break;
				}
				text += Resources.ids_UnitofValue;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				text = Resources.ids_LogTitleWorker;
				text += this.m_SuperMultiData.InspectionHeader.strWorkerName;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				text = Resources.ids_LogTitleTip;
				text += this.m_SuperMultiData.InspectionHeader.strUsedChip;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				// Writes the current text box values back into m_SuperMultiData, so the header
				// keeps them after the log is made.
				this.m_SuperMultiData.InspectionHeader.strTemperative = this.textTemperature.Text;
				this.m_SuperMultiData.InspectionHeader.strHumidity = this.textHumidity.Text;
				text = Resources.ids_LogTitleTemperature;
				text += this.m_SuperMultiData.InspectionHeader.strTemperative;
				text += Resources.ids_LogTitleTemperatureUnit;
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				text = Resources.ids_LogTitleHumidity;
				text += this.m_SuperMultiData.InspectionHeader.strHumidity;
				text += " %";
				cell = new Cell(new Phrase(text, font2));
				table.AddCell(cell);
				// CRLF and lone CR become LF, trailing LFs are trimmed, and the text is split on
				// LF. For "a\r\nb\r\n" this gives ["a","b"]. Empty text gives one empty element,
				// so remarks[0] always exists.
				string[] remarks = this.textBikou.Text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd(new char[]
				{
					'\n'
				}).Split(new char[]
				{
					'\n'
				});
				text = Resources.ids_LogTitleRemarks;
				text += remarks[0];
				cell = new Cell(new Phrase(text, font2))
				{
					Colspan = 2
				};
				table.AddCell(cell);
				// Lines after the first are indented with spaces so they sit under the first
				// remark text, each spanning both columns.
				for (int i = 1; i < remarks.Length; i++)
				{
					text = "            ";
					text += remarks[i];
					cell = new Cell(new Phrase(text, font2))
					{
						Colspan = 2
					};
					table.AddCell(cell);
				}
				document.Add(table);
				// Two blank paragraphs leave vertical space between the two tables.
				document.Add(new Paragraph(" ", font));
				document.Add(new Paragraph(" ", font));
				Table table2;
				// SuperMulti uses seven columns and any other mode uses eight, adding Mixing. Each
				// width set sums to 1.0. The Mixing cells are added only for
				// RUN_SINGLEFORWARD_MODE, so the rows line up only when the mode is one of those
				// two.
				if (this.m_dwFunctionMode == RUN_SUPERMULTI_MODE)
				{
					table2 = new Table(7);
					table2.Width = 100f;
					table2.Widths = new float[]
					{
						0.1f,
						0.15f,
						0.1f,
						0.1f,
						0.25f,
						0.1f,
						0.2f
					};
				}
				else
				{
					table2 = new Table(8);
					table2.Width = 100f;
					table2.Widths = new float[]
					{
						0.08f,
						0.16f,
						0.08f,
						0.08f,
						0.18f,
						0.18f,
						0.08f,
						0.16f
					};
				}
				// Centered horizontally (1) and vertically middle (5). Header cells get a 0.8 gray
				// fill.
				table2.DefaultHorizontalAlignment = 1;
				table2.DefaultVerticalAlignment = 5;
				table2.Padding = 3f;
				table2.Spacing = 0f;
				table2.BorderColor = new BaseColor(0, 0, 0);
				cell = new Cell(new Phrase("order", font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				cell = new Cell(new Phrase(Resources.ids_LogTitleOperation, font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				cell = new Cell(new Phrase("[Y]", font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				cell = new Cell(new Phrase("[X]", font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				cell = new Cell(new Phrase("Volume", font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				if (this.m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
				{
					cell = new Cell(new Phrase("Mixing", font));
					cell.GrayFill = 0.8f;
					table2.AddCell(cell);
				}
				cell = new Cell(new Phrase("Speed", font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				cell = new Cell(new Phrase("Time", font));
				cell.GrayFill = 0.8f;
				table2.AddCell(cell);
				// Row numbers are i + 1. The loop ends at nRegistNumber or at the first step with
				// no time, whichever comes first.
				for (int i = 0; i < this.m_SuperMultiData.InspectionHeader.nRegistNumber; i++)
				{
					if (string.IsNullOrEmpty(this.m_SuperMultiData.InspectionData[i].strTime))
					{
						break;
					}
					text = (i + 1).ToString();
					cell = new Cell(new Phrase(text, font));
					table2.AddCell(cell);
					// Mode 0 is dispense and 1 is absorb. MODE_SKIP leaves the cell blank, and any
					// other mode prints its number.
					switch (this.m_SuperMultiData.InspectionData[i].nMode)
					{
						case 0:
							text = Resources.ids_LogDispense;
							break;
						case 1:
							text = Resources.ids_LogAbsorb;
							break;
						case MODE_SKIP:
							text = "";
							break;
						default:
							text = this.m_SuperMultiData.InspectionData[i].nMode.ToString();
							break;
					}
					cell = new Cell(new Phrase(text, font));
					table2.AddCell(cell);
					// Only dispense steps show a well address. Palette 7 masks both parts as "**".
					// Otherwise nAddressY 2 and nAddressX 4 print as "C" and "5". Non-dispense
					// steps get "-" in both address cells.
					if (this.m_SuperMultiData.InspectionData[i].nMode == 0)
					{
						if (this.m_nPaletteSel == 7)
						{
							text = "**";
						}
						else
						{
							switch (this.m_SuperMultiData.InspectionData[i].nAddressY)
							{
								case 0:
									text = "A";
									break;
								case 1:
									text = "B";
									break;
								case 2:
									text = "C";
									break;
								case 3:
									text = "D";
									break;
								case 4:
									text = "E";
									break;
								case 5:
									text = "F";
									break;
								case 6:
									text = "G";
									break;
								case 7:
									text = "H";
									break;
								case 8:
									text = "I";
									break;
								case 9:
									text = "J";
									break;
								case 10:
									text = "K";
									break;
								case 11:
									text = "L";
									break;
								case 12:
									text = "M";
									break;
								case 13:
									text = "N";
									break;
								case 14:
									text = "O";
									break;
								case 15:
									text = "P";
									break;
								default:
									text = this.m_SuperMultiData.InspectionData[i].nAddressY.ToString();
									break;
							}
						}
						cell = new Cell(new Phrase(text, font));
						table2.AddCell(cell);
						if (this.m_nPaletteSel == 7)
						{
							text = "**";
						}
						else
						{
							text = (this.m_SuperMultiData.InspectionData[i].nAddressX + 1).ToString();
						}
						cell = new Cell(new Phrase(text, font));
						table2.AddCell(cell);
					}
					else
					{
						text = "-";
						cell = new Cell(new Phrase(text, font));
						table2.AddCell(cell);
						cell = new Cell(new Phrase(text, font));
						table2.AddCell(cell);
					}
					// Volume is stored in tenths. 125 prints as "12.5", 5 as "0.5", and a reset
					// value of -1 as "-0.1".
					double volume = this.m_SuperMultiData.InspectionData[i].nValue;
					volume /= 10.0;
					text = volume.ToString("###0.0");
					cell = new Cell(new Phrase(text, font));
					table2.AddCell(cell);
					if (this.m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
					{
						volume = this.m_SuperMultiData.InspectionData[i].nMixingVal;
						volume /= 10.0;
						text = volume.ToString("###0.0");
						cell = new Cell(new Phrase(text, font));
						table2.AddCell(cell);
					}
					// Speed 0 and 4 print as Lo and Hi, 1 to 3 print as 2 to 4, and anything else
					// prints its raw number.
					switch (this.m_SuperMultiData.InspectionData[i].nSpeed)
					{
						case 0:
							text = "Lo";
							break;
						case 1:
							text = "2";
							break;
						case 2:
							text = "3";
							break;
						case 3:
							text = "4";
							break;
						case 4:
							text = "Hi";
							break;
						default:
							text = this.m_SuperMultiData.InspectionData[i].nSpeed.ToString();
							break;
					}
					cell = new Cell(new Phrase(text, font));
					table2.AddCell(cell);
					text = this.m_SuperMultiData.InspectionData[i].strTime;
					cell = new Cell(new Phrase(text, font));
					table2.AddCell(cell);
				}
				document.Add(table2);
			}
			catch (Exception ex)
			{
				// The error is shown but not rethrown. Tables already added are still written when
				// the document closes in finally, so a partial file can remain.
				Debug.WriteLine("---\r\n" + ex.Message + "\r\n" + ex.StackTrace);
				MessageBox.Show(ex.Message, Resources.ids_Error);
			}
			finally
			{
				document.Close();
				// The null check covers a failure before the FileStream was created.
				fileStream?.Close();
			}
		}

		/// <summary>
		/// Returns false if any registration grid row repeats a well address already marked in
		/// m_nInspect. It runs after Pattern96DataInit and treats any cell other than -1 as taken.
		/// </summary>
		private bool CheckDoubleRegistError()
		{
			bool result = true;
			int x = 0;
			int y = 0;
			string addressX = "";
			string addressY = "";
			this.Pattern96DataInit();
			// Palette 7 skips the check and always reports success.
			if (this.m_nPaletteSel == 7)
			{
				return true;
			}
			int paletteMaxNumber = this.GetPaletteMaxNumber();
			for (int row = 0; row < paletteMaxNumber; row++)
			{
				// Column 2 holds the X address and column 1 the Y address. Rows are read up to
				// GetPaletteMaxNumber, and the scan stops at the first row where either address
				// fails to convert to a non-negative number.
				addressX = (string)this.dataGridViewRegist.Rows[row].Cells[2].Value;
				addressY = (string)this.dataGridViewRegist.Rows[row].Cells[1].Value;
				x = this.GetAddressXNumber(addressX);
				y = this.GetAddressYNumber(addressY);
				if (x < 0 || y < 0)
				{
					break;
				}
				// A duplicate shows a message and clears the result, but the scan goes on, so each
				// further duplicate shows its own message.
				if (this.m_nInspect[x, y] != -1)
				{
					MessageBox.Show(Resources.ids_DoubleRegistration + addressY + "," + addressX + "]", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					result = false;
				}
				else
				{
					this.m_nInspect[x, y] = EXE_REGISTERED;
				}
			}
			return result;
		}

		/// <summary>
		/// Reads everything in the device's receive buffer and reports whether any byte equals XON.
		/// </summary>
		private bool CheckXonReceive()
		{
			bool result = false;
			short receiveBuffDataNumber = this.m_SharedMemoryCtrl.GetReceiveBuffDataNumber(this.m_nDeviceNo);
			byte[] buffer = new byte[receiveBuffDataNumber];
			if (receiveBuffDataNumber > 0 && this.m_SharedMemoryCtrl.GetReceiveBuffData(this.m_nDeviceNo, receiveBuffDataNumber, ref buffer))
			{
				short index = 0;
				while (index < receiveBuffDataNumber)
				{
					if (buffer[index] == BleUtyCls.XON)
					{
						result = true;
						break;
					}
					index += 1;
				}
			}
			// The receive buffer is cleared whether or not XON was found, so any bytes received
			// after the XON are also discarded.
			this.m_SharedMemoryCtrl.ClearReceiveBuffData(this.m_nDeviceNo);
			return result;
		}

		/// <summary>
		/// Same scan for XOFF, but it does not clear the buffer, so the same bytes are read again
		/// on the next check.
		/// </summary>
		private bool CheckXoffReceive()
		{
			bool result = false;
			short receiveBuffDataNumber = this.m_SharedMemoryCtrl.GetReceiveBuffDataNumber(this.m_nDeviceNo);
			byte[] buffer = new byte[receiveBuffDataNumber];
			if (receiveBuffDataNumber > 0 && this.m_SharedMemoryCtrl.GetReceiveBuffData(this.m_nDeviceNo, receiveBuffDataNumber, ref buffer))
			{
				short index = 0;
				while (index < receiveBuffDataNumber)
				{
					if (buffer[index] == BleUtyCls.XOFF)
					{
						result = true;
						break;
					}
					index += 1;
				}
			}
			return result;
		}

		/// <summary>
		/// Writes the same run as a Shift_JIS CSV. Header lines sit between Header_start and
		/// Header_end as label,value pairs, followed by a column header line and one line per step.
		/// Unlike the PDF writer, it does not set m_bLogSave.
		/// </summary>
		private void MakeLogFileCsv()
		{
			int orderNo = 1;
			string timeStamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
			string path = this.m_DataPathList.GetData(1);
			path += "\\";
			string fileName;
			if (this.m_dwFunctionMode == RUN_SUPERMULTI_MODE)
			{
				fileName = "SM_";
				fileName += timeStamp;
				fileName += ".csv";
			}
			else
			{
				fileName = "SF_";
				fileName += timeStamp;
				fileName += ".csv";
			}
			path += fileName;
			try
			{
				StreamWriter streamWriter = new StreamWriter(path, false, System.Text.Encoding.GetEncoding("Shift_Jis"));
				string line = "Header_start,";
				streamWriter.WriteLine(line);
				line = "Title,";
				if (this.m_dwFunctionMode == RUN_SUPERMULTI_MODE)
				{
					line += Resources.ids_LogTitleSuperMultiMode;
				}
				else
				{
					line += Resources.ids_LogTitleSingleFowardMode;
				}
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitleValue;
				line += ",";
				switch (this.m_SuperMultiData.InspectionHeader.nPipettyType)
				{
					case 0:
						line += "20";
						break;
					case 1:
						line += "250";
						break;
					case 2:
						line += "1000";
						break;
					default:
						line += this.m_SuperMultiData.InspectionHeader.nPipettyType.ToString();
						break;
				}
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitleWorker;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strWorkerName;
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitleDate;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strDate;
				streamWriter.WriteLine(line);
				this.m_SuperMultiData.InspectionHeader.strTemperative = this.textTemperature.Text;
				this.m_SuperMultiData.InspectionHeader.strHumidity = this.textHumidity.Text;
				line = Resources.ids_LogTitleTemperature;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strTemperative;
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitleHumidity;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strHumidity;
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitlePipettyNo;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strPipettyNo;
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitleTip;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strUsedChip;
				streamWriter.WriteLine(line);
				line = Resources.ids_LogTitleReagent;
				line += ",";
				line += this.m_SuperMultiData.InspectionHeader.strReagent;
				streamWriter.WriteLine(line);
				// Remarks are split the same way as in the PDF. Continuation lines start with a
				// comma so they stay in the value column.
				string[] remarks = this.textBikou.Text.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd(new char[]
				{
					'\n'
				}).Split(new char[]
				{
					'\n'
				});
				line = Resources.ids_LogTitleRemarks;
				line += ",";
				line += remarks[0];
				streamWriter.WriteLine(line);
				for (int i = 1; i < remarks.Length; i++)
				{
					line = ",";
					line += remarks[i];
					streamWriter.WriteLine(line);
				}
				line = "Header_end,";
				streamWriter.WriteLine(line);
				// The mixing column appears only for RUN_SINGLEFORWARD_MODE, matching the extra
				// field written in each row below.
				if (this.m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
				{
					line = "No,in/out,address(Y),(X),volume,mixing,speed,time,,,";
				}
				else
				{
					line = "No,in/out,address(Y),(X),volume,speed,time,,,";
				}
				streamWriter.WriteLine(line);
				// orderNo rises once per written line, so it always equals i + 1.
				for (int i = 0; i < this.m_SuperMultiData.InspectionHeader.nRegistNumber; i++)
				{
					if (string.IsNullOrEmpty(this.m_SuperMultiData.InspectionData[i].strTime))
					{
						break;
					}
					line = orderNo.ToString();
					line += ",";
					switch (this.m_SuperMultiData.InspectionData[i].nMode)
					{
						case 0:
							line += Resources.ids_LogDispense;
							break;
						case 1:
							line += Resources.ids_LogAbsorb;
							break;
						// MODE_SKIP appends nothing, leaving the in/out field empty while keeping
						// the column count.
						case MODE_SKIP:
							break;
						default:
							line += this.m_SuperMultiData.InspectionData[i].nMode.ToString();
							break;
					}
					line += ",";
					// Only dispense steps fill the Y and X fields. Palette 7 writes "**" in both,
					// and other steps get two empty fields.
					if (this.m_SuperMultiData.InspectionData[i].nMode == 0)
					{
						if (this.m_nPaletteSel == 7)
						{
							line += "**";
						}
						else
						{
							switch (this.m_SuperMultiData.InspectionData[i].nAddressY)
							{
								case 0:
									line += "A";
									break;
								case 1:
									line += "B";
									break;
								case 2:
									line += "C";
									break;
								case 3:
									line += "D";
									break;
								case 4:
									line += "E";
									break;
								case 5:
									line += "F";
									break;
								case 6:
									line += "G";
									break;
								case 7:
									line += "H";
									break;
								case 8:
									line += "I";
									break;
								case 9:
									line += "J";
									break;
								case 10:
									line += "K";
									break;
								case 11:
									line += "L";
									break;
								case 12:
									line += "M";
									break;
								case 13:
									line += "N";
									break;
								case 14:
									line += "O";
									break;
								case 15:
									line += "P";
									break;
								default:
									line += this.m_SuperMultiData.InspectionData[i].nAddressY.ToString();
									break;
							}
						}
						line += ",";
						if (this.m_nPaletteSel == 7)
						{
							line += "**";
						}
						else
						{
							line += (this.m_SuperMultiData.InspectionData[i].nAddressX + 1).ToString();
						}
						line += ",";
					}
					else
					{
						line += ",";
						line += ",";
					}
					// Volume and mixing are divided by 10 and printed with one decimal, so 250
					// becomes 250 / 10 = "25.0".
					double volume = this.m_SuperMultiData.InspectionData[i].nValue;
					volume /= 10.0;
					line += volume.ToString("###0.0");
					line += ",";
					if (this.m_dwFunctionMode == RUN_SINGLEFORWARD_MODE)
					{
						volume = this.m_SuperMultiData.InspectionData[i].nMixingVal;
						volume /= 10.0;
						line += volume.ToString("###0.0");
						line += ",";
					}
					switch (this.m_SuperMultiData.InspectionData[i].nSpeed)
					{
						case 0:
							line += "Lo";
							break;
						case 1:
							line += "2";
							break;
						case 2:
							line += "3";
							break;
						case 3:
							line += "4";
							break;
						case 4:
							line += "Hi";
							break;
						default:
							line += this.m_SuperMultiData.InspectionData[i].nSpeed.ToString();
							break;
					}
					line += ",";
					line += this.m_SuperMultiData.InspectionData[i].strTime;
					// The three trailing commas add the empty columns that the header line's ",,,"
					// declares.
					line += ",";
					line += ",";
					line += ",";
					streamWriter.WriteLine(line);
					orderNo++;
				}
				streamWriter.Close();
			}
			catch (Exception ex)
			{
				// The message names the file and the full exception text. DefaultDesktopOnly shows
				// it on the default desktop.
				MessageBox.Show("Fail to save file.[" + fileName + "] (" + ex.ToString() + ")", Resources.ids_AplTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
			}
		}
	}
}
