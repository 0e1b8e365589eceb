/*
 * Moves an order's figures into the invoice grid and keeps the grid's GST totals current while the
 * user edits or deletes rows. FillSetChargesAndTotalNew writes ObjOrder's charges, taxes, running
 * totals, round off and bill amount into fixed rows counted back from the grid's end. Cell edits
 * and row deletions run Weldano.AmiGridView.InvoiceGridCalculate_GST, which rewrites the grid by
 * reference. The blnGridChanged flag decides whether an edit recalculates, column 10 holding "I"
 * marks a deletable item row, and column 55 of the last row feeds txtTotal. Setup that should run
 * once sits behind blnActivatedInit in the Activated handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.Defination;
using System.Linq;
using ABM_6.MDI;
using ObbeNix;
using ABM6_Item.Defination;
using ABM6_Item;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRKTTNew : Form
    {
        /// <summary>
        /// Fills the grid's footer from ObjOrder by offset from Rows.Count, so the grid must hold
        /// at least 33 rows; fewer gives a negative row index and the indexer throws. Layout from
        /// the end: -33 first total, -32..-28 charges 1-5, -27 second total, -26..-22 taxes 1-5,
        /// -21 third total, -20..-16 charges 6-10, -15 fourth total, -14..-10 taxes 6-10, -9 fifth
        /// total, -8..-4 charges 11-15, -3 sixth total, -2 round off, -1 bill amount. With 40 rows,
        /// charges 1 lands on row 8 and the bill amount on row 39. There is no try/catch here, so
        /// any failure passes to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Total rows get only an amount in column 35. Detail rows also get a description in
            // column 3 and a percentage, which ReversSetChargesPerc places using the row index it
            // is given.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is set between the description and the amount. This keeps each detail
            // row's three writes together in the same order on every row.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // The second running total sits between charges 5 and tax 1. Moving any group means
            // changing every offset after it, because each offset is fixed.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Third total: it closes taxes 1-5 and opens charges 6-10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Fourth total: it closes charges 6-10 and opens taxes 6-10, whose descriptions come
            // from the lower-case tax06..tax10 properties.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // Fifth total: it closes taxes 6-10 and opens charges 11-15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The last three rows hold the sixth total, the round off and the bill amount. All
            // three use column 35 only.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        #region Grid Events
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recalculates the whole grid after a cell edit and copies the new grand total into
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // When the flag is false, edits write to the grid without recalculating. This
                // covers the writes made by the GST routine itself.
                if (blnGridChanged == true)
                {
                    // The shared GST routine rewrites the grid by reference, so the total must be
                    // read only after it returns. The flag is off meanwhile, as the cell writes of
                    // the calculation raise this event again (Mono raises it for unchanged values too).
                    blnGridChanged = false;
                    Weldano.AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                    blnGridChanged = true;
                    int intRowCount = dataGridView1.Rows.Count;
                    // The grand total is read from column 55 of the last row. A null Value there
                    // makes ToString throw, and the catch below reports it.
                    txtTotal.Text = dataGridView1[55, intRowCount - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                // Every handler in this file handles errors the same way: build a message from the
                // form name, the method name found by reflection and the exception. The message is
                // shown and written to the exception log, and the exception is not rethrown, so
                // the form stays usable.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before a user-deleted row is removed. It decides whether the deletion may go ahead.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every deletion is cancelled. Setting Visible keeps the row
                // shown after the cancel.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int intCurrentCell = e.Row.Index;
                string strKeyCode = "";
                // Only a row whose column 10 holds "I" can be deleted. For any other row,
                // strKeyCode stays empty and the else branch cancels the deletion. A null in
                // column 10 throws here instead, and the catch reports it.
                if (dataGridView1[10, intCurrentCell].Value.ToString() == "I")
                {
                    strKeyCode = "T";
                }
                if (strKeyCode == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Shows the confirmation dialog. If the user answers No, it sets e.Cancel, and
                    // control still comes back to the recalculation below.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This runs while the row is still in the grid, so these totals still include it.
                // The removal itself is handled by dataGridView1_UserDeletedRow.
                AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        /// <summary>
        /// Confirms a deletion for dataGridView1_UserDeletingRow. Yes lets the removal proceed and
        /// recalculates, but only while blnGridChanged is true. No cancels the row event and keeps
        /// the row visible.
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
                            AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                        }
                        break;
                    // The caller reads e.Cancel after this returns. So setting it here is what
                    // actually stops the removal.
                    case DialogResult.No:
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own zero-based row index into column 0. Footer rows are left
        /// alone.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long intCnt = dataGridView1.Rows.Count;

                for (int i = 0; i < intCnt; i++)
                {
                    // The number is the row's absolute position, not a count of item rows. Item
                    // rows 0,1,2 become 0,1 after row 1 is deleted, because the later row shifts
                    // up. A null in column 10 throws and stops the pass at that row.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[00, i].Value = i;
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
        /// Runs after the row is gone. It recalculates totals without it, turns edit-driven
        /// recalculation back on and renumbers the items.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref this.dataGridView1);
                blnGridChanged = true;
                // Renumbering comes after the flag is set to true. Its writes to column 0 can
                // therefore raise CellValueChanged, which recalculates again and refreshes
                // txtTotal.
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Stays false until the first Activated run completes its guard. After that it makes later
        /// activations skip the one-time setup.
        /// </summary>
        private bool blnActivatedInit = false;

        /// <summary>
        /// Activated fires each time the form regains focus. Everything after the theme, rights
        /// and cancel button, including AddColumns and Clear_Controls, runs on the first
        /// activation only.
        /// </summary>
        private void frmGPRKTTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme, user rights and cancel button are applied on every activation, before
                // the one-time guard.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                if (blnActivatedInit) return;
                blnActivatedInit = true;

                AddColumns();

                Clear_Controls();

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();
                // Reads the company INI. A missing key yields "F", so the customer list stays
                // enabled for saved records.
                string strCustFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "custmoreFlag", "F");
                // A "New" record starts on the customer list. Otherwise focus goes to the LR
                // number, and the list is disabled only when the INI flag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strCustFlag == "T")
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

                // txtTotal is made editable and restyled here. dataGridView1_CellValueChanged
                // overwrites its text after each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", (float)10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // A missing PrintPriview key defaults to "T", which ticks print preview.
                string strChk = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "PrintPriview", "T");
                if (strChk == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;

                }
                // This focus call comes after the earlier ones. So focus ends on cmbSales whenever
                // that control can take it.
                cmbSales.Focus();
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
        /// Moves input focus to the item list. Any failure is reported rather than thrown.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets the user pick a transport entry from a modal list and copies the chosen text into
        /// txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                frmList oFrm = new frmList();
                oFrm.strKeyCode = "Transport";
                oFrm.Text = "Transport";
                // The same number 12 is passed as the list's key number and to FillList. Changing
                // one without the other would show a list whose key number and entries come from
                // different groups.
                oFrm.intKeyNo = 12;
                List<ABM6_Item.Keyword> Instance = new List<ABM6_Item.Keyword>();
                Instance = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> oItems = new List<AmisysItem>();
                for (int i = 0; i < Instance.Count; i++)
                {
                    // Each keyword becomes an AmisysItem. The key value is the first argument and
                    // the group number the second.
                    oItems.Add(new AmisysItem(Instance[i].KeyValue__Z_KeyValue, Instance[i].GrpNo__Z_GrpNo));
                }
                oFrm.Myitems = oItems;

                // Places the list 20 pixels right of txtTransport's location, with a fixed 320 by
                // 350 size.
                oFrm.X_Axis = this.txtTransport.Location.X + 20;
                oFrm.Y_Axis = this.txtTransport.Location.Y;
                oFrm.W_Width = 320;
                oFrm.H_Height = 350;
                oFrm.ShowDialog();
                // The selection is read before the dialog is disposed. If nothing was chosen and
                // SelItem is null, Item.Text throws, and the catch reports it instead of clearing
                // the field.
                var Item = oFrm.SelItem;
                oFrm.Dispose();
                txtTransport.Text = Item.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion

        #region Text box Events
        private void txtPcs_Enter(object sender, EventArgs e)
        {
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
        }

        #endregion

        #region KeyPress
        /// <summary>
        /// Selects the whole challan number on entry, so typing replaces it rather than appending.
        /// </summary>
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
        /// Selects the whole LR number on entry, so new input overwrites it.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the bale count on entry, so a new count replaces the old one.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Leave Event
        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }
        #endregion

        #region ComboBox Event
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        #endregion

        #region Form KeyPress
        /// <summary>
        /// Turns Enter (character 13) into a Tab keystroke, so Enter moves to the next control. A
        /// form sees its controls' keys only when KeyPreview is on.
        /// </summary>
        private void frmGPRKTTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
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
        #endregion
        #region Obbenix Event

        /// <summary>
        /// Lets Enter leave the customer list the same way, by sending a Tab.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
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

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void alstDesign_Load(object sender, EventArgs e)
        {
        }
        #endregion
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
        /// Positions the item list relative to gbWork and points it at the group chosen in
        /// cmbGroup. If no group is selected, the cast gives null and reading Value throws, so the
        /// remaining settings are skipped and the error is reported.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The filter flag is passed on as the INI's raw string, "false" when the key is
                // missing. It is not parsed into a bool here.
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

        /// <summary>
        /// Sets editing for the whole grid on each cell entry, because ReadOnly applies to all
        /// cells rather than to one cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell firstCel = dataGridView1.CurrentCell;
                int rowCnt = dataGridView1.Rows.Count;
                int ColIndex = firstCel.ColumnIndex;
                int RowIndex = firstCel.RowIndex;
                // Column 0 of the second-to-last row is the round-off row in
                // FillSetChargesAndTotalNew's layout, and it is unlocked. This test uses the
                // event's row and column, and it returns before the column 34 check.
                if (e.RowIndex == (dataGridView1.Rows.Count) - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                // Otherwise only column 34 is editable, and never on the last row, which is the
                // bill amount. With 50 rows, cell (10,34) unlocks and (49,34) locks. This test
                // reads CurrentCell's position, not the event's.
                if (ColIndex == 34 && RowIndex != rowCnt - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

    }
}
