/*
 * Runs the challan form's item grid and its link to a customer order. Grid editing and
 * row-deletion handlers keep item rows numbered and totals recalculated. Choosing an order through
 * btnOrde_Click writes its number into txtOrderNo, and that box's TextChanged handler rebuilds the
 * item rows from the order's pending transactions and fills a fixed block of footer rows from the
 * order header through FillSetChargesAndTotalNew. Rows share column conventions: column 10 holds
 * "I" on item rows, columns 28 and 35 carry pieces and amounts, and the last row holds the bill
 * amount. The fields blnGridChanged and TextboxFalg decide when recalculation runs and when an
 * emptied grid clears the order fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using System.Drawing;
using Weldano;
using ObbeNix;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;


namespace ABM_6.Forms.Challan
{
    public partial class frmChallanWELNEFENNew : Form
    {
        #region GridView Events

        //Edit executed
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The column is read from the grid's current cell, which is the cell whose editing
                // control is about to be shown.
                int iClickedColumnIndex = dataGridView1.CurrentCell.ColumnIndex;
                DataGridViewColumn colSelectedColumn = dataGridView1.Columns[iClickedColumnIndex];

                #region Pieces Validation
                // DataGridView reuses one editing control across cells, so the handler is always
                // detached first. It is then reattached only for the Pcs column. Without the
                // removal, every edit would stack another copy of the handler, and digit filtering
                // would leak into other columns.
                e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
                if (colSelectedColumn.Name == "Pcs")
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
                }
                #endregion Pieces Validation

            }
            catch (Exception ex)
            {
                // The message is built from the form name, the current method name obtained
                // through reflection, and the exception text and source. It is shown to the user
                // and also written to the exception log. The same pattern repeats in the other
                // handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Fill Sequence No
        public void Fill_SequenceNo()
        {
            try
            {
                //Count Number Of Rows
                long lngRowCount = dataGridView1.Rows.Count;
                // Only rows whose column 10 is "I" get a number, and the number is the row's own
                // index. Item rows are inserted from row 1, so three items on rows 1 to 3 are
                // numbered 1, 2 and 3. Every row needs a value in column 10; a null there throws,
                // and the catch below reports it.
                for (int i = 0; i < lngRowCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Validate Pcs Entry
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keys that are not digits are swallowed unless their character code is 8
                // (backspace) or 46 (the period). This lets the user delete text and type a
                // decimal point. Setting Handled stops the character from reaching the cell.
                if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Datagrid UserDeletedRow Events

        /// <summary>
        /// Runs after the grid has removed a row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                // Recalculation is skipped while blnGridChanged is false, which is the case while
                // txtOrderNo_TextChanged is still loading rows.
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
                // Item rows are renumbered so the sequence column has no gap where the deleted row
                // was.
                Fill_SequenceNo();
                // TextboxFalg is set to "Y" so that txtTotal_TextChanged may clear the order
                // number and reference. It does this only if the total is "0" and no item rows
                // remain.
                TextboxFalg = "Y";
                if (txtTotal.Text == "0")
                {
                    // The handler is called directly because the total may already read "0", in
                    // which case no TextChanged event would fire.
                    txtTotal_TextChanged(sender, e);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before a row is removed. Cancelling here keeps the row in the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" a record is being edited, so every deletion is refused and the
                // row stays visible.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row index comes from e.Row, because the current cell may sit on a different
                // row when the user deletes.
                int iClickedRowIndex = e.Row.Index;
                string flagType = "";
                // Only item rows (column 10 = "I") can be deleted. Footer and total rows are
                // cancelled silently. The row is taken from e.Row, not CurrentCell.
                if (dataGridView1[10, iClickedRowIndex].Value.ToString() == "I")
                {
                    flagType = "T";
                }

                // Only item rows go on to the confirmation prompt.
                if (flagType == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Footer and total rows are cancelled without a message and forced visible
                    // again.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm deleting an item row. It is called from the deleting handler
        /// before the row has actually left the grid.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                DialogResult res;
                res = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (res)
                {
                    //If Record Deletion is accepted
                    case DialogResult.Yes:
                        // On Yes, the row is not cancelled, so the grid goes on to remove it. The
                        // recalculation and DeleteFlag = "T" happen only when blnGridChanged is
                        // true.
                        if (blnGridChanged == true)
                        {
                            //Asing True To DeleteFlag
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            DeleteFlag = "T";
                        }
                        break;

                    //If Record Deletion is Not accepted
                    case DialogResult.No:
                        // On No, the deletion is cancelled and the row is kept visible.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Datagrid UserDeletedRow Events

        #endregion GridView Events

        /// <summary>
        /// Opens the order picker, frm, for the selected customer and copies the chosen order into
        /// this form.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker is given the customer id and the type "O" before the customer check
                // runs. If the check fails, the dialog is never shown.
                frm.CustId = alstCustomer.SelId;
                String orderType = "O";
                frm.Type = orderType;




                // A SelId of zero or less means no customer has been chosen.
                if (alstCustomer.SelId <= 0)
                {
                    MessageBox.Show("Please Select Customer");
                    alstCustomer.Focus();
                    return;
                }

                // In edit mode, the picker receives the ids of the order and item being edited.
                if (this.SaveFlag == "Edit")
                {
                    frm.EditOrderId = Convert.ToInt64(txteditOrderId.Text);
                    // EdityOrderId is assigned after the value parsed from txteditOrderId, so the
                    // picker ends up with EdityOrderId.
                    frm.EditOrderId = EdityOrderId;
                    frm.EditITID = Convert.ToInt64(txtid.Text);
                }

                frm.ShowDialog();
                // A SelectedOrderId of zero or less means the user closed the picker without
                // choosing an order, and the form is left unchanged.
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing the box first makes sure the next assignment raises TextChanged
                    // even when the same order number is chosen again. The empty text makes
                    // txtOrderNo_TextChanged clear the grid boxes and return early.
                    this.txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;

                    // This assignment raises txtOrderNo_TextChanged, which loads the order's
                    // pending lines into the grid.
                    this.txtOrderNo.Text = this.SelectedOrderNo.ToString();  
                    this.txtOrefNo.Text = frm.selectOANo.ToString();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the order in SelectedOrderId whenever the order number text
        /// changes.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            int GIndex;
            int tempGroupIndex=0;
            // The grid text boxes are cleared before the try block, so this also happens when the
            // text has just been emptied.
            Clear_GridTextBoxes();


            try
            {
                if (txtOrderNo.Text == "")
                {
                    return;
                }
                // blnGridChanged stays false while rows are being loaded. This stops the delete
                // handlers from recalculating on a half-built grid.
                blnGridChanged = false;
                AddColumns();

                // A non-zero id from the picker takes priority over an id already held by the
                // form.
                if (frm.SelectedOrderId != 0)
                {
                    SelectedOrderId = frm.SelectedOrderId;
                }

                List<IxveRix.Defination.OrderTransaction> Pending = new List<IxveRix.Defination.OrderTransaction>();

                long Orderid = long.Parse(SelectedOrderId.ToString());

                if ((this.txtOrderNo.Text.Length > 0) && (this.txtOrderNo.Text != ""))
                {
                    // The data source depends on the mode. A new challan reads the order's pending
                    // lines. In edit mode, the order already on the invoice is read together with
                    // InvoiceId through the ForEdit variant. A different order in edit mode uses a
                    // separate SR flag query and the plain read.
                    if (this.SaveFlag == "New")
                    {
                        SRFlag = ObjChallanDL.GetTotalSRFlagForMILEVIA(this.SelectedOrderId);
                        Pending = ObjOrderDL.Read_ChallanTransactionForTALMERA(this.SelectedOrderId);
                    }
                    else
                    {
                        if (this.ObjInvoice.OrderId__IM_OrderId == this.SelectedOrderId)
                        {
                            SRFlag = 0;
                            SRFlag = ObjChallanDL.GetTotalSRFlagForMILEVIA(this.SelectedOrderId);
                            Pending = ObjOrderDL.Read_ChallanTransactionForTALMERA_ForEdit(this.SelectedOrderId, this.InvoiceId);
                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = ObjChallanDL.GetTotalSRFlagForLornelio(this.SelectedOrderId);
                            Pending = ObjOrderDL.Read_ChallanTransactionForTALMERA(this.SelectedOrderId);
                        }

                    }
                    // The order header is loaded here. It supplies the customer, the reference
                    // number and the values that FillSetChargesAndTotalNew writes into the footer
                    // rows.
                    ObjOrder = ObjOrderDL.Read_Order(Orderid, 0);
                    alstCustomer.SelText = ObjOrder.CustName.ToString();
                    alstCustomer.SelId = Convert.ToInt32(ObjOrder.CustomerId__IM_CustId);

                    // For a new challan not opened directly (DirectFlag other than "T"), the box
                    // is reset to the picker's number. If that text differs from the current text,
                    // this assignment re-enters this handler.
                    if (this.SaveFlag == "New" && this.DirectFlag != "T")
                    {
                        txtOrderNo.Text = frm.SelectedOrderNo.ToString();
                    }

                    this.txtOrefNo.Text = ObjOrder.CustRefNo__IM_CustRefNo.ToString();
                }

                ABM6_Item.Item ItemObjTemp = new ABM6_Item.Item();
                blnGridChanged = false;
                // Each pending line is inserted at row i + 1. Items therefore stay in order after
                // row 0, and the footer block is pushed down so that it stays at the end of the
                // grid.
                for (int i = 0; i < Pending.Count; i++)
                {
                    // Example: with two pending lines, the first goes to row 1 and the second to
                    // row 2, and every footer row moves down by two.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    // The item id is read as text and converted, then used to load the item record
                    // that supplies the group name in column 3.
                    GIndex = Convert.ToInt32(Pending[i].ItemId__IT_ItemId.ToString());
                    ItemObjTemp = Program.ObjItemDL.ReadItem(GIndex);

                    tempGroupIndex = Convert.ToInt32(ItemObjTemp.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[2, i + 1].Value = GIndex;
                    dataGridView1[3, i + 1].Value = ItemObjTemp.GroupName;
                    dataGridView1[4, i + 1].Value = Pending[i].ItemId__IT_ItemId;
                    dataGridView1[5, i + 1].Value = Pending[i].ItemName;
                    dataGridView1[6, i + 1].Value = Pending[i].SrNo__IT_SrNo;
                    dataGridView1[12, i + 1].Value = Pending[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = Pending[i].Remark3__IT_Remark3;
                    dataGridView1[21, i + 1].Value = Pending[i].Remark1__IT_Remark1;
                    dataGridView1[24, i + 1].Value = Pending[i].MRP__IT_MRP;
                    dataGridView1[25, i + 1].Value = Pending[i].PTS__IT_PTS;


                 // Column 31 gets "M" only when the rate type is "M". Any other value, including
                 // empty, becomes "P".
                 if (Pending[i].RateType__IT_RateType.ToString() == "M")
                        {
                            dataGridView1[31, i + 1].Value = "M";
                        }
                        else
                        {
                            dataGridView1[31, i + 1].Value = "P";
                        }
                  
                        // Marking the row "I" is what makes the deletion, numbering and total
                        // handlers treat it as an item row.
                        dataGridView1[10, i + 1].Value = "I";
                        
                        dataGridView1[28, i + 1].Value = Pending[i].Pcs__IT_Pcs;
                        dataGridView1[29, i + 1].Value = Pending[i].Mtrs__IT_Mtrs;
                        dataGridView1[30, i + 1].Value = Pending[i].Flag__IT_Flag;

                        dataGridView1[34, i + 1].Value = Pending[i].Rate__IT_Rate;
                        dataGridView1[35, i + 1].Value = Pending[i].SubTotal__IT_SubTotal;

                        // The checkbox in column 36 is ticked only when Extra1 is exactly "T". A
                        // null or empty value leaves it unticked.
                        if (Pending[i].Extra1__IT_Extra1 != null && Pending[i].Extra1__IT_Extra1.ToString() != "")
                        {
                            if (Pending[i].Extra1__IT_Extra1 == "T")
                            {
                                dataGridView1[36, i + 1].Value = true;
                            }
                            else
                            {
                                dataGridView1[36, i + 1].Value = false;
                            }
                        }
                        else
                        {
                            dataGridView1[36, i + 1].Value = false;
                        }

                        // An InvManualClear value containing "T" overrides Extra1. The box is
                        // ticked, the value is copied to column 15, and the cell is locked
                        // read-only and shown in dark red.
                        if (Pending[i].InvManualClear != null && Pending[i].InvManualClear.ToString() != "")
                        {
                            if (Pending[i].InvManualClear.Contains("T"))
                            {
                                dataGridView1[36, i + 1].Value = true;
                                dataGridView1[15, i + 1].Value = Pending[i].InvManualClear;
                                dataGridView1[36, i + 1].ReadOnly = true;
                                dataGridView1[36, i + 1].Style.BackColor = Color.DarkRed;
                            }
                        }

                        // The last row holds the bill totals. Its pieces and amount are copied
                        // into txtP and txtTotal, and the footer is refilled from the header on
                        // every pass of the loop.
                        int RowCount1 = dataGridView1.Rows.Count;
                        txtP.Text = dataGridView1[28, RowCount1 - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, RowCount1 - 1].Value.ToString();
                        FillSetChargesAndTotalNew();
                       

                }


                // After all lines are in, the grid is recalculated in one pass. txtP and txtTotal
                // are then read again from the last row. When Pending is empty, only these steps
                // run.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                txtP.Text = dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value.ToString();
                txtTotal.Text = dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString();
              

                // Loading is complete, so the delete handlers may recalculate again from here on.
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the order header's charges, taxes and subtotals into the last 33 grid rows, each
        /// addressed by its offset from Rows.Count. The offsets never change, so the grid must have
        /// at least 33 rows and ObjOrder must be loaded. There is no catch here, so any exception
        /// reaches the caller's handler.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {


            // Row Count-33 holds TotalAmt01. For example, with 40 rows this is row 7, and the bill
            // amount lands on row 39.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // Each charge or tax row puts its description in column 3 and its amount in column 35.
            // Its percentage is passed with the row index to ReversSetChargesPerc.
            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Row Count-27 holds TotalAmt02, which follows the five charge rows at Count-32 to
            // Count-28.
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Row Count-21 holds TotalAmt03, which follows the five tax rows at Count-26 to
            // Count-22.
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // Row Count-15 holds TotalAmt04, which follows charges 06 to 10 at Count-20 to
            // Count-16.
            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Row Count-9 holds TotalAmt05, which follows taxes 06 to 10 at Count-14 to Count-10.
            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();



            // Row Count-3 holds TotalAmt06, which follows charges 11 to 15 at Count-8 to Count-4.
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            // The last two rows hold the round-off and the final bill amount. The load and delete
            // handlers read pieces and total from that last row.
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Clears the order number and reference when the total reads "0" and the grid has no item
        /// rows left.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Rows with no value in column 10 are skipped. Any row marked "I" sets TextboxFalg
                // to "N" before the check below runs.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                if (Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                                {
                                    TextboxFalg = "N";
                                }
                            }
                            TextboxFalg = "N";
                        }


                    }
                }

                // TextboxFalg is still "Y" here only if no item row was found. Emptying txtOrderNo
                // then raises its handler, which clears the grid boxes and returns.
                if (TextboxFalg == "Y")
                {
                    if (this.txtTotal.Text == "0")
                    {
                        this.txtOrderNo.Text = "";
                        this.txtOrefNo.Text = "";
                    }
                    // The flag is reset so that later total changes do not clear the order again
                    // until a deletion sets it back to "Y".
                    TextboxFalg = "N";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Pressing Enter (character 13) in the customer list sends a Tab key, which moves
                // focus to the next control.
                if (e.KeyChar == (char)(13))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The keystroke is handed to KeyPressValidation together with the txtPcsMtrs box,
                // passed by reference.
                KeyPressValidation(ref txtPcsMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     

    }
}
