/*
 * Keeps the invoice grid and its form in step: it copies a saved order's charges, taxes and totals
 * into a fixed 33-row footer, recalculates totals when cells change, screens and confirms row
 * deletions, renumbers item rows afterwards, and runs one-time setup when the form is first
 * activated. Rows are told apart by column 10, where "I" marks an item row; everything else
 * belongs to the footer. State shared across handlers includes blnGridChanged, which gates
 * recalculation, Flag, where "E" blocks deletes, and SaveFlag. A user delete runs UserDeletingRow,
 * then Delete_RowFrom_ItemGridView for confirmation, and once the grid has removed the row,
 * UserDeletedRow renumbers. Most handlers catch every exception, show it in a message box and then
 * write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using LorraTor;
using ObbeNix;
using ABM6_Reference;
using ABM6_Challan;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew : Form
    {
        /// <summary>
        /// Copies the saved order's charges, taxes, subtotals, round-off and bill amount into the
        /// fixed footer rows. Column 3 holds the description and column 35 the amount. Each line
        /// calls ToString on its value, so a null field throws and the rest of the footer stays
        /// unfilled.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {
            // The charge, tax and total block fills the last 33 grid rows, counted back from
            // Rows.Count, so item rows can grow above it without moving it. Row Count-33 is the
            // first subtotal and Count-1 is the bill amount; adding or removing a footer row means
            // shifting every offset here and in any code that reads these rows.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // Each charge or tax row is written in the same three steps, all on the same row: the
            // description in column 3, then the percentage through ReversSetChargesPerc, then the
            // amount in column 35.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage goes through ReversSetChargesPerc, which takes the absolute row
            // index, rather than being written straight into a cell.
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

            // Subtotal rows sit between groups: five charges, total 2, five taxes, total 3, five
            // charges, total 4, five taxes, total 5, five charges, total 6. Each group is six rows
            // apart, so the offsets here step 33, 27, 21, 15, 9, 3.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 1 to 5 take rows Count-26 to Count-22, right below the second subtotal, and
            // use the same three-step layout as the charge rows.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            // This property is named Tax03Des, without the final "c" that its neighbours have. It
            // must be used exactly as declared, or the code will not compile.
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Third subtotal, closing taxes 1 to 5. For example, with 40 rows in the grid it lands
            // on row 40 - 21 = 19, and the bill amount lands on row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges 6 to 10 take rows Count-20 to Count-16.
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

            // Fourth subtotal, closing charges 6 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Taxes 6 to 10 use description properties that begin with a lowercase "tax", while
            // their Perc and Amt properties begin with "Tax". Both spellings are used as declared.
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

            // Fifth subtotal, closing taxes 6 to 10. After it, charges 11 to 15 fill rows Count-8
            // to Count-4.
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

            // Sixth subtotal, just above the round-off and bill amount rows.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The last two rows are always round-off and then the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Runs after any cell's value changes, including values written by code, so every write
        /// made while blnGridChanged is true starts a full recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid is recalculated only while blnGridChanged is set. This keeps the
                // recalculation from running during bulk fills, when it would also fire
                // CellValueChanged again for every cell it writes.
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref with the mode string "F". The two text boxes below
                    // are read only after this call, so they show the recalculated last row.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    // The last grid row carries the totals: column 28 feeds txtP and column 35,
                    // the bill amount, feeds txtTotal. An empty grid makes the index -1 and ends
                    // in the catch block.
                    int intLastRecord = dataGridView1.Rows.Count;
                    // If either last-row cell holds null, ToString throws and the catch block
                    // reports it. In that case txtP may already have its new value while txtTotal
                    // keeps its old one.
                    txtP.Text = dataGridView1[28, intLastRecord - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intLastRecord - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Each catch in this file builds the same message shape: "Err ~ ", the form name,
                // the method name with "()", the exception message and " Source : " with its
                // source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                // The dialog is modal, so the exception log entry is written only after the user
                // closes the message box.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region UserDeletingRow
        /// <summary>
        /// Fires before the grid removes a row the user deleted. Setting e.Cancel to true is the
        /// only way the row is kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The matching "End." entry is written only when the method reaches its last line.
                // A refused or cancelled-early delete therefore logs only "Start.".
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Rows cannot be deleted while an edit is pending (Flag "E"). Cancelling the
                // delete and setting the row visible keeps the row on screen.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long intLastRecord = dataGridView1.Rows.Count;
                // strt stays empty unless the row is an item row, so every other row falls through
                // to the refusal branch.
                string strt = "";

                // The row is the one being deleted, e.Row.
                int i = e.Row.Index;

                // Only rows whose column 10 is "I", the item rows, may be deleted. Charge, tax and
                // total rows are always refused, which keeps the footer at its fixed count of 33
                // rows. A null value in column 10 throws here.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    strt = "T";
                }

                if (strt == "T")
                {
                    // The name logged is the formatted value of whichever cell is current, not of
                    // a fixed column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on, so the confirmation dialog can still
                    // cancel the delete.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Footer rows are refused without any message to the user.
                    e.Cancel = true;
                    e.Row.Visible = true; return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delete_RowFrom_ItemGridView
        /// <summary>
        /// Asks the user to confirm a pending row delete. It acts only through the e it is given,
        /// so it must be called from within the UserDeletingRow event, while e.Cancel can still
        /// stop the removal.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgResult;
                // Yes lets the grid remove the row and recalculates the totals. No cancels the
                // deletion. Closing the dialog any other way leaves e.Cancel untouched, so the
                // deletion goes ahead.
                dlgResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        {
                            if (blnGridChanged == true)
                            {
                                // Uses the same blnGridChanged gate as the CellValueChanged
                                // handler, so no recalculation happens here while the flag is off.
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                        }
                        break;
                    case DialogResult.No:
                        {
                            // Cancelling alone keeps the row in the grid. Setting Visible to true
                            // also makes sure it stays shown.
                            e.Cancel = true;
                            if (e.Cancel) { e.Row.Visible = true; }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_SequenceNo
        /// <summary>
        /// Writes each item row's own grid index into column 0. Footer rows are skipped. Numbering
        /// starts at 0 if the first row is an item row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once, and the loop visits footer rows too. They are left alone
                // only because column 10 is not "I" for them.
                long intLastRecord = dataGridView1.Rows.Count;

                for (int intRCount = 0; intRCount < intLastRecord; intRCount++)
                {
                    // A null in column 10 of any row throws here and stops the numbering at that
                    // row. Earlier rows keep their new numbers, and the catch reports the error.
                    if (dataGridView1[10, intRCount].Value.ToString() == "I")
                    {
                        // The number stored is the row's own index, not a running count of items.
                        // For example, a non-item row at index 1 between items at 0 and 2 would
                        // leave the items numbered 0 and 2.
                        dataGridView1[0, intRCount].Value = intRCount;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Fires only for user deletes that were not cancelled, and only after the row has been
        /// removed.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, System.Windows.Forms.DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the grid has removed the row, so the numbers close the gap. For
                // example, deleting row 2 of items 0 to 4 renumbers the rows that follow it to 2
                // and 3.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Starts false, and the first activation sets it to true. From then on, Activated only
        /// applies the theme, the user rights and the cancel button.
        /// </summary>
        private bool blnActivatedSetupDone = false;

        /// <summary>
        /// Activated is raised every time the form regains focus, so the three steps before the
        /// guard repeat on every activation.
        /// </summary>
        private void frmInvoiceTORVAVONew_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc clicks btnCancel.
                this.CancelButton = btnCancel;

                // Placing this guard after the theme and rights steps lets those steps refresh on
                // every activation, while the clearing and refilling below run only once.
                if (blnActivatedSetupDone)
                {
                    return;
                }
                blnActivatedSetupDone = true;

                // This is the Activated event, so everything below runs only the first time the
                // form is activated. That includes clearing the controls and refilling the combos.
                AddColumns();
                Clear_Controls();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Each fixed combo is cleared before it is filled, so it never holds duplicate
                // entries, and its first entry becomes the default: "Credit Sale" here, then "Y"
                // and "PCS".
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbformreq.Items.Clear();
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");
                cmbformreq.Text = cmbformreq.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                fill_comboRateList();
                
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                Clear_GridTextBoxes();
                Fill_PrintPreview_CheckBox();
                // custmoreFlag "T" locks the customer list when an existing invoice is reopened.
                // The key is read exactly as spelled in the company INI file, and it defaults to
                // "F".
                string strcustomeFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts at the customer list. Any other SaveFlag value starts at
                // txtLrNo, and the INI flag then decides whether the customer can still be
                // changed.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strcustomeFlag == "T")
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
                // The two total boxes are made editable and styled in bold maroon Calibri 10
                // point. Only txtTotal is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Not reached if any setup step throws. In that case blnActivatedSetupDone is
                // already true, so the remaining setup steps are not retried on a later
                // activation.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Public entry point that moves focus to the item list alstItem.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filtering of keystrokes is left to KeyPressValidation. The box is passed by ref, and e
        /// is passed so that method can handle or reject the key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same KeyPressValidation filtering to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal picker listing the transporter keywords next to txtTransport and copies
        /// the chosen entry's text into the box.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                AmisysItem objItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                List<Keyword> LstList = new List<Keyword>();
                // List 12 is the transporter keyword list. The same number is passed as intKeyNo
                // to the picker.
                LstList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstItem = new List<AmisysItem>();
                for (int i = 0; i < LstList.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue as the text and
                    // its GrpNo cast to long.
                    LstItem.Add(new AmisysItem(LstList[i].KeyValue__Z_KeyValue, (long)LstList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = LstItem;
                // The picker is placed 20 pixels to the right of txtTransport's Location, which is
                // measured in the coordinates of the text box's parent container.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y; ;
                // The picker is sized 320 by 350.
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has finished choosing.
                frm.ShowDialog();

                // If the list closes without a selection, SelItem may be null, and reading Text
                // would then throw into the catch block.
                objItem = frm.SelItem;
                txtTransport.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The sales type's prefix is stored in the AD_CtPerson1 column of the selected row. The
        /// next number for that prefix is fetched and then formatted into the invoice number, which
        /// is also used as the bale number. This method has no try/catch, so errors reach the
        /// caller. It also needs cmbSales to have a selected DataRowView.
        /// </summary>
        public void Get_InvNo()
        {
            // The cast throws if the selected item is not a DataRowView. If nothing is selected,
            // dRowView is null and reading Row throws.
            DataRowView dRowView = (DataRowView)cmbSales.SelectedItem;
            DataRow DBrow = dRowView.Row;

            string strPrefix = DBrow["AD_CtPerson1"].ToString(); ;
            txtPrefix.Text = strPrefix;
            string strInvoiceNo = txtPrefix.Text;
            // The next number is fetched for the prefix and stored as text in txtInvNo, then
            // parsed back to an int below.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strInvoiceNo));

            // Convert.ToInt32 throws if the returned number is not numeric or exceeds the int
            // range.
            int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());
            // GetInvoiceNumber turns the numeric value into the text shown in txtInvoiceNo.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Selecting all the text on entry means the first keystroke replaces the old value instead
        /// of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all the text on entry, as txtPcs does, so typing replaces the old rate.
        /// </summary>
        private void txtRate_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all the item remarks on entry, so typing replaces them.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all the challan number text on entry.
        /// </summary>
        private void txtChallanNo_Enter(object sender, System.EventArgs e)
        {

            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all the LR number text on entry. txtLrNo is also where focus lands when an
        /// existing invoice is opened.
        /// </summary>
        private void txtLrNo_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all the bale count text on entry.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, System.EventArgs e)
        {
            
        }    

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// A form's KeyPress event receives keys typed into its child controls only when the form's
        /// KeyPreview property is true.
        /// </summary>
        private void frmInvoiceTORVAVONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Enter moves focus to the next control, as Tab would.
                if (e.KeyChar == (char)13)
                {
                    // SendKeys.Send sends a Tab keystroke to the active control, which moves focus
                    // in tab order. The Enter key itself is not marked as handled.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The customer list has its own Enter-to-Tab handler, which works the same way as the
        /// form-level one.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() +
                "()  :   " + ex.Message + " Source : " + ex.Source;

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
    }
}
