/*
 * Backs a Windows Forms order-entry screen. It sets up the pop-up pick lists for parties,
 * transport and items, and fills the unit and item-group combos. It also adds item lines,
 * validates and saves the order header and then resets the form for the next entry. btnSave_Click
 * is the hub: it checks dates, parties and reference numbers, runs two duplicate checks, calls
 * Set_DataObject to load ObjInvoice, and sends ObjInvoice to Save_Agency with SaveFlag "New" or
 * "Edit". A save with an advance also drives a payment form through its own Load and Save
 * handlers. After a positive save id the form is cleared, the next bill number is fetched, the
 * grid is rebuilt and printing through Direct_Print is offered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Reference;
using ABM6_Item;
using IxveRix;
using ClassLibrary1;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Account.Defination;
using ABM6_Voucher;
using ABM_6.Forms.Voucher;
using ABM6_Quote;

namespace ABM_6.Forms.Order
{    
    public partial class frmOrderWELNEFENNew : System.Windows.Forms.Form
    {
        #region List

        /// <summary>
        /// Places the secondary supplier list relative to gbWork and filters it to entries under
        /// the supplier picked in alstSupplierParty, through MainPartyFlag "S" and MainPartyId. The
        /// supplier party should therefore be chosen first. With gbWork at (10, 20) the list opens
        /// at (170, 205) and is 500 by 350.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 160;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 185;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;                
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                // Every handler in this file uses this same pattern: it builds one text from the
                // form name, the running method's name, and the exception message and source,
                // shows it to the user and writes it to the exception log, so no exception leaves
                // the method.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Configures the main customer list. MainPartyFlag "Y" with MainPartyId 0 lists top-level
        /// parties of the customer group. It opens 85 pixels higher than the secondary supplier
        /// list.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 160;
                alstCustParty.Y_Axis = gbWork.Location.Y + 100;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Configures the main supplier list the same way as the customer list but over the
        /// supplier group. Its SelId later becomes the filter for alstSupplier1 and the supplier
        /// account of an advance payment.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {

            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 160;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 155;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;                
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unlike the party lists, the transport list uses fixed form coordinates rather than
        /// offsets from gbWork, and its items come from a keyword list instead of a party group.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                List<Keyword> objList = new List<Keyword>();
                objList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstList = new List<AmisysItem>();
                // Each keyword becomes a list item that pairs its display text with its id
                // converted to Int64. A non-numeric id throws here, and the catch below reports
                // it.
                for (int I = 0; I < objList.Count; I++)
                {
                    lstList.Add(new AmisysItem(objList[I].KeyValue__Z_KeyValue, Convert.ToInt64(objList[I].Id__Z_Id)));
                }
                alstTrasport.Items = lstList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the unit combo to its two fixed entries. It is also called from
        /// Clear_GridTextBoxes, so each cleared line starts again with this default.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                cmbUnit.Items.Clear();
                cmbUnit.Items.Add("Pcs");
                cmbUnit.Items.Add("Mtrs");

                // Index 1 is "Mtrs", so metres is the default unit, not the first entry "Pcs".
                cmbUnit.Text = cmbUnit.Items[1].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one combo entry for each group returned by comboItemGrp("G", ""), pairing the group
        /// name with its id. The combo is not cleared first, so a second call appends the groups
        /// again.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGrp = new List<ItemGroup>();
                lstItemGrp = Program.ObjItemDL.comboItemGrp("G", "");
                if (lstItemGrp.Count > 0)
                {
                    for (int I = 0; I < lstItemGrp.Count; I++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[I].Name__IM_ItemName.ToString(), lstItemGrp[I].Id__IM_ItemId));
                    }
                    // Runs only when at least one group came back. With none, the combo has no
                    // item, and alstItem_ShowList, which casts SelectedItem, then throws into its
                    // catch.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Points the item list at the group chosen in cmbGroup, so the group must be picked before
        /// items are looked up.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 180;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is read as text from the company INI, section Common, key ItemFilter,
                // and becomes "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {                
                    txtPcs.Text  = "0";
                }
                if (txtQty.Text.ToString() == "")
                {
                    txtQty.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                // A quantity of zero or less is allowed only after the user confirms it. Answering
                // No puts focus back on the field, and nothing is added. Text that is not a number
                // throws here instead and is reported by the catch.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Qty ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    { }
                    else
                    {
                        txtQty.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // The New and Edit flags both call AddItem(0). Any other flag value adds nothing,
                // but the entry fields are still cleared below.
                if (SaveFlag == "New")
                {
                    AddItem(0);
                }
                else if (SaveFlag == "Edit")
                {
                    AddItem(0);
                }
                // Clear_GridTextBoxes leaves focus on cmbGroup, so the Focus call after it is what
                // decides where the cursor lands for the next line.
                Clear_GridTextBoxes();
                txtItemRemarks.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the line-entry fields and refills the unit combo, which puts the unit back to
        /// "Mtrs". Header fields and the grid rows are not touched.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                txtQty.Text = "";             
                txtItemRemarks2.Text = "";
                txtItemRemarks.Text = "";
                txtSize.Text = "";
                txtBales.Text = "";
                txtNoOfBale.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "";
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empties the header fields, the transport and haste lists, and any reference detail list
        /// on ObjInvoice, so that a following new entry starts blank.
        /// </summary>
        public void Clear()
        {
            try
            {
                txtCustRefNo.Text = "";
                // Clearing txtInvNo raises its TextChanged handler if the box was not already
                // empty. That handler writes GetInvoiceNumber(0) into txtInvoiceNo and empties
                // txtCustRefNo, so txtInvoiceNo must be cleared after this line, as it is on the
                // next one.
                txtInvNo.Text = "";
                txtInvoiceNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                txtSdays.Text = "";
                txtEdays.Text = "";
                txtDisc.Text = "";
                txtBank.Text = "";
                txtdestination.Text = "";
                txtfrom.Text = "";
                alstHaste.Clear();
                // RefD may be null when no reference details were ever attached, so it is cleared
                // only when it exists.
                if (ObjInvoice.RefD != null)
                {
                    ObjInvoice.RefD.Clear();
                }
                txtAdvAmt.Text = "";
                txtTransport.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps txtInvoiceNo and txtCustRefNo in step with the bill number. An empty box looks up
        /// number 0. For example, "105" looks up GetInvoiceNumber(105) and copies "105" into
        /// txtCustRefNo. Non-numeric text makes Convert.ToInt32 throw, and the catch reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int IId = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    IId = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(IId);
                txtCustRefNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Filters key presses for numeric text boxes. Only digit codes 48 to 57 and backspace (8)
        /// pass, plus one decimal point while the text has none. For example, '.' typed into "12"
        /// passes, but into "12.5" it is blocked. Letters and other control keys are always
        /// blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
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
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Saves the order in the mode given by SaveFlag. Each check that fails shows a message,
        /// focuses the field at fault and returns without saving. The post-save reset at the end
        /// runs only for a positive save id.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string s = "";

                // All four dates pass through the same license date check, one at a time. The
                // helper fills s with the message shown, and s is reset to empty before each check
                // so no earlier text carries over.
                if (!MyString.Validate_Date_License(dtpEntryDate.Value, ref s))
                {
                    System.Windows.Forms.MessageBox.Show(s, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpEntryDate.Focus();
                    return;
                }
                s = "";
                if (!MyString.Validate_Date_License(dtpInvoiceDate.Value, ref s))
                {
                    System.Windows.Forms.MessageBox.Show(s, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpInvoiceDate.Focus();
                    return;
                }
                s = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref s))
                {
                    System.Windows.Forms.MessageBox.Show(s, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                s = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref s))
                {
                    System.Windows.Forms.MessageBox.Show(s, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                List<IxveRix.Defination.Order> lstOrder = new List<IxveRix.Defination.Order>();
                long OrderId = 0;

                 // These five pick lists and the reference number must all be filled in. Transport
                 // text is required only when cmbStation reads exactly "Out Station".
                 if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustParty.Focus();
                    return;
                }
                 if (alstCustomer1.SelText == "")
                 {
                     MessageBox.Show("Please Select Customer1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                     alstCustomer1.Focus();
                     return;
                 }
                 if (alstSupplierParty.SelText == "")
                 {
                     MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                     alstSupplierParty.Focus();
                     return;
                 }
                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstSupplier1.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstAgent.Focus();
                    return;
                }
                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter  No." , "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCustRefNo.Focus();
                    return;
                }
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtTransport.Focus();
                        return;

                    }
                }
          
                // The account ids come from the secondary lists alstCustomer1 and alstSupplier1,
                // not from the main party lists, and they feed the duplicate record check below.
                Int64 AccCustId = alstCustomer1.SelId;
                Int64 AccSuppId = alstSupplier1.SelId;
                string DocNo = txtCustRefNo.Text.ToString();
                int DocNum = 0;
                // ItemId is taken from the order id already on ObjInvoice, before Set_DataObject
                // loads the form into it.
                ItemId = Convert.ToInt64((((IxveRix.Defination.baseOrder)ObjInvoice).Id__IM_Id.ToString()));
                // The first duplicate check tests the bill number, with GvEditId passed in.
                // int.Parse throws on an empty or non-numeric bill number, so that case ends in
                // the catch rather than in a message.
                bool IsDuplicateRec = ObjOrderDL.IsDuplicate_InvoiceNo_VNT("", int.Parse(txtInvNo.Text.ToString()), GvEditId);
                if (IsDuplicateRec == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                DocNum = int.Parse(txtInvNo.Text.ToString());
                // The second duplicate check covers the pair of customer and supplier accounts
                // together with the document number typed in txtCustRefNo.
                IsDuplicateRec = ObjOrderDL.IsDuplicate_Record_VNT(AccCustId, AccSuppId, DocNo, GvEditId);
                if (IsDuplicateRec == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (SaveFlag == "New")
                {
                    // Set_DataObject must run before the item count check, because the check reads
                    // InvoiceItemDetail from the object it fills.
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }
                    // Reference details are kept only for the "ADVANCE" bank mode and are cleared
                    // for every other mode. In advance mode the amount text must be something
                    // other than "" or "0".
                    if (txtBank.Text != "ADVANCE")
                    {
                        if (ObjInvoice.RefD != null)
                        {
                            ObjInvoice.RefD.Clear();
                        }
                    }
                    else
                    {
                        if (txtAdvAmt.Text == "0" || txtAdvAmt.Text == "")
                        {
                            MessageBox.Show("You can not save this record your advance amount is nill... select first Direct in bank ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtBank.Focus();
                            return;
                        }
                    }

                    // Only the New branch refuses a bill amount of zero or less. The Edit branch
                    // below has no such check.
                    if (((IxveRix.Defination.baseOrder)ObjInvoice).BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("Can Not Save Zero Amount Bill");
                        return;
                    }

                    ((AmiData)ObjInvoice).SaveFlag = "New";
                    ((AmiData)ObjInvoice).WhereCondition = "";
                    ((IxveRix.Defination.baseOrder)ObjInvoice).UserId__IM_UserId = Program.UserId;
                    ((IxveRix.Defination.baseOrder)ObjInvoice).Year__IM_Year = Program.CurrentYear;
                    // Save_Agency returns the saved order id. A return of exactly 9 is handled as
                    // the bill number already existing, as the message text shows.
                    OrderId = ObjOrderDL.Save_Agency((IxveRix.Defination.baseOrder)ObjInvoice);
                    if (OrderId == 9)
                    {
                        string msg1 = "Bill No " + DocNum.ToString() + "   Already Exists " + System.Environment.NewLine;
                        msg1 = msg1 + " Do you want to incerement bill no from " + DocNum.ToString() + " to " + ((DocNum) + 1) + " ???";

                        // Yes raises the bill number by one and runs the whole save again. For
                        // example, bill 105 becomes 106, and the TextChanged handler refreshes
                        // txtInvoiceNo and txtCustRefNo before the nested call validates
                        // everything anew. The outer call then returns, so the reset and print
                        // steps run once, inside the nested call.
                        switch (System.Windows.Forms.MessageBox.Show(msg1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            
                            case DialogResult.No:
                                txtInvNo.Focus();                                
                                return;
                            case DialogResult.Yes:
                                 txtInvNo.Text = (DocNum + 1).ToString();
                                 btnSave_Click(sender, e);                                
                                 return;
                        }
                    }

                    // For an advance, a payment form is built but not shown. Its supplier account
                    // and voucher date are set from this form, its Load and Save handlers are
                    // called directly, and its InvoiceFlag is copied back into InvFlag. This block
                    // runs before the success check below.
                    if (txtBank.Text == "ADVANCE")
                    {
                        frmADVPaymentBRIBERIONew obj = new frmADVPaymentBRIBERIONew();
                        obj.SaveFlag = "New";
                        obj.SaveFlag = "New";
                        obj.ReceiptId = Convert.ToInt64(OrderId.ToString());
                        obj.OrderId = OrderId;
                        obj.ObjReceipt.SupplierAccountId = (alstSupplierParty.SelId);
                        obj.ObjReceipt.SupplierAccountName = (alstSupplierParty.SelText);
                        ((ABM6_Voucher.Voucher)obj.ObjReceipt).VoucherDate__V_Date = dtpInvoiceDate.Value.Date;
                        obj.frmADVPaymentBRIBERIONew_Load(sender, e);
                        obj.btnSave_Click(sender, e);
                        InvFlag = obj.InvoiceFlag;
                    }
                    

                    if (OrderId > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                    // Focus goes back to the customer list ready for the next order, and the
                    // shared reset after the two branches then runs if the id is positive.
                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit re-reads ItemId and then runs the same item count and advance checks as
                    // New before the update.
                    ItemId = Convert.ToInt64((((IxveRix.Defination.baseOrder)ObjInvoice).Id__IM_Id.ToString()));
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }

                    if (txtBank.Text != "ADVANCE")
                    {
                        if (ObjInvoice.RefD != null)
                        {
                            ObjInvoice.RefD.Clear();
                        }
                    }
                    else
                    {
                        if (txtAdvAmt.Text == "0" || txtAdvAmt.Text == "")
                        {
                            MessageBox.Show("You can not save this record your advance amount is nill... select first Direct in bank ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtBank.Focus();
                            return;
                        }
                    }

                    ((AmiData)ObjInvoice).SaveFlag = "Edit";
                    ((AmiData)ObjInvoice).WhereCondition = "IM_Id=" + ((IxveRix.Defination.baseOrder)ObjInvoice).Id__IM_Id;
                    ((IxveRix.Defination.baseOrder)ObjInvoice).Year__IM_Year = Program.CurrentYear;
                    OrderId = ObjOrderDL.Save_Agency((IxveRix.Defination.baseOrder)ObjInvoice);
                    // In Edit mode a return of 9 only reports the clash. It does not offer to
                    // renumber the bill.
                    if (OrderId == 9)
                    {
                        string msg1 = "Bill No " + DocNum.ToString() + "   Already Exists " + System.Environment.NewLine;
                        System.Windows.Forms.MessageBox.Show(msg1);
                        txtInvNo.Focus();
                        return;
                    }
                    if (txtBank.Text == "ADVANCE")
                    {
                        frmADVPaymentBRIBERIONew obj = new frmADVPaymentBRIBERIONew();
                        obj.SaveFlag = "New";
                        obj.SaveFlag = "New";
                        obj.ReceiptId = Convert.ToInt64(OrderId.ToString());
                        obj.OrderId = OrderId;
                        obj.ObjReceipt.SupplierAccountId = (alstSupplierParty.SelId);
                        obj.ObjReceipt.SupplierAccountName = (alstSupplierParty.SelText);
                        ((ABM6_Voucher.Voucher)obj.ObjReceipt).VoucherDate__V_Date = dtpInvoiceDate.Value.Date;
                        obj.frmADVPaymentBRIBERIONew_Load(sender, e);
                        obj.btnSave_Click(sender, e);
                        InvFlag = obj.InvoiceFlag;
                    }

                    if (OrderId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful update closes the form. A negative id gets no message here
                        // and stops at the reset guard below.
                        Close();
                    }
                    else if (OrderId == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // This reset runs after both new and edit saves, but only when the save returned
                // a positive id. The next bill number is taken from GetInvNo, and the grid columns
                // are rebuilt from scratch.
                if (OrderId <= 0) return;
                // Clear runs before the new bill number is written, so its TextChanged side
                // effects do not overwrite the number fetched next.
                Clear();
                Clear_GridTextBoxes();

                DocNum = 0;
                DocNum = ObjOrderDL.GetInvNo();
                // Setting the number raises TextChanged, which fills txtInvoiceNo and txtCustRefNo
                // for the new number.
                txtInvNo.Text = DocNum.ToString();
                blnGridChanged = false;
                // Both rows and columns are removed, and AddColumns rebuilds the grid layout.
                // blnGridChanged is reset first, so the cell-change handler does no totals on the
                // empty grid.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();
                alstCustParty.Focus();
                long Iid = OrderId;
                // Printing is offered for the OrderId the save returned.
                DialogResult dr = MessageBox.Show("Do You want to Print  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                { }
                else return;
                // The End log line is written only when the user chooses to print, because No
                // returns before it.
                Direct_Print(Iid);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Opens the order report for a single order. The id goes in both as a one-element Int64
        /// array in intid and as text in the strIds1 parameter.
        /// </summary>
        public void Direct_Print(long InvoiceId)
        {
            try
            {
                string stringIds = InvoiceId.ToString();
                Int64[] Ids = new Int64[1];
                Ids[0] = InvoiceId;
                string a = "Y";
                rptViewer ObjViewer = new rptViewer();
                ObjViewer.ReportName = "OrderDReport.rpt";
                ObjViewer.ReportPath = Program.oGlobal.RptPath;
                string strDMFactor;
                // The DMFactor value is read as text from the company INI, section
                // OrderAgencyList, key MaxCounter1, and becomes "7" when the key is absent.
                strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderAgencyList", "MaxCounter1", "7");
                List<AmisysItem> li = new List<AmisysItem>();
                // Each report parameter is a name paired with a text value. HeaderVisible is
                // always "Y" here, and FooterName carries the company name.
                li.Add(new AmisysItem("HeaderVisible", 0, a, 0));
                li.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                li.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                li.Add(new AmisysItem("strIds1", 0, stringIds, 0));
                li.Add(new AmisysItem("Type", 0, "OA", 0));
                ObjViewer.intid = Ids;
                ObjViewer.ParameterList = li;
                ObjViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region function      
        /// <summary>
        /// Runs both duplicate checks with ItemId as the id passed in and returns false if either
        /// one finds a match. The second check runs even after the first fails, so two warnings can
        /// appear, and focus ends on txtInvNo. It also returns false when an exception occurs, for
        /// example when the bill number is not numeric.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                Int64 AccCustId = alstCustomer1.SelId;
                Int64 AccSuppId = alstSupplier1.SelId;

                string RefNo = txtCustRefNo.Text.ToString();

                bool blnFlag = true;
                bool IsDuplicateRec = ObjOrderDL.IsDuplicate_Record(AccCustId, AccSuppId, RefNo, ItemId);
                if (IsDuplicateRec == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer1.Focus();
                    blnFlag = false;
                }
                IsDuplicateRec = ObjOrderDL.IsDuplicate_InvoiceNo("", int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (IsDuplicateRec == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnFlag = false;
                }
                return blnFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        
        #endregion

        /// <summary>
        /// Recomputes the grid totals only after the grid has been marked as changed. It then
        /// copies columns 28 and 35 of the last row into txtP and txtTotal. With zero rows the row
        /// index is -1, which throws and is caught below.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int RecCtr = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RecCtr - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RecCtr - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
