/*
 * Copies what the user has entered on the purchase form into ObjInvoice and its item list, fills
 * the grid and combo boxes that the entry screen uses, and adds or replaces one item row from the
 * entry text boxes. Fillgv and SetAddItemNew write item rows to dataGridView1, and Set_DataObject
 * reads them back. All three use the same column slots: 0 serial, 4 item id, 5 item name, 10 the
 * "I" row marker, 28 pieces, 29 metres, 31 rate type, 34 rate and 35 subtotal. AddColumns must run
 * first, because it builds the grid and hides row 0, so item rows start at index 1. Each method
 * catches its own exceptions and logs them, so a failure leaves any partial changes in place and
 * does not reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using ABM6_Account;
using ABM6_Voucher;
using ObbeNix;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using ABM6_Item;
using System.Linq;

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmJobworkPurchaseNew : Form
    {
        #region DataObject

        /// <summary>
        /// Returns true once the header, the totals and every "I" grid row have been copied into
        /// ObjInvoice. It returns false when no customer is chosen or when any step throws. A bad
        /// number in txtInvNo or txtpymtdays, for example, makes Int32.Parse throw, and the catch
        /// block shows and logs the message before returning false. Callers should save only on
        /// true, because on false ObjInvoice may be half updated.
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // 14-Mar-2015 : Set Common Properties.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                Account ObjAccount = new Account();

                // The customer list must have a selection before anything else is set. Only the
                // user id and year have been written at this point.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return false;
                }

                // This line appends with += to whatever MasterLogString already holds, so text
                // from the check above or from earlier calls stays in the log line.
                MasterLogString += "Master Set_DataObject Start : ";

                //20-Oct-2014 : Set Header Part   
                //------------------------------
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                // Both the customer and the supplier ids are taken as they stand. Only the
                // customer list is checked for a selection.
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws here, so the method returns false
                // through the catch block.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                // The delivery-paid flag is not read from a control. It takes the form's
                // ProcessStockSaveFlag value at the moment of the call.
                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // EntryDate is set only for a new invoice, so an edit keeps its first entry time.
                // ModifiedDate is set on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // The time of day is dropped, so only the calendar date is stored. The date is
                // taken directly from the picker, so it does not depend on the current culture.
                DateTime mdate = dtpDate.Value.Date;
                ObjInvoice.Date__IM_Date = mdate;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                // The challan ids come from the form field strJobworkId, not from a text box.
                ObjInvoice.ChallanId__IM_ChallanIds = strJobworkId;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // The challan and LR dates keep only their calendar date, like the invoice date.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());

                // The TDS account id is written to both TDSAccId and OrderId. When the list is
                // empty, both keep their earlier values. The cast assumes an item is selected,
                // because a null SelectedItem throws and the call returns false.
                if (cmbTDS.Items.Count > 0)
                {
                    ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                    ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                }

                // The customer account is read again from the data layer only to get its printing
                // address for the invoice.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));


                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                //24-Dec-2016 : Set CashCredit Property
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The purchase account id is parsed from the selected entry of cmbsales, so
                // fill_comboSales must have put at least one account in it.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal and
                // SetAddLess run.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // These run before RefAmt and the Cleared flag are set, so both of those see
                // whatever bill amount the two calls leave in BillAmt.
                SetChargesAndTotal();
                SetAddLess();

                //12-01-2014  - Set RefAmt
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.BillAmt__IM_BillAmt;

                // RefAmt copies the bill amount. Cleared is "F" while the bill is more than the
                // amount received. With a bill of 1000 and 600 received it is "F", and with 1000
                // received it is "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //06-Jan-2014 : Remove Old Item List
                //-----------------------------------
                int intCtrItem = ObjInvoice.InvoiceItemDetail.Count;
                // The old item list is emptied from the last index down to 0, so each removal
                // leaves the lower indexes valid. The list is then rebuilt from the grid in full.
                if (intCtrItem > 0)
                {
                    for (int i = intCtrItem - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmJobworkPurchaseNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is scanned, but only rows marked "I" in column 10 become
                // transactions. The hidden row 0 and any other rows are skipped.
                for (int ctr = 0; ctr < dataGridView1.Rows.Count; ctr++)
                {
                    if (dataGridView1[10, ctr].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjInvoiceBase = new PurchaseTransaction();

                        ObjInvoiceBase.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, ctr].Value.ToString() + " ,";

                        ObjInvoiceBase.Id__IT_Id = Convert.ToInt64(dataGridView1[1, ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, ctr].Value.ToString() + " ,";

                        ObjInvoiceBase.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, ctr].Value.ToString() + " ,";

                        ObjInvoiceBase.ItemName = dataGridView1[5, ctr].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, ctr].Value.ToString() + " ,";

                        // Column 31 holds the rate type: "M" for metres, and anything else for
                        // pieces.
                        ObjInvoiceBase.RateType__IT_RateType = dataGridView1[31, ctr].Value.ToString();


                        ObjInvoiceBase.Desc1__IT_Desc1 = dataGridView1[6, ctr].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, ctr].Value.ToString() + " ,";

                        ObjInvoiceBase.Desc2__IT_Desc2 = dataGridView1[7, ctr].Value.ToString();
                        if (dataGridView1[21, ctr].Value != null)
                        {
                            ObjInvoiceBase.Remark1__IT_Remark1 = dataGridView1[21, ctr].Value.ToString();
                        }

                        ObjInvoiceBase.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, ctr].Value.ToString() + " ,";

                        // Mtrs is set only when column 29 has text. Otherwise it keeps the default
                        // value of the new transaction object.
                        if (dataGridView1[29, ctr].Value != null && dataGridView1[29, ctr].Value.ToString() != "")
                        {
                            ObjInvoiceBase.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, ctr].Value.ToString());
                        }

                        // The stock quantity follows the rate type. A row with type "M", 10 pieces
                        // and 25.5 metres stocks 25.5, while type "P" stocks 10.
                        if (dataGridView1[31, ctr].Value.ToString() == "M")
                        {
                            ObjInvoiceBase.StockQty__IT_StockQty = ObjInvoiceBase.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjInvoiceBase.StockQty__IT_StockQty = ObjInvoiceBase.Pcs__IT_Pcs;
                        }

                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, ctr].Value.ToString() + " ,";
                        if (dataGridView1[29, ctr].Value != null && dataGridView1[29, ctr].Value.ToString() != "")
                        {
                            // InvQty is read from column 29, the same metres column as Mtrs. It is
                            // left unset when that cell is empty.
                            ObjInvoiceBase.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[29, ctr].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, ctr].Value.ToString() + " ,";

                        ObjInvoiceBase.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, ctr].Value.ToString() + " ,";

                        ObjInvoiceBase.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, ctr].Value.ToString() + " ,";

                        // Rows are added in grid order, so the transactions keep the serial
                        // numbers that column 0 shows.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceBase);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // TransactionLogString is not reset inside the loop, so each write also
                        // repeats the text of every earlier item row.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);


                    }// end of code If dataGridView1[10, ctr].Value.ToString() = "I" Then
                }// end of code For ctr = 0 To dataGridView1.Rows.Count - 1 

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Loads the stored transactions for one invoice id into the grid as "I" rows, starting at
        /// index 1 below the hidden row 0. It then runs the grid's invoice calculation.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> lstItem = new List<PurchaseTransaction>();
                lstItem = ObjPurchaseDL.Read_TransactionNew(Id);

                // blnGridChanged stays false for the whole fill and is set back to true at the
                // end. If an exception is thrown, the catch block does not restore it, so it stays
                // false.
                blnGridChanged = false;

                for (int i = 0; i <= lstItem.Count - 1; i++)
                {
                    // Row i of the list goes to grid row i + 1 with serial number i + 1. Three
                    // stored items fill rows 1 to 3, numbered 1, 2 and 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;

                    // A transaction with no group number (0 or less) takes the group currently
                    // selected in cmbGroup. That combo must have a selection, or the cast throws.
                    if (lstItem[i].GroupNo > 0)
                    {
                        dataGridView1[2, i + 1].Value = lstItem[i].GroupNo;
                        dataGridView1[3, i + 1].Value = lstItem[i].GrpName;
                    }
                    else
                    {
                        dataGridView1[2, i + 1].Value = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                        dataGridView1[3, i + 1].Value = cmbGroup.Text;
                    }
                    // Item id 0 is replaced by the global default purchase item id. The name shown
                    // is looked up from alstItem's current selection.
                    if (lstItem[i].ItemId__IT_ItemId.ToString() == "0")
                    {
                        dataGridView1[4, i + 1].Value = Program.oGlobal.DefaultPurchaseItem.ToString();
                        dataGridView1[5, i + 1].Value = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    }
                    else
                    {
                        dataGridView1[4, i + 1].Value = lstItem[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = lstItem[i].ItemName.ToString();
                    }

                    // The "I" marker is what Set_DataObject and SetAddItemNew use to recognise
                    // item rows.
                    dataGridView1[10, i + 1].Value = "I";

                    //2-jan-2014 : Activate Item Remarks
                    //---------------------------------------
                    dataGridView1[6, i + 1].Value = lstItem[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstItem[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstItem[i].Remark1__IT_Remark1;

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstItem[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstItem[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstItem[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = lstItem[i].RateType__IT_RateType;
                    dataGridView1[32, i + 1].Value = lstItem[i].StockQty__IT_StockQty.ToString();
                    // Column 32 is assigned twice, and the second assignment wins, so the column
                    // ends up holding InvQty, not StockQty.
                    dataGridView1[32, i + 1].Value = lstItem[i].InvQty__IT_InvQty.ToString();

                    dataGridView1[34, i + 1].Value = lstItem[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstItem[i].SubTotal__IT_SubTotal.ToString();

                    // On each pass, txtP and txtTotal are set from columns 28 and 35 of the grid's
                    // last row. After the loop they show that row's values.
                    int ctr = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, ctr - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, ctr - 1].Value.ToString();
                }

                // The grid totals are calculated once, after every row is in place.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets a numeric text box accept only digits, backspace (code 8) and a single decimal
        /// point. It works by setting e.Handled to true to reject a key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole text, not at the selection. With "12" a '.' is
                // accepted, but with "12.5" a second '.' is rejected. Minus signs and other keys
                // are rejected in both cases.
                if (t.Text.Contains('.') == true)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print preview check box from the PrintPreview key in the PurchasejobworkNew
        /// section of the company INI file. When the key is missing, the default is "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "PrintPreview", "T");
                // Only "T" and "F" change the box. Any other stored value leaves it as it was.
                if (PrintFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintFlag == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with no more than the jobwork purchase account and the packing account,
        /// picked from the accounts of the purchase and direct expense groups, and selects the
        /// first one.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {


                cmbsales.Items.Clear();

                string acctype = "0";

                acctype = Program.oGlobal.jobworkpurchaseAcc.ToString();

                List<Account> lststaff = new List<Account>();

                // The two group numbers are joined with a comma into one string, so a single call
                // reads the accounts of both groups.
                string temp = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpDirectExp.ToString();

                lststaff = Program.ObjAccountDL.ReadAllAccountByGroupNo(temp, "", "", "");
                if (lststaff.Count > 0)
                {
                    for (int i = 0; i <= lststaff.Count - 1; i++)
                    {
                        // Ids are compared as strings. The two tests are separate, so an account
                        // that matches both the jobwork purchase id and the packing id is added
                        // twice.
                        if (lststaff[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(lststaff[i].Name__AM_AccName.ToString(), lststaff[i].Id__AM_AccId));
                        }
                        if (lststaff[i].Id__AM_AccId.ToString() == Program.oGlobal.PckingAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(lststaff[i].Name__AM_AccName.ToString(), lststaff[i].Id__AM_AccId));
                        }

                    }

                    // The warning appears only when accounts were read but none of them matched.
                    // If the groups have no accounts at all, the combo stays empty and no warning
                    // is shown.
                    if (cmbsales.Items.Count > 0)
                    {
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                    else
                    {
                        MessageBox.Show("Set Variable - Jobwork Purchase A/C OR Packing A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Fills cmbTDS with every account in the TDS group and selects the first one by its text.
        /// An empty group leaves the combo empty, and Set_DataObject then leaves the TDS ids unset.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {


                cmbTDS.Items.Clear();

                string acctype = "0";

                acctype = Program.oGlobal.GrpTdsGroup.ToString();

                List<Account> lststaff = new List<Account>();

                lststaff = Program.ObjAccountDL.ReadAllAccountByGroupNo(acctype.ToString(), "", "", "");

                if (lststaff.Count > 0)
                {
                    for (int i = 0; i <= lststaff.Count - 1; i++)
                    {
                        // The contact person field of each account and a 0 are passed as the third
                        // and fourth values of the list item.
                        cmbTDS.Items.Add(new AmisysItem(lststaff[i].Name__AM_AccName.ToString(), lststaff[i].Id__AM_AccId, lststaff[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    cmbTDS.Text = cmbTDS.Items[0].ToString();

                }

            }
            catch (Exception ex)
            {
                // Unlike the other fill methods, this one only logs its errors and shows no
                // message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Appends a "--ALL--" entry with value 0 and then one entry for each item group to
        /// cmbGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                List<ItemGroup> lstMaster = new List<ItemGroup>();

                lstMaster = Program.ObjItemDL.ComboItemGroup();

                // The list is not cleared first, so each call appends another "--ALL--" entry and
                // another full set of groups.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (lstMaster.Count > 0)
                {
                    for (int i = 0; i <= lstMaster.Count - 1; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstMaster[i].Name__IM_ItemName.ToString(), lstMaster[i].Id__IM_ItemId));
                    }
                    // The first entry, "--ALL--", is selected only when at least one group exists.
                    // Otherwise nothing is selected, and Fillgv's fallback to
                    // cmbGroup.SelectedItem would throw.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds dataGridView1 from nothing, using the saved layout for the PurchasejobworkNew
        /// screen. This must run before any item rows are added or loaded.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();
                // Rows are cleared before columns, and both are cleared before the layout call, so
                // no old row or column is left behind.
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                // The layout call must also create rows, because row 0 is read right after it. If
                // no rows exist, the access throws and is logged, with blnGridChanged already set
                // back to true.
                AmiGridView.SetGridViewInvoice("PurchasejobworkNew", "JobworkChargesId", ref dataGridView1);

                blnGridChanged = true;

                // Row 0 is hidden, so item rows start at index 1. Fillgv and SetAddItemNew both
                // depend on this.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks whether a duplicate item is allowed. The answer is not passed back, so on either
        /// answer the method simply ends.
        /// </summary>
        public void Duplicate_ItemEntry()
        {

            try
            {
                DialogResult DR = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (DR == DialogResult.No)
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Checks the entry boxes and then writes one item row to the grid. When Flag is "N" it
        /// inserts a new row below the existing item rows. Otherwise it overwrites row IntRow. It
        /// then resets the entry area for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                // An item must be chosen. SelId 0 means no selection.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }

                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }

                // The zero check uses metres only when the unit text, changed to upper case, is
                // "MTRS". The rate type and quantity tests below look for exactly "PCS", and they
                // treat any other text as metres.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult DRzero = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DRzero == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult DRzero = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DRzero == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // Zero or negative quantities and rates are accepted only after the user answers
                // Yes. Answering No puts focus back on the box in question.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult DRzero = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DRzero == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int row = 1;
                string Exists = "";

                int ctr = dataGridView1.Rows.Count;
                // The scan covers only rows 0 to Rows.Count - 35. With 40 rows it checks rows 0 to
                // 5, and with fewer than 35 rows it checks none. Row IntRow is skipped, so an
                // edited row does not match itself.
                for (int i = 0; i < ctr - 34; i++)
                {

                    // A row counts as a duplicate only when it is marked "I" and its column 4
                    // equals the chosen item id, compared as strings.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Exists = "T";
                        }

                    }


                } //CHECK EXISTING END 

                if (Exists.ToString() == "T")
                {
                    DialogResult DR = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (DR == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // For a new row, the insert position is 1 plus the number of "I" rows. With items
                // in rows 1 to 3, the new row goes in at 4, just below them.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            row += 1;
                        }
                    }

                    dataGridView1.Rows.Insert(row, 1);
                }
                else
                {
                    // In edit mode the chosen row is overwritten in place, so its serial number
                    // becomes its row index.
                    row = IntRow;
                }

                dataGridView1[0, row].Value = row;
                // Column 1 gets the customer id here. Fillgv writes the invoice id into the same
                // column.
                dataGridView1[1, row].Value = alstCustomer.SelId;
                dataGridView1[2, row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, row].Value = alstItem.SelId;
                dataGridView1[5, row].Value = alstItem.SelText;
                // The design list's id and text go into columns 6 and 7, the columns that
                // Set_DataObject saves as Desc1 and Desc2.
                dataGridView1[6, row].Value = alstDesign.SelId;
                dataGridView1[7, row].Value = alstDesign.SelText;

                dataGridView1[10, row].Value = "I";

                dataGridView1[28, row].Value = txtPcs.Text.ToString();

                // The rate type is "P" only for exactly "PCS". Every other unit text stores "M",
                // which makes Set_DataObject stock the metres value.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, row].Value = "P";
                }
                else
                {
                    dataGridView1[31, row].Value = "M";
                }

                // Column 32 holds the quantity for the chosen unit: pieces for "PCS", and metres
                // for anything else.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, row].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, row].Value = txtMeterQty.Text.ToString();
                }

                // Columns 33 and 29 always get the pieces and metres text, whatever unit is
                // chosen.
                dataGridView1[33, row].Value = txtPcs.Text.ToString();
                dataGridView1[29, row].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, row].Value = txtRate.Text;

                //---------------------
                double pcs;
                double rate, sub_total;

                // The subtotal is quantity times rate in the chosen unit. 10 pieces at 25 gives
                // 250, and 12.5 metres at 40 gives 500.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    pcs = Convert.ToDouble(txtPcs.Text);
                    rate = Convert.ToDouble(txtRate.Text);
                    sub_total = pcs * rate;

                    dataGridView1[35, row].Value = sub_total.ToString();
                }
                else
                {
                    double mtrs = 0;
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        mtrs = Convert.ToDouble(txtMeterQty.Text);
                    }
                    rate = Convert.ToDouble(txtRate.Text);
                    sub_total = mtrs * rate;

                    dataGridView1[35, row].Value = sub_total.ToString();
                }
                //---------------------

                //ACTIVATE ITEM REMARKS
                //---------------------
                dataGridView1[21, row].Value = txtItemRemarks.Text;

                // The current cell is moved to the last row and then to the written row, so the
                // written row ends up as the current row.
                dataGridView1.CurrentCell = dataGridView1[0, (dataGridView1.Rows.Count - 1)];
                dataGridView1.CurrentCell = dataGridView1[0, row];

                // txtP and txtTotal show columns 28 and 35 of the grid's last row, not those of
                // the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Flag is set back to "N" and the button text to "&Add", and the entry boxes are
                // cleared, so the next call inserts a new row unless edit mode is chosen again.
                Flag = "N";

                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
