/*
 * Handles item entry and record loading for a sales return form built on a DataGridView whose
 * column positions carry fixed meanings. btnAdd_Click checks the entry boxes according to SaveFlag
 * ("New" or "Edit"). It then calls AddItem, which uses Flag ("N" or "E") to choose SetAddItemNew
 * or SetAddItemEdit, and Clear_GridTextBoxes resets the inputs. Fill_ControlsWithData loads a
 * stored invoice by id, and Fill_ControlsForInvoice loads one or more challans through
 * Fill_TransactionINvoice. Both finish by copying values from the grid's last row into txtP and
 * txtTotal. Shared form state includes SaveFlag, Flag, IntRow, ItemId, ObjInvoice, blnGridChanged
 * and LogMessage, and each catch block shows LogMessage and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using LorraTor;
using ABM6_Reference;
using ABM6_Reference.Defination;
using System.Data.SqlClient;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan.Defination;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnPharmaNew : Form
    {
        /// <summary>
        /// Overwrites the existing grid row at IntRow with the entry boxes' values and never adds a
        /// row, so IntRow must already point at a valid row. cmbGroup and cmbbatch must hold
        /// AmisysItem selections because both are cast directly. Any parse, cast or index error
        /// skips the remaining writes and is reported by the catch block, so a row can be left
        /// half-updated.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                // If IntRow is outside the grid, the first cell write throws and the catch block
                // reports it.
                int r = IntRow;

                // The row count is captured here and used at the end to read the summary values
                // from the last row, not from row r.
                int Cnt = dataGridView1.Rows.Count;
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtNetAt.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr == DialogResult.No)
                    {
                        return;

                    }

                }

                // This check runs even after the user accepts zero values, so the prompt only lets
                // a zero net amount through. For example, quantity 5 with net 0 plus Yes
                // continues, while quantity 0 with Yes is still rejected here.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // Column 0 receives r itself, the zero-based row index.
                dataGridView1[0, r].Value = r;
                dataGridView1[1, r].Value = alstCustomer.SelId;
                // A null SelectedItem casts to null and then fails at .Value with a
                // NullReferenceException, which the catch block reports.
                AmisysItem Item = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, r].Value = Item.Value.ToString();
                dataGridView1[3, r].Value = Item.Text.ToString();

                dataGridView1[4, r].Value = alstItem.SelId.ToString();
                dataGridView1[5, r].Value = alstItem.SelText.ToString();
                // Column 7 holds the batch's display text and column 6 holds the batch item's
                // Value.
                dataGridView1[7, r].Value = cmbbatch.Text;
                dataGridView1[6, r].Value = ((AmisysItem)cmbbatch.SelectedItem).Value.ToString();
                dataGridView1[8, r].Value = txtPacking.Text;
                // The expiry is stored as text with the full month name, a hyphen and a two-digit
                // year, not as a DateTime.
                dataGridView1[9, r].Value = dtpExpdate.Value.ToString("MMMM-yy");
                dataGridView1[11, r].Value = txtmrp.Text.ToString();
                dataGridView1[12, r].Value = txtpts.Text.ToString();
                dataGridView1[13, r].Value = txtptr.Text.ToString();

                // Column 10 gets the same fixed marker "I" that Fill_TransactionINvoice writes.
                dataGridView1[10, r].Value = "I";

                dataGridView1[14, r].Value = txtQty.Text.ToString();
                dataGridView1[16, r].Value = txtFreeQty.Text.ToString();

                dataGridView1[17, r].Value = txtRate.Text.ToString();
                dataGridView1[22, r].Value = txtTotalRate1.Text.ToString();
                dataGridView1[18, r].Value = TxtDiscPer.Text.ToString();
                dataGridView1[21, r].Value = txtDiscAmt.Text.ToString();
                dataGridView1[23, r].Value = txtTotalRate2.Text.ToString();
                dataGridView1[26, r].Value = txtVatPer.Text.ToString();
                dataGridView1[27, r].Value = txtVatAmt.Text.ToString();
                dataGridView1[28, r].Value = txtTotalRate3.Text.ToString();

                dataGridView1[30, r].Value = txtAddTaxper.Text.ToString();
                dataGridView1[32, r].Value = txtAddTaxAmt.Text.ToString();
                // Column 33 receives txtTotalRate3, the same value written to column 28 above.
                dataGridView1[33, r].Value = txtTotalRate3.Text.ToString();
                // Column 31 gets the fixed marker "P".
                dataGridView1[31, r].Value = "P";

                // Columns 38 to 40 hold parsed doubles rather than text, and double.Parse uses the
                // current culture's number format. Columns 39 and 40 both receive the net amount.
                dataGridView1[38, r].Value = (double.Parse(txtQty.Text.ToString()));
                dataGridView1[39, r].Value = (double.Parse(txtNetAt.Text));
                dataGridView1[40, r].Value = (double.Parse(txtNetAt.Text));

                // Both summary boxes show the last grid row's quantity (column 14) and column 40
                // value, which equal row r's values only when r is the last row.
                txtP.Text = dataGridView1[14, Cnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, Cnt - 1].Value.ToString();
                // Resetting Flag to "N" and the caption to "&Add" (the ampersand gives the Alt+A
                // shortcut) makes the next Add create a new row instead of editing one.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Routes an add request to the new-row or edit-row writer based on the two form flags.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {

                // Execution continues after this message, so the dispatch below still runs when no
                // item is chosen.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }

                // Only SaveFlag "New" or "Edit" combined with Flag "N" or "E" reaches a writer.
                // Any other value makes this call do nothing.
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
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
        /// Validates the entry boxes in a fixed order and stops at the first failure, showing a
        /// message and moving focus to the offending control. Only SaveFlag "New" and "Edit" act,
        /// and any other value ignores the click.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {

                    // An empty item sends focus to cmbGroup, the first entry control, rather than
                    // to the item list.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    if (cmbbatch.Text == "")
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbbatch.Focus();
                        return;
                    }

                    if (txtQty.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }
                    if (txtRate.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtRate.Focus();
                        return;
                    }
                    if (txtNetAt.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtNetAt.Focus();
                        return;
                    }
                    if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }


                    // AddItem returns no result, so the entry boxes are cleared even when a check
                    // inside it stopped the write.
                    AddItem(0);
                    Clear_GridTextBoxes();
                    cmbGroup.Focus();

                }
                else if (SaveFlag == "Edit")
                {
                    // The Edit branch repeats the New checks but tests the net amount before the
                    // rate, so a form with both empty reports the net amount first.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    if (cmbbatch.Text == "")
                    {
                        MessageBox.Show("Please Select Batch", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        cmbbatch.Focus();
                        return;
                    }

                    if (txtQty.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }
                    if (txtNetAt.Text == "")
                    {
                        MessageBox.Show("Please Enter Rate ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtNetAt.Focus();
                        return;
                    }
                    if (txtRate.Text == "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtRate.Focus();
                        return;
                    }

                    // Because of the empty check above, the second condition is always true when
                    // this line is reached.
                    if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 && txtQty.Text != "")
                    {
                        MessageBox.Show("Please Enter Qty ", " ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtQty.Focus();
                        return;
                    }

                    // Edit mode takes the record id from txtid, which Fill_ControlsWithData or
                    // Fill_ControlsForInvoice fill. Empty or non-numeric text throws
                    // FormatException, and the catch block reports it before AddItem runs.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AmisysItem AL = (AmisysItem)alstItem.SelectedItem;
                    String Item = AL.Text;
                    long Id1 = AL.Value;

                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                    cmbGroup.Focus();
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
        /// Empties the item entry boxes, clears the item list and resets the expiry picker to the
        /// current time, ready for the next line. The cmbGroup, cmbbatch and txtRemarks values are
        /// not reset, and neither is Flag.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtQty.Text = "";
                alstItem.Clear();
                txtNetAt.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "";
                txtFreeQty.Text = "";
                TxtDiscPer.Text = "";
                txtDiscAmt.Text = "";
                txtTotalRate1.Text = "";
                txtTotalRate2.Text = "";
                txtTotalRate3.Text = "";
                txtVatPer.Text = "";
                txtVatAmt.Text = "";
                txtAddTaxAmt.Text = "";
                txtAddTaxper.Text = "";
                txtpts.Text = "";
                txtptr.Text = "";
                txtmrp.Text = "";
                txtPacking.Text = "";
                dtpExpdate.Value = DateTime.Now;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes or updates one grid row using a layout different from SetAddItemEdit's: group id
        /// and name in columns 1 and 2, item id and name in 3 and 4, quantity in 7, net rate in 8,
        /// and quantity times net rate in 9. In "New" mode every branch except Flag "N" under
        /// SaveFlag "Edit" also writes txtRemarks to column 10. The layout is chosen by SaveFlag
        /// and Flag.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int Cnt = 0;
                int Cnt1;
                int Checkper;

                AmisysItem Item;
                AmisysItem ItemGrp;

                double Qty1, Rate1, Amt;

                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // Before adding, every row's column 3 is parsed as an int and compared with
                    // the selected item's Value to refuse duplicates. An empty or non-integer cell
                    // throws, and the catch block reports it.
                    if (Flag == "N")
                    {
                        Cnt1 = dataGridView1.Rows.Count;
                        Item = alstItem.SelectedItem;
                        for (Cnt = 0; Cnt < Cnt1; Cnt++)
                        {
                            Checkper = int.Parse(dataGridView1[3, Cnt].Value.ToString());
                            if (Checkper == Item.Value)
                            {
                                System.Windows.Forms.MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The row count is both the new row's index and the limit check. A count
                        // above 22 refuses the add, so at most 23 rows can exist. For example,
                        // with 22 rows the new row goes to index 22 and is numbered 23, and with
                        // 23 rows the add is refused.
                        Cnt = dataGridView1.Rows.Count;
                        if (Cnt > 22)
                        {
                            System.Windows.Forms.MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1.Rows.Add();
                            // Column 0 holds a 1-based row number, which the Flag "E" branches
                            // read back to find their row.
                            dataGridView1[0, Cnt].Value = Cnt + 1;
                            ItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Cnt].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, Cnt].Value = ItemGrp.Text.ToString();
                            Item = alstItem.SelectedItem;
                            dataGridView1[3, Cnt].Value = Item.Value.ToString();
                            dataGridView1[4, Cnt].Value = Item.Text.ToString();
                            // Amount example: quantity 4 and net rate 12.5 give 50 in column 9.
                            dataGridView1[7, Cnt].Value = Convert.ToDouble(txtQty.Text.ToString());
                            dataGridView1[8, Cnt].Value = Convert.ToDouble(txtNetAt.Text);
                            Qty1 = Convert.ToDouble(txtQty.Text);
                            Rate1 = Convert.ToDouble(txtNetAt.Text);
                            Amt = Qty1 * Rate1;
                            dataGridView1[9, Cnt].Value = Amt;
                            dataGridView1[10, Cnt].Value = txtRemarks.Text;

                        }
                    }
                    else if (Flag == "E")
                    {


                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target row index is the current row's column 0 number minus 1. A
                        // current row numbered 3 is updated at index 2, so column 0 must hold
                        // 1-based numbers that match row positions.
                        Cnt = Int32.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Cnt = Cnt - 1;
                        if (Cnt > 22)
                        {
                            System.Windows.Forms.MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, Cnt].Value = Cnt + 1;

                            ItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Cnt].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, Cnt].Value = ItemGrp.Text.ToString();
                            Item = alstItem.SelectedItem;
                            dataGridView1[3, Cnt].Value = Item.Value.ToString();
                            dataGridView1[4, Cnt].Value = Item.Text.ToString();
                            dataGridView1[7, Cnt].Value = txtQty.Text.ToString();
                            dataGridView1[8, Cnt].Value = Convert.ToDouble(txtNetAt.Text);
                            Qty1 = Convert.ToDouble(txtQty.Text);

                            Rate1 = Convert.ToDouble(txtNetAt.Text);
                            Amt = Qty1 * Rate1;
                            dataGridView1[9, Cnt].Value = Amt;
                            dataGridView1[10, Cnt].Value = txtRemarks.Text;
                            // After an edit, Flag returns to "N" so the next call adds a new row.
                            Flag = "N";
                        }
                    }

                }
                // This is a separate if, not an else-if. Because SaveFlag is never changed above,
                // at most one of the two mode blocks runs.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {

                        Cnt1 = dataGridView1.Rows.Count;
                        Item = alstItem.SelectedItem;

                        for (Cnt = 0; Cnt < Cnt1; Cnt++)
                        {
                            Checkper = int.Parse(dataGridView1[3, Cnt].Value.ToString());
                            if (Checkper == Item.Value)
                            {
                                System.Windows.Forms.MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }

                        Cnt = dataGridView1.Rows.Count;

                        if (Cnt > 22)
                        {
                            System.Windows.Forms.MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1.Rows.Add();
                            dataGridView1[0, Cnt].Value = Cnt + 1;
                            ItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Cnt].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, Cnt].Value = ItemGrp.Text.ToString();
                            Item = alstItem.SelectedItem;
                            dataGridView1[3, Cnt].Value = Item.Value.ToString();
                            dataGridView1[4, Cnt].Value = Item.Text.ToString();
                            dataGridView1[7, Cnt].Value = txtQty.Text.ToString();
                            dataGridView1[8, Cnt].Value = Convert.ToDouble(txtNetAt.Text);
                            Qty1 = Convert.ToDouble(txtQty.Text);
                            Rate1 = Convert.ToDouble(txtNetAt.Text);
                            Amt = Qty1 * Rate1;
                            dataGridView1[9, Cnt].Value = Amt;

                        }
                    }
                    else if (Flag == "E")
                    {


                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        Cnt = Int32.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        Cnt = Cnt - 1;
                        if (Cnt > 22)
                        {
                            System.Windows.Forms.MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            dataGridView1[0, Cnt].Value = Cnt + 1;

                            ItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, Cnt].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, Cnt].Value = ItemGrp.Text.ToString();

                            // This branch takes the item id and name from alstItem.SelId and
                            // SelText instead of from SelectedItem as the other branches do.
                            dataGridView1[3, Cnt].Value = alstItem.SelId;
                            dataGridView1[4, Cnt].Value = alstItem.SelText;
                            dataGridView1[7, Cnt].Value = txtQty.Text.ToString();
                            dataGridView1[8, Cnt].Value = Convert.ToDouble(txtNetAt.Text);
                            Qty1 = Convert.ToDouble(txtQty.Text);
                            Rate1 = Convert.ToDouble(txtNetAt.Text);
                            Amt = Qty1 * Rate1;
                            dataGridView1[9, Cnt].Value = Amt;
                            dataGridView1[10, Cnt].Value = txtRemarks.Text;
                            Flag = "N";
                        }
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
        /// Fills the header from the first challan in the list and lists all challan numbers in
        /// txtChallanNo. It then adds grid rows through Fill_TransactionINvoice and takes the
        /// summary values from the grid's last row. The list itself is not reassigned, despite
        /// being passed by ref.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // Count is read before the try, so a null list throws a NullReferenceException to the
            // caller instead of reaching the catch block. An empty list fails at ObjChallan[0]
            // inside the try and is reported there.
            int size = ObjChallan.Count;
            string ChallanNumber = "";
            try
            {

                txtid.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(((ABM6_Challan.baseChallan)(ObjChallan[0])).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ((ABM6_Challan.baseChallan)(ObjChallan[0])).CustName.ToString();
                txtPrefix.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).InvoiceNumber__IM_InvoiceNo.ToString();

                // Each challan number is followed by a comma and the trailing comma is trimmed.
                // For example, numbers 12 and 15 build "12,15," and then "12,15".
                for (int Cnt = 0; Cnt < size; Cnt++)
                {
                    ChallanNumber = ChallanNumber + ((ABM6_Challan.baseChallan)(ObjChallan[Cnt])).ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                txtChallanNo.Text = ChallanNumber.TrimEnd(',');
                txtLrNo.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ((ABM6_Challan.baseChallan)(ObjChallan[0])).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((ABM6_Challan.baseChallan)(ObjChallan[0])).LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(((ABM6_Challan.baseChallan)(ObjChallan[0])).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Challan.baseChallan)(ObjChallan[0])).AgentName.ToString();
                alstTrasport.SelText = ((ABM6_Challan.baseChallan)(ObjChallan[0])).TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ((ABM6_Challan.baseChallan)(ObjChallan[0])).DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((ABM6_Challan.baseChallan)(ObjChallan[0])).Remarks2__IM_Remarks2;
                // The grid must be filled before the summary lines below read its last row.
                Fill_TransactionINvoice(ObjChallan);
                int rcnt = dataGridView1.Rows.Count;
                // These are the Pcs column (28) and the SubTotal column (35) as written by
                // Fill_TransactionINvoice, not columns 14 and 40 read by the other loaders.
                txtP.Text = dataGridView1[28, rcnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rcnt - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row per item detail. Rows are placed at a running index counted from 1
        /// across all challans, so each challan's lines follow those of the one before.
        /// AddColumns is called for every line, before each insert.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int myItemId;
                int myItemGroupId;
                // Both objects are replaced by the data-layer reads inside the loop, so their
                // initial instances are only placeholders.
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int size = ObjlstChallanTran.Count;
                // RowIdx is incremented before each insert, so the first line goes to index 1.
                // Inserting at index 1 is only valid when the grid already holds at least one row.
                int RowIdx = 0;

                for (int Cnt = 0; Cnt < size; Cnt++)
                {
                    for (int Cnt1 = 0; Cnt1 < ((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail.Count; Cnt1++)
                    {
                        AddColumns();
                        RowIdx++;
                        dataGridView1.Rows.Insert(RowIdx, 1);

                        dataGridView1[0, RowIdx].Value = RowIdx;
                        // Each line needs two reads: the item, to find its group number, and then
                        // the group record, whose name is read through the baseItem cast.
                        myItemId = Convert.ToInt32(((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].ItemId__IT_ItemId.ToString());
                        ObjItem = Program.ObjItemDL.ReadItem((long)(myItemId));
                        myItemGroupId = Convert.ToInt32(((ABM6_Item.baseItem)(ObjItem)).GroupNo__IM_GrpNo.ToString());
                        ObjItemGroup = Program.ObjItemDL.ReadGrpItem((long)(myItemGroupId));
                        // Column 1 gets a fixed "1", column 2 the group id and column 3 the group
                        // name.
                        dataGridView1[1, RowIdx].Value = "1";
                        dataGridView1[2, RowIdx].Value = myItemGroupId;
                        dataGridView1[3, RowIdx].Value = ((ABM6_Item.baseItem)(ObjItemGroup)).Name__IM_ItemName;
                        dataGridView1[4, RowIdx].Value = ((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowIdx].Value = ((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].ItemName.ToString();

                        dataGridView1[10, RowIdx].Value = "I";
                        dataGridView1[6, RowIdx].Value = ((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].Desc1__IT_Desc1;
                        dataGridView1[7, RowIdx].Value = ((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].Desc2__IT_Desc2;
                        // Stock quantity, invoiced quantity and pieces go into columns 32, 33 and
                        // 28 as doubles, while rate and subtotal go into columns 34 and 35 as
                        // strings.
                        dataGridView1[32, RowIdx].Value = (Convert.ToDouble(((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].StockQty__IT_StockQty.ToString()));
                        dataGridView1[33, RowIdx].Value = (Convert.ToDouble(((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].InvQty__IT_InvQty.ToString()));
                        dataGridView1[28, RowIdx].Value = (Convert.ToDouble(((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].Pcs__IT_Pcs.ToString()));
                        dataGridView1[29, RowIdx].Value = Convert.ToInt32(((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, RowIdx].Value = ("Mtrs.");
                        dataGridView1[34, RowIdx].Value = (((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].Rate__IT_Rate.ToString());
                        dataGridView1[35, RowIdx].Value = (((ABM6_Challan.baseChallan)(ObjlstChallanTran[Cnt])).ItemDetail[Cnt1].SubTotal__IT_SubTotal.ToString());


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
        /// Reads the invoice with the given id into the form's ObjInvoice field and copies its
        /// header values into the controls. It then fills the grid with Fillgv, sets charges and
        /// totals, and marks the grid as changed. The summary boxes take column 14 and column 40
        /// from the last grid row, and txtRecAmt takes the invoice's net amount.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {

                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceVatType(Id);
                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Suffix__IM_Suffix;
                txtid.Text = (Convert.ToInt64(((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Id__IM_Id)).ToString();
                alstCustomer.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)(ObjInvoice)).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).CustName.ToString();
                cmbtaxtype.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).TaxTypeName.ToString();

                cmbInvType.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).InvoiceTypeName.ToString();
                txtSuffix.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Suffix__IM_Suffix;
                dtpDate.Value = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Date__IM_Date;
                txtPrefix.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(((ABM6_Invoice.BaseInvoice)(ObjInvoice)).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).AgentName.ToString();
                txtorderNo.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).OrderNo__IM_OrderNo.ToString();
                int count = 0;
                AmisysItem pp;
                // The loop checks every sales account entry without stopping early, so when
                // several share the stored id the last one wins. When none match, cmbSales keeps
                // its current text.
                for (count = 0; count < cmbSales.Items.Count; count++)
                {
                    pp = new AmisysItem();
                    pp = (AmisysItem)(cmbSales.Items[count]);
                    if (pp.Value == ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = pp.Text;

                    }
                }
                cmbTax1.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Tax1AccName.ToString();
                cmbTax2.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Tax2AccName.ToString();
                alstHaste.SelId = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).HasteId__IM_HasteId;
                alstTrasport.SelText = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).TransportName__IM_Transport.ToString();
                txtTransport.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).Remarks2__IM_Remarks2;
                // The comparison with "Cash" is exact and case-sensitive, so any other value,
                // including empty, selects "Credit Sale".
                if (((ABM6_Invoice.BaseInvoice)(ObjInvoice)).CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                // The grid is filled before charges and totals are set, and both run before the
                // summary boxes read the last row.
                Fillgv(Id);
                FillSetChargesAndTotal();
                blnGridChanged = true;
                // With an empty grid the index becomes -1 and throws, so the catch block reports
                // it and txtRecAmt is left unset.
                int Cot = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[14, Cot - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, Cot - 1].Value.ToString();
                txtRecAmt.Text = ((ABM6_Invoice.BaseInvoice)(ObjInvoice)).NetAmt__IM_NetAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new entry. It clears the grid-changed marker first, clears
        /// all controls through the shared theme helper, and then resets the lookup lists and text
        /// boxes individually. Finally it reloads the tax type and item group combos.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                // The agent list is reset by assigning an id of 0 and empty text rather than by
                // calling Clear.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtorderNo.Text = "";
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                // The bale count is set after the clears above so that a new form starts with one
                // bale.
                txtNoOfBales.Text = "1";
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
