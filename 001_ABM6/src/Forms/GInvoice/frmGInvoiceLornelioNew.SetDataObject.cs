/*
 * Copies the invoice form's controls and grid rows into the ObjInvoice object, and handles a few
 * of the form's input events. SetDataObject fills the header from text boxes, combos and date
 * pickers, reads the customer's printing address and GST number from the account record, and
 * builds the challan id list and references. It then calls SetChargesAndTotal and rebuilds
 * InvoiceItemDetail from the grid rows of type "I", setting each row's cleared flags from its
 * quantities. FillCashCredit fills the cash/credit combo whose text SetDataObject tests, and
 * KeyPressValidation filters numeric key input for the pieces and rate boxes. Other handlers
 * refresh the displayed invoice number and fill order details when an order is chosen. Each method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using ObbeNix;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        /// <summary>
        /// Returns Result, which starts false and changes only in the branch for grid rows that are
        /// not saved; any exception instead returns true from the catch. The challan list has to be
        /// built before the reads that use it, and SetChargesAndTotal runs before GTaxable and
        /// BillAmt are read.
        /// </summary>
        public bool SetDataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Result = false;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws for empty or non-numeric text, which sends control to the catch
                // and makes the method return true.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                //Customer Address
                ABM6_Account.Account c = new ABM6_Account.Account();
                // The address and GST number are read from the account record on every call, so a
                // re-saved invoice picks up the current values from the customer's account.
                c = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = c.AccDetails.CGSTNo__AD_CGSTNo;
                //End
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                // This line and its neighbours need a selected value in each combo; a null
                // SelectedValue throws on ToString and ends in the catch.
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.From__IM_From = txtFrom.Text;
                ObjInvoice.To__IM_To = txtTo.Text;
                ObjInvoice.Note1__IM_Note1 = txtdocthrough.Text;
                ObjInvoice.Note2__IM_Note2 = txtBoxNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtremarks.Text;
                //for L FROm and Fabric Type
                ObjInvoice.Note3__IM_Note3 = txtfromtype.Text;
                //UptoHere
                if (cmbcash.Text == "Cash Sale")
                {
                    // Only the exact text "Cash Sale" added by FillCashCredit gives Cash; any
                    // other combo text, including text typed by hand, is stored as Credit.
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal is called.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // EntryDate is set to now only for a new invoice, but it is replaced further down
                // with the payment due date for new and edited invoices alike.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now; ;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // Taking the date part drops the time part, whatever the current culture.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtchallanno.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtLRno.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLRDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtorderno.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtporderdate.Value.Date;
                // With an empty box PymtDays keeps whatever value ObjInvoice already held;
                // non-numeric text throws into the catch.
                if (txtPaymtDays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtPaymtDays.Text);
                }
                // This assignment replaces EntryDate with the due date's date part, so the time
                // set for a new invoice does not survive this method.
                ObjInvoice.EntryDate__IM_EntryDate = dtpPymtDueDate.Value.Date;
                // Remarks3 gets the registered combo text only for now: when DirectFlag is not "T"
                // it is cleared below, and when it is "T" with at least one challan id it is
                // replaced by the challans' reference text.
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPymtterms.Text;
                // "----" is the placeholder entry of the combo boxes; any other text means a real
                // item whose Text2 is stored as the customer reference. A direct bill's combo holds
                // its challans' text instead, and its reference is read from the challans below.
                if (DirectFlag == "F" && cmbGpNo.Text != "----")
                {
                    // "as AmisysItem" yields null when nothing is selected or the item is another
                    // type, and reading Text2 then throws.
                    ObjInvoice.CustRefNo__IM_CustRefNo = (cmbGpNo.SelectedItem as AmisysItem).Text2;
                }
                else
                {
                    ObjInvoice.CustRefNo__IM_CustRefNo = "";
                }
                // Assumes cmbOANo always has a AmisysItem selected, including the "----" entry;
                // a null selection throws here.
                ObjInvoice.OrderId__IM_OrderId = (cmbOANo.SelectedItem as AmisysItem).Value;
                // These two stay empty unless DirectFlag is "T" and the grid gives at least one
                // challan id.
                string CustrefNo = "";
                string strCallanrefno = "";
                if (DirectFlag == "F")
                {
                    // When DirectFlag is "F" the single challan id comes from the challan combo's
                    // selected item.
                    ObjInvoice.ChallanId__IM_ChallanIds = (cmbGpNo.SelectedItem as AmisysItem).Value.ToString();
                }
                else
                {
                    // Otherwise each grid row of type "I" with nonzero pieces in column 28 or a
                    // true flag in column 56 adds its column 8 challan id. Example: rows with ids
                    // 5, 7 and 5 build "5,7," and the trailing comma is then trimmed to "5,7".
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            // Convert.ToBoolean accepts only "True" or "False" text, in any letter
                            // case; any other text throws a FormatException, and a null cell
                            // throws on ToString.
                            if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || Convert.ToBoolean(dataGridView1[56, i].Value.ToString()))
                            {
                                string challanid = dataGridView1[8, i].Value.ToString();
                                // The test matches whole comma-separated ids, so 12 is still added
                                // after "112,". strchallanid is a field and is not reset here, so
                                // ids from an earlier call stay in it.
                                if (("," + strchallanid + ",").Contains("," + challanid.ToString() + ","))
                                {
                                }
                                else
                                {
                                    strchallanid = strchallanid + challanid + ",";
                                }
                            }
                        }
                    }

                    // Drops the last comma; an empty string is left as it is, so Remove is never
                    // called with index -1.
                    if (strchallanid != "")
                    {
                        strchallanid = strchallanid.Remove(strchallanid.Length - 1, 1);
                    }
                    // The joined ids are kept in DirectInvoicechallanid for the reads below and
                    // for ChallanIds.
                    DirectInvoicechallanid = strchallanid.ToString();
                }
                //End
                
                if (DirectFlag == "T")
                {
                    // With no qualifying rows the reads are skipped: CustRefNo stays empty,
                    // ChallanIds is not set by this call, and Remarks3 keeps the registered combo
                    // text.
                    if(DirectInvoicechallanid!="")
                    {
                        // Both reads receive the whole comma-separated id list as one string.
                        CustrefNo = Program.ObjInvoiceDL.readCustrefNoForLornelio(DirectInvoicechallanid);
                        strCallanrefno = Program.ObjInvoiceDL.ReadGPInvNo(DirectInvoicechallanid);
                        
                        ObjInvoice.CustRefNo__IM_CustRefNo = CustrefNo;
                        ObjInvoice.ChallanId__IM_ChallanIds = DirectInvoicechallanid;
                        ObjInvoice.Remarks3__IM_Remarks3 = strCallanrefno;
                    }
                }
                else
                {
                    ObjInvoice.Remarks3__IM_Remarks3 = "";
                }
                //End
                ObjInvoice.Remarks2__IM_Remarks2 = dtpGPDate.Text;

                ObjInvoice.Type__IM_Type = "I";
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // DiscPer is reset here and then taken from the item rows: each saved row with a
                // positive discount overwrites it, so the last one wins; rows at 5%, 0% and 3%
                // leave the header at 3.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                //End
                //For Invoice Remaining Clear or not            
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                //Upto Here

                int intCount;
                // Empties the item list before it is rebuilt from the grid, so a second call does
                // not add the rows twice; counting down keeps each index valid while items are
                // removed.
                intCount = ObjInvoice.InvoiceItemDetail.Count;
                if (intCount > 0)
                {
                    for (int i = intCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                // ItemCount counts type "I" rows with a non-empty true column 56 and no "T" in
                // column 15, but only while txtTotal shows exactly "0". Example: txtTotal "0" with
                // two such rows gives 2, while txtTotal "150" leaves it at 0.
                int ItemCount = 0;
                //Item Detail Save OA Wise

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[56, i].Value != null && dataGridView1[56, i].Value.ToString() != "")
                        {
                            string strRemarkTStock = "";
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                            {
                                strRemarkTStock = dataGridView1[15, i].Value.ToString();
                            }

                            // Contains is case-sensitive and matches anywhere in the text, so a
                            // remark such as "ST" excludes the row but "t" does not.
                            if (!strRemarkTStock.Contains("T"))
                            {
                                if (Convert.ToBoolean(dataGridView1[56, i].Value.ToString()))//Added for get main total
                                {
                                    if (txtTotal.Text == "0")
                                    {
                                        ItemCount = ItemCount + 1;
                                    }

                                }
                            }
                        }
                    }
                }

                // count1 counts the same rows without the txtTotal test, so ItemCount is never
                // above count1; this loop reads column 56 with no null or empty check, so such a
                // cell throws here.
                int count1 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        string strRemarkTS = "";
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            strRemarkTS = dataGridView1[15, i].Value.ToString();
                        }

                        if (!strRemarkTS.Contains("T"))
                        {
                            if (Convert.ToBoolean(dataGridView1[56, i].Value.ToString()))//Added for get main total
                            {
                                count1 = count1 + 1;
                            }
                        }
                    }
                }
               
                // The third pass builds one InvoiceTransaction for each row that is saved and
                // sends every other row of type "I" to the else branch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string RemarkTStock = "";
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        RemarkTStock = dataGridView1[15, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // && binds tighter than ||, so a row is saved when its pieces are nonzero,
                        // or when column 15 has no "T" and column 56 is true. Example: pieces 0
                        // with remark "T" and the flag checked is skipped; pieces 4 with remark
                        // "T" is saved.
                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || !RemarkTStock.Contains("T") && Convert.ToBoolean(dataGridView1[56, i].Value.ToString()))//Modified For Total Stock Item
                        {
                            ResultFlag = false;
                            InvoiceTransaction ObInvoiceTransaction = new InvoiceTransaction();
                            ObInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            ObInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            if (DirectFlag == "F")
                            {
                                // When DirectFlag is "F" every row gets the combo's challan id;
                                // otherwise each row keeps its own column 8 id.
                                ObInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64((cmbGpNo.SelectedItem as AmisysItem).Value.ToString());
                            }
                            else
                            {
                                ObInvoiceTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                            }
                            // Every saved row gets the same order id, taken from the order combo.
                            ObInvoiceTransaction.OrderId__IT_OrderId = (cmbOANo.SelectedItem as AmisysItem).Value;
                            ObInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                            //For Set Cleared Item Property Challan or OA Wise
                            //Added For Check GPI Start  "0" as on 19-05-2018
                            if(ObInvoiceTransaction.OrderId__IT_OrderId != 0)
                            { 
                                // Cleared status compares a total with the sum of another quantity
                                // and this row's pieces. With both an order and a challan, columns
                                // 19 and 20 are used, and only when column 19 is positive;
                                // otherwise Cleard and Extra3 keep their defaults. Example: 100
                                // against 60 plus 40 gives "T", and 60 plus 30 gives "F".
                                if (ObInvoiceTransaction.ChallanId__IT_ChallanId != 0)
                                {
                                    double challantotal = 0;
                                    double orderpcs = 0;
                                    double Receivepcs = 0;
                                    double totalQty = 0;
                                    challantotal = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                    orderpcs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                    Receivepcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    totalQty = orderpcs + Receivepcs;
                                    if (challantotal > 0)
                                    {
                                        if (challantotal == totalQty)
                                        {
                                            ObInvoiceTransaction.Cleard = "T";
                                            ObInvoiceTransaction.Extra3__IT_Extra3 = "T";
                                        }
                                        else
                                        {
                                            ObInvoiceTransaction.Cleard = "F";
                                            ObInvoiceTransaction.Extra3__IT_Extra3 = "F";
                                        }
                                    }
                                }
                                else
                                {
                                    // With an order but no challan, columns 17 and 18 are compared
                                    // instead, and there is no check that the total is positive.
                                    double ogtotal = 0;
                                    double orderpcs = 0;
                                    double Receivepcs = 0;
                                    double totalQty = 0;
                                    ogtotal = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                    orderpcs = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                    Receivepcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    totalQty = orderpcs + Receivepcs;
                                    if (ogtotal == totalQty)
                                    {
                                        ObInvoiceTransaction.Cleard = "T";
                                        ObInvoiceTransaction.Extra3__IT_Extra3 = "T";
                                    }
                                    else
                                    {
                                        ObInvoiceTransaction.Cleard = "F";
                                        ObInvoiceTransaction.Extra3__IT_Extra3 = "F";
                                    }
                                }
                            }
                            // With a challan but no order only Cleard is set, Extra3 is left as it
                            // is, and there is no positive check; when both ids are 0 none of
                            // these blocks runs.
                            if (ObInvoiceTransaction.OrderId__IT_OrderId == 0 && ObInvoiceTransaction.ChallanId__IT_ChallanId != 0)
                            {
                                double challantotal = 0;
                                double orderpcs = 0;
                                double Receivepcs = 0;
                                double totalQty = 0;
                                challantotal = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                orderpcs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                Receivepcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                totalQty = orderpcs + Receivepcs;
                                if (challantotal == totalQty)
                                {
                                    ObInvoiceTransaction.Cleard = "T";
                                }
                                else
                                {
                                    ObInvoiceTransaction.Cleard = "F";
                                }
                            }
                            //End
                            ObInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                            }
                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.Remark1__IT_Remark1 = dataGridView1[16, i].Value.ToString();
                            }
                            if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[27, i].Value.ToString());
                            }
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }
                            //For Total Stock,Part Issue Stock and Full Stock Item
                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                // int.Parse needs whole-number text in column 30; a decimal value
                                // throws.
                                ObInvoiceTransaction.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                            }

                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.Extra2__IT_Extra2 = dataGridView1[29, i].Value.ToString();
                            }
                            //End
                            ObInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            ObInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            ObInvoiceTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                            if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                            }
                            if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                            }
                            if (ObInvoiceTransaction.DiscPer__IT_DisPer > 0)
                            {
                                ObjInvoice.DiscPer__IM_DiscPer = ObInvoiceTransaction.DiscPer__IT_DisPer;
                            }

                            if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                            }
                            if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                            }
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                            }
                            if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                            }
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                            }
                            if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                            }
                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                            }
                            if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                            }
                            if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                            }
                            if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                            {
                                ObInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                            }
                            // A positive IGST rate is used on its own; otherwise GSTPer is CGST
                            // plus SGST, so 2.5 and 2.5 give 5.
                            if (ObInvoiceTransaction.IGSTPer__IT_IGSTPer > 0)
                            {
                                ObInvoiceTransaction.GSTPer__IT_GSTPer = ObInvoiceTransaction.IGSTPer__IT_IGSTPer;
                            }
                            else
                            {
                                ObInvoiceTransaction.GSTPer__IT_GSTPer = (ObInvoiceTransaction.SGSTPer__IT_SGSTPer + ObInvoiceTransaction.CGSTPer__IT_CGSTPer);
                            }
                            if (dataGridView1[56, i].Value != null && dataGridView1[56, i].Value.ToString() != "")
                            {
                                // This tests for the exact text "True", while the earlier tests
                                // use Convert.ToBoolean, which accepts other letter cases. A
                                // checked row with no "T" remark is marked manually cleared. A
                                // checked row with "T" gets "F" and Extra1 " F ", with a space on
                                // each side, and an unchecked row gets plain "F"; a null or empty
                                // cell leaves both at their defaults.
                                if (dataGridView1[56, i].Value.ToString() == "True")
                                {
                                    string RemarkTS = "";
                                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                    {
                                        RemarkTS = dataGridView1[15, i].Value.ToString();
                                    }
                                    if (!RemarkTS.Contains("T"))
                                    {
                                        ObInvoiceTransaction.ManualCleared = "T";
                                        ObInvoiceTransaction.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        ObInvoiceTransaction.ManualCleared = "F";
                                        ObInvoiceTransaction.Extra1__IT_Extra1 = " F ";
                                    }
                                }
                                else
                                {
                                    ObInvoiceTransaction.ManualCleared = "F";
                                    ObInvoiceTransaction.Extra1__IT_Extra1 = "F";
                                }
                            }
                            //End
                            ObjInvoice.InvoiceItemDetail.Add(ObInvoiceTransaction);
                        }
                        else
                        {
                            // Rows reach this branch only with zero pieces, so the first group of
                            // this test is always true and only the second decides: the row is
                            // ignored when txtTotal and txtP are both not "0", or when count1 is
                            // positive.
                            if ((Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0 || Convert.ToBoolean(dataGridView1[56, i].Value.ToString())==false) && (txtTotal.Text != "0" && txtP.Text != "0" || count1 > 0))
                            {
                                
                            }
                            else
                            {
                                // Past that test count1 is 0, so ItemCount is 0 as well, and
                                // Result becomes true exactly when txtP is "0". Example: txtTotal
                                // "0" with txtP "5" gives false, and txtP "0" gives true. The
                                // outcome does not depend on the row, so every row that reaches
                                // here sets the same value.
                                if (SaveFlag == "Edit")
                                {
                                    DeleteFlag = "T";
                                }
                                
                                if ((txtTotal.Text == "0" && ItemCount > 0) || (txtTotal.Text == "0" && txtP.Text != "0" && ItemCount == 0))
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
                }
                //End
                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns true after reporting, the same value the skipped-row branch can give, so
                // a true result alone does not show whether an exception occurred.
                return true;
            }
        }
        /// <summary>
        /// Replaces the items with the two entries whose exact "Cash Sale" text SetDataObject
        /// tests, and shows the second one, "Credit Sale", as the default.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets digits and backspace (character 8) through and marks any other key Handled so it
        /// never reaches the box; a decimal point is also allowed while the box has none. The test
        /// reads the text before the key is applied, so a second point is refused.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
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
                    // 46 is the character code of '.', so both of these tests let the same key
                    // through.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The pieces and rate handlers both pass their box to KeyPressValidation, so a change to
        /// that method changes the input rule for both.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the displayed invoice number on every change; an empty box asks for number 0,
        /// and text that is not a whole number makes Convert.ToInt32 throw, which the catch
        /// reports. SetDataObject later stores txtInvoiceNo, so this keeps it in step with the
        /// number box.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvoiceNumber = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvoiceNumber = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNumber);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbOANo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long OrderId = 0;
                // Clear_GridText runs first, for a real order and for the "----" entry alike.
                Clear_GridText();
                if (cmbOANo.Text != "----")
                {
                    // This local ObjInvoice hides the form's field of the same name, so the order
                    // read fills only the text boxes and leaves the invoice being built unchanged.
                    ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                    OrderId = (cmbOANo.SelectedItem as AmisysItem).Value;
                    ObjInvoice = Program.ObjInvoiceDL.ReadOANoWithDataforLornelio(alstCustomer.SelId, OrderId);
                    txtPaymtDays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                    // ToString here throws if the read returns a null PaymentRemarks, and the
                    // handler then stops in the catch.
                    txtPymtterms.Text = ObjInvoice.PaymentRemarks__IM_PaymentRemarks.ToString();
                    txtTransport.Text = ObjInvoice.TransportName__IM_Transport;
                    // The order number and date come from the selected item's Text2 and Text3, not
                    // from the order read.
                    txtorderno.Text = (cmbOANo.SelectedItem as AmisysItem).Text2;
                    dtpOADate.Text = (cmbOANo.SelectedItem as AmisysItem).Text3;
                    dtporderdate.Text = (cmbOANo.SelectedItem as AmisysItem).Text3;
                    txtchallanno.Text = "";

                    // EditItemFalg works as a one-time guard: when it is not "T" this change only
                    // sets it to "T" and skips FillGPNO, so the next change reloads the challan
                    // list; FillGPNO also needs DirectFlag "F".
                    if (EditItemFalg == "T" && DirectFlag == "F")
                    {
                        FillGPNO();
                    }
                    else
                    {
                        EditItemFalg = "T";
                    }                  //  End
                }
                else //Modified as on 18-08-2017
                {
                    // For "----" the order fields are reset to today and to empty text. The
                    // challan list is refilled without an order only when both EDIT ids are zero
                    // or more and DirectFlag is "F".
                    dtpOADate.Text = DateTime.Today.ToShortDateString();
                    dtporderdate.Text = DateTime.Today.ToShortDateString();
                    txtorderno.Text = "";
                    txtPymtterms.Text = "";
                    txtPaymtDays.Text = "";
                    if ((EDITOrderId >= 0) && (EDITGpId >= 0))
                    {
                        if (DirectFlag == "F")//For Direct GInvoice
                        {
                            FillGPNoWithOutOrder();
                        }
                    }
                }
                // HideLabel runs on both paths, after the fields have been set.
                HideLabel();
                //End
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
