/*
 * Gathers the sales invoice form's header controls and item grid into the shared ObjInvoice before
 * saving. It also holds helpers that reset fields, fill the cash/credit choice, filter numeric
 * keystrokes and react to changes of the invoice number and order selection. SetDataObject reads
 * text boxes, combo boxes and an account lookup into ObjInvoice, calls SetChargesAndTotal, then
 * rebuilds InvoiceItemDetail from grid rows whose column 10 holds "I". Form-level fields such as
 * SaveFlag, DirectFlag, EditItemFalg, strchallanid and DeleteFlag are read and written across
 * these methods, so what each method does depends on which handlers ran before it. Each method
 * catches any exception, shows it in a message box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceNew : Form
    {
        /// <summary>
        /// Resets the agent, customer and haste pickers to id 0 with empty text and blanks the
        /// free-text header fields. The invoice number, prefix, dates, combo boxes and grid are
        /// left as they are.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtremarks.Text = "";
                txtchallanno.Text = "";
                txtLRno.Text = "";
                txtorderno.Text = "";
                txtpymtdays.Text = "";
                txtSuffix.Text = "";
                // Focus moves to the customer picker so the next entry starts there. The bale
                // count is then set to "1" rather than blanked, so SetDataObject has a number to
                // parse.
                alstCustomer.Focus();
                txtNoOfBales.Text = "1";
                txtCity.Text = "";

            }
            catch (Exception ex)
            {
                // The log line holds the form name, the running method's name read by reflection,
                // and the exception's message and source; every catch block below builds it the
                // same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the form into ObjInvoice and returns Result. Result starts false and is set only
        /// for grid item rows that are not added to the item list, so the return value is the
        /// verdict of the last such row. It is false when every item row was added or there were
        /// none.
        /// </summary>
        public bool SetDataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Result = false;
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which sends the
                // method to the catch block before any grid row is read.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // The customer's account is read by the selected id so that the printing address
                // on file is copied to the invoice.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Each combo item is cast to Weldano.AmisysItem and its Value is parsed as an int.
                // A combo with no selection gives a null SelectedItem, so reading Value throws.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((Weldano.AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.Tax3AccId__IM_Tax3AccId = int.Parse(((Weldano.AmisysItem)cmbTax3.SelectedItem).Value.ToString());
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.TransportName = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtremarks.Text;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // The bale count is set only when the box is not empty. Convert.ToInt16 caps it at
                // 32767 and throws OverflowException above that, before the value is widened to
                // long.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale =(long)Convert.ToInt16(txtNoOfBales.Text.ToString());
                }
                // Any text other than exactly "Cash Sale", including an empty combo, is recorded
                // as Credit.
                if (cmbcash.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // NetAmt takes ReceivedAmount as ObjInvoice holds it at this point, before
                // SetChargesAndTotal runs further down.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo =txtInvoiceNo.Text;
                // EntryDate is stamped only for a new invoice, so an edit keeps the first entry
                // time, while ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
               
                // Convert.ToDateTime parses the picker's displayed text in the current culture, so
                // the result holds only what that text shows.
                ObjInvoice.Date__IM_Date =Convert.ToDateTime(dtpInvoiceDate.Text);
                ObjInvoice.ChallanNo__IM_ChallanNo = txtchallanno.Text;
                // Taking the date part drops the time part.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
               
                ObjInvoice.LRNo__IM_LRNo = txtLRno.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLRDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtorderno.Text;
                ObjInvoice.OrderDate__IM_OrderDate =dtporderdate.Value.Date;
                // The "----" item stands for no order. RNo is then not touched and keeps whatever
                // ObjInvoice already held; payment days below work the same way when their box is
                // empty.
                if (cmbOANo.Text != "----")
                {
                    ObjInvoice.Rno__IM_RNo = cmbOANo.Text;
                }
                if (txtpymtdays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text);
                }   
                // OrderId is read from the selected item even when "----" is chosen, so that
                // item's own Value is stored in that case.
                ObjInvoice.OrderId__IM_OrderId =((Weldano.AmisysItem)cmbOANo.SelectedItem ).Value;
                // When DirectFlag is "F", no challan list is built and DirectInvoicechallanid
                // keeps the value it had before.
                if (DirectFlag == "F")
                {
                }
                else
                {
                    int q = 0;
                    string ff;
                    // Builds a comma-separated list of the challan ids (column 8) for item rows
                    // that have a nonzero quantity in column 28 or the flag in column 36 set. An
                    // id already present in the list is not appended again; the commas around it
                    // make the search match whole ids only, so "2" is still added after "12,".
                    for (q = 0; q < dataGridView1.Rows.Count; q++)
                    {
                        // Column 10 is read with ToString and no null check, so it must hold a
                        // value on every row. Rows with any marker other than "I" are ignored.
                        if (dataGridView1[10, q].Value.ToString() == "I")
                        {
                            if (Convert.ToDouble(dataGridView1[28, q].Value.ToString()) != 0 || Convert.ToBoolean(dataGridView1[36, q].Value.ToString()))
                            {
                                ff = dataGridView1[8, q].Value.ToString();
                                if (("," + strchallanid).Contains("," + ff + ","))
                                {

                                }
                                else
                                {
                                    // Within this method strchallanid is only appended to, never
                                    // cleared, so the list grows from whatever the field held on
                                    // entry.
                                    strchallanid = strchallanid + ff + ",";
                                }
                            }
                        }
                    }
                    // The trailing comma is trimmed, so "12,5," becomes "12,5". An empty list is
                    // skipped, because Remove at index -1 would throw.
                    if (strchallanid != "")
                    {
                        strchallanid = strchallanid.Remove(strchallanid.Length - 1, 1);
                    }
                    DirectInvoicechallanid = strchallanid.ToString();
                }
                ObjInvoice.Type__IM_Type = "I";
                SetChargesAndTotal();
                // Cleared reads BillAmt after SetChargesAndTotal has run. For example, a bill of
                // 1000 with 600 received gives "F", and 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //For delete Invoice Items detail if any
                Int32 RowCount = ObjInvoice.InvoiceItemDetail.Count;
                // Removing from the last index down to 0 empties the list without shifting the
                // entries still to be visited.
                if (RowCount > 0)
                {
                    for (Int32 i = RowCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // First pass: counts item rows whose column 36 is true and whose column 15 has no
                // 'T', but only while txtTotal reads exactly "0". Any other total leaves count at
                // 0. The count feeds the Result decision further down.
                int count = 0; int l = 0; string remval;
                for (l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    if (dataGridView1[10, l].Value.ToString() == "I")
                    {
                        if (dataGridView1[36, l].Value != null && dataGridView1[36, l].Value.ToString() != "")
                        {
                            remval = "";
                            if (dataGridView1[15, l].Value != null && dataGridView1[15, l].Value.ToString() != "")
                            {
                                remval = dataGridView1[15, l].Value.ToString();
                            }
                            // Convert.ToBoolean accepts "True" or "False" in any letter case and
                            // throws FormatException on any other text.
                            if (!((remval.Contains('T'))) && Convert.ToBoolean(dataGridView1[36, l].Value.ToString()) == true)
                            {
                                if (txtTotal.Text == "0")
                                {
                                    count++;
                                }
                            }
                        }
                    }
                }

              // Second pass: balcnt counts the same kind of rows whatever txtTotal holds. Column
              // 36 is not checked for null or empty here, so such a cell makes ToString or
              // Convert.ToBoolean throw.
              int balcnt = 0;
                l = 0;
                for (l = 0; l < dataGridView1.Rows.Count; l++)
                {
                    if (dataGridView1[10, l].Value.ToString() == "I")
                    {
                        remval = "";
                        if (dataGridView1[15, l].Value != null && dataGridView1[15, l].Value.ToString() != "")
                        {
                            remval = dataGridView1[15, l].Value.ToString();
                        }
                        if (!((remval.Contains('T'))))
                        {

                            if (Convert.ToBoolean(dataGridView1[36, l].Value.ToString()) == true)
                            {
                                balcnt++;
                            }
                        }
                    }
                }

                // Third pass builds the item list. A row is added when its column 28 quantity is
                // not zero, or when column 36 is true and column 15 has no 'T'. Because && binds
                // tighter than ||, a nonzero quantity is enough on its own.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    remval = "";
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        remval = dataGridView1[15, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString())!=0 || !((remval.Contains('T'))) && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                        {
                            ResultFlag = false;
                          
                            //For Items Calculation
                            ABM6_Invoice.Defination.InvoiceTransaction InvoiceItems = new ABM6_Invoice.Defination.InvoiceTransaction();
                            // Serial number, row id and item id come from columns 6, 1 and 4 and
                            // throw unless the cell holds integer text.
                            InvoiceItems.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            InvoiceItems.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());

                            if (DirectFlag == "F")
                            {
                            }
                            else
                            {
                                // In direct mode ChallanId keeps the transaction's default, which
                                // decides the branches below.
                                InvoiceItems.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                            }
                            // Every row gets the same selected order id, so the order branch below
                            // applies to all rows or to none.
                            InvoiceItems.OrderId__IT_OrderId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;
                            InvoiceItems.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());

                            if (InvoiceItems.OrderId__IT_OrderId != 0)
                            {
                                if (InvoiceItems.ChallanId__IT_ChallanId != 0)
                                {
                                    double Dalreadybill = 0, Dprsntbill = 0, Dord = 0, Dfbill = 0;
                                    Dalreadybill = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                    Dprsntbill = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                    Dord = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    Dfbill = Dprsntbill + Dord;
                                    // Cleard stays unset when column 19 is zero or less. Otherwise
                                    // it is "T" once column 19 is at most column 20 plus this
                                    // row's quantity: 50 against 30 + 20 gives "T", and 50 against
                                    // 30 + 10 gives "F". Extra3 follows Cleard.
                                    if (Dalreadybill > 0)
                                    {
                                        if (Dalreadybill <= Dfbill)
                                        {
                                            InvoiceItems.Cleard = "T";
                                            InvoiceItems.Extra3__IT_Extra3 = "T";
                                        }
                                        else
                                        {
                                            InvoiceItems.Cleard = "F";
                                            InvoiceItems.Extra3__IT_Extra3 = "F";
                                        }
                                    }
                                }

                                else
                                {
                                    double orderqty = 0, Dalreadybilled = 0, Dordeasc = 0, Dfcltiveval = 0;
                                    orderqty = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                    Dalreadybilled = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                    Dordeasc = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    Dfcltiveval = Dalreadybilled + Dordeasc;
                                    // The row clears when the column 17 value is at most column 18
                                    // plus this quantity. For example, 100 with 60 and quantity 40
                                    // gives 100 <= 100 and "T", while quantity 30 gives "F".
                                    if (orderqty <= Dfcltiveval)
                                    {
                                        InvoiceItems.Cleard = "T";
                                        InvoiceItems.Extra3__IT_Extra3 = "T";
                                    }
                                    else
                                    {
                                        InvoiceItems.Cleard = "F";
                                        InvoiceItems.Extra3__IT_Extra3 = "F";
                                    }
                                }
                            }
                            // With a challan but no order, the same column 19 test runs with no
                            // positive check and leaves Extra3 unset. A zero in column 19
                            // therefore gives "T" whenever column 20 plus the quantity is not
                            // negative.
                            if (InvoiceItems.OrderId__IT_OrderId == 0 && InvoiceItems.ChallanId__IT_ChallanId != 0)
                            {
                                double Dalreadybill1 = 0, Dprsntbill1 = 0, Dord1 = 0, Dfbill1 = 0;
                                Dalreadybill1 = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                Dprsntbill1 = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                Dord1 = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                Dfbill1 = Dprsntbill1 + Dord1;
                                if (Dalreadybill1 <= Dfbill1)
                                {
                                    InvoiceItems.Cleard = "T";
                                }
                                else
                                {
                                    InvoiceItems.Cleard = "F";
                                }
                            }
                            InvoiceItems.ItemName = dataGridView1[5, i].Value.ToString();
                            // Optional text columns are copied only when they are neither null nor
                            // empty; otherwise the transaction keeps its defaults. Columns 31, 34
                            // and 35 further down have no such guard and throw if null.
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                InvoiceItems.Desc2__IT_Desc2= dataGridView1[7, i].Value.ToString();
                            }

                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                            {
                                InvoiceItems.Extra4__IT_Extra4 =dataGridView1[9, i].Value.ToString();
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                InvoiceItems.Desc3__IT_Desc3= dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                InvoiceItems.Pcs__IT_Pcs= Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }

                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                // int.Parse throws when column 30 holds non-integer text.
                                InvoiceItems.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                            }
                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                InvoiceItems.Extra2__IT_Extra2 = dataGridView1[29, i].Value.ToString();
                            }
                            
                            InvoiceItems.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            InvoiceItems.Rate__IT_Rate =Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            InvoiceItems.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                            // ManualCleared and Extra1 are set only when column 36 has a value.
                            // The match on "True" is case-sensitive, unlike the Convert.ToBoolean
                            // checks in the passes above, so any other spelling falls to the "F"
                            // branch.
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                if (dataGridView1[36, i].Value.ToString() == "True")
                                {
                                    remval = "";
                                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                    {
                                        remval = dataGridView1[15, i].Value.ToString();
                                    }
                                    if (!((remval.Contains('T'))))
                                    {
                                        InvoiceItems.ManualCleared = "T";
                                        InvoiceItems.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        InvoiceItems.ManualCleared = "F";
                                        InvoiceItems.Extra1__IT_Extra1 = " F ";
                                    }
                                }
                                else
                                {
                                    InvoiceItems.ManualCleared = "F";
                                    InvoiceItems.Extra1__IT_Extra1 = "F";
                                }
                            }
                            // Items are added in grid order, and only for rows that met the
                            // condition above.
                            ObjInvoice.InvoiceItemDetail.Add(InvoiceItems);
                        }
                        else
                        {
                            // A row that was not added is skipped when its quantity is zero or
                            // column 36 is false, and either txtTotal and txtP both differ from
                            // "0" or balcnt is positive.
                            if ((((Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0) || Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == false)) && ((txtTotal.Text != "0" && txtP.Text != "0") || balcnt > 0))
                            {
                                continue;
                            }
                            // In Edit mode, any row that reaches this point sets DeleteFlag to
                            // "T"; this method never sets it back.
                            if (SaveFlag == "Edit")
                            {
                                DeleteFlag = "T";
                            }

                            // Example: total "0", P "5" and count 0 gives false, as does total "0"
                            // with count 2. Total "10" with P "0" and balcnt 0 reaches here and
                            // gives true.
                            if (txtTotal.Text == "0" && count > 0 || ((txtTotal.Text == "0") && (txtP.Text != "0" && count == 0)))
                            {
                                Result = false;
                            }
                            else
                            {
                                Result = true;
                            }

                        }
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

       /// <summary>
       /// Rebuilds the two choices and selects the second, so the form starts on "Credit Sale",
       /// which SetDataObject records as Credit.
       /// </summary>
       public void FillCashCredit()
        {
            try
            {
                cmbcash.Items.Clear();

                cmbcash.Items.Add("Cash Sale");
                cmbcash.Items.Add("Credit Sale");

                cmbcash.Text = cmbcash.Items[1].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks a keystroke handled, which discards it, unless it is an ASCII digit (48–57) or
        /// backspace (8). The period (46) is also let through until the box already contains one,
        /// so at most one decimal point can be typed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t,KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the pieces box through KeyPressValidation so it takes only digits, backspace and a
        /// single decimal point.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same digit-and-one-point filter to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each edit of the invoice number fetches the formatted invoice number from
        /// GetInvoiceNumber, copies it to the bale number and writes the plain number to the
        /// challan number. An empty box uses 0. Non-numeric text makes Convert.ToInt32 throw, and
        /// all three fields keep their old values.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Invno = 0;
                if (txtInvNo.Text.Length > 0)
                    Invno = Convert.ToInt32(txtInvNo.Text);
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Invno);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtchallanno.Text = Invno.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid, then loads payment days, transport, order number and date for the
        /// chosen order. For "----" it calls AddColumns, resets both dates to today and blanks the
        /// order number. In both cases it then writes each chosen tax's Text and Value2 into rows
        /// 14, 13 and 12 from the end of the grid.
        /// </summary>
        private void cmbOANo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Int64 CustomerId = 0;

                Clear_GridText(); 

                if(cmbOANo.Text!="----")
                {
                    ABM6_Invoice.Defination.Invoice obj1 = new ABM6_Invoice.Defination.Invoice();
                    // The selected item's Value is stored in CustomerId and passed as the second
                    // argument of the read, together with the customer picker's id.
                    CustomerId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;

                    obj1 = Program.ObjInvoiceDL.ReadOANoWithDataforLornelio(alstCustomer.SelId, Convert.ToInt64(CustomerId));
                    txtpymtdays.Text = obj1.PymtDays__IM_PymtDays.ToString();
                    txtTransport.Text = obj1.TransportName;
                    txtorderno.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text;
                    dtpOADate.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text3;
                    dtporderdate.Text =((Weldano.AmisysItem)cmbOANo.SelectedItem).Text3;
                   
                    // When EditItemFalg is "T" in direct mode, the gate-pass handler reloads the
                    // grid. Otherwise the flag is set to "T", so that selection only arms it and a
                    // later one triggers the reload.
                    if (EditItemFalg == "T" && DirectFlag == "F")
                    {
                        cmbGpNo_SelectedIndexChanged(sender, e);
                    }
                    else
                    {
                        EditItemFalg = "T";
                    }

                }
                else
                {
                AddColumns();
				dtpOADate.Text = System.DateTime.Today.ToShortDateString();
                    dtporderdate.Text = System.DateTime.Today.ToShortDateString();
                    txtorderno.Text = "";
                }
                // A tax combo that reads "---" means no tax, and its row is not written. The fixed
                // offsets need at least 14 grid rows, or the indexer throws.
                if (cmbTax1.Text != "---")
                {
                    dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 14)].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
                if (cmbTax2.Text != "---")
                {
                    dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 13)].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
                if (cmbTax3.Text != "---")
                {
                    dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Text.ToString();
                    dataGridView1[34, (dataGridView1.Rows.Count - 12)].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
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
        /// Runs only in direct mode (DirectFlag "F"). It clears the grid, refills it through
        /// FillGridView when EditFlag is "T", and rewrites the three tax rows in the same way as
        /// the order handler. cmbOANo_SelectedIndexChanged also calls it directly, passing its own
        /// sender and arguments.
        /// </summary>
        private void cmbGpNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DirectFlag == "F")
                {
                    Clear_GridText();

                    if (EditFlag == "T")
                    {
                        FillGridView(); 

                    }
                    if (cmbTax1.Text != "---")
                    {
                        dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                        dataGridView1[34, (dataGridView1.Rows.Count - 14)].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                    }
                    if (cmbTax2.Text != "---")
                    {
                        dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                        dataGridView1[34, (dataGridView1.Rows.Count - 13)].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                    }
                    if (cmbTax3.Text != "---")
                    {
                        dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Text.ToString();
                        dataGridView1[34, (dataGridView1.Rows.Count - 12)].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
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
    }
}
