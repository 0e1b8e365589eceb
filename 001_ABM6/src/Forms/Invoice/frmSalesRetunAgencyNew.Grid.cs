/*
 * Copies an invoice's charge, tax and total figures into the summary rows at the bottom of
 * dataGridView1, and handles user edits, row deletions and lookup selections on the sales-return
 * form. FillSetChargesAndTotal finds every summary row by its distance from the last row, so it
 * depends on a fixed block of 33 rows at the end of the grid. Cell edits and row deletions rerun
 * AmiGridView.InvoiceGridCalculate only while blnGridChanged is true, and after a deletion the
 * remaining rows are renumbered. Text typed into cmbTransport that matches no listed entry is
 * saved as a keyword in group 12 and the combo is reloaded from that group. Choosing a party
 * copies its id and text into a second lookup, which then fills agent, transport, delivery and
 * state-code fields from the account record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;

using ABM6_Reference.Defination;

using Weldano;
using System.Data;



namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {

        /// <summary>
        /// Every target row is counted back from Rows.Count, so the block must be the last 33 rows.
        /// From the end: offset 33 is TotalAmt01, 32–28 are charges 1–5, 27 is TotalAmt02, 26–22
        /// are taxes 1–5, 21 is TotalAmt03, 20–16 are charges 6–10, 15 is TotalAmt04, 14–10 are
        /// taxes 6–10, 9 is TotalAmt05, 8–4 are charges 11–15, 3 is TotalAmt06, 2 is round-off and
        /// 1 is the bill amount. For example, in a 40-row grid TotalAmt01 goes to row 7 and the
        /// bill amount to row 39. With fewer than 33 rows an index goes negative and the indexer
        /// throws, and this method has no catch.
        /// </summary>
        private void FillSetChargesAndTotal()
        {


            // Total rows get a value in column 35 only; no description is written to column 3 and
            // ReversSetChargesPerc is not called for them.
            dataGridView1[35, this.dataGridView1.Rows.Count - (33)].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - (32)].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            // ReversSetChargesPerc receives the same row index that column 3 and column 35 use, so
            // the description, percentage and amount of one charge stay on one row.
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (32)].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (31)].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (31)].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (30)].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (30)].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();



            dataGridView1[3, this.dataGridView1.Rows.Count - (29)].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (29)].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (28)].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (28)].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();


            // TotalAmt02 sits between the first charge block and the first tax block, at offset
            // 27.
            dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();





            // The first five taxes take offsets 26 to 22, one row each, in the same description,
            // percentage and amount pattern as the charges.
            dataGridView1[3, this.dataGridView1.Rows.Count - (26)].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (26)].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (25)].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (25)].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();



            dataGridView1[3, this.dataGridView1.Rows.Count - (24)].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (24)].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (23)].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

            // TotalAmt03 follows the first tax block, at offset 21.
            dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();



            // The second charge block (charges 6 to 10) takes offsets 20 to 16.
            dataGridView1[3, this.dataGridView1.Rows.Count - (20)].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (20)].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (19)].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (19)].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (18)].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (18)].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (17)].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (17)].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - (16)].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - (16)].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

            // TotalAmt04 closes the second charge block, at offset 15.
            dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();



            // The second tax block (taxes 6 to 10) takes offsets 14 to 10.
            dataGridView1[3, this.dataGridView1.Rows.Count - (14)].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();


            dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

            // TotalAmt05 is at offset 9, just before the last charge block.
            dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();



            // The last charge block (charges 11 to 15) takes offsets 8 to 4.
            dataGridView1[3, this.dataGridView1.Rows.Count - (8)].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - (6)].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();


            // TotalAmt06 is at offset 3, directly above the round-off row.
            dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();


            // The round-off row is the second-to-last row.
            dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            // The bill amount goes in the last row. dataGridView1_CellValueChanged reads column 35
            // of this same row back into txtTotal.
            dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

        }
        #region FINDER

        /// <summary>
        /// Looks up the selected item with ReadItemInvoice_dt and copies its HSN id and code into
        /// alstHSNCode. Each pass of the loop reads row 0, so any non-empty result sets the same
        /// values, and an empty result leaves alstHSNCode unchanged. A DBNull IM_HSNId turns into
        /// an empty string, so long.Parse throws, and this method has no catch.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
            {
                alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
            }



        }



        //// ==================  altCustomer_SelIndexChanged()  ================= 

        private void alstCustomer_SelIndexChanged()
        {
            // Sends the customer choice through alstCustomer1 so that one path,
            // alstCustomer1_SelIndexChanged, fills the dependent fields. alstCustParty and
            // alstCustomer1 stay in step.
            try
            {
                // Both the id and the text are set before the handler runs, because that handler
                // decides on alstCustomer1.SelId.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                // The entry reads "Err ~ <form> ~  <method>()  :   <message> Source : <source>".
                // GetCurrentMethod returns the enclosing method's name, so the same line can be
                // copied into any handler. The error is shown and logged, not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesRetunAgencyNew_Activate(object sender, EventArgs e)
        {
        }
        //// ==================  altCustomer_Load()  ================= 

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        #endregion


        /// <summary>
        /// Writes made from code, such as those in FillSetChargesAndTotal, also raise this event,
        /// so blnGridChanged alone decides whether a change triggers a full grid recalculation.
        /// While blnGridChanged is false, txtTotal keeps its previous value.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int lgRowCnt = dataGridView1.Rows.Count;
                    // Column 35 of the last row is where FillSetChargesAndTotal puts the bill
                    // amount, so txtTotal shows the recalculated bill. A null value there throws,
                    // and the catch below shows it.
                    txtTotal.Text = dataGridView1[35, lgRowCnt - 1].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }
        //> Row Visible and Calculate
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Runs before the row is removed, so setting e.Cancel here keeps it in the grid. In
            // edit mode (Flag "E") every deletion is refused with a warning. Otherwise only rows
            // whose column 10 holds "I" go on to the confirmation in Delete_RowFrom_ItemGridView.
            // Any other value cancels silently.
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (this.Flag == "E")
                {

                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long lgRowCnt = dataGridView1.Rows.Count;
                string delFlg = "";
                // The row is the one being deleted, e.Row.
                int RowNo = e.Row.Index;
                // A null column-10 value makes ToString throw. The catch then shows the error
                // without setting e.Cancel.
                if (dataGridView1[10, RowNo].Value.ToString() == "I") delFlg = "T";
                if (delFlg == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on, so the confirmation dialog can cancel the
                    // deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The "End" log line appears only when the deletion goes ahead. Both cancel paths
                // return before it.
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
        /// Asks the user to confirm. On Yes the deletion is not cancelled, and the grid is
        /// recalculated if blnGridChanged is set. Because this runs from UserDeletingRow, the row
        /// is still in the grid during that recalculation, and dataGridView1_UserDeletedRow
        /// recalculates again once it is gone. On No the deletion is cancelled and the row stays
        /// visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dres = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dres)
                {
                    case DialogResult.Yes:
                        {

                            if (blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            break;
                        }
                    case DialogResult.No:
                        {
                            e.Cancel = true;
                            // e.Cancel was just set to true, so this branch runs every time the
                            // user answers No.
                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }


                            break;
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
        /// Runs after the row has been removed. It renumbers first, so the recalculation that
        /// follows sees the new sequence numbers. The recalculation is skipped while blnGridChanged
        /// is false.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {

                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Each row whose column 10 is "I" gets its own row index in column 0. Rows of other kinds
        /// still count, so numbers can skip: "I" rows at indexes 0, 1 and 3, with a different row
        /// at 2, are numbered 0, 1 and 3. A null in column 10 throws, and the catch leaves later
        /// rows with their old numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long lgRowCnt = dataGridView1.Rows.Count;
                for (int i = 0; i < lgRowCnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I") dataGridView1[0, i].Value = i;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //> Keyword Item

        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // cmbTransport_TextChanged grows the combo to 100 while it has text. Clicking,
                // typing and leaving shrink it back to 21.
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the text typed in cmbTransport as a new keyword with group 12, keyword "Transport"
        /// and flag "I". Fill_ComboTransport and btnTransport_Click read from the same group
        /// number. If IsDuplicate_Name reports that the value already exists under "Transport", the
        /// method returns without saving, so a duplicate is not stored twice.
        /// </summary>
        public void Save_TransportKeyword()
        {
            try
            {
                ABM6_Item.Keyword ObjKeyword = new ABM6_Item.Keyword();
                ObjKeyword.GrpNo__Z_GrpNo = 12;
                ObjKeyword.KeyWord__Z_KeyWord = "Transport";
                ObjKeyword.Flag__Z_Flag = "I";
                AmisysItem ObjItem;

                ObjItem = (AmisysItem)cmbTransport.SelectedItem;
                ObjKeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();
                // SaveFlag "New" with an empty WhereCondition is what this method passes to
                // ObjKeywordDL.Save for a new record.
                ObjKeyword.SaveFlag = "New";
                ObjKeyword.WhereCondition = "";

                bool blnName = Program.ObjKeywordDL.IsDuplicate_Name(ObjKeyword.KeyValue__Z_KeyValue, "Transport", 0);
                if (blnName) { return; }
                Program.ObjKeywordDL.Save(ObjKeyword);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When focus leaves the combo with text that matches none of its items, the text is saved
        /// as a keyword and the list is reloaded, so the new entry appears. Empty text returns at
        /// once without saving. Matching compares the text with each item's ToString() and is
        /// case-sensitive.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    return;
                }
                //>Autometic Save  


                cmbTransport.Height = 21;
                string blnFlag = "";
                string strCriteria = "";
                int lgTotRec = cmbTransport.Items.Count;
                int iRow = lgTotRec - 1;
                // This pass only decides whether the typed text is already an item. blnFlag is a
                // string used as a flag, "True" meaning found.
                for (int i = 0; i < lgTotRec; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        blnFlag = "True";
                    }
                }


                if (blnFlag != "True")
                {
                    if (cmbTransport.Text == "") { }
                    else
                    {
                        if (cmbTransport.Text == "")
                        {
                            return;
                        }
                        // Saving comes before reloading, so Fill_ComboTransport reads the new
                        // entry back from group 12.
                        Save_TransportKeyword();
                        cmbTransport.Items.Clear();

                        Fill_ComboTransport();
                        // The current text is read after the reload and assigned back, and all of
                        // it is then selected, so the user sees the value they typed.
                        string strString = cmbTransport.Text.ToString();

                        // strCriteria "Y" marks that a new entry was saved, and the block below
                        // returns focus to the combo only in that case.
                        strCriteria = "Y";
                        cmbTransport.Text = strString.ToString();
                        cmbTransport.Select(0, (strString.Length));
                    }
                }




                lgTotRec = cmbTransport.Items.Count;
                for (int i = 0; i < lgTotRec; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        blnFlag = "True"; iRow = i;
                    }
                    else
                    {
                    }
                }

                cmbTransport.Height = 21;
                // Focus goes back to cmbTransport with its text selected, so the user stays on the
                // field after a new entry is added.
                if (strCriteria == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    strCriteria = "N";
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
        /// Clears cmbTransport and refills it from keyword group 12. Each entry is an AmisysItem
        /// built from the keyword's value and its Id. Items are cleared before the fetch result is
        /// added, so a failing fetch leaves the combo empty.
        /// </summary>
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> lstKeywords = new List<ABM6_Item.Keyword>();
                lstKeywords = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> lst_AItem = new List<AmisysItem>();
                cmbTransport.Items.Clear();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    cmbTransport.Items.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, lstKeywords[i].Id__Z_Id));
                }
                if (cmbTransport.Items.Count > 0) { }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Non-empty text makes the combo 100 high and brings it in front of nearby controls. Empty
        /// text brings it back to 21.
        /// </summary>
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    cmbTransport.Height = 21;
                }
                else
                {
                    cmbTransport.Height = 100;
                    cmbTransport.BringToFront();

                    cmbTransport.BringToFront();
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
        /// Opens frmList as a modal picker filled with the group 12 keywords and writes the chosen
        /// text into txtTransport. The picker is placed 20 to the right of txtTransport's location
        /// and sized 320 by 350.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {


                AmisysItem SelItem;
                ABM_6.MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "Transport";
                objList.Text = "Transport";
                objList.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();

                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstTagItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // The second AmisysItem argument here is the keyword's group number, not the
                    // Id that Fill_ComboTransport uses, so every entry in this list carries 12.
                    lstTagItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstTagItems;
                objList.X_Axis = txtTransport.Location.X + 20;
                objList.Y_Axis = txtTransport.Location.Y;
                objList.W_Width = 320;
                objList.H_Height = 350;
                objList.ShowDialog();

                // SelItem is read before the dialog is disposed. If it is null, SelItem.Text
                // throws, the catch shows the error, and txtTransport keeps its text.
                SelItem = objList.SelItem;
                objList.Dispose();

                txtTransport.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// If alstCustomer1 has a non-zero id, reads that account and copies the agent, transport,
        /// delivery city and GST state code into the form. alstHSNCode_SelIndexChanged and
        /// alstSupplier1_SelIndexChanged then run even when the id is zero. An account that returns
        /// no rows leaves every field unchanged but still runs both calls.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer1.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {

                        // The DataRow indexer returns DBNull rather than null, and
                        // DBNull.ToString() is an empty string. The second test is what skips a
                        // missing agent, so alstAgent keeps its previous selection.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            // A value that is not an integer makes int.Parse throw. The catch then
                            // skips the transport, delivery and state-code assignments and both
                            // calls that follow.
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        // The same AD_Transport value goes to both alstTrasport and txtTransport.
                        alstTrasport.SelText = dt.Rows[0]["AD_Transport"].ToString();
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_City"].ToString();
                        txtCustGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                    }
                }
                alstHSNCode_SelIndexChanged();
                alstSupplier1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {

                // Copies the supplier choice into alstSupplier1 and runs its handler, in the same
                // way alstCustomer_SelIndexChanged does for customers.
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
                alstSupplier1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

    }
}
