/*
 * Part of an order entry form that moves line items between the entry controls and dataGridView1,
 * and fills the form from a saved order or from a list of challans. SetAddItemNew validates the
 * entry controls and writes one item row. It either inserts a new row after the existing item rows
 * or overwrites the row held in IntRow, depending on Flag. Rows marked "I" in column 10 are item
 * rows, with row 0 kept ahead of them. Clear_GridTextBoxes then resets the controls and sets
 * IntRow back to -1. FillItemGV writes a different column layout, capped at 23 rows, and
 * Fill_TransactionINvoice rebuilds item rows from challan details. Every method catches its
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Reference;
using ABM_6;
using ObbeNix;
using System.Reflection;
using ABM6_Challan;

namespace ABM_6.Forms.Order
{
    public partial class frmNewOrderDress : Form
    {
        #region Methods

        //Method SetAddItemNew
        public void SetAddItemNew()
        {
            // Any exception, including a FormatException from non-numeric text in the number
            // boxes, ends the add before any grid cell is written and is reported by the handler
            // at the end.
            try
            {
                // An item must be chosen first; focus goes back to the item list so the user can
                // pick one.
                if (alstItem.SelText=="")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                // The unit combo decides which quantity is checked. In PCS mode only the piece
                // count is tested, otherwise only the metres. A value of zero or below asks the
                // user to confirm, and No returns with focus on that box.
                if (cmbPCSMtrs.Text=="PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Pcs ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if(result==DialogResult.No)
                       {
                           txtPcs.Focus();
                           return;
                       }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult result = MessageBox.Show("Do You want to allow Zero Mtrs? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                // The rate gets the same zero-or-below confirmation in both units.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Rate ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
               // intRow starts at 1 because row 0 stays ahead of the item rows, and IntRow names
               // the row being edited, or -1 when none is.
               int intRow = 1;
               string booCheck = "";
                int intGridRow = dataGridView1.Rows.Count;

               // Scans every row for an item row whose column 4 holds the chosen item id, skipping
               // the row under edit so re-saving an item onto its own row is not seen as a
               // duplicate. Column 10 is read through ToString, so every row needs a value there.
               for (int i = 0; i < intGridRow; i++)
               {
                   if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                   {
                       if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                       {
                           booCheck = "T";
                       }
                   }
               }
               if (booCheck.ToString() == "T")
               {
                   MessageBox.Show("You Can Not Add Same Item ", "Message ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   return;
               }
                // For a new line, intRow becomes 1 plus the number of item rows, and a blank row
                // is inserted there. With items in rows 1 to 3, intRow ends at 4, and any rows
                // below the items move down by one. When editing, the row in IntRow is overwritten
                // instead.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count-1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intRow++;
                        }
                    }
                    dataGridView1.Rows.Insert(intRow, 1);
                }
                else
                {
                    intRow = IntRow;
                }
                // Column 0 gets the row index as the serial number, so the first item row shows 1.
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = alstCustomer.SelId;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId;
                dataGridView1[5, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[21, intRow].Value = txtTransactionRemarks.Text.ToString();
                dataGridView1[10, intRow].Value = "I";
                dataGridView1[26, intRow].Value = txtCut.Text.ToString();
                dataGridView1[28, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[29, intRow].Value = txtMtrs.Text.ToString();
                // Column 31 records the unit as "P" for pieces or "M" for metres. Column 33 takes
                // the piece count in both cases.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }
                dataGridView1[33, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[34, intRow].Value = txtRate.Text;
                double pcsmtrs;
                // The amount in column 35 is the quantity of the chosen unit times the rate. For
                // example, 12 pieces at 50 give 600, and 25.5 metres at 40 give 1020.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    pcsmtrs = Convert.ToDouble(txtPcs.Text);
                }
                else
                {
                    pcsmtrs = Convert.ToDouble(txtMtrs.Text);
                }
                double rate = Convert.ToDouble(txtRate.Text);
                double total = pcsmtrs * rate;
                dataGridView1[35, intRow].Value = total;
                // The current cell is moved to the last row and then to the written row, which
                // leaves that row current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
                // txtP and txtTotal take columns 28 and 35 from the last grid row, which is the
                // written row only when it is the last one.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text= dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resets to add mode. Clear_GridTextBoxes also sets IntRow back to -1, so the next
                // call inserts a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method()  :  exception message
                // Source : source". It is shown to the user and written to the exception log. The
                // other handlers in this form do the same.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Method SetAddItemEdit
        //Purpose-In this method add item to grid
        public void SetAddItemEdit()
        {
            try
            {
                int intRow = IntRow;
                
                int intGridRow = dataGridView1.Rows.Count;
                dataGridView1[0, intRow].Value = intRow;
                dataGridView1[1, intRow].Value = alstCustomer.SelId;
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intRow].Value = alstItem.SelId.ToString();
                dataGridView1[5, intRow].Value = alstItem.SelText.ToString();
                dataGridView1[21, intRow].Value = txtTransactionRemarks.Text.ToString();
                dataGridView1[10, intRow].Value = "I";
                dataGridView1[26, intRow].Value = txtCut.Text.ToString();
                dataGridView1[28, intRow].Value = txtPcs.Text.ToString();

                dataGridView1[29, intRow].Value = txtMtrs.Text.ToString();
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, intRow].Value = "P";
                }
                else
                {
                    dataGridView1[31, intRow].Value = "M";
                }
                dataGridView1[33, intRow].Value = txtPcs.Text.ToString();
                dataGridView1[34, intRow].Value = txtRate.Text;
                double pcsmtrs;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    pcsmtrs = Convert.ToDouble(txtPcs.Text);
                }
                else
                {
                    pcsmtrs = Convert.ToDouble(txtMtrs.Text);
                }
                double rate = Convert.ToDouble(txtRate.Text);
                double total= pcsmtrs * rate;
                dataGridView1[35, intRow].Value = total;
                // Only the mode flag and button caption are reset, and the entry controls keep
                // their values.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Method AddItem
        public void AddItem(long Id)
        {
            try
            {
                // The Id argument is not passed on. The add always uses the current entry
                // controls, and SetAddItemNew catches its own exceptions.
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Focus is chosen afterwards whether or not the add succeeded, so it can replace
                // the focus a failed check had set.
                SetAddItemNew();
                // Reads the AddItemFocus key of the Order section in the company INI file, with
                // "Group" as the default. "Item" focuses the item list, "Barcode" leaves focus
                // where it is, and "Group" or any other value focuses the group combo.
                string strEntry = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Order", "AddItemFocus", "Group");
                if (strEntry == "Item")
                {
                    alstItem.Focus();
                }
                else if (strEntry == "Group")
                {
                    cmbGroup.Focus();
                }
                else if (strEntry == "Barcode")
                {
                    
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Method Clear_GridTextBoxes
        //Purpose-In this method clear all controls data
        public void Clear_GridTextBoxes()
        {
            try 
            {
                // txtCut and cmbPCSMtrs are not touched, so the cut and unit carry over to the
                // next entry.
                txtBarCode.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtTransactionRemarks.Text= "";
                txtMtrs.Text="";
                // An IntRow of -1 means no row is being edited, so SetAddItemNew's duplicate scan
                // excludes no row.
                IntRow = -1;
                txtRate.Text= "";
                cmbGroup.Focus();
                // Called after focusing the group combo. IntRow is set to -1 again below, after
                // Fill_ComboItemGrp has run.
                Fill_ComboItemGrp();
                IntRow = -1;
            }
            catch (Exception ex)
            {
                
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Uses a different column layout from SetAddItemNew: 1 and 2 hold the group value and text,
       /// 3 the item id, 4 the name, 7 the pieces, 8 the rate, 9 the amount and 10 the remarks.
       /// SaveFlag picks the New or Edit block and Flag picks adding or overwriting, and the two
       /// blocks do the same work.
       /// </summary>
       public void FillItemGV(long Id)
       {
            int intRow=0;
            try
            {
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    // When adding, column 3 of every row is parsed as an int and compared with the
                    // chosen item id. A row whose column 3 is empty or not an integer throws here
                    // and ends the call in the handler.
                    if (Flag == "N")
                    {

                        int intRows = dataGridView1.Rows.Count;
                        intRow = 0;
                        for (; intRow < intRows; intRow++)
                        {
                            int intItemId = int.Parse(dataGridView1[3, intRow].Value.ToString());
                            if (intItemId == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                            // The new row goes at the end, at index Rows.Count. Any count above 22
                            // is refused, so at most 23 rows, indexes 0 to 22, can exist. Column 0
                            // stores index plus one, so the row at index 4 shows 5.
                            intRow = dataGridView1.Rows.Count;
                            if (intRow > 22)
                            {
                                MessageBox.Show("Record Can Not Be Added");
                                return;
                            }
                            dataGridView1.Rows.Add();
                            dataGridView1[0, intRow].Value = intRow + 1;
                            
                            Weldano.AmisysItem WeldanoGRP;
                            // cmbGroup must have a AmisysItem selected. A null selection throws
                            // on .Value and is caught by the handler below.
                            WeldanoGRP = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, intRow].Value = WeldanoGRP.Value.ToString();
                            dataGridView1[2, intRow].Value = WeldanoGRP.Text.ToString();
                            dataGridView1[3, intRow].Value = alstItem.SelId;
                            dataGridView1[4, intRow].Value = alstItem.SelText;
                            dataGridView1[7, intRow].Value = Convert.ToDouble(txtPcs.Text.ToString());
                            dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double intPcs = Convert.ToDouble(txtPcs.Text);
                            double decRate = Convert.ToDouble(txtRate.Text);
                            // The amount is pieces times rate. For example, 10 pieces at 35.5 give
                            // 355.
                            double lnAmt = intPcs * decRate;
                            dataGridView1[9, intRow].Value = lnAmt;
                            dataGridView1[10, intRow].Value = txtRemarks.Text;
                        
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // When editing, the target row comes from the serial in column 0 of the
                        // current row minus one. A serial of 5 means row index 4, which holds only
                        // while serials stay equal to index plus one.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow = intRow - 1;

                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, intRow].Value = intRow + 1;

                        Weldano.AmisysItem WeldanoGRP;
                        WeldanoGRP = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = WeldanoGRP.Value.ToString();
                        dataGridView1[2, intRow].Value = WeldanoGRP.Text.ToString();
                        dataGridView1[3, intRow].Value = alstItem.SelId;
                        dataGridView1[4, intRow].Value = alstItem.SelText;
                        dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                        double intPcs = Convert.ToDouble(txtPcs.Text);
                        double decRate = Convert.ToDouble(txtRate.Text);
                        double lnAmt = intPcs * decRate;
                        dataGridView1[9, intRow].Value = lnAmt;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;
                        // Only the edit branches switch Flag back to "N". The add branches leave
                        // it unchanged.
                        Flag = "N";
                    }
                }
                // The Edit branch matches the New branch.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int intRows = dataGridView1.Rows.Count;
                        intRow = 0;
                        for (; intRow < intRows; intRow++)
                        {
                            int intItemId = int.Parse(dataGridView1[3, intRow].Value.ToString());
                            if (intItemId == alstItem.SelId)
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
                            return;
                        }
                        dataGridView1.Rows.Add();
                        dataGridView1[0, intRow].Value = intRow + 1;

                        Weldano.AmisysItem WeldanoGRP;
                        WeldanoGRP = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = WeldanoGRP.Value.ToString();
                        dataGridView1[2, intRow].Value = WeldanoGRP.Text.ToString();
                        dataGridView1[3, intRow].Value = alstItem.SelId;
                        dataGridView1[4, intRow].Value = alstItem.SelText;
                        // Column 7 holds the pieces text here and in both edit branches. Only the
                        // New add branch stores it as a double.
                        dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                        double intPcs = Convert.ToDouble(txtPcs.Text);
                        double decRate = Convert.ToDouble(txtRate.Text);
                        double lnAmt = intPcs * decRate;
                        dataGridView1[9, intRow].Value = lnAmt;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow = intRow - 1;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, intRow].Value = intRow + 1;
                        Weldano.AmisysItem WeldanoGRP;
                        WeldanoGRP = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = WeldanoGRP.Value.ToString();
                        dataGridView1[2, intRow].Value = WeldanoGRP.Text.ToString();
                        dataGridView1[3, intRow].Value = alstItem.SelId;
                        dataGridView1[4, intRow].Value = alstItem.SelText;
                        dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                        double intPcs = Convert.ToDouble(txtPcs.Text);
                        double decRate = Convert.ToDouble(txtRate.Text);
                        double lnAmt = intPcs * decRate;
                        dataGridView1[9, intRow].Value = lnAmt;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;
                        Flag = "N";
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

        //Method Fill_Trandata
       //Purpose-In this method fill data in specified controls
       public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            // Copies the current grid row's pieces (column 28) and rate (column 34) into the entry
            // boxes, using the SetAddItemNew layout. With no current row, CurrentRow is null and
            // the handler reports the exception.
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction ObjT = new ChallanTransaction();
                    ABM6_Item.Item TranItem = new ABM6_Item.Item();
                    string itm = alstItem.SelText;
                    string grp = cmbGroup.Text;
                    
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    // Outside New mode, the item and its group are first read by the ItemId and
                    // GrpId arguments. The item list and group combo are then set from those
                    // records before the quantity and rate are copied.
                    ABM6_Challan.Defination.PChallan ObjChallan = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction ObjT = new ChallanTransaction();
                    ABM6_Item.Item TranItem = new ABM6_Item.Item();
                    TranItem=Program.ObjItemDL.ReadItem(ItemId);
                    alstItem.SelText = TranItem.Name__IM_ItemName; 
                    alstItem.SelId = Convert.ToInt32(TranItem.Id__IM_ItemId);
                   
                    ABM6_Item.ItemGroup ObjItemGrp = new ABM6_Item.ItemGroup();
                    ObjItemGrp=Program.ObjItemDL.ReadGrpItem(GrpId);
                
                    // The group is chosen by setting the combo's Text to the group name. The
                    // Name__IM_ItemName field of the group record holds that name.
                    cmbGroup.Text = ObjItemGrp.Name__IM_ItemName.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    
                }
            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
		
	    public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {

            // Header fields come from the first challan only, so an empty list throws on
            // ObjChallan[0] and nothing is filled.
            int i = ObjChallan.Count;
            string ChallNo = "";
            try
           {
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Every challan number gets a trailing comma, and the last one is trimmed off.
                // Numbers 101 and 102 give "101,102".
                for (int z = 0; z < i; z++)
                {
                    ChallNo = ChallNo + ObjChallan[z].ChallanNo__IM_ChallanNo.ToString()+",";

                }
                txtChallanNo.Text = ChallNo.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;

                // After the header, the item rows of all challans are added to the grid.
                Fill_TransactionINvoice(ObjChallan);
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Method Fill_TransactionINvoice
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intItemId;
                int intGroupId;
                ABM6_Item.ItemGroup Iitemgrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Obj = new ABM6_Item.Item();
                // Each detail line costs two lookups: its item record, for the group number, and
                // then the group record, for the group name.
                int intCount = ObjlstChallanTran.Count;
                int rowBase = 0;
                for (int i = 0; i < intCount; i++)
                {
                    // The items of all challans are written one after another from row 1, so
                    // each challan's lines follow those of the challans before it and the serial
                    // number in column 0 runs on.
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        // Rows are numbered from rowBase. For two challans with 2 and 3 lines, the
                        // first fills rows 1 and 2, rowBase becomes 2, and the second fills rows 3
                        // to 5.
                        int row = rowBase + j + 1;

                        // AddColumns is called once per detail line, before that line's row is
                        // inserted.
                        AddColumns();
                        // Rows are inserted from row 1, so row 0 stays ahead of the item rows. This
                        // matches the layout SetAddItemNew expects.
                        dataGridView1.Rows.Insert(row, 1);
                        // The serial in column 0 equals the row index, matching what SetAddItemNew
                        // writes.
                        dataGridView1[0, row].Value = (row);
                        intItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());      // Item Id
                        Obj = Program.ObjItemDL.ReadItem(intItemId);
                        intGroupId = Convert.ToInt32(Obj.GroupNo__IM_GrpNo.ToString());                      // Group Id
                        Iitemgrp = Program.ObjItemDL.ReadGrpItem(intGroupId);
                        // Column 1 is set to "1" for every loaded line, where SetAddItemNew stores
                        // the selected customer id.
                        dataGridView1[1, row].Value = "1";
                        dataGridView1[2, row].Value = intGroupId;
                        dataGridView1[3, row].Value = Iitemgrp.Name__IM_ItemName;
                        dataGridView1[4, row].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, row].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        dataGridView1[10, row].Value = "I";
                        dataGridView1[6, row].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;                    // Desc1
                        dataGridView1[7, row].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;                    // Desc2
                        // Stock and invoice quantities and pieces are stored as doubles, while
                        // rate and subtotal stay as their text.
                        dataGridView1[32,row].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        dataGridView1[33,row].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, row].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        // Metres go through Convert.ToInt32 on text, so the text must be a whole
                        // number. A fractional value throws and ends the load in the handler,
                        // leaving the rows already inserted in the grid.
                        dataGridView1[29, row].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, row].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        dataGridView1[35, row].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                        
                    }
                    // The offset moves past this challan's lines so the next challan continues
                    // below them.
                    rowBase += ObjlstChallanTran[i].ItemDetail.Count;
                }

            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Method Fill_ControlsWithData
        //Purpose-In this method fill data in specified controls
        public void Fill_ControlsWithData(long Id)
        {
            
            try
            {
                // The order read here is kept in the ObjOrder field, and its id is kept in EditId
                // for later use by the form.
                ObjOrder = ObjOrderDL.Read_orderNew(Id);
                EditId = Id;
                txtid.Text = Convert.ToInt64(ObjOrder.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjOrder.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjOrder.CustName.ToString();
                dtpDate.Value = ObjOrder.Date__IM_Date;
                int i = 0;
                // Picks the sales account by matching each combo entry's Value to the order's
                // account id and copying its Text. The loop does not stop at a match, so the last
                // match wins, and with no match the combo keeps its text.
                for (; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem Amisyslstitm = new Weldano.AmisysItem();
                    Amisyslstitm = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (Amisyslstitm.Value == ObjOrder.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = Amisyslstitm.Text;
                    }
                }
                // Only "Cash" maps to "Cash Sale". Any other stored value, including an empty one,
                // shows as "Credit Sale".
                if (ObjOrder.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtSuffix.Text = ObjOrder.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjOrder.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjOrder.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjOrder.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjOrder.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjOrder.LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjOrder.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjOrder.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjOrder.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjOrder.AgentName.ToString();
                // Transport and delivery are written both to the list controls and to the matching
                // text boxes.
                alstTrasport.SelText = ObjOrder.TransportName__IM_Transport.ToString();
                txtTransport.Text=ObjOrder.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text=ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjOrder.Remarks2__IM_Remarks2;
                txtPymtTerms.Text = ObjOrder.PymtDays__IM_PymtDays.ToString();
                txtDeliveryTerms.Text = ObjOrder.NetPymtDays__IM_NetPymtDays.ToString();
                // The previous-order combo is searched only when the order has a second customer
                // id above zero, using the same last-match rule as the sales combo.
                if (ObjOrder.Customer2Id__IM_Cust2Id > 0)
                {
                    i = 0;
                    for (; i < cmbPreviousOrder.Items.Count; i++)
                    {
                        Weldano.AmisysItem Amisyslstitm = new Weldano.AmisysItem();
                        Amisyslstitm = (Weldano.AmisysItem)cmbPreviousOrder.Items[i];
                        if (Amisyslstitm.Value == ObjOrder.Customer2Id__IM_Cust2Id)
                        {
                            cmbPreviousOrder.Text = Amisyslstitm.Text;
                        }
                    }
                }

                // The grid is filled from the loaded order before FillSetChargesAndTotal runs.
                Fillgv(Id, ObjOrder);
                FillSetChargesAndTotal();
                // Assigned after Fillgv and FillSetChargesAndTotal, so txtTotal holds the stored
                // bill amount when loading ends, whatever those calls left there.
                txtTotal.Text = ObjOrder.BillAmt__IM_BillAmt.ToString();


                // Set only when every step above succeeded. An exception skips it, and the fields
                // filled so far stay filled.
                blnGridChanged = true;
               
            }

            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
