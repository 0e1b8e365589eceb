/*
 * Saves a purchase invoice header and its item lines, then optionally posts reference, voucher and
 * stock entries depending on company INI flags, and finally updates the cleared state of the
 * linked order or challan lines. A new invoice gets fresh record and invoice ids before anything
 * is saved. An edit first reopens the order or challan lines the old invoice had cleared, then
 * deletes the old item rows and writes the current ones again. When an edit touches an order or
 * challan, two helpers recount invoiced and challaned quantities per item line and rewrite the
 * line and master cleared flags. Every step shares the class-level connection field cn, which is
 * reassigned to different reader connections as the code goes.
 */
using System;
using ClassLibrary1;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Returns the invoice id on success and 0 if any step throws. OrderId, challanId and
        /// DirectChallanId describe the document the invoice is made against now; EditChallanId is
        /// the challan it was linked to before an edit; id is the key passed to the stock delete;
        /// DeleteFLag is handed on to the final clearing call. DirectChallanId must not be null,
        /// because Contains is called on it.
        /// </summary>
        public Int64 SaveFor_Soltemex(BaseInvoice ObjInvoice, long id, Int64 OrderId, Int64 challanId, Int64 EditChallanId, string DeleteFLag, string DirectChallanId)
        {

            try
            {
                // objDoc is reused as the single handle passed to ObjAmiDL.Save, first for the
                // header and then for each item line.
                AmiData objDoc = new AmiData();
                Int64 TransactionSave = 0;

                // Only "New" and "Edit" do any saving; any other SaveFlag skips straight to the
                // clearing dispatch at the end.
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id must be set first, because GetId is built from both the type
                    // and this record id.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    // InvoiceId is a class member, not a local; its value is also stamped on every
                    // item line below.
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objDoc = ObjInvoice;
                    TransactionSave = ObjAmiDL.Save(objDoc);
                    // The cast needs ObjInvoice to be a Purchase; otherwise it throws after the
                    // header is already saved, and the catch returns 0.
                    ABM6_Invoice.Defination.Purchase _Transaction = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                    for (int i = 0; i < _Transaction.InvoiceItemDetail.Count; i++)
                    {
                        _Transaction.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                        _Transaction.InvoiceItemDetail[i].SaveFlag = "New";
                        objDoc = _Transaction.InvoiceItemDetail[i];
                        TransactionSave = ObjAmiDL.Save(objDoc);
                    }

                    // The INI default is "T", so voucher posting is on unless the key is set to
                    // something else.
                    String vreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "VoucherreferenceSaveFlag", "T");
                    if (vreferenceSaveFlag.ToString() == "T")
                    { 
                        // Cash invoices skip the reference entry but still get a voucher.
                        if(ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                             this.Save_PurchaseToreference(ref ObjInvoice, "New");

                        this.Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    }
                    // Both branches below have the same body, so stock is posted whenever
                    // challanId is 0 and DirectChallanId is empty, whatever OrderId is; invoices
                    // made from a challan post no stock here.
                    if (challanId == 0 && DirectChallanId == "" && OrderId != 0)
                    {
                        String stockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "StockSaveFlag", "T");
                        if (stockSaveFlag.ToString() == "T")
                        {
                            ABM6_Invoice.Defination.Purchase _Master;
                            _Master = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            this.Save_PurchaseToStockMaster(ref _Master, "New", true);
                        }
                    }
                    else if (challanId == 0 && DirectChallanId == "" && OrderId == 0)
                    {
                        String stockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "StockSaveFlag", "T");
                        if (stockSaveFlag.ToString() == "T")
                        {
                            ABM6_Invoice.Defination.Purchase _Master;
                            _Master = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            this.Save_PurchaseToStockMaster(ref _Master, "New", true);
                        }
                    }
                }

                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objDoc = ObjInvoice;
                    TransactionSave = ObjAmiDL.Save(objDoc);
                     // The reader over the old item lines holds connection 0, so the updates
                     // inside the loop must run on a different connection.
                     cn = objCmp.ConnectForReader(0);

                    long OrderIdnew = 0;
                    string Cleared = "";
                    long Itemid = 0;
                    int sno = 0;
                    string EditClearedManual = "";
                    // Only rows with IT_flag 0 are visited for reopening, while the delete further
                    // down removes every row of the invoice.
                    string query = @"select * from purchase_transaction where IT_Id =  "+ ObjInvoice.Id__IM_Id +"  and IT_flag =0";

                    MySqlCommand cmd = new MySqlCommand(query, cn);
                    MySqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {   
                        OrderIdnew= Convert.ToInt64(dr["IT_orderId"].ToString());
                        Itemid=Convert.ToInt64(dr["IT_ItemId"].ToString());
                        sno= int.Parse(dr["IT_SrNo"].ToString());
                        // It_ChallanId is read as a string, and the literal "0" marks a line that
                        // came from no challan.
                        Cleared=dr["It_ChallanId"].ToString();
                        EditClearedManual = dr["IT_Extra1"].ToString();
                        string deleteitemquery="";
                        // From here on cn is connection 1, and it stays so after the loop, which
                        // is why the delete below runs on it.
                        cn = objCmp.ConnectForReader(1);
                        
                            // The case depends on the OrderId parameter, not on the row's own
                            // IT_orderId, which is used only as the key of the order line to
                            // reopen. If OrderId is 0 and the row's challan is "0", none of the
                            // three cases matches and the row is left as it is.
                            if (OrderId != 0 && Cleared == "0")
                            {
                                // A line that was marked cleared by the invoice (IT_Extra1 "T")
                                // also has its manual-cleared flag set back to "F"; otherwise only
                                // it_cleared is reset.
                                if (EditClearedManual == "T")
                                {
                                    EditClearedManual = "F";
                                    deleteitemquery = "update order_transaction set it_cleared = 'F' , IT_Manualcleared = '" + EditClearedManual + "' where IT_Id = " + OrderIdnew + " and IT_ItemId = " + Itemid + " and IT_SrNo = " + sno + ";";
                                    deleteitemquery = deleteitemquery + " update order_master set im_cleared = 'F' where IM_Id = " + OrderIdnew + "  ";
                                }
                                else
                                {
                                    deleteitemquery = "update order_transaction set it_cleared = 'F' where IT_Id = " + OrderIdnew + " and IT_ItemId = " + Itemid + " and IT_SrNo = " + sno + ";";
                                    deleteitemquery = deleteitemquery + " update order_master set im_cleared = 'F' where IM_Id = " + OrderIdnew + "  ";
                                }

                                MySqlCommand cmdcheck = new MySqlCommand(deleteitemquery, cn);
                                cmdcheck.ExecuteNonQuery();
                            }

                        
                            else if (OrderId != 0 && Cleared != "0")
                            {
                                // With both an order and a challan on the line, the challan line
                                // and challan master are reopened rather than the order;
                                // @ChallanId is bound to the row's challan id held in Cleared.
                                if (EditClearedManual == "T")
                                {
                                    EditClearedManual = "F";
                                    deleteitemquery = "update purchasechallan_transaction set it_cleared = 'F' , IT_Manualcleared = @ManualCleared where IT_Id = @ChallanId  and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                    deleteitemquery = deleteitemquery + " update purchasechallan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                else
                                {
                                    deleteitemquery = "update purchasechallan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                    deleteitemquery = deleteitemquery + " update purchasechallan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                MySqlCommand cmdcheck = new MySqlCommand(deleteitemquery, cn);
                                cmdcheck.Parameters.AddWithValue("@ManualCleared", EditClearedManual);
                                cmdcheck.Parameters.AddWithValue("@ChallanId", Cleared);
                                cmdcheck.Parameters.AddWithValue("@ItemId", Itemid);
                                cmdcheck.Parameters.AddWithValue("@SrNo", sno);
                                cmdcheck.ExecuteNonQuery();
                            }

                            else if (OrderId == 0 && Cleared != "0")
                            {
                                // With no order but a challan, the challan line and master are
                                // reopened in the same way as the case above.
                                if (EditClearedManual == "T")
                                {
                                    EditClearedManual = "F";
                                    deleteitemquery = "update purchasechallan_transaction set it_cleared = 'F' , IT_Manualcleared = @ManualCleared where IT_Id = @ChallanId  and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                    deleteitemquery = deleteitemquery + " update purchasechallan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                else
                                {
                                    deleteitemquery = "update purchasechallan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                                    deleteitemquery = deleteitemquery + " update purchasechallan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                                }
                                MySqlCommand cmdcheck = new MySqlCommand(deleteitemquery, cn);
                                cmdcheck.Parameters.AddWithValue("@ManualCleared", EditClearedManual);
                                cmdcheck.Parameters.AddWithValue("@ChallanId", Cleared);
                                cmdcheck.Parameters.AddWithValue("@ItemId", Itemid);
                                cmdcheck.Parameters.AddWithValue("@SrNo", sno);
                                cmdcheck.ExecuteNonQuery();
                            }


                    }
                    // The reader must be closed before the rows it was reading are deleted and the
                    // lines are written again.
                    dr.Close();

                    // All old item rows are removed so that the current lines, saved as "New"
                    // below, replace them instead of adding to them.
                    string DelQuery = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                    MySqlCommand DelCmd = new MySqlCommand(DelQuery, cn);
                    DelCmd.ExecuteNonQuery();

                    ABM6_Invoice.Defination.Purchase _Transaction = (ABM6_Invoice.Defination.Purchase)ObjInvoice;

                    for (int i = 0; i < _Transaction.InvoiceItemDetail.Count; i++)
                    {
                        // The lines keep the existing invoice id instead of the new-id path used
                        // for "New".
                        _Transaction.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                        _Transaction.InvoiceItemDetail[i].SaveFlag = "New";
                        objDoc = _Transaction.InvoiceItemDetail[i];
                        TransactionSave = ObjAmiDL.Save(objDoc);
                    }

                    String vreferenceSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "VoucherreferenceSaveFlag", "T");
                    if (vreferenceSaveFlag.ToString() == "T")
                    {
                        // The old reference and voucher entries of type "P" are removed first, so
                        // that saving them as "New" replaces the earlier postings.
                        this.Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                            this.Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");
                        if(ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                            this.Save_PurchaseToreference(ref ObjInvoice, "New");

                        this.Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                    }
                    if (challanId == 0 && DirectChallanId == "" && OrderId != 0)
                    {
                        String stockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "StockSaveFlag", "T");
                        if (stockSaveFlag.ToString() == "T")
                        {
                            // The stock delete is keyed by the id parameter, not by Id__IM_Id.
                            this.Delete_Fromstock_master(id, "P");
                            ABM6_Invoice.Defination.Purchase _Master;
                            _Master = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            this.Save_PurchaseToStockMaster(ref _Master, "New", true);
                        }
                    }
                    else if (challanId == 0 && DirectChallanId == "" && OrderId == 0)
                    {
                        String stockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "StockSaveFlag", "T");
                        if (stockSaveFlag.ToString() == "T")
                        {
                            this.Delete_Fromstock_master(id, "P");
                            ABM6_Invoice.Defination.Purchase _Master;
                            _Master = (ABM6_Invoice.Defination.Purchase)ObjInvoice;
                            this.Save_PurchaseToStockMaster(ref _Master, "New", true);
                        }
                    }

                    // The invoice's stored order id is compared with the OrderId passed in. In
                    // both branches the clearing of the target is recomputed: for example,
                    // EditChallanId 5 and challanId 7 recounts challan 5 against OrderId,
                    // EditChallanId 5 and challanId 5 does nothing, and EditChallanId 0 recounts
                    // the order.
                    if (ObjInvoice.OrderId__IM_OrderId != OrderId)
                    {
                        // DeleteFLag is forced to "F" only when the order ids differ, and this
                        // value is what the final clearing call receives.
                        DeleteFLag = "F";
                        if(EditChallanId > 0)
                        {
                            if (EditChallanId != challanId)
                            {
                                this.UpdateChallanClearSalesOrderChange(OrderId, EditChallanId);
                            }
                        }
                        else
                        {
                             this.UpdateOrderClearSalesOrderChange(OrderId);
                        }
                        
                    }
                    else
                    {
                        // When the order ids match and DirectChallanId lists several challans, no
                        // recount is done here; the comma case is handled by the dispatch below.
                        if (DirectChallanId.Contains(","))
                        {
                        }
                        else
                        {
                           // On this path the ids are already known to be equal, so the inner test
                           // holds whenever it is reached.
                           if(ObjInvoice.OrderId__IM_OrderId == OrderId)
                            {
                                 if (EditChallanId > 0)
                                 {
                                    if (EditChallanId != challanId)
                                    {
                                        this.UpdateChallanClearSalesOrderChange(OrderId, EditChallanId);
                                    }
                                 }
                                 else
                                 {
                                     this.UpdateOrderClearSalesOrderChange(OrderId);
                                 }
                            }
                        }
                    }
                }
                // Each of the three exits returns ObjInvoice.Id__IM_Id. A comma in DirectChallanId
                // or a positive challanId clears through the challan routine; otherwise the order
                // routine is used.
                if (DirectChallanId.Contains(","))
                {
                    TransactionSave = ObjInvoice.Id__IM_Id;
                    this.updateChallanClearForLornelio(ObjInvoice, DeleteFLag);
                    return TransactionSave;
                }
                else
                {
                    if (challanId > 0)
                    {
                        //Update Challan Table
                       TransactionSave = ObjInvoice.Id__IM_Id;
                       this.updateChallanClearForLornelio(ObjInvoice, DeleteFLag);
                       return TransactionSave;
                    }
                    else
                    {
                        //Update Order Table
                         TransactionSave = ObjInvoice.Id__IM_Id;
                        this.UpdateOrderClearForBelnodex(ObjInvoice, DeleteFLag);
                        return TransactionSave;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and written to the exception log, and 0
                // is returned; rows already saved before the failure stay saved.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes the cleared and manual-cleared flags of each line of one challan that belongs
        /// to one order, then sets the challan master to cleared only if no line is left open.
        /// Returns 1, or 0 if anything throws.
        /// </summary>
        public int UpdateChallanClearSalesOrderChange(Int64 EditOrderId, Int64 challanId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The outer reader uses connection 0; the count query and each update use
                // connections 1 and 2, so the outer reader is not disturbed.
                string SelectQuery = "Select * from  purchasechallan_transaction where  IT_Id = "+challanId+" and it_orderid = "+EditOrderId+" ";
                MySqlCommand cmd = new MySqlCommand(SelectQuery, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double SOQty = 0;
                int count = 0;
                long itemid = 0;

                while (dr.Read())
                {
                    // These values are reset for every challan line, so a manual-cleared "T" from
                    // one line does not carry over to the next.
                    int ChallanDetailCount = 0;
                    string Cleared = "";
                    string clearedmanual = "F";
                    itemid = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    SOQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    // IT_SrNo is converted with ToInt16, so serial numbers above 32767 throw and
                    // the method returns 0.
                    count = Convert.ToInt16(dr["IT_SrNo"].ToString());
                    Cleared = dr["IT_ManualCleared"].ToString();
                    // The line's it_flag is matched against the invoice's it_extra2 below, so only
                    // invoice lines tied to this challan line are summed.
                    Int64 itit_flag = Convert.ToInt64(dr["it_flag"].ToString());
                    
                    
                    cn = objCmp.ConnectForReader(1);
                    // The cross join combines two single-row aggregates into one row: the number
                    // of invoice lines for this order item that are marked IT_extra1 'T' (on any
                    // challan), and the total pieces invoiced against this challan line with
                    // it_flag 0.
                    string SelectOrderOrPO = " select * from   (select count(*) Invoice from purchase_transaction where      IT_OrderId =  " + EditOrderId + " and IT_Itemid = " + itemid + "  and IT_SrNo = " + count + " and it_extra1 = 'T')IT Cross Join  (select  sum(it_pcs) InvoiceQty from purchase_transaction where     IT_ChallanId = " + challanId + "  and  IT_OrderId =  " + EditOrderId + " and IT_Itemid = " + itemid + "  and IT_SrNo = " + count + " and it_extra2 = " + itit_flag + " and it_flag = 0   )IT1   ";
                    MySqlCommand cmdorderPO = new MySqlCommand(SelectOrderOrPO, cn);
                    MySqlDataReader drOrderPO = cmdorderPO.ExecuteReader();

                    while (drOrderPO.Read())
                    {
                        double invoiceQty = 0;
                        ChallanDetailCount = int.Parse(drOrderPO["Invoice"].ToString());
                        // SUM over no rows gives a database null, which becomes an empty string,
                        // so invoiceQty stays 0.
                        if (drOrderPO["InvoiceQty"].ToString() != "" && drOrderPO["InvoiceQty"] != null)
                        {
                            invoiceQty = Convert.ToDouble(drOrderPO["InvoiceQty"].ToString());
                        }

                        // A challan line of 10 pcs is cleared only once 10 or more pcs are
                        // invoiced against it; 6 pcs leaves it at "F".
                        if (SOQty <= (invoiceQty))
                        {
                            Cleared = "T";
                        }
                        else
                        {
                            Cleared = "F";
                        }

                        // Any invoice line marked IT_extra1 'T' for this order item marks the
                        // challan line as manually cleared.
                        if (ChallanDetailCount > 0)
                        {
                            clearedmanual = "T";
                        }

                        cn = objCmp.ConnectForReader(2);
                        // The update is keyed by order, challan, serial, item and it_flag, so only
                        // the line just read is changed.
                        string insertquery = "Update  purchasechallan_transaction set It_Cleared ='" + Cleared + "' , IT_manualCleared = '" + clearedmanual + "' where it_orderid = " + EditOrderId + " and It_Id = " + challanId + " and it_srno = " + count + " and it_itemid = " + itemid + " and it_flag = "+ itit_flag + " ";
                        MySqlCommand cmdins = new MySqlCommand(insertquery, cn);
                        cmdins.ExecuteNonQuery();
                    }
                    

                }

                // The master is decided after all lines are updated; a line counts as open only if
                // both its cleared and manual-cleared flags are not "T".
                cn = objCmp.ConnectForReader(0);
                string newchallanquery = "select count(*) from purchasechallan_transaction where it_orderid = " + EditOrderId + " and IT_Id= " + challanId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                MySqlCommand cmdexitingnewccount = new MySqlCommand(newchallanquery, cn);
                int count1 = int.Parse(cmdexitingnewccount.ExecuteScalar().ToString());
                // If the challan has no lines for this order, the count is 0 and the master is set
                // to cleared.
                if (count1 == 0)
                {
                    string deletequote = "Update  purchasechallan_master set IM_Cleared ='T' where IM_Id = " + challanId + " ";

                    MySqlCommand deleteqt = new MySqlCommand(deletequote, cn);
                    deleteqt.ExecuteNonQuery();
                }
                else
                {
                    string deletequote = "Update  purchasechallan_master set IM_Cleared ='F' where IM_Id = " + challanId + " ";

                    MySqlCommand deleteqt = new MySqlCommand(deletequote, cn);
                    deleteqt.ExecuteNonQuery();
                }
                return 1;                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Recomputes the cleared and manual-cleared flags of every line of one order from the
        /// challan and direct-invoice quantities recorded against it, and updates the order master
        /// as it goes. Returns 1, or 0 if anything throws.
        /// </summary>
        public int UpdateOrderClearSalesOrderChange(Int64 EditOrderId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Every order line is visited; each is matched to challans and invoices by order
                // id, item id and serial number.
                string SelectQuery = "Select * from  order_transaction where  IT_Id = " + EditOrderId;
                MySqlCommand cmd = new MySqlCommand(SelectQuery, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double SOQty = 0;
                int count = 0;
                long itemid = 0;

                while (dr.Read())
                {
                    int ChallanDetailCount = 0;
                    int ChallanDetailCountinvoice = 0;
                    int totChallanCount = 0;
                    string Cleared = "";
                    string clearedmanual = "F";
                    itemid = Convert.ToInt64(dr["IT_ItemId"].ToString());
                    SOQty = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    // As in the challan routine, serial numbers must fit in Int16.
                    count = Convert.ToInt16(dr["IT_SrNo"].ToString());
                    Cleared = dr["IT_ManualCleared"].ToString();
      
                    cn = objCmp.ConnectForReader(1);

                    // All five aggregates return exactly one row each, so the cross join yields
                    // one row per order line. Challan and Invoice count lines marked it_extra1
                    // 'T'. ChallanQty sums challan pieces with it_flag 0, and InvoiceQty sums only
                    // invoice pieces with it_flag 0 and extra2 0 that carry no challan, so goods
                    // that go from challan to invoice are not counted twice.
                    string SelectOrderOrPO = " select * from   (select sum(it_pcs) OrderQty  from order_transaction where it_id = "+EditOrderId+" and IT_Itemid = "+ itemid + "  and IT_SrNo = " + count + ")OT  CROSS  JOIN   (select count(*)  Challan from purchasechallan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_Itemid = " + itemid + "  and IT_SrNo = " + count + " and it_extra1 = 'T')CT cross join    (select count(*) Invoice from purchase_transaction where      IT_OrderId =  " + EditOrderId + " and IT_Itemid = " + itemid + "  and IT_SrNo = " + count + " and it_extra1 = 'T')IT Cross Join   (select sum(it_pcs) ChallanQty from purchasechallan_transaction where     IT_OrderId =  " + EditOrderId + " and IT_Itemid = " + itemid + "  and IT_SrNo = " + count + " and  it_flag = 0  )CT1 cross join    (select  sum(it_pcs) InvoiceQty from purchase_transaction where      IT_OrderId =  " + EditOrderId + " and IT_Itemid = " + itemid + "  and IT_SrNo = " + count + " and it_flag = 0  and it_extra2 = 0 AND IT_Challanid = 0 )IT1   ";
                    MySqlCommand cmdorderPO = new MySqlCommand(SelectOrderOrPO, cn);
                    MySqlDataReader drOrderPO = cmdorderPO.ExecuteReader();

                    while (drOrderPO.Read())
                    {
                        double ChallanQty = 0;
                        double invoiceQty = 0;
                        double totqty = 0;

                        ChallanDetailCount = int.Parse(drOrderPO["Challan"].ToString());
                        ChallanDetailCountinvoice = int.Parse(drOrderPO["Invoice"].ToString());
                        // The line counts as manually cleared if any challan or any invoice line
                        // for it is marked it_extra1 'T'.
                        totChallanCount = ChallanDetailCount + ChallanDetailCountinvoice ;

                        // Empty sums come back as database nulls and are treated as 0.
                        if (drOrderPO["ChallanQty"].ToString() != "" && drOrderPO["ChallanQty"] != null)
                        {
                            ChallanQty = Convert.ToDouble(drOrderPO["ChallanQty"].ToString());
                        }
                        if (drOrderPO["InvoiceQty"].ToString() != "" && drOrderPO["InvoiceQty"] != null)
                        {
                            invoiceQty = Convert.ToDouble(drOrderPO["InvoiceQty"].ToString());
                        }

                        // An order line of 100 pcs with 60 pcs on challans and 30 pcs invoiced
                        // directly totals 90 and stays "F"; another 10 pcs on either side makes it
                        // "T".
                        totqty = ChallanQty + invoiceQty;

                        if (SOQty <= (totqty))
                        {
                            Cleared = "T";
                        }
                        else
                        {
                            Cleared = "F";
                        }

                        if (totChallanCount > 0)
                        {
                            clearedmanual = "T";
                        }

                        cn = objCmp.ConnectForReader(2);
                        // Only the line just read is updated, keyed by order id, serial number and
                        // item id.
                        string insertquery = "Update  order_transaction set It_Cleared ='" + Cleared + "' , IT_manualCleared = '" + clearedmanual + "' where It_Id = " + EditOrderId + " and it_srno = " + count + " and it_itemid = " + itemid + " ";
                        MySqlCommand cmdins = new MySqlCommand(insertquery, cn);
                        cmdins.ExecuteNonQuery();

                        cn = objCmp.ConnectForReader(2);
                        // The master flag is recounted after each line is updated, so the state
                        // left after the last line is the one that stays. An order with no lines
                        // never reaches this point, and its master is left unchanged.
                        string newobcquery = "select count(*) from order_transaction where IT_Id= " + EditOrderId + " and IT_Cleared !='T' and IT_ManualCleared != 'T'";
                        MySqlCommand cmdexitingnewccount = new MySqlCommand(newobcquery, cn);
                        int count1 = int.Parse(cmdexitingnewccount.ExecuteScalar().ToString());
                        if (count1 == 0)
                        {
                            string deletequote = "Update  order_master set IM_Cleared ='T' where IM_Id = " + EditOrderId + " ";

                            MySqlCommand deleteqt = new MySqlCommand(deletequote, cn);
                            deleteqt.ExecuteNonQuery();
                        }
                        else
                        {
                            string deletequote = "Update  order_master set IM_Cleared ='F' where IM_Id = " + EditOrderId + " ";

                            MySqlCommand deleteqt = new MySqlCommand(deletequote, cn);
                            deleteqt.ExecuteNonQuery();
                        }

                    }

                }
                // 1 signals that the recount finished, including when the order has no lines.
                return 1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
