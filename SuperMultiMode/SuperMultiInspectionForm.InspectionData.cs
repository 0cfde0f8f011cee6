/*
 * Turns the rows of the registration grid into the record list in m_SuperMultiData, turns those
 * records back into rows, and keeps the per-address state array m_nInspect of the pattern grid in
 * step with the rows. GetInspectionDispData checks each row's dispense and mixing values against
 * the pipette limits and writes absorb records (nMode 1) and dispense records (nMode 0), with
 * volumes kept as whole tenths. SetInspectionDispData reads those records back and shows only the
 * dispense records as rows. CheckPaletteAddress gives the address bounds of the selected palette,
 * which the grid scans use when they mark addresses as registered, or as 0 for the current row.
 * The two log methods only set m_bLogSave.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SuperMultiMode.Properties;

namespace SuperMultiMode
{
	public partial class SuperMultiInspectionForm : Form
	{
		/// <summary>
		/// Builds the record list from the grid. On any rejected input it shows a message and
		/// returns false; on success it stores the record and absorb counts in the header and shows
		/// the absorb count. When bRegist is true the whole palette is the range; when it is false
		/// the range comes from cmbExeStart and cmbExeEnd. Super-multi modes group dispenses under
		/// absorb records, and single-forward modes give each row its own absorb and dispense pair.
		/// Any other function mode writes no records and leaves both counts at zero.
		/// </summary>
		private bool GetInspectionDispData(bool bRegist)
		{
			// Cleared first so that an early return leaves no stale count on screen.
			textAbsorbNum.Text = "";

			if (CheckDoubleRegistError() == false) { return false; }

			m_SuperMultiData.InspectionHeader.nPipettyType = (int)m_dwPipettyClass;

			// Both super-multi modes store inspection mode 0, and every other mode stores 1.
			if ((m_dwFunctionMode == SuperMultiInspectionForm.SM_REGISTRATION_MODE) || (m_dwFunctionMode == RUN_SUPERMULTI_MODE))
			{
				m_SuperMultiData.InspectionHeader.nInspectionMode = 0;
			}
			else
			{
				m_SuperMultiData.InspectionHeader.nInspectionMode = 1;
			}

			m_SuperMultiData.InspectionHeader.strWorkerName = (string)cmbWorker.SelectedItem;
			m_SuperMultiData.InspectionHeader.strDate = "";
			m_SuperMultiData.InspectionHeader.strTemperative = textTemperature.Text;
			m_SuperMultiData.InspectionHeader.strHumidity = textHumidity.Text;
			m_SuperMultiData.InspectionHeader.strPipettyNo = textPipettyNo.Text;
			m_SuperMultiData.InspectionHeader.strUsedChip = (string)cmbChip.SelectedItem;
			m_SuperMultiData.InspectionHeader.strReagent = (string)cmbReagent.SelectedItem;

			int nAbsorbIndex = 0;
			int nAbsorbValue = 0;
			int nAbsorbNumber = 0;
			int nDispCount = 0;
			int nRegistNumber = 1;
			int nMixVal = 0;
			int nAddressX = 0;
			int nRunStart = 0;
			// By default the range covers every grid row of the palette, and it stays that way
			// when bRegist is true.
			int nRunEnd = GetPaletteMaxNumber() - 1;
			int nMaxCheckedValue = 0;
			if (bRegist == false)
			{
				// With neither end chosen there is no range to run.
				if ((cmbExeStart.SelectedIndex < 0) && (cmbExeEnd.SelectedIndex < 0))
				{
					System.Windows.Forms.MessageBox.Show(
						Resources.ids_InvalidRunRange1,
						Resources.ids_AplTitle,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
				else if ((cmbExeStart.SelectedIndex < 0) || (cmbExeEnd.SelectedIndex < 0))
				{
					// With only one end chosen the whole palette is run, and palette 7 ends at
					// index 384 instead.
					nRunStart = 0;
					nRunEnd = GetPaletteMaxNumber() - 1;

					if (m_nPaletteSel == 7)
					{
						nRunEnd = 384;
					}
				}
				else
				{
					if (cmbExeStart.SelectedIndex >= 0)
					{
						nRunStart = cmbExeStart.SelectedIndex;
					}
					if (cmbExeEnd.SelectedIndex >= 0)
					{
						nRunEnd = cmbExeEnd.SelectedIndex;
					}
				}


				// Index 0 in either combo also means the whole palette. Other combo indices are
				// one above the row index, so start index 3 and end index 5 run rows 2 to 4 after
				// the decrement.
				if ((nRunStart == 0) || (nRunEnd == 0))
				{
					nRunStart = 0;
					nRunEnd = GetPaletteMaxNumber() - 1;

					if (m_nPaletteSel == 7)
					{
						nRunEnd = 384;
					}
				}
				else
				{
					nRunStart--;
					nRunEnd--;
				}
			}



			// Rejects a range such as start row 5 with end row 2.
			if (nRunStart > nRunEnd)
			{
				System.Windows.Forms.MessageBox.Show(
					Resources.ids_InvalidRunRange2,
					Resources.ids_AplTitle,
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}

			double fDispVal;
			// Volumes are compared as whole tenths, so a maximum of 20 becomes 200 and a dispense
			// of 12.34 becomes 123 by truncation.
			int nPipettyMaxVal = (int)(m_dPipettyMaxVal * 10);

			m_SuperMultiData.InspectionHeader.nPaletteSel = m_nPaletteSel;

			if (m_dwFunctionMode == RUN_SUPERMULTI_MODE || m_dwFunctionMode == SuperMultiInspectionForm.SM_REGISTRATION_MODE)
			{
				// The stricter multi-absorb grouping below is used only in run mode, and only when
				// CheckMultiAbsorbValue accepts 60 tenths.
				bool bMultiAbsorb = false;
				if ((m_dwFunctionMode == RUN_SUPERMULTI_MODE) && (CheckMultiAbsorbValue(60)))
				{
					bMultiAbsorb = true;
				}
				int maxXSize = GetPaletteMaxXSize() - 1;
				int maxYSize = GetPaletteMaxYSize() - 1;
				int nRow;
				// nRegistNumber starts at 1 because slot 0 is kept for the first group's absorb
				// record, which is filled in when that group closes.
				for (nRow = nRunStart; nRow < nRunEnd + 1; nRow++)
				{
					// A blank or non-numeric dispense cell ends the list once the open group holds
					// a nonzero total; before that it is an error.
					if (!Double.TryParse((string)dataGridViewRegist.Rows[nRow].Cells[3].Value, out fDispVal))
					{
						if ((nDispCount != 0) && (nAbsorbValue != 0))
						{
							break;
						}
						System.Windows.Forms.MessageBox.Show(
							Resources.ids_InvalidDispenseValue,
							Resources.ids_AplTitle,
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Hand);
						return false;
					}
					if (fDispVal > m_dPipettyMaxVal)
					{
						System.Windows.Forms.MessageBox.Show(
							Resources.ids_OverDispenseValue,
							Resources.ids_AplTitle,
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Hand);
						return false;
					}
					if (fDispVal < m_dPipettyMinVal)
					{
						System.Windows.Forms.MessageBox.Show(
							Resources.ids_SmallDispenseValue,
							Resources.ids_AplTitle,
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Hand);
						return false;
					}

					int nDispVal = (int)(fDispVal * 10);

					bool chkInspectFlag = false;
					string strAddrY = "**";
					string strAddrX = "**";
					int nAddressY;
					// Palette 7 rows carry no address and are always accepted with -1, -1.
					if (m_nPaletteSel == 7)
					{
						nAddressX = -1;
						nAddressY = -1;
						chkInspectFlag = true;
					}
					else
					{
						strAddrX = (string)dataGridViewRegist.Rows[nRow].Cells[2].Value;
						strAddrY = (string)dataGridViewRegist.Rows[nRow].Cells[1].Value;
						nAddressX = GetAddressXNumber(strAddrX);
						nAddressY = GetAddressYNumber(strAddrY);
						if (nAddressX >= 0 && nAddressX <= maxXSize && nAddressY >= 0 && nAddressY <= maxYSize)
						{
							chkInspectFlag = true;
						}
					}
					// A row with an address outside the palette ends the scan without an error,
					// and the rows already taken are kept. If this happens on the first row, no
					// records are written but the record count stays 1.
					if (!chkInspectFlag || !(fDispVal >= m_dPipettyMinVal) || !(fDispVal <= m_dPipettyMaxVal))
					{
						break;
					}

					bool bCheckNext = false;
					// In plain grouping, a new group starts when the next dispense would push the
					// running total above the pipette maximum.
					if ((m_dwFunctionMode == SuperMultiInspectionForm.SM_REGISTRATION_MODE) || (bMultiAbsorb == false))
					{
						if (nAbsorbValue + nDispVal > nPipettyMaxVal)
						{
							bCheckNext = true;
						}
					}
					else if (m_dwFunctionMode == RUN_SUPERMULTI_MODE)
					{
						// nMaxCheckedValue holds the largest value CheckMultiAbsorbValue has
						// already accepted, so values not above it are taken without calling the
						// check again.
						if (nMaxCheckedValue < nDispVal)
						{
							// A single dispense that fails the check fits no group. The whole
							// build therefore fails, and both header counts are reset to zero.
							if (CheckMultiAbsorbValue(nDispVal) == false)
							{
								string strXY;
								// The pipette number in the message is the one-based row number,
								// nRow + 1.
								int nMultiPos = nRow + 1;
								string strFailMsg = Resources.ids_FailAbsorbValueSM + System.Environment.NewLine;
								strXY = Resources.ids_PipetteNo + "=" + nMultiPos.ToString();
								strFailMsg = strFailMsg + " (" + strXY + " , ";
								strXY = Resources.ids_AddressY + "=" + strAddrY;
								strFailMsg = strFailMsg + strXY + " , ";
								strXY = Resources.ids_AddressX + "=" + strAddrX;
								strFailMsg = strFailMsg + strXY + ")";
								System.Windows.Forms.MessageBox.Show(
									strFailMsg,
									Resources.ids_AplTitle,
									System.Windows.Forms.MessageBoxButtons.OK,
									System.Windows.Forms.MessageBoxIcon.Hand);
								m_SuperMultiData.InspectionHeader.nRegistNumber = 0;
								m_SuperMultiData.InspectionHeader.nAbsorbNumber = 0;
								textAbsorbNum.Text = nAbsorbNumber.ToString();
								return false;
							}
							else
							{
								if (nMaxCheckedValue < nDispVal)
								{
									nMaxCheckedValue = nDispVal;
								}
							}

						}
						// This dispense starts a new group when the running total plus the
						// dispense exceeds the maximum, or when that total fails the multi-absorb
						// check.
						if (nAbsorbValue + nDispVal > nPipettyMaxVal)
						{
							bCheckNext = true;
						}
						else if (nMaxCheckedValue < (nAbsorbValue + nDispVal))
						{
							if (CheckMultiAbsorbValue(nAbsorbValue + nDispVal) == false)
							{
								bCheckNext = true;
							}
							else
							{
								if (nMaxCheckedValue < (nAbsorbValue + nDispVal))
								{
									nMaxCheckedValue = (nAbsorbValue + nDispVal);
								}
							}
						}
					}
					// Closing a group writes its absorb record into the reserved slot: nValue is
					// the group total, nAddressX is the number of dispenses, and Y and mixing are
					// -1. The next slot is then reserved for the new group. For example, with a
					// maximum of 200 and dispenses of 80, 80 and 80, slots 1 and 2 take the first
					// two dispenses. Slot 0 then gets total 160 with count 2, slot 3 is reserved,
					// and slot 4 takes the third dispense.
					if (bCheckNext == true)
					{
						nAbsorbNumber++;
						m_SuperMultiData.InspectionData[nAbsorbIndex].nMode = 1;
						m_SuperMultiData.InspectionData[nAbsorbIndex].nValue = nAbsorbValue;
						m_SuperMultiData.InspectionData[nAbsorbIndex].nAddressX = nDispCount;
						m_SuperMultiData.InspectionData[nAbsorbIndex].nAddressY = -1;
						m_SuperMultiData.InspectionData[nAbsorbIndex].nMixingVal = -1;
						m_SuperMultiData.InspectionData[nAbsorbIndex].nSpeed = m_nPipettySpeedSel;

						nAbsorbValue = 0;
						nDispCount = 0;
						nAbsorbIndex = nRegistNumber;
						nRegistNumber++;
					}

					// Each dispense record goes into the next free slot after its group's absorb
					// slot.
					nAbsorbValue += nDispVal;
					nDispCount++;
					m_SuperMultiData.InspectionData[nRegistNumber].nMode = 0;
					m_SuperMultiData.InspectionData[nRegistNumber].nValue = nDispVal;
					m_SuperMultiData.InspectionData[nRegistNumber].nAddressX = nAddressX;
					m_SuperMultiData.InspectionData[nRegistNumber].nAddressY = nAddressY;
					m_SuperMultiData.InspectionData[nRegistNumber].nSpeed = m_nPipettySpeedSel;

					nRegistNumber = nRegistNumber + 1;
				}

				// Flushes the last open group; in the example above, slot 3 gets total 80 with
				// count 1, giving 5 records and 2 absorbs.
				if (nAbsorbValue > 0)
				{
					nAbsorbNumber++;
					m_SuperMultiData.InspectionData[nAbsorbIndex].nMode = 1;
					m_SuperMultiData.InspectionData[nAbsorbIndex].nValue = nAbsorbValue;
					m_SuperMultiData.InspectionData[nAbsorbIndex].nAddressX = nDispCount;
					m_SuperMultiData.InspectionData[nAbsorbIndex].nAddressY = -1;
					m_SuperMultiData.InspectionData[nAbsorbIndex].nSpeed = m_nPipettySpeedSel;
					nAbsorbValue = 0;
					nDispCount = 0;
				}
			}
			else
			{
				if ((m_dwFunctionMode == RUN_SINGLEFORWARD_MODE) || (m_dwFunctionMode == SuperMultiInspectionForm.SF_REGISTRATION_MODE))
				{
					int maxXSize = GetPaletteMaxXSize() - 1;
					int maxYSize = GetPaletteMaxYSize() - 1;
					// Single-forward records start at slot 0, with no slot reserved.
					nRegistNumber = 0;
					double fMixVal;
					int nDispVal;
					int nAddressY;
					int nRow;
					for (nRow = nRunStart; nRow < nRunEnd + 1; nRow++)
					{
						string strDispVal = (string)dataGridViewRegist.Rows[nRow].Cells[3].Value;
						string strMixVal = (string)dataGridViewRegist.Rows[nRow].Cells[4].Value;
						if (!Double.TryParse(strDispVal, out fDispVal))
						{
							// As in super-multi mode, a blank dispense cell ends the list once a
							// record exists, and it is an error only when nothing has been written
							// yet.
							if (nRegistNumber != 0)
							{
								break;
							}
							System.Windows.Forms.MessageBox.Show(
								Resources.ids_InvalidDispenseValue,
								Resources.ids_AplTitle,
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand);
							return false;
						}
						if (fDispVal > m_dPipettyMaxVal)
						{
							System.Windows.Forms.MessageBox.Show(
								Resources.ids_OverDispenseValue,
								Resources.ids_AplTitle,
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand);
							return false;
						}
						if (fDispVal < m_dPipettyMinVal)
						{
							System.Windows.Forms.MessageBox.Show(
								Resources.ids_SmallDispenseValue,
								Resources.ids_AplTitle,
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand);
							return false;
						}

						nDispVal = (int)(fDispVal * 10);

						bool chkInspectFlag = false;
						if (m_nPaletteSel == 7)
						{
							nAddressX = -1;
							nAddressY = -1;
							chkInspectFlag = true;
						}
						else
						{
							string strAddrX = (string)dataGridViewRegist.Rows[nRow].Cells[2].Value;
							string strAddrY = (string)dataGridViewRegist.Rows[nRow].Cells[1].Value;
							nAddressX = GetAddressXNumber(strAddrX);
							nAddressY = GetAddressYNumber(strAddrY);
							if (nAddressX >= 0 && nAddressX <= maxXSize && nAddressY >= 0 && nAddressY <= maxYSize)
							{
								chkInspectFlag = true;
							}
						}

						// On a blank or non-numeric mixing cell, TryParse leaves fMixVal at 0, so
						// such rows carry no mixing.
						if (!Double.TryParse(strMixVal, out fMixVal))
						{
							nMixVal = 0;
						}
						if (fMixVal > m_dPipettyMaxVal)
						{
							System.Windows.Forms.MessageBox.Show(
								Resources.ids_OverMixingValue,
								Resources.ids_AplTitle,
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand);
							return false;
						}
						if (fMixVal < 0)
						{
							System.Windows.Forms.MessageBox.Show(
								Resources.ids_InvalidMixingValue,
								Resources.ids_AplTitle,
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Hand);
							return false;
						}
						// Mixing is also stored in tenths, so 5.5 gives 55.
						nMixVal = (int)(fMixVal * 10);
						if (nMixVal < 0)
						{
							nMixVal = 0;
						}

						// Unlike super-multi mode, a row with an address outside the palette is
						// skipped and the scan goes on. Each accepted row writes an absorb record
						// and a dispense record with the same value, address and mixing, so three
						// rows give 6 records and 3 absorbs.
						if (chkInspectFlag && fDispVal >= m_dPipettyMinVal && fDispVal <= m_dPipettyMaxVal)
						{
							nAbsorbNumber++;
							m_SuperMultiData.InspectionData[nRegistNumber].nMode = 1;
							m_SuperMultiData.InspectionData[nRegistNumber].nValue = nDispVal;
							m_SuperMultiData.InspectionData[nRegistNumber].nAddressX = nAddressX;
							m_SuperMultiData.InspectionData[nRegistNumber].nAddressY = nAddressY;
							m_SuperMultiData.InspectionData[nRegistNumber].nSpeed = m_nPipettySpeedSel;
							m_SuperMultiData.InspectionData[nRegistNumber].nMixingVal = nMixVal;
							nRegistNumber++;
							m_SuperMultiData.InspectionData[nRegistNumber].nMode = 0;
							m_SuperMultiData.InspectionData[nRegistNumber].nValue = nDispVal;
							m_SuperMultiData.InspectionData[nRegistNumber].nAddressX = nAddressX;
							m_SuperMultiData.InspectionData[nRegistNumber].nAddressY = nAddressY;
							m_SuperMultiData.InspectionData[nRegistNumber].nSpeed = m_nPipettySpeedSel;
							m_SuperMultiData.InspectionData[nRegistNumber].nMixingVal = nMixVal;
							nRegistNumber++;
						}
					}
				}
			}

			// nRegistNumber now counts every record written, absorb and dispense records alike.
			m_SuperMultiData.InspectionHeader.nRegistNumber = nRegistNumber;
			m_SuperMultiData.InspectionHeader.nAbsorbNumber = nAbsorbNumber;
			textAbsorbNum.Text = nAbsorbNumber.ToString();
			return true;
		}

		/// <summary>
		/// Loads the stored records back into the grid and the pattern state, the reverse of
		/// GetInspectionDispData. In SM registration mode it first sets the pipette combo and the
		/// min and max limits from m_dwPipettyClass; an unknown class leaves no selection and both
		/// limits at 0. Only dispense records become grid rows, packed from row 0 in record order.
		/// Each of those rows is also copied to m_DispData, and its address is marked in m_nInspect
		/// when it lies in the palette.
		/// </summary>
		private void SetInspectionDispData()
		{
			if (m_dwFunctionMode == SuperMultiInspectionForm.SM_REGISTRATION_MODE)
			{
				switch (m_dwPipettyClass)
				{
					case 0:
						cmbPipetty.SelectedIndex = 0;
						m_dPipettyMaxVal = 20;
						m_dPipettyMinVal = 0.1;
						break;

					case 1:
						cmbPipetty.SelectedIndex = 1;
						m_dPipettyMaxVal = 250;
						m_dPipettyMinVal = 1;
						break;

					case 2:
						cmbPipetty.SelectedIndex = 2;
						m_dPipettyMaxVal = 1000;
						m_dPipettyMinVal = 5;
						break;

					default:
						cmbPipetty.SelectedIndex = -1;
						m_dPipettyMaxVal = 0;
						m_dPipettyMinVal = 0;
						break;
				}
			}

			Pattern96DataInit();
			dgvRegistDispInit();
			DispDataInit();


			double fDat;
			double fMix;
			int nAddrX;
			int nAddrY;

			int nDataCount = 0;
			for (int i = 0; i < m_SuperMultiData.InspectionHeader.nRegistNumber; i++)
			{
				if ((m_dwFunctionMode == RUN_SUPERMULTI_MODE) || (m_dwFunctionMode == SuperMultiInspectionForm.SM_REGISTRATION_MODE))
				{
					if (m_SuperMultiData.InspectionData[i].nMode == 0)
					{
						dataGridViewRegist.Rows[nDataCount].Cells[2].Value = GetAddressXString(m_SuperMultiData.InspectionData[i].nAddressX);
						dataGridViewRegist.Rows[nDataCount].Cells[1].Value = GetAddressYString(m_SuperMultiData.InspectionData[i].nAddressY);
						// Stored tenths become the displayed value, so 123 becomes 12.3.
						fDat = m_SuperMultiData.InspectionData[i].nValue / 10.0;
						dataGridViewRegist.Rows[nDataCount].Cells[3].Value = fDat.ToString("#.#");
						// Accepting the bound row's changes returns it to Unchanged, so values
						// loaded here are not held as pending edits.
						DataRowView dv = (DataRowView)dataGridViewRegist.Rows[nDataCount].DataBoundItem;
						if (dv != null)
						{
							DataRow dr = dv.Row;
							if (dr != null)
							{
								dr.AcceptChanges();
							}
						}
						// Lets pending window messages run after each row, so the form repaints
						// during a long load.
						Application.DoEvents();
						nAddrX = m_SuperMultiData.InspectionData[i].nAddressX;
						nAddrY = m_SuperMultiData.InspectionData[i].nAddressY;
						// Palette 7 addresses are -1 and never pass this check, so they mark
						// nothing.
						if (CheckPaletteAddress(nAddrX, nAddrY) == true)
						{ m_nInspect[nAddrX, nAddrY] = EXE_REGISTERED; }
						m_DispData[nDataCount].dValue = fDat;
						m_DispData[nDataCount].nAddressX = m_SuperMultiData.InspectionData[i].nAddressX;
						m_DispData[nDataCount].nAddressY = m_SuperMultiData.InspectionData[i].nAddressY;
						nDataCount++;
					}
				}
				else if (((m_dwFunctionMode == RUN_SINGLEFORWARD_MODE) || (m_dwFunctionMode == SuperMultiInspectionForm.SF_REGISTRATION_MODE)) && (m_SuperMultiData.InspectionData[i].nMode == 0))
				{
					dataGridViewRegist.Rows[nDataCount].Cells[2].Value = GetAddressXString(m_SuperMultiData.InspectionData[i].nAddressX);
					dataGridViewRegist.Rows[nDataCount].Cells[1].Value = GetAddressYString(m_SuperMultiData.InspectionData[i].nAddressY);
					fDat = m_SuperMultiData.InspectionData[i].nValue / 10.0;
					// Values of 20 or more are shown with no decimals, such as 250. Smaller values
					// keep one decimal and a leading zero, so 5 shows as 5.0 and 0.5 as 0.5.
					if (fDat >= 20.0)
					{
						dataGridViewRegist.Rows[nDataCount].Cells[3].Value = fDat.ToString("####");
					}
					else
					{
						dataGridViewRegist.Rows[nDataCount].Cells[3].Value = fDat.ToString("#0.0");
					}
					// A mixing value of zero or below is shown blank and kept as -1 in dMixValue.
					if (m_SuperMultiData.InspectionData[i].nMixingVal > 0)
					{
						fMix = m_SuperMultiData.InspectionData[i].nMixingVal / 10.0;
						if (fMix >= 20.0)
						{
							dataGridViewRegist.Rows[nDataCount].Cells[4].Value = fMix.ToString("####");
						}
						else if (fMix > 0)
						{
							dataGridViewRegist.Rows[nDataCount].Cells[4].Value = fMix.ToString("#0.0");
						}
						else
						{
							dataGridViewRegist.Rows[nDataCount].Cells[4].Value = "";
						}
					}
					else
					{
						fMix = -1;
						dataGridViewRegist.Rows[nDataCount].Cells[4].Value = "";
					}
					Application.DoEvents();
					nAddrX = m_SuperMultiData.InspectionData[i].nAddressX;
					nAddrY = m_SuperMultiData.InspectionData[i].nAddressY;
					if (CheckPaletteAddress(nAddrX, nAddrY) == true)
					{ m_nInspect[nAddrX, nAddrY] = EXE_REGISTERED; }
					m_DispData[nDataCount].dValue = fDat;
					m_DispData[nDataCount].dMixValue = fMix;
					m_DispData[nDataCount].nAddressX = m_SuperMultiData.InspectionData[i].nAddressX;
					m_DispData[nDataCount].nAddressY = m_SuperMultiData.InspectionData[i].nAddressY;
					nDataCount++;
				}


			}

			// The first displayed address, if it lies in the palette, is set to state 0 and
			// becomes m_ptSelected.
			if (CheckPaletteAddress(m_DispData[0].nAddressX, m_DispData[0].nAddressY))
			{
				m_nInspect[m_DispData[0].nAddressX, m_DispData[0].nAddressY] = 0;
				m_ptSelected.X = m_DispData[0].nAddressX;
				m_ptSelected.Y = m_DispData[0].nAddressY;
			}

			// Repaints the pattern grid with the new states.
			dGV96PatInspect.Invalidate();
			Application.DoEvents();
		}


		/// <summary>
		/// Checks whether the address lies within the selected palette.
		/// </summary>
		/// <param name="nX">X pos</param>
		/// <param name="nY">Y pos</param>
		/// <returns>true if the address is valid</returns>
		private bool CheckPaletteAddress(int nX, int nY)
		{
			bool result = false;
			int nMaxX = 11;
			int nMaxY = 7;
			// Maximum indices per palette: 1 is 12 by 1, 2 is 8 by 1, 3 is 24 by 16, 4 is 6 by 4,
			// 5 is 3 by 2, and 6 is m_nPaletteX by m_nPaletteY. Any other selection keeps the 12
			// by 8 default.
			if (m_nPaletteSel == 1)
			{
				nMaxX = 11;
				nMaxY = 0;
			}
			else if (m_nPaletteSel == 2)
			{
				nMaxX = 7;
				nMaxY = 0;
			}
			else if (m_nPaletteSel == 3)
			{
				nMaxX = 23;
				nMaxY = 15;
			}
			else if (m_nPaletteSel == 4)
			{
				nMaxX = 5;
				nMaxY = 3;
			}
			else if (m_nPaletteSel == 5)
			{
				nMaxX = 2;
				nMaxY = 1;
			}
			else if (m_nPaletteSel == 7)
			{
				// Bounds of -1 reject every address, so palette 7 never has a valid address.
				nMaxX = -1;
				nMaxY = -1;
			}
			else if (m_nPaletteSel == 6)
			{
				nMaxX = m_nPaletteX - 1;
				nMaxY = m_nPaletteY - 1;
			}

			// For example, with palette 4 the address (5, 3) is valid, while (6, 0) and (0, 4) are
			// not.
			if (nX >= 0 && nX <= nMaxX && nY >= 0 && nY <= nMaxY)
			{
				result = true;
			}
			return result;
		}

		// Checks the grid rows and sets the pattern state of each valid address
		private void CheckGridData()
		{
			int nLoop;
			int nDataAdX;
			int nDataAdY;
			DataGridViewTextBoxCell textboxAdX;
			DataGridViewTextBoxCell textboxAdY;
			double fDat;
			string sData;
			string sDataAdX;
			string sDataAdY;

			// Every row up to GetPaletteMaxNumber is read, so the grid must have at least that
			// many rows.
			int nDataCount = GetPaletteMaxNumber();
			for (nLoop = 0; nLoop < nDataCount; nLoop++)
			{
				textboxAdX = (DataGridViewTextBoxCell)dataGridViewRegist.Rows[nLoop].Cells[2];
				textboxAdY = (DataGridViewTextBoxCell)dataGridViewRegist.Rows[nLoop].Cells[1];
				sData = (string)dataGridViewRegist.Rows[nLoop].Cells[3].Value;
				sDataAdX = (string)textboxAdX.Value;
				sDataAdY = (string)textboxAdY.Value;
				nDataAdX = GetAddressXNumber(sDataAdX);
				nDataAdY = GetAddressYNumber(sDataAdY);

				// The first row without a numeric dispense value ends the scan. If that row is the
				// current row and its address is valid, the address is set to 0.
				if (!Double.TryParse(sData, out fDat))
				{
					if (CheckPaletteAddress(nDataAdX, nDataAdY) == true)
					{
						// When both address cells belong to the current row, this row is the
						// current row; this needs dataGridViewRegist to have a current row.
						DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[2];
						DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[1];
						if ((textboxAdX == cell) && (textboxAdY == cell1))
						{
							m_nInspect[nDataAdX, nDataAdY] = 0;
						}
					}
					break;
				}

				// Only addresses still at -1 are changed, so states set earlier are kept: the
				// current row's address gets 0 and the others get EXE_REGISTERED. Rows below the
				// minimum volume leave the state untouched.
				if (CheckPaletteAddress(nDataAdX, nDataAdY) == true && fDat >= m_dPipettyMinVal)
				{
					if (m_nInspect[nDataAdX, nDataAdY] == -1)
					{
						DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[2];
						DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[1];
						if ((textboxAdX == cell) && (textboxAdY == cell1))
						{
							m_nInspect[nDataAdX, nDataAdY] = 0;
						}
						else
						{
							m_nInspect[nDataAdX, nDataAdY] = EXE_REGISTERED;
						}
					}
				}
			}
		}
		/// <summary>
		/// Performs the same scan as CheckGridData, except that the row ending the scan is not
		/// marked. The current row's address also becomes m_ptSelected.
		/// </summary>
		private void CheckGridDataDel()
		{
			int nLoop;
			int nDataAdX;
			int nDataAdY;
			DataGridViewTextBoxCell textboxAdX, textboxAdY;
			double fDat;
			string sData;
			string sDataAdX;
			string sDataAdY;

			int nDataCount = GetPaletteMaxNumber();
			int nMaxX = GetPaletteMaxXSize() - 1;
			int nMaxY = GetPaletteMaxYSize() - 1;
			// A negative row count leaves every state as it is.
			if (nDataCount < 0)
			{
				return;
			}

			for (nLoop = 0; nLoop < nDataCount; nLoop++)
			{
				textboxAdX = (DataGridViewTextBoxCell)dataGridViewRegist.Rows[nLoop].Cells[2];
				textboxAdY = (DataGridViewTextBoxCell)dataGridViewRegist.Rows[nLoop].Cells[1];
				sData = (string)dataGridViewRegist.Rows[nLoop].Cells[3].Value;
				sDataAdX = (string)textboxAdX.Value;
				sDataAdY = (string)textboxAdY.Value;
				nDataAdX = GetAddressXNumber(sDataAdX);
				nDataAdY = GetAddressYNumber(sDataAdY);

				// Both exits end the method, so the scan stops at the first row without a numeric
				// value, whatever its address.
				if (!Double.TryParse(sData, out fDat))
				{
					if (nDataAdX < 0 || nDataAdX > nMaxX || nDataAdY < 0 || nDataAdY > nMaxY)
					{
						break;
					}
					return;
				}
				if (CheckPaletteAddress(nDataAdX, nDataAdY) == true && fDat >= m_dPipettyMinVal)
				{
					if (m_nInspect[nDataAdX, nDataAdY] == -1)
					{
						DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[2];
						DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[1];
						if ((textboxAdX == cell) && (textboxAdY == cell1))
						{
							m_nInspect[nDataAdX, nDataAdY] = 0;
							m_ptSelected.X = nDataAdX;
							m_ptSelected.Y = nDataAdY;
						}
						else
						{
							m_nInspect[nDataAdX, nDataAdY] = EXE_REGISTERED;
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like CheckGridData but scans every row without stopping at blank ones. A row
		/// without a numeric value but with a valid address is set outright, overwriting its state.
		/// Numeric rows at or above the minimum change only while still -1. The current row's
		/// address gets 0, and other addresses get EXE_REGISTERED.
		/// </summary>
		private void ReSetGridData()
		{
			int nLoop;
			int nDataAdX;
			int nDataAdY;
			DataGridViewTextBoxCell textboxAdX;
			DataGridViewTextBoxCell textboxAdY;
			double fDat;
			string sData;
			string sDataAdX;
			string sDataAdY;

			int nDataCount = GetPaletteMaxNumber();
			// The current row's cells are read once before the loop, so dataGridViewRegist must
			// have a current row.
			DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[2];
			DataGridViewTextBoxCell cell1 = (DataGridViewTextBoxCell)dataGridViewRegist.CurrentRow.Cells[1];
			for (nLoop = 0; nLoop < nDataCount; nLoop++)
			{
				textboxAdX = (DataGridViewTextBoxCell)dataGridViewRegist.Rows[nLoop].Cells[2];
				textboxAdY = (DataGridViewTextBoxCell)dataGridViewRegist.Rows[nLoop].Cells[1];
				sData = (string)dataGridViewRegist.Rows[nLoop].Cells[3].Value;
				sDataAdX = (string)textboxAdX.Value;
				sDataAdY = (string)textboxAdY.Value;
				nDataAdX = GetAddressXNumber(sDataAdX);
				nDataAdY = GetAddressYNumber(sDataAdY);

				if (!Double.TryParse(sData, out fDat))
				{
					if (CheckPaletteAddress(nDataAdX, nDataAdY) == true)
					{
						if ((textboxAdX == cell) && (textboxAdY == cell1))
						{
							m_nInspect[nDataAdX, nDataAdY] = 0;
						}
						else
						{
							m_nInspect[nDataAdX, nDataAdY] = EXE_REGISTERED;
						}
					}
				}
				else if (CheckPaletteAddress(nDataAdX, nDataAdY) == true && fDat >= m_dPipettyMinVal)
				{
					if (m_nInspect[nDataAdX, nDataAdY] == -1)
					{
						if ((textboxAdX == cell) && (textboxAdY == cell1))
						{
							m_nInspect[nDataAdX, nDataAdY] = 0;
						}
						else
						{
							m_nInspect[nDataAdX, nDataAdY] = EXE_REGISTERED;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears m_bLogSave; EndMakeLogFile sets it back to true.
		/// </summary>
		private void PrepareMakeLogFile()
		{
			m_bLogSave = false;
		}

		private void EndMakeLogFile()
		{
			m_bLogSave = true;
		}
	}
}
