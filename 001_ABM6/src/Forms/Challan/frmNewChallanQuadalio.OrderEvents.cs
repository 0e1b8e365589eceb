/*
 * Event handlers for the challan form. They cover keyboard moves and key filters for inputs,
 * filling the order combo for the chosen customer, loading a chosen order's lines into
 * dataGridView1, and filling the transport, sales type, barcode item and unlock state. Picking an
 * order in btnOrderNo_Click writes txtOrderNo. Its TextChanged handler then reads that order's
 * transactions and inserts one grid row per line, marking each row "I" in column 10, and
 * dataGridView1_EditingControlShowing reads that marker to choose key filters. State is shared
 * through form fields such as SelectedOrderId, SaveFlag, SRFlag and TextboxFalg, and through
 * Program.oGlobal selections, which closing the form resets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using IxveRix.DataLayer;
using IxveRix.Defination;
using Weldano;
using ObbeNix;
using ABM6_Item.Defination;
using ABM6_Item;
using ABM_6.Forms.Order;
using ABM6_Account.Defination;
using ExpandableGridView;
using ABM6_Utilites.Defination;
using ABM_6.MDI;
using System.Data.SqlClient;
using ABM6_Item.DataLayer;
using ABM_6.Forms.Invoice;
using ABM6_Utilites;
using ABM6_Account.DataLayer;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing.Text;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanQuadalio : Form
    {
        #region Events
        #region frmChallanQuadalio_Load
        private void alstItem_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Enter ('\r') is turned into a Tab keystroke, so pressing Enter in the item list
                // moves focus to the next control in tab order.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user and also written to the exception log, and
                // the handler then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same Enter-to-Tab step as the item list, so the customer list also moves on when
                // Enter is pressed.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region pnlButtons_Paint
        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion

        #region txtSuffix_TextChanged
        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Event Button
        private void btnOrderNo_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog's customer filter is set before it is shown. Each click reuses the
                // same frm instance, so its last selection stays on it between opens.
                frm.CustId = alstCustomer.SelId;
                frm.ShowDialog();
                // Clearing the box first makes the next assignment a real text change, so
                // txtOrderNo_TextChanged still runs even when the same order number is picked
                // again. The empty value itself is ignored by that handler's early return.
                txtOrderNo.Text = "";

                SelectedOrderId = frm.SelectedOrderId;
                SelectedOrderNo = frm.SelectedOrderNo;

                // Setting Text raises txtOrderNo_TextChanged, which reloads the grid for
                // SelectedOrderId.
                txtOrderNo.Text = SelectedOrderNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region label22_Click
        private void label22_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region txtInvoiceNo_TextChanged
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void frmNewChallanQuadalio_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The global customer, item, supplier and agent selections go back to 0 so other
            // screens do not pick up this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The global form reference is replaced with a new instance, so the next opening
            // starts from a fresh form and not from the closed one.
            Program.frmZChallansalesNew = new frmNewChallanQuadalio();
        }

        #region dataGridView1_EditingControlShowing
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {

                DataGridViewCell oCell;
                oCell = dataGridView1.CurrentCell;

                int RowsCount = dataGridView1.Rows.Count;
                int ColCount = oCell.ColumnIndex;
                int RowCount = oCell.RowIndex;
                // DataGridView reuses its editing control between cells, so both filters are
                // removed first. Without this, handlers would pile up and run more than once per
                // keypress.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Filters are attached only on column 34, on the last row, or on rows whose column
                // 10 is not "I". For example, editing column 3 on an order line loaded with "I"
                // gets no AllowAll handler, because none of the three tests passes.
                if (ColCount == 34 || RowCount == (RowsCount - 1) || dataGridView1[10, RowCount].Value.ToString() != "I")
                {
                    if (ColCount == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColCount == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        #endregion

        #region alstItem_Load_1
        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion

        #region Fill_ComboOrder
        public void Fill_ComboOrder()
        {
            try
            {
                // Orders are listed only for a selected customer (SelId > 0). Otherwise the combo
                // holds just the placeholder.
                long Cust_Id = alstCustomer.SelId;
                if (Cust_Id > 0)
                {
                    List<baseChallan> FillOrder = new List<baseChallan>();
                    // The current OrderId is passed along with the customer to the order read.
                    FillOrder = ObjChallanDL.Read_OrderNo_Quadalio(Cust_Id, OrderId);
                    CmbOrder.Items.Clear();
                    // The "----" placeholder with value 0 always comes first. btnOrderNo_Click_1
                    // checks for that text to skip opening the pending-order dialog.
                    CmbOrder.Items.Add(new AmisysItem("----", 0));
                    for (int i = 0; i < FillOrder.Count; i++)
                    {
                        // A non-empty suffix gives the text Prefix-Number-Suffix, for example
                        // prefix "A", number 12 and suffix "B" give "A-12-B". A null or empty
                        // suffix gives "A-12". Each entry also carries the order Id, customer
                        // reference number and manual-cleared value.
                        if (FillOrder[i].Suffix__IM_Suffix != null && FillOrder[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            CmbOrder.Items.Add(new AmisysItem(FillOrder[i].Prefix__IM_Prefix + "-" + FillOrder[i].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + FillOrder[i].Suffix__IM_Suffix, FillOrder[i].Id__IM_Id, FillOrder[i].CustRefNo__IM_CustRefNo, 0, FillOrder[i].ManualCLeared__IM_ManualCLeared));
                        }
                        else
                        {
                            CmbOrder.Items.Add(new AmisysItem(FillOrder[i].Prefix__IM_Prefix + "-" + FillOrder[i].InvoiceNumber__IM_InvoiceNo.ToString(), FillOrder[i].Id__IM_Id, FillOrder[i].CustRefNo__IM_CustRefNo, 0, FillOrder[i].ManualCLeared__IM_ManualCLeared));
                        }
                    }
                }
                else
                {
                    CmbOrder.Items.Clear();
                    CmbOrder.Items.Add(new AmisysItem("----", 0));

                }
                if (CmbOrder.Items.Count > 0)
                {
                    // Item 0 is always the placeholder, so this resets the visible text to "----"
                    // after every refill.
                    CmbOrder.Text = CmbOrder.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnOrderNo_Click_1
        private void btnOrderNo_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Nothing opens while the placeholder is shown. Otherwise the selected combo
                // item's Value is passed to the new dialog as the order to show.
                if (CmbOrder.Text != "----")
                {

                    frmpendingOrder frmO = new frmpendingOrder();
                    frmO.CustId = alstCustomer.SelId;
                    frmO.SaveFlag = this.SaveFlag;
                    frmO.OrderId = ((AmisysItem)(CmbOrder.SelectedItem)).Value;
                    frmO.ShowDialog();
                    // CancelFlag is set on the dialog object only after ShowDialog has returned.
                    frmO.CancelFlag = "F";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtOrderNo_TextChanged
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            int ItemId = 0;
            int GrpNo = 0;
            try
            {
                // An empty order number, including the reset done by btnOrderNo_Click or
                // txtTotal_TextChanged, loads nothing.
                if (txtOrderNo.Text == "")
                    return;
                blnGridChanged = false;

                // AddColumns runs before any row is inserted, so the columns indexed below exist.
                AddColumns();

                // A non-zero selection from frm overrides the stored SelectedOrderId. A zero
                // leaves the previous value in place.
                if (frm.SelectedOrderId != 0)
                {
                    SelectedOrderId = frm.SelectedOrderId;
                }

                List<OrderTransaction> ReadTransactionRecords = new List<OrderTransaction>();
                Int64 CustOrderId = Int64.Parse(SelectedOrderId.ToString());

                if (txtOrderNo.Text.Length > 0 && txtOrderNo.Text != "")
                {
                    // A new challan always reads the order's transactions directly. In edit mode,
                    // if the challan being edited belongs to this same order, the ForEdit read is
                    // used and is also given this.InvoiceId. A different order falls back to the
                    // plain read. SRFlag is refreshed from the same order in every branch.
                    if (SaveFlag == "New")
                    {
                        SRFlag = ObjChallanDL.GetTotalSRFlagForLornelio(SelectedOrderId);
                        ReadTransactionRecords = ObjOrderDL.ReadTransactionForQuadalio(SelectedOrderId);
                    }
                    else
                    {
                        if (ObjChallan.OrderId__IM_OrderId == SelectedOrderId)
                        {
                            SRFlag = 0;
                            SRFlag = ObjChallanDL.GetTotalSRFlagForLornelio(SelectedOrderId);
                            ReadTransactionRecords = ObjOrderDL.ReadTransactionForQuadalio_ForEdit(SelectedOrderId, this.InvoiceId);
                        }
                        else
                        {
                            SRFlag = 0;
                            SRFlag = ObjChallanDL.GetTotalSRFlagForLornelio(SelectedOrderId);
                            ReadTransactionRecords = ObjOrderDL.ReadTransactionForQuadalio(SelectedOrderId);

                        }
                    }
                }
                int Row = 0;
                ABM6_Item.Item item = new ABM6_Item.Item();
                for (int i = 0; i < ReadTransactionRecords.Count; i++)
                {
                    #region grid
                    // Each record is inserted at index Row + 1, so the first goes to index 1 and
                    // later ones follow in read order. Any row already at index 0 stays above
                    // them, and rows already below are pushed down.
                    dataGridView1.Rows.Insert(Row + 1, 1);
                    // Column 0 holds a running serial number starting at 1. Column 1 holds the
                    // selected customer, and the item Id is written to both columns 2 and 4.
                    dataGridView1[0, Row + 1].Value = i + 1;

                    dataGridView1[1, Row + 1].Value = alstCustomer.SelId;

                    ItemId = Convert.ToInt32(ReadTransactionRecords[i].ItemId__IT_ItemId.ToString());

                    // Each line reads its item once to get the group name for column 3.
                    item = Program.ObjItemDL.ReadItem(ItemId);
                    GrpNo = Convert.ToInt32(item.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, Row + 1].Value = ItemId;
                    dataGridView1[3, Row + 1].Value = item.GroupName;

                    dataGridView1[4, Row + 1].Value = ReadTransactionRecords[i].ItemId__IT_ItemId;
                    dataGridView1[5, Row + 1].Value = ReadTransactionRecords[i].ItemName;

                    dataGridView1[7, Row + 1].Value = "";
                    dataGridView1[21, Row + 1].Value = "";
                    dataGridView1[23, Row + 1].Value = "";

                    dataGridView1[15, Row + 1].Value = ReadTransactionRecords[i].SrNo__IT_SrNo;
                    dataGridView1[16, Row + 1].Value = ReadTransactionRecords[i].Flag__IT_Flag;
                    dataGridView1[17, Row + 1].Value = ReadTransactionRecords[i].SrNo__IT_SrNo;
                    dataGridView1[25, Row + 1].Value = ReadTransactionRecords[i].InvQty__IT_InvQty;

                    dataGridView1[27, Row + 1].Value = ReadTransactionRecords[i].MRP__IT_MRP;

                    // The "I" marker in column 10 is what dataGridView1_EditingControlShowing
                    // tests when limiting key filters on these rows.
                    dataGridView1[10, Row + 1].Value = "I";
                    dataGridView1[28, Row + 1].Value = ReadTransactionRecords[i].Pcs__IT_Pcs;


                    dataGridView1[33, Row + 1].Value = ReadTransactionRecords[i].Pcs__IT_Pcs;
                    dataGridView1[29, Row + 1].Value = ReadTransactionRecords[i].Cut__IT_Cut;
                    dataGridView1[31, Row + 1].Value = "P";
                    dataGridView1[34, Row + 1].Value = ReadTransactionRecords[i].Rate__IT_Rate;
                    dataGridView1[35, Row + 1].Value = ReadTransactionRecords[i].SubTotal__IT_SubTotal;
                    // Row and i advance together from 0, so the record at index Row is the current
                    // record i. Only an Extra1 of exactly "T" ticks column 36. Null, empty or any
                    // other text leaves it unticked.
                    if (ReadTransactionRecords[Row].Extra1__IT_Extra1 != null && ReadTransactionRecords[Row].Extra1__IT_Extra1.ToString() != "")
                    {
                        if (ReadTransactionRecords[Row].Extra1__IT_Extra1 == "T")
                        {
                            dataGridView1[36, Row + 1].Value = true;
                        }
                        else
                        {
                            dataGridView1[36, Row + 1].Value = false;
                        }
                    }
                    else
                    {
                        dataGridView1[36, Row + 1].Value = false;
                    }




                    Row++;
                    #endregion
                }


                // After the inserts, the grid's last row supplies the Pcs (column 28) and
                // sub-total (column 35) shown in txtP and txtTotal.
                int rows = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_CellClick
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                

                DataGridViewCell oCell;
                oCell = dataGridView1.CurrentCell;

                int RowsCount = dataGridView1.Rows.Count;
                int ColCount = oCell.ColumnIndex;
                int RowCount = oCell.RowIndex;

                // A click on the last row returns at once. Clicks on other rows also take no
                // further step after the current cell is read.
                if (RowCount == (RowsCount - 1))
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtTotal_TextChanged
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // TextboxFalg works as a one-shot switch. Only the first text change after it is
                // set to "Y" is checked, and the flag then drops to "N".
                if (TextboxFalg == "Y")
                {
                    // A total of exactly "0" clears the order number. The resulting TextChanged on
                    // txtOrderNo returns early because the text is empty.
                    if (txtTotal.Text == "0")
                    {
                        txtOrderNo.Text = "";
                    }
                    TextboxFalg = "N";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region InvoiceNo
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digit characters '0' to '9' (48 to 57) and backspace (8) get through. Every
            // other key, including '-' and '.', is discarded.
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        #region dtpDate_ValueChanged
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The LR date and order date follow the challan date on every change. A later change
            // to either of them is overwritten the next time dtpDate changes.
            dtpLrDate.Value = dtpDate.Value;
            dtpOrderdate.Value = dtpDate.Value;
        }
        #endregion

        #region alstHaste_SelIndexChanged
        private void alstHaste_SelIndexChanged()
        {
            // The transport comes from the selected Haste account when there is one (SelId > 0).
            if (alstHaste.SelId > 0)
            {
                DataTable dtTransport = new DataTable();

                Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dtTransport);
                if (dtTransport.Rows.Count > 0)
                {
                    // A missing or empty AD_Transport leaves txtTransport as it was, so earlier
                    // text is not wiped.
                    if (dtTransport.Rows[0]["AD_Transport"] != null && dtTransport.Rows[0]["AD_Transport"].ToString() != "")
                    {
                        txtTransport.Text = dtTransport.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            // The customer's transport is used only when no Haste account is chosen (SelId == 0)
            // and a customer is selected.
            if (alstCustomer.SelId > 0 && alstHaste.SelId == 0)
            {
                DataTable dtTransport = new DataTable();

                Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer.SelId, ref dtTransport);
                if (dtTransport.Rows.Count > 0)
                {
                    if (dtTransport.Rows[0]["AD_Transport"] != null && dtTransport.Rows[0]["AD_Transport"].ToString() != "")
                    {
                        txtTransport.Text = dtTransport.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
        }
        #endregion

        #region txtItemRemarks_KeyPress
        private void txtItemRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the apostrophe is blocked in item remarks. All other characters are accepted.
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion

        #region BarCode scanning code
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // The scanned code is upper-cased before lookup, so lower-case scans find the
                    // same item.
                    string oCode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dtbl = new DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(oCode, ref dtbl);
                    // When no item matches, the item selection and rate are cleared, and focus
                    // returns to the barcode box with its text selected so the next scan replaces
                    // it.
                    if (dtbl.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();

                        return;
                    }

                    // Only the first matching row is used to set the item's name, group and Id.
                    alstItem.SelText = dtbl.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroupId = int.Parse(dtbl.Rows[0]["IM_GrpNo"].ToString());
                    // Exceptions here are swallowed without a message or a log entry, unlike the
                    // other handlers.
                    alstItem.SelId = int.Parse(dtbl.Rows[0]["IM_ItemId"].ToString());

                }
            }
            catch (Exception)
            {

            }

        }
        #endregion

        #region AgentSelIndexChanged
        private void alstAgent_SelIndexChanged()
        {
            // The agent choice is copied to the global selection, and FormClosed resets it to 0.
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }
        #endregion

        #region Unlocking Date & Admin Fields
        private void btnUnlock_Click(object sender, EventArgs e)
        {
            unlockAcc();
        }
        public void unlockAcc()
        {
            // The password prompt appears only while Save is disabled. A successful check enables
            // Save, any other result keeps it disabled, and an already enabled Save just shows a
            // message.
            if (btnSave.Enabled == false)
            {
                ABM_6.Forms.Account.AdminPassword frmpass = new ABM_6.Forms.Account.AdminPassword();
                frmpass.ShowDialog();
                if (frmpass.blnflag == true)
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show("Already Unlock ");
            }
        }
        #endregion

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Validation is passed to the shared KeyPressValidation routine, which gets the txtCut
            // control by ref.
            KeyPressValidation(ref txtCut, e);
        }

        private void txtSalesType_TextChanged(object sender, EventArgs e)
        {
        }

        #region txtSalesType
        private void txtSalesType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item = new AmisysItem();
                frmList f = new frmList();
                f.strKeyCode = "SaleType";
                f.Text = "SaleType";
                // intKeyNo selects which keyword list Program.ObjKeywordDL.FillList returns for
                // the picker.
                f.intKeyNo = 68;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                // This test repeats the KeyValue check above and decides the final InputText. A
                // letter key (A to Z, 65 to 90) pre-fills the picker with that letter, and any
                // other key leaves it empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    f.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    f.InputText = "";
                }
                List<Keyword> Mykeywords = new List<Keyword>();
                Mykeywords = Program.ObjKeywordDL.FillList(f.intKeyNo);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mykeywords.Count; i++)
                {
                    // Each keyword becomes a picker entry, with its KeyValue as the text and its
                    // GrpNo as the value.
                    Myitems.Add(new AmisysItem(Mykeywords[i].KeyValue__Z_KeyValue, Mykeywords[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = Myitems;

                // The picker is placed relative to gbWork and txtTransport, with a fixed size of
                // 320 by 350.
                f.X_Axis = gbWork.Location.X + 115;
                f.Y_Axis = txtTransport.Location.Y - 5;
                f.W_Width = 320;
                f.H_Height = 350;

                // Whether Enter opened the picker is passed on as EnterKeyPressed.
                if (e.KeyCode == Keys.Return)
                    f.EnterKeyPressed = true;
                else
                    f.EnterKeyPressed = false;
                f.ShowDialog();

                // After the dialog closes, the chosen item's text fills txtSalesType and a Tab
                // keystroke moves focus on.
                item = f.SelItem;
                txtSalesType.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        private void cmbCustType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A customer type change runs the same handler as an item list selection change.
            alstItem_SelIndexChanged();
        }

    }
}
