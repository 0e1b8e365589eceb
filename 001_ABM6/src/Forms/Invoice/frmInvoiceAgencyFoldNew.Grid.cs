/*
 * Fills and maintains the invoice grid and the lookup fields around it. Stored charge, tax and
 * total values are written into a fixed block of rows at the bottom of dataGridView1. Cell edits
 * trigger a recalculation whose totals are mirrored into text boxes. Deletion is limited to rows
 * marked "I" in column 10, and those rows are renumbered afterwards. Choosing an item, customer or
 * supplier copies related data into form fields, with the customer choice passing through
 * alstCustomer1_SelIndexChanged. On leaving the transport combo, a new value is saved as a group
 * 12 keyword and the list is reloaded from that group, while blnGridChanged, Flag and LogMessage
 * are state shared across the handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew : Form
    {
        /// <summary>
        /// Copies the invoice's stored charges, taxes and totals onto the grid, with each
        /// description in column 3 and each amount in column 35. Each percentage string goes to
        /// ReversSetChargesPerc along with its target row index.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            #region SetCharges

            // The summary block is addressed from the end of the grid, from Count-33 for its first
            // row to Count-1 for its last. With 40 rows the block spans rows 7 to 39, leaving rows
            // 0 to 6 above it for items. The grid needs at least 33 rows or the first index goes
            // negative and the indexer throws; this method has no catch, so the exception reaches
            // the caller.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
            //////TotalAmt01__IM_TotalAmt01

            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            // Every charge or tax row is filled in the same three steps: description in column 3,
            // the percentage string passed to ReversSetChargesPerc for that row, then the amount
            // in column 35.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

            // Subtotal rows such as this one at Count-27 get only an amount in column 35, with no
            // description or percentage.
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
            //////TotalAmt02__IM_TotalAmt02
            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

            // The block repeats in groups of five charges, a subtotal, five taxes and a subtotal.
            // TotalAmt03 at Count-21 is therefore followed by charges 06 to 10 at Count-20 down to
            // Count-16.
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
            //////TotalAmt03__IM_TotalAmt03

            dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
            //////TotalAmt04__IM_TotalAmt04

            dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);

            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
            //////TotalAmt05__IM_TotalAmt05

            string strcharges11Perc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
            // Only charge 11 has its percentage string rewritten before use, and only in a local
            // copy, so the invoice property keeps its value. Each "=" becomes "%", each "-"
            // becomes "+" and each "Charges_11" becomes "TCS", so "Charges_11-5" is passed on as
            // "TCS+5". None of the inserted texts matches a later search, so the order of the
            // three replacements does not change the result.
            strcharges11Perc = strcharges11Perc.Replace("=", "%");
            strcharges11Perc = strcharges11Perc.Replace("-", "+");
            strcharges11Perc = strcharges11Perc.Replace("Charges_11", "TCS");

            dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), strcharges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows hold TotalAmt06, the round-off and the bill amount. The bill
            // amount at Count-1, column 35, is the cell dataGridView1_CellValueChanged copies into
            // txtTotal after a recalculation.
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
            //////TotalAmt06__IM_TotalAmt06

            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            #endregion
        }
        /// <summary>
        /// Loads the chosen item's HSN code, rate, unit and metres/pieces choice into the entry
        /// controls. This method has no catch, so any exception goes to the caller.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            // The global id is set before the lookup, so it holds the new item even when the table
            // is empty or a later parse fails.
            Program.oGlobal.SelectedItemId = alstItem.SelId;
            DataTable dtg = new DataTable();
            dtg = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
            // Every pass reads Rows[0], so any non-empty table fills the controls from its first
            // row, once per row. An empty table leaves the controls as they were.
            for (int i = 0; i < dtg.Rows.Count; i++)
            {
                // long.Parse throws on an empty or non-numeric IM_HSNId, leaving the rate, unit
                // and metres fields unset.
                alstHSNCode.SelId = long.Parse(dtg.Rows[0]["IM_HSNId"].ToString());
                alstHSNCode.SelText = dtg.Rows[0]["HSNCode"].ToString();
                txtRate.Text = dtg.Rows[0]["IM_SRate1"].ToString();
                cmbUnit.Text = dtg.Rows[0]["UnitName"].ToString();
                // cmbPCSMtrs defaults to its first entry and switches to its second only when
                // MtrsUnit is above zero and matches the item's IM_UnitId as text. For example,
                // MtrsUnit 4 with IM_UnitId 4 selects Items[1], so the combo needs at least two
                // entries for that branch.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                if (Program.oGlobal.MtrsUnit > 0)
                {
                    if (dtg.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                    {
                        cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                    }
                }

            }
        }
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // The party selection is copied into alstCustomer1, and that control's handler is
                // then run directly so the account details load from the copied id.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception exErrObj)
            {
                // Errors are reported, not rethrown. The message is built from the form name, the
                // current method name found through reflection, the exception text and its source,
                // then shown in a dialog and written to the exception log. Every catch block below
                // uses this same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Nothing happens while blnGridChanged is false. Otherwise each cell change reruns
                // InvoiceGridCalculate with mode "F", passing the grid by reference.
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int iRowCount = dataGridView1.Rows.Count;
                    // After recalculation, columns 28 and 35 of the last row are copied to txtP
                    // and txtTotal. A null Value in either cell throws, and the catch reports it.
                    txtP.Text = dataGridView1[28, iRowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRowCount - 1].Value.ToString();
                }
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E" no row can be deleted. The user is warned, the deletion is
                // cancelled and the row is made visible again.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long kr = dataGridView1.Rows.Count;
                string Matchvalue = "";
                // The row tested is the row being deleted, e.Row.
                int RC = e.Row.Index;
                // Only rows whose column 10 holds "I" can be deleted, the same marker
                // Fill_SequenceNo uses to choose rows to renumber. Any other value cancels the
                // deletion without a message.
                if (dataGridView1[10, RC].Value.ToString() == "I")
                {
                    Matchvalue = "T";
                }
                if (Matchvalue == "T")
                {
                    // The logged name is the current cell's formatted value, read before the
                    // confirmation prompt.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are handed on, so a No answer in
                    // Delete_RowFrom_ItemGridView cancels this deletion through e.Cancel.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The end entry is logged only on the deletable path, including when the user
                // answers No. Both cancel branches above return before reaching it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The user's answer decides the outcome. Yes lets the deletion go ahead, with a
                // recalculation when blnGridChanged is set; No cancels it and keeps the row
                // visible.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // UserDeletingRow is raised before the row is removed, so this
                            // recalculation runs while the row is still in the grid. Renumbering
                            // happens later, in dataGridView1_UserDeletedRow.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs only after a deletion has gone through, so the remaining item rows get
                // fresh numbers.
                Fill_SequenceNo();
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_SequenceNo()
        {
            try
            {
                long k = dataGridView1.Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    // Each row marked "I" in column 10 gets its own row index written to column 0,
                    // so numbering is zero-based and follows grid position. For example, deleting
                    // row 1 from item rows 0, 1 and 2 leaves rows numbered 0 and 1. A null column
                    // 10 value throws, and the catch stops the loop part way through.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // A click collapses the combo to 21 pixels, the same height set on key presses and
                // on leaving.
                cmbTransport.Height = 21;
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key presses come before the resulting text change, so cmbTransport_TextChanged
                // can then raise the height to 100 again when text remains.
                cmbTransport.Height = 21;
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Save_TransportKeyword()
        {
            try
            {
                // The keyword is built in group 12 under "Transport", with flag "I" and the combo
                // text as its value. Group 12 is the group Fill_ComboTransport loads, so a saved
                // value shows up in the next reload.
                ABM6_Item.Keyword objKeyword = new ABM6_Item.Keyword();
                objKeyword.GrpNo__Z_GrpNo = 12;
                objKeyword.KeyWord__Z_KeyWord = "Transport";
                objKeyword.Flag__Z_Flag = "I";
                // The cast needs the selected item to be null or an AmisysItem, which holds for
                // the entries Fill_ComboTransport adds. Anything else throws and is reported by
                // the catch.
                AmisysItem amsys = (AmisysItem)cmbTransport.SelectedItem;
                objKeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();
                objKeyword.SaveFlag = "New";
                objKeyword.WhereCondition = "";
                // The text is checked with IsDuplicate_Name under "Transport" with id 0, and a
                // value already present returns without saving.
                Boolean Ispresent = Program.ObjKeywordDL.IsDuplicate_Name(objKeyword.KeyValue__Z_KeyValue, "Transport", 0);
                if (Ispresent == true)
                {
                    return;
                }
                Program.ObjKeywordDL.Save(objKeyword);
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {
                // Empty text returns at once, before the height reset below.
                if (cmbTransport.Text.ToString() == "")
                { return; }
                cmbTransport.Height = 21;
                string ExistingItemGroupName = ""; string NewItemGroupName = "";
                int itemCount = cmbTransport.Items.Count;
                int itempos = itemCount - 1;
                // The first scan compares the text with each item's ToString(). Only text that
                // matches no entry goes on to be saved.
                for (int i = 0; i < itemCount; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        ExistingItemGroupName = "True";
                    }
                }
                if (ExistingItemGroupName != "True")
                {
                    if (cmbTransport.Text == "")
                    {
                    }
                    else
                    {
                        if (cmbTransport.Text == "")
                        {

                            return;
                        }
                        else
                        {
                            // A new value is saved and the list is rebuilt from the keyword table.
                            // The text is then read back, reassigned and fully selected, so the
                            // new entry is in the list while the typed text stays in the box.
                            Save_TransportKeyword();
                            cmbTransport.Items.Clear();
                            Fill_ComboTransport();
                            string tt = cmbTransport.Text.ToString();
                            NewItemGroupName = "Y";
                            cmbTransport.Text = tt.ToString();
                            cmbTransport.Select(0, tt.Length);
                        }
                    }
                }
                // The second scan runs over the reloaded list and stores the position of the last
                // matching entry in itempos.
                itemCount = cmbTransport.Items.Count;
                for (int i = 0; i < itemCount; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        ExistingItemGroupName = "True";
                        itempos = i;
                    }
                }

                cmbTransport.Height = 21;
                // Focus goes back to the combo with its text selected only after a new value was
                // added. Picking an existing value lets focus move on as normal.
                if (NewItemGroupName == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    NewItemGroupName = "N";
                }
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> list = new List<ABM6_Item.Keyword>();
                list = Program.ObjKeywordDL.FillList((long)12);
                List<AmisysItem> alist = new List<AmisysItem>();
                // Items are cleared only after FillList returns. If FillList throws, the combo
                // keeps its previous entries, which after cmbTransport_Leave is none, since Leave
                // clears the list before calling this method.
                cmbTransport.Items.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    cmbTransport.Items.Add(new AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].Id__Z_Id));
                }
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // While the combo holds text it grows to 100 pixels and is brought in front of
                // nearby controls. It shrinks back to 21 pixels when the text is empty.
                if (cmbTransport.Text.ToString() == "") { cmbTransport.Height = 21; }
                else
                {
                    cmbTransport.Height = 100; cmbTransport.BringToFront();
                    cmbTransport.BringToFront();
                }
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label25_Click(object sender, EventArgs e)
        {
        }
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 skips the account lookup, but the HSN and sales amount calls below
                // still run.
                if (alstCustomer1.SelId!=0)
                {

                    DataTable clients = new DataTable();

                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer1.SelId, ref clients);
                    // Only the first account row is read.
                    if (clients.Rows.Count>0)
                    {
                        // The agent is set only when AD_AgentId1 is non-empty, and a DBNull value
                        // converts to an empty string and is skipped. Non-numeric text makes
                        // Int32.Parse throw, and the catch then skips the remaining fields and the
                        // calls below.
                        if ( clients.Rows[0]["AD_AgentId1"]!=null && clients.Rows[0]["AD_AgentId1"].ToString()!="")
                        {
                            alstAgent.SelId = Int32.Parse (clients.Rows[0]["AD_AgentId1"].ToString ()) ;
                            alstAgent.SelText = clients.Rows[0]["SubAgent"].ToString();
                        }
                        // The transport text goes both to the alstTrasport lookup and to
                        // txtTransport.
                        alstTrasport.SelText = clients.Rows[0]["AD_Transport"].ToString ();
                        txtTransport.Text = clients.Rows[0]["AD_Transport"].ToString ();
                        txtDeliveryAt.Text = clients.Rows[0]["AD_City"].ToString();
                        txtpymtdays.Text = clients.Rows[0]["AD_CreditDays"].ToString();
                        txtCustGStateCode.Text = clients.Rows[0]["AD_GStateCode"].ToString();
                    }
                }
                // These calls run for every selection, after any account fields have been filled.
                alstHSNCode_SelIndexChanged();
                GetSalesAmount();
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                // Only the selection is copied to alstSupplier1. Unlike the customer path, no
                // follow-up handler runs.
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
            }
            catch (Exception exErrObj)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exErrObj.Message + " Source : " + exErrObj.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        private void alstItem_Load(object sender, EventArgs e)
        {

        }
    }
}
