/*
 * Updates invoice records and order clearing flags in the database. UpdateOrderClear_MAT takes
 * each order named by one invoice's live lines, compares each order line's pieces with the pieces
 * invoiced against it, and sets the line and header cleared flags. Save_TALMERA writes an invoice
 * master and its lines through ObjAmiDL.Save. It then writes the ledger reference, voucher and
 * stock entries, each gated by an INI flag, and ends with UpdateChallanClearForWELNEFEN. Both
 * methods share the cn connection field and LogMessage, and both catch every exception, show it
 * and log it instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using System.Data;
using ClassLibrary1;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Account;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region V1.0 ( Update Order Clear )

        /// <summary>
        /// Called with an invoice id. For each order its live lines point at, an order line is
        /// marked cleared ('T') once the pieces invoiced against it reach the pieces ordered, and
        /// the order header follows its lines. Nothing is returned, and because errors are shown
        /// and logged rather than thrown, updates made before a failure stay in place.
        /// </summary>
        public void UpdateOrderClear_MAT(long InvoiceId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                DataTable dt = new DataTable();
                dt.Columns.Add("IT_OrderId");
                // Only lines with IT_Flag 0 and a positive IT_OrderId count, and group by yields
                // each order id once. An invoice with no order-linked lines leaves dt empty, so
                // nothing changes.
                var query = " select IT_OrderId from invoice_transaction where IT_Id = @InvoiceId and IT_Flag =0  AND IT_OrderId > 0 group by IT_OrderId ";
                MySqlDataAdapter da = new MySqlDataAdapter(query, cn);
                da.SelectCommand.Parameters.AddWithValue("@InvoiceId", InvoiceId);
                da.Fill(dt);
                // The rows now sit in dt, so the connection can close; each order below opens its
                // own through ConnectForReader(0).
                cn.Close();
                for (int No = 0; No < dt.Rows.Count; No++)
                {
                    cn = objCmp.ConnectForReader(0);
                    var OrderId = dt.Rows[No]["IT_OrderId"].ToString();
                    string strQry = "";

                    // A holds the order's own lines. B sums IT_Pcs over every invoice line that
                    // names this order, across all invoices and with no flag filter, per item and
                    // serial number. The left join keeps order lines that were never invoiced,
                    // with InvoiceQty null.
                    strQry = " select * from  ";
                    strQry = strQry + " (Select IT_ID,IT_SRno,IT_ItemId,IT_Pcs OrderQty from order_transaction where IT_Id = @OrderId ) A LEFT Join  ";
                    strQry = strQry + " (select IT_ID,IT_SRno,IT_ItemId,IT_orderId,sum(IT_Pcs) InvoiceQty from invoice_transaction ";
                    strQry = strQry + " where IT_orderId = @OrderId  group By IT_orderId,IT_ItemId,IT_SRno) B  ";
                    strQry = strQry + " ON A.IT_ID = B.IT_orderId and A.IT_SRNo = B.IT_SRNo  ";
                    strQry = strQry + " and A.IT_ItemId = B.IT_ItemId ";
                    MySqlCommand cmd = new MySqlCommand(strQry, cn);
                    cmd.Parameters.AddWithValue("@OrderId", OrderId);
                    MySqlDataReader Qry = cmd.ExecuteReader();

                    while (Qry.Read())
                    {


                        // The zero defaults apply when a column is null, because DBNull.ToString()
                        // gives an empty string and the parse is skipped. An order line never
                        // invoiced therefore compares against InvoiceQty 0.
                        var OrderQty = 0.000;
                        var InvoiceQty = 0.000;
                        long ItemId = 0;
                        long SrNo = 0;
                        if (Qry["OrderQty"].ToString() != "" && Qry["OrderQty"] != null)
                        {
                            OrderQty = double.Parse(Qry["OrderQty"].ToString());
                        }
                        if (Qry["InvoiceQty"].ToString() != "" && Qry["InvoiceQty"] != null)
                        {
                            InvoiceQty = double.Parse(Qry["InvoiceQty"].ToString());
                        }

                        if (Qry["IT_ItemId"].ToString() != "" && Qry["IT_ItemId"] != null)
                        {
                            ItemId = long.Parse(Qry["IT_ItemId"].ToString());
                        }
                        if (Qry["IT_SRno"].ToString() != "" && Qry["IT_SRno"] != null)
                        {
                            SrNo = long.Parse(Qry["IT_SRno"].ToString());
                        }

                        // cn is reassigned through ConnectForReader(1) before the update, while
                        // the reader keeps reading on the connection it was opened on.
                        cn = objCmp.ConnectForReader(1);
                        // Example: 10 ordered and 6 + 4 invoiced gives 10 <= 10, so the line gets
                        // 'T'. With only 6 invoiced the line is written 'F', which also reopens a
                        // line after invoiced pieces are removed.
                        if (OrderQty <= InvoiceQty)
                        {

                            string strQequery = "Update  order_transaction set IT_Cleared ='T'  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                            MySqlCommand cmdd = new MySqlCommand(strQequery, cn);
                            cmdd.Parameters.AddWithValue("@OrderId", OrderId);
                            cmdd.Parameters.AddWithValue("@ItemId", ItemId);
                            cmdd.Parameters.AddWithValue("@SrNo", SrNo);
                            cmdd.ExecuteNonQuery();
                        }
                        else
                        {

                            string strqry = "Update  order_transaction set IT_Cleared ='F'  where IT_Id = @OrderId and IT_ItemId = @ItemId and IT_SRNo = @SrNo ";
                            MySqlCommand cmdd = new MySqlCommand(strqry, cn);
                            cmdd.Parameters.AddWithValue("@OrderId", OrderId);
                            cmdd.Parameters.AddWithValue("@ItemId", ItemId);
                            cmdd.Parameters.AddWithValue("@SrNo", SrNo);
                            cmdd.ExecuteNonQuery();
                        }

                        // The header check runs after every order line, not once per order, so the
                        // count after the last line decides the final header value. It counts
                        // lines whose IT_Cleared is not 'T', and zero sets the header to 'T'.
                        cn = objCmp.ConnectForReader(2);
                        string TotalItem = "select count(*) from order_transaction where IT_Id= @OrderId and IT_Cleared !='T' ";
                        MySqlCommand cmdClear = new MySqlCommand(TotalItem, cn);
                        cmdClear.Parameters.AddWithValue("@OrderId", OrderId);
                        int Cleared = int.Parse(cmdClear.ExecuteScalar().ToString());
                        if (Cleared == 0)
                        {
                            string strqry = "Update  order_master set IM_Cleared ='T' where IM_Id = @OrderId ";
                            MySqlCommand cmd1 = new MySqlCommand(strqry, cn);
                            cmd1.Parameters.AddWithValue("@OrderId", OrderId);
                            cmd1.ExecuteNonQuery();
                        }
                        else
                        {
                            string strqry = "Update  order_master set IM_Cleared ='F' where IM_Id = @OrderId ";
                            MySqlCommand cmd1 = new MySqlCommand(strqry, cn);
                            cmd1.Parameters.AddWithValue("@OrderId", OrderId);
                            cmd1.ExecuteNonQuery();
                        }
                    }
                    

                }
               
            }
            catch (Exception ex)
            {

                // The message carries the class and method name with the exception text. It is
                // shown to the user and written to the exception log, and the method then returns
                // normally.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion


        /// <summary>
        /// Invoice Save
        /// </summary>
        /// <param name="ObjInvoice">Save Invoice Parameter</param>
        /// <returns>Returns the invoice id, or 0 on error</returns>



      
        public long Save_TALMERA(BaseInvoice ObjInvoice, long OrderId, string DeleteFLag)
        {

            // Saves a new or edited invoice with its lines, optional ledger reference, voucher and
            // stock entries. Returns the invoice id on success, the non-1 status from the master
            // or line save on failure, or 0 after an exception. The writes are separate calls with no
            // shared transaction, so a failure part way leaves the earlier writes in place.
            try
            {
                // ObjAmiData is the argument for every ObjAmiDL.Save call here, pointing first at
                // the master and then at each line in turn.
                LorraTor.AmiData ObjAmiData = new LorraTor.AmiData();
                List<ABM6_Item.Item> ObjItem = new List<ABM6_Item.Item>();
                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                // Status carries the save result. A return of 1 from ObjAmiDL.Save means success
                // and is swapped for the invoice id. If SaveFlag is neither "New" nor "Edit",
                // Status stays 0, nothing is written and 0 is returned.
                long Status = 0;

                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The record number comes from the invoice type and year. GetId then builds
                    // the id from the type and that record number and stores it in the InvoiceId
                    // field, which the line loop and the returned status use.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);


                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is recomputed from BillAmt on every save, so it always
                    // matches the bill amount being written.
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");


                    // The invoice is passed as AmiData, so ObjAmiDL.Save works on it through that
                    // base type.
                    ObjAmiData = ObjInvoice;


                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    Status = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // A master save that does not return 1 ends the method with that status,
                    // before any line, reference, voucher or stock write.
                    if (Status != 1) { return Status; }
                    else
                    {

                        Status = Convert.ToInt64(InvoiceId);
                        // Runs only after the master row is saved; the invoice is passed by ref.
                        Update_Transport_CustomerWise(ref ObjInvoice);

                    }

                    // If InvoiceId is 0 or less the lines are skipped. The reference, voucher and
                    // stock steps below still run, because they sit outside this check.
                    if (Status > 0)
                    {
                        // The cast throws if the object is not an Invoice. The catch then returns
                        // 0, with the master already saved.
                        Invoice ObjInv = (Invoice)ObjInvoice;





                        for (int i = 0; i < ObjInv.InvoiceItemDetail.Count; i++)
                        {

                            // Each line is tied to the new invoice id and flagged "New" so that
                            // Save inserts it.
                            ObjInv.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjInv.InvoiceItemDetail[i].SaveFlag = "New";


                            ABM6_Item.Item ObjItm = new ABM6_Item.Item();


                            ObjItm.Id__IM_ItemId = System.Convert.ToInt64(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItm.SaleRate1__IM_SRate1 = ObjInv.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItm.HSNId__IM_HSNId = ObjInv.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItem.Add(ObjItm);

                            // Each line is saved on its own call. A line that fails leaves the
                            // earlier lines and the master in the database.
                            ObjAmiData = ObjInv.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Status = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            // After each line save Status becomes the id again on success; a
                            // failed line's status is returned at once.
                            if (Status == 1) { Status = Convert.ToInt64(InvoiceId); }
                            else { return Status; }
                        }
                    }


                    // A missing INI key reads as "T", so references and vouchers are written
                    // unless the company INI sets the key to something else.
                    var SaveVoucherInstance = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (SaveVoucherInstance.ToString() == "T")
                    {
                        //// save In Reference,PaymentGateway Invoice And Voucher   
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            // Cash invoices get no ledger reference, but the voucher below is
                            // saved for both cash and credit invoices.
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                    var SaveStockInstance = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (SaveStockInstance.ToString() == "T")
                    {
                        //// Goods Out Flow

                        if (ObjInvoice.ChallanId__IM_ChallanIds == null || ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {
                            // Stock is written only when ChallanId__IM_ChallanIds is null or
                            // empty, so invoices built from challans write no stock entries here.
                            Save_InvoiceToStockMaster_TALMERA(ref ObjInvoice, "New");
                        }



                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // An edit rewrites the existing invoice. The master is updated under its
                    // current id, then lines, references, vouchers and stock entries are deleted
                    // and saved again with the "New" flag.
                    LogMessage = "Call Function Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);
                    ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;

                    Status = ObjAmiDL.Save(ObjAmiData);
                    LogMessage = "      Success To Save() in master";
                    oGlobal.objLog.WriteLog(LogMessage);

                    if (Status != 1) { return Status; }
                    else
                    {

                        // The existing id is reused here; no new record number or id is generated
                        // on edit.
                        Status = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        Update_Transport_CustomerWise(ref ObjInvoice);


                    }


                    /// Delete Challan Cleared

                    cn = objCmp.ConnectForReader(0);
                    long tmrCm = 0;
                    long tmrQt = 0;
                    int tmrsrn = 0; string tmrc = "";
                    // Before the old lines are deleted, the challan line behind each live line is
                    // reopened. IT_orderId is read as the challan id, together with the item and
                    // serial number, and it_cleared is set to 'F'.
                    string dtc = "select * from invoice_transaction where IT_Id =  @InvoiceId  and it_flag = 0 ";
                    MySqlCommand cmdc = new MySqlCommand(dtc, cn);
                    cmdc.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id);
                    MySqlDataReader Qryc = cmdc.ExecuteReader();
                    while (Qryc.Read())
                    {
                        // Convert.ToInt64 and int.Parse throw on an empty column. A line with a
                        // null order id therefore ends in the catch, which returns 0 after the
                        // master update has already been written.
                        tmrCm = System.Convert.ToInt64(Qryc["IT_orderId"].ToString());
                        tmrQt = System.Convert.ToInt64(Qryc["IT_ItemId"].ToString());
                        tmrsrn = int.Parse(Qryc["IT_SrNo"].ToString());
                        tmrc = Qryc["IT_Extra1"].ToString();
                        string strc = "";
                        cn = objCmp.ConnectForReader(1);
                        // A line with IT_Extra1 'T' also gets IT_Manualcleared written as 'F'. The
                        // other query does not use the @ManualCleared parameter added below.
                        if (tmrc == "T")
                        {
                            tmrc = "F";
                            strc = "update challan_transaction set it_cleared = 'F' , IT_Manualcleared = @ManualCleared where IT_Id = @ChallanId  and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            // The challan header is reopened for every line, whatever its other
                            // lines hold; UpdateChallanClearForWELNEFEN at the end is expected to
                            // recompute it.
                            strc = strc + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                        }
                        else
                        {
                            strc = "update challan_transaction set it_cleared = 'F' where IT_Id = @ChallanId and IT_ItemId = @ItemId and IT_SrNo = @SrNo;";
                            strc = strc + " update challan_master set im_cleared = 'F' where IM_Id = @ChallanId  ";
                        }

                        MySqlCommand cmd12 = new MySqlCommand(strc, cn);
                        cmd12.Parameters.AddWithValue("@ManualCleared", tmrc);
                        cmd12.Parameters.AddWithValue("@ChallanId", tmrCm);
                        cmd12.Parameters.AddWithValue("@ItemId", tmrQt);
                        cmd12.Parameters.AddWithValue("@SrNo", tmrsrn);
                        cmd12.ExecuteNonQuery();

                    }



                    cn = objCmp.ConnectForReader(0);

                    // The delete removes every line of this invoice, whatever its flag, and each
                    // line in the list is then inserted as new. Lines dropped from the list during
                    // the edit are therefore gone.
                    if (Status > 0)
                    {
                        string invqry = "Delete from invoice_transaction where IT_Id=@InvoiceId";
                        MySqlCommand invcmd = new MySqlCommand(invqry, cn);
                        invcmd.Parameters.AddWithValue("@InvoiceId", ObjInvoice.Id__IM_Id);
                        invcmd.ExecuteNonQuery();

                        Invoice ObjInv = (Invoice)ObjInvoice;

                        for (int i = 0; i < ObjInv.InvoiceItemDetail.Count; i++)
                        {

                            ObjInv.InvoiceItemDetail[i].SaveFlag = "New";
                            ObjInv.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;

                            ABM6_Item.Item ObjItm = new ABM6_Item.Item();

                            ObjItm.Id__IM_ItemId = System.Convert.ToInt64(ObjInv.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItm.SaleRate1__IM_SRate1 = ObjInv.InvoiceItemDetail[i].Rate__IT_Rate;
                            ObjItm.HSNId__IM_HSNId = ObjInv.InvoiceItemDetail[i].HSNId__IT_HSNId;
                            ObjItem.Add(ObjItm);

                            ObjAmiData = ObjInv.InvoiceItemDetail[i];

                            LogMessage = "Call Function Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Status = ObjAmiDL.Save(ObjAmiData);
                            LogMessage = "      Success....... Save() in Trasnsaction";
                            oGlobal.objLog.WriteLog(LogMessage);

                            // A failed line save returns its status at once. By then the old lines
                            // are deleted and only the lines saved so far remain.
                            if (Status == 1) { Status = Convert.ToInt64(ObjInvoice.Id__IM_Id); }
                            else { return Status; }




                        }
                    }



                    // As in the new-invoice branch, a missing INI key defaults to "T" here, so
                    // vouchers are rebuilt on edit unless the key turns it off.
                    var VoucherreferenceSaveFlag = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    //// Delete Reference Transaction & Voucher
                    if (VoucherreferenceSaveFlag.ToString() == "T")
                    {


                        LogMessage = "Call Function Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Old reference and voucher rows for this invoice, keyed by its id and
                        // type "I", are deleted before new ones are saved, so an edit does not
                        // leave duplicates.
                        Delete_FromReference(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_FromReference";
                        oGlobal.objLog.WriteLog(LogMessage);

                        LogMessage = "Call Function Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Delete_FromVoucher(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Suceess.... Delete_FromVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);

                        //// save In Reference,PaymentGateway Invoice And Voucher
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {
                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // The "New" flag is passed because the previous rows were just
                            // deleted, so the reference and voucher are written again from
                            // scratch.
                            Save_InvoiceToreference(ref ObjInvoice, "New");
                            LogMessage = "      Suceess.... Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);

                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_InvoiceToVoucher_2019(ref ObjInvoice, "New", true, "Sales");
                        LogMessage = "Success .... Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);


                    }

                    var SaveStockInstance = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "StockSaveFlag", "T");
                    if (SaveStockInstance.ToString() == "T")
                    {
                        ///// Goods Out Flow

                        LogMessage = "Call Function Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        // Stock rows are deleted even when the invoice now carries challan ids,
                        // and in that case none are written back.
                        Delete_Fromstock_master(ObjInvoice.Id__IM_Id, "I");
                        LogMessage = "      Success.... Delete_Fromstock_master";
                        oGlobal.objLog.WriteLog(LogMessage);

                        if (ObjInvoice.ChallanId__IM_ChallanIds == null || ObjInvoice.ChallanId__IM_ChallanIds == "")
                        {
                            LogMessage = "Call FunctionSave_InvoiceToStockMaster_MILEVIA";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_InvoiceToStockMaster_TALMERA(ref ObjInvoice, "New");
                            LogMessage = "      Suceess.... Save_InvoiceToStockMaster_MILEVIA";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }
                }

                // Challan clearing runs only when Status is positive, with DeleteFLag passed
                // through unchanged. In an edit it runs after the reopening above, so challan
                // flags are recomputed against the newly saved lines.
                if (Status > 0)
                {
                    ///// Update Challan Cleared
                    LogMessage = "Call Function UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    UpdateChallanClearForWELNEFEN(ObjInvoice, DeleteFLag);
                    LogMessage = "      Success  UpdateChallanClear()";
                    oGlobal.objLog.WriteLog(LogMessage);

                }

                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag.ToString();
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + Status;
                oGlobal.objLog.WriteLog(LogMessage);
                // On success Status holds the invoice id.
                return Status;
            }
            catch (Exception ex)
            {

                // The exception is shown and logged, and 0 tells the caller the save failed.
                // Writes made before the exception stay in the database.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


       

     
    }
}
