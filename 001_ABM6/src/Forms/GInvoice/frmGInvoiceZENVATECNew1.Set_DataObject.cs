/*
 * Copies the invoice form's header fields, party and agent choices, commission and payment
 * settings, and item grid rows into the shared ObjInvoice object, appending key values to
 * MasterLogString for the log. Header values are set first, then the customer's address and GST
 * number are read from the database, then SetChargesAndTotal runs and its totals feed RefAmt, the
 * amount in words, the cleared flag and GTaxable. After that, InvoiceItemDetail is emptied and
 * rebuilt from every grid row marked "I" in column 10. The method leans on form state it does not
 * set here: SaveFlag, SelectedOrderId, the log strings and the picker and grid controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using Weldano;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using ObbeNix;
using ABM6_Account;
using ABM6_Item;

using ABM6_Invoice;
using ABM6_Invoice.Defination;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        #region Methods

        /// <summary>
        /// Returns false only when every grid row has been processed without error. It returns true
        /// when an exception is caught, or as soon as a processed item row ends with a stock
        /// quantity of 0; in both cases ObjInvoice keeps every change made up to that point.
        /// </summary>
        public bool Set_DataObject()
        {//This function set data into Invoice object.
            try
            {
                // The form name and the current method name come from reflection; the matching
                // "End." entry is only written on the path that finishes the row loop.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                ObjInvoice.UserId__IM_UserId= Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // MasterLogString is only appended to in this method, so any text it held before
                // the call stays at its front.
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number; the catch below
                // shows the message and returns true.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // The stock flag is taken from the txtSuffix1 box, not from a control named for
                // stock.
                ObjInvoice.AddInStock__IM_AddInStock = txtSuffix1.Text.ToString();
                
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                // Taking the date part keeps only the calendar date, so the time of day from the
                // picker is dropped. The same applies to the other dates.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.Courier__IM_Courier = txtCourierDocNo.Text;
                ObjInvoice.DeliverDate__IM_DeliverDate = dtpCourierDocDate.Value.Date;

                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
               ObjInvoice.BaleNo__IM_BaleNo=txtBaleNo.Text.ToString();
               // Only an exactly empty box gives 0; spaces or other non-numeric text make
               // int.Parse throw into the catch.
               if (txtNoOfBales.Text != "")
               {
                   ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text.ToString());
               }
               else
               {
                   ObjInvoice.NoOFBale__IM_NoOfBale = 0;
               }
                // The commission flag is fixed to 'R' on every call.
                ObjInvoice.CommFlag__IM_CommFlag = 'R';
                // Any combo text other than exactly "Cash Sale", including an empty one, is stored
                // as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The form's SelectedOrderId is kept only while an order number is typed; clearing
                // the box stores 0 even if an order was picked earlier.
                if (txtOrderNo.Text != "")
                {

                    ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                }
                else
                {
                    ObjInvoice.OrderId__IM_OrderId = 0;
                }
                ObjInvoice.TransportId__IM_TransportId= (long)(alstTransport.SelId);
                ObjInvoice.PartyId__IM_CPartyId = alstMajor.SelId;
                // SelectedValue is turned to text and parsed, so a combo with nothing selected
                // throws a NullReferenceException, and a non-numeric value throws a
                // FormatException; both end in the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                // These values are replaced right away by the database read below, so the stored
                // address and GST number always come from Readaccount_detail whenever that read
                // succeeds.
                if(alstcustomerNew.SelectedItem != null)
                    {
                        ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                        ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                    } 
               
            
                ABM6_Account.Account accOb = new ABM6_Account.Account();
                // The account is looked up by the selected customer id converted to long; its
                // AccDetails supply the printing address and CGST number.
                accOb = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = accOb.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = accOb.AccDetails.CGSTNo__AD_CGSTNo;


                // EntryDate is stamped only for a new invoice, so an edit keeps the entry date
                // already on ObjInvoice, while ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                // The date is appended with the default DateTime format of the current culture, so
                // it still shows a midnight time part.
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The selected rate-list entry must be a AmisysItem, or the cast throws.
                ObjInvoice.RateListId__IM_RateListId =  ((AmisysItem)this.cmbratelist.SelectedItem).Value;
                ObjInvoice.AgentId__IM_AgentId = alstMainAgent.SelId;
                ObjInvoice.SubAgentId__IM_SubAgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                }
                if (txtAgentMCommPer.Text != null && txtAgentMCommPer.Text.ToString() != "")
                {
                    ObjInvoice.ASCommPer__IM_ASCommPer = Convert.ToDouble(txtAgentMCommPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.ASCommPer__IM_ASCommPer = 0;
                }
                ObjInvoice.SalesManId__IM_SalesManId = alseMainSalesMan.SelId;
                ObjInvoice.SubSalesManId__IM_SubSalesManId = alstSalesMan.SelId;
                if (txtSalesManPer.Text != "")
                {
                    ObjInvoice.SComm__IM_SComm = Convert.ToDouble(txtSalesManPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.SComm__IM_SComm = 0;
                }
                if (txtSalesManMPer.Text != "")
                {
                    ObjInvoice.SSComm__IM_SSComm = Convert.ToDouble(txtSalesManMPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.SSComm__IM_SSComm = 0;
                }
                ObjInvoice.SCommType__IM_SCommType = cmbSCommtype.Text.ToString();

                // Trim here means a payment-days box holding only spaces is treated as empty and
                // stores 0.
                if (txtpymtdays.Text.Trim() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }
                if (txtDiscDays.Text != "")
                {
                    ObjInvoice.NetPymtDays__IM_NetPymtDays = int.Parse(txtDiscDays.Text);
                }
                else
                {
                    ObjInvoice.NetPymtDays__IM_NetPymtDays = 0;
                }
                // The text boxes go into fields with different names: payment terms into
                // PaymentRemarks, special discount into Remarks2, wholesale discount into Note1
                // and the registered combo into Remarks3.
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks= txtpymtterms.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtSpecialDisc.Text;
                ObjInvoice.Note1__IM_Note1 = txtWholesaleDisc.Text.ToString();
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // The reference amount box is what fills the packing charges, which the amount in
                // words later subtracts.
                if (txtReferenceAmt.Text != "")
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(txtReferenceAmt.Text.ToString());
                }
                else
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = 0;
                }
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                // The transport detail text is stored in PackedBy.
                ObjInvoice.PackedBy__IM_PackedBy = txtTransportDetail.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.IsExportIGST__IM_IsExportIGST = chkIsIGST.Checked;
                // NetAmt copies ReceivedAmount as it stands before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                // The master log is written once here, after its last append, so values set later
                // in the method are not in it.
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Note3 and Note2 are reset to "F" on every call.
                ObjInvoice.Note3__IM_Note3="F";
                ObjInvoice.Note2__IM_Note2="F";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;

                // This runs before the item list is cleared and rebuilt; the reads of GTaxable,
                // BillAmt and TotalAmt01 that follow use whatever it leaves on ObjInvoice.
                SetChargesAndTotal();

                // RefAmt must be copied before GTaxable is replaced by TotalAmt01 further down;
                // for example, with GTaxable 900 and TotalAmt01 950, RefAmt ends at 900 and
                // GTaxable at 950.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The invoice discount starts at 0 so the row loop can raise it; each row with a
                // positive discount overwrites it, so rows at 5, 0 and 8 percent leave 8.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
              // The words are built from the bill (charges included) less packing. For example,
              // a bill of 1050 with 30 packing gives 1020 in words.
              double totAmt = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.PackinCharges__IM_PackingCharges;
                // The amount in words is stored in PackingPaidFlag, with an empty string as the
                // second argument.
                ObjInvoice.PackingPaidFlag__IM_PackingPaidFlag =AmiGridView.CurrencyToWord(totAmt,"");
                // An invoice counts as cleared ("T") when the bill is not above the received
                // amount; a bill of 1000 with 1000 received gives "T", and with 999 received gives
                // "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
               // GTaxable is overwritten with TotalAmt01 only after RefAmt has kept the earlier
               // value.
               ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt01__IM_TotalAmt01;




                // For Transaction Part


                int cnt = ObjInvoice.InvoiceItemDetail.Count;

                // Items are removed from the last index down so each index stays valid as the list
                // shrinks; the count is read once beforehand, so the list ends empty.
                if (cnt> 0)
                {
                    for (int i = cnt-1 ; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                // The transaction log string is reset here, so rows from an earlier call do not
                // carry over.
                TransactionLogString = "frmGInvoiceZENVATECNew1 ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                // Every grid row is visited; a null in column 10 throws a NullReferenceException
                // and ends the whole method through the catch.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Only rows marked "I" in column 10 become invoice items; all other rows are
                    // skipped.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction IT = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Columns 0, 4 and 5 are read without null checks, so an item row missing
                        // its serial number, item id or item name throws into the catch.
                        IT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";

                        IT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());

                        IT.ItemName = dataGridView1[5, j].Value.ToString();
                        if (dataGridView1[6, j].Value != null)
                        {
                            IT.Extra4__IT_Extra4 = dataGridView1[6, j].Value.ToString();
                        }
                        if (dataGridView1[7, j].Value != null && dataGridView1[7, j].Value.ToString() != "")
                        {
                            IT.ItemId1__IT_ItemId1 = int.Parse(dataGridView1[7, j].Value.ToString());
                        }
                        if (dataGridView1[8, j].Value != null && dataGridView1[8, j].Value.ToString() != "")
                        {
                            IT.OrderId__IT_OrderId  = long.Parse(dataGridView1[8, j].Value.ToString());
                        }
                        IT.ManualClear__IT_ManualCLeared = "F";
                        IT.Extra1__IT_Extra1 = "F";

                        // The last grid column is read as a tick box; Convert.ToBoolean accepts
                        // "True" or "False" text, and any other text throws into the catch.
                        if (dataGridView1[dataGridView1.Columns.Count - 1, j].Value != null && dataGridView1[dataGridView1.Columns.Count - 1, j].Value.ToString() != "")
                        {
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.Columns.Count - 1, j].Value) == true)
                            {
                                IT.Extra1__IT_Extra1 = "T";
                            }
                        }



                        // Each of these optional columns is set only when it holds text; when it
                        // is empty, the field keeps whatever the new InvoiceTransaction gave it.
                        if (dataGridView1[9, j].Value != null && dataGridView1[9, j].Value.ToString() != "")
                        {
                            IT.Flag__IT_Flag = int.Parse(dataGridView1[9, j].Value.ToString());
                        }
                        if (dataGridView1[11, j].Value != null && dataGridView1[11, j].Value.ToString().Trim() != "")
                        {
                            IT.S__IT_S = double.Parse(dataGridView1[11, j].Value.ToString());
                        }
                        if (dataGridView1[12, j].Value != null && dataGridView1[12, j].Value.ToString().Trim() != "")
                        {
                            IT.M__IT_M = double.Parse(dataGridView1[12, j].Value.ToString());
                        }
                       

                        if (dataGridView1[13, j].Value != null && dataGridView1[13, j].Value.ToString().Trim() != "")
                        {
                            IT.L__IT_L = double.Parse(dataGridView1[13, j].Value.ToString());
                        }

                        if (dataGridView1[14, j].Value != null && dataGridView1[14, j].Value.ToString().Trim() != "")
                        {
                            IT.XL__IT_XL = double.Parse(dataGridView1[14, j].Value.ToString());
                        }

                        if (dataGridView1[15, j].Value != null && dataGridView1[15, j].Value.ToString().Trim() != "")
                        {
                            IT.TwoXL__IT_2XL = double.Parse(dataGridView1[15, j].Value.ToString());
                        }

                        if (dataGridView1[16, j].Value != null && dataGridView1[16, j].Value.ToString().Trim() != "")
                        {
                            IT.ThreeXL__IT_3XL = double.Parse(dataGridView1[16, j].Value.ToString());
                        }

                        if (dataGridView1[17, j].Value != null && dataGridView1[17, j].Value.ToString().Trim() != "")
                        {
                            IT.FourXL__IT_4XL = double.Parse(dataGridView1[17, j].Value.ToString());
                        }

                        if (dataGridView1[19, j].Value != null && dataGridView1[19, j].Value.ToString().Trim() != "")
                        {
                            IT.Size__IT_Size = dataGridView1[19, j].Value.ToString();
                        }

                        if (dataGridView1[20, j].Value != null && dataGridView1[20, j].Value.ToString().Trim() != "")
                        {
                            IT.SerialNo__IT_SerialNo = int.Parse(dataGridView1[20, j].Value.ToString());
                        }

                        if (dataGridView1[22, j].Value != null)
                        {
                            IT.ColorIds__IT_ColorIds = dataGridView1[22, j].Value.ToString();
                        }

                        if (dataGridView1[21, j].Value != null)
                        {
                            IT.Color__IT_Color = dataGridView1[21, j].Value.ToString();
                        }

                        if (dataGridView1[23, j].Value != null && dataGridView1[23, j].Value.ToString() != "")
                        {
                            IT.Cut__IT_Cut = Convert.ToDouble(dataGridView1[23, j].Value.ToString());
                        }
                        if (dataGridView1[28, j].Value != null && dataGridView1[28, j].Value.ToString() != "")
                        {
                            IT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        }
                        if (dataGridView1[33, j].Value != null && dataGridView1[33, j].Value.ToString() != "")
                        {
                            IT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        }

                        if (dataGridView1[30, j].Value != null && dataGridView1[30, j].Value.ToString() != "")
                        {
                            IT.PTS__IT_PTS = Convert.ToDouble(dataGridView1[30, j].Value.ToString());
                        }
                        if (dataGridView1[32, j].Value != null && dataGridView1[32, j].Value.ToString() != "")
                        {
                            IT.PTR__IT_PTR = Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                        }


                        // Rate in column 34, rate type in column 31 and total in column 35 are
                        // read with no null check, so every "I" row must have them filled.
                        IT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());


                            IT.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();

                            // For rate type "P", metres are taken as ten per piece and MRP as the
                            // rate divided by ten, with stock counted in pieces; 3 pieces at rate
                            // 500 give 30 metres, MRP 50 and stock 3. Any other rate type keeps
                            // the rate as MRP and takes metres and stock from column 29 when it is
                            // filled.
                            if (IT.RateType__IT_RateType == "P")
                            {
                                IT.Mtrs__IT_Mtrs = IT.Pcs__IT_Pcs * 10;
                                IT.MRP__IT_MRP = IT.Rate__IT_Rate   / 10;
                                IT.StockQty__IT_StockQty = IT.Pcs__IT_Pcs;
                               
                            }
                            else
                            {
                                IT.MRP__IT_MRP = IT.Rate__IT_Rate ;
                                if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                                {
                                    IT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                                    IT.StockQty__IT_StockQty = IT.Mtrs__IT_Mtrs;
                                }
                            }

                            IT.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, j].Value.ToString());


                       
                            if (dataGridView1[37, j].Value != null && dataGridView1[37, j].Value.ToString() != "")
                            {
                                IT.HSNId__IT_HSNId = long.Parse(dataGridView1[37, j].Value.ToString());
                            }

                            if (dataGridView1[40, j].Value != null && dataGridView1[40, j].Value.ToString() != "")
                            {
                                IT.Remark4__IT_Remark4 = dataGridView1[40, j].Value.ToString();
                            }
                            if (dataGridView1[41, j].Value != null && dataGridView1[41, j].Value.ToString() != "")
                            {
                                IT.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, j].Value.ToString());
                            }
                            // Only a positive row discount updates the invoice's DiscPer, so rows
                            // without a discount never reset it to 0.
                            if (IT.DiscPer__IT_DisPer > 0)
                            {
                                ObjInvoice.DiscPer__IM_DiscPer = IT.DiscPer__IT_DisPer;

                            }

                            if (dataGridView1[42, j].Value != null && dataGridView1[42, j].Value.ToString() != "")
                            {
                                IT.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, j].Value.ToString());
                            }

                            if (dataGridView1[45, j].Value != null && dataGridView1[45, j].Value.ToString() != "")
                            {
                                IT.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, j].Value.ToString());
                            }
                            if (dataGridView1[46, j].Value != null && dataGridView1[46, j].Value.ToString() != "")
                            {
                                IT.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, j].Value.ToString());
                            }
                            if (dataGridView1[47, j].Value != null && dataGridView1[47, j].Value.ToString() != "")
                            {
                                IT.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, j].Value.ToString());
                            }
                            if (dataGridView1[48, j].Value != null && dataGridView1[48, j].Value.ToString() != "")
                                 {
                                     IT.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, j].Value.ToString());
                                 }

                            if (dataGridView1[49, j].Value != null && dataGridView1[49, j].Value.ToString() != "")
                            {
                                IT.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, j].Value.ToString());
                            }
                            if (dataGridView1[50, j].Value != null && dataGridView1[50, j].Value.ToString() != "")
                            {
                                IT.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, j].Value.ToString());
                            }
                            if (dataGridView1[51, j].Value != null && dataGridView1[51, j].Value.ToString() != "")
                            {
                                IT.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, j].Value.ToString());
                            }
                            if (dataGridView1[52, j].Value != null && dataGridView1[52, j].Value.ToString() != "")
                            {
                                IT.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, j].Value.ToString());
                            }
                            // The total GST rate is the sum of the three parts; CGST 9, SGST 9 and
                            // IGST 0 give 18.
                            IT.GSTPer__IT_GSTPer = IT.SGSTPer__IT_SGSTPer + IT.CGSTPer__IT_CGSTPer + IT.IGSTPer__IT_IGSTPer;
                            if (dataGridView1[55, j].Value != null && dataGridView1[55, j].Value.ToString() != "")
                            {
                                IT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, j].Value.ToString());
                            }
                            // Every item takes the export IGST setting from the same check box as
                            // the invoice header.
                            IT.IsExportIGST__IT_IsExportIGST = chkIsIGST.Checked;

                        // A row is kept only if it has metres above 0 or its last-column box is
                        // ticked; for a "P" row, metres above 0 means pieces above 0.
                        if (IT.Mtrs__IT_Mtrs > 0 || IT.Extra1__IT_Extra1 == "T")
                        {
                            ObjInvoice.InvoiceItemDetail.Add(IT);
                        }

                        // The check comes after the add, so a ticked row with stock 0 is already
                        // in the list when the method shows the message and returns true, leaving
                        // later rows unread and the end log unwritten.
                        if (IT.StockQty__IT_StockQty == 0)
                        {
                            MessageBox.Show("You Can Save This Record");
                            return true;
                        }

                    }
                }

                // The end log and the false result are reached only when no row triggered the
                // early return.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
                return false;
            }
            catch (Exception oException)
            {
                // Any exception raised above lands here; the message is shown and written to the
                // exception log, and true is returned, with ObjInvoice left partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + oException.Message + " Source : " + oException.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        #endregion
    }
}
