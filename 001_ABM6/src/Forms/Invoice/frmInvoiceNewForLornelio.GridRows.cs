/*
 * This code moves item data between the invoice grid and the item entry controls. Picking a row
 * copies its group, item, quantity, rate and remarks cells into the controls and puts the form in
 * edit mode by setting Flag to "E". A user's row deletion goes through the deleting handler, which
 * refuses while Flag is "E", accepts only rows whose column 10 is "I", asks for confirmation and
 * may rerun the grid calculation; afterwards the serial column is renumbered.
 * FillSetChargesAndTotal writes the order's charges, taxes, subtotals, round-off and bill amount
 * into a block of 33 rows at the bottom of the grid, counted back from the last row. Most handlers
 * catch exceptions, show the message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using ABM6_Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Microsoft.Office.Interop.Excel;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewForLornelio : Form
    {
        #region Methods
        /// <summary>
        /// Loads the current grid row into the entry controls only when column 10 is exactly "I"
        /// and column 1 holds no 'T'; any other row is silently ignored and leaves the controls and
        /// Flag unchanged. Column 1 becomes GvId, 2 the group id, 3 the group text, 4 and 5 the
        /// item id and text, 28 pieces, 34 rate and 16 remarks. Quantities come from columns 17 to
        /// 20, chosen by the two combo selections. Any conversion failure, such as a non-numeric
        /// id, drops to the catch, which reports it, and the rest of the controls keep their old
        /// values.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow R = new DataGridViewRow();
                R = dataGridView1.CurrentRow;
                // Column 10 is read three times with increasing strictness: it must be non-null,
                // non-empty and finally equal to "I" before anything is copied.
                if (dataGridView1[10, R.Index].Value != null)
                {
                    if (dataGridView1[10, R.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[1, R.Index].Value.ToString().Contains('T') == false)
                        {
                            if (dataGridView1[10, R.Index].Value.ToString() == "I")
                            {
                                // Introw and GvId keep the loaded row's index and its column 1
                                // value. Convert.ToInt64 throws FormatException when column 1 is
                                // not all digits, which the catch below reports.
                                Introw = R.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, R.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, R.Index].Value.ToString());
                                string myStr = dataGridView1[3, R.Index].Value.ToString();
                                cmbGroup.Text = myStr.ToString();
                                // For minimize filter view in grid
                                alstItem.SelGroup = myStr.ToString();
                                // The item list receives the group name and id, then the item text
                                // and id, so its selection matches the loaded row.
                                alstItem.SelGroupId = GrpId;
                                int Id = int.Parse(dataGridView1[4, R.Index].Value.ToString());
                                string Text = dataGridView1[5, R.Index].Value.ToString();
                                alstItem.SelText = Text.ToString();
                                alstItem.SelId = Id;
                                // The group and item selectors can only be changed while both the
                                // OA and GP combos read "----"; once either holds another value,
                                // the loaded row's group and item stay locked.
                                if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                                {
                                    alstItem.Enabled = true;
                                    cmbGroup.Enabled = true;
                                }
                                else
                                {
                                    alstItem.Enabled = false;
                                    cmbGroup.Enabled = false;

                                }
                                // Column 28 fills the pieces box and column 34 the rate box
                                // without a null check, so a null cell in either throws and is
                                // reported by the catch.
                                txtPcs.Text = dataGridView1[28, R.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, R.Index].Value.ToString();
                                // The branches below reduce to one rule: when the GP combo is not
                                // "----", columns 19 and 20 fill the order and received boxes and
                                // the GP label shows. Otherwise columns 17 and 18 are used and the
                                // order label shows. For example, OA "----" with GP "12" takes
                                // 19/20, and OA "5" with GP "----" takes 17/18.
                                if (cmbOANo.Text != "----")
                                {
                                    if (cmbGpNo.Text != "----")
                                    {
                                        lblorder.Visible = false;
                                        lblgp.Visible = true;
                                        // A null or empty cell leaves the text box holding
                                        // whatever it showed before, so the pending quantity below
                                        // can be computed from an earlier row's value.
                                        if (dataGridView1[19, R.Index].Value != null)
                                        {
                                            if (dataGridView1[19, R.Index].Value.ToString() != "")
                                            {
                                                txtOrderqty.Text = dataGridView1[19, R.Index].Value.ToString();
                                            }
                                        }
                                        if (dataGridView1[20, R.Index].Value != null)
                                        {
                                            if (dataGridView1[20, R.Index].Value.ToString() != "")
                                            {
                                                txtrcvdqty.Text = dataGridView1[20, R.Index].Value.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lblorder.Visible = true;
                                        lblgp.Visible = false;
                                        if (dataGridView1[17, R.Index].Value != null)
                                        {

                                            if (dataGridView1[17, R.Index].Value.ToString() != "")
                                            {
                                                txtOrderqty.Text = dataGridView1[17, R.Index].Value.ToString();
                                            }
                                        }
                                        if (dataGridView1[18, R.Index].Value != null)
                                        {
                                            if (dataGridView1[18, R.Index].Value.ToString() != "")
                                            {
                                                txtrcvdqty.Text = dataGridView1[18, R.Index].Value.ToString();
                                            }
                                        }
                                    }
                                }
                                else if (cmbOANo.Text == "----" && cmbGpNo.Text != "----")
                                {
                                    // Same handling as the inner GP branch above: columns 19 and
                                    // 20 supply the order and received quantities.
                                    lblorder.Visible = false;
                                    lblgp.Visible = true;
                                    if (dataGridView1[19, R.Index].Value != null)
                                    {
                                        if (dataGridView1[19, R.Index].Value.ToString() != "")
                                        {
                                            txtOrderqty.Text = dataGridView1[19, R.Index].Value.ToString();
                                        }
                                    }
                                    if (dataGridView1[20, R.Index].Value != null)
                                    {
                                        if (dataGridView1[20, R.Index].Value.ToString() != "")
                                        {
                                            txtrcvdqty.Text = dataGridView1[20, R.Index].Value.ToString();
                                        }

                                    }
                                }
                                else
                                {
                                    // Neither combo is set, so the order-based columns 17 and 18
                                    // are shown, as in the OA-only branch.
                                    lblorder.Visible = true;
                                    lblgp.Visible = false;
                                    if (dataGridView1[17, R.Index].Value != null)
                                    {
                                        if (dataGridView1[17, R.Index].Value.ToString() != "")
                                        {
                                            txtOrderqty.Text = dataGridView1[17, R.Index].Value.ToString();
                                        }
                                    }
                                    if (dataGridView1[18, R.Index].Value != null)
                                    {
                                        if (dataGridView1[18, R.Index].Value.ToString() != "")
                                        {
                                            txtrcvdqty.Text = dataGridView1[18, R.Index].Value.ToString();
                                        }
                                    }
                                }
                                // All four quantity columns are stored in their fields whatever
                                // branch ran above, so later code on the form can see both the
                                // order-based and GP-based figures. An empty or null cell leaves
                                // that field's previous value in place.
                                if (dataGridView1[17, R.Index].Value != null)
                                {
                                    if (dataGridView1[17, R.Index].Value.ToString() != "")
                                    {
                                        orderQty1 = Convert.ToDouble(dataGridView1[17, R.Index].Value.ToString());
                                    }
                                }
                                if (dataGridView1[19, R.Index].Value != null)
                                {
                                    if (dataGridView1[19, R.Index].Value.ToString() != "")
                                    {
                                        gatepassqty = Convert.ToDouble(dataGridView1[19, R.Index].Value.ToString());
                                    }
                                }
                                if (dataGridView1[18, R.Index].Value != null)
                                {
                                    if (dataGridView1[18, R.Index].Value.ToString() != "")
                                    {
                                        ProceeOrderQty = Convert.ToDouble(dataGridView1[18, R.Index].Value.ToString());
                                    }
                                }
                                if (dataGridView1[20, R.Index].Value != null)
                                {
                                    if (dataGridView1[20, R.Index].Value.ToString() != "")
                                    {
                                        ProcessChallanQty = Convert.ToDouble(dataGridView1[20, R.Index].Value.ToString());
                                    }
                                }
                                // A null remarks cell clears the box, so remarks from a previously
                                // loaded row do not carry over. An empty string is copied as is.
                                if (dataGridView1[16, R.Index].Value == null)
                                {
                                    txtItemRemarks.Text = "";
                                }
                                else
                                {
                                    txtItemRemarks.Text = dataGridView1[16, R.Index].Value.ToString();
                                }
                                // Both numbers start at 0, so an empty box counts as zero. For
                                // example, an order box of 100 with an empty received box gives a
                                // pending quantity of 100.
                                double Order = 0;
                                double challan = 0;
                                if (txtOrderqty.Text != null)
                                {
                                    if (txtOrderqty.Text != "")
                                    {
                                        Order = Convert.ToDouble(txtOrderqty.Text);
                                    }
                                }
                                if (txtrcvdqty.Text != null)
                                {
                                    if (txtrcvdqty.Text != "")
                                    {
                                        challan = Convert.ToDouble(txtrcvdqty.Text);
                                    }
                                }
                                // Pending is order minus received, for example 100 - 40 = 60. If
                                // received exceeds order, a negative figure is shown rather than
                                // being clamped.
                                double pendingQty = 0;
                                pendingQty = Order - challan;
                                txtpendingqty.Text = pendingQty.ToString();
                                // Flag "E" marks the form as editing a loaded row; the deleting
                                // handler refuses every row deletion while it holds this value.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {

                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and then written to the exception log; the
                // same pattern ends the other handlers here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        public void Fill_SequenceNo()
        {
            try
            {
                long n = dataGridView1.Rows.Count;
                // The loop runs over every row the grid reports, including rows below the item
                // rows. Column 10 is read without a null check, so a row with no value there ends
                // the loop and the catch reports it.
                for (int i = 0; i < n; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }

                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Runs after the grid has removed the row, so the indices of the later rows have already
        /// shifted down. For example, deleting row 1 of three makes the old row 2 become row 1, and
        /// renumbering writes 1 into its column 0.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Gate for user deletions. Setting e.Cancel keeps the row, and making it visible again
        /// restores it on screen. Start and End entries frame a successful pass in the normal log.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While a loaded row is being edited, deletion is refused outright, before the row
                // kind is even checked.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;

                }
                // The row is the one being deleted, e.Row.
                int index = e.Row.Index;
                string flag = "";
                if (dataGridView1[10, index].Value.ToString() == "I")
                {
                    flag = "T";
                }
                if (flag == "T")
                {
                    // The log records the current cell's formatted value, which is whatever cell
                    // has focus, not necessarily the item name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event arguments are passed on so the confirmation dialog can still
                    // cancel the deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Asks the user to confirm. Yes lets the deletion go ahead. If blnGridChanged is true, it
        /// also sets DeleteFlag to "T" and reruns the grid calculation with "F". Because this is
        /// called from the deleting event, the calculation runs while the row is still in the grid.
        /// No cancels the deletion and makes the row visible again.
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
                            DeleteFlag = "T";
                            //Run-time calculations
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        // e.Cancel was just set, so this check always passes and the row is always
                        // made visible on No.
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (char 8). Marking the key handled stops the
        /// text box from inserting it, so a minus sign, decimal point or space typed here never
        /// appears.
        /// </summary>
        private void txtPaymtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //Allow only numeric key pres
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Fills the summary block at the bottom of the grid, addressed by offsets from Rows.Count,
        /// so the grid must end with exactly this 33-row layout. Running totals take only column
        /// 35. Each charge or tax row gets its description in column 3, its percentage through
        /// ReversSetChargesPerc with that row's index, and its amount in column 35. There is no
        /// try/catch here, so any exception goes to the caller.
        /// </summary>
        private void FillSetChargesAndTotal()
        {

            // Rows.Count - 33 holds the first running total. With a 40-row grid this is row 7, and
            // the bill amount lands in row 39. With fewer than 33 rows the index is negative and
            // the grid indexer throws.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Charges 1 to 5 take the five rows from Count - 32 to Count - 28, each filled in the
            // same three steps.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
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

            // Count - 27 holds the second running total, which follows charges 1 to 5.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 1 to 5 occupy Count - 26 to Count - 22, laid out like the charge rows.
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

            // Count - 21 holds the third running total, which follows taxes 1 to 5.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges 6 to 10 occupy Count - 20 to Count - 16.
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

            // Count - 15 holds the fourth running total, which follows charges 6 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Taxes 6 to 10 occupy Count - 14 to Count - 10.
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

            // Count - 9 holds the fifth running total, which follows taxes 6 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            // Charges 11 to 15 occupy Count - 8 to Count - 4.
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

            // Count - 3 holds the sixth running total, which follows charges 11 to 15.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            // The last two rows carry the round-off figure and then the final bill amount, both in
            // column 35 only.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }



        #endregion

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Same digit-and-backspace rule as the payment days box: any other typed key is swallowed.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Allow only numeric key press
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Rebuilds the unit combo from the unit master list. Each item pairs the unit text with
        /// its id. When the list is empty, the combo is left cleared and its Text is not touched.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                var lst = new List<ABM6_Item.UnitMaster>();
                lst = Program.ObjUnitMasterDL.ReadAll();
                // Clearing first means repeated calls replace the units instead of adding
                // duplicates.
                cmbUnit.Items.Clear();
                if (lst.Count > 0)
                {
                    for (var i = 0; i <= lst.Count - 1; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(lst[i].Unit__UM_Unit.ToString(), lst[i].UnitID__UM_Id));
                    }
                    // Showing the first item's string selects, by default, the first unit in the
                    // order ReadAll returned them.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception exc)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        #region "Events"

        /// <summary>
        /// Copies the invoice date into the order, OA, GP, challan, payment due and LR date
        /// pickers. Each assignment raises that picker's own ValueChanged event. The value goes
        /// through ToString and Convert.ToDateTime under the current culture, so the copies carry
        /// the date and time to the second. A date outside a picker's allowed range throws, and the
        /// catch reports it; pickers assigned before that point keep the new date.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtporderdate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpOADate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpGPDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpLRDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

    }
}
