/*
 * Loads an invoice's charge and tax figures into the entry grid and handles that grid's events.
 * FillSetChargesAndTotalNew copies six running totals, fifteen charges, ten taxes, the round-off
 * and the bill amount into a fixed block of 33 rows at the bottom of dataGridView1, each row found
 * by its offset from Rows.Count. When blnGridChanged is set, the value-change and current-cell
 * events recalculate the grid through AmiGridView.InvoiceGridCalculate and copy the last row's
 * columns 28 and 35 into txtP and txtTotal. Cell entry sets the whole grid's ReadOnly flag from
 * the row's column 10 marker, and the payment-days box sets the due date. Every method catches its
 * exceptions, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
namespace ABM_6.Forms.InvoiceP
{
	public partial class frmPurchaseInvoiceNewForLornelio : Form
	{
		/// <summary>
		/// Rows are addressed from the bottom. Rows.Count-33 is TotalAmt01, -32 to -28 are charges
		/// 1 to 5, -27 is TotalAmt02, -26 to -22 are taxes 1 to 5, -21 is TotalAmt03, -20 to -16
		/// are charges 6 to 10, -15 is TotalAmt04, -14 to -10 are taxes 6 to 10, -9 is TotalAmt05,
		/// -8 to -4 are charges 11 to 15, -3 is TotalAmt06, -2 is the round-off and -1 is the bill
		/// amount. For example, with 40 rows the block starts at row 7 and the bill amount lands in
		/// row 39.
		/// </summary>
		private void FillSetChargesAndTotalNew()
		{
			try
			{
				// Column 35 holds amounts and column 3 holds descriptions. Total rows get only an
				// amount. A grid with fewer than 33 rows gives a negative index here, which
				// throws, so nothing is written.
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = (object)this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = (object)this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
				// The percentage goes through ReversSetChargesPerc with the row index rather than
				// into a cell directly. The stored amount is written on the next line, after that
				// call, so if the call also touches column 35, the stored amount replaces what it
				// wrote.
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = (object)this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = (object)this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = (object)this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = (object)this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = (object)this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = (object)this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = (object)this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = (object)this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = (object)this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
				// Each subtotal row separates one group of five charges or taxes from the next.
				// Adding a line to a group would shift every offset above it.
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = (object)this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = (object)this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = (object)this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = (object)this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = (object)this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = (object)this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = (object)this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = (object)this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = (object)this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = (object)this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = (object)this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
				// TotalAmt03 sits between the first tax group and the second charge group.
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = (object)this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = (object)this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = (object)this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = (object)this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = (object)this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = (object)this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = (object)this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = (object)this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = (object)this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = (object)this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = (object)this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
				// TotalAmt04 sits between charges 6 to 10 and taxes 6 to 10.
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = (object)this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = (object)this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = (object)this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = (object)this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = (object)this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = (object)this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = (object)this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = (object)this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = (object)this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = (object)this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = (object)this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
				// TotalAmt05 sits between taxes 6 to 10 and charges 11 to 15.
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = (object)this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = (object)this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = (object)this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = (object)this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = (object)this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = (object)this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = (object)this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = (object)this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = (object)this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
				this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = (object)this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
				this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = (object)this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = (object)this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
				// The round-off and the bill amount fill the last two rows. The handlers below
				// read columns 28 and 35 of the last row as the grid's result.
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = (object)this.ObjInvoice.RoundOff__IM_RndOff.ToString();
				this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = (object)this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
			}
			catch (Exception ex)
			{
				// An exception partway through stops the remaining writes, and the rows already
				// filled keep their new values. The message joins the form name, the method name,
				// the exception message and its source with "~" and ":" separators. The same text
				// is shown to the user and then logged.
				this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// This recalculation runs on every cell value change, including changes made by
		/// InvoiceGridCalculate itself, but only while blnGridChanged is true.
		/// </summary>
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// When blnGridChanged is false the handler returns at once. Code can then write
				// grid cells without each write triggering a recalculation.
				if (!this.blnGridChanged)
					return;
				// The grid is passed by ref with the argument "F". The result is then read back
				// from the grid's last row, not from a return value.
				AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
				int rowIndex = this.dataGridView1.Rows.Count;
				// The last row is the bill-amount row in the layout that FillSetChargesAndTotalNew
				// fills. A null cell or an empty grid throws here, and the catch block reports it.
				this.txtP.Text = this.dataGridView1[28, rowIndex - 1].Value.ToString();
				this.txtTotal.Text = this.dataGridView1[35, rowIndex - 1].Value.ToString();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Sets the due date to the invoice date plus the entered days. The invoice date is the
		/// base, so a second change replaces the previous result rather than adding to it. For
		/// example, 10 then 100 typed in one keystroke at a time gives the invoice date+10 and
		/// then the invoice date+100 days.
		/// </summary>
		private void txtPaymtDays_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Only the exact texts "" and "0" take the else branch. "00" parses to 0 and gives
				// the invoice date itself, while "0" gives today.
				if (this.txtPaymtDays.Text != "" && this.txtPaymtDays.Text != "0")
				{
					DateTime dateTime = this.dtpInvoiceDate.Value.Date;
					// Text that is not an integer, such as "5a", throws FormatException, and the
					// catch block reports it. A negative number such as "-5" parses and moves the
					// due date 5 days before the invoice date.
					int int32 = int.Parse(this.txtPaymtDays.Text);
					// ToShortDateString uses the current culture. Setting the picker text relies
					// on that format parsing back.
					this.dtpPymtDueDate.Text = dateTime.AddDays((double)int32).ToShortDateString();
				}
				else
				{
					// The fallback is today's date, not the invoice date. With an invoice dated in
					// the past, clearing the box moves the due date to today.
					this.dtpPymtDueDate.Text = DateTime.Today.ToShortDateString();
				}
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		private void dataGridView1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				// The caption is set before the row is loaded. If Fill_Controls_From_GridView
				// throws, the button still reads "Edit".
				this.btnAdd.Text = "Edit";
				this.Fill_Controls_From_GridView();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// ReadOnly is a grid-wide flag, so each cell entry resets it for the cell just entered.
		/// </summary>
		private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				DataGridViewCell currentCell = this.dataGridView1.CurrentCell;
				int index = this.dataGridView1.Rows.Count;
				int columnIndex = currentCell.ColumnIndex;
				int rowIndex = currentCell.RowIndex;
				// A row with no column 10 value returns before ReadOnly is touched, so the grid
				// keeps whatever state the previous cell left.
				if (this.dataGridView1[10, rowIndex].Value == null)
					return;
				// Column 34 is editable only on rows other than the last one whose column 10
				// marker is not "I". Entering any other cell first makes the grid read-only. For
				// example, column 34 on row 5 with marker "C" is editable, while column 34 on the
				// last row is not.
				if (columnIndex == 34 && rowIndex != index - 1 && this.dataGridView1[10, rowIndex].Value.ToString() != "I")
					this.dataGridView1.ReadOnly = false;
				else
					this.dataGridView1.ReadOnly = true;
				// This check runs after the line above, so it can undo the read-only setting.
				// Column 36 on a row marked "I", the last row included, is made editable again.
				if (columnIndex != 36 || !(this.dataGridView1[10, rowIndex].Value.ToString() == "I"))
					return;
				this.dataGridView1.ReadOnly = false;
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}

		/// <summary>
		/// Moving the current cell runs the same recalculation and copy to txtP and txtTotal as a
		/// value change, under the same blnGridChanged gate.
		/// </summary>
		private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				if (!this.blnGridChanged)
					return;
				// The totals box is refreshed on every cell move, even when no value changed.
				AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
				int rowIndex = this.dataGridView1.Rows.Count;
				// Column 28 of the last row goes to txtP and column 35 to txtTotal. An empty grid
				// gives row index -1 and throws, and the catch block shows and logs it.
				this.txtP.Text = this.dataGridView1[28, rowIndex - 1].Value.ToString();
				this.txtTotal.Text = this.dataGridView1[35, rowIndex - 1].Value.ToString();
			}
			catch (Exception ex)
			{
				this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(this.LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
			}
		}
	}
}
