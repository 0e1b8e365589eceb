/*
 * Shows a sales invoice's item grid with a summary footer, keeps that footer's totals in step with
 * edits and deletions, and sets the form up on its first activation. FillSetChargesAndTotalNew
 * copies the charges, taxes, group totals, round-off and bill amount from ObjOrder into the footer
 * rows. CellValueChanged recomputes the grid through AmiGridView.InvoiceGridCalculate when
 * blnGridChanged is set, then copies the last row's figures into txtP and txtTotal. A deletion
 * goes through UserDeletingRow, which admits only item rows outside edit mode, then
 * Delete_RowFrom_ItemGridView for confirmation, then UserDeletedRow, which recalculates and
 * renumbers through Fill_SequenceNo. The rest are small handlers for focus, text selection,
 * Enter-to-Tab, the transport picker and invoice numbering, and most of them show any exception in
 * a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsNew : Form
    {
        #region void FillSetChargesAndTotalNew()
        /// <summary>
        /// Fills the fixed summary block of 33 rows at the foot of the grid, addressed by offset
        /// from the last row. Rows.Count - 33 is the first sub-total, and the last row (Rows.Count
        /// - 1) is the bill amount. Column 3 holds descriptions and column 35 holds amounts. The
        /// order is fixed: 5 charges, a total, 5 taxes, a total, 5 charges, a total, 5 taxes, a
        /// total, 5 charges, a total, then round-off and the bill amount. Adding or removing a
        /// summary row shifts every offset here. A grid with fewer than 33 rows gives a negative
        /// index and throws.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {
            // Total
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Set Charges, 1
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Passes the row index and the stored percentage for this line; the same pattern
            // repeats for each charge and tax row below.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            // Worked layout for a 40-row grid: rows 0 to 6 are items and row 7 is the first total.
            // Charges 1 to 5 fill rows 8 to 12, with their total on row 13. Taxes 1 to 5 fill rows
            // 14 to 18, with their total on row 19. The later groups follow the same way, with
            // round-off on row 38 and the bill amount on row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            // Set Charges, 2
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            // Each Value assignment in this method raises CellValueChanged for that cell, and that
            // handler recalculates only if blnGridChanged is true at that moment.
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            // Set Charges, 3
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            // Set Charges, 4
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            // Set Charges, 5
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            // Charge 5 at offset 28 ends the first charge group, and the group total written next
            // at offset 27 is the row directly below it.
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Total
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Tax , 1
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            // With 40 rows this tax line is row 14 (40 - 26), directly after the charge total on
            // row 13.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            // Tax , 2
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            // Tax , 3
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            // Tax , 4
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            // Tax , 5
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            // Tax 5 at offset 22 ends the first tax group. Across the footer the totals sit at
            // offsets 33, 27, 21, 15, 9 and 3, each one row after a group of five.
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Total 
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges , 6
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            // Charges 6 to 10 use offsets 20 down to 16, which are rows 20 to 24 of a 40-row grid.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            // Charges ,7
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            // Charges ,8
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            // Charges ,9
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            // Charges ,10
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // Total
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Tax , 6
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            // Taxes 6 to 10 use offsets 14 down to 10, which are rows 26 to 30 of a 40-row grid,
            // and their total follows at offset 9.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            // Tax , 7
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            // Tax , 8
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            // Tax , 9
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            // Tax , 10
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Total
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            // Charges 11
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            // Charges 11 to 15 at offsets 8 down to 4 form the last group, and only its total, the
            // round-off and the bill amount come after it.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            // Charges ,12
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            // Charges ,13
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            // Charges ,14
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            // Charges ,15
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // Total
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // Round-off sits on the second-to-last row, so CellValueChanged can read the grand
            // figures from the very last row.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The bill amount is written last, to the same last-row cell that CellValueChanged
            // reads into txtTotal after it recalculates.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        #endregion

        /// <summary>
        /// Recalculates only while blnGridChanged is true, so setting cells in code with the flag
        /// off does not trigger a recalculation on every write.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception from InvoiceGridCalculate also lands in the catch below, where it is
            // shown to the user and logged, so it never leaves the grid event.
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is recalculated before the footer is read; reading it first would
                    // show the totals from before the edit.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    // Column 28 of the last row holds the quantity total and column 35 holds the
                    // amount total. A null cell throws here and ends in the error message box.
                    int CurrRowCnt = dataGridView1.Rows.Count;
                    // Total Qty
                    txtP.Text = dataGridView1[28, CurrRowCnt - 1].Value.ToString();
                    // With 40 rows both reads use row 39, the bill amount row that
                    // FillSetChargesAndTotalNew fills last.
                    txtTotal.Text = dataGridView1[35, CurrRowCnt - 1].Value.ToString();
                 }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method's name obtained through
                // reflection, the exception text and its source. Every catch block here builds it
                // the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes it, so the exception log entry is
                // written only after that.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only item rows, marked "I" in column 10, may be deleted by the user. Summary rows are
        /// always cancelled, so the 33-row footer layout stays intact.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Start and End bracket the handler in the log. End is reached only on the
                // item-row path, whether or not the user then confirms, because each refusal
                // returns early.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // In edit mode (Flag "E") every deletion is refused.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling the event stops the DataGridView from removing the row, so
                    // UserDeletedRow does not run for it.
                    e.Cancel = true;
                    // The cancelled row is made visible again.
                    e.Row.Visible = true;
                    return;
                }

                long CurrRowCnt = dataGridView1.Rows.Count;
                // GridType becomes "T" only for an item row. Any other marker keeps it empty and
                // leads to the silent cancel branch below.
                String GridType = "";
                // The check uses the row being deleted, e.Row.
                int CurrRow = e.Row.Index;
                // A null marker in column 10 throws here and goes to the catch block without
                // setting e.Cancel.
                if (dataGridView1[10, CurrRow].Value.ToString() == "I")
                {
                    GridType = "T";
                }

                if (GridType == "T")
                {
                    // Item Row Delete Condition
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The user is asked to confirm, and the deletion is cancelled there on "No".
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Rows that are not item rows, such as the footer rows, are refused without
                    // any message to the user.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Confirms an item row deletion. "Yes" lets the deletion go ahead and recalculates when
        /// blnGridChanged is set. "No" cancels it and keeps the row visible. Any other dialog
        /// result leaves the deletion uncancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The dialog blocks until the user answers. Its result picks one of the two cases
                // below.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // On Yes the recalculation runs while the row is still in the grid, inside
                        // the deleting event. UserDeletedRow then recalculates again after the
                        // removal when blnGridChanged is set.
                        if (blnGridChanged == true) AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's grid index into column 0, so the numbers are row positions and
        /// not a 1-based count. For example, item rows at indexes 0, 1 and 2 get 0, 1 and 2. A null
        /// marker in column 10 throws and stops the numbering partway.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Every row is checked, footer rows included. Only rows marked "I" are numbered,
                // so footer rows keep whatever column 0 already holds.
                long CurrRowCnt = dataGridView1.Rows.Count;
                for (int i = 0; i < CurrRowCnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // This assignment also raises CellValueChanged, so with blnGridChanged
                        // set, each numbered row triggers a full recalculation.
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the row is gone, so the totals and the numbering reflect the shortened grid.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // If the recalculation throws, the catch below is reached and Fill_SequenceNo does
                // not run for this deletion.
                if (blnGridChanged == true) AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Form Events

        /// <summary>
        /// Set by the first Activated call, so later activations skip the setup, such as when focus
        /// returns from a modal dialog like the transport picker.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// This runs on the first activation only. It rebuilds the columns, clears the controls
        /// and resets the combos to their first item.
        /// </summary>
        private void frmInvoiceVATMtrsNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnFirstActivationDone)
                {
                    return;
                }
                // The flag is set before any setup step, so if a step below throws, the setup is
                // not retried on the next activation.
                blnFirstActivationDone = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Esc on the form now acts as a click on btnCancel.
                this.CancelButton = btnCancel;

                AddColumns();
                Clear_Controls();
                // Clearing before adding keeps the two choices from appearing twice if the combo
                // already holds items.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // The default is "Credit Sale".
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The default is "PCS".
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Clear_GridTextBoxes();
                Fill_PrintPreview_CheckBox();
                // When the INI flag "custmoreFlag" is "T", the customer picker is locked outside
                // new entry. The default is "F", which leaves it enabled.
                String strCust = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // For a new entry, focus goes to the customer picker and the INI flag has no
                // effect. Otherwise focus goes to the LR number box in both branches, and only the
                // picker's Enabled state differs.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strCust == "T")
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

                // The total and quantity boxes are left editable and styled after the theme is
                // applied, so the theme does not override them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Public, so code outside this handler set can send focus to the item picker.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Button Events

        #region txtPcs_KeyPress
        /// <summary>
        /// Passes the box by reference, together with the key event, to KeyPressValidation.
        /// txtRate_KeyPress does the same for the rate box.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnTransport_Click
        /// <summary>
        /// Lists keyword group 12 in a picker placed beside the transport box. The text of the
        /// selected item then fills the box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objitm;
                MDI.frmList frmList = new MDI.frmList();
                // The key number set here and the group passed to FillList below are both 12.
                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";
                frmList.intKeyNo = 12;

                List<ABM6_Item.Keyword> objItemList = new List<ABM6_Item.Keyword>();
                objItemList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < objItemList.Count; i++)
                {
                    // Each keyword becomes one item, built from its key value and its group number
                    // in that order.
                    items.Add(new AmisysItem(objItemList[i].KeyValue__Z_KeyValue, objItemList[i].GrpNo__Z_GrpNo));
                }

                frmList.Myitems = items;

                // X_Axis gets the transport box's X plus 20 and Y_Axis gets its Y. For a box at
                // (150, 80) these are 170 and 80, with a size of 320 by 350.
                frmList.X_Axis = txtTransport.Location.X + 20;
                frmList.Y_Axis = txtTransport.Location.Y;
                frmList.W_Width = 320;
                frmList.H_Height = 350;
                // ShowDialog blocks until the picker closes. SelItem is read before Dispose, and
                // only its Text is used afterwards.
                frmList.ShowDialog();
                objitm = frmList.SelItem;
                frmList.Dispose();
                txtTransport.Text = objitm.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Get_InvNo()
        /// <summary>
        /// The prefix comes from column AD_CtPerson1 of the selected sales row. The next number is
        /// fetched for that prefix and must parse as an int. The bale number is always set equal to
        /// the invoice number. There is no try block here, so a missing selection or a non-numeric
        /// number throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // The cast to DataRowView needs cmbSales to be bound to a DataTable or DataView,
            // otherwise it throws.
            DataRowView row = (DataRowView)cmbSales.SelectedItem;
            DataRow user = row.Row;
            string pre = user["AD_CtPerson1"].ToString();
            txtPrefix.Text = pre;
            string pre1 = txtPrefix.Text;

            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(pre1));
            // For example, a returned 57 becomes "57" in txtInvNo and then 57 in a, which
            // GetInvoiceNumber turns into the displayed number.
            int a = Convert.ToInt32(txtInvNo.Text.ToString());
            // Derives the displayed invoice number from the numeric one.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(a);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        #endregion

        #region txtPcs_Enter
        private void txtPcs_Enter(object sender, EventArgs e)
        {

        }
        #endregion

        #region txtRate_Enter
        /// <summary>
        /// Selecting all the text on entry lets a typed value replace the old one. The remarks,
        /// challan, LR and bales boxes behave the same way.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtItemRemarks_Enter
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        #region frmInvoiceVATMtrsNew_KeyPress
        /// <summary>
        /// Enter moves focus to the next control as Tab would.
        /// </summary>
        private void frmInvoiceVATMtrsNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // (char)13 is the carriage return that the Enter key produces.
                if (e.KeyChar == (char)13)
                {
                    // The form-level KeyPress sees keys typed into child controls only when
                    // KeyPreview is on. The queued Tab then moves focus to the next control in tab
                    // order.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstcustomerNew_KeyPress
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same Enter-to-Tab move for the customer picker.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbGroup_SelectedIndexChanged
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region alstDesign_Load
        private void alstDesign_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region txtPcs_TextChanged
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtNoOfBales_TextChanged
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region alstItem_Load
        private void alstItem_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #endregion

    }
}
