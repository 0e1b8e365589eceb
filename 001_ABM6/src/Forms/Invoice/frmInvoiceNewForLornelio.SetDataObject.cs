/*
 * Copies the invoice form's header controls and item grid into ObjInvoice before it is saved, and
 * supplies the handlers behind the cash/credit, order and GP combo boxes and the numeric text
 * boxes. SetDataObject fills the header fields from text boxes, combo boxes and date pickers. When
 * DirectFlag is not "F" it first builds a comma-separated challan id list from the grid, then
 * calls SetChargesAndTotal, and finally rebuilds ObjInvoice.InvoiceItemDetail from the grid rows
 * whose column 10 holds "I". Choosing an order in cmbOANo loads that order's payment and transport
 * data, can refill cmbGpNo, and writes the chosen tax accounts into fixed grid rows near the end.
 * Each method catches any exception, shows it in a message box and writes it to the exception log.
 */
#region "USING DIRECTIVES"
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ObbeNix;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
//Type Here Your User Defined Using Directives
#endregion




namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewForLornelio : System.Windows.Forms.Form
    {
        /// <summary>
        /// Gives back the field Result. It is decided only in the last branch of the item loop, for
        /// rows that are not turned into invoice items. Parse failures, such as an empty txtInvNo
        /// or an empty combo selection, go to the catch.
        /// </summary>
        public Boolean SetDataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Result is reset on every call, so a value left by an earlier call cannot carry
                // over. Only the final else-if branch in the item loop sets it again.
                Result = false;

                // This instance is replaced by the account that is read for the selected customer
                // further down.
                ABM6_Account.Account objAccount = new ABM6_Account.Account();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Prefix__IM_Prefix =txtPrefix.Text;
                // int.Parse throws a FormatException on empty or non-numeric text, which sends
                // control to the catch before anything else is read.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
  
                // The selected customer's account is read so that its printing address can be
                // stored on the invoice. SelId is converted to Int64 for the call.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd =objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Each combo's SelectedItem is cast to Weldano.AmisysItem and its Value is parsed
                // as Int32. A null selection or an item of another type throws into the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId=Int32.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId=Int32.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId=Int32.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId=Int32.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId=Int32.Parse(((Weldano.AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.Tax3AccId__IM_Tax3AccId=Int32.Parse(((Weldano.AmisysItem)cmbTax3.SelectedItem).Value.ToString());
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.TransportName__IM_Transport= txtTransport.Text.ToString();
                ObjInvoice.From__IM_From = txtFrom.Text;
                ObjInvoice.To__IM_To = txtTo.Text;
                ObjInvoice.Note1__IM_Note1 = txtdocthrough.Text;
                ObjInvoice.Note2__IM_Note2 = txtBoxNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtremarks.Text;
                ObjInvoice.Note3__IM_Note3 = txtfromtype.Text;

                // The flag follows the exact combo text. Only "Cash Sale" gives "Cash", and any
                // other text, including empty, gives "Credit". FillCashCredit supplies the two
                // expected items.
                if (this.cmbcash.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;

                // EntryDate is stamped here only for a new invoice, while ModifiedDate is stamped
                // on every call.
                if (this.SaveFlag== "New") {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Convert.ToDateTime parses the picker's displayed text using the current
                // culture's date format.
                ObjInvoice.Date__IM_Date = Convert.ToDateTime( this.dtpInvoiceDate.Text);
                ObjInvoice.ChallanNo__IM_ChallanNo = this.txtchallanno.Text;
                // Taking only the Date part strips the time part. This works
                // whatever date order the current culture uses.
                ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = this.txtLRno.Text; //CMN-2
                ObjInvoice.LRDate__IM_LRDate = this.dtpLRDate.Value.Date; //CMN-2
                ObjInvoice.OrderNo__IM_OrderNo = this.txtorderno.Text;
                ObjInvoice.OrderDate__IM_OrderDate = this.dtporderdate.Value.Date;
                // An empty payment-days box leaves PymtDays at whatever value ObjInvoice already
                // held, instead of failing in int.Parse.
                if (this.txtPaymtDays.Text != "")
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(this.txtPaymtDays.Text);
                ObjInvoice.EntryDate__IM_EntryDate = this.dtpPymtDueDate.Value.Date;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = this.txtPymtterms.Text;
                // With DirectFlag "F" the customer reference comes from the single entry chosen in
                // cmbGpNo, read from its Text2. The "----" placeholder gives an empty reference.
                if (DirectFlag == "F")
                {
                    if (this.cmbGpNo.Text != "----")
                    {
                        ObjInvoice.CustRefNo__IM_CustRefNo = ((Weldano.AmisysItem)cmbGpNo.SelectedItem).Text2; //Assign Cust Ref. -- Assigned from cmbGpINo SelectedIndex 
                    }
                    else
                    {
                        ObjInvoice.CustRefNo__IM_CustRefNo = "";
                    }
                }
                // A null SelectedItem on cmbOANo throws here into the catch.
                ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;
                string CustRefNumber = "";
                string GPNO = "";
                int j;
                string ID;
                // With DirectFlag "F" the challan id list is the one Value of the cmbGpNo
                // selection. In every other case the list is gathered from the grid.
                if (DirectFlag=="F")
                {
                    ObjInvoice.ChallanId__IM_ChallanIds = ((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value.ToString();
                } else
                {
                    // For each "I" row with a non-zero column 28 quantity or a true column 36, the
                    // column 8 id is appended as "id,". An id already in the list is not added
                    // again, so rows with ids 5, 7 and 5 give "5,7,". strchallanid is a field and
                    // is not emptied here, so ids already in it are kept.
                    for (j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            if ((Convert.ToDouble(dataGridView1[28, j].Value.ToString()) != 0) || Convert.ToBoolean(dataGridView1[36, j].Value.ToString()) == true)
                            {
                                 ID = dataGridView1[8, j].Value.ToString();
                        
                            // Splitting "5,7," gives "5", "7" and "", so Contains matches whole
                            // ids only. For example, "1" does not match "15".
                            if (strchallanid.Split(',').Contains(ID.ToString()))
                                {
                                 
                                }
                                else
                                {
                                    strchallanid = strchallanid + ID + ",";
                                }
                            }
                        }
                    }
                    // The trailing comma is removed, so "5,7," becomes "5,7". An empty string is
                    // skipped because Remove at index -1 would throw.
                    if (strchallanid != "")
                    {
                        strchallanid = strchallanid.Remove((strchallanid.Length - 1), 1);
                    }
                    DirectInvoicechallanid= strchallanid.ToString();
                }
                // With DirectFlag "T" and a non-empty id list, the customer reference and the GP
                // number text are read for those ids. They are stored together with the ids, and
                // the GP date picker's text goes to Remarks2. With "T" and an empty list these
                // fields are left as they were. Any other DirectFlag clears Remarks2 and Remarks3.
                if (DirectFlag == "T")
                {
                    if (DirectInvoicechallanid != "")
                    {
                        CustRefNumber = Program.ObjInvoiceDL.readCustrefNoForLornelio(DirectInvoicechallanid);
                        GPNO = Program.ObjInvoiceDL.ReadGPInvNo(DirectInvoicechallanid);
                        ObjInvoice.CustRefNo__IM_CustRefNo = CustRefNumber;
                        ObjInvoice.ChallanId__IM_ChallanIds = DirectInvoicechallanid; 
                        ObjInvoice.Remarks2__IM_Remarks2 = dtpGPDate.Text;
                        ObjInvoice.Remarks3__IM_Remarks3 = GPNO;
                    }
                }
                else
                {
                    ObjInvoice.Remarks2__IM_Remarks2 = "";
                    ObjInvoice.Remarks3__IM_Remarks3 = "";
                }
                ObjInvoice.Type__IM_Type = "I";
                /*****************************
                 * Charges & sum of total amt
                 * ****************************/
                SetChargesAndTotal();

                // The invoice is marked cleared when the amount received is at least the bill
                // amount. For example, a bill of 1000 with 1000 received gives "T", and with 999
                // received it gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount){
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else{
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // InvoiceItemDetail is emptied so that the item list is rebuilt from the current
                // grid alone. Going from the last index down keeps every remaining index valid
                // while items are removed.
                int length = ObjInvoice.InvoiceItemDetail.Count;//Count=2 = Length.
                if (length > 0) //scenario: if newGP is in edit mode, FIRST len is 2. WHEN save, Count is 3. then this prog is not working.so we wrote following prog. length>0
                {
                    for (int i = length - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);//Remove Item from   index
                    }
                }

                // newItemCount counts "I" rows whose column 36 is non-empty and true and whose
                // column 15 remark has no 'T'. It counts them only when txtTotal reads exactly
                // "0", and otherwise stays 0. It is used only in the Result decision at the end.
                int newItemCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            string strRemark = "";
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                strRemark = dataGridView1[15, i].Value.ToString();
                            else
                                strRemark = "";

                            if (strRemark.Contains('T') == false && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                            {
                                if (txtTotal.Text == "0")
                                {
                                    newItemCount++;
                                }
                            }
                        }
                    }
                }
                // totalCount counts "I" rows whose column 36 is true and whose column 15 remark
                // has no 'T', whatever txtTotal holds. These are the same rows the item loop adds
                // on that condition. Any count above zero blocks the Result branch at the end.
                int totalCount = 0;
                for(int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        string strRemark = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            strRemark = dataGridView1[15, i].Value.ToString();
                        else
                            strRemark = "";
                        if (strRemark.Contains('T') == false && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                        {
                            totalCount++;
                        }
                    }
                }
                    // One InvoiceTransaction is built for each "I" row that has a non-zero column
                    // 28 quantity, or a true column 36 with no 'T' in its column 15 remark. Rows
                    // that meet neither condition go to the else-if branch, which only sets flags
                    // and Result.
                    for (j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    string strRemark = "";
                    if (dataGridView1[15, j].Value != null && dataGridView1[15, j].Value.ToString() != "")
                        strRemark = dataGridView1[15, j].Value.ToString();
                    else
                        strRemark = "";
                    if (dataGridView1[10, j].Value.ToString() == "I" )
                    {
                        // A row with quantity 0, column 36 true and remark "" is added. A row with
                        // quantity 0, column 36 true and remark "T" is not. A row with quantity 3
                        // is added whatever the other columns hold.
                        if ((Convert.ToDouble(dataGridView1[28, j].Value.ToString()) != 0) || (strRemark.Contains('T') == false && Convert.ToBoolean(dataGridView1[36, j].Value.ToString()) == true))
                        {
                            ResultFlag = false;
                            InvoiceTransaction oInvoiceItemBE = new InvoiceTransaction();

                            // The serial number, id and item id come from columns 6, 1 and 4.
                            // Convert.ToInt32 and Convert.ToInt64 throw on empty or non-numeric
                            // cells.
                            oInvoiceItemBE.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, j].Value.ToString());
                            oInvoiceItemBE.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());

                            // The item's challan id follows the same DirectFlag split as the
                            // header: the cmbGpNo selection for "F", and the row's column 8
                            // otherwise.
                            if (DirectFlag == "F")
                            {
                                oInvoiceItemBE.ChallanId__IT_ChallanId = Convert.ToInt64(((Weldano.AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                            }
                            else  
                            {
                                oInvoiceItemBE.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[8, j].Value.ToString());
                            }
                            oInvoiceItemBE.OrderId__IT_OrderId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;
                            oInvoiceItemBE.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                            //CMN-3 START ---> For Setting Cleared and Extra three 'T' or 'F'
                            if (oInvoiceItemBE.OrderId__IT_OrderId != 0 )
                            {
                                if (oInvoiceItemBE.ChallanId__IT_ChallanId != 0)
                                {
                                    //If both Order Id and Challan Id exist then check or compare with balance challan qty.
                                    double BalChallanQty = 0;
                                    double PrevInvQty = 0;
                                    double txtPcsQty = 0;
                                    double CheckQty = 0;
                                
                                        BalChallanQty = Convert.ToDouble(dataGridView1[19, j].Value.ToString());
                                        PrevInvQty = Convert.ToDouble(dataGridView1[20, j].Value.ToString());
                                        txtPcsQty = Convert.ToDouble(dataGridView1[28, j].Value.ToString());

                                        CheckQty = PrevInvQty + txtPcsQty;
                                        // A balance of zero or less leaves Cleard and Extra3 unset
                                        // for this row. For example, balance 10, earlier 6 and now
                                        // 4 gives 10 == 10 and "T", while now 3 gives "F".
                                        if (BalChallanQty > 0)
                                        {
                                            if (BalChallanQty == CheckQty)
                                            {
                                                oInvoiceItemBE.Cleard = "T";
                                                oInvoiceItemBE.Extra3__IT_Extra3 = "T";
                                            }
                                            else
                                            {
                                                oInvoiceItemBE.Cleard = "F";
                                                oInvoiceItemBE.Extra3__IT_Extra3 = "F";
                                            }
                                        }
                                    
                                }
                                else
                                {
                                    //If only Order Id exist then check or compare with balance order qty.
                                    double BalOrderQty = 0;
                                    double PrevInvQty = 0;
                                    double txtPcsQty = 0;
                                    double CheckQty = 0;
                                  
                                        BalOrderQty = Convert.ToDouble(dataGridView1[17, j].Value.ToString());
                                        PrevInvQty = Convert.ToDouble(dataGridView1[18, j].Value.ToString());
                                        txtPcsQty = Convert.ToDouble(dataGridView1[28, j].Value.ToString());

                                        CheckQty = PrevInvQty + txtPcsQty;

                                        // This order-only branch has no positive-balance check. A
                                        // balance of 0 with 0 earlier and 0 now compares equal and
                                        // sets "T".
                                        if (BalOrderQty == CheckQty)
                                        {
                                            oInvoiceItemBE.Cleard = "T";
                                            oInvoiceItemBE.Extra3__IT_Extra3 = "T";
                                        }
                                        else
                                        {
                                            oInvoiceItemBE.Cleard = "F";
                                            oInvoiceItemBE.Extra3__IT_Extra3 = "F";
                                        }
                                    
                                }
                            }
                            // When there is a challan but no order, only Cleard is set, using
                            // columns 19, 20 and 28, and Extra3 is left untouched. This case
                            // cannot overlap the branch above, which needs a non-zero order id.
                            if (oInvoiceItemBE.OrderId__IT_OrderId == 0 && oInvoiceItemBE.ChallanId__IT_ChallanId != 0)// ONLY For Retail Challan
                            {
                                double BalChallanQty = 0;
                                double PrevInvQty = 0;
                                double txtPcsQty = 0;
                                double CheckQty = 0;
                              
                                    BalChallanQty = Convert.ToDouble(dataGridView1[19, j].Value.ToString());
                                    PrevInvQty = Convert.ToDouble(dataGridView1[20, j].Value.ToString());
                                    txtPcsQty = Convert.ToDouble(dataGridView1[28, j].Value.ToString());

                                    CheckQty = PrevInvQty + txtPcsQty;

                                    if (BalChallanQty == CheckQty)
                                    {
                                        oInvoiceItemBE.Cleard = "T";
                                    }
                                    else
                                    {
                                        oInvoiceItemBE.Cleard = "F";
                                    }
                                
                            }
                            //CMN-3 END ---> For Setting Cleared and Extra three 'T' or 'F'
                            oInvoiceItemBE.ItemName = dataGridView1[5, j].Value.ToString();
                            // Columns 16, 28, 30 and 29 are copied only when they are non-null and
                            // non-empty, so an empty cell leaves the property at its default.
                            // Columns 31, 34 and 35 are read without that check.
                            if (dataGridView1[16, j].Value != null && dataGridView1[16, j].Value.ToString() != "")
                            {
                                oInvoiceItemBE.Remark1__IT_Remark1 = dataGridView1[16, j].Value.ToString();
                            }
                            if (dataGridView1[28, j].Value != null && dataGridView1[28, j].Value.ToString() != "")
                            {
                                oInvoiceItemBE.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                            }
                            if(dataGridView1[30,j].Value!=null && dataGridView1[30, j].Value.ToString() != "")
                            {
                                // int.Parse throws if the flag cell holds text that is not an
                                // integer.
                                oInvoiceItemBE.Flag__IT_Flag = int.Parse(dataGridView1[30, j].Value.ToString());
                            }
                            if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                            {
                                oInvoiceItemBE.Extra2__IT_Extra2 = dataGridView1[29, j].Value.ToString();
                            }
                            oInvoiceItemBE.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                            oInvoiceItemBE.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                            oInvoiceItemBE.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                            // ManualCleared becomes "T" only when column 36 is exactly the text
                            // "True" and the column 15 remark has no 'T'. "True" with a 'T'
                            // remark, or any other text, gives "F". A null or empty column 36
                            // leaves both ManualCleared and Extra1 unset.
                            if (dataGridView1[36,j].Value!=null && dataGridView1[36, j].Value.ToString() != "")
                            {
                                if (dataGridView1[36, j].Value.ToString()=="True")
                                    {
                                        string strRemark1 = "";
                                        if (dataGridView1[15, j].Value != null && dataGridView1[15, j].Value.ToString() != "")
                                            strRemark1 = dataGridView1[15, j].Value.ToString();
                                        else
                                            strRemark1 = "";
                                        if (!strRemark1.Contains('T'))
                                    {
                                        oInvoiceItemBE.ManualCleared = "T";
                                        oInvoiceItemBE.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        oInvoiceItemBE.ManualCleared = "F";
                                        oInvoiceItemBE.Extra1__IT_Extra1 = " F ";
                                    }
                                    }
                                else
                                {
                                    oInvoiceItemBE.ManualCleared = "F";
                                    oInvoiceItemBE.Extra1__IT_Extra1 = "F";
                                }
                              }
                            // Only the rows that reach this line end up in InvoiceItemDetail.
                            ObjInvoice.InvoiceItemDetail.Add(oInvoiceItemBE);
                        }
                        else if ((Convert.ToDouble(dataGridView1[28, j].Value.ToString()) == 0 || Convert.ToBoolean(dataGridView1[36, j].Value.ToString()) == false) && (txtTotal.Text == "0" || txtP.Text == "0") && totalCount <= 0)
                        {
                            if (SaveFlag== "Edit")
                            {
                                DeleteFlag = "T";
                            }
                            // newItemCount is never above totalCount, so it is 0 here. Result
                            // therefore becomes false only when txtTotal is "0" and txtP is not
                            // "0". For example, txtTotal "0" with txtP "0" gives true, and
                            // txtTotal "0" with txtP "5" gives false.
                            if (txtTotal.Text == "0" && newItemCount>0 || (txtTotal.Text=="0" && txtP.Text!="0" && newItemCount==0) )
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
                // Result stays false unless the last branch ran for at least one row. The inputs
                // to that branch do not change between rows, so several rows all give the same
                // value.
                return Result;
            }
            catch (Exception Ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. It is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }



        /// <summary>
        /// Fills the cash credit combo box.
        /// </summary>
        public void FillCashCredit()
        {
            try
            {
                // The list is cleared first so that repeated calls do not add the items twice.
                // Index 1, "Credit Sale", is shown by default, so SetDataObject stores "Credit"
                // unless "Cash Sale" is chosen.
                cmbcash.Items.Clear();
                cmbcash.Items.Add("Cash Sale");
                cmbcash.Items.Add("Credit Sale");
                cmbcash.Text = cmbcash.Items[1].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Restrict non-numeric input
        /// </summary>
        /// <param name="t"></param>
        /// <param name="e"></param>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e) //this will valid for both unique and multiple textboxes by using pass by refrence.
        {
            try
            {
                // Only digits (0x30 to 0x39, that is '0' to '9') and backspace (0x08) are
                // accepted, plus '.' while the box has no '.' yet. Handled = true discards the
                // key. For example, with "12.5" already typed a second '.' is rejected.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar > 0x2F && e.KeyChar < 0x3A) || e.KeyChar == 0x08)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar > 0x2F && e.KeyChar < 0x3A) || e.KeyChar == 0x08 || e.KeyChar == '.')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Call 'KeyPressValidation' Method for restricting non-numeric inputs for txtPcs textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPcs_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The check is made against txtPcs's current text, before the new key is applied.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Call 'KeyPressValidation' Method for restricting non-numeric inputs for txtRate textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // The check is made against txtRate's current text, before the new key is applied.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Invoice no. text will changed as per invoice no. read. calls Program.ObjInvoiceDL.GetInvoiceNumber
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box gives InvNo 0, which is still passed to GetInvoiceNumber.
                // Non-numeric text throws in Convert.ToInt32, the catch reports it, and
                // txtInvoiceNo keeps its old text. SetDataObject later stores txtInvoiceNo as the
                // invoice number.
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                //Invoice No.Change
                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbOANo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long OrderId = 0;
                // The grid text is cleared on every selection change, before the new order is
                // applied.
                Clear_GridText();
                // For a real order, payment days, payment terms and transport are read for the
                // selected customer and order. The order number and date come from the combo
                // item's Text2 and Text3, and the challan number box is emptied.
                if (cmbOANo.Text != "----")
                {
                    ABM6_Invoice.Defination.Invoice objtemp = new ABM6_Invoice.Defination.Invoice();
                    OrderId = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Value;
                    objtemp = Program.ObjInvoiceDL.ReadOANoWithDataforLornelio((Int64)this.alstCustomer.SelId, OrderId);
                    this.txtPaymtDays.Text = objtemp.PymtDays__IM_PymtDays.ToString();
                    this.txtPymtterms.Text = objtemp.PaymentRemarks__IM_PaymentRemarks.ToString();
                    txtTransport.Text = objtemp.TransportName__IM_Transport;
                    txtorderno.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text2;
                    dtpOADate.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text3;
                    dtporderdate.Text = ((Weldano.AmisysItem)cmbOANo.SelectedItem).Text3;
                    txtchallanno.Text = "";
                    // cmbGpNo is refilled through FillGPNO only when EditItemFalg is already "T"
                    // and DirectFlag is "F". Otherwise the flag is set to "T", so a selection made
                    // while the flag is not "T" skips the refill and the next one performs it.
                    if (EditItemFalg == "T" && DirectFlag == "F")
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
                    // The "----" placeholder resets both order dates to today and clears the order
                    // number and payment fields. cmbGpNo is refilled without an order only when
                    // EDITOrderId and EDITGpId are both zero or more and DirectFlag is "F".
                    dtpOADate.Text = DateTime.Today.ToShortDateString();
                    dtporderdate.Text = DateTime.Today.ToShortDateString();
                    txtorderno.Text = "";
                    txtPymtterms.Text = "";
                    txtPaymtDays.Text = "";
                    if (EDITOrderId >= 0 && EDITGpId >= 0)
                    {
                        if (DirectFlag == "F")
                        {
                            FillGPNoWithOutOrder();
                        }
                    }
                }
                
                // Each tax combo whose text is not "---" writes its item's Text to column 3 and
                // its Value2 to column 34. The target row is fixed by counting from the end of the
                // grid: 14th from last for tax 1, 13th for tax 2 and 12th for tax 3. A grid with
                // fewer than 14 rows gives a negative index, which throws into the catch.
                if (cmbTax1.Text != "---")
                {
                    dataGridView1[3,dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34,dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
                if (cmbTax2.Text != "---")
                {
                    dataGridView1[3,dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34,dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
                if (cmbTax3.Text != "---")
                {
                    dataGridView1[3,dataGridView1.Rows.Count - 12].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Text.ToString();
                    dataGridView1[34,dataGridView1.Rows.Count - 12].Value = ((Weldano.AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
                }
                HideLabel();
                

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// cmbGpNo does not contain Order
        /// </summary>
        public void FillGPNoWithOutOrder()
        { //CMN-3 CHANGE ---> Fillling GP Details On OA Node.
            try
            {
                List<ABM6_Invoice.Defination.Invoice> gp = new List<ABM6_Invoice.Defination.Invoice>();
                Int64 orderid = 0;
                // The current selection's Value is kept as orderid for the read. An empty combo
                // text gives 0, and non-empty text with no selected item throws into the catch.
                if (cmbGpNo.Text != "")
                {
                    orderid = long.Parse(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                }

                // Entries are read for the selected customer using orderid and EDITGpId. The combo
                // is then rebuilt with the "----" placeholder, whose Value is 0, as its first
                // item.
                gp = Program.ObjInvoiceDL.ReadGPforLornelioWithoutOrder(alstCustomer.SelId, orderid, EDITGpId);
                cmbGpNo.Items.Clear();
                cmbGpNo.Items.Add(new Weldano.AmisysItem("----", 0));//index = 0
                for (int count = 0; count < gp.Count; count++)
                {
                    // The display text is Prefix-InvoiceNumber-Suffix, or Prefix-InvoiceNumber
                    // when Suffix is null or empty, followed by the customer reference in
                    // brackets. For example, prefix "GP", number "12", suffix "A" and reference
                    // "R7" give "GP-12-A  (R7)". Each item also carries the Id, the customer
                    // reference and the order date as short date text.
                    if (gp[count].Suffix__IM_Suffix != null && gp[count].Suffix__IM_Suffix.ToString() != "")
                    {
                        cmbGpNo.Items.Add(new Weldano.AmisysItem(gp[count].Prefix__IM_Prefix + "-" + gp[count].InvoiceNumber__IM_InvoiceNo.ToString() + "-" + gp[count].Suffix__IM_Suffix + "  (" + gp[count].CustRefNo__IM_CustRefNo.ToString() + ")", gp[count].Id__IM_Id, gp[count].CustRefNo__IM_CustRefNo, 0, gp[count].OrderDate__IM_OrderDate.ToShortDateString(), 0));
                    }
                    else
                    {
                        cmbGpNo.Items.Add(new Weldano.AmisysItem(gp[count].Prefix__IM_Prefix + "-" + gp[count].InvoiceNumber__IM_InvoiceNo.ToString() + "  (" + gp[count].CustRefNo__IM_CustRefNo.ToString() + ")", gp[count].Id__IM_Id, gp[count].CustRefNo__IM_CustRefNo, 0, gp[count].OrderDate__IM_OrderDate.ToShortDateString(), 0));//index=1
                    }
                }
                // After the placeholder is added the count is always at least 1, so the displayed
                // text is reset to "----" and any earlier choice is dropped.
                if (cmbGpNo.Items.Count > 0)
                {
                    cmbGpNo.Text = cmbGpNo.Items[0].ToString();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
