/*
 * Moves data between the invoice item grid and the entry controls around it. Selecting an item row
 * copies its values back into the controls and sets Flag to "E"; while Flag is "E",
 * UserDeletingRow refuses every deletion. Rows whose column 10 holds "I" are treated as item rows,
 * and only those are loaded, renumbered or deletable. FillSetChargesAndTotal writes the order's
 * charges, taxes and totals into the last 33 grid rows by counting back from the row count. The
 * smaller handlers limit key input to digits, fill the unit list and copy the invoice date to the
 * other date pickers.
 */
#region IntialDeclaration
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Weldano;
using IxveRix.Defination;
#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Loads the current grid row into the entry controls so it can be edited, and sets Flag to
        /// "E". Any failure in the reads below goes to the catch, which shows and logs the message
        /// and leaves the controls partly filled. Examples are a null CurrentRow, a null cell in
        /// columns 1 to 5, 28 or 34, or text that won't parse.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row is discarded at once, because CurrRow is overwritten with CurrentRow
                // on the next line.
                DataGridViewRow CurrRow = new DataGridViewRow();
                CurrRow = dataGridView1.CurrentRow;

                //After Delete Gridview Row Then Count is 0 So For Controling Operation performed By These Condition
                if (dataGridView1[10, CurrRow.Index].Value != null && dataGridView1[10, CurrRow.Index].Value.ToString() != "")
                {
                    // This Code For Removing Auto Calculation Field By GridRow Selection Because Auto Calc Field Cannot Be Change Or Edit When
                    // User Edit Form Another Fields If Auto Field is Change Then Form Value Auto Changed
                    if (dataGridView1[1, CurrRow.Index].Value.ToString().Contains('T') == false)
                    {
                        // Only item rows are loaded, so clicking a row with any other marker in
                        // column 10 leaves the controls unchanged.
                        if (dataGridView1[10, CurrRow.Index].Value.ToString() == "I")
                        {
                            //Set Value of Each Controls From Grid
                            Introw = (CurrRow.Index);
                            // Columns 1 to 5 hold, in order, the row id, group id, group name,
                            // item id and item name. The ids go through long.Parse or int.Parse,
                            // so an empty or non-numeric cell throws here.
                            GvId = Convert.ToInt64(dataGridView1[1, CurrRow.Index].Value.ToString());
                            GrpId = (int.Parse(dataGridView1[2, CurrRow.Index].Value.ToString()));
                            string groupName = dataGridView1[3, CurrRow.Index].Value.ToString();
                            cmbGroup.Text = groupName.ToString();
                            // The group and item are pushed into alstItem as both text and id, so
                            // the picker keeps the pair from the row and doesn't need to look it
                            // up again.
                            alstItem.SelGroup = groupName.ToString();
                            alstItem.SelGroupId = GrpId;
                            int itemId = int.Parse(dataGridView1[4, CurrRow.Index].Value.ToString());
                            string itemName = dataGridView1[5, CurrRow.Index].Value.ToString();
                            alstItem.SelText = itemName.ToString();
                            alstItem.SelId = itemId;
                            // Group and item can be changed only when neither an OA number nor a
                            // GP number is chosen ("----" is the unselected text). Otherwise they
                            // are locked, so the row stays tied to its source document.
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
                            // Column 28 feeds the pieces box and column 34 the rate box.
                            txtPcs.Text = dataGridView1[28, CurrRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, CurrRow.Index].Value.ToString();
                            // The four branches reduce to one rule. When a GP number is chosen,
                            // the quantities come from columns 19/20 and the GP label shows.
                            // Otherwise they come from columns 17/18 and the order label shows.
                            // The OA selection doesn't change which columns are used.
                            if (cmbOANo.Text!="----")
                            {
                                if (cmbGpNo.Text!="----")
                                {lblorder.Visible = false; lblgp.Visible = true;
                                    // A null or empty cell leaves the box with whatever text it
                                    // already had. It may still hold a quantity from the
                                    // previously loaded row.
                                    if (dataGridView1[19, CurrRow.Index].Value != null && dataGridView1[19, CurrRow.Index].Value.ToString() != "") { txtOrderqty.Text = dataGridView1[19, CurrRow.Index].Value.ToString(); }
                                    if (dataGridView1[20, CurrRow.Index].Value != null && dataGridView1[20, CurrRow.Index].Value.ToString() != "") { txtrcvdqty.Text = dataGridView1[20, CurrRow.Index].Value.ToString(); }
                                }
                                else { lblorder.Visible = true; lblgp.Visible = false;
                                    if (dataGridView1[17, CurrRow.Index].Value != null && dataGridView1[17, CurrRow.Index].Value.ToString() != "") { txtOrderqty.Text = dataGridView1[17, CurrRow.Index].Value.ToString(); }
                                    if (dataGridView1[18, CurrRow.Index].Value != null && dataGridView1[18, CurrRow.Index].Value.ToString() != "") { txtrcvdqty.Text = dataGridView1[18, CurrRow.Index].Value.ToString(); }
                                }
                            }
                            else if (cmbOANo.Text=="----" && cmbGpNo.Text!="----")
                            {
                            // OA is unselected but GP is chosen, so the gate-pass columns 19/20
                            // are used, as in the first branch.
                            lblorder.Visible = false;
                            lblgp.Visible = true;
                            if (dataGridView1[19, CurrRow.Index].Value != null && dataGridView1[19, CurrRow.Index].Value.ToString() != "") { txtOrderqty.Text = dataGridView1[19, CurrRow.Index].Value.ToString(); }
                            if (dataGridView1[20, CurrRow.Index].Value != null && dataGridView1[20, CurrRow.Index].Value.ToString() != "") { txtrcvdqty.Text = dataGridView1[20, CurrRow.Index].Value.ToString(); }
                            }
                            else { lblorder.Visible = true; lblgp.Visible = false;
                                // Neither OA nor GP is chosen, so the order columns 17/18 are
                                // used, as in the OA-only branch.
                                if (dataGridView1[17, CurrRow.Index].Value != null && dataGridView1[17, CurrRow.Index].Value.ToString() != "") { txtOrderqty.Text = dataGridView1[17, CurrRow.Index].Value.ToString(); }
                                if (dataGridView1[18, CurrRow.Index].Value != null && dataGridView1[18, CurrRow.Index].Value.ToString() != "") { txtrcvdqty.Text = dataGridView1[18, CurrRow.Index].Value.ToString(); }
                            }
                            // All four quantity fields are refreshed whichever branch ran, so
                            // later code can compare against both the order and the gate-pass
                            // figures. An empty cell keeps the field's earlier value rather than
                            // resetting it to zero.
                            if (dataGridView1[17, CurrRow.Index].Value != null && dataGridView1[17, CurrRow.Index].Value.ToString() != "") { orderQty1 = Convert.ToDouble(dataGridView1[17, CurrRow.Index].Value.ToString()); }
                            if (dataGridView1[19, CurrRow.Index].Value != null && dataGridView1[19, CurrRow.Index].Value.ToString() != "") { gatepassqty = Convert.ToDouble(dataGridView1[19, CurrRow.Index].Value.ToString()); }
                            if (dataGridView1[18, CurrRow.Index].Value != null && dataGridView1[18, CurrRow.Index].Value.ToString() != "") { ProceeOrderQty = Convert.ToDouble(dataGridView1[18, CurrRow.Index].Value.ToString()); }
                            if (dataGridView1[20, CurrRow.Index].Value != null && dataGridView1[20, CurrRow.Index].Value.ToString() != "") { ProcessChallanQty=Convert.ToDouble(dataGridView1[20, CurrRow.Index].Value.ToString()); }
                            // Remarks are cleared on null so they don't carry over from the
                            // previous row. An empty-string cell also gives empty text.
                            if (dataGridView1[16, CurrRow.Index].Value == null) { txtItemRemarks.Text = ""; } else { txtItemRemarks.Text = dataGridView1[16, CurrRow.Index].Value.ToString(); }
                            // Pending is computed from the box texts, not the cells, so a box left
                            // over from an earlier row still takes part. For example, 100 ordered
                            // and 40 received shows 60, and 40 ordered with 50 received shows -10.
                            double OrderQty = 0.0;double RecieveQty = 0.0;
                            if (txtOrderqty.Text != null && txtOrderqty.Text != "") { OrderQty = Convert.ToDouble(txtOrderqty.Text); }
                            if (txtrcvdqty.Text != null && txtrcvdqty.Text != "") { RecieveQty = Convert.ToDouble(txtrcvdqty.Text); }
                            double PendingQty = OrderQty - RecieveQty;
                            txtpendingqty.Text = PendingQty.ToString();
                            // Edit mode stays on until other code resets Flag. Until then, row
                            // deletion is blocked.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own zero-based index into column 0. Numbers therefore follow grid
        /// position: item rows at 0, 1 and 3 with a non-item row at 2 get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long GridRowCount = dataGridView1.Rows.Count;
                // A null column-10 cell throws here. The catch then stops numbering at that row,
                // and later rows keep their old numbers.
                for (int KI = 0; KI < GridRowCount; KI++)
                {
                    if (dataGridView1[10, KI].Value.ToString() == "I")
                    {
                        //Fil Row Value
                        dataGridView1[0, KI].Value = KI;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Grid View Related Function

        /// <summary>
        /// Runs after the grid has removed the row, so the sequence numbers close the gap. For
        /// example, deleting row 1 of 0, 1, 2 renumbers the old row 2 as 1.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Decides whether a user-started row deletion may go ahead. It cancels while an edit is in
        /// progress or when the row isn't an item row. Otherwise it hands the decision to the
        /// confirmation in Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // A row loaded into the controls can't be deleted. Otherwise the controls would go
                // on editing a row that no longer exists. Setting e.Cancel keeps the row, and
                // Visible is set back to true so it stays shown.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row being deleted is checked, so each selected row is tested on its own.
                int currentMouseRow = e.Row.Index;
                string Sta = ""; 
                // Column 10 must be non-null here; a null value throws and the catch shows the
                // error. The deletion is not cancelled in that path.
                if (dataGridView1[10, currentMouseRow].Value.ToString() == "I")
                { Sta = "T"; }
                if (Sta == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Non-item rows, such as the charges and totals rows at the bottom, are kept
                    // without any message.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The end entry is logged only when the confirmation path is taken; both cancel
                // paths return before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Asks the user to confirm the deletion and acts on the answer through the same event
        /// args, so cancelling here also cancels the grid's pending removal. Because it runs from
        /// the deleting event, the row is still in the grid at this point.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dr = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dr)
                {
                    // On Yes the grid goes on to remove the row. The totals are recalculated and
                    // DeleteFlag set only when blnGridChanged is true; otherwise nothing is
                    // recalculated here.
                    case DialogResult.Yes:
                        //Row Delete Is Accepted By User
                        if (blnGridChanged == true)
                        {
                            //Set Flag of Delete
                            DeleteFlag = "T";
                            // The grid is passed by ref along with the "F" argument, so the
                            // recalculation works directly on this form's grid.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    // On No the removal is cancelled and the row is made visible again, so it
                    // stays in the grid unchanged.
                    case DialogResult.No:
                        //Row Delete Is Cancled By User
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region TextBox Related Function

        /// <summary>
        /// Accepts only '0' to '9' (codes 48 to 57) and backspace (8), so the payment-days box
        /// can't take a decimal point, sign or space. Setting Handled to true drops the key before
        /// it reaches the box.
        /// </summary>
        private void txtPaymtDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 8))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        #region Button Region Function

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        #endregion
        /// <summary>
        /// Writes the order's charges, taxes, subtotals, round-off and bill amount into the last 33
        /// grid rows. It indexes back from Rows.Count, so those rows must be the bottom 33 of the
        /// grid. A row added below them shifts every target by one. With fewer than 33 rows, the
        /// first index is negative and the catch reports the error.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The layout from Count-33 down is as follows: subtotal 1, charges 1 to 5,
                // subtotal 2, taxes 1 to 5, subtotal 3, charges 6 to 10, subtotal 4, taxes 6 to
                // 10, subtotal 5, charges 11 to 15, subtotal 6, round-off, then bill amount. That
                // makes 1+5+1+5+1+5+1+5+1+5+1+1+1 = 33 rows. Amounts go in column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge row takes its description in column 3, then its percentage through
                // ReversSetChargesPerc with the same row index, then its amount in column 35. A
                // null description or amount on ObjOrder throws, and the rows below it are left
                // unwritten.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-31, ObjOrder.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count-31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-30, ObjOrder.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count-30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-29, ObjOrder.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count-29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-28, ObjOrder.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count-28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows only get an amount in column 35; their description cell is not
                // touched here.
                dataGridView1[35, dataGridView1.Rows.Count-27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
                // Taxes 1 to 5 fill rows Count-26 to Count-22, using the same description,
                // percentage and amount steps as the charge rows.
                dataGridView1[3, dataGridView1.Rows.Count-26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-26, ObjOrder.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count-26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-25, ObjOrder.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count-25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-24, ObjOrder.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count-24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-23, ObjOrder.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count-23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-22, ObjOrder.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count-22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
                // The third subtotal sits at Count-21, between the first tax block and charges 6
                // to 10.
                dataGridView1[35, dataGridView1.Rows.Count-21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges 6 to 10 fill rows Count-20 to Count-16.
                dataGridView1[3, dataGridView1.Rows.Count-20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-20, ObjOrder.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count-20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-19, ObjOrder.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count-19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-18, ObjOrder.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count-18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-17, ObjOrder.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count-17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-16, ObjOrder.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count-16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
                // The fourth subtotal sits at Count-15, just above taxes 6 to 10.
                dataGridView1[35, dataGridView1.Rows.Count-15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
                // Taxes 6 to 10 fill rows Count-14 to Count-10. Their description properties are
                // read through the lower-case tax names on ObjOrder.
                dataGridView1[3, dataGridView1.Rows.Count-14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-14, ObjOrder.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count-14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-13, ObjOrder.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count-13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-12, ObjOrder.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count-12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-11, ObjOrder.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count-11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-10, ObjOrder.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count-10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
                // The fifth subtotal sits at Count-9, just above the last charge block.
                dataGridView1[35, dataGridView1.Rows.Count-9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
                // Charges 11 to 15 fill rows Count-8 to Count-4.
                dataGridView1[3, dataGridView1.Rows.Count-8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-8, ObjOrder.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count-8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-7, ObjOrder.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count-7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-6, ObjOrder.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count-6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-5, ObjOrder.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count-5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count-4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count-4, ObjOrder.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count-4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
                // The last three rows hold the sixth subtotal, the round-off and the bill amount,
                // in that order. The bill amount is therefore always the grid's final row.
                dataGridView1[35, dataGridView1.Rows.Count-3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count-2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count-1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Same digit-and-backspace filter as the payment-days box, so the invoice number can only
        /// be typed as digits.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 8))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the unit list from every unit read, pairing each unit's text with its id in an
        /// AmisysItem. It then puts the first entry's string form in the box as the default.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> UnitList = new List<ABM6_Item.UnitMaster>();
                UnitList = Program.ObjUnitMasterDL.ReadAll();
                // The list is cleared first, so calling this again doesn't duplicate units.
                cmbUnit.Items.Clear();
                // With no units the list stays empty and the box text is left as it was; Items[0]
                // is only read when at least one entry exists.
                if (UnitList.Count > 0)
                {
                    for (int i = 0; i < UnitList.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(UnitList[i].Unit__UM_Unit.ToString(), UnitList[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change of the invoice date overwrites the order, OA, GP, challan, payment-due and
        /// LR dates. Any value the user set in those pickers is replaced.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The value goes through ToString and Convert.ToDateTime in the current culture. A
                // date outside a picker's allowed range throws, and the pickers after it keep
                // their old dates.
                dtporderdate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpOADate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpGPDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpPymtDueDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                dtpLRDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
