/*
 * Grid logic for the invoice form. It copies an order's charge, tax, subtotal, round-off and bill
 * figures into fixed rows counted back from the end of dataGridView1. When a cell changes, it
 * recalculates a pre-tax amount for item rows (column 10 "I"). When the user deletes an item row,
 * it asks for confirmation, recalculates and renumbers. blnGridChanged is shared state: Calculate
 * clears it while writing cells so that its own writes are ignored by the CellValueChanged
 * handler, and the callers set it back afterwards. After edits and deletions,
 * AmiGridView.InvoiceGridCalculate_GST runs over the whole grid. Most methods catch their
 * exceptions, show the message and write it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using ABM_6.Properties;
using ClassLibrary1;
using ABM_6.Forms;
using ObbeNix;
using System.Drawing;
using Weldano;
using ABM_6;
using ABM_6.Forms.Voucher;
using ABM_6.Forms.GInvoice;
using System.Net.NetworkInformation;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
    {
        /// <summary>
        /// Set by the Activated handler just before it calls AddColumns and Clear_Controls, so
        /// those run at most once per form instance; because the flag is set first, an exception
        /// inside either call is not retried on a later activation.
        /// </summary>
        private bool blnActivatedSetupDone;

        /// <summary>
        /// Writes the order's summary figures into the last 33 grid rows, addressed by offsets from
        /// Rows.Count, so the grid must already hold at least 33 rows or a negative row index
        /// throws. There is no try/catch here, so any exception reaches the caller. With 40 rows,
        /// TotalAmt01 goes to row 7, Charges01 to row 8 and BillAmt to row 39.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {

            #region "MakeRow's"

            // Subtotal rows get only column 35. In every charge or tax row, column 3 takes the
            // description, ReversSetChargesPerc receives the row index and the stored percentage,
            // and column 35 takes the amount.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Each block of five charge or tax rows is followed by a subtotal row: TotalAmt02 at
            // -27, TotalAmt03 at -21, TotalAmt04 at -15, TotalAmt05 at -9 and TotalAmt06 at -3.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 01 to 05 occupy offsets -26 to -22.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();


            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges 06 to 10 occupy offsets -20 to -16.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Taxes 06 to 10 occupy offsets -14 to -10.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            // Charges 11 to 15 occupy offsets -8 to -4.
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();


            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // Round-off and bill amount take the last two rows. The bill amount lands in column 35
            // of the same last row whose columns 28 and 55 the CellValueChanged handler reads.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

            #endregion



        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Raised for every cell write, including writes made by this form's own code.
        /// blnGridChanged acts as a gate: while Calculate has it cleared, the event does nothing.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged)
                {

                    // Calculate handles only the edited row; InvoiceGridCalculate_GST then gets
                    // the whole grid by reference.
                    Calculate(e.RowIndex, e.ColumnIndex);
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);


                    // The last row is read as the totals row. A null Value in column 28 or 55
                    // throws; the catch shows and logs it, and the text boxes after that point are
                    // not updated.
                    int LastRow = dataGridView1.Rows.Count;


                    txtP.Text = dataGridView1[28, LastRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, LastRow - 1].Value.ToString();



                    // Needed because Calculate returns early after an edit in column 28 and leaves
                    // blnGridChanged false; without this line, every later edit would be ignored.
                    blnGridChanged = true;

                }
            }
            catch (Exception Ex)
            {

                // The error pattern used throughout builds the message from the form name, the
                // current method name via reflection, the exception message and its source. It
                // then shows the message in a box and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

         /// <summary>
         /// Recomputes column 34 for one row by backing the tax rates out of the item amount in
         /// column 13. It also mirrors column 28 into column 15. The caller must restore
         /// blnGridChanged after an early return.
         /// </summary>
         public void Calculate(int rowindex, int colindex)
        {
            try
            {

                // Only item rows, marked "I" in column 10, are recalculated; a null column 10
                // skips the row instead of throwing.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // Cleared so that the writes to columns 15 and 34 below raise CellValueChanged
                    // without running the handler's recalculation again; restored at the end of
                    // the normal path.
                    blnGridChanged = false;
                    double TAmount = 0;
                    double AmtPerTax = 0;

                    #region "Amount Calculate"
                    // Column 28 is parsed before it is copied, so non-numeric text there throws
                    // FormatException (current culture) and column 15 is left unchanged; the catch
                    // handles it.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        TAmount = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                        dataGridView1[15, rowindex].Value = dataGridView1[28, rowindex].Value;

                    }

                    // An edit in column 28 ends here after the copy, with blnGridChanged still
                    // false.
                    if (colindex == 28)
                    {

                        return;
                    }

                    #endregion "Amount Calculate End"


                    double ItemAmount = 0;

                    double txtSGSTR = 0;
                    double txtCGSTR = 0;
                    double txtKFCTaxR = 0;
                    double txtIGSTR = 0;

                    double txtSGSTPer = 0;
                    double txtCGSTPer = 0;
                    double txtKFCTaxPer = 0;
                    double txtIGSTPer = 0;

                    #region "Converting Tax Text to double

                    // Each of these cells is optional: a null or empty cell keeps 0, so a missing
                    // rate drops out of the divisor.
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        ItemAmount = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        txtSGSTPer = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());

                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        txtCGSTPer = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                        
                    }

                    if (dataGridView1[53, rowindex].Value != null && dataGridView1[53, rowindex].Value.ToString() != "")
                    {
                        txtKFCTaxPer = Convert.ToDouble(dataGridView1[53, rowindex].Value.ToString());
                       

                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        txtIGSTPer = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    #endregion 


                    // Percentages become fractions, so 9 becomes 0.09; the divisor then adds 1 for
                    // the base amount.
                    txtSGSTR = txtSGSTPer / 100.00;
                    txtCGSTR = txtCGSTPer / 100.00;
                    txtKFCTaxR = txtKFCTaxPer / 100.00;
                    txtIGSTR = txtIGSTPer / 100.00;

                    double txtAllTaxSum = txtSGSTR + txtCGSTR + txtKFCTaxR + txtIGSTR + 1;

                    double txtCessMRP = 0;

                    // In MRP mode, the column 53 rate is applied to the MRP from cmbMRP instead of
                    // being divided out of the item amount. Example: ItemAmount 119, SGST 9, CGST
                    // 9, column 53 rate 1, MRP 100. The cess is 100 × 0.01 = 1, the divisor is
                    // 1.18, and AmtPerTax = 118 / 1.18 = 100.
                    if (txtCessType.Text == "MRP")
                    {
                        if (cmbMRP.Text.Length > 0)
                        {
                            if (cmbMRP.Text == ".")
                            {
                                txtCessMRP = 0;
                            }
                            else
                            {
                                txtCessMRP = Convert.ToDouble(cmbMRP.Text.ToString());
                            }
                        }
                        else
                        {
                            txtCessMRP = 0;
                        }
                        double txtCESSMRPCalc = txtCessMRP * txtKFCTaxR;
                        double txtAllTaxSumCal = txtSGSTR + txtCGSTR + txtIGSTR + 1;
                        AmtPerTax = (ItemAmount - txtCESSMRPCalc) / txtAllTaxSumCal;
                    }
                    else
                    {
                        // Outside MRP mode, all four rates are divided out together. Example:
                        // ItemAmount 118, SGST 9, CGST 9, others 0 gives 118 / 1.18 = 100.
                        AmtPerTax = ItemAmount / txtAllTaxSum;
                    }



                    // Stored as text from double.ToString with no rounding applied here.
                    dataGridView1[34, rowindex].Value = AmtPerTax.ToString();

                    blnGridChanged = true;
                }

            }
            catch (Exception Ex)
            {


                // This turns recalculation back on after a parse failure, so that one bad cell
                // does not leave the grid without recalculation. The error is shown and logged.
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// WinForms raises this before the row is removed, so setting e.Cancel keeps the row.
        /// Deletion is refused in edit mode (Flag "E"), and only item rows reach the confirmation;
        /// any other row is cancelled without a message.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row type is read from the row being deleted, e.Row. A null column 10 there
                // throws, and the catch logs it.
                int iIndex = e.Row.Index;
                string EnableTopRegion = "";
                if (dataGridView1[10, iIndex].Value.ToString() == "I")
                {
                    EnableTopRegion = "T";
                }


                if (EnableTopRegion == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());

                    // Shows the Yes/No prompt; a No answer sets e.Cancel on these same event args.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }



                // Runs whether the answer was Yes or No, while the row is still in the grid. The
                // UserDeletedRow handler recalculates again once the row is gone.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {


                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On Yes, the deletion proceeds, and the grid is recalculated first only when
        /// blnGridChanged is true. On No, it cancels the deletion through the caller's event args
        /// and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own index into column 0, so numbers follow grid position rather
        /// than counting items: item rows at indexes 0, 1 and 3 get 0, 1 and 3. Non-item rows keep
        /// their column 0. A null column 10 throws and stops the loop, leaving later rows
        /// unnumbered. Each write raises CellValueChanged, which recalculates that row when
        /// blnGridChanged is true.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Count = dataGridView1.Rows.Count;
                for (int i = 0; i < Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Raised after the row has left the grid, so recalculation and then renumbering see only
        /// the remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                Fill_SequenceNo();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Activated fires every time the form gains focus, so everything below runs again then,
        /// except AddColumns and Clear_Controls, which run only on the first activation.
        /// </summary>
        private void frmGInvoiceTLRNOnlineNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                // Theme and user rights are applied again on every activation.
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;

                if (!blnActivatedSetupDone)
                {
                    blnActivatedSetupDone = true;
                    AddColumns();

                    Clear_Controls();
                }

                Fill_PrintPreview_CheckBox();


                // Read from the company INI section "SalesInvoiceNew", key "custmoreFlag"; "F" is
                // used when the key is missing.
                string custmorFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");


                // A new invoice only moves focus to the customer list and leaves its Enabled state
                // as it was. Otherwise the list is locked when the flag is "T" and unlocked for
                // any other value.
                if (SaveFlag == "New")
                {
                    
                    alstcustomerNew.Focus();
                }
                else
                {                    
                    if (custmorFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                    }

                }

                // txtP and txtTotal are made editable on each activation, so the values the
                // CellValueChanged handler wrote into them can be typed over.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                // A new Font object is created for both boxes on each activation.
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;


                // Defaults to "T" when missing. Because it is read again on every activation, the
                // checkbox is reset to the INI value and any change the user made since the last
                // activation is lost.
                string PrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
              

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPressValidation receives txtRate by reference together with the key event.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Selecting all text on entry lets typing replace the whole value; the two Enter handlers
        /// below do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An Enter key press is turned into a Tab, moving focus to the next control in tab order.
        /// </summary>
        private void frmGInvoiceTLRNOnlineNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places alstItem at fixed offsets (125, 630) from gbWork's location, then passes it the
        /// group number, company object and search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;


                // Casts cmbGroup.SelectedItem to Weldano.AmisysItem. With nothing selected, this
                // throws NullReferenceException, caught below, and the properties after it are not
                // set.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;

                // Read from the INI section "Common", key "ItemFilter", as a string; "false" is
                // used when the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

      
    }
}
