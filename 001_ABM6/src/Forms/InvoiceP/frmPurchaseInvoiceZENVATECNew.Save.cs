/*
 * Resets and refills the purchase invoice entry form, copies its header controls and item grid
 * into the shared ObjInvoice before a save, filters numeric key presses, and rebuilds the
 * order-dependent lists. SetDataObject reads dataGridView1 by fixed column index: column 10 marks
 * item rows with "I", column 28 holds the received quantity, column 36 a tick value and column 15
 * a flag text tested for 'T'. DirectFlag chooses between one entry picked in cmbGpNo ("F") and
 * challan ids gathered from the grid rows, and those ids feed the ObjPurchaseDL reference lookups.
 * Choosing an order in cmbOANo loads its payment terms and dates, then refills cmbGpNo through
 * FillGPNO or FillGPNoWithOutOrder depending on EditItemFalg, DirectFlag and the EDIT ids.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Invoice;

using ABM6_Account;

using IxveRix;
using ABM6_Challan;
using ABM6_Quote;



#endregion

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmPurchaseInvoiceZENVATECNew : Form
    {
        /// <summary>
        /// Blanks the header fields, shows the order label and hides the gp label, then reloads the
        /// cash/credit, item group, unit and sales lists so the form starts a new entry from the
        /// customer list.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                alstCustomer.Clear();
                alstAgent.Clear();
                // The transport and haste lists are reset by zeroing SelId and blanking SelText,
                // while the customer and agent lists use Clear.
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                txtFrom.Text = "";
               
                txtTo.Text = "";
                txtfromtype.Text = "";
                txtremarks.Text = "";
                txtdocthrough.Text = "";
                txtBoxNo.Text = "";
                txtchallanno.Text = "";
                txtLRno.Text = "";
              
                txtorderno.Text = "";
                txtPaymtDays.Text = "";
                txtPymtterms.Text = "";
                txtSuffix.Text = "";
                txtSuppRefNo.Text = "";
                lblorder.Visible = true;
                lblgp.Visible = false;
                // FillCashCredit leaves "Credit Sale" selected, so a cleared form defaults to
                // credit.
                FillCashCredit();
                Fill_ComboItemGrp();
                Fill_ComboUnit();

                fill_comboSales();

                alstCustomer.Focus();

                alstHaste.SelId = 0;
                alstHaste.SelText = "";
            }
            catch (Exception Ex)
            {
                // Any exception stops the remaining resets at the failing step; the message is
                // shown to the user and written to the exception log, the same pattern every
                // method here uses.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the header controls into ObjInvoice, empties and rebuilds
        /// ObjInvoice.InvoiceItemDetail from the grid, and returns Result. Result starts false and
        /// is only changed in the branch for item rows that do not become detail lines, so if every
        /// item row becomes a line the method returns false. If anything throws, the error is shown
        /// and logged and the method returns true.
        /// </summary>
        public bool SetDataObject()
        {
            try
            {
                Result = false;
                Account ObjAccount = new Account();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.Type__IM_Type = "P";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // int.Parse throws on an empty or non-numeric invoice number, which sends the
                // whole method to the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // The customer's printing address is read from the account record found by the
                // customer list's SelId.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                // The sales account id is the Value of the AmisysItem selected in cmbSales, parsed
                // to an int.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;

                ObjInvoice.CustRefNo__IM_CustRefNo = txtSuppRefNo.Text;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;

                ObjInvoice.TransportId__IM_TransportId = alstTransport.SelId;
                ObjInvoice.From__IM_From = txtFrom.Text;
                ObjInvoice.To__IM_To = txtTo.Text;
                ObjInvoice.Note1__IM_Note1 = txtdocthrough.Text;
                ObjInvoice.Note2__IM_Note2 = txtBoxNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtremarks.Text;
                ObjInvoice.Note3__IM_Note3 = txtfromtype.Text;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;

               

                // Only the exact text "Cash Sale", which FillCashCredit supplies, gives "Cash";
                // any other text, blank included, gives "Credit".
                if (cmbcash.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal and SetAddLess run further down.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtchallanno.Text;
                // Only the date part of each picker is taken, which drops the time part.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtLRno.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLRDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtorderno.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtporderdate.Value.Date;

                // A blank payment-days box leaves PymtDays at whatever ObjInvoice already held;
                // non-numeric text throws into the catch block.
                if (txtPaymtDays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtPaymtDays.Text);
                }
                ObjInvoice.EntryDate__IM_EntryDate = dtpPymtDueDate.Value.Date;
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPymtterms.Text;

                // With a single picked entry, the other reference is the Text2 of the selected
                // cmbGpNo item, or blank when the "----" placeholder is selected.
                if (DirectFlag == "F")
                {
                    if (cmbGpNo.Text != "----")
                    {
                        ObjInvoice.OtherRef__IM_OtherRef = ((Weldano.AmisysItem)cmbGpNo.SelectedItem).Text2;
                    }
                    else
                    {
                        ObjInvoice.OtherRef__IM_OtherRef = "";
                    }
                }

                // The order id is the Value of the item selected in cmbOANo; the same value is
                // copied onto every detail line below.
                ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;

                string Ref   = "";
                string GpRef = "";

                if (DirectFlag == "F")
                {
                    // The selected cmbGpNo value is stored as a one-id string; with the "----"
                    // placeholder that FillGPNoWithOutOrder adds with value 0, this stores "0".
                    ObjInvoice.ChallanId__IM_ChallanIds = ((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value.ToString();
                }
                else
                {
                    // Direct mode: gather the distinct receipt ids (column 8) of item rows that
                    // have a received quantity or are ticked in column 36, as a comma-separated
                    // list, built afresh on each call.
                    strchallanid = "";
                    for (int r = 0; r < dataGridView1.Rows.Count; r++)
                    {
                        if (dataGridView1[10, r].Value.ToString() == "I")
                        {
                            // A row's id is gathered when its received quantity is nonzero or its
                            // column 36 value converts to true.
                            if (Convert.ToDouble(dataGridView1[28, r].Value.ToString()) != 0 || Convert.ToBoolean(dataGridView1[36, r].Value.ToString()))
                            {
                                GpRef = dataGridView1[8, r].Value.ToString();
                                // The id is matched between commas, so only an id already listed
                                // in full is skipped.
                                if (("," + strchallanid).Contains("," + GpRef.ToString() + ",") == true)
                                {

                                }
                                else
                                {
                                    strchallanid = strchallanid + GpRef + ",";
                                }
                            }
                        }

                    }
                    // The trailing comma is trimmed, so rows with ids 5, 12 and 5 build "5,12,"
                    // and end as "5,12"; with no qualifying rows the string stays empty.
                    if (strchallanid != "")
                    {
                        strchallanid = strchallanid.Remove(strchallanid.Length - 1, 1);
                    }
                    // The gathered list is kept in DirectInvoicechallanid, which the DirectFlag
                    // "T" branch below reads.
                    DirectInvoicechallanid = strchallanid.ToString();
                }

                // In "T" mode with at least one gathered id, the other reference and Remarks3 come
                // from ObjPurchaseDL lookups on that list and Remarks2 takes the GP date picker
                // text. With no ids, these fields keep their earlier values; any other DirectFlag
                // blanks Remarks2 and Remarks3.
                if (DirectFlag == "T")
                {
                    if (DirectInvoicechallanid != "")
                    {
                        Ref = ObjPurchaseDL.readCustrefNoForLornelio(DirectInvoicechallanid);
                        string Ref1 = ObjPurchaseDL.ReadGPInvNo(DirectInvoicechallanid);

                        ObjInvoice.OtherRef__IM_OtherRef = Ref;
                        ObjInvoice.ChallanId__IM_ChallanIds = DirectInvoicechallanid;
                        ObjInvoice.Remarks2__IM_Remarks2 = dtpGPDate.Text;
                        ObjInvoice.Remarks3__IM_Remarks3 = Ref1;
                    }
                }
                else
                {
                    ObjInvoice.Remarks2__IM_Remarks2 = "";
                    ObjInvoice.Remarks3__IM_Remarks3 = "";
                }

                ObjInvoice.Type__IM_Type = "P";

                // The cleared test below reads BillAmt after these two calls have run.
                SetChargesAndTotal();
                SetAddLess();

                // Cleared is "F" while the bill exceeds the received amount and "T" otherwise, so
                // a bill of 1000 with 400 received gives "F", and with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // GTaxable copies TotalAmt01 as it stands after the charge and add/less steps.
                ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt01__IM_TotalAmt01;

               
                // Removing from the last index down keeps each remaining index valid, leaving the
                // detail list empty before it is rebuilt from the grid.
                int d = ObjInvoice.InvoiceItemDetail.Count;

                for (int r = (d - 1); r >= 0; r--)
                {
                    ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[r]);
                }

                // Counts item rows that have a column 36 value converting to true and a column 15
                // flag without 'T', but only while txtTotal reads "0"; otherwise this count stays
                // 0.
                int iItemGridRowCount = 0;
                int iGridRemarrkCount = 0;
                string strflag;
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {
                    if (dataGridView1[10, r].Value.ToString() == "I")
                    {
                        if (dataGridView1[36, r].Value != null && dataGridView1[36, r].Value.ToString() != "")
                        {
                            strflag = "";
                            if (dataGridView1[15, r].Value != null && dataGridView1[15, r].Value.ToString() != "")
                            {
                                strflag = dataGridView1[15, r].Value.ToString();
                            }
                            if (strflag.Contains('T') != true)
                            {
                                if (Convert.ToBoolean(dataGridView1[36, r].Value.ToString()))
                                {
                                    if (txtTotal.Text == "0")
                                    {
                                        iItemGridRowCount++;
                                    }
                                }
                            }
                        }
                    }
                }

                // Counts the same ticked, non-'T' item rows without regard to txtTotal. Here every
                // item row must hold a value in column 36 that Convert.ToBoolean accepts, because
                // no null or empty check comes first.
                int iItemGridRowCount1 = 0;
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {
                    if (dataGridView1[10, r].Value.ToString() == "I")
                    {
                        strflag = "";
                        if (dataGridView1[15, r].Value != null && dataGridView1[15, r].Value.ToString() != "")
                        {
                            strflag = dataGridView1[15, r].Value.ToString();
                        }
                        if (strflag.Contains('T') != true)
                        {
                            if (Convert.ToBoolean(dataGridView1[36, r].Value.ToString()))
                            {
                                iItemGridRowCount1++;
                            }
                        }
                    }
                }

                // A row becomes a detail line when its received quantity is nonzero, or when it is
                // ticked and its column 15 flag has no 'T'. For example, quantity 0, ticked and
                // flag "T" gives no line and goes to the else branch.
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {
                    strflag = "";
                    if (dataGridView1[15, r].Value != null && dataGridView1[15, r].Value.ToString() != "")
                    {
                        strflag = dataGridView1[15, r].Value.ToString();
                    }

                    if (dataGridView1[10, r].Value.ToString() == "I")
                    {
                        if (Convert.ToDouble(dataGridView1[28, r].Value.ToString()) != 0 || (strflag.Contains('T') != true && Convert.ToBoolean(dataGridView1[36, r].Value.ToString())))
                        {
                            ResultFlag = false;
                            ABM6_Invoice.Defination.PurchaseTransaction rItem = new ABM6_Invoice.Defination.PurchaseTransaction();
                            // Line number, id and item id are parsed from columns 6, 1 and 4
                            // without null checks, so these cells must hold numbers on every
                            // included row.
                            rItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, r].Value.ToString());


                            rItem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, r].Value.ToString());

                            // Each line's challan id is the single selected value in "F" mode, or
                            // the row's own column 8 id otherwise, matching the list gathered
                            // above.
                            if (DirectFlag == "F")
                            {
                                rItem.ChallanId__IT_ChallanId = Convert.ToInt64(((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                            }
                            else
                            {
                                rItem.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[8, r].Value.ToString());
                            }

                            rItem.OrderId__IT_OrderId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;
                            rItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, r].Value.ToString());
                           
                            // With both an order and a challan, the line is cleared when column 19
                            // equals column 20 plus the received quantity, for example 100 = 60 +
                            // 40 gives "T" and 60 + 30 gives "F". When column 19 is 0 or less,
                            // Cleard and Extra3 are left unset.
                            if (rItem.OrderId__IT_OrderId != 0)
                            {
                                if (rItem.ChallanId__IT_ChallanId != 0)
                                {
                                    double eItemqty = 0;
                                    double eItqty = 0;
                                    double eitRcvqty = 0;
                                    double eItRqty = 0;

                                    eItemqty = Convert.ToDouble(dataGridView1[19, r].Value.ToString());
                                    eItqty = Convert.ToDouble(dataGridView1[20, r].Value.ToString());
                                    eitRcvqty = Convert.ToDouble(dataGridView1[28, r].Value.ToString());
                                    eItRqty = eItqty + eitRcvqty;
                                    if (eItemqty > 0)
                                    {
                                        if (eItemqty == eItRqty)
                                        {
                                            rItem.Cleard = "T";
                                            rItem.Extra3__IT_Extra3 = "T";
                                        }
                                        else
                                        {
                                            rItem.Cleard = "F";
                                            rItem.Extra3__IT_Extra3 = "F";
                                        }
                                    }
                                }
                                else
                                {
                                    // With an order but no challan, column 17 is compared instead
                                    // with column 18 plus the received quantity.
                                    double eRefqty = 0;
                                    double eggqty = 0;
                                    double eitRcvqty = 0;
                                    double eTqty = 0;

                                    eRefqty = Convert.ToDouble(dataGridView1[17, r].Value.ToString());
                                    eggqty = Convert.ToDouble(dataGridView1[18, r].Value.ToString());
                                    eitRcvqty = Convert.ToDouble(dataGridView1[28, r].Value.ToString());
                                    eTqty = eggqty + eitRcvqty;
                                    if (eRefqty == eTqty)
                                    {
                                        rItem.Cleard = "T";
                                        rItem.Extra3__IT_Extra3 = "T";
                                    }
                                    else
                                    {
                                        rItem.Cleard = "F";
                                        rItem.Extra3__IT_Extra3 = "F";
                                    }
                                }
                            }

                            // With a challan but no order, the column 19 against column 20 plus
                            // received test is used again, but only Cleard is set and Extra3 stays
                            // unset. All these tests compare doubles for exact equality.
                            if (rItem.OrderId__IT_OrderId == 0 && rItem.ChallanId__IT_ChallanId != 0)
                            {
                                double eRefqty = 0;
                                double eggqty = 0;
                                double eitRcvqty = 0;
                                double eTqty = 0;

                                eRefqty = Convert.ToDouble(dataGridView1[19, r].Value.ToString());
                                eggqty = Convert.ToDouble(dataGridView1[20, r].Value.ToString());
                                eitRcvqty = Convert.ToDouble(dataGridView1[28, r].Value.ToString());
                                eTqty = eggqty + eitRcvqty;
                                if (eRefqty == eTqty)
                                {
                                    rItem.Cleard = "T";
                                }
                                else
                                {
                                    rItem.Cleard = "F";
                                }
                            }


                            // The remark, description, flag and extra text fields are copied only
                            // when their cells hold text; otherwise the new PurchaseTransaction
                            // keeps its own default values.
                            rItem.ItemName = dataGridView1[5, r].Value.ToString();
                            if (dataGridView1[16, r].Value != null && dataGridView1[16, r].Value.ToString() != "")
                            {
                                rItem.Remark1__IT_Remark1 = dataGridView1[16, r].Value.ToString();
                            }

                            if (dataGridView1[7, r].Value != null && dataGridView1[7, r].Value.ToString() != "")
                            {
                                rItem.Desc2__IT_Desc2 = dataGridView1[7, r].Value.ToString();
                            }

                            if (dataGridView1[28, r].Value != null && dataGridView1[28, r].Value.ToString() != "")
                            {
                                // The received quantity is written to Pcs, Mtrs and StockQty
                                // alike.
                                rItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, r].Value.ToString());
                                rItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[28, r].Value.ToString());

                                rItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, r].Value.ToString());
                            }

                            if (dataGridView1[30, r].Value != null && dataGridView1[30, r].Value.ToString() != "")
                            {
                                rItem.Flag__IT_Flag = int.Parse(dataGridView1[30, r].Value.ToString());
                            }

                            if (dataGridView1[29, r].Value != null && dataGridView1[29, r].Value.ToString() != "")
                            {
                                rItem.Extra2__IT_Extra2 = dataGridView1[29, r].Value.ToString();
                            }

                            // Rate type, rate and subtotal are read from columns 31, 34 and 35
                            // with no null check, so these cells must be filled on any included
                            // row.
                            rItem.RateType__IT_RateType = dataGridView1[31, r].Value.ToString();
                            rItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, r].Value.ToString());
                            rItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, r].Value.ToString());
                            
                            // ManualCleared is "T" only when the column 36 text is exactly "True"
                            // and the column 15 flag has no 'T'; any other non-empty text gives
                            // "F", and an empty cell leaves it unset.
                            if (dataGridView1[36, r].Value != null && dataGridView1[36, r].Value.ToString() != "")
                            {
                                if (dataGridView1[36, r].Value.ToString() == "True")
                                {
                                    string strflag1 = "";
                                    if (dataGridView1[15, r].Value != null && dataGridView1[15, r].Value.ToString() != "")
                                    {
                                        strflag1 = dataGridView1[15, r].Value.ToString();
                                    }
                                    if (strflag1.Contains('T') != true)
                                    {
                                        rItem.ManualCleared = "T";
                                        rItem.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        rItem.ManualCleared = "F";
                                        rItem.Extra1__IT_Extra1 = " F ";
                                    }
                                }
                                else
                                {
                                    rItem.ManualCleared = "F";
                                    rItem.Extra1__IT_Extra1 = "F";
                                }
                            }
                            ObjInvoice.InvoiceItemDetail.Add(rItem);
                        }
                        else
                        {
                            // An item row reaching this branch always has a received quantity of
                            // 0, so the first part of the test is always true here. The row is
                            // then skipped when both txtTotal and txtP differ from "0", or when
                            // any ticked non-'T' row was counted.
                            if ((Convert.ToDouble(dataGridView1[28, r].Value.ToString()) == 0 || !Convert.ToBoolean(dataGridView1[36, r].Value.ToString())) && ((txtTotal.Text != "0" && txtP.Text != "0") || iItemGridRowCount1 > 0))
                            {
                                continue;
                            }
                            // In edit mode, an item row that is not skipped sets DeleteFlag to
                            // "T".
                            if (SaveFlag == "Edit")
                            {
                                DeleteFlag = "T";
                            }
                          

                            // Result is false when txtTotal is "0" and ticked rows were counted,
                            // or when txtTotal is "0", txtP differs from "0" and none were
                            // counted; otherwise true. For example, txtTotal "250", txtP "0" and
                            // no ticked rows gives true.
                            if ((txtTotal.Text == "0" && iItemGridRowCount > 0) || (txtTotal.Text == "0" && txtP.Text != "0" & iItemGridRowCount == 0))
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

                // When several rows reach the test above, the last one decides Result.
                return Result;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Fills the cash/credit combo with two fixed entries and selects the second; the first
        /// entry's text must match the "Cash Sale" test in SetDataObject.
        /// </summary>
        public void FillCashCredit()
        {
            try
            {
                cmbcash.Items.Clear();
                cmbcash.Items.Add("Cash Sale");
                cmbcash.Items.Add("Credit Sale");
                cmbcash.Text = (cmbcash.Items[1]).ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits (codes 48 to 57) and backspace (8), and also the decimal point (46)
        /// while the box has no '.'. For example, typing '.' into "12.5" is rejected, but into "12"
        /// it is accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.') == true)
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// The pieces box passes each key press through KeyPressValidation.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The rate box passes each key press through KeyPressValidation.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An empty invoice number asks GetInvoiceNumber for 0; non-numeric text throws before the
        /// call, so the formatted invoice number is left as it was.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int r = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    r = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(r);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Grid text is cleared first on every change. A real order loads its payment days and
        /// terms by customer and order id, and takes its order number and dates from the selected
        /// item's Text2 and Text3.
        /// </summary>
        private void cmbOANo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long Id = 0;

                Clear_GridText();
                if (cmbOANo.Text != "----")
                {
                    ABM6_Invoice.Defination.Purchase ObjInvoice1 = new ABM6_Invoice.Defination.Purchase();
                    Id = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;

                    ObjInvoice1 = ObjPurchaseDL.ReadOANoWithDataforLornelio(Convert.ToInt64(alstCustomer.SelId), Id);

                    txtPaymtDays.Text = ObjInvoice1.PymtDays__IM_PymtDays.ToString();
                    txtPymtterms.Text = ObjInvoice1.PaymentRemarks__IM_PaymentRemarks.ToString();

                    txtorderno.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text2;
                    dtpOADate.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text3;
                    dtporderdate.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text3;

                    txtchallanno.Text = "";
                    // FillGPNO runs only when EditItemFalg is already "T" in non-direct mode;
                    // otherwise the flag is set to "T", so in non-direct mode a later order change
                    // does refill the list.
                    if (EditItemFalg == "T" && DirectFlag=="F")
                    {
                        FillGPNO();
                    }
                    else
                    {
                        EditItemFalg = "T";
                    }
                }
                else
                {
                    // The "----" placeholder resets both order dates to today and blanks the order
                    // number and payment fields.
                    dtpOADate.Text = DateTime.Today.ToShortDateString();
                    dtporderdate.Text = DateTime.Today.ToShortDateString();

                    txtorderno.Text = "";
                    txtPymtterms.Text = "";
                    txtPaymtDays.Text = "";

                    // Without an order, the list is rebuilt only in non-direct mode and only when
                    // both EDIT ids are zero or more.
                    if (EDITOrderId >= 0 && EDITGpId >= 0)
                    {
                        if (DirectFlag == "F")
                        {
                            FillGPNoWithOutOrder();
                        }
                    }
                }
                // HideLabel runs on both paths, after the fields have been set.
                HideLabel();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds cmbGpNo for the current customer without an order filter. The id of the current
        /// selection is read before the combo is cleared and is passed to the lookup together with
        /// EDITGpId. Labels join prefix, number and any suffix with dashes and add the customer
        /// reference in brackets, for example "GP-15-A  (R9)", or "GP-15  (R9)" when the suffix is
        /// empty.
        /// </summary>
        public void FillGPNoWithOutOrder()
        {
            try
            {
                List<ABM6_Invoice.Defination.Purchase> List = new List<ABM6_Invoice.Defination.Purchase>();
                long Id = 0;

                // When the combo shows no text, 0 is passed as the current id.
                if (cmbGpNo.Text != "")
                {
                    Id = long.Parse(((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }

                List = ObjPurchaseDL.ReadGPforLornelioWithoutOrder(Convert.ToInt64(alstCustomer.SelId), Id, EDITGpId);
                cmbGpNo.Items.Clear();
                // The "----" placeholder with value 0 always comes first, ahead of the loaded
                // entries.
                cmbGpNo.Items.Add(new Weldano.AmisysItem("----", 0));

                for (int i = 0; i < List.Count; i++)
                {
                    if (List[i].Suffix__IM_Suffix != null && List[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbGpNo.Items.Add(new Weldano.AmisysItem(List[i].Prefix__IM_Prefix
                                                                     + "-"
                                                                   + List[i].InvoiceNumber__IM_InvoiceNo.ToString()
                                                                     + "-"
                                                                   + List[i].Suffix__IM_Suffix
                                                                     + "  ("
                                                                   + List[i].CustRefNo__IM_CustRefNo.ToString()
                                                                     + ")", List[i].Id__IM_Id
                                                                     , List[i].CustRefNo__IM_CustRefNo
                                                                     , 0
                                                                     , List[i].OrderDate__IM_OrderDate.ToShortDateString()
                                                                     , 0));
                    }
                    else
                    {
                        cmbGpNo.Items.Add(new Weldano.AmisysItem(List[i].Prefix__IM_Prefix
                                                                   + "-"
                                                                   + List[i].InvoiceNumber__IM_InvoiceNo.ToString()
                                                                   + "  ("
                                                                   + List[i].CustRefNo__IM_CustRefNo.ToString()
                                                                   + ")", List[i].Id__IM_Id
                                                                   , List[i].CustRefNo__IM_CustRefNo
                                                                   , 0
                                                                   , List[i].OrderDate__IM_OrderDate.ToShortDateString()
                                                                   , 0));
                    }
                }
                // The placeholder guarantees at least one item, so the rebuilt combo always ends
                // with "----" selected.
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = (cmbGpNo.Items[0]).ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
