/*
 * Keeps a challan/invoice grid and its totals in step with user edits and deletions, and sets the
 * form up each time it is activated. FillSetChargesAndTotalNew copies the header's subtotals,
 * charges, taxes, round-off and bill amount from ObjOrder into a fixed block at the bottom of
 * dataGridView1. Cell edits and row deletions re-run AmiGridView.InvoiceGridCalculate_GST on the
 * grid, gated by blnGridChanged except after a completed delete, and the edit path copies the
 * bottom-right total into txtTotal. Only rows whose column 10 holds "I" can be deleted, never
 * while Flag is "E", and surviving "I" rows are renumbered afterwards. Every non-empty method
 * except FillSetChargesAndTotalNew catches any exception, shows it in a message box and writes it
 * to the exception log with the same "Err ~ form ~ method()" format.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {

        /// <summary>
        /// Writes into the last 33 grid rows, addressed from the bottom, so the item rows above can
        /// grow without moving the block. From the top the layout is TotalAmt01, Charges01-05,
        /// TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10, TotalAmt05,
        /// Charges11-15, TotalAmt06, RoundOff, BillAmt (1+5+1+5+1+5+1+5+1+5+1+1+1 = 33 rows). With
        /// 40 rows, rows 0-6 are items and the block starts at row 7. Fewer than 33 rows gives a
        /// negative index, and since there is no try here, the exception goes to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {

            // The top row of the block only takes an amount in column 35. It gets no description
            // or percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ((baseChallan)ObjOrder).TotalAmt01__IM_TotalAmt01.ToString();
            // Each charge or tax row takes its description in column 3 and its amount in column
            // 35. Its percentage goes through ReversSetChargesPerc with the row index rather than
            // being written here. If any of these properties returns null, its ToString call
            // throws.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ((baseChallan)ObjOrder).Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ((baseChallan)ObjOrder).Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ((baseChallan)ObjOrder).Charges01Amt__IM_Charges01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ((baseChallan)ObjOrder).Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ((baseChallan)ObjOrder).Charges02Perc__IM_Charges02Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 31].Value = ((baseChallan)ObjOrder).Charges02Amt__IM_Charges02Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ((baseChallan)ObjOrder).Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ((baseChallan)ObjOrder).Charges03Perc__IM_Charges03Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 30].Value = ((baseChallan)ObjOrder).Charges03Amt__IM_Charges03Amt.ToString();


            dataGridView1[3,dataGridView1.Rows.Count - 29].Value = ((baseChallan)ObjOrder).Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ((baseChallan)ObjOrder).Charges04Perc__IM_Charges04Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 29].Value = ((baseChallan)ObjOrder).Charges04Amt__IM_Charges04Amt.ToString();



            dataGridView1[3,dataGridView1.Rows.Count - 28].Value = ((baseChallan)ObjOrder).Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ((baseChallan)ObjOrder).Charges05Perc__IM_Charges05Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 28].Value = ((baseChallan)ObjOrder).Charges05Amt__IM_Charges05Amt.ToString();



            // The second subtotal sits between the first five charges and the first five taxes. It
            // occupies row Count-27.
            dataGridView1[35,dataGridView1.Rows.Count - 27].Value = ((baseChallan)ObjOrder).TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3,dataGridView1.Rows.Count - 26].Value = ((baseChallan)ObjOrder).Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ((baseChallan)ObjOrder).Tax01Perc__IM_Tax01Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 26].Value = ((baseChallan)ObjOrder).Tax01Amt__IM_Tax01Amt.ToString();


            dataGridView1[3,dataGridView1.Rows.Count - 25].Value = ((baseChallan)ObjOrder).Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ((baseChallan)ObjOrder).Tax02Perc__IM_Tax02Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 25].Value = ((baseChallan)ObjOrder).Tax02Amt__IM_Tax02Amt.ToString();


            // The description property here is Tax03Des__IM_Tax03Desc, spelled differently from
            // the other tax descriptions. Keep it as is when editing.
            dataGridView1[3,dataGridView1.Rows.Count - 24].Value = ((baseChallan)ObjOrder).Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ((baseChallan)ObjOrder).Tax03Perc__IM_Tax03Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 24].Value = ((baseChallan)ObjOrder).Tax03Amt__IM_Tax03Amt.ToString();


            dataGridView1[3,dataGridView1.Rows.Count - 23].Value = ((baseChallan)ObjOrder).Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ((baseChallan)ObjOrder).Tax04Perc__IM_Tax04Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 23].Value = ((baseChallan)ObjOrder).Tax04Amt__IM_Tax04Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ((baseChallan)ObjOrder).Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ((baseChallan)ObjOrder).Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ((baseChallan)ObjOrder).Tax05Amt__IM_Tax05Amt.ToString();


            // Third subtotal, placed after Tax01-05 and before Charges06-10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ((baseChallan)ObjOrder).TotalAmt03__IM_TotalAmt03.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ((baseChallan)ObjOrder).Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ((baseChallan)ObjOrder).Charges06Perc__IM_Charges06Perc);
            dataGridView1[35,dataGridView1.Rows.Count - 20].Value = ((baseChallan)ObjOrder).Charges06Amt__IM_Charges06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ((baseChallan)ObjOrder).Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ((baseChallan)ObjOrder).Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ((baseChallan)ObjOrder).Charges07Amt__IM_Charges07Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ((baseChallan)ObjOrder).Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ((baseChallan)ObjOrder).Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ((baseChallan)ObjOrder).Charges08Amt__IM_Charges08Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ((baseChallan)ObjOrder).Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ((baseChallan)ObjOrder).Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ((baseChallan)ObjOrder).Charges09Amt__IM_Charges09Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ((baseChallan)ObjOrder).Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ((baseChallan)ObjOrder).Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ((baseChallan)ObjOrder).Charges10Amt__IM_Charges10Amt.ToString();



            // Fourth subtotal, after Charges06-10 and before Tax06-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ((baseChallan)ObjOrder).TotalAmt04__IM_TotalAmt04.ToString();

            // The description properties for taxes 06-10 start with a lowercase "tax", unlike
            // their Perc and Amt properties.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((baseChallan)ObjOrder).tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ((baseChallan)ObjOrder).Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ((baseChallan)ObjOrder).Tax06Amt__IM_Tax06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((baseChallan)ObjOrder).tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ((baseChallan)ObjOrder).Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ((baseChallan)ObjOrder).Tax07Amt__IM_Tax07Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((baseChallan)ObjOrder).tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ((baseChallan)ObjOrder).Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ((baseChallan)ObjOrder).Tax08Amt__IM_Tax08Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ((baseChallan)ObjOrder).tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ((baseChallan)ObjOrder).Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ((baseChallan)ObjOrder).Tax09Amt__IM_Tax09Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ((baseChallan)ObjOrder).tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ((baseChallan)ObjOrder).Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ((baseChallan)ObjOrder).Tax10Amt__IM_Tax10Amt.ToString();


            // Fifth subtotal, after Tax06-10 and before Charges11-15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ((baseChallan)ObjOrder).TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ((baseChallan)ObjOrder).Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ((baseChallan)ObjOrder).Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ((baseChallan)ObjOrder).Charges11Amt__IM_Charges11Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ((baseChallan)ObjOrder).Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ((baseChallan)ObjOrder).Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ((baseChallan)ObjOrder).Charges12Amt__IM_Charges12Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ((baseChallan)ObjOrder).Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ((baseChallan)ObjOrder).Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ((baseChallan)ObjOrder).Charges13Amt__IM_Charges13Amt.ToString();



            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ((baseChallan)ObjOrder).Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ((baseChallan)ObjOrder).Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ((baseChallan)ObjOrder).Charges14Amt__IM_Charges14Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ((baseChallan)ObjOrder).Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ((baseChallan)ObjOrder).Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ((baseChallan)ObjOrder).Charges15Amt__IM_Charges15Amt.ToString();




            // The last three rows hold the final subtotal, the round-off and, in the very last
            // row, the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ((baseChallan)ObjOrder).TotalAmt06__IM_TotalAmt06.ToString();


            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ((baseChallan)ObjOrder).RoundOff__IM_RndOff.ToString();



            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ((baseChallan)ObjOrder).BillAmt__IM_BillAmt.ToString();


        }

		private void gbMain_Enter(object sender, EventArgs e)
		{

		}
 

        
        #region dataGridView1_CellValueChanged
        /// <summary>
        /// Recalculates the whole grid after any cell change, but only while blnGridChanged is
        /// true. Writes made while the flag is false do not trigger a recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
            try
            {
                if (blnGridChanged == true)
                {

                    // The grid is passed by ref to the GST calculation, which is expected to
                    // update the grid before the total is read back below.
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int intR = dataGridView1.Rows.Count;
                    // The displayed total is read from column 55 of the last row, not from column
                    // 35 where FillSetChargesAndTotalNew writes amounts. A null cell value makes
                    // ToString throw, and the catch below reports it.
                    txtTotal.Text = dataGridView1[55, intR - 1].Value.ToString();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
		}
        #endregion

		

         #region dataGridView1_UserDeletingRow
        /// <summary>
        /// Runs before WinForms removes a user-deleted row. Setting e.Cancel keeps the row, and
        /// making it visible again keeps it on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E" no row may be deleted, whatever its type.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row checked is the row being deleted, e.Row.
                int intR = e.Row.Index;
                String aSaveRecord = "";
                // Column 10 marks the row type, and only "I" rows may go on to the confirmation
                // step. Any other value cancels the delete.
                if (dataGridView1[10, intR].Value.ToString() == "I")
                {
                    aSaveRecord = "T";
                }

                if (aSaveRecord == "T")
                {
                    // The name logged is the formatted value of the grid's current cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Hands over to the confirmation prompt, which can still cancel the delete
                    // through the same event args.
                    Delete_RowFrom_ItemGridView(sender, e);
                }

                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

		
		  #region Delete_IteFrom_INvoiceGridView1
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        #endregion

        #region Delete_RowFrom_ItemGridView
        /// <summary>
        /// Asks the user to confirm a delete raised from UserDeletingRow. On Yes it lets the delete
        /// go ahead and, if blnGridChanged is set, recalculates while the row is still in the grid.
        /// The recalculation without the row happens in UserDeletedRow.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
		{


            try
            {

                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {

                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                        }
                        break;
                    case DialogResult.No:
                        // Cancelling here stops the pending removal in the grid that raised
                        // UserDeletingRow.
                        e.Cancel = true;
                        // e.Cancel was set on the line above, so this branch always runs.
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }
        #endregion

		
		 #region Fill_SequenceNo
        /// <summary>
        /// Puts each "I" row's own grid index into column 0 as its sequence number. Numbering
        /// starts at 0, and rows of other types are skipped without closing the gap. For example,
        /// "I" rows at indices 0, 1 and 3 get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {

                Int64 aCntRow = dataGridView1.Rows.Count;

                for (int j = 0; j < aCntRow; j++)
                {
                    // A null value in column 10 throws here, and the catch ends the loop with
                    // later rows left unnumbered.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        dataGridView1[0, j].Value = j;

                    }
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }




        }
		#endregion
		
		/// <summary>
		/// Runs after the row has been removed. It recalculates without checking blnGridChanged and
		/// then renumbers the remaining "I" rows, so the numbers match the new row positions.
		/// </summary>
		private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			
			try{
				
				AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
				
				Fill_SequenceNo();
				
			}
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

        #region frmGSRKTTNew_Activated
        /// <summary>
        /// Activated is raised every time the form becomes the active window, including after a
        /// modal dialog such as the transport list closes. This whole sequence, including
        /// AddColumns and Clear_Controls, therefore runs again on each reactivation.
        /// </summary>
        private void frmGSRKTTNew_Activated(object sender, EventArgs e)
        {

            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");               
                AmiTheme2016.ApplyTheme(this); 
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Setting CancelButton makes the Esc key click btnCancel.
                CancelButton = btnCancel;

                alstcustomerNew.Focus();

                AddColumns();

                Clear_Controls();


                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();
                // Reads the custmoreFlag key, spelled as in the INI file, from the SalesInvoiceNew
                // section of the company INI, defaulting to "F". It is only used when SaveFlag is
                // not "New".
                String aCustFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {

                    // With the flag at "T", an existing record keeps its customer locked. Either
                    // way the cursor goes to txtLrNo.
                    if (aCustFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }

                }
                // txtTotal is made editable and given a bold maroon, right-aligned style on every
                // activation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print-preview box ends up checked unless the PrintPriview key in
                // SalesInvoiceNew holds something other than "T". A missing key counts as "T".
                String aPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (aPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // The rate box is reset to "0" on every activation.
                txtRate.Text = "0";
                // This is the last Focus call in the method, so focus ends on cmbSales.
                cmbSales.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

		
		#region Focus_Function
        /// <summary>
        /// Moves keyboard focus to the item picker. Any exception from Focus is shown and logged.
        /// </summary>
        public void Focus_Function()
        {
            try
            {


                alstItem.Focus();

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
		
		
		#region txtPcs_KeyPress
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
		{
			
			
		}
        #endregion

		
		  #region txtRate_KeyPress
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
		{
			
			try 
			{
				// Passes the rate box by ref to KeyPressValidation, which receives the key event
				// to check.
				KeyPressValidation( ref txtRate, e);
			}
			
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		
		private void alstcustomerNew_Load(object sender, EventArgs e)
		{

		}

		private void alstAgent_Load(object sender, EventArgs e)
		{

		}

		private void gbWork_Enter(object sender, EventArgs e)
		{

		}

       
		
		#region btnTransport_Click
        /// <summary>
        /// Fills a list dialog with the transport entries of keyword list 12 and shows it modally.
        /// The chosen item's text is copied into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem selItem;
            ABM_6.MDI.frmList aLst1 = new ABM_6.MDI.frmList();
            aLst1.strKeyCode = "Transport";
            aLst1.Text = "Transport";
            // The key number 12 given to the dialog must match the list number passed to FillList
            // below.
            aLst1.intKeyNo = 12;
            List<Keyword> aItems = new List<Keyword>();
            aItems = Program.ObjKeywordDL.FillList(12);
            List<AmisysItem> myitems = new List<AmisysItem>();
            for (int i = 0; i < aItems.Count; i++)
            {
                // Each keyword becomes a list item from its KeyValue and its GrpNo, cast to long.
                myitems.Add(new AmisysItem(aItems[i].KeyValue__Z_KeyValue, (long)aItems[i].GrpNo__Z_GrpNo ));
            }
            aLst1.Myitems = myitems;
            // txtTransport.Location is relative to the text box's parent container. The dialog is
            // offset 20 pixels to the right of it and sized 320 by 350.
            aLst1.X_Axis = txtTransport.Location.X + 20;
            aLst1.Y_Axis = txtTransport.Location.Y ;
            aLst1.W_Width = 320;
            aLst1.H_Height = 350;
            aLst1.ShowDialog();
            selItem = aLst1.SelItem;
            // If SelItem is null, reading Text throws, and the error is shown and logged instead
            // of changing txtTransport.
            txtTransport.Text = selItem.Text;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
		
		
		#region txtChallanNo_Enter
        private void txtChallanNo_Enter(object sender, EventArgs e)
		{
			
			try
			{
				// Selecting all the text on entry means typing replaces the old challan number
				// instead of appending to it.
				txtChallanNo.SelectAll();
			}
			
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		
		
		#region txtLrNo_Enter
        private void txtLrNo_Enter(object sender, EventArgs e)
		{
			
			try
			{
				// Selects all the text on entry so new input overwrites the LR number.
				txtLrNo.SelectAll();
			}
			
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		
		#region txtNoOfBales_Enter
        private void txtNoOfBales_Enter(object sender, EventArgs e)
		{
			
			try 
			{
				// Selects all the text on entry so a new bale count overwrites the old one.
				txtNoOfBales.SelectAll();
			}
			
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }
        #endregion
		
		#region btnAdd_Leave
        private void btnAdd_Leave(object sender, EventArgs e)
		{
			
		}
        #endregion
		
		#region cmbGroup_KeyPress
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
		{
			
			
		}
        #endregion

        #region frmGSRKTTNew_KeyPress
        /// <summary>
        /// Turns Enter into Tab so pressing Enter moves to the next control in tab order. The form
        /// only sees key presses ahead of its controls when KeyPreview is set.
        /// </summary>
        private void frmGSRKTTNew_KeyPress(object sender, KeyPressEventArgs e)
		{
			
			try
			{

				if(e.KeyChar=='\r')
				{
					SendKeys.Send("{TAB}");

				}
			}
			
			
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion
		
		
		#region alstcustomerNew_KeyPress
        /// <summary>
        /// Enter in the customer picker also moves focus on by sending a Tab.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
		{
			
			
			try
			{

				if(e.KeyChar=='\r')
				{
					SendKeys.Send("{TAB}");

				}
			}
			
			
			catch(Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
		#endregion

		
		
		private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
		{


		}

		private void alstDesign_Load(object sender, EventArgs e)
		{

		}

		

		private void txtPcs_TextChanged(object sender, EventArgs e)
		{

		}

		private void txtNoOfBales_TextChanged(object sender, EventArgs e)
		{

		}

		private void alstItem_Load(object sender, EventArgs e)
		{

		}

		#region alstItem_ShowList
        /// <summary>
        /// Only sets up alstItem: its position relative to gbWork, the item group, the company
        /// object and the search flag. Nothing here opens the list.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // Needs cmbGroup to have a selected AmisysItem. With no selection, SelectedItem is
                // null and this line throws, so the properties after it stay unset.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw INI string from Common/ItemFilter, defaulting to
                // "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        #endregion

		

	}
}
