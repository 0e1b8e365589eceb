/*
 * Keeps the invoice grid and its totals in step with the order being edited.
 * FillSetChargesAndTotalNew writes ObjOrder's charges, taxes, subtotals, round-off and bill amount
 * into a fixed block of 33 rows at the bottom of dataGridView1. Cell edits and row deletions call
 * Weldano.AmiGridView.InvoiceGridCalculate to recalculate the grid. After a cell edit, the last
 * row's columns 28 and 35 are copied into txtP and txtTotal. Only rows whose column 10 holds "I"
 * can be deleted; after a deletion those rows are renumbered. The first Activated event sets up
 * columns, combos, focus and the print-preview box; other handlers fill text boxes from keyword
 * pick lists and derive the invoice number from the chosen sales type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using ABM6_Challan.Defination;

using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceLump : Form
    {
        /// <summary>
        /// Set to true in frmNewInvoiceLump_Activated before any setup step runs. If a setup step
        /// throws, the next activation still returns early, so the setup is not retried.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Fills the footer by counting back from Rows.Count, so the grid must already hold at
        /// least 33 rows; with fewer, an index goes negative and the indexer throws. Layout from
        /// the top of the footer: one subtotal row, then 5 charge rows, subtotal, 5 tax rows,
        /// subtotal, 5 charge rows, subtotal, 5 tax rows, subtotal, 5 charge rows, subtotal,
        /// round-off, bill amount. With 40 rows, TotalAmt01 lands on row 7 and BillAmt on row 39.
        /// Rows above the footer are left untouched.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            //setcharges and Total

            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // Each charge or tax row is filled the same way: the description goes in column 3, the
            // percentage goes through ReversSetChargesPerc with that row's index, and the amount
            // goes in column 35.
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
            // TotalAmt02 sits at Count-27, between charges 1–5 and taxes 1–5; each subtotal is
            // written to column 35 only.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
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
            // TotalAmt03 at Count-21 closes the first tax group, before charges 6–10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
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
            // TotalAmt04 at Count-15 sits between charges 6–10 and taxes 6–10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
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
            // TotalAmt05 at Count-9 precedes the last charge group, 11–15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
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

            // The last three rows hold TotalAmt06, the round-off and the bill amount, in that
            // order.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The bill amount lands in the grid's last row, column 35.
            // dataGridView1_CellValueChanged reads this cell back into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing unless blnGridChanged is set. Otherwise it recalculates the whole grid and
        /// then mirrors the last row's columns 28 and 35 into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    #region "Assigning No of Bales if moved using tab"

                    // The bale count is pushed before the recalculation, so the calculation sees
                    // the value typed in txtNoOfBales even when focus left it with Tab. Text such
                    // as "12" becomes 12. Non-numeric text makes Convert.ToInt32 throw, which
                    // skips the recalculation and ends in the catch below.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // BaleNo is held at the Weldano.AmiGridView level rather than on
                        // dataGridView1, so it keeps the last count assigned until it is set
                        // again.
                        Weldano.AmiGridView.BaleNo = Convert.ToInt32(txtNoOfBales.Text.ToString());
                    }
                    #endregion

                    // SaveFlag "Edit" selects EditDirectFlag; any other SaveFlag value uses
                    // DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    // The last row is the bill-amount row of the footer. A null Value in column 28
                    // or 35 throws on ToString and ends in the catch.
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception err)
            {
                // Builds the message from the form name, the current method name, the exception
                // message and its source. The message is shown to the user and also written to the
                // exception log, so the error stops this handler without closing the form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }



        /// <summary>
        /// Runs before the grid removes a row; setting e.Cancel keeps the row. A row is removed
        /// only when Flag is not "E", the row's column 10 holds "I", and the user confirms in
        /// Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E" every deletion is refused with a warning, whatever kind of row
                // it is.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int rownum = 0;
                rownum = e.Row.Index;

                String strGridType = "";

                // Column 10 marks the row type. Any value other than "I" cancels the delete
                // without a message. A null Value in this cell throws, and the catch leaves
                // e.Cancel unset.
                if (dataGridView1[10, rownum].Value.ToString() == "I")
                {
                    strGridType = "T";
                }

                if (strGridType == "T")
                {
                    // Logs the formatted value of the current cell, which may not be a cell of the
                    // row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event arguments are passed on, so the confirmation can still cancel
                    // the deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Asks for confirmation. Yes leaves e.Cancel unset, so the grid goes on to remove the row;
        /// No cancels and keeps the row visible. Closing the box any other way matches neither
        /// case, so the deletion proceeds.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult res;
                res = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (res)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // The row is still in the grid at this point.
                            // dataGridView1_UserDeletedRow recalculates again after the removal.
                            // Both calls pass "F" rather than DirectFlag or EditDirectFlag.
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_SequenceNo()
        {
            try
            {
                Int64 gridCount = 0;
                gridCount = dataGridView1.Rows.Count;
                for (int i = 0; i < gridCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has left the grid. Renumbering comes first, so the recalculation sees
        /// the new sequence in column 0; the recalculation still depends on blnGridChanged.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show. The steps
        /// here, including Clear_Controls and refilling the combos, run only on the first activation.
        /// </summary>
        private void frmNewInvoiceLump_Activated(object sender, EventArgs e)
        {
            try
            {
                // The Start entry is written on every activation, including those that return at
                // the next line. The End entry appears only after a full setup.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;

                // Theme and user rights are applied before the grid columns and combos are built.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = this.btnCancel;
                // Columns are added first, then Clear_Controls and the combo and check-box fills
                // run on the form in that order.
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Fill_PrintPreview_CheckBox();

                // The key is read from the SalesInvoiceNew section and defaults to "F" when
                // absent. It matters only when SaveFlag is not "New".
                string strCustmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts at the customer picker. In other modes focus goes to
                // txtLrNo, and the customer picker is locked only when the flag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strCustmoreFlag == "T")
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

                // txtTotal and txtP are made editable and styled here.
                // dataGridView1_CellValueChanged overwrites their text after every recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // This runs after Fill_PrintPreview_CheckBox, so the INI value decides the final
                // checked state. A missing key defaults to "T", so the box is checked.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region "All Changed Event"

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref to KeyPressValidation together with the key event,
                // which can use e to affect the keystroke.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same validation as txtPcs, applied to the rate box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the shared list dialog with keyword group 12 and copies the picked entry's text
        /// into txtTransport. The keyword number is set on the dialog (intKeyNo) and also used for
        /// FillList, so both must change together.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem _Selectedobj;
                ABM_6.MDI.frmList _SingleMaterial = new ABM_6.MDI.frmList();
                _SingleMaterial.strKeyCode = "Transport";
                _SingleMaterial.Text = "Transport";
                _SingleMaterial.intKeyNo = 12;

                List<ABM6_Item.Keyword> _Materiallist = new List<ABM6_Item.Keyword>();
                // FillList(12) replaces the empty list created on the line above.
                _Materiallist = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> myitems1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < _Materiallist.Count; i++)
                {
                    // Each keyword becomes an item with KeyValue as its text and GrpNo as its
                    // Int64 value. A GrpNo that Convert.ToInt64 cannot parse throws and ends in
                    // the catch before the dialog opens.
                    myitems1.Add(new Weldano.AmisysItem((string)_Materiallist[i].KeyValue__Z_KeyValue, Convert.ToInt64(_Materiallist[i].GrpNo__Z_GrpNo)));
                }
                _SingleMaterial.Myitems = myitems1;
                // The dialog is placed 20 pixels to the right of the text box's location, which is
                // measured in the box's container, and sized 320 by 350.
                _SingleMaterial.X_Axis = txtTransport.Location.X + 20;
                _SingleMaterial.Y_Axis = txtTransport.Location.Y;
                _SingleMaterial.W_Width = 320;
                _SingleMaterial.H_Height = 350;
                // ShowDialog blocks until the list closes. SelItem is read before Dispose, because
                // the dialog object is not used after disposal.
                _SingleMaterial.ShowDialog();
                _Selectedobj = _SingleMaterial.SelItem;
                _SingleMaterial.Dispose();
                txtTransport.Text = _Selectedobj.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnTransport_Click but with keyword group 11 and txtDeliveryAt. Unlike the
        /// transport list, no caption is set on the dialog.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem _Selectedobj;
                ABM_6.MDI.frmList _SingleMaterial = new ABM_6.MDI.frmList();
                _SingleMaterial.strKeyCode = "DeliveryAt";
                _SingleMaterial.intKeyNo = 11;

                List<ABM6_Item.Keyword> _Materiallist = new List<ABM6_Item.Keyword>();
                _Materiallist = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> myitems1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < _Materiallist.Count; i++)
                {
                    myitems1.Add(new Weldano.AmisysItem((string)_Materiallist[i].KeyValue__Z_KeyValue, Convert.ToInt64(_Materiallist[i].GrpNo__Z_GrpNo)));
                }
                _SingleMaterial.Myitems = myitems1;
                _SingleMaterial.X_Axis = txtDeliveryAt.Location.X + 20;
                _SingleMaterial.Y_Axis = txtDeliveryAt.Location.Y;
                _SingleMaterial.W_Width = 320;
                _SingleMaterial.H_Height = 350;
                _SingleMaterial.ShowDialog();
                _Selectedobj = _SingleMaterial.SelItem;
                _SingleMaterial.Dispose();
                txtDeliveryAt.Text = _Selectedobj.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry means typing replaces the old value instead of
                // adding to it.
                txtPcs.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the rate box.
                txtRate.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for item remarks.
                txtItemRemarks.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the challan number.
                txtChallanNo.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the LR number.
                txtLrNo.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the bale count.
                // dataGridView1_CellValueChanged reads this box before each recalculation.
                txtNoOfBales.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmNewInvoiceLump_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Enter sends a Tab keystroke, so Enter moves focus to the next control
                // instead of triggering the default Enter action.
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Derives the invoice number from the selected sales type. Text2 of the selected cmbSales
        /// item is the prefix. GetInvNoTypeWise turns the prefix into a number, and
        /// GetInvoiceNumber turns that number into the text shown in txtInvoiceNo and copied into
        /// txtBaleNo. If GetInvNoTypeWise returns 15, txtInvNo shows "15" and GetInvoiceNumber
        /// receives 15. There is no try block here, so a missing selection or non-numeric txtInvNo
        /// text throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string strPrefix = ((Weldano.AmisysItem)(cmbSales.SelectedItem)).Text2.ToString();
            txtPrefix.Text = strPrefix;
            // Prefix is read back from txtPrefix, so it equals strPrefix as set on the line above.
            string Prefix = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));
            // The number goes through txtInvNo's text and back through Convert.ToInt32. A value
            // outside the Int32 range or non-numeric text throws here.
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception from Get_InvNo, such as an empty selection, is caught below, so
                // changing the sales type never leaves the handler with an unhandled error.
                Get_InvNo();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only sets alstItem's placement, group, company and search flag; it does not show the
        /// list itself. The position is gbWork's location offset by 125 and 630 pixels.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // The group comes from the Value of cmbGroup's selected item. With no selection,
                // the cast gives null and Value throws, so the remaining settings are skipped.
                alstItem.GrpNo = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;
                // The Common/ItemFilter INI value is passed on as a string and defaults to "false"
                // when the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
