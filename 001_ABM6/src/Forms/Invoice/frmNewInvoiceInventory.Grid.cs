/*
 * Shows a stored order in an invoice item grid, keeps the grid totals current while it is edited,
 * and sets up the rest of the form. The order's charges, taxes, subtotals, round-off and bill
 * amount are written into a fixed block of 33 rows at the bottom of dataGridView1. When a cell
 * changes or a row is deleted, AmiGridView.InvoiceGridCalculate recomputes the grid, and the bill
 * amount in the last row is copied into txtTotal. Recalculation runs only while the shared flag
 * blnGridChanged is true. Deletion passes through UserDeletingRow, which checks the row kind and
 * asks for confirmation, and then UserDeletedRow, which renumbers the rows and recalculates. Every
 * handler that catches exceptions shows the message and writes it to the exception log, so the
 * event still returns normally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Weldano;
using ABM6_Quote;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceInventory : Form
    {
        /// <summary>
        /// Copies the order's stored footer values into the last 33 grid rows, counting back from
        /// Rows.Count. The order is: subtotal, five charges, subtotal, five taxes, subtotal, five
        /// charges, subtotal, five taxes, subtotal, five charges, subtotal, round-off, bill amount
        /// (1+5+1+5+1+5+1+5+1+5+1+1+1 = 33). With 40 rows, item rows are 0 to 6 and the footer is
        /// rows 7 to 39. The grid must already hold at least 33 rows, or a row index drops below
        /// zero and the indexer throws. There is no catch here, so any exception reaches the
        /// caller.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {

            // The first footer row, Rows.Count - 33, is a subtotal row and gets only an amount in
            // column 35. Its description and percentage cells are not set.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row gets three values: the description in column 3, the
            // percentage through ReversSetChargesPerc for that row index, and the amount in column
            // 35. The first charge block covers Rows.Count - 32 to Rows.Count - 28.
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

            // A subtotal row separates the first charge block from the first tax block. Like every
            // subtotal row, only its amount is filled.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // The first tax block covers Rows.Count - 26 to Rows.Count - 22 and uses the same
            // three-column pattern as the charge rows.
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

            // A subtotal row follows the first tax block, at Rows.Count - 21.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // The second charge block, charges 6 to 10, covers Rows.Count - 20 to Rows.Count - 16.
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

            // A subtotal row between the second charge block and the second tax block.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // The second tax block, taxes 6 to 10, covers Rows.Count - 14 to Rows.Count - 10.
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

            // A subtotal row after the second tax block, at Rows.Count - 9.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            // The third charge block, charges 11 to 15, covers Rows.Count - 8 to Rows.Count - 4.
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

            // The last subtotal row sits directly above the round-off row.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            // The round-off amount goes in the second-to-last row, column 35 only.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            // The bill amount goes in column 35 of the very last row. This is the cell that
            // CellValueChanged later reads into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the grid after any cell value changes, but only while blnGridChanged is true.
        /// While the flag is false, cell writes leave the totals and txtTotal as they are.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                   // LastRow holds the row count, so LastRow - 1 is the bill-amount row filled in
                   // column 35. If that cell's Value is null, ToString throws, and the catch below
                   // reports it.
                   int LastRow = dataGridView1.Rows.Count;

                    txtTotal.Text = dataGridView1[35, LastRow - 1].Value.ToString();

                }
            }
            catch (Exception ex)
            {
                // The log text combines the form name, the current method name (found by
                // reflection), the exception message and its source. The message is shown to the
                // user and written to the exception log, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the grid removes a row the user is deleting. Setting e.Cancel keeps the row.
        /// Setting e.Row.Visible back to true makes sure the row is shown again after the cancelled
        /// delete.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every user deletion is refused with a warning, whatever the
                // row kind.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row index comes from e.Row and not from CurrentCell. With several rows
                // selected, this event fires once for each row.
                int CurrentRow = e.Row.Index;
                string strItem = "";
                // Column 10 marks the row kind. Only rows holding "I" can be deleted, which keeps
                // the footer summary rows out of the user's reach. The kind is read from the
                // row being deleted.
                if (dataGridView1[10, CurrentRow].Value.ToString() == "I")
                {
                    // strItem becomes "T" only for item rows. For every other row kind it stays
                    // empty and the deletion is cancelled below.
                    strItem = "T"; //Item
                }
                if (strItem == "T")
                {
                    // Logs the formatted value of the focused cell. This may come from a different
                    // row or column than the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Asks the user for confirmation. If the user answers No, the cancel is set on
                    // the same event args, so the row stays in the grid.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Footer and other non-item rows are kept without any message.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The End entry is written only when the deletion went ahead to confirmation. The
                // cancelled paths return before reaching it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }

        /// <summary>
        /// Asks for confirmation before an item row is removed. It is called from the
        /// UserDeletingRow event, so on Yes the recalculation runs while the row is still in the
        /// grid. Renumbering and a recalculation without the row happen later, in
        /// dataGridView1_UserDeletedRow.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                DialogResult dlg = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlg)
                {
                    // On Yes, the event args are left uncancelled, so the grid goes on to remove
                    // the row once this handler returns.
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); //Calculate & Set Last Rows Records as Total Amt etc.
                        }
                        break;
                    // On No, the deletion is cancelled and the row stays in the grid.
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;   //To prevent Deleting Row and row gets hidden.
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own zero-based grid index into column 0 and skips the footer
        /// rows. Example: items at rows 0, 1 and 2; after row 1 is deleted, the old row 2 becomes
        /// index 1 and is numbered 1. The number is the index itself, so it starts at 0, and any
        /// non-item row placed among the items leaves a gap in the numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The row count is read once before the loop. A null Value in column 10 throws,
                // and the loop ends at that row, so the rows after it keep their old numbers.
                long k = dataGridView1.Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                // Runs after the row has been removed, so the indices used for numbering and the
                // recalculated totals already reflect the deletion.
                Fill_SequenceNo();
                // This recalculation runs after the row is removed, so the footer totals no longer
                // include it.
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Records whether the one-time setup in the Activated handler has run. The shown code only
        /// ever sets it to true.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Activated fires on every activation of the form, including when a modal dialog such as
        /// the transport list closes. Columns, controls, combos and focus are therefore set up
        /// only on the first activation.
        /// </summary>
        private void frmNewInvoiceInventory_Activated(object sender, EventArgs e)
        {
            try
            {
                // The theme, the user-rights status and CancelButton are applied on every
                // activation, before the one-time guard.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                if (blnActivatedOnce)
                    return;
                // The flag is set before the setup steps run. If one of them throws, later
                // activations still skip the whole setup.
                blnActivatedOnce = true;
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();
                // The INI value defaults to "F" when the key is missing, which leaves the customer
                // picker enabled.
                string CustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts with focus on the customer picker. Any other SaveFlag
                // starts at the LR number field, and the INI flag decides whether the customer can
                // still be changed.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (CustmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;      //Customer Constant and need not change after Fresh Quote
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;      //Customer not Constant and need can change after Fresh Quote
                        txtLrNo.Focus();
                    }
                }
                // txtTotal is made editable and styled: maroon, bold Calibri 10, right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The preview flag defaults to "T", so the print-preview box is checked unless the
                // INI value is set to something else.
                string printPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (printPriview == "T")
                    chkPrintPreview.Checked = true;
                else chkPrintPreview.Checked = false;

                // The rate box is reset to "0" on the first activation.
                txtRate.Text = "0";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves the keyboard focus to the item picker. Errors are reported the same way as in the
        /// other handlers.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Hands key filtering for the rate box to KeyPressValidation, passing the text box
                // by reference.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region"Controls Events"
        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }
        private void alstAgent_Load(object sender, EventArgs e)
        {

        }
        #endregion 

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens a modal list of keyword group 12 next to the transport box and copies the chosen
        /// item's Text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "Transport";
                fList.Text = "Transport";
                // The number 12 is used twice: as the list's key number and as the group passed to
                // FillList.
                fList.intKeyNo = 12L;
                List<ABM6_Item.Keyword> oItem = new List<ABM6_Item.Keyword>();
                oItem = Program.ObjKeywordDL.FillList(12L);
                List<Weldano.AmisysItem> myItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oItem.Count; i++)
                {
                    // Each keyword becomes one AmisysItem, built from its KeyValue and GrpNo.
                    myItem.Add(new Weldano.AmisysItem(oItem[i].KeyValue__Z_KeyValue, oItem[i].GrpNo__Z_GrpNo));
                }

                fList.Myitems = myItem;
                // The list is placed using txtTransport's Location, which is relative to that
                // box's parent, shifted 20 pixels to the right, with a fixed size of 320 by 350.
                fList.X_Axis = this.txtTransport.Location.X + 20;
                fList.Y_Axis = this.txtTransport.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                // ShowDialog blocks until the list closes. Closing it activates this form again,
                // but the Activated guard skips the one-time setup.
                fList.ShowDialog();
                SelItem = fList.SelItem;
                txtTransport.Text = SelItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {

        }

        private void txtRate_Enter(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets the next keystroke replace the challan
                // number instead of adding to it.
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the number of bales.
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Turns the Enter key into a Tab, so Enter moves the focus to the next control. In
        /// WinForms, the form gets key presses that are meant for child controls only when
        /// KeyPreview is set.
        /// </summary>
        private void frmNewInvoiceInventory_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gives the customer picker the same Enter-to-Tab behaviour, handled on the control
        /// itself.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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

        /// <summary>
        /// Prepares the item picker before its list is shown. It sets a position offset from
        /// gbWork, the group from cmbGroup's selected value, the company object, and the search
        /// flag from the INI file, which defaults to "false".
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If no group is selected, SelectedItem is null and reading Value throws. The
                // catch then reports the error, and objCmp and SearchFlag are not set for this
                // call.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Sets ReadOnly for the whole grid each time a cell is entered, so the setting lasts until
        /// the next CellEnter. Only column 34 on a row other than the last can be edited. Example
        /// with 40 rows: cell (34, 5) can be edited, while (34, 39) and (35, 5) are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;

                // rowindex holds the row count, so rowindex - 1 is the last (bill-amount) row.
                int rowindex = dataGridView1.Rows.Count;
                int col = oCell.ColumnIndex;
                int row = oCell.RowIndex;
                int colsp = 34;

                if (col == colsp && row != rowindex - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }
    }
}
