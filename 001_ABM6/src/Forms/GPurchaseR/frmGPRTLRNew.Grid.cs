/*
 * Fills and drives the grid of pending references for the selected party on this form.
 * Fill_PendingBill reads the pending references and inserts each one as a pink row above the
 * grid's last row, which holds the totals. A click in column 1 of a body row toggles that row's
 * tick and sets its receipt amount from column 11 of rows 1 and 2 and from column 20 of the
 * clicked row. The blnGridChanged flag, shared with the value-changed handler, decides whether the
 * grid is recalculated and its total copied into txtRecAmt. Entering a cell switches the whole
 * grid between read-only and editable, and dataGridView1_DataError suppresses some formatting
 * errors when the cell value is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyncModels;
using ABM6_reference;
using ABM6_Account;

namespace ABM_6.Forms.GPurchaseR
{
	public partial class frmGPRTLRNew : Form
	{
		#region << Fill Pending bill >>

		public void Fill_PendingBill()
		{
			try
			{
				List<referenceM> objref = new List<referenceM>();
				// The count of the returned list sets how many rows the loop below inserts.
				objref = new referenceM(Program.MyCmp2, Program.oGlobal).Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "P", "", "");
				int i = objref.Count;

				this.Set_DataGridView();
				for (int k = 0; k < i; k++)
				{
					// The insert index is re-read on every pass, so each record lands just above
					// the last row and records keep their read order; with 5 rows and two records,
					// they go in at 4 and then at 5.
					int row = this.DataGridView2.Rows.Count - 1;

					// Insert above the last (total) row
					this.DataGridView2.Rows.Insert(row, 1);

					this.DataGridView2[(int)REFNewEntry1.Enter, row].Value = "P";
					// A new checkbox cell replaces whatever cell the column had in this row, and
					// it starts unticked.
					DataGridViewCheckBoxCell cb = new DataGridViewCheckBoxCell();
					this.DataGridView2.Rows[row].Cells[(int)REFNewEntry1.cb] = cb;
					this.DataGridView2[(int)REFNewEntry1.cb, row].Value = false;

					this.DataGridView2[(int)REFNewEntry1.ID, row].Value = objref[k].Id__R_Id;
					this.DataGridView2[(int)REFNewEntry1.Type, row].Value = objref[k].Type__R_Type;
					this.DataGridView2[(int)REFNewEntry1.ReferenceName, row].Value = objref[k].No__R_No;
					this.DataGridView2[(int)REFNewEntry1.OrderNo, row].Value = "";
					this.DataGridView2[(int)REFNewEntry1.Date, row].Value = objref[k].Date__R_Date;
					this.DataGridView2[(int)REFNewEntry1.OrderDt, row].Value = "";
					this.DataGridView2[(int)REFNewEntry1.NetAmt, row].Value = objref[k].Amount__R_Amt;
					this.DataGridView2[(int)REFNewEntry1.AmtRcvd, row].Value = objref[k].TotalAmountRcvd;
					this.DataGridView2[(int)REFNewEntry1.AmtPnd, row].Value = objref[k].AmountPending;

					this.DataGridView2.Rows[row].DefaultCellStyle.BackColor = Color.Pink;
				}
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region <<  Cell Click >>
		private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				string tick = "F";
				// Rows 0 to 2 and the last row are never toggled, and only a click in column 1
				// acts.
				if (e.RowIndex > 2 && this.DataGridView2.Rows.Count - 1 != e.RowIndex)  // Not for Last Row
				{
					if (e.ColumnIndex == 1)
					{
						blnGridChanged = true;
						double dTotRcptToBeSetDr = 0;
						double dRowRcptToBeSetA = 0;
						double dRowOnBillPndngAmt = 0;
						double dRowRcptToBeSetAFromGrd = 0;

						// Null or empty cells count as 0. Row 1 column 11 is the cap, row 2 column
						// 11 is the amount still to place, column 20 of the clicked row is its
						// pending amount, and the last row's column 11 is the grid total.
						if (this.DataGridView2[11, 1].Value != null && this.DataGridView2[11, 1].Value.ToString() != "")
							dTotRcptToBeSetDr = double.Parse(this.DataGridView2[11, 1].Value.ToString());

						if (this.DataGridView2[11, 2].Value != null && this.DataGridView2[11, 2].Value.ToString() != "")
							dRowRcptToBeSetA = double.Parse(this.DataGridView2[11, 2].Value.ToString());

						if (this.DataGridView2[20, e.RowIndex].Value != null && this.DataGridView2[20, e.RowIndex].Value.ToString() != "")
							dRowOnBillPndngAmt = double.Parse(this.DataGridView2[20, e.RowIndex].Value.ToString());

						if (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null && this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString() != "")
							dRowRcptToBeSetAFromGrd = double.Parse(this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString());

						// When the grid total already exceeds the cap, the row is reset to 0 and
						// unticked with the flag off, so the value-changed handler skips
						// recalculating halfway through. It then recalculates once by an explicit
						// call.
						if (dRowRcptToBeSetAFromGrd > dTotRcptToBeSetDr)
						{
							blnGridChanged = false;
							this.DataGridView2[(int)REFNewEntry1.RcptAmt_TxfrRef, e.RowIndex].Value = "0";
							this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value = false;
							blnGridChanged = true;
							this.DataGridView2_CellValueChanged(sender, e);
							return;
						}

						// The tick may be held as "0"/"1" or as a boolean string, so both forms
						// are checked. A row is never ticked while the amount to place is 0.
						if (this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value.ToString() == "0")
						{
							if (dRowRcptToBeSetA == 0)
								return;

							this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value = true;
							tick = "T";
						}
						else if (!(Convert.ToBoolean(this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value.ToString())))
						{
							if (dRowRcptToBeSetA == 0)
								return;

							this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value = true;
							tick = "T";
						}
						else
						{
							if (this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value.ToString() == "1")
							{
								this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value = false;
								tick = "F";
							}
							else if (Convert.ToBoolean(this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value.ToString()))
							{
								this.DataGridView2[(int)REFNewEntry1.cb, e.RowIndex].Value = false;
								tick = "F";
							}
						}

						if (tick == "T")
						{
							// The row takes the smaller of the amount to place and its pending
							// amount; with 500 to place and 300 pending it takes 300, with 200 to
							// place it takes 200.
							if (dRowRcptToBeSetA >= dRowOnBillPndngAmt)
								this.DataGridView2[(int)REFNewEntry1.RcptAmt_TxfrRef, e.RowIndex].Value = dRowOnBillPndngAmt.ToString();
							else
								this.DataGridView2[(int)REFNewEntry1.RcptAmt_TxfrRef, e.RowIndex].Value = dRowRcptToBeSetA.ToString();
						}
						else
							this.DataGridView2[(int)REFNewEntry1.RcptAmt_TxfrRef, e.RowIndex].Value = 0;
					}
				}
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion 

		#region << Cell Value Changed >>
		private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (blnGridChanged)
				{
					// Runs only while blnGridChanged is true, then copies the last row's column 11
					// total into txtRecAmt.
					Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

					if (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null)
						this.txtRecAmt.Text = this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString();
				}
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region << Cell Enter >>
		private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				DataGridViewCell c = DataGridView2.CurrentCell;
				int RTn = DataGridView2.Rows.Count;
				int Col = c.ColumnIndex;
				int Row = c.RowIndex;

				// ReadOnly is set on the whole grid on each entry. Rows 0 to 2 and the last row
				// are locked, and body rows are editable only past column 10 and before the last
				// column.
				if (Row == 0 || Row == 1 || Row == 2 || Row == RTn - 1)
				{
					DataGridView2.ReadOnly = true;
					return;
				}

				if (Col <= 10 || Col == this.DataGridView2.Columns.Count - 1) // Disable From Type to Saled by
				{
					DataGridView2.ReadOnly = true;
					return;
				}
				this.DataGridView2.ReadOnly = false;
			}
			catch (Exception Ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		#region << Data Error >>
		private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Errors are matched by exact exception message text and suppressed only when the cell
			// value is null. Anything else keeps the grid's default error handling.
			if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
			{
				object obj = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				if (obj == null)
				{
					e.ThrowException = false;
				}
			}
			else if (e.Exception.Message == " is not a valid value for Boolean.")
			{
				object obj = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				if (obj == null)
				{
					e.ThrowException = false;
					return;
				}
			}


			// This check is reached after the first branch too. Only the Boolean branch returns
			// early.
			if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
			{
				object obj = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
				if (obj == null)
				{
					e.ThrowException = false;
				}
			}
		}
		#endregion
	}
}
