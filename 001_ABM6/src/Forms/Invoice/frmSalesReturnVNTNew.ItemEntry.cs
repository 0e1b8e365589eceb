/*
 * Handles item entry, saving and printing for a sales-return form. It checks the entry text boxes
 * and turns the chosen item and each checked bale into rows of dataGridView1. It then refills the
 * bale list with the bales not yet used in the grid. SetAddItemNew writes the rows, then calls
 * Clear_GridTextBoxes to reset the entry boxes and Fill_ListBox to refresh lstBaleNo. The
 * form-level Flag and IntRow hold the edit state: any Flag other than "N" makes the next add
 * overwrite the row at IntRow instead of inserting one. btnSave_Click checks the form, builds
 * ObjInvoice through Set_DataObject, calls Save_SalesReturn, rebuilds both grids and offers
 * Direct_Print_AfterSave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_reference;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System.Data.SqlClient;
using ABM6_Complaint;
using ABM6_Complaint.Defination;
using ABM6_Attendence;
using ABM6_Attendence.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Account;
using ABM6_Account.Defination;
using ObbeNix;
using ABM6_Quote;
using ABM6_Quote.Defination;
using CrystalDecisions.Shared;



namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVNTNew : Form
    {
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 stops the add before any field is read, and focus goes back to the
                // item box.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // The unit combo decides which quantity is checked: txtPcs when the text is "Pcs",
                // and txtMeterQty for any other text. A value of zero or less goes ahead only if
                // the user answers Yes.
                if (cmbPCSMtrs.Text.ToString() == "Pcs")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }

                // A rate of zero or less also needs a Yes. Answering No returns focus to the rate
                // box and leaves the grid unchanged.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // rowIndex1 ends as the index of the last row written, and the current cell is
                // moved to that row after the loops. It stays 0 only if no row is written, which
                // cannot happen because one of the two blocks below always runs.
                int rowIndex1 = 0;

                // Each checked bale becomes its own grid row. The bale number, pcs and metre
                // quantity come from the list item, but rate, remarks and amount come from the
                // shared text boxes. In edit mode the first checked bale writes into IntRow and
                // the remaining checked bales are inserted as new rows.
                for (int Index = 0; Index < lstBaleNo.Items.Count; Index++)
                {
                    if (lstBaleNo.GetItemChecked(Index))
                    {
                        rowIndex1 = 1;
                        if (Flag == "N")
                        {
                            // Starting from 1, each row whose status column is "I" moves the
                            // insert point down by one. For example, two item rows already present
                            // give an insert at index 3, so the new row follows the existing item
                            // rows.
                            for (int rIndex = 0; rIndex <= (dataGridView1.Rows.Count - 34); rIndex++)
                            {
                                if (dataGridView1[10, rIndex].Value.ToString() == "I")
                                {
                                    rowIndex1++;
                                }
                            }
                            // Inserts one blank row at that index, which pushes the later rows
                            // down.
                            dataGridView1.Rows.Insert(rowIndex1, 1);
                        }
                        else
                        {
                            rowIndex1 = IntRow;
                            Flag = "N";
                        }
                        // The serial number column is set to the row index itself, not to a
                        // running count of items.
                        dataGridView1[0, rowIndex1].Value = rowIndex1;   //col_slno
                        dataGridView1[2, rowIndex1].Value = alstItem.SelGroupId.ToString();     // GROUP ID         // col_groupid
                        dataGridView1[3, rowIndex1].Value = alstItem.SelGroup.ToString();     // GROUP         // col_GROUP
                        dataGridView1[4, rowIndex1].Value = alstItem.SelId;       // ITEM ID        // col_itemCode 
                        dataGridView1[5, rowIndex1].Value = alstItem.SelText;        //ITEM NAME  // col_itemName
                        // Status "I" marks an item row. The counting loops here, Fill_ListBox and
                        // GetMaxNo_srno all look only at rows with this status.
                        dataGridView1[10, rowIndex1].Value = "I";  // col_Tstatus
                        dataGridView1[24, rowIndex1].Value = txtNoOfBale.Text;             // col_noofBales
                        // The bale number, pcs and metre quantity are read from the AmisysItem
                        // that Fill_ListBox built for this bale.
                        dataGridView1[23, rowIndex1].Value = ((Weldano.AmisysItem)lstBaleNo.Items[Index]).Text.ToString();
                        dataGridView1[28, rowIndex1].Value = ((Weldano.AmisysItem)lstBaleNo.Items[Index]).Value4.ToString();  // col_pcs
                        dataGridView1[29, rowIndex1].Value = ((Weldano.AmisysItem)lstBaleNo.Items[Index]).Value2.ToString();  // col_MtrQty
                        // Column 31 records the unit as "P" or "M", and column 32 copies the
                        // quantity that matches that unit. It holds the bale's pcs in Pcs mode and
                        // its metre quantity otherwise.
                        if (cmbPCSMtrs.Text == "Pcs")
                        {
                            dataGridView1[31, rowIndex1].Value = "P";            //col_pcsOrMtr
                            dataGridView1[32, rowIndex1].Value = dataGridView1[28, rowIndex1].Value.ToString();  // col_hidepcs
                        }
                        else
                        {
                            dataGridView1[31, rowIndex1].Value = "M";            //col_pcsOrMtr
                            dataGridView1[32, rowIndex1].Value = dataGridView1[29, rowIndex1].Value.ToString();  // col_hidepcs
                        }
                        // Column 33 takes the typed Pcs value for every checked bale, not the
                        // bale's own pcs.
                        dataGridView1[33, rowIndex1].Value = txtPcs.Text.ToString();
                        dataGridView1[34, rowIndex1].Value = double.Parse(txtRate.Text.ToString());   // col_Rate
                        // Amount is the typed quantity times the rate, stored as text. For
                        // example, 12 pcs at a rate of 50 gives "600". Because the typed quantity
                        // is used, every checked bale in one add gets the same amount.
                        double l_qty = 0;
                        if (cmbPCSMtrs.Text == "Pcs")
                        {
                            l_qty = Convert.ToDouble(txtPcs.Text);
                            double l_Rate = Convert.ToDouble(txtRate.Text);
                            double L_amount = l_qty * l_Rate;
                            dataGridView1[35, rowIndex1].Value = L_amount.ToString();  // col_Amount
                        }
                        else
                        {
                            // In metre mode an empty box would leave l_qty at 0 and so give an
                            // amount of 0. The earlier step has already turned an empty box into
                            // "0".
                            if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                            { l_qty = Convert.ToDouble(txtMeterQty.Text); }
                            double l_Rate = Convert.ToDouble(txtRate.Text);
                            double L_amount = l_qty * l_Rate;
                            dataGridView1[35, rowIndex1].Value = L_amount.ToString();  // col_Amount
                        }
                        dataGridView1[21, rowIndex1].Value = txtItemRemarks.Text;     // col_Remarks
                    }
                }
                // When no bale is checked, a single row is built from the text boxes alone.
                if (lstBaleNo.CheckedItems.Count == 0)
                {
                    rowIndex1 = 1;
                    if (Flag == "N")
                    {
                        for (int rIndex = 0; rIndex <= (dataGridView1.Rows.Count - 34); rIndex++)
                        {
                            if (dataGridView1[10, rIndex].Value.ToString() == "I")
                            {
                                rowIndex1++;
                            }
                        }
                        dataGridView1.Rows.Insert(rowIndex1, 1);
                    }
                    else
                    {
                        // In edit mode the row at IntRow is overwritten in place. Flag is reset to
                        // "N" after both blocks.
                        rowIndex1 = IntRow;
                    }
                    dataGridView1[0, rowIndex1].Value = rowIndex1;   //col_slno
                    dataGridView1[2, rowIndex1].Value = alstItem.SelGroupId.ToString();     // GROUP ID         // col_groupid
                    dataGridView1[3, rowIndex1].Value = alstItem.SelGroup.ToString();     // GROUP         // col_GROUP
                    dataGridView1[4, rowIndex1].Value = alstItem.SelId;       // ITEM ID        // col_itemCode 
                    dataGridView1[5, rowIndex1].Value = alstItem.SelText;        //ITEM NAME  // col_itemName
                    dataGridView1[10, rowIndex1].Value = "I";  // col_Tstatus
                    dataGridView1[24, rowIndex1].Value = txtNoOfBale.Text;             // col_noofBales
                    // The bale number comes from txtBales when it has text, and otherwise from the
                    // header's txtBaleNo.
                    if (txtBales.Text != "")
                    {
                        dataGridView1[23, rowIndex1].Value = txtBales.Text.ToString();                       // col_baleno
                    }
                    else
                    {
                        dataGridView1[23, rowIndex1].Value = txtBaleNo.Text.ToString();
                    }
                    // Unlike the checked-bale rows, the pcs and metre columns here come straight
                    // from the text boxes.
                    dataGridView1[28, rowIndex1].Value = txtPcs.Text.ToString();  // col_pcs
                    dataGridView1[29, rowIndex1].Value = txtMeterQty.Text.ToString();  // col_MtrQty

                    if (cmbPCSMtrs.Text == "Pcs")
                    {
                        dataGridView1[31, rowIndex1].Value = "P";            //col_pcsOrMtr
                        dataGridView1[32, rowIndex1].Value = dataGridView1[28, rowIndex1].Value.ToString();  // col_hidepcs
                    }
                    else
                    {
                        dataGridView1[31, rowIndex1].Value = "M";            //col_pcsOrMtr
                        dataGridView1[32, rowIndex1].Value = dataGridView1[29, rowIndex1].Value.ToString();  // col_hidepcs
                    }
                    dataGridView1[33, rowIndex1].Value = txtPcs.Text.ToString();
                    dataGridView1[34, rowIndex1].Value = double.Parse(txtRate.Text.ToString());   // col_Rate
                    double l_qty = 0;

                    if (cmbPCSMtrs.Text == "Pcs")
                    {
                        l_qty = Convert.ToDouble(txtPcs.Text);
                        double l_Rate = Convert.ToDouble(txtRate.Text);
                        double L_amount = l_qty * l_Rate;
                        dataGridView1[35, rowIndex1].Value = L_amount.ToString();  // col_Amount
                    }
                    else
                    {
                        if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                        { l_qty = Convert.ToDouble(txtMeterQty.Text); }
                        double l_Rate = Convert.ToDouble(txtRate.Text);
                        double L_amount = l_qty * l_Rate;
                        dataGridView1[35, rowIndex1].Value = L_amount.ToString();  // col_Amount
                    }
                    dataGridView1[21, rowIndex1].Value = txtItemRemarks.Text;     // col_Remarks
                }
                // The current cell moves to the last grid row and then to the row just written.
                // txtP and txtTotal are then read from the last grid row, not from the row just
                // written.
                dataGridView1.CurrentCell = dataGridView1[0, (dataGridView1.Rows.Count - 1)];
                dataGridView1.CurrentCell = dataGridView1[0, rowIndex1];
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // After an add the form returns to new-entry mode and the button caption goes back
                // to "&Add". The entry boxes are reset, which also sets IntRow to -1. The bale
                // list is reloaded so that the bales just added drop out of it.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                Fill_ListBox();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads lstBaleNo with the bales that ReadALLSR_BaleNo returns for the chosen item and
        /// customer, minus any bale already used in an item row of the grid. It also clears the two
        /// history boxes and txtMeterQty. With no item chosen, the list is left empty.
        /// </summary>
        public void Fill_ListBox()
        {
            try
            {
                lstBaleNo.Items.Clear();
                txtHistory.Text = "";
                txtPcsHistory.Text = "";
                txtMeterQty.Text = "";
                if (alstItem.SelId > 0)
                {
                    DataTable dtb = new DataTable();
                    Program.ObjInvoiceDL.ReadALLSR_BaleNo(alstItem.SelId, alstCustomer.SelId, ref dtb,GvId);
                    // The last grid row is left out of this scan because the bound is Count-1.
                    for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count-1; rowIndex++)
                    {
                        if (dataGridView1[10, rowIndex].Value.ToString() == "I")
                        {
                            string BaleNo = dataGridView1[23, rowIndex].Value.ToString();
                            for (int Index = 0; Index < dtb.Rows.Count; Index++)
                            {
                                // While a row is being edited, that row's bale is not removed, so
                                // it stays in the list and can be picked again.
                                if (Flag == "E" && rowIndex == (IntRow))
                                {
                                }      // Skip
                                else
                                {
                                    if (BaleNo == dtb.Rows[Index]["S_RollNo"].ToString())
                                    {
                                        // Removing moves the next row into this index, so the
                                        // index is stepped back to check that row as well.
                                        dtb.Rows.RemoveAt(Index);
                                        Index--;
                                    }
                                }
                            }
                        }
                    }
                    // Each remaining row becomes an AmisysItem built from the roll number, rate,
                    // pending, received and total quantity columns. PendingQty and Qty must parse
                    // as numbers, or the catch reports the error and the list stays partly filled.
                    for (int Index = 0; Index < dtb.Rows.Count; Index++)
                    {
                        lstBaleNo.Items.Add(new Weldano.AmisysItem(dtb.Rows[Index]["S_RollNo"].ToString(), 0, dtb.Rows[Index]["S_Rate"].ToString(),
                            double.Parse(dtb.Rows[Index]["PendingQty"].ToString()), dtb.Rows[Index]["RcvdQty"].ToString(), double.Parse(dtb.Rows[Index]["Qty"].ToString())));
                    }
                    // When at least one bale remains, the list text is set to the first entry.
                    if (dtb.Rows.Count > 0)
                    {
                        lstBaleNo.Text = lstBaleNo.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one more than the highest column-6 value among the item rows, or 1 when there is
        /// none. For example, values 3, 7 and 5 give LastSno 4, then 8, and 8 is returned. Rows
        /// with a null status or a null column-6 value are skipped. A value that is not an integer
        /// sends the method to the catch, which returns 0.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int r = dataGridView1.Rows.Count;
                int LastSno = 1;
                for (int i = 0; i < r; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        int sno = 0;
                        if (dataGridView1[6, i].Value != null)
                        {
                            sno = int.Parse(dataGridView1[6, i].Value.ToString());
                            if (LastSno <= sno)
                            {
                                LastSno = sno;
                                LastSno++;
                            }
                        }
                    }
                }
                return LastSno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Used to Clear the Controler and set default values in Controler while Item Added 
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtBales.Text = "";
                txtNoOfBale.Text = "";
                txtPcs.Text = "";
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                // The unit combo is refilled with "Pcs" and "Mtrs" and set to "Mtrs", so metre
                // mode is the default after every add or clear.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Pcs");
                cmbPCSMtrs.Items.Add("Mtrs");
                cmbPCSMtrs.Text = (cmbPCSMtrs.Items[1]).ToString();
                cmbGroup.Focus();
                // An IntRow of -1 means that no grid row is being edited.
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the add and then moves focus to the control named by the AddItemFocus key in the
        /// Invoice section of the company INI. "Item" focuses the item box and "BaleNo" the bale
        /// list. Any other value, including the default "Group", focuses cmbGroup. Focus moves even
        /// when SetAddItemNew returned early from a failed check.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty item text stops the add here, before SetAddItemNew checks the item id.
                if (alstItem.SelText.ToString() == "")
                    {
                    MessageBox.Show("Select First Item"); alstItem.Focus(); return;
                    }
                SetAddItemNew();
                string FocusNext = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (FocusNext == "Item")
                {
                    alstItem.Focus();
                }
                else if (FocusNext == "BaleNo")
                {
                    lstBaleNo.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Used to Fille All Data In Controls
        /// </summary>
        /// <param name="Id"></param>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Loads the saved invoice with Read_InvoiceNew and copies its header fields into
                // the controls. The customer box is disabled so the customer cannot be changed
                // while the invoice is edited.
                alstCustomer.Enabled = false;
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                // Chooses the sales account whose Value matches the invoice's account id. If
                // several match, the last one wins. If none match, cmbSales keeps its current
                // text.
                for (int Index = 0; Index < cmbSales.Items.Count; Index++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbSales.Items[Index];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = item.Text;
                    }
                }

                // Any stored value other than "Cash" is shown as "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")      // CashCredit
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;          //Suffix IM_Suffix
                txtPrefix.Text = (ObjInvoice.Prefix__IM_Prefix).ToString();   // IM_Prefix
                txtInvNo.Text = (ObjInvoice.InvNo__IM_InvNo).ToString();
                txtInvoiceNo.Text = (ObjInvoice.InvoiceNumber__IM_InvoiceNo).ToString();
                txtChallanNo.Text = (ObjInvoice.ChallanNo__IM_ChallanNo).ToString();    // IM_ChallanNo
                txtLrNo.Text = (ObjInvoice.LRNo__IM_LRNo).ToString();       //IM_LRNo
                txtBaleNo.Text = (ObjInvoice.BaleNo__IM_BaleNo).ToString();     // IM_BaleNo
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;   // IM_ChallanDate
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());      //IM_AgentId
                alstAgent.SelText = ObjInvoice.AgentName.ToString();        //IM_AgentId

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;        //IM_HasteId
                alstHaste.SelText = ObjInvoice.HasteName;   //IM_HasteId
                txtTransport.Text = (ObjInvoice.TransportName__IM_Transport).ToString();    // IM_Transport
                txtDeliveryAt.Text = (ObjInvoice.DeliveryAt__IM_DeliveryAt).ToString();     // IM_DeliveryAt
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;         // IM_Remarks1
                // Fillgv loads the item rows and FillSetChargesAndTotal follows. After both calls,
                // txtTotal is overwritten with the bill amount stored on the invoice.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
               txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
               
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Used To set the Format and Parameters of DataGridView Columns
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rebuilds DataGridView2 from the "selesReturnBillNew" layout. That layout must
                // produce at least four rows, because rows 0 to 3 are written directly below and a
                // missing row throws into the catch.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is made visible only while its cells are set, and is hidden again at the
                // end. Rows 1 to 3 get their labels in column 4 and a 0 in column 0.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Used to Clear All Controller 
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Resets the header controls and reloads the sales and group combos. "Credit Sale"
                // is added first and chosen as the default. The method ends with
                // Clear_GridTextBoxes, so the item entry boxes and IntRow are reset too.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();
                alstHaste.SelText = "";
                txtBaleNo.Text = "";
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = (cmbCashCredit.Items[0]).ToString();
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Button Save"
        private void btnSave_Click(object sender, EventArgs e)        {
            try
            {
                // The checks run in this order: sales account text, the license date check on each
                // of the three date pickers, customer, duplicate invoice number, at least one
                // item, and a positive bill amount. The first check that fails shows a message and
                // returns without saving.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long rValue = 0;
                // This local Flag hides the form-level Flag. Its "F" marks a failed save and
                // stops the print prompt further down.
                string Flag = "T";
                string ValidateByDate = "";
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ValidateByDate))
                {
                    MessageBox.Show(ValidateByDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                ValidateByDate = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ValidateByDate))
                {
                    MessageBox.Show(ValidateByDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                ValidateByDate = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ValidateByDate))
                {
                    MessageBox.Show(ValidateByDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> objList = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on blank or non-numeric invoice number text, and the catch
                // below reports it.
                int IsDuplicateInvoiceNo = int.Parse(txtInvNo.Text.ToString());
                bool Dup = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (Dup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); return;
                }

                // Set_DataObject fills ObjInvoice from the form. The item count and bill amount
                // checks below read that object, so they must follow this call.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                /// Save 
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // When Save_SalesReturn returns 9, the bill number is taken. Answering Yes
                    // raises the number by one and calls btnSave_Click again, which reruns every
                    // check. For example, if 105 is taken, the save is retried as 106, and the
                    // prompt repeats if 106 also returns 9.
                    rValue = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    if (rValue == 9)
                    {
                        string BillMessage = ("Bill No " + IsDuplicateInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine);
                        BillMessage += (" Do you want to incerement bill no from " + IsDuplicateInvoiceNo.ToString() + " to " + (IsDuplicateInvoiceNo + 1).ToString() + " ???");
                        switch (MessageBox.Show(BillMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No: txtInvNo.Focus(); return;
                            case System.Windows.Forms.DialogResult.Yes: txtInvNo.Text = (IsDuplicateInvoiceNo + 1).ToString(); btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // For a new record, any other positive result counts as saved and clears the
                    // form. Zero or a negative result counts as failed.
                    if (rValue > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);


                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // An edit is limited to the row whose IM_Id matches the loaded invoice. Only a
                    // result above 1 counts as updated. An update clears the controls and closes
                    // the form.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    rValue = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    if (rValue == 9)
                    {
                        string BillMessage = ("Bill No " + IsDuplicateInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine);
                        MessageBox.Show(BillMessage);
                        txtInvNo.Focus(); return;
                    }
                    if (rValue > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // After a positive result both grids lose their rows and columns and are rebuilt
                // through AddColumns and Set_DataGridView. Fill_ListBox runs whether or not the
                // save worked.
                blnGridChanged = false;
                if (rValue > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }
                Fill_ListBox();
                // Unless the save failed, Flag is replaced by the INI print setting, default
                // "Invoice". The print prompt is skipped when the save failed or the setting
                // itself is "F".
                if (Flag != "F")
                    Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintFlag", "Invoice");
                // Answering Yes passes the save result as the invoice id and the INI value as the
                // print flag.
                if (Flag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes: Direct_Print_AfterSave(rValue, Flag); break;
                        case System.Windows.Forms.DialogResult.No: break;
                    }
                }
                this.alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        public void Direct_Print_AfterSave(long Id,string PrintFlag)
        {
            try
            {
                // Empties the report table through Delete_rpt_invoice(0). For the "Invoice" print
                // flag it then copies the saved invoice into that table once for each copy type in
                // itemType. Finally it prints or previews the first report in ReportNameInvoice.
                int r_count = dataGridView1.Rows.Count;
                string Tran = "";
                string ReportName = "";
                int rValue1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoiceRpt = new ABM6_Invoice.Defination.Invoice();
                char flag = 'T';

                // When InvTypeOption in the SalesReturnList section is "T", frmInvoiceMultiTypeNew
                // chooses the copy types and report names. If no type is chosen, the method ends
                // without printing. For any other option, the itemType and ReportNameInvoice
                // values already on the form are used.
                Tran = (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnList", "InvTypeOption", ""));
                if (PrintFlag == "Invoice")
                {
                    if (Tran.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
                        obj.SectionName = "SalesReturnList";
                        obj.ShowDialog();
                        itemType = obj.item;
                        ReportNameInvoice = obj.ReportNameInvoice;
                        if (itemType.Length == 0)
                        { return; }
                    }
                }
                else
                {
                    // For any other print flag, Originaldup is set to "Original" and no rows are
                    // inserted here.
                    Originaldup = "Original";
                }
                string CustAccId = "";
                flag = 'Y';
                if (PrintFlag == "Invoice")
                {
                    // Each copy type is inserted with PrintFlag set to "SalesReturnList", flag set
                    // to 'Y' and an empty CustAccId.
                    for (int ri = 0; ri < itemType.Length; ri++)
                    {
                        PrintFlag = "SalesReturnList";
                        Originaldup = itemType[ri].ToString();
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, CustAccId, PrintFlag, flag);
                    }
                }

                rptViewerCustomer rpt = new rptViewerCustomer();
                // The report file name is the first element of ReportNameInvoice plus ".rpt".
                // ReportNameInvoice must hold at least one element, or the index throws into the
                // catch.
                rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                string[] item = new string[10];

                // The MAC id in item[0] is the only parameter value set, although three parameters
                // are declared.
                item[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked the report goes straight to the printer. With preview
                // checked the viewer window opens instead.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath,3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
