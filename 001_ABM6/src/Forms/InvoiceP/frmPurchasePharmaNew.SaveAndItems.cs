/*
 * Handles the line-item grid, the header fields, saving and printing for a purchase entry form.
 * FillItemGV copies the chosen group, item, quantity, rate and remarks from the input controls
 * into dataGridView1. Two string states, SaveFlag and Flag, decide whether it appends a row or
 * overwrites the current one. Fill_ControlsWithData loads a stored record by id, and
 * Fill_ControlsForInvoice loads a list of challans through Fill_TransactionINvoice. Both fill the
 * header controls and the grid, then read totals from the last grid row. btnSave_Click checks
 * dates, runs Validate_Entry, builds ObjInvoice through Set_DataObject and passes it to
 * ObjPurchaseDL.Save, then loads the next invoice number and rebuilds the grid.
 * Direct_Print_AfterSave prepares report data and either prints directly or opens a viewer,
 * depending on an INI setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using LorraTor;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        /// <summary>
        /// SaveFlag ("New" or "Edit") picks the header mode and Flag ("N" or "E") picks the grid
        /// action: "N" appends a row and "E" overwrites the row under the cursor. After an
        /// overwrite Flag goes back to "N", so the next call appends again. Any other flag values
        /// leave the grid untouched. A quantity or rate that isn't numeric throws and lands in the
        /// catch at the end.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                // iCnt is first the loop index of the duplicate scan and is then reused as the
                // index of the row that gets written.
                int iCnt = 0;
                if (SaveFlag == "New")
                {//New Entry
                    // Only the "New" mode stops on an empty item selection. The "Edit" branch
                    // below makes no such check.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {  // this is for New
                        // The duplicate scan compares column 3 of every row, where the item id is
                        // stored as text, with the selected item's Value. Any match rejects the
                        // add, so each item can appear at most once. Every column 3 cell must hold
                        // integer text, or int.Parse throws into the catch.
                        int iCnt1 = dataGridView1.Rows.Count;
                        Weldano.AmisysItem oItem = alstItem.SelectedItem;
                        iCnt = 0;
                        for (iCnt = 0; iCnt < iCnt1; iCnt++)
                        {
                            int isel = int.Parse(dataGridView1[3, iCnt].Value.ToString());
                            if (isel == oItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        // The quantity check comes after the duplicate scan. Text that is not a
                        // number throws a FormatException instead of showing this message.
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The new row's index equals the current row count, so rows 0 to 22 can be
                        // filled. With 23 rows already present, iCnt is 23 and the add is refused,
                        // which caps the grid at 23 rows.
                        iCnt = dataGridView1.Rows.Count;
                        if (iCnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // Serial numbers are one-based: the row at index 4 gets 5. The
                            // overwrite branches later turn this serial back into a row index, so
                            // it must stay equal to position plus one.
                            dataGridView1[0, iCnt].Value = iCnt + 1;//srno
                            Weldano.AmisysItem oGroup = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            // Layout written here: columns 1 and 2 hold the group id and name, 3
                            // and 4 the item id and name, 7 the quantity, 8 the rate, 9 the amount
                            // and 10 the remarks. Columns 5 and 6 are not touched.
                            dataGridView1[1, iCnt].Value = oGroup.Value.ToString();
                            dataGridView1[2, iCnt].Value = oGroup.Text.ToString();
                            Weldano.AmisysItem oItem1 = alstItem.SelectedItem;
                            dataGridView1[3, iCnt].Value = oItem1.Value.ToString();
                            dataGridView1[4, iCnt].Value = oItem1.Text.ToString();
                            dataGridView1[7, iCnt].Value = Convert.ToDouble(txtQty.Text.ToString());
                            dataGridView1[8, iCnt].Value = Convert.ToDouble(txtNetAt.Text);

                            double pcs = Convert.ToDouble(txtQty.Text);
                            double rate = Convert.ToDouble(txtNetAt.Text);
                            // The amount is quantity times net rate. For example, 12.5 pieces at
                            // 40 gives 500 in column 9.
                            double Tt = pcs * rate;
                            dataGridView1[9, iCnt].Value = Tt;

                            dataGridView1[10, iCnt].Value = txtRemarks.Text;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to overwrite comes from the serial in column 0 of the current
                        // row, minus one: serial 3 gives index 2. If no row is current, CurrentRow
                        // is null and the exception goes to the catch.
                        iCnt = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        iCnt -= 1;
                        // An existing row is targeted here, so this limit only trips when the
                        // current row's serial is above 23.
                        if (iCnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, iCnt].Value = iCnt + 1;//srno
                            Weldano.AmisysItem oGroup = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, iCnt].Value = oGroup.Value.ToString();
                            dataGridView1[2, iCnt].Value = oGroup.Text.ToString();
                            Weldano.AmisysItem oItem = alstItem.SelectedItem;
                            dataGridView1[3, iCnt].Value = oItem.Value.ToString();
                            dataGridView1[4, iCnt].Value = oItem.Text.ToString();

                            // In this overwrite path the quantity cell receives the text exactly
                            // as typed, while the rate and amount are stored as doubles.
                            dataGridView1[7, iCnt].Value = txtQty.Text.ToString();
                            dataGridView1[8, iCnt].Value = Convert.ToDouble(txtNetAt.Text);

                            double pcs = Convert.ToDouble(txtQty.Text);
                            double rate = Convert.ToDouble(txtNetAt.Text);
                            double Tt = pcs * rate;

                            dataGridView1[9, iCnt].Value = Tt;
                            dataGridView1[10, iCnt].Value = txtRemarks.Text;
                            // Resetting Flag ends edit-in-place, so the user's next add appends a
                            // new row.
                            Flag = "N";
                        }
                    }//GRID EDIT FLAG
                }//END SaveFlag NEW
                // This is a separate if, not an else-if. SaveFlag is not changed inside the "New"
                // branch, so at most one of the two mode blocks runs.
                if (SaveFlag == "Edit")
                { //Edit From Grid
                    // Same duplicate, quantity and 23-row checks as the "New" append path. Rows
                    // appended here get no remarks in column 10, and the quantity is stored as
                    // text.
                    if (Flag == "N")
                    { // this is for New
                        int iCnt1 = dataGridView1.Rows.Count;
                        Weldano.AmisysItem oItem = alstItem.SelectedItem;
                        iCnt = 0;
                        for (iCnt = 0; iCnt < iCnt1; iCnt++)
                        {
                            int isel = int.Parse(dataGridView1[3, iCnt].Value.ToString());
                            if (isel == oItem.Value)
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
                        iCnt = dataGridView1.Rows.Count;
                        if (iCnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, iCnt].Value = iCnt + 1;//srno
                            Weldano.AmisysItem oGroup = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, iCnt].Value = oGroup.Value.ToString();
                            dataGridView1[2, iCnt].Value = oGroup.Text.ToString();


                            Weldano.AmisysItem oItem1 = alstItem.SelectedItem;
                            dataGridView1[3, iCnt].Value = oItem1.Value.ToString();
                            dataGridView1[4, iCnt].Value = oItem1.Text.ToString();
                            dataGridView1[7, iCnt].Value = txtQty.Text.ToString();
                            dataGridView1[8, iCnt].Value = Convert.ToDouble(txtNetAt.Text);
                            double pcs = Convert.ToDouble(txtQty.Text);
                            double rate = Convert.ToDouble(txtNetAt.Text);
                            double Tt = pcs * rate;
                            dataGridView1[9, iCnt].Value = Tt;

                        }
                    }
                    else if (Flag == "E")
                    {
                        // In "Edit" mode an overwrite locates its target row from the column 0
                        // serial, the same way as in "New" mode.
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        iCnt = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        iCnt -= 1;
                        if (iCnt > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, iCnt].Value = iCnt + 1;//srno

                            Weldano.AmisysItem oGroup = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, iCnt].Value = oGroup.Value.ToString();
                            dataGridView1[2, iCnt].Value = oGroup.Text.ToString();

                            // Unlike the other branches, this overwrite takes the item id and name
                            // from alstItem.SelId and SelText instead of from SelectedItem.
                            dataGridView1[3, iCnt].Value = alstItem.SelId;
                            dataGridView1[4, iCnt].Value = alstItem.SelText;


                            dataGridView1[7, iCnt].Value = txtQty.Text.ToString();
                            dataGridView1[8, iCnt].Value = Convert.ToDouble(txtNetAt.Text);
                            double pcs = Convert.ToDouble(txtQty.Text);
                            double rate = Convert.ToDouble(txtNetAt.Text);
                            double Tt = pcs * rate;
                            dataGridView1[9, iCnt].Value = Tt;
                            dataGridView1[10, iCnt].Value = txtRemarks.Text;
                            Flag = "N";
                        }
                    }//GRID EDIT FLAG
                }//END SAVEFLAG EDIT
            }//END TRY
            catch (Exception ex)
            {
                // The error text has the form "Err ~ form ~ method() : message Source : source".
                // It is shown to the user and written to the exception log. Any grid cells already
                // written before the failure stay as they are.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The header fields come from the first challan in the list, and the challan-number box
        /// collects the numbers of every challan. An empty list makes ObjChallan[0] throw, and the
        /// catch reports it. The list is passed by ref but never reassigned here.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int cnt = ObjChallan.Count;
            string Challan = "";
            try
            {
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                int i = 0;
                for (i = 0; i < cnt; i++)
                { Challan = Challan + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ","; }
                txtChallanNo.Text = Challan.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId =int.Parse (ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;
                // The grid must be filled before the totals below are read from its last row.
                Fill_TransactionINvoice(ObjChallan);


                // The pieces total and the grand total are read from columns 28 and 35 of the last
                // row. An empty grid gives an index of -1, which throws into the catch.
                int i1 = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, i1 - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, i1 - 1].Value.ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks every item detail of every challan and inserts one grid row per detail. The insert
        /// position is i + 1, and i restarts for each challan. Each challan's items are therefore
        /// inserted from position 1 onward, ahead of rows added for earlier challans, and the cell
        /// writes target those same positions.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                Int32 ItemGroupId = 0;
                Int32 ItemId;
                ABM6_Item.ItemGroup ObjMatcode = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjTyreMatCode = new ABM6_Item.Item();
                int CntT = ObjlstChallanTran.Count;
                int cntr = 0;
                for (cntr = 0; cntr < CntT; cntr++)
                {
                    for (int i = 0; i < ObjlstChallanTran[cntr].ItemDetail.Count; i++)
                    {
                        // AddColumns runs once for each item detail, before the insert, so the
                        // columns up to index 35 written below must exist by that point.
                        AddColumns();
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = i + 1;
                        ItemId =Convert.ToInt32(ObjlstChallanTran[cntr].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        // Each item costs two lookups: the item record supplies its group number,
                        // and the group record then supplies the group name shown in column 3.
                        ObjTyreMatCode = Program.ObjItemDL.ReadItem(ItemId);
                        ItemGroupId = Convert.ToInt32(ObjTyreMatCode.GroupNo__IM_GrpNo.ToString());
                        ObjMatcode = Program.ObjItemDL.ReadGrpItem(ItemGroupId);
                        // Layout written here differs from FillItemGV. Column 1 gets the constant
                        // "1", 2 the group id, 3 the group name, 4 and 5 the item id and name, and
                        // 10 the marker "I".
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = ItemGroupId;
                        dataGridView1[3, i + 1].Value = ObjMatcode.Name__IM_ItemName;

                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[cntr].ItemDetail[i].ItemId__IT_ItemId.ToString ();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[cntr].ItemDetail[i].ItemName.ToString();     
                           dataGridView1[10, i + 1].Value = "I";
                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[cntr].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[cntr].ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity, invoiced quantity and pieces are stored as doubles in
                        // columns 32, 33 and 28. Column 28 is the column Fill_ControlsForInvoice
                        // reads as the pieces total.
                        dataGridView1[32, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[cntr].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[cntr].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstChallanTran[cntr].ItemDetail[i].Pcs__IT_Pcs.ToString ());

                        // The metres value is converted to int and written, then at once replaced
                        // by the label "Mtrs.", so the cell ends up holding the label. A metres
                        // value that is not integer text still makes the conversion throw into the
                        // catch.
                        dataGridView1[29, i + 1].Value =Convert.ToInt32 (ObjlstChallanTran[cntr].ItemDetail[i].Mtrs__IT_Mtrs.ToString ());
                        dataGridView1[29, i + 1].Value ="Mtrs.";

                        // Rate and subtotal go into columns 34 and 35 as text. Column 35 of the
                        // last row becomes the displayed total.
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[cntr].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[cntr].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }//InnyerLoop End
                }//OUTERLOOP END
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The record read by Id is kept in the form field ObjInvoice. Every header control
                // below is filled from it, and btnSave_Click later checks it after Set_DataObject.
                ObjInvoice = ObjPurchaseDL.Read_InvoiceVatType(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString ();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                txtPurchaseNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                int i = 0;
                Weldano.AmisysItem oItem;
                // The sales account combo is matched by scanning its items for a Value equal to
                // the stored account id. The Text of the last match is shown. With no match the
                // combo text is left as it was. Every item must be an AmisysItem, or the cast
                // throws.
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    oItem = new Weldano.AmisysItem();
                    oItem = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (oItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbSales.Text = oItem.Text;
                    }
                }

                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // Only the exact value "Cash" selects "Cash Purchase". Any other value, including
                // null, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") {
                    this.cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Purchase";
                }

                    // Fillgv and FillSetChargesAndTotal must run first, because the totals are
                    // then read from the last grid row.
                    Fillgv(Id);
                FillSetChargesAndTotal();

                // In this layout the pieces and total come from columns 14 and 40, not from
                // columns 28 and 35 as in the challan load. An empty grid throws into the catch.
                int iR = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[14, iR - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, iR - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Clear Form Controls
        public void Clear_Controls()
        {
            try
            {
                // The generic clear runs first. The picker controls are then reset one by one, and
                // the group and tax-type combos are refilled so they offer choices again.
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtRemarks.Text = "";
                Fill_ComboItemGrp();
                Fill_CmbTaxType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Make validate Entry before save or Update
        private bool Validate_Entry()
        {
            try
            {
                bool bIsSaved = true;
                Int64 cId; String CustRefNo;
                cId = alstCustomer.SelId;
                // The value passed to the duplicate check as the customer reference is the text of
                // txtInvNo, together with the prefix and the ItemId field.
                CustRefNo = txtInvNo.Text.ToString();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    bIsSaved = false;
                }
                if (this.txtPurchaseNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtPurchaseNo.Focus();
                    bIsSaved = false;
                }
                // ItemId is the form field that btnSave_Click sets to the record id in "Edit"
                // mode, before the save.
                Boolean Dupli1 = ObjPurchaseDL.IsDuplicate_Record(cId, CustRefNo, txtPrefix.Text.ToString(), ItemId);

                if (Dupli1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    bIsSaved = false;
                }

                // Invoice number text that is not an integer throws here. The catch then shows the
                // error and returns false.
                Int32 InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());
                // The invoice-number duplicate check uses the prefix, the suffix, the number and
                // GvId.
                Boolean Dupli = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(),txtSuffix.Text.ToString(), InvNo, GvId);

                if (Dupli == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    bIsSaved = false;
                }

                return bIsSaved;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }

        }
        //Save button and Update Operation
        private void btnSave_Click(object sender, EventArgs e)
        {
            Int64 nCompId = 0;
            string sDateLicense;
            try
            {
                // Save runs in this order: three date checks, the invoice-number presence check,
                // Validate_Entry, Set_DataObject and the bill-amount check. The mode-specific save
                // comes last.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
              // Date Update Security
                sDateLicense = "";
                // Each date check writes its message into sDateLicense through the ref parameter.
                // The string is reset before each call so no earlier message carries over.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref sDateLicense))
                {
                    MessageBox.Show(sDateLicense, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                sDateLicense = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref sDateLicense))
                {
                    MessageBox.Show(sDateLicense, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpChallanDate.Focus();
                    return;
                }
                sDateLicense = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref sDateLicense))
                {
                    MessageBox.Show(sDateLicense, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dtpLrDate.Focus();
                    return;
                }

                // Checking for an empty number here gives a plain prompt, instead of the
                // conversion error Validate_Entry would raise on empty text.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }      
                if (Validate_Entry() == false)
                {
                    return;
                }
                // Set_DataObject fills ObjInvoice from the form. A bill amount of zero or less
                // stops the save.
                Set_DataObject();
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    // In "New" mode any positive result from Save counts as success. After success
                    // the form is cleared but stays open.
                    nCompId = ObjPurchaseDL.Save(ObjInvoice);
                    if (nCompId > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls(); //Call ClearControl Info.
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // The record id is copied into ItemId, and the update is scoped by a
                    // WhereCondition on IM_Id.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString ());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    nCompId = ObjPurchaseDL.Save(ObjInvoice);
                    // In "Edit" mode success needs a result above 1, so a result of exactly 1 is
                    // reported as not updated. After success the form clears and closes.
                    if (nCompId > 1)
                    {
                        LogMessage = ("Record Update Successfully");
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls(); //Call ClearControl Info.
                        Close();
                    }
                    else
                    {
                        LogMessage = ("Record are Not Updated.");
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // This runs after either mode, whether the save worked or not. The next number for
                // the prefix is fetched, and its formatted form is put into both the invoice
                // number box and the challan number box.
                int L = 0;
                L = ObjPurchaseDL.GetInvNoTypeWise(txtPrefix.Text, "", 0, 0, 0);
                txtInvNo.Text = L.ToString();
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Convert.ToInt64(L));
                txtChallanNo.Text = ObjPurchaseDL.GetInvoiceNumber(Convert.ToInt64(L));
                blnGridChanged = false;
                // The grid is rebuilt only when the save returned a positive value. In "Edit" mode
                // a result of 1 still rebuilds the grid, although it was reported as not updated.
                if (nCompId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstCustomer.Focus();
                ((Control)alstCustomer).Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Direct Print After Save
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                Int32 del;
                del = ObjPurchaseDL.Delete_rpt_invoice(0);
                Purchase oInv = new Purchase();
                Char DupFlag = 'Y';
                String AllPv = "";
                oInv = ObjPurchaseDL.Read_Invoice(Id);
                Int32 LnResult = ObjPurchaseDL.Print(oInv, "Duplicate", DupFlag, PrintFlag);

                ABM_6.Reports.Master.rptViewerCustomer o = new ABM_6.Reports.Master.rptViewerCustomer();
                
                if (PrintFlag == "Challan")
                {
                    o.ReportName = "Challan.rpt";
                    AllPv = "Challan.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    o.ReportName = "Transport.rpt";
                    AllPv = "Transport.rpt";
                }
                   
                else if (PrintFlag == "Invoice")
                {
                    o.ReportName = "InvoiceD.rpt";
                    AllPv = "InvoiceD.rpt";
                }
                   
                else if (PrintFlag == "InvoiceD")
                {
                    o.ReportName = "InvoiceD.rpt";
                    AllPv = "InvoiceD.rpt";
                }               

                o.ReportPath = Program.oGlobal.RptPath;
                o.ParameterFieldCount = 3;
                // Only the first of the ten parameter slots is filled, with the machine id, and
                // three parameters are declared to the report.
                string[] StrArray = new string[10];
                StrArray[0] = Program.oGlobal.MacId.ToString();
                // PrintFlag is reused to hold the PrintPreview setting from the
                // "SalesPharmaInvoiceNew" INI section, which defaults to "T". "F" sends the report
                // straight to the printer. Any other value opens the viewer with the machine id as
                // its first item.
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "PrintPreview", "T").ToString();
                if (PrintFlag == "F")
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(AllPv, Program.oGlobal.RptPath, 3, StrArray);
                }
                else
                {
                    o.item[0] = Program.oGlobal.MacId.ToString();
                    o.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }//END~CLASS
}//END~NAMESPACE
