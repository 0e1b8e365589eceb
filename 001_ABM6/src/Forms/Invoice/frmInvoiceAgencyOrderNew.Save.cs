/*
 * Form logic for creating or editing an agency invoice. It fills the unit and item-group combos,
 * checks item lines before AddItem adds them to dataGridView1, and checks the header before
 * Set_DataObject and Program.ObjInvoiceDL.Save_Agency_BRIBERIO persist ObjInvoice. After a save it
 * may open the advance-payment form, resets the form and offers to print. Shared fields drive the
 * flow: SaveFlag ("New" or "Edit") picks the branch, InvFlag gates the post-save block,
 * blnGridChanged gates grid recalculation and DirectFlag "T" closes the form when done. Every
 * method catches its own exceptions, builds LogMessage from the form and method names, shows it
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using ClassLibrary1;
using ABM_6.Forms.Voucher;
using ABM_6.Reports.Master;
using System.Reflection;
using Weldano;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {

        #region ..

        #region Fill controls...
        /// <summary>
        /// Reloads cmbUnit from the unit master, one AmisysItem per unit pairing its display text
        /// with its id, and defaults to the first unit. On an empty list the combo is left cleared
        /// with no default. Clear_GridTextBoxes calls this after every line reset, so each new line
        /// starts on the first unit again.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> LstUnits = new List<ABM6_Item.UnitMaster>();

                // The empty list built above is replaced by the returned one; if the call returned
                // null, the Count check throws and the catch block reports it.
                LstUnits = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (LstUnits.Count > 0)
                {
                    for (int i = 0; i < LstUnits.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(LstUnits[i].Unit__UM_Unit.ToString(), LstUnits[i].UnitID__UM_Id));
                    }
                    // The default is chosen by setting Text to the first item's display string,
                    // not by setting SelectedIndex.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Loads item groups from comboItemGrp("G", "") and preselects the group whose id equals
        /// Program.oGlobal.ItemGroup. When that global is 0 the first group is chosen. When it is
        /// nonzero and matches no group, Text is left unchanged.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> LstItemGrps = new List<ABM6_Item.ItemGroup>();

                LstItemGrps = Program.ObjItemDL.comboItemGrp("G", "");

                cmbGroup.Items.Clear();
                if (LstItemGrps.Count > 0)
                {
                    for (int i = 0; i < LstItemGrps.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(LstItemGrps[i].Name__IM_ItemName.ToString(), LstItemGrps[i].Id__IM_ItemId));
                        // Items[i] is the entry just added, because items are added in list order
                        // into a cleared combo. If several groups share the id, the last one wins.
                        if (LstItemGrps[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();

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
        /// Prepares the item lookup before its list is shown. It is placed 165 pixels right of and
        /// 270 pixels below gbWork's location, handed the company object, restricted to the
        /// selected group's value, and given the search flag from the company INI. A null
        /// cmbGroup.SelectedItem makes the cast throw, which the catch block reports.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
               
               
                alstItem.X_Axis = gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;
                alstItem.objCmp = Program.MyCmp2;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // The setting comes from the "Common" section, key "ItemFilter", and "false" is
                // passed as the last argument. It is stored as a string, not parsed.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
               
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion Fill controls...

       
         #region Button

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

         /// <summary>
         /// Returns the next line number for the item selected in alstItem. It scans rows whose
         /// column 10 is "I" and whose column 4 equals alstItem.SelId, and returns one more than
         /// the largest column-11 value found, or 1 when none match. For example, values 1 then 3
         /// take MaxItemNo from 1 to 2, then to 4. Values 3 then 1 give 4 and then stay at 4, so
         /// row order does not change the result. Returns 0 if any step throws.
         /// </summary>
         public Int32 GetMaxNo_GroupBy_ItemId(Int64 ItemId)
         {
             try
             {
                 
                 int rows = dataGridView1.Rows.Count;
                 Int32 MaxItemNo = 1;
                 for (int i = 0; i < rows; i++)
                 {
                         // Rows with an empty column 10, such as the grid's blank new row, are
                         // skipped before column 4 is read.
                         if (dataGridView1[10, i].Value != null)
                         {
                             if (dataGridView1[10, i].Value.ToString() == "I")
                             {
                                 if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                                 {

                                     Int32 temp = 0;
                                     if (dataGridView1[11, i].Value != null)
                                     {
                                         // A non-integer in column 11 makes int.Parse throw, which
                                         // the catch block turns into a return of 0.
                                         temp = int.Parse(dataGridView1[11, i].Value.ToString());
                                         if (MaxItemNo <= temp)
                                         {
                                             MaxItemNo = temp;
                                             MaxItemNo++;
                                         }
                                     }
                                 }
                             }
                         }
                 }
                 return MaxItemNo;
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return 0;
             
             }
         }

        private void btnAdd_Click(object sender, EventArgs e)
        {
          
            
            try
            {
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    double dblRate = 0d;
                    // An empty rate box leaves dblRate at 0, which the next check rejects.
                    if (txtRate.Text.ToString() != "")
                    {
                        dblRate = Convert.ToDouble(txtRate.Text.ToString());
                    }
                    if (dblRate <= 0.0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtRate.Focus();

                        return;
                    }
                    AddItem(0);
                }
                else if (SaveFlag == "Edit")
                {
                    // In Edit mode focus moves to the item lookup before any check runs, even when
                    // every check passes.
                    alstItem.Focus();
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (txtRate.Text.Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtRate.Focus();
                        return;
                    }
                    AddItem(0);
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
        /// Resets the line-entry fields to their defaults: quantity "1.00", item bale "1", rate
        /// "0.00", the item lookup cleared and the text fields emptied. Focus moves to cmbGroup so
        /// the next line starts with choosing a group.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
               
                txtQty.Text = "1.00";
                txtItemBale.Text = "1";
                alstItem.Clear();
               
                txtItemRemarks.Text = "";
                txtItemRemarks2.Text = "";
                txtSize.Text = "";
                txtBales.Text = "";
                txtbaleno.Text = "";


                cmbGroup.Focus();
                txtRate.Text = "0.00";
                // Re-reads the units from the data layer rather than reselecting, so the first
                // unit is the default again.
                Fill_ComboUnit();
         
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      

        #endregion Buttons...

        #region Save Update Delete Methods

        /// <summary>
        /// Resets the header fields. Most lookups are reset through Clear(), but alstcust2 and
        /// alstAgent get SelId 0 and empty SelText set directly. Every date picker is set to the
        /// current time. The grid and the invoice number are not touched here; btnSave_Click resets
        /// those itself after calling this.
        /// </summary>
        public void Clear()
        {
            try
            {
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstcust2.SelId = 0;
                alstcust2.SelText = "";
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtCustRefNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                   
                txtChallanNo.Text = "";
                txtSdays.Text = "";
                txtEdays.Text = "";
                txtDisc.Text = "";
                txtfrom.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtParty.Text = "";
                txtBank.Text = "";
                dtpChallanDate.Value = DateTime.Now;
                dtpDeliverdate.Value = DateTime.Now;
                dtpEntryDate.Value = DateTime.Now;
                dtpInvoiceDate.Value = DateTime.Now;
                dtpLrDate.Value = DateTime.Now;
                dtpOrderDate.Value = DateTime.Now;
                txtOrefNo.Text = "";
               
                txtCommPer.Text = "";
                txtAgentComPer.Text = "";
                
                // A new pending-order list form replaces the one held in frm, so the next order
                // pick starts fresh.
                frm = new ABM_6.Forms.Order.frmPendingSalesOrderList();
            }
           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes the displayed invoice number on every change to txtInvNo, including the
        /// changes btnSave_Click makes in code. Empty text is sent as 0. Non-numeric text makes
        /// Convert.ToInt32 throw, so a message box appears for each such change.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(this.txtInvNo.Text);
                }
             
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

   

        /// <summary>
        /// KeyPress filter for numeric boxes. It accepts the digits 0 to 9 (codes 48 to 57) and
        /// backspace (8), and accepts '.' (46) only while the text has no dot yet. For example,
        /// typing '.' into "12.5" is rejected, and typing it into "12" is accepted. Every other
        /// character, including '-', is marked handled so it is not entered. The box is only read,
        /// even though it is passed by ref.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                
               
                if (t.Text.Contains('.'))// If string contains. Do the following...
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else //If string doesn't contains.  Do the following...
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Checks, saves and then finishes an invoice. The checks run in this order: license dates,
        /// the five party lookups, the customer reference number, the duplicate invoice number, the
        /// duplicate customer/supplier/reference record, and transport details for out-station
        /// invoices. Each failure shows a message, focuses the control and returns without saving.
        /// The "New" and "Edit" branches then build and save ObjInvoice. The InvFlag block resets
        /// the form and offers printing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                String Msg = "";
                // Only visible and enabled pickers go through the license date check. Msg is reset
                // before each check so an earlier message is never shown again.
                if (dtpEntryDate.Visible == true && dtpEntryDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpEntryDate.Value, ref Msg) == false)
                    {
                        MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpEntryDate.Focus();
                        return;
                    }
                }

                Msg = "";
                if (dtpInvoiceDate.Visible == true && dtpInvoiceDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref Msg) == false)
                    {
                        MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpInvoiceDate.Focus();
                        return;
                    }
                }

                Msg = "";
                if (dtpOrderDate.Visible == true && dtpOrderDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref Msg) == false)
                    {
                        MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderDate.Focus();
                        return;
                    }
                }

                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplier1.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }
                // The message asks for an invoice number, but the box checked is txtCustRefNo. Its
                // text is the InvNo used in the duplicate-record check.
                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }
                Int64 CusId1 = alstCustomer1.SelId;
                Int64 SupId1 = alstSupplier1.SelId;
                String InvNo = txtCustRefNo.Text.ToString();
                // EditId is read from ObjInvoice before Set_DataObject runs. The two duplicate
                // checks below pass GvEditId as the record id, while Validate_Entry passes EditId.
                EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

          
                // Empty or non-numeric text in txtInvNo makes int.Parse throw, which the catch
                // block reports, and nothing is saved.
                Int32 Int_InvNo = int.Parse(txtInvNo.Text.ToString());
                bool status = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency("", int.Parse(txtInvNo.Text.ToString()), GvEditId);

                if (status == true)
                {

                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                status = Program.ObjInvoiceDL.IsDuplicate_Record(CusId1, SupId1, InvNo, Program.CurrentYear, GvEditId);

                if (status == true)
                {

                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                // Transport and L.R. number are required only when the station text equals "Out
                // Station" exactly.
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }
                    if (txtLrNo.Text == "")
                    {
                        MessageBox.Show("Please Enter L.R. No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }

                Int64 SId = 0;
                if (SaveFlag == "New")
                {
                    // Set_DataObject fills ObjInvoice, and the item-count and bill-amount checks
                    // below read from ObjInvoice after it runs.
                    Set_DataObject();


                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    // Only new invoices are rejected for a bill amount of zero or less; the Edit
                    // branch has no such check.
                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("Can Not Save Zero Amount Bill");
                        return;
                    }


                    // A new invoice is saved with an empty WhereCondition and the current year.
                    // The Edit branch instead targets its row with "IM_Id=<id>".
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;

                    // The returned SId drives the rest of the handler. 9 is treated as the
                    // collision case handled below, 0 as not saved, and a positive value as the id
                    // passed on to the advance-payment form and to printing.
                    SId = Program.ObjInvoiceDL.Save_Agency_BRIBERIO(ObjInvoice);

                    // A return of 9 that is not the invoice's own id means the bill number was
                    // taken at save time. Answering Yes bumps the number by one and re-enters this
                    // handler, so all validation runs again. Each further collision asks again,
                    // one number at a time.
                    if (SId == 9 && SId != ObjInvoice.Id__IM_Id)
                    {
                        String message = "Bill No " + Int_InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        // For example, with Int_InvNo 105 the prompt offers 105 to 106. Answering
                        // Yes writes "106" into txtInvNo, which also refreshes txtInvoiceNo
                        // through its TextChanged handler.
                        message = message + " Do you want to incerement bill no from " + Int_InvNo.ToString() + " to " + (Int_InvNo + 1) + " ???";
                        DialogResult Ans = MessageBox.Show(message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (Ans)
                        {
                            case DialogResult.Yes:
                                txtInvNo.Text = (Int_InvNo + 1).ToString();
                                // The re-entered call completes the save. This call returns
                                // straight after it so the advance-payment and print steps do not
                                // run twice.
                                this.btnSave_Click(sender, e);
                                return;

                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                        }


                    }

                    // For an invoice made from an order (SelectedOrderId > 0) that has references,
                    // the user may record an advance payment. No sets InvFlag to "true", and Yes
                    // takes InvFlag from the payment form's InvoiceFlag. Without an order or
                    // references, InvFlag is "True". The later check only tests for a non-empty
                    // value, so either case passes, but an empty InvoiceFlag skips the reset and
                    // print block.
                    if (SelectedOrderId > 0)
                    {
                        ABM6_reference.referenceM objRef = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        Int32 RefCount = objRef.ReadRefBY_Order(SelectedOrderId);
                        if (RefCount > 0)
                        {
                            DialogResult AdvAns = MessageBox.Show("Do You want to Advance Payment ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            switch (AdvAns)
                            {
                                case DialogResult.No:
                                    InvFlag = "true";
                                    break;

                                case DialogResult.Yes:
                                    frmADVPaymentBRIBERIONew frmAdvPayment = new frmADVPaymentBRIBERIONew();
                                    frmAdvPayment.SaveFlag = "Edit";
                                    // The saved invoice id SId is passed to the payment form as
                                    // its ReceiptId, together with the invoice's order id.
                                    frmAdvPayment.ReceiptId = Convert.ToInt64(SId.ToString());
                                    frmAdvPayment.OrderId = ObjInvoice.OrderId__IM_OrderId;
                                    frmAdvPayment.ShowDialog();
                                    // ShowDialog is modal, so this Focus call and the read of
                                    // InvoiceFlag run only after the payment form closes.
                                    frmAdvPayment.Focus();
                                    InvFlag = frmAdvPayment.InvoiceFlag;
                                    break;
                            }
                        }
                        else
                        {
                            InvFlag = "True";
                        }
                    }
                    else
                    {
                        InvFlag = "True";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    // EditId is refreshed from the loaded invoice before Set_DataObject rebuilds
                    // ObjInvoice from the controls.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    Set_DataObject();

                   
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    { 
                        System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }


                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    SId = Program.ObjInvoiceDL.Save_Agency_BRIBERIO(ObjInvoice);

                    // In Edit mode a collision is only reported; unlike a new invoice, no
                    // renumbering is offered.
                    if (SId == 9 && SId != ObjInvoice.Id__IM_Id)
                    {
                        String message = "Bill No " + Int_InvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(message);
                        txtInvNo.Focus();
                        return;
                    }

                    if (SelectedOrderId > 0)
                    {
                        ABM6_reference.referenceM objRef = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                        Int32 RefCount = objRef.ReadRefBY_Order(SelectedOrderId);
                        if (RefCount > 0)
                        {
                            DialogResult AdvAns = MessageBox.Show("Do You want to Advance Payment ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            switch (AdvAns)
                            {
                                case DialogResult.No:
                                    InvFlag = "true";
                                    break;

                                case DialogResult.Yes:
                                    frmADVPaymentBRIBERIONew frmAdvPayment = new frmADVPaymentBRIBERIONew();
                                    frmAdvPayment.SaveFlag = "Edit";
                                    frmAdvPayment.ReceiptId = Convert.ToInt64(SId.ToString());
                                    frmAdvPayment.OrderId = ObjInvoice.OrderId__IM_OrderId;
                                    frmAdvPayment.ShowDialog();
                                    frmAdvPayment.Focus();
                                    InvFlag = frmAdvPayment.InvoiceFlag;
                                    break;
                            }
                        }
                        else
                        {
                            InvFlag = "True";
                        }
                    }
                    else
                    {
                        InvFlag = "True";
                    }
                  
                    // Close is called here, and execution still continues into the InvFlag block
                    // below within this same call.
                    this.Close();
                }

                // The reset and print steps run only when InvFlag holds a value set by one of the
                // branches above.
                if (InvFlag != "")
                {
                    // A positive SId counts as saved and SId 0 as not updated. A negative SId
                    // shows neither message but still falls through to the reset, and Clear runs
                    // again below whatever the outcome.
                    if (SId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear();
                    }
                    else if (SId == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }


                    Clear();
                    Clear_GridTextBoxes();


                    Int_InvNo = 0;
                    // The next number from GetInvNo is put into txtInvNo, which refreshes
                    // txtInvoiceNo through its TextChanged handler.
                    Int_InvNo = Program.ObjInvoiceDL.GetInvNo();
                    txtInvNo.Text = Int_InvNo.ToString();
                    // The flag is cleared before the rows are removed, so CurrentCellChanged,
                    // which can fire while rows are removed, skips its recalculation. The columns
                    // are then removed and rebuilt by AddColumns.
                    blnGridChanged = false;
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    alstCustParty.Focus();

                    // SId is kept as the id to print. Answering No returns early, closing the form
                    // first when DirectFlag is "T", so the End log line is not written. Answering
                    // Yes prints and falls through.
                    Int64 InvId = SId;
                    DialogResult Ans = MessageBox.Show("Do You want to Print  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (Ans)
                    {
                        case DialogResult.No:
                            if (DirectFlag == "T" )
                            {
                                this.Close();
                            }
                            return;

                        case DialogResult.Yes:
                            Direct_Print(InvId);
                            break;
                    }
                }

                // With DirectFlag "T" the form also closes after printing, or when InvFlag was
                // empty.
                if (DirectFlag == "T")
                {
                    this.Close();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }

        /// <summary>
        /// Prints an invoice through the rpt_invoice data. It calls Delete_rpt_invoice(0), then
        /// InsertData_FromOrder_Torpt_invoice_BRIBERIO for the given id, then runs InvoiceD.Rpt
        /// from Program.oGlobal.RptPath. Of the ten-slot parameter array, only index 0 is set, to
        /// the machine id, and the report is given a parameter count of 3.
        /// </summary>
        public void Direct_Print(Int64 InvoiceId)
        {
            try
            {
                Int32 mac_delete = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Program.ObjInvoiceDL.InsertData_FromOrder_Torpt_invoice_BRIBERIO(InvoiceId);
                String InvFileName="";

                InvFileName = "InvoiceD.Rpt";

                rptViewerCustomer Forms = new rptViewerCustomer();
                Forms.ReportName = InvFileName.ToString();
                Forms.ReportPath = Program.oGlobal.RptPath;
                Forms.ParameterFieldCount = 3;
                String[] items = new string[10];
                items[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked the report goes straight to the printer through the
                // static call. With preview checked, the viewer form configured above is shown.
                // The viewer's properties are used only in the preview path.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(InvFileName, Program.oGlobal.RptPath, 3, items);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Forms.item[0] = Program.oGlobal.MacId.ToString();
                    Forms.Show();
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
        /// Runs both duplicate checks with EditId: customer1/supplier1/reference number/year, then
        /// the agency invoice number. Both run even when the first fails, so two warnings can
        /// appear. Returns false if either finds a duplicate or if anything throws, for example
        /// non-numeric text in txtInvNo.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {

                Int64 CusId = alstCustomer1.SelId;
                Int64 SupId = alstSupplier1.SelId;

                String InvNo = txtCustRefNo.Text.ToString();
                bool status = true;
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_Record(CusId, SupId, InvNo, Program.CurrentYear, EditId);

                if (IsDuplicate == true)
                {

                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    status = false;
                }
                IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency("", int.Parse(txtInvNo.Text.ToString()), EditId);
                if (IsDuplicate == true)
                {

                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    status = false;
                }
              
                return status;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #endregion

        #endregion
        

        /// <summary>
        /// When a line has changed, recalculates the grid through InvoiceGridCalculateForBRIBERIO
        /// and copies columns 28 and 35 of the last row into txtP and txtTotal. An empty grid gives
        /// row index -1 and a null cell value gives a null reference; either throws, and the catch
        /// block reports it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
			try
			{
                if (blnGridChanged == true)//Some row changed
                {
                    AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);

                    Int32 LastRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, LastRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, LastRow - 1].Value.ToString();
                }
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}  
        }
     }
}
