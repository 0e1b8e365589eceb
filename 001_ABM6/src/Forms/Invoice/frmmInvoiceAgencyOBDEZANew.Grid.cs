/*
 * Moves data between the invoice object, the item grid and the header controls of the agency
 * invoice form. FillSetChargesAndTotal writes saved totals, charges and taxes into a fixed block
 * of 33 rows at the bottom of dataGridView1, and dataGridView1_CellValueChanged reads the
 * recomputed amount back from the last row of that block. Row deletion is gated in
 * dataGridView1_UserDeletingRow, confirmed in Delete_RowFrom_ItemGridView and followed by
 * renumbering in Fill_SequenceNo. Party selections look up the account and copy its agent,
 * transport, city, credit days or commission into the header. The transport combo saves unknown
 * text as a new keyword in group 12 and then reloads itself from that group.
 */
using System;
using Weldano;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Collections.Generic;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZANew : Form
    {
        /// <summary>
        /// Fills the summary block by counting back from the end of the grid, so the grid must
        /// already hold at least 33 rows; with fewer, Rows.Count - 33 is negative and the indexer
        /// throws. Column 3 takes each description, column 35 each amount, and ReversSetChargesPerc
        /// places the percentage for the same row. There is no try/catch here, so any exception,
        /// including one from ToString() on a null property, goes to the caller. With 40 rows,
        /// TotalAmt01 lands in row 7 and BillAmt in row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Order from Count - 33 down to Count - 1: TotalAmt01, Charges01-05, TotalAmt02,
            // Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15,
            // TotalAmt06, RoundOff, BillAmt, which is 33 rows with no gaps; each TotalAmt row gets
            // only an amount in column 35.
            dataGridView1[35, dataGridView1.Rows.Count-33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row takes three writes to the same row index: description in
            // column 3, percentage through ReversSetChargesPerc, amount in column 35, and the
            // offsets of all three must change together.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24,ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
            
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

            // The last two rows take only amounts. Column 35 of the last row holds BillAmt, the
            // same cell dataGridView1_CellValueChanged copies into txtTotal after recalculation.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
        }

        private void alstItem_SelIndexChanged()
        {
        }

        /// <summary>
        /// Runs when the customer party list changes. For a positive id it reads the account once
        /// and fills agent, transport text, delivery city and payment days. It then copies the
        /// selection into alstCustomer1 and calls that list's handler, which reads the same account
        /// again and also sets alstTrasport.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (alstCustParty.SelId > 0)
                {
                    ABM6_Account.Account CustomerObj = new ABM6_Account.Account();
                    CustomerObj = Program.ObjAccountDL.ReadAccountNew((long)alstCustParty.SelId);
                    // int.Parse on the agent id's string form throws FormatException for a blank
                    // or non-numeric value. The catch then shows and logs the error, and every
                    // assignment after this one, including the copy into alstCustomer1, is
                    // skipped.
                    alstAgent.SelId = int.Parse(CustomerObj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = CustomerObj.AccDetails.AgentName1;
                    txtTransport.Text = CustomerObj.AccDetails.Transport__AD_Transport.ToString();
                    txtDeliveryAt.Text = CustomerObj.AccDetails.City__AD_City.ToString();
                    txtpymtdays.Text = CustomerObj.AccDetails.creditDays__AD_CreditDays.ToString();
                }
                // Runs whether or not the lookup above ran, so a zero or negative SelId is still
                // copied into alstCustomer1.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                // alstCustomer1_SelIndexChanged tests SelId != 0 rather than > 0, so a negative id
                // that was skipped above is still looked up there.
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                // Every handler in this file ends with the same catch. It builds a message naming
                // the form, the running method (found through reflection), and the exception's
                // message and source. The message is shown to the user and written to the
                // exception log, and the exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmmInvoiceAgencyOBDEZANew_Activate(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // blnGridChanged gates the recalculation, so cell edits made while it is false
                // neither recalculate nor refresh txtP and txtTotal.
                if (blnGridChanged == true)
                {
                    // InvoiceGridCalculate receives the grid by ref with mode "F". Afterwards the
                    // last row is read back, column 28 into txtP and column 35 into txtTotal. A
                    // null in either cell makes ToString() throw, and the catch reports it.
                    AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                    int iTtl = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, iTtl - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iTtl - 1].Value.ToString();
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
        /// Decides whether a user-started row delete may go ahead. Every refusal sets e.Cancel and
        /// forces the row visible, so the row stays in the grid. The catch does the same, so a
        /// failure here keeps the row instead of removing it.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every delete is refused with a warning, whatever kind of row
                // it is.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long rowCount = dataGridView1.Rows.Count;

                String strRow = "";
                // Uses the row being deleted, taken from e.Row.
                int RowIndex = e.Row.Index;
                // Only rows marked "I" in column 10 may be deleted, and any other row is refused
                // without a message. A null in column 10 throws here, and the catch cancels the
                // delete.
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    strRow = "T";
                }
                if (strRow == "T")
                {

                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Delete_RowFrom_ItemGridView asks for confirmation and may set e.Cancel
                    // itself. If it does not, the grid removes the row after this handler returns
                    // and then raises UserDeletedRow.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Written whenever the confirmation step was reached, whether the user answered
                // Yes or No; the two earlier refusal paths return before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                e.Row.Visible = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Receives the UserDeletingRow event args, so setting e.Cancel here cancels that pending
        /// delete. On Yes the grid is recalculated (when blnGridChanged is set) while the row is
        /// still present, because UserDeletingRow runs before the grid removes the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                //confirm if the user actually wants to delete
                DialogResult del = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (del)
                {
                    case DialogResult.Yes:

                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                        }
                        break;

                    // No cancels the delete and makes the row visible again. No recalculation runs
                    // on this path.
                    case DialogResult.No:

                        //item not deleted
                        e.Cancel = true;

                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        };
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
        /// Runs after the grid has removed the row, so the renumbering sees the remaining rows
        /// only.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each "I" row's own grid index into column 0 and leaves every other row alone. The
        /// number is the row index, not a count of "I" rows. With rows 0-2 marked "I", row 3 not
        /// marked and row 4 marked "I", column 0 reads 0, 1, 2, unchanged, 4. A null in column 10
        /// throws and ends the loop at that row, so later rows are not renumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < rowCount; i++)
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

        /// <summary>
        /// Shrinks the combo back to 21 pixels, undoing the 100-pixel height that
        /// cmbTransport_TextChanged sets while text is present.
        /// </summary>
        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A key press also resets the height to 21, so typing ends with the combo at 21 pixels
        /// until the next TextChanged grows it again.
        /// </summary>
        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the combo's current text as a new keyword in group 12 under the name "Transport".
        /// If IsDuplicate_Name reports the value already exists, nothing is saved and no message is
        /// shown. Group 12 is the group Fill_ComboTransport reads, so a saved value appears after
        /// the next reload.
        /// </summary>
        public void Save_TransportKeyword()
        {
            try
            {
                // ************ SAVE TRANSPORT KEYWORD ******************************
                ABM6_Item.Keyword ObjKeyword = new ABM6_Item.Keyword();

                ObjKeyword.GrpNo__Z_GrpNo = 12;
                ObjKeyword.KeyWord__Z_KeyWord = "Transport";
                ObjKeyword.Flag__Z_Flag = "I";
                AmisysItem dItem;

                dItem = (AmisysItem)cmbTransport.SelectedItem;
                ObjKeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();

                ObjKeyword.SaveFlag = "New";
                ObjKeyword.WhereCondition = "";

                bool duplicate;
                duplicate = Program.ObjKeywordDL.IsDuplicate_Name(ObjKeyword.KeyValue__Z_KeyValue, "Transport", 0);
                if (duplicate == true)
                {
                    return;
                }

                Program.ObjKeywordDL.Save(ObjKeyword);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On leaving the combo, its text is compared with each item's ToString() using ordinal,
        /// case-sensitive ==. With no match the text is saved as a keyword, the list is rebuilt,
        /// the text is set back, and focus returns to the combo with the text selected. Empty text
        /// returns at once, so a blank is never saved.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    return;
                }
                cmbTransport.Height = 21;
                string Found = "";
                string StrNewRow = "";
                int ItemCount = cmbTransport.Items.Count;
                int Indx = ItemCount - 1;
                for (int i = 0; i < ItemCount; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        Found = "True";
                    }
                    else
                    {
                    }
                }
                if (Found != "True")
                {
                    if (cmbTransport.Text == "")
                    {
                        return;
                    }
                    else
                    {
                        if (cmbTransport.Text == "")
                        {
                            return;
                        }
                        Save_TransportKeyword();
                        // Fill_ComboTransport clears the items as well, then reloads group 12. The
                        // reload includes the value just saved unless Save_TransportKeyword found
                        // it to be a duplicate.
                        cmbTransport.Items.Clear();
                        Fill_ComboTransport();
                        string st = cmbTransport.Text.ToString();
                        StrNewRow = "Y";
                        cmbTransport.Text = st.ToString();
                        cmbTransport.Select(0, st.Length);
                    }
                }
                // The second scan runs over the reloaded items and records the index of the
                // matching entry in Indx.
                ItemCount = cmbTransport.Items.Count;
                for (int i = 0; i < ItemCount; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        Found = "True";
                        Indx = i;
                    }
                    else
                    {
                    }
                }
                cmbTransport.Height = 21;
                // StrNewRow is a local that starts empty on every call, so focus is pulled back
                // only on the call that saved a new value.
                if (StrNewRow == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    StrNewRow = "N";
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
        /// Rebuilds the combo from keyword group 12, adding one AmisysItem per keyword built from
        /// its value and id, in the order FillList returns them. FillList runs before the clear, so
        /// if it throws, the existing items are kept.
        /// </summary>
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> ObjKeyword_List = new List<ABM6_Item.Keyword>();
                ObjKeyword_List = Program.ObjKeywordDL.FillList(Convert.ToInt64("12"));
                List<AmisysItem> ObjItem_List = new List<AmisysItem>();
                if (cmbTransport.Items.Count > 0)
                {
                    cmbTransport.Items.Clear();
                }
                for (int i = 0; i < ObjKeyword_List.Count; i++)
                {
                    cmbTransport.Items.Add(new AmisysItem(ObjKeyword_List[i].KeyValue__Z_KeyValue, ObjKeyword_List[i].Id__Z_Id));
                }
                if (cmbTransport.Items.Count > 0)
                {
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
        /// Any non-empty text grows the combo to 100 pixels and brings it in front of neighbouring
        /// controls; clearing the text shrinks it back to 21.
        /// </summary>
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    cmbTransport.Height = 21;
                    return;
                }
                cmbTransport.Height = 100;
                cmbTransport.BringToFront();
                cmbTransport.BringToFront();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the account for any non-zero id and copies agent and transport. Unlike the party
        /// handler, it also sets alstTrasport's text and leaves delivery city and payment days
        /// untouched.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account CustomerObj = new ABM6_Account.Account();
                    CustomerObj = Program.ObjAccountDL.ReadAccountNew((long)alstCustomer1.SelId);
                    // Same int.Parse as in the party handler: a blank or non-numeric agent id
                    // throws and skips the transport assignments below.
                    alstAgent.SelId = int.Parse(CustomerObj.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = CustomerObj.AccDetails.AgentName1;
                    alstTrasport.SelText = CustomerObj.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = CustomerObj.AccDetails.Transport__AD_Transport.ToString();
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
        /// For a positive id, fills the from-city and commission percent from the supplier account,
        /// and blanks the commission when it is null or empty. The selection is then copied to
        /// alstSupplier1 for any id, without calling a handler for that list.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                long id = alstSupplierParty.SelId;
                if (alstSupplierParty.SelId > 0)
                {
                    ABM6_Account.Account CustomerObj = new ABM6_Account.Account();
                    CustomerObj = Program.ObjAccountDL.ReadAccountNew((long)alstSupplierParty.SelId);
                    txtfrom.Text = CustomerObj.AccDetails.City__AD_City;
                    // The null test comes first, so ToString() is never called on a null
                    // commission.
                    if (CustomerObj.AccDetails.Comm__AD_Comm != null && CustomerObj.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        txtCommPer.Text = CustomerObj.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        txtCommPer.Text = "";
                    }
                }
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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


    }
}
