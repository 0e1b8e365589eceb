/*
 * Fills the bottom block of the invoice grid from the order in ObjOrder and keeps the totals
 * current while the user edits or deletes item rows. It also sets the form up once on first
 * activation and opens pickers for the transport and delivery fields. The grid has item rows,
 * marked "I" in column 10, followed by a fixed block of 33 rows. Each of those rows is found by
 * its offset from Rows.Count, so the block stays at the end however many items come before it.
 * Recalculation is left to AmiGridView.InvoiceGridCalculate, which is called only while
 * blnGridChanged is true. Every handler catches its own exceptions, shows the message and writes
 * it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : Form
    {        
        #region Fill Set Charges

        /// <summary>
        /// Copies the stored charges, taxes and totals of ObjOrder into the last 33 grid rows,
        /// working up to the last row. From Rows.Count-33 the layout is: total 01; charges 01-05;
        /// total 02; taxes 01-05; total 03; charges 06-10; total 04; taxes 06-10; total 05; charges
        /// 11-15; total 06; round off; bill amount. For example, with 40 rows, total 01 goes to row
        /// 7 and the bill amount to row 39. With fewer than 33 rows the first index is negative and
        /// the indexer throws. Column 3 holds the descriptions and column 35 the amounts.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Total 01 sits alone on the first row of the block, with no description or
            // percentage, above the first five charges.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();


            // Each charge or tax row takes three steps: the description goes into column 3,
            // ReversSetChargesPerc gets the row index and the stored percentage, and the amount
            // goes into column 35.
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

            // Subtotal row between charges 05 and tax 01; like every total row here it only gets
            // column 35.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 01-05 fill rows Rows.Count-26 to Rows.Count-22, laid out the same way as the
            // charge rows.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            // This description comes from the order member named Tax03Des__IM_Tax03Desc, unlike
            // the Desc spelling of the other tax rows.
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Total 03 separates the first tax group from charges 06-10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges 06-10 take rows Rows.Count-20 to Rows.Count-16.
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

            // Total 04 comes before the second tax group.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Taxes 06-10 take rows Rows.Count-14 to Rows.Count-10; their descriptions come from
            // members spelled with a lower-case "tax" prefix.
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

            // Total 05 comes straight before charges 11-15, which take rows Rows.Count-8 to
            // Rows.Count-4.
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

            // Total 06 is the third row from the end, above the round off and the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            
            // The bill amount lands in column 35 of the last row, the same cell that
            // dataGridView1_CellValueChanged copies into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        #endregion
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        
        #region Grig Events
        /// <summary>
        /// Setting a cell's Value from code also raises CellValueChanged, so each write in
        /// FillSetChargesAndTotalNew reaches this handler too. The blnGridChanged flag decides
        /// whether any of them starts a recalculation; while it is false the handler does nothing.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The bale count is pushed into AmiGridView.BaleNo before the calculation
                    // runs. Text that int.Parse cannot read throws a FormatException, and the
                    // catch below shows it; in that case no recalculation takes place.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // An order opened for editing is calculated with EditDirectFlag; any other
                    // SaveFlag value uses DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, DirectFlag);
                    }
                    // The result is read from the last grid row after the calculation. Column 28
                    // goes to txtP and column 35, the bill amount row, goes to txtTotal. A null in
                    // either cell makes ToString throw, and the catch reports it.
                    int i;
                    i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                // The message holds the form name, the method name from reflection, the exception
                // text and its source. It is shown to the user and then written with
                // WriteExceptionLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the grid removes a row, so it can still veto the deletion by setting
        /// e.Cancel. It refuses while Flag is "E". Otherwise it passes the choice to
        /// Delete_RowFrom_ItemGridView, and only for rows marked "I".
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E" every deletion is cancelled and the row is made visible again,
                // so the row stays on screen after the refusal.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row is the one being deleted. Only rows marked "I" in column 10 may be
                // deleted, so the charge, tax and total rows at the bottom can never be removed
                // by the user.
                int iRowCunt = e.Row.Index;
                string strText = "";
                // Reading column 10 of the row being deleted needs a non-null value; a null makes
                // ToString throw into the catch below, where e.Cancel is not set.
                if (dataGridView1[10, iRowCunt].Value.ToString() == "I")
                {
                    strText = "T";
                }

                if (strText == "T")
                {
                    // The log entry uses the formatted value of the grid's current cell, not a
                    // cell looked up from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Cancelling and making the row visible again is the same refusal that is used
                    // for the edit-mode case above.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       
        /// <summary>
        /// Asks the user to confirm the deletion. On Yes it lets the deletion go ahead and
        /// recalculates if blnGridChanged is set. On No it cancels the deletion and makes the row
        /// visible again. It is called from dataGridView1_UserDeletingRow with that handler's own
        /// event arguments.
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
                            // This recalculation runs during the deleting event, while the row is
                            // still in the grid. dataGridView1_UserDeletedRow recalculates again
                            // once it is gone, also with "F".
                            AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling here stops the grid from removing the row. Setting Visible
                        // keeps the row on screen after the refusal.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        /// <summary>
        /// Writes each item row's grid index into column 0 and leaves the charge, tax and total
        /// rows untouched. The numbers follow row positions, so with items in rows 0, 1 and 2,
        /// deleting row 1 renumbers the survivors 0 and 1. A null in column 10 on any row throws,
        /// and the loop stops at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 iTotalRow = dataGridView1.Rows.Count;
                for (int i = 0; i < iTotalRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// <summary>
        /// Runs after the grid has removed the row. It renumbers the remaining items first, then
        /// recalculates with "F" when blnGridChanged is set, so the totals no longer count the
        /// deleted row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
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
        
        /// <summary>
        /// Form Active
        /// </summary>
        #region frmInvoiceDRARALIONew_Activated
        private bool blnActivatedInitDone = false;

        private void frmInvoiceDRARALIONew_Activated(object sender, EventArgs e)
        {
            // This handler runs on every activation, not only the first one. Its set-up runs
            // on the first one only, so an entry survives a message box or a picker.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (blnActivatedInitDone)
                {
                    return;
                }
                // The flag is set before the set-up steps run. If one of them throws, the catch
                // reports it and the set-up is not tried again on the next activation.
                blnActivatedInitDone = true;

                // Theme and user rights are applied first. Then the grid columns are added, the
                // controls are cleared and the sales, item group and rate list combos and the
                // print preview box are filled, in that order.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();

                fill_comboRateList();
                Fill_PrintPreview_CheckBox();

                // The INI setting is read with "F" as its default, so a missing key leaves the
                // customer picker enabled when an existing invoice is opened.
                string a_strcustFlag_p = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // A new invoice starts at the customer picker. An existing one always starts at
                // txtLrNo, and the INI value "T" also disables the customer picker.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (a_strcustFlag_p == "T")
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

                // Both total boxes are left enabled and writable, drawn in bold maroon 10-point
                // Calibri, and txtTotal is right-aligned. The grid handlers fill them after each
                // recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Print preview is ticked unless the INI key is present with a value other than
                // "T".
                string PrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The list is cleared first in case it already holds entries. "Rate" is the default
                // choice.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                // The combo's text is set from the first item rather than a literal, so it always
                // matches an entry in the list.
                cmbComm.Text = cmbComm.Items[0].ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtPcs_KeyPress
        /// <summary>
        /// Key handling for the pieces box is passed to the shared KeyPressValidation, which gets
        /// the text box by reference and the key event; txtRate_KeyPress uses the same routine.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtRate_KeyPress
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #region alstcustomerNew_Load

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region alstAgent_Load

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region gbWork_Enter

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        #endregion

        #region btnTransport_Click

        /// <summary>
        /// Opens the shared list picker over keyword list 12 and copies the chosen entry's text
        /// into txtTransport. Each keyword becomes an AmisysItem built from its KeyValue and GrpNo.
        /// The picker opens 20 pixels to the right of the text box at 320 by 350, and ShowDialog
        /// blocks until it closes.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList listFrm = new ABM_6.MDI.frmList();
                listFrm.strKeyCode = "Transport";
                listFrm.Text = "Transport";
                listFrm.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstKeyWord = new List<ABM6_Item.Keyword>();
                lstKeyWord = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyWord.Count; i++)
                {
                    myItems.Add(new AmisysItem(lstKeyWord[i].KeyValue__Z_KeyValue, lstKeyWord[i].GrpNo__Z_GrpNo));
                }
                listFrm.Myitems = myItems;
                listFrm.X_Axis = txtTransport.Location.X + 20;
                listFrm.Y_Axis = txtTransport.Location.Y;
                listFrm.W_Width = 320;
                listFrm.H_Height = 350;
                listFrm.ShowDialog();

                // The selection is taken before Dispose so it can still be read from the picker.
                // If SelItem is null, reading Text throws and the catch below reports it;
                // txtTransport then keeps its old text.
                AmisysItem SelItem = listFrm.SelItem;
                listFrm.Dispose();
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region btnDeliveryAt_Click

        /// <summary>
        /// Works the same way as btnTransport_Click, but uses keyword list 11 and writes to
        /// txtDeliveryAt. It does not set the picker's title text.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList listFrm = new ABM_6.MDI.frmList();
                listFrm.strKeyCode = "DeliveryAt";
                listFrm.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstKeyWord = new List<ABM6_Item.Keyword>();
                lstKeyWord = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyWord.Count; i++)
                {
                    myItems.Add(new AmisysItem(lstKeyWord[i].KeyValue__Z_KeyValue, lstKeyWord[i].GrpNo__Z_GrpNo));
                }
                listFrm.Myitems = myItems;
                listFrm.X_Axis = txtDeliveryAt.Location.X + 20;
                listFrm.Y_Axis = txtDeliveryAt.Location.Y;
                listFrm.W_Width = 320;
                listFrm.H_Height = 350;
                listFrm.ShowDialog();

                // The selected item is read before the picker is disposed; a null selection throws
                // on Text and leaves txtDeliveryAt unchanged.
                AmisysItem SelItem = listFrm.SelItem;
                listFrm.Dispose();
                txtDeliveryAt.Text = SelItem.Text;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region dataGridView1_CellContentClick
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }
        #endregion

        #region Txt_Enter

        /// <summary>
        /// Each Enter handler in this region selects the whole text of its box, so typed input
        /// replaces the old value instead of being added to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text here helps keep the bale count a single clean number, because
        /// dataGridView1_CellValueChanged parses this box with int.Parse on every recalculation.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
    }
}
