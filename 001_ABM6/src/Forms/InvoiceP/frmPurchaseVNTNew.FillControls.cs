/*
 * Fills and edits the purchase entry form's item grid and header controls. Items are entered
 * through FillItemGV, which checks the picked item and piece count, then appends a grid row when
 * Flag is "N" or overwrites the chosen row when Flag is "E", in both the "New" and "Edit" save
 * modes. Header and grid are loaded either from a stored purchase (Fill_ControlsWithData, which
 * then calls Fillgv and FillSetChargesAndTotal) or from a list of challans
 * (Fill_ControlsForInvoice, which passes the list to Fill_TransactionINvoice for the rows).
 * Fill_Controls_From_GridView copies the current item row back into the entry controls and sets
 * Flag to "E", so the next FillItemGV call overwrites that row. Every method catches any exception
 * in its body, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using MySql.Data;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Reflection;
using System.Collections.Generic;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Item;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        /// <summary>
        /// Copies the entry controls (group combo, item and design pickers, pcs, rate, remarks)
        /// into dataGridView1 starting at column 0, with column 9 holding pcs times rate. With Flag
        /// "N" a row is appended after a duplicate-item check. With Flag "E" the target row is
        /// found from the serial in column 0 of the current row, rewritten in place, and Flag goes
        /// back to "N". A SaveFlag other than "New" or "Edit", such as "View", leaves the grid
        /// untouched.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                // intRow ends up as the grid row index that the cell writes below address.
                int intRow = 0;
                if (SaveFlag == "New")
                {
                    // An empty item text means nothing was picked, so the method stops before
                    // touching the grid and puts focus back on the item picker.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    // Flag "N" means the controls hold a new line to append rather than an edit of
                    // an existing row.
                    if (this.Flag == "N")
                    {
                        int x = dataGridView1.Rows.Count;
                        intRow = 0;
                        for (int i = 0; i < x; i++)
                        {
                            // Every existing row's column 3 is parsed and compared with the
                            // selected item id, so the same item cannot be appended twice. A null
                            // or non-numeric cell there throws, and the catch below reports it.
                            int itid = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (itid == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The index used for the cell writes is the row count taken before
                        // Rows.Add. For example, with 3 rows the cells at index 3 are filled and
                        // column 0 gets serial 4.
                        intRow = dataGridView1.Rows.Count;

                        // Rows are appended only while the count is 22 or less. Above that a
                        // message is shown and the grid is left as it is.
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            // The selected group entry is cast to AmisysItem; its Value goes to
                            // column 1 and its Text to column 2. With no selection the cast gives
                            // null, and the property access throws into the catch.
                            Weldano.AmisysItem sel = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = sel.Value.ToString();
                            dataGridView1[2, intRow].Value = sel.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            // Pcs and rate are parsed again to get the line amount for column 9.
                            // For example, 2.5 pcs at rate 120 gives 300.
                            Double x1 = Convert.ToDouble(txtPcs.Text);
                            Double y1 = Convert.ToDouble(txtRate.Text);
                            Double z = x1 * y1;
                            dataGridView1[9, intRow].Value = z;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;

                        }
                    }
                    else if (this.Flag == "E")
                    {
                        // The edit path checks only the piece count and skips the duplicate check,
                        // so the row being edited can keep its own item.
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Column 0 holds a 1-based serial, so subtracting 1 gives the row index.
                        // For example, serial 5 points at index 4. A null CurrentRow throws into
                        // the catch.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow = intRow - 1;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {

                            // No Rows.Add here: the row already exists and each of its cells is
                            // overwritten, including the serial rebuilt from the index.
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            Weldano.AmisysItem sel = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = sel.Value.ToString();
                            dataGridView1[2, intRow].Value = sel.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            Double x1 = Convert.ToDouble(txtPcs.Text);
                            Double y1 = Convert.ToDouble(txtRate.Text);
                            Double z = x1 * y1;
                            dataGridView1[9, intRow].Value = z;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                            // Resetting Flag to "N" makes the next call append a new row instead
                            // of overwriting this one again.
                            this.Flag = "N";
                        }
                    }
                }
                // A purchase opened for editing goes through the same append-or-overwrite choice
                // on Flag as a new one.
                if (SaveFlag == "Edit")
                {
                    if (this.Flag == "N")
                    {
                        int x = dataGridView1.Rows.Count;
                        intRow = 0;
                        for (int i = 0; i < x; i++)
                        {
                            // Same duplicate check as in "New" mode: a matching item id in column
                            // 3 of any row stops the append.
                            int itid = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (itid == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }
                        intRow = dataGridView1.Rows.Count;

                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            Weldano.AmisysItem sel = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = sel.Value.ToString();
                            dataGridView1[2, intRow].Value = sel.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            Double x1 = Convert.ToDouble(txtPcs.Text);
                            Double y1 = Convert.ToDouble(txtRate.Text);
                            Double z = x1 * y1;
                            dataGridView1[9, intRow].Value = z;
                        }
                    }
                    else if (this.Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // Same serial-to-index lookup as in the "New" edit path. For example,
                        // serial 3 in the current row addresses index 2.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow = intRow - 1;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, intRow].Value = (intRow + 1);
                            Weldano.AmisysItem sel = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = sel.Value.ToString();
                            dataGridView1[2, intRow].Value = sel.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId;
                            dataGridView1[4, intRow].Value = alstItem.SelText;
                            dataGridView1[5, intRow].Value = alstDesign.SelId;
                            dataGridView1[6, intRow].Value = alstDesign.SelText;
                            dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            Double x1 = Convert.ToDouble(txtPcs.Text);
                            Double y1 = Convert.ToDouble(txtRate.Text);
                            Double z = x1 * y1;
                            dataGridView1[9, intRow].Value = z;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                            // Flag returns to "N" so later entries append again.
                            this.Flag = "N";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The log text joins the form name, the running method's name taken by reflection,
                // the exception message and its source. It is shown to the user and also written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Header fields come from the first challan in the list, and the challan numbers of all
        /// entries are joined into one box. An empty list makes the index 0 access throw, which the
        /// catch reports. The list reference is not reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice( ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int Count = ObjChallan.Count;
                string inv = "";

                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = Int32.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                for (int i = 0; i < Count; i++)
                {
                    // Each number is followed by a comma, and TrimEnd below drops the last one.
                    // For example, challans 101 and 102 build "101,102," and show "101,102".
                    inv = inv + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString()+",";
                }
                txtChallanNo.Text = inv.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                
                // The grid must be built from the challans' item details before the last row's
                // cells are read back below.
                Fill_TransactionINvoice(ObjChallan);
                int x = dataGridView1.Rows.Count;
                // Columns 28 and 35 of the last grid row go into txtP and txtTotal. An empty grid
                // gives index -1 and throws into the catch.
                txtP.Text = dataGridView1[28, x - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, x - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every challan and each of its item details. For each detail it calls AddColumns,
        /// inserts one row at j + 1 and fills that row from the detail. The detail's item is looked
        /// up by id to find its group, and that group is looked up to get its name.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Count = ObjlstChallanTran.Count;
                int ItemId;
                int GrpNo;
                ABM6_Item.ItemGroup ObjGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Obj = new ABM6_Item.Item();

                for (int i = 0; i < Count; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {

                        AddColumns();
                        // The row is inserted at index j + 1, which leaves row 0 in place, and
                        // every cell write for this detail uses that same index.
                        dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = (j + 1);
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        // The item record supplies the group number; the group record read with
                        // that number supplies the name for column 3. Column 2 gets the number
                        // itself.
                        Obj = Program.ObjItemDL.ReadItem((Int64)ItemId);
                        GrpNo = Convert.ToInt32(Obj.GroupNo__IM_GrpNo.ToString());
                        ObjGrp = Program.ObjItemDL.ReadGrpItem(GrpNo);

                        // Column 1 is fixed to "1", and column 10 gets "I", the marker that
                        // Fill_Controls_From_GridView and Fill_SequenceNo test for item rows.
                        dataGridView1[1, j + 1].Value = "1";
                        dataGridView1[2, j + 1].Value = GrpNo;
                        dataGridView1[3, j + 1].Value = ObjGrp.Name__IM_ItemName;
                        dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, j + 1].Value = "I";
                        dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // The quantities are stored as doubles in columns 32, 33 and 28, while
                        // rate and subtotal go in as text in columns 34 and 35. Columns 28 and 35
                        // are what Fill_ControlsForInvoice reads back from the last row.
                        dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, j + 1].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, j + 1].Value = "Mtrs.";
                        dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the purchase for Id through ObjPurchaseDL into the ObjInvoice field and copies its
        /// header values into the controls. It then fills the grid with Fillgv and the charges with
        /// FillSetChargesAndTotal, sets the controls' enabled state from SaveFlag, and shows the
        /// received amount when there is one.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Picks the sales account entry whose Value equals the stored account id by
                // setting the combo text. The loop does not break, so the last match wins. With no
                // match the combo text is left as it was.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = item.Text;
                    }
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the stored value "Cash" maps to "Cash Purchase"; any other value, including
                // null, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Only the flag 'Q' shows "Qty"; every other character shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    cmbComm.Text = "Qty";
                }
                else
                {
                    cmbComm.Text = "Rate";
                }
                // The customer picker is locked when the purchase carries challan ids. A null id
                // string also counts as not equal to "", so it locks the picker too.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // The grid is filled before charges and totals are set, so FillSetChargesAndTotal
                // works on the loaded rows.
                Fillgv(Id);
                FillSetChargesAndTotal();

                // "View" disables the work group box and the save button; any other mode enables
                // both.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // The received amount box is shown only for a positive amount. It is not hidden
                // here otherwise, so visibility from an earlier load stays as it was.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // Written last, so the stored bill amount is what the total box holds when this
                // method returns.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
               + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the form through the shared clear routine, blanks the text boxes listed here,
        /// reloads the sales and item group combos, and rebuilds the unit and cash/credit combos
        /// with their defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The default unit is read from the company INI file, section
                // "PurchaseInvoiceNew", key "DefaultUnit", falling back to "M". Only "P" selects
                // PCS; any other value selects MTRS.
                string UI = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (UI == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Credit Purchase is the first entry added, so it becomes the default after every
                // clear.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row back into the entry controls for editing. It acts only when
        /// column 10 is "I" and column 1 has no 'T'; any other row is ignored. It also stores the
        /// row index in IntRow and the group id in GrpId.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                string BaleNo = "";
                DataGridViewRow dSel = new DataGridViewRow();
                dSel = dataGridView1.CurrentRow;
                // The null check comes first because calling ToString on a null cell would throw;
                // an empty string is skipped too.
                if ((dataGridView1[10, dSel.Index].Value != null))
                {
                    if ((dataGridView1[10, dSel.Index].Value.ToString() != ""))
                    {
                        if (!dataGridView1[1, dSel.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, dSel.Index].Value.ToString() == "I")
                            {
                                // The row index and group id are kept in form fields, and the
                                // group is pushed into both the combo and the item picker before
                                // the item itself is set.
                                this.IntRow = dSel.Index;
                                this.GrpId = int.Parse(dataGridView1[2, dSel.Index].Value.ToString());
                                string A = dataGridView1[3, dSel.Index].Value.ToString();
                                cmbGroup.Text = A.ToString();
                                alstItem.SelGroup = A.ToString();
                                alstItem.SelGroupId = this.GrpId;
                                int B = int.Parse(dataGridView1[4, dSel.Index].Value.ToString());
                                string C = dataGridView1[5, dSel.Index].Value.ToString();
                                alstItem.SelText = C.ToString();
                                alstItem.SelId = B;
                                txtTrnasBaleNo.Text = dataGridView1[23, dSel.Index].Value.ToString();
                                BaleNo = txtTrnasBaleNo.Text;
                                txtNoOfBale.Text = dataGridView1[24, dSel.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dSel.Index].Value.ToString();
                                txtMeterQty.Text = dataGridView1[29, dSel.Index].Value.ToString();
                                // Column 31 holds the purchase unit code, the same cell
                                // ReversSetChargesPerc fills. Only "P" shows PCS; anything else
                                // shows MTRS.
                                string PUI = dataGridView1[31, dSel.Index].Value.ToString();
                                if (PUI == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                txtRate.Text = dataGridView1[34, dSel.Index].Value.ToString();
                                this.LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                                // Flag "E" makes the next FillItemGV call overwrite the row whose
                                // serial is in column 0 instead of appending.
                                this.Flag = "E";
                                Fill_ListBox();
                                // After Fill_ListBox rebuilds the bale list, every entry whose
                                // text equals the row's bale number from column 23 is checked.
                                for (int i = 0; i < lstBaleNo.Items.Count; i++)
                                {
                                    if (BaleNo == lstBaleNo.Items[i].ToString())
                                    {
                                        lstBaleNo.SetItemCheckState(i, CheckState.Checked);
                                    }
                                }
                                // Pcs and meters are written again after fill_TransactionData, so
                                // the boxes end up with this row's values.
                                fill_TransactionData();
                                txtPcs.Text = dataGridView1[28, dSel.Index].Value.ToString();
                                txtMeterQty.Text = dataGridView1[29, dSel.Index].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Row-deleting handler. Yes lets the deletion go ahead and, when blnGridChanged is set,
        /// queues InvoiceGridCalculate with BeginInvoke. BeginInvoke runs it on the UI thread only
        /// after this handler returns, so the totals are worked out once the row is gone. No
        /// cancels the deletion.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            this.BeginInvoke((MethodInvoker)delegate { Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling keeps the row in the grid, and it is made visible again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets column 0 of each row marked "I" in column 10 to its 0-based grid index, and leaves
        /// other rows' numbers as they are. For example, item rows at indexes 1, 2 and 4 get 1, 2
        /// and 4. A null column 10 throws and stops the numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Count2 = dataGridView1.Rows.Count;
                for (int i = 0; i < Count2; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                        dataGridView1[0, i].Value = i;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Focus_Function()
        {
            try
            {
                // The item picker is the first field FillItemGV checks, so focus goes there.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits strPerc as five comma-separated fields in order: purchase unit, sale unit,
        /// purchase rate, HSN code and rate unit. It writes them to columns 31, 5, 34 and 2, adding
        /// the rate unit to the rate. For example, "P,1.50,120,5208,/m" gives "P", "1.5", "120/m"
        /// and "5208". With fewer than four commas, IndexOf returns -1 and Substring throws into
        /// the catch.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strtemp1 = "";
                strtemp1 = strPerc;
                string PurUnit = strtemp1.Substring(0, strtemp1.IndexOf(','));
                // Each step cuts the leading field and its comma off strtemp1. For example,
                // "P,1.50,120,5208,/m" becomes "1.50,120,5208,/m".
                strtemp1 = strtemp1.Substring(strtemp1.IndexOf(',') + 1, strtemp1.Length - (PurUnit.Length + 1));

                string strSaleUnit = strtemp1.Substring(0, strtemp1.IndexOf(','));
                strtemp1 = strtemp1.Substring(strtemp1.IndexOf(',') + 1, strtemp1.Length - (strSaleUnit.Length + 1));
                // The sale unit must be numeric. Going through a double rewrites its text, so
                // "1.50" is stored as "1.5".
                double SaleUnit = Convert.ToDouble(strSaleUnit);

                string dblPurRate = strtemp1.Substring(0, strtemp1.IndexOf(','));
                strtemp1 = strtemp1.Substring(strtemp1.IndexOf(',') + 1, strtemp1.Length - (dblPurRate.Length + 1));

                string RateUnit;

                string HSNCode = strtemp1.Substring(0, strtemp1.IndexOf(','));
                strtemp1 = strtemp1.Substring(strtemp1.IndexOf(',') + 1, strtemp1.Length - (HSNCode.Length + 1));
                // Everything after the fourth comma becomes the rate unit, so any later commas
                // stay inside it.
                RateUnit = strtemp1;

                dataGridView1[31, intRow].Value = PurUnit;
                dataGridView1[5, intRow].Value = SaleUnit.ToString();
                dataGridView1[34, intRow].Value = dblPurRate;
                dataGridView1[2, intRow].Value = HSNCode;

                // "#" means no unit suffix, so the rate stays as "120". Any other value is
                // appended, so "/m" gives "120/m".
                if (RateUnit == "#")
                {
                    dataGridView1[34, intRow].Value = dblPurRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = dblPurRate + RateUnit;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   "
                  + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
