/*
 * Event handlers for a jobwork purchase return form: a keyword picker for the delivery place, key
 * filters, date syncing, and a reference-allocation grid (DataGridView2) that is filled when a
 * worker account is chosen. The grid uses rows 0 to 2 and the last row as fixed summary rows.
 * Column 11 of rows 1 and 2 holds the amount to allocate, and column 11 of the last row holds the
 * running total. Clicking the checkbox in column 1 of a reference row moves part of that amount
 * into the row. CellValueChanged then recalculates the total, but only while blnGridChanged is
 * true. Closing the form clears the shared selection ids and puts a new instance in Program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseReturnNew : Form
    {
        private void txtDeliveryAt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                // The list dialog is set up, shown modally, read and disposed inside this handler.
                ABM_6.MDI.frmList fl = new ABM_6.MDI.frmList();

                fl.strKeyCode = "DeliveryAt";
                // Key number 11 matches the keyword group loaded by FillList(11) below.
                fl.intKeyNo = 11;
                // Key values 65 to 90 are the letter keys A to Z, so a typed letter seeds the
                // list's search text. Any other key opens the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fl.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keys = new List<ABM6_Item.Keyword>();
                keys = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> mylist = new List<AmisysItem>();
                // Each keyword becomes one list item built from its value and group number.
                for (int zx = 0; zx < keys.Count; zx++)
                {
                    mylist.Add(new AmisysItem(keys[zx].KeyValue__Z_KeyValue, keys[zx].GrpNo__Z_GrpNo));
                }
                fl.Myitems = mylist;
                fl.X_Axis = this.txtDeliveryAt.Location.X + 20;
                fl.Y_Axis = this.txtDeliveryAt.Location.Y;
                fl.W_Width = 320;
                fl.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read after the user picks
                // and before the dialog is disposed.
                fl.ShowDialog();
                itm = fl.SelItem;
                fl.Dispose();
                txtDeliveryAt.Text = itm.Text;
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the current method name, the exception
                // message and its source. It is shown to the user and written to the exception
                // log, and the handler then returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }
        private void label19_Click(object sender, EventArgs e)
        {

        }
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // blnGridChanged is cleared while CellClick writes its own values, so those writes
                // do not start a recalculation part way through.
                if (blnGridChanged == true)
                {
                    // The calculation works on the grid passed by reference. Afterwards column 11
                    // of the last row holds the total, which is copied to txtRecAmt.
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int Last = DataGridView2.Rows.Count;
                int column = cell.ColumnIndex;
                int row = cell.RowIndex;
                // Rows 0 to 2 and the last row are summary rows, so they are always read-only.
                if (row == 0 || row == 1 || row == 2 || row == Last - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    // On reference rows, only columns after 10 can be edited, and the last column
                    // stays locked. With 14 columns, for example, only columns 11 and 12 can be
                    // edited.
                    if (column > 10 && column != DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = false;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = true;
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
        /// Runs when a worker is selected. It loads the account's agent, transport and city,
        /// refills the grid with the account's pending references and seeds the amount to allocate
        /// from txtTotal.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string stw = alstWorker.SelText;
                long s = alstWorker.SelId;
                ABM6_Account.Account acc;
                // A SelId of 0 or less means no account is selected. The grid is then left as it
                // is, and only the amount cells are refreshed.
                if (s > 0)
                {
                    acc = new ABM6_Account.Account();
                    acc = Program.ObjAccountDL.ReadAccountNew(s);
                    alstAgent.SelId = int.Parse(acc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = acc.AccDetails.AgentName1;
                    txtTransport.Text = acc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = acc.AccDetails.City__AD_City;
                    List<ABM6_reference.referenceM> REF;
                    REF = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM Ref = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                    // The worker id and "P" are passed to the reference read. Each returned
                    // reference becomes one grid row.
                    REF = Ref.Read_Pending_references_RCPTPYMT_New_July_18(alstWorker.SelId, "P", "", "");
                    int k = REF.Count;
                    Set_DataGridView();
                    for (int i = 0; i < k; i++)
                    {
                        // Each row is inserted just above the current last row, so the total row
                        // stays at the bottom and references appear in read order.
                        int RowNo = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RowNo, 1);
                        DataGridView2[0, RowNo].Value = "P";
                        // A new checkbox cell is put in column 1 so the user can tick the row in
                        // CellClick. It starts as false, meaning not allocated.
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[RowNo].Cells[1] = cell;
                        DataGridView2[1, RowNo].Value = false;
                        // Column 2 gets the reference id, 3 the type, 4 the number, 6 the date, 8
                        // the amount, 9 the amount received and 10 the amount still pending.
                        // CellClick reads column 10 as the upper limit for the row.
                        DataGridView2[2, RowNo].Value = REF[i].Id__R_Id;
                        DataGridView2[3, RowNo].Value = REF[i].Type__R_Type;
                        DataGridView2[4, RowNo].Value = REF[i].No__R_No;
                        DataGridView2[5, RowNo].Value = "";
                        DataGridView2[6, RowNo].Value = REF[i].Date__R_Date;
                        DataGridView2[7, RowNo].Value = "";
                        DataGridView2[8, RowNo].Value = REF[i].Amount__R_Amt;
                        DataGridView2[9, RowNo].Value = REF[i].TotalAmountRcvd;
                        DataGridView2[10, RowNo].Value = REF[i].AmountPending;
                        DataGridView2.Rows[RowNo].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                    }
                }
                double Amt = 0;
                // An empty txtTotal leaves Amt at 0. Text that is not a number throws here and is
                // reported by the catch block.
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    Amt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    // Rows 1 and 2 both get the same amount. CellClick reads row 1 as the limit
                    // that the total may not pass, and row 2 as the amount given to a ticked row.
                    DataGridView2[11, 1].Value = Amt.ToString();
                    DataGridView2[11, 2].Value = Amt.ToString();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_ShowList()
        {
            try
            {
                // The worker list pops up at a fixed offset from the gbWork group box. Its company
                // and group number decide which accounts it offers.
                alstWorker.X_Axis = this.gbWork.Location.X + 125;
                alstWorker.Y_Axis = this.gbWork.Location.Y + 87;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.GrpNo = Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Last = dataGridView1.Rows.Count;
                int column = cell.ColumnIndex;
                int row = cell.RowIndex;
                // Both key filters are removed before one is added. A reused editing control would
                // otherwise collect extra handlers each time a cell is edited.
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The || stops at the first true test, so column 10 of the row is only read when
                // the column is not 34 and the row is not the last one.
                if (column == 34 || row == Last - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    // Column 3 accepts any key and column 34 gets the invoice digit filter. Other
                    // columns get no filter.
                    if (column == 3)
                    {
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (column == 34)
                    {
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string chk = "F";
                // Only reference rows react: rows 0 to 2 and the last row are summary rows.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double ToBePaid = 0;
                        double ToBePaidspARCHSE = 0;
                        double PendingAmt = 0;
                        double TOTAL = 0;

                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            ToBePaid = Double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            ToBePaidspARCHSE = Double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        // The pending amount is read from column 10 of the clicked row.
                        if (DataGridView2[10, e.RowIndex].Value != null && DataGridView2[10, e.RowIndex].Value.ToString() != "")
                        {
                            PendingAmt = Double.Parse(DataGridView2[10, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            TOTAL = Double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // If the total is already above the amount in row 1, the clicked row is
                        // cleared and unticked. The flag is off during these writes, so the
                        // recalculation runs once, through the direct call below.
                        if (TOTAL > ToBePaid)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The checkbox value may be stored as "0" or "1" as well as True or False.
                        // "0" is tested first because Convert.ToBoolean accepts only "True" or
                        // "False" text.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // A row can be ticked only while row 2 holds a non-zero amount.
                            // Otherwise the click changes nothing.
                            if (ToBePaidspARCHSE != 0)
                            {
                                DataGridView2[1, e.RowIndex].Value = true;
                                chk = "T";
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (!Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                if (ToBePaidspARCHSE != 0)
                                {
                                    DataGridView2[1, e.RowIndex].Value = true;
                                    chk = "T";
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    chk = "F";
                                }
                                else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    chk = "F";
                                }
                            }
                        }
                        // A ticked row receives the smaller of row 2's amount and its own pending
                        // amount. With 500 to give and 300 pending, column 11 gets "300". With 200
                        // to give, it gets "200". An unticked row gets 0.
                        if (chk == "T")
                        {
                            if (ToBePaidspARCHSE >= PendingAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = PendingAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = ToBePaidspARCHSE.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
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
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 (codes 48 to 57) and backspace (code 8) reach the invoice
            // number box. All other keys are marked handled and dropped.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Changing the main date also sets the challan date and the LR date to the same value.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPressValidation receives the text box by reference and decides which keys it
            // accepts. Any exception it throws is logged here.
            try { KeyPressValidation(ref txtMeterQty, e); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmJobworkPurchaseReturnNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selected customer, item, supplier and agent ids are reset to 0, so a
            // later screen does not start with this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh instance replaces the closed form in Program, so the next use gets a new
            // form instead of the closed one.
            Program.frmZJobworkPurchaseReturnNew = new frmJobworkPurchaseReturnNew();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are released only when disposing is true. The
            // base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
