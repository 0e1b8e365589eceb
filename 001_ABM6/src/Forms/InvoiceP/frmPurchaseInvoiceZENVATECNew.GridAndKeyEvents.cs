/*
 * Partial code for the purchase invoice form that handles row deletion in the item grid,
 * digit-only key filtering, unit and payment-terms lookups, date defaults, and writing order
 * totals into the grid footer. A user row delete first passes through
 * dataGridView1_UserDeletingRow, which may cancel it. Otherwise Delete_RowFrom_ItemGridView asks
 * for confirmation and can recalculate charges. After a row is actually removed,
 * dataGridView1_UserDeletedRow renumbers the rows. FillSetChargesAndTotal assumes the last 33 grid
 * rows form a fixed footer of subtotals, charges, taxes, round-off and bill amount, filled from
 * ObjOrder. Every handler catches its own exceptions, shows the message and writes it to the
 * exception log rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ObbeNix;
using ABM6_Item;
using LorraTor;
using IxveRix;
using IxveRix.Defination;
using ABM6_Account;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        #region INVOICE GRID DELETE
        /// <summary>
        /// Runs after the grid has removed a row, so Fill_SequenceNo sees the remaining rows and
        /// can renumber them without a gap.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                // Builds one message with the form name, the running method's name (read by
                // reflection), the exception text and its source, so the log entry points to the
                // handler that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides before removal whether the user's delete may go ahead. Setting e.Cancel keeps
        /// the row in the grid, and making the row visible again keeps it shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" no row may be deleted. The user must finish adding the record
                // being edited first, so the delete is cancelled with a warning.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int i = e.Row.Index;
                string StrGridRowStatus = "";
                // Only rows whose column 10 holds "I" may be deleted. Any other value, including
                // an empty string, leaves StrGridRowStatus empty, and the else branch cancels the
                // delete silently. A null value in that cell makes ToString throw, which the catch
                // below reports.
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    StrGridRowStatus = "T";
                }
                // The row is passed on with the same event args, so the confirmation method can
                // still cancel this delete.
                if (StrGridRowStatus == "T")
                    //Remove Row       
                    Delete_RowFrom_ItemGridView(sender, e);
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The end entry is written only when the delete was passed on. The cancel branches
                // return before reaching it.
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
        /// Asks the user to confirm a delete that dataGridView1_UserDeletingRow has already
        /// allowed. Because it works on the same DataGridViewRowCancelEventArgs, answering No still
        /// stops the pending removal.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The charge recalculation and DeleteFlag run only when blnGridChanged is
                        // set. On Yes with no grid change, the row is removed without
                        // recalculating.
                        if (blnGridChanged)
                        {
                            DeleteFlag = "T";
                            // The grid is passed by ref and the call receives "F". It runs before
                            // the row is actually removed, since this is still inside the deleting
                            // event.
                            AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling here stops the grid from removing the row. The row is made
                        // visible again so it stays on screen.
                        e.Cancel = true;
                        if (e.Cancel)
                            e.Row.Visible = true;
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

        #endregion INVOICE GRID DELETE

        /// <summary>
        /// Limits the payment days box to digits. Handled set to true throws the keystroke away.
        /// </summary>
        private void txtPaymtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character codes 48 to 57 are '0' to '9' and 8 is Backspace. For example, typing
                // '5' (53) is accepted, while 'a' (97), '-' (45) or '.' (46) are dropped. Text
                // pasted into the box does not go through this check.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// Empty handler for the group box Enter event. It has no effect.
        /// </summary>
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the order's subtotals, charges, taxes, round-off and bill amount into the last 33
        /// rows of the grid, counting back from Rows.Count. The footer is laid out as total, five
        /// charges, total, five taxes, total, five charges, total, five taxes, total, five charges,
        /// total, round-off, bill amount, which makes 33 rows. Column 3 receives each description
        /// and column 35 each amount. ReversSetChargesPerc is given each charge or tax row with its
        /// percentage.
        /// </summary>
        private void FillSetChargesAndTotal()
        {//  To Assign Totals and Charges To Gridview Cells
            try
            {
                // With 40 rows in the grid, this first total goes to row 7 and the bill amount to
                // row 39, leaving rows 0 to 6 for items. With fewer than 33 rows the index goes
                // negative, and the exception stops the fill at this point.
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
                // The subtotal rows (Count-27, -21, -15, -9, -3) get only an amount in column 35.
                // No description or percentage is set on them.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
                // The order's property names here and at the tax06 to tax10 rows differ in
                // spelling from the other lines. They are used exactly as the order object defines
                // them.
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
                // A null description or amount on ObjOrder makes ToString throw. Every footer row
                // after that point is then left as it was.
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
                // The two last rows hold the round-off and the final bill amount, again only in
                // column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler for the grid's CellValidated event. No cell validation is done here.
        /// </summary>
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Empty handler for the grid's CellClick event.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Applies the same digits-and-Backspace filter to the invoice number box, so it accepts
        /// only numeric characters typed from the keyboard.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// Reloads the unit combo from every UnitMaster record. Each entry shows the unit text and
        /// carries the unit id.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ListUnit = new List<UnitMaster>();
                ListUnit = Program.ObjUnitMasterDL.ReadAll();
                // The combo is cleared first, so calling this again replaces the list instead of
                // adding duplicate entries.
                cmbUnit.Items.Clear();
                if (ListUnit.Count > 0)
                {
                    for (int i = 0; i < ListUnit.Count; i++)
                    {
                        // Each AmisysItem pairs the unit name with its id, so later code can read
                        // the id from the selected entry.
                        cmbUnit.Items.Add(new AmisysItem(ListUnit[i].Unit__UM_Unit.ToString(), ListUnit[i].UnitID__UM_Id));
                    }
                    // Selecting the first unit by text only happens when at least one unit exists.
                    // With an empty list the combo stays empty and its text is left unchanged.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Whenever the invoice date changes, the order, OA, gate pass, challan, payment due and LR
        /// date pickers are all reset to it. Any date the user set on those pickers earlier is
        /// overwritten.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The value goes through DateTime.ToString and Convert.ToDateTime in the current
                // culture. The default general format keeps only whole seconds, so any fraction of
                // a second is dropped. Setting each picker raises that picker's own ValueChanged
                // event.
                dtporderdate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpOADate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpGPDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpLRDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the payment terms box opens a pick list of keyword group 24. The
        /// chosen entry's text is put into the box and focus moves on. Typing directly into the box
        /// is therefore replaced by the list choice.
        /// </summary>
        private void txtPymtterms_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string StrName = txtPymtterms.Text.ToString();
                AmisysItem Item;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "Payment Remarks";
                ObjfrmList.intKeyNo = 24;
                // Key values 65 to 90 are Keys.A to Keys.Z. The second test below decides the
                // final InputText: pressing P passes "P" to the list, while a digit, an arrow or
                // Enter passes an empty string.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ObjfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ObjfrmList.InputText = "";
                }
                List<Keyword> ListKeyword = new List<Keyword>();
                // Reads the keywords of group 24 and wraps each in an AmisysItem, with the keyword
                // value as text and its group number as the item value.
                ListKeyword = Program.ObjKeywordDL.FillList(24);
                List<AmisysItem> MyFillList = new List<AmisysItem>();
                for (int i = 0; i < ListKeyword.Count; i++)
                {
                    MyFillList.Add(new AmisysItem(ListKeyword[i].KeyValue__Z_KeyValue, ListKeyword[i].GrpNo__Z_GrpNo));
                }
                ObjfrmList.Myitems = MyFillList;
                // The dialog is placed at fixed offsets (615 and 165) from the gbWork group box
                // and given a fixed size of 300 by 350.
                ObjfrmList.X_Axis = gbWork.Location.X + 615;
                ObjfrmList.Y_Axis = gbWork.Location.Y + 165;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or closed the list.
                ObjfrmList.ShowDialog();
                Item = ObjfrmList.SelItem;
                txtPymtterms.Text = Item.Text;
                // Sending TAB moves focus to the next control once the box is filled, so the user
                // does not need to leave the field by hand.
                SendKeys.Send("{TAB}");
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
