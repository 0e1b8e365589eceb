/*
 * Keeps dataGridView1 and the item-entry controls of the invoice form in step. Selecting an item
 * row (column 10 "I") copies its group, item, barcode, pieces, rate, quantities, remarks and
 * design into the edit controls and sets Flag to "E". While Flag is "E", the deleting-row handler
 * refuses every delete. Deletes are otherwise limited to item rows and need a Yes from the user;
 * when blnGridChanged is set they also trigger InvoiceGridCalculate, and after the row is gone the
 * item rows' column 0 is renumbered. FillSetChargesAndTotal writes ObjOrder's charges, taxes and
 * totals into a fixed block of footer rows at the end of the grid. Apart from
 * FillSetChargesAndTotal and the empty handlers, each method catches its own exceptions, shows
 * them in a message box and writes them to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using IxveRix;
using System.Linq;
using System.Collections.Generic;
using LorraTor;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {

        /// <summary>
        /// Loads the grid's current row into the item-entry controls so it can be edited, and does
        /// nothing unless the row's column 10 is "I" and column 1 has no 'T'. The values it copies
        /// into fields (Introw, GvId, GrpId, orderQty1, gatepassqty, ProceeOrderQty,
        /// ProcessChallanQty) and into alstItem's selection stay set after it returns, for other
        /// methods of the form. The Flag value set at the end is what later makes
        /// dataGridView1_UserDeletingRow refuse deletes.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                DataGridViewRow row = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null and the first row.Index read
                // throws into the catch below.
                row = this.dataGridView1.CurrentRow;
                // Column 10 marks the kind of row; a null or empty value skips the whole method
                // without any message.
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    // Column 1 is parsed with Convert.ToInt64 below, so a value containing 'T' is
                    // kept out here; any other non-numeric text there would throw into the catch.
                    if (!(dataGridView1[1, row.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            // Introw holds the grid index of the row now being edited, so later
                            // code can find the same row again.
                            this.Introw = row.Index; // to store gridview  index in combobox tags..
                            this.GvId = Convert.ToInt64(dataGridView1[1, row.Index].Value.ToString());  // for ParFRId

                            //-----------------Itementry Chk Group-------------------------------
                            this.GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            // The group name from column 3 goes to both the group combo box and
                            // alstItem, together with the id from column 2, so the two controls
                            // name the same group.
                            var objgrp = dataGridView1[3, row.Index].Value.ToString();
                            this.cmbGroup.Text = objgrp.ToString();
                            alstItem.SelGroup = objgrp.ToString();
                            alstItem.SelGroupId = this.GrpId;
                            //----------------------------------------------------------------------


                            //------------------ Item List --------------------------------------------------
                            var objitemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            // Column 4 holds the item id and column 5 the item name; both become
                            // alstItem's current selection. A blank or non-numeric id makes
                            // int.Parse throw into the catch.
                            var objitemname = dataGridView1[5, row.Index].Value.ToString();

                            this.alstItem.SelText = objitemname.ToString();   // for Item Name 
                            this.alstItem.SelId = objitemId;
                            //------------------------------------------------------------------------------------
                            #region
                            //----------------Barcode---------------------------------------
                            if (this.cmbOANo.Text == "----" && this.cmbGpNo.Text == "----")
                            {
                                // Group and item stay editable only while both the OA and
                                // gate-pass combo boxes show "----"; as soon as either shows
                                // anything else, both controls are locked.
                                this.alstItem.Enabled = true;
                                this.cmbGroup.Enabled = true;
                            }
                            else
                            {
                                this.alstItem.Enabled = false;
                                this.cmbGroup.Enabled = false;
                            }

                            // The barcode is only overwritten when column 9 has text; a blank cell
                            // leaves the previous row's barcode in txtBarCode.
                            if (dataGridView1[9, row.Index].Value != null && dataGridView1[9, row.Index].Value.ToString() != "")
                            {
                                txtBarCode.Text = dataGridView1[9, row.Index].Value.ToString();
                            }
                            //----------Pcs-----------------------------------------------------------------
                            txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                            //------------Rate---------------------------------------------------------------
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                            //----------------------Order Qty-------------------------------------

                            if (this.cmbOANo.Text != "----")
                            {
                                // The four branches come down to one test on cmbGpNo. Whenever it
                                // shows something other than "----", the GP label is shown and the
                                // quantities come from columns 19 and 20. When it shows "----",
                                // the order label is shown and they come from columns 17 and 18.
                                // cmbOANo never changes which columns are read.
                                if (this.cmbGpNo.Text != "----")
                                {
                                    this.lblorder.Visible = false;
                                    this.lblgp.Visible = true;
                                    // Here and in the branches below, a blank cell leaves the text
                                    // box holding its earlier value, and the pending quantity
                                    // further down is computed from these text boxes.
                                    if (dataGridView1[19, row.Index].Value != null && dataGridView1[19, row.Index].Value.ToString() != "")
                                    {
                                        this.txtOrderqty.Text = dataGridView1[19, row.Index].Value.ToString();
                                    }

                                    if (dataGridView1[20, row.Index].Value != null && dataGridView1[20, row.Index].Value.ToString() != "")
                                    {
                                        this.txtrcvdqty.Text = dataGridView1[20, row.Index].Value.ToString();
                                    }
                                }
                                else
                                {
                                    // OA selected but no gate pass: order label and columns 17 and
                                    // 18.
                                    this.lblorder.Visible = true;
                                    this.lblgp.Visible = false;
                                    if (dataGridView1[17, row.Index].Value != null && dataGridView1[17, row.Index].Value.ToString() != "")
                                    {
                                        this.txtOrderqty.Text = dataGridView1[17, row.Index].Value.ToString();
                                    }

                                    if (dataGridView1[18, row.Index].Value != null && dataGridView1[18, row.Index].Value.ToString() != "")
                                    {
                                        this.txtrcvdqty.Text = dataGridView1[18, row.Index].Value.ToString();
                                    }
                                }
                            }
                            else if (this.cmbOANo.Text == "----" && this.cmbGpNo.Text != "----")
                            {
                                // Same result as the gate-pass branch above, reached when no OA is
                                // selected.
                                this.lblorder.Visible = false;
                                this.lblgp.Visible = true;
                                if (dataGridView1[19, row.Index].Value != null && dataGridView1[19, row.Index].Value.ToString() != "")
                                {
                                    this.txtOrderqty.Text = dataGridView1[19, row.Index].Value.ToString();
                                }

                                if (dataGridView1[20, row.Index].Value != null && dataGridView1[20, row.Index].Value.ToString() != "")
                                {
                                    this.txtrcvdqty.Text = dataGridView1[20, row.Index].Value.ToString();
                                }
                            }
                            else
                            {
                                // Both combo boxes show "----", so the order label and columns 17
                                // and 18 are used, as in the OA-only branch.
                                this.lblorder.Visible = true;
                                this.lblgp.Visible = false;
                                if (dataGridView1[17, row.Index].Value != null && dataGridView1[17, row.Index].Value.ToString() != "")
                                {
                                    this.txtOrderqty.Text = dataGridView1[17, row.Index].Value.ToString();
                                }

                                if (dataGridView1[18, row.Index].Value != null && dataGridView1[18, row.Index].Value.ToString() != "")
                                {
                                    this.txtrcvdqty.Text = dataGridView1[18, row.Index].Value.ToString();
                                }
                            }

                            // for Amount Calculation

                            if (dataGridView1[17, row.Index].Value != null && dataGridView1[17, row.Index].Value.ToString() != "")
                            {
                                // These four fields are filled from all four quantity columns
                                // whichever branch ran above. Each one keeps its previous value
                                // when its cell is blank.
                                this.orderQty1 = Convert.ToDouble(dataGridView1[17, row.Index].Value.ToString());
                            }
                            if (dataGridView1[19, row.Index].Value != null && dataGridView1[19, row.Index].Value.ToString() != "")
                            {
                                this.gatepassqty = Convert.ToDouble(dataGridView1[19, row.Index].Value.ToString());
                            }
                            // for Montai Amount Calculation
                            if (dataGridView1[18, row.Index].Value != null && dataGridView1[18, row.Index].Value.ToString() != "")
                            {
                                this.ProceeOrderQty = Convert.ToDouble(dataGridView1[18, row.Index].Value.ToString());
                            }
                            if (dataGridView1[20, row.Index].Value != null && dataGridView1[20, row.Index].Value.ToString() != "")
                            {
                                this.ProcessChallanQty = Convert.ToDouble(dataGridView1[20, row.Index].Value.ToString());
                            }

                            //--------------------------Remarks----------------------------
                            if (dataGridView1[16, row.Index].Value == null)
                            {
                                // A null cell clears the box. Any other value, including DBNull,
                                // goes through ToString, which gives an empty string for DBNull.
                                this.txtItemRemarks.Text = "";
                            }
                            else
                            {
                                this.txtItemRemarks.Text = dataGridView1[16, row.Index].Value.ToString();
                            }
                            //--------------------------Design No---------------------------
                            if (dataGridView1[7, row.Index].Value == null)
                            {
                                // The design number follows the same null rule as the remarks
                                // above.
                                this.txtDesign.Text = "";
                            }
                            else
                            {
                                this.txtDesign.Text = dataGridView1[7, row.Index].Value.ToString();
                            }
                            //-----------------------Pending Qty-----------------------------
                            double objordqty = 0.0;
                            double objrcvdqty = 0.0;
                            if (this.txtOrderqty.Text != null && this.txtOrderqty.Text != "")
                            {
                                objordqty = Convert.ToDouble(this.txtOrderqty.Text);
                            }
                            if (this.txtrcvdqty.Text != null && this.txtrcvdqty.Text != "")
                            {
                                objrcvdqty = Convert.ToDouble(this.txtrcvdqty.Text);
                            }
                            // Example: 100 ordered and 40 received gives 60. No lower limit is
                            // applied, so 120 received against 100 shows -20.
                            double obj = objordqty - objrcvdqty;

                            this.txtpendingqty.Text = obj.ToString();

                            // "E" marks an edit in progress; dataGridView1_UserDeletingRow cancels
                            // every delete while Flag holds this value.
                            Flag = "E";
                            #endregion
                        }
                    }
                }
                // The method reaches this return whether or not the row qualified, so callers get
                // no sign of whether the controls were filled.
                return;
            }
            catch (Exception Ex)
            {
                // Report format: "Err ~ <form name> ~ <method>() : <message> Source : <source>".
                // It is shown to the user first and then written to the exception log. The method
                // then returns normally, so a failure partway through leaves the controls only
                // partly filled from the row.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }




        public void Fill_SequenceNo()
        {
            try
            {

                // The row count is read once, before the loop; the loop itself adds and removes no
                // rows.
                long rec = dataGridView1.Rows.Count;
                for (int i = 0; i < rec; i++)
                {
                    // A null in column 10 throws here and ends the loop through the catch, so the
                    // rows after it keep their old numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Runs after the grid has removed the row, so the renumbering only sees the rows that
        /// remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {

                // Any gap the deleted row left in column 0 is closed here, because positions shift
                // up by one after the removed row.
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before a user-started delete and decides whether it goes ahead; setting e.Cancel
        /// keeps the row in the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Start and End entries bracket this handler in the general log. The early returns
                // that cancel a delete skip the End entry.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While an edit loaded by Fill_Controls_From_GridView is pending, no row can be
                // deleted.
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Visible is set back to true with each cancel, so the refused row stays on
                    // screen.
                    e.Row.Visible = true;
                    return;
                }


                // Only item rows (column 10 "I") are offered for deletion. Any other row is kept
                // without a prompt through the else branch below.
                int CurrentRow = e.Row.Index;
                String itmrw = "";
                if (dataGridView1[10, CurrentRow].Value.ToString() == "I")
                {
                    itmrw = "T";
                }
                if (itmrw == "T")
                {
                    // Logs the formatted value of the grid's current cell, which belongs to
                    // whichever column the user has selected.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation happens inside this call, which sets e.Cancel there if the
                    // user answers No. The End log below is still written in that case.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Rows that are not item rows are never deleted from the grid by the user.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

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
        /// Asks the user to confirm the delete. On Yes, e.Cancel stays false and the grid goes on
        /// to remove the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {



                // With YesNo buttons, only Yes or No can come back, so the two cases cover every
                // answer.
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // Recalculation only runs when blnGridChanged is set; otherwise the row is
                        // removed with no call to InvoiceGridCalculate.
                        if (blnGridChanged)
                        {
                            // DeleteFlag becomes "T" before the call, so anything that reads it
                            // during the calculation sees that value.
                            this.DeleteFlag = "T";                            
                            // The grid is passed by ref together with "F". The row being deleted
                            // is still in the grid at this point, because UserDeletingRow is
                            // raised before the row is removed.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }

                        break;

                    case DialogResult.No:
                        // Cancelling makes the grid keep the row, and Visible is restored as the
                        // caller does on its own cancels.
                        e.Cancel = true;
                        if (e.Cancel)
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




        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Accepts only '0' to '9' (codes 48 to 57) and Backspace (8). For example, '5'
                // passes, while '.', '-' and letters are dropped, so typing yields whole
                // non-negative numbers only.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// This Function will update Txt Grid by replacing Row(s) With New Charges from "ObjOrder"
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Total Amt 01
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Charge 1
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The grid's last 33 rows form a fixed footer, addressed from the end. Count-33 is
            // Total Amt 01, followed by five charges, a total, five taxes, a total, five charges,
            // a total, five taxes, a total, five charges, a total, the round-off, and the bill
            // amount at Count-1. With 50 rows, Charge 1 is row 18 and the bill amount is row 49.
            // The grid must hold at least 33 rows, and there is no catch here, so any exception
            // goes to the caller.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);

            // This write comes after ReversSetChargesPerc, so column 35 ends up holding ObjOrder's
            // amount whatever that call left there.
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            // Charge 2
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();


            // Charge 3
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            // Charge 4
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            // Charge 5
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Total Amt 02
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            // Tax 1
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            // Tax rows follow the same three steps as charge rows: description in column 3, the
            // percentage through ReversSetChargesPerc with the row index, then the amount in
            // column 35.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            // Tax 2
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();


            // Tax 3
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            // Tax 4
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            // Tax 5
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Total Amt 03
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            // Charge 6
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            // The offsets keep dropping by one per row. The total rows at Count-21, Count-15,
            // Count-9 and Count-3 get only an amount in column 35, with no description or
            // percentage.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            // Charge 7
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();


            // Charge 8
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            // Charge 9
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            // Charge 10
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();


            // Total Amt 04
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            // Tax 6
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            // Tax 7
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();


            // Tax 8
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            // Tax 9
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            // Tax 10
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Total Amt 05
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            // Charge 11
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            // The last charge group fills Count-8 to Count-4; the round-off and bill rows that
            // follow take only an amount.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            // Charge 12
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();


            // Charge 13
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            // Charge 14
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            // Charge 15
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);

            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();


            // Total Amt 06
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            // Round Off
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            // Bill Amt
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-and-Backspace filter as txtpymtdays_KeyPress: codes 48 to 57 and 8
                // pass, and every other key is dropped.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    e.Handled = true;
                else
                    e.Handled = false;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Whenever the invoice date changes, copies it into the order, OA, gate-pass, challan and
        /// LR date pickers.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try{
                // Each value is turned into a string and parsed back with Convert.ToDateTime, so
                // both steps use the current culture. Setting a picker's Value can raise that
                // picker's own ValueChanged handlers.
                this.dtporderdate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                this.dtpOADate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                this.dtpGPDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                this.dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                this.dtpChallanDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
                // If a target picker's MinDate or MaxDate excludes the date, its setter throws
                // into the catch, and the pickers after it in this list keep their old dates.
                this.dtpLRDate.Value = Convert.ToDateTime(dtpInvoiceDate.Value.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
