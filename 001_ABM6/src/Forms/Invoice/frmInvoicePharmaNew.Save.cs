/*
 * Loads invoice data into the form's grid and controls, writes single item lines from the entry
 * fields, saves the invoice and offers to print it. Fill_ControlsForInvoice copies header fields
 * from a list of challans and calls Fill_TransactionINvoice to insert their item lines.
 * Fill_ControlsWithData reads a stored invoice by id, then calls Fillgv and FillSetChargesAndTotal
 * before reading values from the last grid row. btnSave_Click validates the dates, the invoice
 * number and the bill amount, builds ObjInvoice through Set_DataObject, saves it through
 * Program.ObjInvoiceDL, then resets the form and may call Direct_Print_AfterSave. The form fields
 * SaveFlag ("New" or "Edit") and Flag ("N" to add, "E" to replace the current row) choose the path
 * when a line is written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Attendence;
using ABM6_Invoice;
using System.Reflection;
using IxveRix.Defination;
using Weldano;
using ABM6_Challan;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew
    {


        /// <summary>
        /// Writes one grid line from the group combo, item list, quantity, net rate and remarks
        /// controls. With Flag "N" it appends a row after a duplicate check. With Flag "E" it
        /// overwrites the row that the current row's serial points to, then sets Flag back to "N".
        /// Each failed validation shows a message and returns with the grid unchanged. If SaveFlag
        /// is neither "New" nor "Edit", nothing is written.
        /// </summary>
        public void FillItemGV(Int64 Id)
        {
            try
            {
                int intCurRow = 0;
                int intRow;
                int iTemId;
                AmisysItem ObjWeldanoItem;
                AmisysItem ObjWeldanoItemGrp;
                double Pcs;
                double Rate;
                double Total;

                // Only this New branch requires an item to be chosen in alstItem. The Edit branch
                // below has no such check.
                if (SaveFlag == "New")
                {
                 
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        // The duplicate check compares the item id in column 3 of every existing
                        // row with the selected item's Value. A cell that is null or not an
                        // integer makes int.Parse or ToString throw, and the catch below reports
                        // it.
                        intCurRow = dataGridView1.Rows.Count;
                        ObjWeldanoItem = (AmisysItem)alstItem.SelectedItem;
                        for (intRow = 0; intRow < intCurRow; intRow++)
                        {
                            iTemId = int.Parse(dataGridView1[3, intRow].Value.ToString());
                            if (iTemId == ObjWeldanoItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The row count taken before Rows.Add becomes the new row's index. With 5
                        // rows the line is written at index 5 and gets serial 6 in column 0. A
                        // count of 22 still passes the check, so this path stops adding once the
                        // grid holds 23 rows.
                        intRow = dataGridView1.Rows.Count;

                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }

                        dataGridView1.Rows.Add();

                        dataGridView1[0, intRow].Value = intRow + 1;



                        // A null SelectedItem casts to null, and reading its Value then throws
                        // into the catch. Columns 1 and 2 take the group's value and text, and
                        // columns 3 and 4 take the item's value and text. Columns 5 and 6 are not
                        // written here.
                        ObjWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = ObjWeldanoItemGrp.Value.ToString();
                        dataGridView1[2, intRow].Value = ObjWeldanoItemGrp.Text.ToString();

                        ObjWeldanoItem = (AmisysItem)alstItem.SelectedItem;
                        dataGridView1[3, intRow].Value = ObjWeldanoItem.Value.ToString();
                        dataGridView1[4, intRow].Value = ObjWeldanoItem.Text.ToString();


                        // Column 7 holds the quantity and column 8 the net rate, both parsed from
                        // the text boxes.
                        dataGridView1[7, intRow].Value = Convert.ToDouble(txtQty.Text.ToString());
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtNetAt.Text);

                       

                        // The line total is quantity times rate, with no rounding. For example, 4
                        // pieces at 12.5 put 50 in column 9. Column 10 takes the remarks text.
                        Pcs = Convert.ToDouble(txtQty.Text);
                        Rate = Convert.ToDouble(txtNetAt.Text);
                        Total = Pcs * Rate;
                        dataGridView1[9, intRow].Value = Total;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;
                    }
                    else if (Flag == "E")
                    {
                        // Replace mode makes no duplicate check, and it still requires a positive
                        // quantity.
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The target index is the serial in column 0 of the current row minus one,
                        // not CurrentRow.Index itself. So serial 3 maps to index 2, which matches
                        // only while serials follow row positions. A null CurrentRow throws into
                        // the catch.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow--;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }

                        // Writing intRow + 1 back into column 0 leaves the serial unchanged,
                        // because intRow was derived from that same serial.
                        dataGridView1[0, intRow].Value = intRow + 1;
                        
                        // The group and item cells are rewritten from the current selections in
                        // the same columns the add branch uses.
                        ObjWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = ObjWeldanoItemGrp.Value.ToString();
                        dataGridView1[2, intRow].Value = ObjWeldanoItemGrp.Text.ToString();

                        ObjWeldanoItem = (AmisysItem)alstItem.SelectedItem;
                        dataGridView1[3, intRow].Value = ObjWeldanoItem.Value.ToString();
                        dataGridView1[4, intRow].Value = ObjWeldanoItem.Text.ToString();

                        dataGridView1[7, intRow].Value = txtQty.Text.ToString();
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtNetAt.Text);

                  

                        // The total is recomputed from the text boxes, not from the cell values,
                        // so column 9 matches the quantity and rate just entered.
                        Pcs = Convert.ToDouble(txtQty.Text);
                        Rate = Convert.ToDouble(txtNetAt.Text);
                        Total = Pcs * Rate;
                        dataGridView1[9, intRow].Value = Total;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;

                        // Setting Flag to "N" returns the form to add mode, so the next call
                        // appends a row instead of overwriting this one.
                        Flag = "N";
                    }
                }
                // Edit mode repeats the add and replace logic of New mode. It skips the check that
                // an item is selected, and its replace branch takes the item from SelId and
                // SelText.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        // The same column 3 duplicate scan runs as in New mode before a row is
                        // appended.
                        intCurRow = dataGridView1.Rows.Count;
                        ObjWeldanoItem = (AmisysItem)alstItem.SelectedItem;
                        for (intRow = 0; intRow < intCurRow; intRow++)
                        {
                            iTemId = int.Parse(dataGridView1[3, intRow].Value.ToString());
                            if (iTemId == ObjWeldanoItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }

                        // As in New mode, the pre-add row count is the new index, and no row is
                        // added once 23 exist.
                        intRow = dataGridView1.Rows.Count;

                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }

                        dataGridView1.Rows.Add();

                        dataGridView1[0, intRow].Value = intRow + 1;

                        ObjWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = ObjWeldanoItemGrp.Value.ToString();
                        dataGridView1[2, intRow].Value = ObjWeldanoItemGrp.Text.ToString();

                        ObjWeldanoItem = (AmisysItem)alstItem.SelectedItem;
                        dataGridView1[3, intRow].Value = ObjWeldanoItem.Value.ToString();
                        dataGridView1[4, intRow].Value = ObjWeldanoItem.Text.ToString();



                        dataGridView1[7, intRow].Value = txtQty.Text.ToString();
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtNetAt.Text);

                        

                        // The line total is quantity times rate, written to column 9 next to the
                        // remarks in column 10.
                        Pcs = Convert.ToDouble(txtQty.Text);
                        Rate = Convert.ToDouble(txtNetAt.Text);
                        Total = Pcs * Rate;
                        dataGridView1[9, intRow].Value = Total;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row is located the same way as in New mode, from the serial in
                        // column 0 minus one.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow--;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, intRow].Value = intRow + 1;
                       

                        ObjWeldanoItemGrp = (AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, intRow].Value = ObjWeldanoItemGrp.Value.ToString();
                        dataGridView1[2, intRow].Value = ObjWeldanoItemGrp.Text.ToString();

                        // The item id and text come from the list control's SelId and SelText
                        // rather than from casting SelectedItem.
                        dataGridView1[3, intRow].Value = alstItem.SelId;
                        dataGridView1[4, intRow].Value = alstItem.SelText;

                        dataGridView1[7, intRow].Value = txtQty.Text.ToString();
                        dataGridView1[8, intRow].Value = Convert.ToDouble(txtNetAt.Text);

                        

                        // The total is computed from the text boxes, as in the other branches.
                        Pcs = Convert.ToDouble(txtQty.Text);
                        Rate = Convert.ToDouble(txtNetAt.Text);
                        Total = Pcs * Rate;
                        


                        dataGridView1[9, intRow].Value = Total;
                        dataGridView1[10, intRow].Value = txtRemarks.Text;

                        // Flag is reset so that the next line is appended.
                        Flag = "N";
                    }
                }
            }
            catch (Exception ex)
            {
                // Each handler in these methods builds "Err ~ <form Name> ~  <method>()  :
                // <message> Source : <source>", shows it, and writes it to the exception log. The
                // method that caught the error returns normally afterward.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    

        /// <summary>
        /// Header fields come from the first challan only, while the challan number box lists every
        /// challan in the list. Reading ObjChallan.Count happens before the try block, so a null
        /// list throws out of this method uncaught. An empty list fails at ObjChallan[0] inside the
        /// try, and the catch reports it.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {

            int Count = ObjChallan.Count;

            string ChNumbers = "";

            try
            {
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();


                // Every challan number is followed by a comma, and TrimEnd then drops the trailing
                // ones. Challans 12, 15 and 20 build "12,15,20," and show as "12,15,20".
                for (int i = 0; i < Count; i++)
                {
                    ChNumbers += ObjChallan[i].ChallanNo__IM_ChallanNo.ToString()+ ",";
                }

                txtChallanNo.Text = ChNumbers.TrimEnd(',');
               
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;

                // The item lines of all challans are inserted first, because the two text boxes
                // below read from the grid afterward.
                Fill_TransactionINvoice(ObjChallan);

                // txtP and txtTotal copy the pieces (column 28) and subtotal (column 35) of the
                // grid's last row. An empty grid gives index -1, and the indexer throws into the
                // catch.
                int intRow = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();

               



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// For every item detail of every challan, this calls AddColumns, inserts one grid row,
        /// looks up the item and its group through Program.ObjItemDL, and writes the line's cells.
        /// Rows go in at index 1 and above, so Rows.Insert needs at least one row already in the
        /// grid. Otherwise it throws and the catch reports it. The first failing line stops all
        /// remaining lines.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int Itm;
                int Grp;
                // These starting objects are replaced on every pass by the results of ReadItem and
                // ReadGrpItem.
                ItemGroup ObjItmGrpPkg = new ItemGroup();
                ABM6_Item.Item ObjItm = new ABM6_Item.Item();
                int ChallanCount = ObjlstChallanTran.Count;
                // RowBase is the number of lines already placed by earlier challans. A first
                // challan with 3 items fills indexes 1 to 3, RowBase becomes 3, and the second
                // challan starts at index 4.
                int RowBase = 0;

                for (int k = 0; k < ChallanCount; k++)
                {
                    for (int intRow = 0; intRow < ObjlstChallanTran[k].ItemDetail.Count; intRow++)
                    {
                        AddColumns();

                        // The row is inserted at RowBase + intRow + 1, where RowBase counts the
                        // lines of earlier challans, so later challans follow the earlier ones and
                        // serials keep counting up.
                        dataGridView1.Rows.Insert(RowBase + intRow + 1, 1);

                        // The serial in column 0 equals the row index, so index 1 gets serial 1.
                        dataGridView1[0, RowBase + intRow + 1].Value = RowBase + intRow + 1;
                        // The detail gives only the item id. The group number comes from the item
                        // record, and the group name from reading that group.
                        Itm = Convert.ToInt32(ObjlstChallanTran[k].ItemDetail[intRow].ItemId__IT_ItemId.ToString());
                        ObjItm = Program.ObjItemDL.ReadItem(Itm);
                        Grp = Convert.ToInt32(ObjItm.GroupNo__IM_GrpNo.ToString());
                        ObjItmGrpPkg = Program.ObjItemDL.ReadGrpItem(Grp);


                        // In this layout, column 1 is a fixed "1", 2 the group number, 3 the group
                        // name, 4 the item id, 5 the item name and 10 the marker "I". Columns 6
                        // and 7 hold descriptions. FillItemGV uses a different layout, with the
                        // item id in column 3.
                        dataGridView1[1, RowBase + intRow + 1].Value = "1";
                        dataGridView1[2, RowBase + intRow + 1].Value = Grp;
                        dataGridView1[3, RowBase + intRow + 1].Value = ObjItmGrpPkg.Name__IM_ItemName;
                        dataGridView1[4, RowBase + intRow + 1].Value = ObjlstChallanTran[k].ItemDetail[intRow].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, RowBase + intRow + 1].Value = ObjlstChallanTran[k].ItemDetail[intRow].ItemName.ToString();
                        dataGridView1[10, RowBase + intRow + 1].Value = "I";
                        dataGridView1[6, RowBase + intRow + 1].Value = ObjlstChallanTran[k].ItemDetail[intRow].Desc1__IT_Desc1;
                        dataGridView1[7, RowBase + intRow + 1].Value = ObjlstChallanTran[k].ItemDetail[intRow].Desc2__IT_Desc2;
                        dataGridView1[32, RowBase + intRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[intRow].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, RowBase + intRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[intRow].InvQty__IT_InvQty.ToString());

                        dataGridView1[28, RowBase + intRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[intRow].Pcs__IT_Pcs.ToString());
                        // Column 29 first gets the metre count as a number, then is overwritten
                        // with the unit label. Only "Mtrs." stays.
                        dataGridView1[29, RowBase + intRow + 1].Value = Convert.ToDouble(ObjlstChallanTran[k].ItemDetail[intRow].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, RowBase + intRow + 1].Value = "Mtrs.";
                        // Rate and subtotal are stored as their string forms, not as numbers.
                        dataGridView1[34, RowBase + intRow + 1].Value = ObjlstChallanTran[k].ItemDetail[intRow].Rate__IT_Rate.ToString();
                        dataGridView1[35, RowBase + intRow + 1].Value = ObjlstChallanTran[k].ItemDetail[intRow].SubTotal__IT_SubTotal.ToString();

                    }
                    // RowBase advances by this challan's line count only after all of its lines
                    // are in the grid.
                    RowBase += ObjlstChallanTran[k].ItemDetail.Count;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    

        /// <summary>
        /// Reads one stored invoice and shows its header, sales account, tax accounts, transport,
        /// remarks and sale type. It then fills the grid through Fillgv and FillSetChargesAndTotal
        /// and shows values taken from the last grid row.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // The result is stored in the form field ObjInvoice, not in a local, so other code
                // in the form sees this invoice after the call.
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceVatType(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                txtRcvdAmt.Text = ObjInvoice.Chrg8Amt__IM_Chrg8Amt.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtorderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                //fill for sales account
                int j = 0;
                // Each sales account item is compared by Value with the invoice's sales account
                // id. The loop has no break, so the last match sets the text, and no match leaves
                // cmbSales.Text as it was.
                for (j = 0; j < cmbSales.Items.Count; j++)
                {
                    AmisysItem ObjWeldanoItem = new AmisysItem();
                    ObjWeldanoItem = (AmisysItem)cmbSales.Items[j];
                    if (ObjWeldanoItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = ObjWeldanoItem.Text;
                    }
                }

          
                // The tax account combos are chosen by display name, so a name not in a combo's
                // list does not select an entry.
                cmbTax1.Text= ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text= ObjInvoice.Tax2AccName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;

                // Only the exact string "Cash" shows "Cash Sale". Any other value, including
                // different letter case, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else 
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                // Fillgv runs before FillSetChargesAndTotal, and both run before the last-row read
                // below.
                Fillgv(Id);

                FillSetChargesAndTotal();

                int intRow = dataGridView1.Rows.Count;

                // txtP takes column 14 of the last row. A grid with no rows makes the index -1,
                // which throws into the catch.
                txtP.Text = dataGridView1[14, intRow-1].Value.ToString();

                txtTotal.Text = dataGridView1[40, intRow - 1].Value.ToString();

                // txtTotal ends up showing the stored bill amount, replacing the column 40 value
                // assigned just above.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

           /// <summary>
           /// Resets the form for a new invoice. AmiTheme.ClearFormControls runs first, then the
           /// list controls and text boxes are emptied, the tax type and item group combos are
           /// refilled, and ObjreferenceMLst is emptied.
           /// </summary>
           public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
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
                // ObjreferenceMLst is the list that btnSave_Click passes to Save_WithCreditNote.
                // Emptying it keeps the previous invoice's entries out of the next save.
                ObjreferenceMLst.Clear();
                // One bale is set as the default after the bale count was blanked above, so "1" is
                // the value left in the box.
                txtNoOfBales.Text = "1";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


          /// <summary>
          /// Saves the invoice in this order: three date checks, an invoice number duplicate check,
          /// Set_DataObject, the bill amount check, the customer check, then Save_WithCreditNote. A
          /// successful edit closes the form and opens the invoice list. Every other outcome gets
          /// the next invoice number, may rebuild the grid, and may offer printing.
          /// </summary>
          private void btnSave_Click(object sender, EventArgs e)
          {

              try
              {
                  Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                  string strErr = "";
                  // Each date is checked in turn with strErr cleared first. The call returns its
                  // message through the ref parameter. The first date that fails shows that
                  // message, focuses its picker and stops the save.
                  if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strErr))
                  {
                      MessageBox.Show(strErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      dtpDate.Focus();
                      return;
                  }

                  //date and licenese

                  strErr = "";
                  if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strErr))
                  {
                      MessageBox.Show(strErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      dtpChallanDate.Focus();
                      return;
                  }

                  strErr = "";
                  if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strErr))
                  {
                      MessageBox.Show(strErr, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      dtpLrDate.Focus();
                      return;
                  }

                  
                  long Id = 0;
                  // blnStatus stays "T" unless a save reports failure. The print prompt at the end
                  // appears only while it is "T".
                  string blnStatus = "T";

                  List<ABM6_Invoice.Defination.Invoice> ObjInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
                 

                  // The duplicate check uses prefix, suffix, the numeric invoice number and GvId.
                  // A blank or non-numeric txtInvNo makes int.Parse throw into the catch.
                  bool blnGVStatus = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()),GvId);
                  if (blnGVStatus)
                  {
                      MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      txtInvNo.Focus();
                      return;
                  }

           
                          // Set_DataObject has to run before the bill amount test, because that
                          // test reads ObjInvoice. A bill amount of zero or less stops the save.
                          Set_DataObject();

                          if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                          {
                              MessageBox.Show("You Can Not Save Zero Amount Bill ");
                              return;

                          }

                          // The customer check runs only after the object is built, and it is
                          // repeated in each branch. A New save counts as successful when the
                          // returned Id is above 0, and success clears the form.
                          if (SaveFlag == "New")
                          {
                              if (alstCustomer.SelText == "")
                              {
                                  MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                  alstCustomer.Focus();
                                  return;
                              }
                              ObjInvoice.SaveFlag = "New";
                              ObjInvoice.WhereCondition = "";
                              Id = Program.ObjInvoiceDL.Save_WithCreditNote(ObjInvoice, ObjreferenceMLst);
                              if (Id > 0)
                              {
                                  LogMessage = "Record Saved Successfully.";
                                  MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                  Program.oGlobal.objLog.WriteLog(LogMessage);
                                  this.Clear_Controls();

                              }
                              else
                              {
                                  LogMessage = "Record Not Saved.";
                                  MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                  Program.oGlobal.objLog.WriteLog(LogMessage);
                                  blnStatus = "F";
                              }
                          }
                          else if (SaveFlag == "Edit")
                          {
                              if (alstCustomer.SelText == "")
                              {
                                  MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                  alstCustomer.Focus();
                                  return;
                              }
                              // The invoice id is copied into the form field ItemId. The where
                              // condition targets that id, so id 57 gives "IM_Id=57".
                              ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                              ObjInvoice.SaveFlag = "Edit";
                              ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                              Id = Program.ObjInvoiceDL.Save_WithCreditNote(ObjInvoice, ObjreferenceMLst);
                              // Success in this branch is a returned Id greater than 1. A result
                              // of 0 or 1 takes the not-updated path.
                              if (Id > 1)
                              {
                                  LogMessage = "Record Update Successfully.";
                                  MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                  Program.oGlobal.objLog.WriteLog(LogMessage);
                                  this.Clear_Controls();
                                  // After a successful update the print question is asked, then the
                                  // form closes and the invoice list opens under the same MDI parent.
                                  if (MessageBox.Show("Do You want to Print Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                  {
                                      // After the update the invoice is printed with the
                                      // "InvoiceD" report.
                                      Direct_Print_AfterSave(Id, "InvoiceD");
                                  }
                                  // The return after opening the list keeps the number refresh and
                                  // second print prompt below from running for a closed form.
                                  this.Close();
                                  frmInvoicePharmaList ObjfrmInvoiceList = new frmInvoicePharmaList();
                                  ObjfrmInvoiceList.MdiParent = MdiParent;
                                  ObjfrmInvoiceList.Show();
                                  return;
                              }
                              else
                              {
                                  LogMessage = "Record is not Updated ";
                                  MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                  Program.oGlobal.objLog.WriteLog(LogMessage);
                                  blnStatus = "F";
                              }
                          }
                            
                          // This part is reached after any New save and after a failed edit. The
                          // next invoice number for the current prefix is fetched, and the
                          // formatted number also goes into the challan number box.
                          int Invno = 0;

                          Invno = Program.ObjInvoiceDL.GetInvNoTypeWise(txtPrefix.Text);
                          txtInvNo.Text = Invno.ToString();
                          txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Invno);
                          txtChallanNo.Text =txtInvoiceNo.Text.ToString();
                          // blnGridChanged is cleared after every save attempt that reaches this
                          // point.
                          blnGridChanged = false;

                          // The grid is emptied and its columns rebuilt only when the save
                          // returned a positive Id, so a failed save keeps the entered lines.
                          if (Id > 0)
                          {
                              dataGridView1.Rows.Clear();
                              dataGridView1.Columns.Clear();

                              AddColumns();
                          }

                          alstCustomer.Focus();
                          long savedid;
                          savedid = Id;
                          // Answering No returns before the End log line. Answering Yes prints the
                          // saved Id with the "InvoiceD" report.
                          if (blnStatus == "T")
                          {

                              DialogResult dialogResult = MessageBox.Show("Do You want to Print Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                              if (dialogResult == DialogResult.No)
                              {
                                  return;
                              }
                              
                              Direct_Print_AfterSave(savedid, "InvoiceD");
                          }

                          alstCustomer.Focus();
                          Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                      }

              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }





          /// <summary>
          /// Prepares and prints one invoice. It empties the report table through
          /// Delete_rpt_invoice(0), reads the invoice with type "I", and calls Print with
          /// "Duplicate", 'Y' and PrintFlag. It then picks the report file from PrintFlag and
          /// either prints directly or opens the viewer. Only "Challan", "Transport", "Invoice" and
          /// "InvoiceD" set a report name. Any other flag leaves RptName empty.
          /// </summary>
          public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
          {

              try
              {
                  int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                  // This local ObjInvoice hides the form field of the same name, so printing
                  // leaves the form's invoice object untouched.
                  ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                  char Repliate = 'Y';
                  string RptName="";

                  ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                  int Result1 = Program.ObjInvoiceDL.Print(ObjInvoice, "Duplicate", Repliate, PrintFlag);

                  ABM_6.Reports.Master.rptViewerCustomer ObjrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();

                  
                  if (PrintFlag == "Challan")
                  {
                      ObjrptViewerCustomer.ReportName = "Challan.rpt";
                      RptName = "Challan.rpt";
                  }
                  else if (PrintFlag == "Transport")
                  {
                      ObjrptViewerCustomer.ReportName = "Transport.rpt";
                      RptName = "Transport.rpt";
                  }
                  else if (PrintFlag == "Invoice")
                  {
                      ObjrptViewerCustomer.ReportName = "Invoice.rpt";
                      RptName = "Invoice.rpt";
                  }

                  else if (PrintFlag == "InvoiceD")
                  {
                      ObjrptViewerCustomer.ReportName = "InvoiceD.rpt";
                      RptName = "InvoiceD.rpt";
                  }
                  

             ObjrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
          ObjrptViewerCustomer.ParameterFieldCount = 3;
                  // Only item[0] is filled, with the machine id from Program.oGlobal.MacId, and it
                  // is passed with a parameter count of 3.
                  string[] item = new string[10];
                  item[0] = Program.oGlobal.MacId.ToString();
                  // When preview is unchecked the report goes straight to the printer through the
                  // static method. When it is checked the viewer form is shown instead, so exactly
                  // one of the two runs.
                  if (!chkPrintPreview.Checked)
                  {
                      ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                  }
                  else if (chkPrintPreview.Checked)
                  {
                      ObjrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                      ObjrptViewerCustomer.Show();
                  }


              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }

          }

          /// <summary>
          /// Splits a comma-separated charge string into type, id, before/after marker, percentage
          /// and symbol, and writes them into grid row intRow. For "P,4,B,5,%", column 31 gets "P",
          /// column 5 gets "4", column 2 gets "5", and column 39 gets "B%".
          /// </summary>
          private void ReversSetChargesPerc(int intRow, string strPerc)
          {
              try
              {
                  string strPercntage;
                  strPercntage = strPerc;

                  string strChrgType;
                  // Each step takes the text before the first comma, then keeps the rest by
                  // removing that piece and its comma. "P,4,B,5,%" leaves "4,B,5,%" after this
                  // step. Fewer than four commas makes IndexOf return -1, so Substring throws into
                  // the catch.
                  strChrgType = strPercntage.Substring(0, strPercntage.IndexOf(','));
                  strPercntage = strPercntage.Substring(strPercntage.IndexOf(',') + 1, strPercntage.Length - strChrgType.Length - 1);

                  string strChrgId;
                  strChrgId = strPercntage.Substring(0, strPercntage.IndexOf(','));
                  strPercntage = strPercntage.Substring(strPercntage.IndexOf(',') + 1, strPercntage.Length - strChrgId.Length - 1);
                  // The id must parse as a number. It is written back through double.ToString, so
                  // "4.50" is shown as "4.5".
                  double strPercChrgId = Convert.ToDouble(strChrgId);

                  string BeforeAfter;
                  BeforeAfter = strPercntage.Substring(0, strPercntage.IndexOf(','));
                  strPercntage = strPercntage.Substring(strPercntage.IndexOf(',') + 1, strPercntage.Length - BeforeAfter.Length - 1);
                  string Symbol;

                  string Perc;
                  Perc = strPercntage.Substring(0, strPercntage.IndexOf(','));
                  strPercntage = strPercntage.Substring(strPercntage.IndexOf(',') + 1, strPercntage.Length - Perc.Length - 1);
                  // The symbol is everything after the fourth comma, including any further commas.
                  Symbol = strPercntage;

                  dataGridView1[31, intRow].Value = strChrgType;
                  dataGridView1[5, intRow].Value = strPercChrgId.ToString();
                  dataGridView1[39, intRow].Value = BeforeAfter;
                  dataGridView1[2, intRow].Value = Perc;


                 // The symbol "#" leaves column 39 as the bare before/after marker. Any other
                 // symbol is appended, so "B" with "%" gives "B%".
                 if (Symbol == "#")
                  {
                      dataGridView1[39, intRow].Value = BeforeAfter;
                  }
                  else
                  {
                      dataGridView1[39, intRow].Value = BeforeAfter + Symbol;
                  }
              }
              catch (Exception ex)
              {
                  LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
              }
          }






           
        
    }
}
