/*
 * Keeps the invoice grid and its summary boxes in step with the order. The bottom 33 rows of
 * dataGridView1 form a fixed footer that receives ObjOrder's charge, tax and total fields, while
 * item rows are marked by "I" in column 10. Cell edits and row deletions recalculate through
 * AmiGridView.InvoiceGridCalculate, but only while blnGridChanged is true. Deletion is blocked
 * while Flag is "E" and needs a Yes to a confirmation. The Activated handler runs its main setup
 * until it finishes once, and every catch block builds LogMessage the same way, shows it and
 * writes it to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.MDI;
using Microsoft.VisualBasic;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using System.Data.SqlClient;
using ABM6_Item;
using ABM6_Reports.Defination;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {

        #region ~~~~~~~ TextBox Events ~~~~~~~

        #endregion ~~~~~~~ TextBox Events ~~~~~~~

        #region ~~~~~~~ GridView Events ~~~~~~~
        /// <summary>
        /// Rows are counted from the bottom: row Rows.Count - (33 - k) is footer slot k, for k from
        /// 0 to 32. With 40 rows, slot 0 is row 7 and slot 32 is row 39, the last row. Column 3
        /// takes a description and column 35 takes an amount, and a percentage goes through
        /// ReversSetChargesPerc for the same row. Slots 0, 6, 12, 18, 24 and 30 hold TotalAmt01 to
        /// TotalAmt06. Between them are five charges, five taxes, five charges, five taxes and five
        /// charges. The grid needs at least 33 rows, or the first index is negative and the indexer
        /// throws.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Slot 0 holds only an amount, so column 3 of this row is left as it is.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 1)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Each charge fills three things in its row: the description, the percentage through
            // ReversSetChargesPerc and the amount in column 35. The same pattern repeats for every
            // charge and tax slot below.
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 1), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 1)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 2)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 2), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 2)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 3)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 3), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 3)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 4)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 4), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 4)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 5)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 5), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 5)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Slot 6 holds TotalAmt02 between charges 01 to 05 above and taxes 01 to 05 below.
            // Like every total slot, it gets an amount only.
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 6)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 7)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 7), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 7)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 8)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 8), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 8)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 9)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 9), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 9)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 10)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 10), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 10)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 11)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 11), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 11)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Slot 12 holds TotalAmt03. Charges 06 to 10 follow in slots 13 to 17, which keeps the
            // charge numbering separate from the slot numbering.
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 12)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 13)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 13), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 13)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 14)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 14), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 14)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 15)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 15), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 15)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 16)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 16), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 16)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 17)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 17), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 17)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Slot 18 holds TotalAmt04, and taxes 06 to 10 follow in slots 19 to 23. Their
            // descriptions come from the lower-case tax06Desc to tax10Desc members.
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 18)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 19)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 19), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 19)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 20)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 20), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 20)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 21)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 21), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 21)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 22)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 22), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 22)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 23)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 23), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 23)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // Slot 24 holds TotalAmt05, and charges 11 to 15 follow in slots 25 to 29.
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 24)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 25)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 25), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 25)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 26)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 26), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 26)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 27)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 27), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 27)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 28)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 28), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 28)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - (33 - 29)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - (33 - 29), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 29)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 30)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // Slots 31 and 32 are the last two grid rows, Rows.Count - 2 and Rows.Count - 1. The
            // bill amount goes into column 35 of the final row, and dataGridView1_CellValueChanged
            // copies that cell into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 31/*Round off Val*/)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - (33 - 32/*bill Amount*/)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Any cell change triggers a full recalculation while blnGridChanged is true. The summary
        /// text boxes are then refreshed from the last grid row, which is footer slot 32.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {

                    // The "F" argument goes to InvoiceGridCalculate unchanged, and the grid is
                    // passed by ref so the helper works on the form's own grid.
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int lngCnt = dataGridView1.Rows.Count;
                    // Column 28 of the last row goes to txtP, and column 35 of that row, the bill
                    // amount slot, goes to txtTotal. A null Value in either cell throws, and the
                    // catch below shows and logs the message instead of updating the boxes.
                    txtP.Text = dataGridView1[28, lngCnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, lngCnt - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The form name and the running method's name, taken by reflection, go into the
                // text, so each log entry points to its handler. The exception is not rethrown, so
                // the event ends after the message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before WinForms removes a row the user deleted, so setting e.Cancel here keeps the
        /// row. A row can be removed only when no edit is running and its column 10 holds "I".
        /// Every other row is refused without a message.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every deletion is cancelled with a warning. The row is made
                // visible again so the grid still shows it.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long lngCnt = this.dataGridView1.Rows.Count;
                // strRowStatus becomes "T" only for item rows, and it alone decides whether
                // deletion goes on to the confirmation step.
                string strRowStatus = "";
                // The row is the one being deleted, e.Row.
                int intRowIndex = e.Row.Index;
                // A null Value in column 10 throws here. The catch then shows the error, and
                // e.Cancel stays false, so the row is not kept.
                if (this.dataGridView1[10, intRowIndex].Value.ToString() == "I")
                {
                    strRowStatus = "T";
                }
                if (strRowStatus == "T")
                {
                    // Logs the formatted value of the current cell before the confirmation dialog
                    // is shown.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args go to the confirmation routine, so a No answer there can
                    // still cancel this deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Rows that are not item rows, footer rows among them if their column 10 is
                    // not "I", are kept without any message.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The End entry is written only on the path that reached the confirmation. Every
                // cancelled path returns before it.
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
        /// Asks for a Yes or No. Yes lets the deletion go on and recalculates right away, while the
        /// row is still in the grid. dataGridView1_UserDeletedRow recalculates again once the row
        /// is really gone. No sets e.Cancel so WinForms keeps the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult aa = new DialogResult();
                aa = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (aa)
                {
                    case DialogResult.Yes:
                        // The recalculation is gated by blnGridChanged, as in the cell-changed
                        // handler, so with the flag false the deletion goes on without new totals.
                        if (blnGridChanged)
                            AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                        break;
                    case DialogResult.No:
                        // e.Cancel was just set, so the check below always passes and the row is
                        // always made visible again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own row index into column 0, which makes the numbers follow the
        /// current row order. If item rows fill rows 0 to 3 and row 1 is deleted, the three left
        /// move to rows 0 to 2 and get 0, 1 and 2. Rows not marked "I" keep their column 0 value.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long lngCnt = this.dataGridView1.Rows.Count;
                for (int intI = 0; intI < lngCnt; intI++)
                {
                    // A null column 10 value stops the loop partway. Rows before it are renumbered
                    // and the rest keep their old numbers.
                    if (this.dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, intI].Value = intI;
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
        /// <summary>
        /// Runs after a row has actually been removed, so the remaining item rows are renumbered to
        /// close the gap and the totals are worked out without the removed row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Renumbering comes first so the recalculation below sees item rows with sequence
                // numbers that match their positions.
                Fill_SequenceNo();
                if (blnGridChanged)
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ~~~~~~~ GridView Events ~~~~~~~

        #region ~~~~~~~~~ Controls & Functions For All Form ~~~~~~~~~

        /// <summary>
        /// Set to true only as the last step of a setup pass that succeeded. If the setup throws
        /// partway, the flag stays false and the whole setup runs again the next time the form is
        /// activated.
        /// </summary>
        private bool blnFormActivatedOnce = false;
        /// <summary>
        /// Activated fires every time the form regains focus, not only the first time it opens.
        /// The setup from AddColumns onwards therefore runs only until it has completed once.
        /// </summary>
        private void frmInvoiceWGTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Theme, user rights and the cancel button are applied before the once-only guard,
                // so they are applied again each time the form regains focus.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (blnFormActivatedOnce)
                    return;
                // The columns are added before the controls and grid text boxes are cleared and
                // the combos are filled.
                AddColumns();
                Clear_Controls();

                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                Clear_GridTextBoxes();
                Fill_PrintPreview_CheckBox();

                // Reads the custmoreFlag key from the SalesInvoiceNew section of the company INI
                // file, with "F" as the default. It matters only when SaveFlag is not "New".
                string copyFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts on the customer list. Otherwise focus goes to txtLrNo, and
                // the customer list is disabled only when the INI flag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (copyFlag == "T")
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


                // txtTotal and txtP are made editable and drawn in bold maroon Calibri. Their
                // values come from the grid's last row, which is written in
                // dataGridView1_CellValueChanged.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The print preview default comes from the PrintPriview key, and a missing key
                // reads as "T". So unless the INI holds another value, the box starts checked.
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // The raw material box is cleared on every first activation, whatever state it had
                // before.
                chkRawMaterial.Checked = false;
                // Reaching this line marks the setup as done, so later activations return at the
                // guard above.
                blnFormActivatedOnce = true;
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
        /// Moves the input focus to the item list. Any failure is shown and logged rather than
        /// passed to the caller.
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
        #endregion ~~~~~~~~~ Controls & Functions For All Form ~~~~~~~~~

        #region ~~~~~~~~~ Validation ~~~~~~~~~
        /// <summary>
        /// The key check is delegated to KeyPressValidation, with the text box passed by ref, so
        /// the rule for what may be typed is defined in that method.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// txtRate uses the same shared KeyPressValidation as txtPcs, so any change to that rule
        /// affects both boxes.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ~~~~~~~~~ Validation ~~~~~~~~~

        #region ~~~~~~~ Get Last No ~~~~~~~
        private void alstcustomerNew_Load(object sender, EventArgs e)
        {
            
        }
        private void alstAgent_Load(object sender, EventArgs e)
        {
            
        }
        private void gbWork_Enter(object sender, EventArgs e)
        {
        }
        #endregion ~~~~~~~ Get Last No ~~~~~~~

        #region ~~~~~~~ Manual Button Click Events ~~~~~~~
        /// <summary>
        /// Opens the keyword picker for list 12. intKeyNo matches the FillList argument, so the
        /// dialog and the items it shows refer to the same list. The text of the chosen item is
        /// then copied into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;


                List<Keyword> Lstitems = new List<Keyword>();
                Lstitems = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> li = new List<AmisysItem>();

                // Each Keyword becomes an AmisysItem, with its KeyValue as the text and its GrpNo
                // beside it, keeping the order FillList returned.
                for (int l = 0; l < Lstitems.Count; l++)
                {
                    li.Add(new AmisysItem(Lstitems[l].KeyValue__Z_KeyValue, Lstitems[l].GrpNo__Z_GrpNo));
                }
                frm.Myitems = li;

                // The dialog is placed from txtTransport's Location, which is relative to the text
                // box's parent container, moved 20 pixels to the right, at a fixed size of 320 by
                // 350.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // If SelItem is null after the dialog closes, reading its Text throws. The catch
                // then shows the error and txtTransport keeps its old text.
                AmisysItem iTM = frm.SelItem;
                txtTransport.Text = iTM.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the transport picker but uses keyword list 11 and writes to txtDeliveryAt. No
        /// Text is set on the dialog, so its title is whatever frmList sets itself.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;


                List<Keyword> Lstitems = new List<Keyword>();
                Lstitems = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> li = new List<AmisysItem>();

                for (int l = 0; l < Lstitems.Count; l++)
                {
                    li.Add(new AmisysItem(Lstitems[l].KeyValue__Z_KeyValue, Lstitems[l].GrpNo__Z_GrpNo));
                }
                frm.Myitems = li;

                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // As with the transport picker, a null SelItem makes the Text read throw, and the
                // catch leaves txtDeliveryAt unchanged.
                AmisysItem iTM = frm.SelItem;
                txtDeliveryAt.Text = iTM.Text;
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
        #endregion ~~~~~~~ Manual Button Click Events ~~~~~~~

        #region ~~~~~~~ Get Invoice No ~~~~~~~
        /// <summary>
        /// Builds the next invoice number from the selected cmbSales item. The item's Text2 becomes
        /// the prefix, the data layer returns the next number for that prefix, and that number is
        /// turned into the invoice number text. The bale number is set to the same text. There is
        /// no try/catch here, so a null SelectedItem or a number text that is not an integer throws
        /// to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string s = ((AmisysItem)(cmbSales.SelectedItem)).Text2.ToString();
            txtPrefix.Text = s;

            string strPrefix = txtPrefix.Text;
            // The number comes back from GetInvNoTypeWise, goes into txtInvNo as text and is
            // parsed back with Convert.ToInt32 on the next line. Anything that is not an integer
            // in Int32 range therefore throws there.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix));
            int lngInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(lngInvNo);
            // txtBaleNo copies the full invoice number text, prefix formatting included, not the
            // plain number in txtInvNo.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        #endregion ~~~~~~~ Get Invoice No ~~~~~~~

        /// <summary>
        /// Selecting all text on entry means the first key typed replaces the old piece count
        /// instead of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The same select-all-on-enter pattern is used for the LR number, so tabbing in and typing
        /// overwrites the old value.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The bale count box selects all of its text on entry, like the other entry boxes, so a
        /// new count replaces the old one.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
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
    }
}
