/*
 * Handles data entry and saving for an agency order, which links a customer party with a supplier
 * party through an agent. The ShowList handlers set up the pop-up pick lists, btnAdd_Click checks
 * an item line before passing it to AddItem, and btnSave_Click checks the header and saves the
 * order through ObjOrderDL.Save_Agency. For an ADVANCE bank entry, btnSave_Click also saves an
 * advance voucher through a voucher form that is never shown. After a successful save the form is
 * reset, the next invoice number is fetched and printing is offered through Direct_Print. SaveFlag
 * ("New" or "Edit") picks the save path, ObjInvoice holds the order being built, and
 * blnGridChanged controls grid recalculation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using IxveRix.Defination;
using ABM6_Reference.Defination;
using System.Linq;
using Weldano;
using ABM_6.Reports.Master;
using IxveRix;
using ABM6_Item;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderAgencyNew : Form
    {

        #region events

        #region ShowList
        /// <summary>
        /// Sets up the second-level supplier list before it opens. Its MainPartyFlag is "S" and its
        /// MainPartyId is the supplier party already picked in alstSupplierParty, where the
        /// top-level lists use flag "Y" and id 0. The supplier party should be chosen first,
        /// because after Clear its SelId is 0.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                // The pop-up is placed relative to the gbWork group box, so moving that box moves
                // the list with it.
                alstSupplier1.X_Axis = gbWork.Location.X + 160;
                alstSupplier1.Y_Axis = (gbWork.Location.Y + 185);
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                // Every handler in this file ends in this same pattern: it builds "Err ~ form ~
                // method() : message Source : source", shows it in a box and writes it to the
                // exception log, instead of passing the exception on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the top-level customer party list, which is filtered by the global customer
        /// group number, with no parent party.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = (gbWork.Location.X + 160);
                alstCustParty.Y_Axis = (gbWork.Location.Y +100);
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the top-level supplier party list. It uses the supplier group like alstSupplier1
        /// but has no parent party, and it opens 30 pixels higher than alstSupplier1.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = (gbWork.Location.X + 160);
                alstSupplierParty.Y_Axis = (gbWork.Location.Y + 155);
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the transport list with fixed screen coordinates, not gbWork-relative ones, from
        /// keyword list 12. The list is rebuilt from the database each time this handler runs.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                List<Keyword> ll = new List<Keyword>();
                // The empty list created above is replaced by the result of FillList.
                ll = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < ll.Count; i++)
                {
                    // Each keyword becomes an item whose text is its KeyValue and whose value is
                    // its Id.
                    Items.Add(new AmisysItem(ll[i].KeyValue__Z_KeyValue, ll[i].Id__Z_Id));
                }
                alstTrasport.Items = Items;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads every unit from ObjUnitMasterDL and selects the first one, so every call resets
        /// the unit to that default. If there are no units, the combo stays empty and its text is
        /// left as it was.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> ll = new List<UnitMaster>();
                ll = Program.ObjUnitMasterDL.ReadAll();
                // The combo is cleared first, so repeated calls from Clear_GridTextBoxes do not
                // add the units a second time.
                cmbUnit.Items.Clear();
                if (ll.Count > 0)
                {
                    for (int i = 0; i < ll.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(ll[i].Unit__UM_Unit.ToString(), ll[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the item groups (query "G") into cmbGroup and selects the group that matches
        /// Program.oGlobal.ItemGroup. If the global group is 0, the first group is selected
        /// instead. If the global group is set but no loaded group matches, the text is not
        /// changed.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ll = new List<ItemGroup>();
                ll = Program.ObjItemDL.comboItemGrp("G", "");
                if (ll.Count > 0)
                {
                    for (int i = 0; i < ll.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ll[i].Name__IM_ItemName.ToString(), ll[i].Id__IM_ItemId));
                        // Items[i] is the entry that was just added only when cmbGroup starts
                        // empty, so this method expects an empty combo.
                        if (ll[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    // This runs after the loop, so with ItemGroup 0 the first entry wins even if
                    // some group id were also 0.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item list for the group currently selected in cmbGroup. If no group is
        /// selected, the cast reads a null SelectedItem, and the exception goes to the handler
        /// below.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = (gbWork.Location.X + 165);
                alstItem.Y_Axis = (gbWork.Location.Y + 270);
                alstItem.objCmp = Program.MyCmp2;
                // The group filter is the selected combo item's Value, which Fill_ComboItemGrp set
                // to the group id.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                // The search mode comes from the company INI file, section Common, key ItemFilter,
                // with "false" as the default.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion ShowList

        #region bntEvents
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                // Blank fields are written back as "0" so that the conversions below do not throw
                // on empty text. The user then sees the zero prompt instead of an error.
                if (txtQty.Text.ToString() == "")
                {
                    txtQty.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                DialogResult dt = new DialogResult();
                // The check is <= 0, so a negative entry such as -2 also gets the zero-quantity
                // prompt and can be accepted.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    dt = MessageBox.Show("Do You want to allow Zero Qty ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt == DialogResult.No)
                    {
                        txtQty.Focus();
                        return;
                    }
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    dt = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dt == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // New and Edit both call AddItem(0). Any other SaveFlag value leaves the line
                // unadded without a message.
                if (SaveFlag == "New")
                {
                    AddItem(0);
                }
                else if (SaveFlag == "Edit")
                {
                    AddItem(0);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion bntEvents



        /// <summary>
        /// Resets only the item-entry fields after a line is added or an order is saved. The header
        /// fields, which Clear handles, are left as they are.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // Quantity defaults to 1.00 and rate to 0.00, so adding a line without changing
                // the rate brings up the zero-rate prompt.
                txtQty.Text = "1.00";
                alstItem.Clear();
                txtItemRemarks2.Text = "";
                txtItemRemarks.Text = "";
                txtSize.Text = "";
                txtBales.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "0.00";
                // The unit combo is reloaded, which selects the first unit again.
                Fill_ComboUnit();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region functions
        /// <summary>
        /// Resets the order header: the party, agent and transport lists and the text fields. The
        /// advance reference list in ObjInvoice is emptied in place when it exists. The item grid
        /// is not touched here; btnSave_Click clears it separately.
        /// </summary>
        public void Clear()
        {
            try
            {
                // alstcust2 and alstAgent are reset through SelId and SelText, while the other
                // lists use their Clear method.
                alstcust2.SelId = 0;
                alstcust2.SelText = "";
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtCustRefNo.Text = "";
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
                txtParty.Text = "";
                txtBank.Text = "";
                txtdestination.Text = "";
                txtfrom.Text = "";
                txtRemarks2.Text = "";
                txtRemarks3.Text = "";
                // RefD can be null here, so it is checked before Clear is called.
                if (ObjInvoice.RefD != null)
                {
                    ObjInvoice.RefD.Clear();
                }
                txtAdvAmt.Text = "";
                txtTransport.Text = "";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion functions

        /// <summary>
        /// Runs on every change to the invoice number. It looks up the formatted invoice number for
        /// the typed id and copies the typed text into the customer reference. Because of that
        /// copy, the duplicate check in btnSave_Click uses the invoice number as its reference
        /// number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int inv_id = 0;
                // Empty text is looked up as id 0. Text that is not a whole number makes
                // Convert.ToInt32 throw, which goes to the handler.
                if (txtInvNo.Text.Length > 0)
                {
                    inv_id = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(inv_id);
                txtCustRefNo.Text = txtInvNo.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keystrokes so a text box takes only digits, backspace (char 8) and a single
        /// decimal point. For "12" a '.' is accepted, but for "12.5" a second '.' is rejected.
        /// Minus signs and all other characters are always rejected. The check looks at the whole
        /// current text, so a dot inside selected text that would be replaced still blocks a new
        /// dot.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a point, only digits and backspace are allowed.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    // With no point yet, a '.' is allowed along with digits and backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Saves the order in a fixed order of steps, where each failed check shows a message,
        /// focuses the field and returns. The four dates are checked against the license first.
        /// Then the customer, customer1, supplier, supplier1 and agent selections are required, and
        /// a transport for "Out Station". Then come the two duplicate checks, and then the New or
        /// Edit save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                {
                    /*
                    Validation For LicenseDates
                     * */
                    String Licmsg = "";
                    // Each picker is checked on its own, and Licmsg is reset before each check so
                    // that only the current date's message is shown.
                    if (!LorraTor.MyString.Validate_Date_License(dtpEntryDate.Value, ref Licmsg))
                    {
                        MessageBox.Show(Licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpEntryDate.Focus();
                        return;
                    }

                    Licmsg = "";
                    if (!LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref Licmsg))
                    {
                        MessageBox.Show(Licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpOrderDate.Focus();
                        return;
                    }
                    Licmsg = "";
                    if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Licmsg))
                    {
                        MessageBox.Show(Licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpLrDate.Focus();
                        return;
                    }
                    Licmsg = "";
                    if (!LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref Licmsg))
                    {
                        MessageBox.Show(Licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpInvoiceDate.Focus();
                        return;
                    }

                }
                List<IxveRix.Defination.Order> ll = new List<IxveRix.Defination.Order>();
                long k = 0;
                // The selection checks test SelText, not SelId, so a list with text but no id
                // passes.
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
                // Transport is required only when the station text is exactly "Out Station".
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }
                }
                long Cust1AccountId = alstCustomer1.SelId;
                long Supp1AccountId = alstSupplier1.SelId;
                string ORef_No = txtCustRefNo.Text.ToString();

                // ItemId is taken from ObjInvoice before Set_DataObject runs, so it holds the id
                // that the order already had.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // int.Parse throws on an empty or non-numeric invoice number, and the exception
                // goes to the handler. Both duplicate checks pass GvEditId.
                bool Isduplicate1 = ObjOrderDL.IsDuplicate_InvoiceNo("", int.Parse(txtInvNo.Text.ToString()), GvEditId);
                if (Isduplicate1)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;

                }
                int inv = int.Parse(txtInvNo.Text.ToString());
                // The second check matches on customer1 account, supplier1 account and reference
                // number. It uses the same message as the invoice check but focuses alstCustomer1.
                bool Isduplicate = ObjOrderDL.IsDuplicate_Record(Cust1AccountId, Supp1AccountId, ORef_No, GvEditId);
                if (Isduplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;

                }

                // Set_DataObject runs before the item count, bank and bill amount checks below,
                // because they read what it puts into ObjInvoice.
                if (SaveFlag == "New")
                {
                    Set_DataObject();

                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    // For any bank other than ADVANCE, the advance reference list is emptied so
                    // that no advance rows are saved with the order.
                    if (txtBank.Text != "ADVANCE")
                    {
                        if (ObjInvoice.RefD != null)
                        {
                            ObjInvoice.RefD.Clear();
                        }

                    }
                    else
                    {
                        // Only an empty text or exactly "0" is rejected, so a value such as "0.00"
                        // passes this check.
                        if (txtAdvAmt.Text == "0" || txtAdvAmt.Text == "")
                        {
                            MessageBox.Show("You can not save this record your advance amount is nill... select first Direct in bank ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtBank.Focus();
                            return;
                        }
                    }
                    // The bill amount check is made only on the New path.
                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("Can Not Save Zero Amount Bill");
                        return;
                    }


                    // A new order has no WhereCondition and is stamped with the current user and
                    // year. The Edit path sets only the year.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    // Save_Agency's return value decides what follows: a positive value is the
                    // saved order id, 9 is handled as a bill number that already exists, and 0 or
                    // less counts as not saved.
                    k = ObjOrderDL.Save_Agency(ObjInvoice);



                    // With invoice number 105, answering Yes sets the text to 106 and runs the
                    // whole save again, checks included. If 106 also returns 9, the prompt offers
                    // 107.
                    if (k == 9)
                    {
                        String str1 = "Bill No " + inv.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + inv.ToString() + " to " + (inv + 1).ToString() + " ???";

                        switch (MessageBox.Show(str1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (inv + 1).ToString();
                                // The recursive call handles the rest of the save, so this call
                                // returns at once to avoid a second reset and print.
                                btnSave_Click(sender, e);
                                return;

                        }
                    }
                    #region ADVPayment
                    // The advance voucher is saved only after the order, because it takes the new
                    // order id k as both its ReceiptId and its OrderId. This block is reached
                    // only when the bank field reads ADVANCE and k is positive.
                    if (txtBank.Text == "ADVANCE" && k > 0)
                    {
                        // The voucher form is never shown. Its Load and Save handlers are called
                        // directly on the new instance, with the supplier party and the invoice
                        // date passed in through ObjReceipt.
                        ABM_6.Forms.Voucher.frmADVPaymentBRIBERIONew f = new Forms.Voucher.frmADVPaymentBRIBERIONew();

                        f.SaveFlag = "New";
                        f.SaveFlag = "New";
                        f.ReceiptId = Convert.ToInt64(k.ToString());
                        f.OrderId = k;
                        f.ObjReceipt.SupplierAccountId = (long)alstSupplierParty.SelId;
                        f.ObjReceipt.SupplierAccountName = alstSupplierParty.SelText;
                        // Only the date part of the invoice date is kept.
                        f.ObjReceipt.VoucherDate__V_Date = dtpInvoiceDate.Value.Date;
                        // Load runs before Save so that the form sets itself up before the values
                        // above are saved.
                        f.frmADVPaymentBRIBERIONew_Load(sender, e);
                        f.btnSave_Click(sender, e);
                        // InvFlag keeps the voucher form's InvoiceFlag after its save.
                        InvFlag = f.InvoiceFlag;
                    }
                    #endregion ADVPayment
                    // A k of 9 is reported here only if the Yes/No box returns neither answer. Any
                    // other positive k is reported as a success.
                    if (k > 0)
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
                    alstCustParty.Focus();
                }

                else if (SaveFlag == "Edit")
                {
                    // ItemId is read again from ObjInvoice, which gives the same value as the read
                    // before the duplicate checks.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    Set_DataObject();

                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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

                    ObjInvoice.SaveFlag = "Edit";
                    // The update is aimed at the current record through IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    k = ObjOrderDL.Save_Agency(ObjInvoice);

                    // On the Edit path a clash on the bill number only shows a message; no new
                    // number is offered.
                    if (k == 9)
                    {
                        String str1 = "Bill No " + inv.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(str1);
                        txtInvNo.Focus();
                        return;
                    }
                    // On edit the voucher is still created with SaveFlag New, so each edit saved
                    // with ADVANCE goes through the voucher form's New save again, when the update
                    // succeeded.
                    if (txtBank.Text == "ADVANCE" && k > 0)
                    {
                        ABM_6.Forms.Voucher.frmADVPaymentBRIBERIONew f = new Forms.Voucher.frmADVPaymentBRIBERIONew();

                        f.SaveFlag = "New";
                        f.SaveFlag = "New";
                        f.ReceiptId = Convert.ToInt64(k.ToString());
                        f.OrderId = k;
                        f.ObjReceipt.SupplierAccountId = (long)alstSupplierParty.SelId;
                        f.ObjReceipt.SupplierAccountName = alstSupplierParty.SelText;
                        f.ObjReceipt.VoucherDate__V_Date = dtpInvoiceDate.Value.Date;
                        f.frmADVPaymentBRIBERIONew_Load(sender, e);
                        f.btnSave_Click(sender, e);
                        InvFlag = f.InvoiceFlag;
                    }
                    // After a successful update the form is closed. A negative k gives no message
                    // on this path.
                    if (k > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Close();
                    }
                    else if (k == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The reset and print prompt run after both branches when the save succeeded, and
                // are reached only when neither branch has returned early. InvoiceId is then k.
                if (k <= 0)
                {
                    return;
                }
                // Order matters here: the header and item fields are reset, then the next free
                // invoice number is fetched, and setting txtInvNo raises txtInvNo_TextChanged,
                // which refreshes the invoice number and the reference fields.
                Clear();
                Clear_GridTextBoxes();
                inv = 0;
                inv = ObjOrderDL.GetInvNo();
                txtInvNo.Text = inv.ToString();

                // blnGridChanged is cleared before the rows and columns are removed, so the grid
                // recalculation in dataGridView1_CurrentCellChanged does not run against an empty
                // grid while it is rebuilt.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();
                alstCustParty.Focus();

                Int64 InvoiceId = k;

                DialogResult dt = new DialogResult();
                // Answering No returns before the End log line, which is written only after a
                // print.
                dt = MessageBox.Show("Do You want to Print  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dt == DialogResult.No)
                {
                    return;
                }
                else
                {
                    Direct_Print(InvoiceId);
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the print data for one order and sends it to the "OrderD.Rpt" report. The
        /// report rows are deleted first (Delete_rpt_invoice(0)), then filled from order InvoiceId.
        /// The report gets the machine id as its first parameter. When the preview box is
        /// unchecked, the report goes straight to the printer; otherwise it opens in the viewer.
        /// </summary>
        public void Direct_Print(Int64 InvoiceId)
        {
            try
            {
                // The delete has to come before the insert, so that the report reads only this
                // order's rows.
                int del = ObjOrderDL.Delete_rpt_invoice(0);
                string Print = ObjOrderDL.InsertData_FromOrder_Torpt_invoice_BRIBERIO(InvoiceId);

                string RptName = "";
                RptName = "OrderD.Rpt";
                rptViewerCustomer u = new rptViewerCustomer();
                u.ReportName = RptName.ToString();
                u.ReportPath = Program.oGlobal.RptPath;
                // The parameter count is 3 and the array has 10 slots, but only slot 0 is filled
                // on both paths.
                u.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // The direct print uses the local item array, while the preview sets the viewer's
                // own item array before Show.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    // The viewer window is shown without being waited for, so Direct_Print returns
                    // while the preview is still open.
                    u.item[0] = Program.oGlobal.MacId.ToString();
                    u.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs both duplicate checks and shows a message for each one that fails, so the user can
        /// see two messages. It returns false if either check fails or anything throws. Unlike
        /// btnSave_Click, it passes ItemId, not GvEditId, and it checks the reference number before
        /// the invoice number.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {

                long Cust1AccountId = alstCustomer1.SelId;
                long Supp1AccountId = alstSupplier1.SelId;
                string Order_Ref_No = txtCustRefNo.Text.ToString();
                bool blnReturn = true;
                // blnReturn starts true and is only ever set to false, so a second check that
                // passes cannot undo a failure from the first.
                bool isDuplicate = ObjOrderDL.IsDuplicate_Record(Cust1AccountId, Supp1AccountId, Order_Ref_No, ItemId);
                if (isDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    blnReturn = false;
                }

                // An empty or non-numeric invoice number makes int.Parse throw, and the method
                // then returns false through the handler.
                isDuplicate = ObjOrderDL.IsDuplicate_InvoiceNo("", int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (isDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnReturn = false;
                }
                return blnReturn;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// While blnGridChanged is set, every move of the current cell recalculates the grid with
        /// AmiGridView.InvoiceGridCalculateForBRIBERIO. The values in columns 28 and 35 of the last
        /// row are then copied into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag lets btnSave_Click rebuild the grid without a recalculation running.
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int tr = dataGridView1.Rows.Count;
                    // The last row is Rows.Count - 1. With no rows the index is -1, and with an
                    // empty cell Value is null; both throw and go to the handler.
                    txtP.Text = dataGridView1[28, tr - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, tr - 1].Value.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion events

    }
}
