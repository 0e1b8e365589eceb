/*
 * Reads which bale or roll numbers are still open for an item and how many pieces or metres each
 * holds, trims repeats from comma lists, and saves a purchase invoice. Each method points the
 * shared field cn at a connection from objCmp.ConnectForReader(0) before it runs a query, so no
 * connection is carried between calls. Save_CALRIVIO writes the master record first, then its item
 * lines, then reference and voucher postings when the INI flag allows. If the final result is
 * positive it calls UpdateOrderClear_CALRIVIO, which sets IM_CommFlag on the order_master rows
 * whose ids are in the invoice's IM_ChallanIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM6_Invoice.Defination;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Challan;
using LorraTor;
using ABM6_Account;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Voucher;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        /// <summary>
        /// Removes repeated entries from a comma separated list and keeps the first occurrence of
        /// each. The check matches whole comma-separated entries, so an entry that is a substring of
        /// an earlier one is kept. For example, "12,1,12," becomes "12,1".
        /// </summary>
        public string DistcintString(string Str)
        {
            // Str.ToString() throws on a null input. An empty input skips the loop and returns "".
            // Only entries followed by a comma are collected, and when the input has no comma at
            // all the whole input is returned as is.
            string strfinal="", strfinalremain = Str.ToString() ;
            while (strfinalremain.Contains(','))
            {

                string TEMP = strfinalremain.Substring(0, strfinalremain.IndexOf(','));
              
                // strfinal always ends with a comma, and the leading comma added here lets its
                // first entry match too. As a result, only a whole entry can match. For example,
                // with strfinal "12," and TEMP "2", ",12," does not contain ",2,", so "2" is
                // added.
                if (("," + strfinal).Contains("," + TEMP + ",") == false)
                {
                    strfinal = strfinal + TEMP + ',';
                }
                // This drops the entry just read and its comma, so each pass moves one entry
                // forward and the loop ends once no comma remains.
                strfinalremain = strfinalremain.Remove(0, strfinalremain.IndexOf(',') + 1);
            }
            // This strips the trailing comma the loop always leaves, so "12,1," becomes "12,1".
            if (strfinal.Length > 0)
            {
                strfinal = strfinal.Substring(0, strfinal.Length - 1);
            }
            else
            {
                strfinal = strfinalremain;
            }
            return strfinal;
        }

        /// <summary>
        /// Fills dt with a new table of roll numbers, rates and summed quantities for ItemId from
        /// stock_master rows of type 'I' or 'C'. It keeps only rolls that have no type 'P' row for
        /// the same item. The caller's table reference is replaced rather than appended to.
        /// </summary>
        public void ReadALL_BaleNo(long ItemId, ref DataTable dt,long GvId)
        {
            cn = objCmp.ConnectForReader(0);
            string sql = "  SELECT A.S_RollNo,A.S_Rate,A.Qty  FROM  ";
            sql = sql + "  (select S_RollNo,S_ItemId,SUM(S_QTY) Qty,S_Rate from stock_master where S_VoucherType IN('I','C') ";
            sql = sql + "  and S_ItemId = " + ItemId + " GROUP BY S_ItemId,S_RollNo) A LEFT JOIN ( ";
            sql = sql + "  select S_RollNo,S_ItemId,SUM(S_QTY) RcvdQty from stock_master where S_VoucherType IN('P') ";
            sql = sql + "  and S_ItemId = " + ItemId + "  ";
            // When GvId is positive, the stock row with that S_Id is left out of the 'P' side. A
            // roll whose only 'P' row is GvId therefore still counts as open.
            if (GvId > 0)
            {
                sql = sql + "  and S_Id != " + GvId + "  ";
            }
           // With a LEFT JOIN, rolls that have no matching 'P' group get NULL in B, so B.S_RollNo
           // IS NULL keeps exactly the rolls not yet taken by a 'P' row.
           sql = sql + "  GROUP BY S_ItemId,S_RollNo )B ON A.S_ItemId = B.S_ItemId  AND A.S_RollNo = B.S_RollNo AND A.S_ItemId= B.S_ItemId WHERE B.S_RollNo IS NULL";


            MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
            dt = new DataTable();
            da.Fill(dt);
        }

        /// <summary>
        /// Both totals are reset to 0 first, so a bale found in neither table returns 0 and 0.
        /// </summary>
        public void Read_QtyPerBale(long ItemId, string BaleNo, ref double TotalPcs, ref double TotalMtrs)
        {
            cn = objCmp.ConnectForReader(0);
            TotalPcs = 0;
            TotalMtrs = 0;
            // Each half of the UNION ALL is an aggregate without GROUP BY, so it returns one row
            // even when nothing matches. In that row the sums and IT_ItemId are NULL.
            string sql = " select SUM(IT_Pcs) InvPcs,SUM(IT_Mtrs) InvMtrs,IT_ItemId,IT_Remark1 from challan_transaction where   " + Environment.NewLine;
            sql = sql + "  IT_ItemId = " + ItemId + " and IT_Remark1 = @BaleNo " + Environment.NewLine;
            sql = sql + "  UNION ALL " + Environment.NewLine;
            sql = sql + "  select SUM(IT_Pcs) InvPcs,SUM(IT_Mtrs) InvMtrs,IT_ItemId,IT_Remark1 from invoice_transaction where   " + Environment.NewLine;
            sql = sql + "  IT_ItemId = " + ItemId + " and IT_Remark1 = @BaleNo " + Environment.NewLine;
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
            // The bale number is bound as a parameter, and a null BaleNo is sent as "", which
            // matches only blank IT_Remark1 values.
            da.SelectCommand.Parameters.AddWithValue("@BaleNo", BaleNo ?? "");
            da.Fill(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // NULL values read back as DBNull, whose ToString() is "", so this skips the empty
                // aggregate row of a table that has no lines for the bale.
                if (dt.Rows[i]["IT_ItemId"] != null && dt.Rows[i]["IT_ItemId"].ToString() != "")
                {
                    if (dt.Rows[i]["InvPcs"] != null && dt.Rows[i]["InvPcs"].ToString() != "")
                    {
                        TotalPcs = TotalPcs + Convert.ToDouble(dt.Rows[i]["InvPcs"].ToString());
                    }

                    if (dt.Rows[i]["InvMtrs"] != null && dt.Rows[i]["InvMtrs"].ToString() != "")
                    {
                        TotalMtrs = TotalMtrs + Convert.ToDouble(dt.Rows[i]["InvMtrs"].ToString());
                    }
                    // The loop stops at the first row that yields a positive total, so challan and
                    // invoice sums are never added together. For example, challan rows giving 10
                    // pcs return TotalPcs 10 even if invoice rows hold 5 more.
                    if (TotalPcs > 0 || TotalMtrs > 0)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills dt with a new table of the rolls that the account CustId has in type 'P' stock
        /// rows for ItemId and that still have quantity not matched by type 'PR' rows.
        /// </summary>
        public void ReadALLSR_BaleNo(long ItemId, long CustId ,ref DataTable dt,long GvId)
        {
            cn = objCmp.ConnectForReader(0);
            string sql = "SELECT * FROM ( ";
            // IFNULL turns a missing 'PR' group into 0, so PendingQty is the full Qty for rolls
            // with no 'PR' rows. For example, Qty 50 and RcvdQty 20 give PendingQty 30.
            sql = sql + "  SELECT A.S_RollNo,A.S_Rate,A.Qty,IFNULL(B.RcvdQty,0) RcvdQty,(A.Qty -IFNULL(B.RcvdQty,0) ) PendingQty  FROM  ";
            sql = sql + "  (select S_RollNo,S_ItemId,SUM(S_QTY) Qty,S_Rate from stock_master where S_VoucherType ='P' ";
            sql = sql + "  and S_ItemId = " + ItemId + " and S_AccId = "+ CustId +"";
            sql = sql + " GROUP BY S_AccId,S_ItemId,S_RollNo) A LEFT JOIN ( ";
            sql = sql + "  select S_RollNo,S_ItemId,SUM(S_QTY) RcvdQty from stock_master where S_VoucherType IN('PR') ";
            sql = sql + "  and S_ItemId = " + ItemId + "  and S_AccId = " + CustId + " ";
            // As in ReadALL_BaleNo, the row with S_Id equal to GvId is left out of the 'PR' sum
            // when GvId is positive, so that row's quantity counts as pending again.
            if (GvId > 0)
            {
                sql = sql + "  and S_Id != " + GvId + "  ";
            }
            sql = sql + "  GROUP BY S_ItemId,S_RollNo )B ";
            sql = sql + " ON A.S_ItemId = B.S_ItemId  AND A.S_RollNo = B.S_RollNo ";
            // Wrapping the join as C lets the filter use the IFNULL-ed RcvdQty. With Qty 50, a
            // roll is kept at RcvdQty 20 and dropped at 50.
            sql = sql + "  )C  WHERE C.QTY > C.RcvdQty ";
            MySqlDataAdapter da = new MySqlDataAdapter(sql, cn);
            dt = new DataTable();
            da.Fill(dt);
        }


        /// <summary>
        /// Returns the pieces on a 'P' invoice line for this item, customer and bale in TotalPcs,
        /// and the summed pieces of matching 'PR' lines in RcvdPcs. Both stay 0 when no 'P' line
        /// matches.
        /// </summary>
        public void ReadSR_QtyPerBale(long ItemId, long CustId, string BaleNo, ref double TotalPcs, ref double RcvdPcs)
        {
            cn = objCmp.ConnectForReader(0);
            TotalPcs = 0;
            RcvdPcs = 0;
            // A lists each matching 'P' line without summing, while B sums all 'PR' lines. Invoice
            // lines are tied to their master through IT_Id = IM_Id.
            string sql = " select A.IT_Pcs TotalPcs,(ifnull(B.InvPcs,0))RcvdPcs  from  ";
            sql = sql + "  (select IT_Pcs,IT_ItemId,IT_Remark1 from invoice_transaction IT,invoice_master IM ";
            sql = sql + " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'P' and  IT_ItemId = " + ItemId + " and IM.IM_CustId = " + CustId + " and IT_Remark1 = @BaleNo )A ";
            sql = sql + "  left join ";
            sql = sql + "  (select SUM(IT_Pcs) InvPcs,IT_ItemId,IT_Remark1 from invoice_transaction IT,invoice_master IM ";
            sql = sql + "  where  IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'PR' and IT_ItemId = " + ItemId + " and IM_CustId = " + CustId + " ";
            sql = sql + " and IT_Remark1 = @BaleNo GROUP BY IT_ItemId,IT_Remark1)B  ";
            sql = sql + "  ON A.IT_ItemId = B.IT_ItemId AND A.IT_Remark1 = B.IT_Remark1 ";
            MySqlCommand cmd = new MySqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@BaleNo", BaleNo ?? "");
            MySqlDataReader sdr = cmd.ExecuteReader();
            // Each row overwrites both outputs, so when several 'P' lines share the bale, the
            // values from the last row read are returned.
            while (sdr.Read())
            {
                if (sdr["TotalPcs"] != null && sdr["TotalPcs"].ToString() != "")
                {
                    TotalPcs = Convert.ToDouble(sdr["TotalPcs"].ToString());
                }
                if (sdr["RcvdPcs"] != null && sdr["RcvdPcs"].ToString() != "")
                {
                    RcvdPcs = Convert.ToDouble(sdr["RcvdPcs"].ToString());
                }

            }
            sdr.Close();

        }


        /// <summary>
        /// Returns the id from the saves, with a per-line result of 1 mapped to the invoice id. It
        /// returns 0 when SaveFlag is neither "New" nor "Edit", when a save yields 0, or when any
        /// step throws.
        /// </summary>
        public long Save_CALRIVIO(BaseInvoice ObjInvoice )
        {
            try
            {
                AmiData ObjAmi = new AmiData();
                List<Item> List_objitem = new List<Item>();

                LogMessage = "Start Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag;
                oGlobal.objLog.WriteLog(LogMessage);
                long IID = 0;
                if (ObjInvoice.SaveFlag == "New")
                {

                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    LogMessage = "Call Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // The record id comes from GetRecId for the invoice type, and GetId then
                    // builds the invoice id from type and record id. The lines below stamp this id
                    // on every item line.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    LogMessage = "      Succsess Function GetRecId()";
                    oGlobal.objLog.WriteLog(LogMessage);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    LogMessage = "Call Function Check_Invoice_Duplication()";
                    oGlobal.objLog.WriteLog(LogMessage);

                    // The amount in words is set before the master save so that it is stored with
                    // the master record.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                    // The as cast gives null for an invoice that is not a Purchase. The item loop
                    // would then throw into the catch below, which returns 0.
                    ABM6_Invoice.Defination.Purchase objP = ObjInvoice as ABM6_Invoice.Defination.Purchase;
                    ObjAmi = ObjInvoice;
                    LogMessage = "Call Function Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    IID = ObjAmiDL.Save(ObjAmi);
                    LogMessage = "      Success..... Save in Master(a)";
                    oGlobal.objLog.WriteLog(LogMessage);
                    // Item lines are written only when the master save returned a positive value.
                    if (IID > 0)
                    {

                        // Every line is marked "New" and linked to the master by IT_Id before it
                        // is saved. List_objitem collects each line's item id and rate.
                        for (int i = 0; i < objP.InvoiceItemDetail.Count; i++)
                        {
                            objP.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            objP.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();

                            ObjItem.Id__IM_ItemId = Convert.ToInt64(objP.InvoiceItemDetail[i].ItemId__IT_ItemId);
                            ObjItem.SaleRate1__IM_SRate1 = Convert.ToDouble(objP.InvoiceItemDetail[i].Rate__IT_Rate);
                            List_objitem.Add(ObjItem);

                            ObjAmi = objP.InvoiceItemDetail[i];
                            LogMessage = "Call Function Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);

                            IID = ObjAmiDL.Save(ObjAmi);
                            LogMessage = "      Success....... Save in Transaction(a)";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // IID ends as the last line's save result. A result of 1 becomes the
                            // invoice id, so the caller receives the id instead of a count, while
                            // a result of 0 makes the method return 0.
                            if (IID == 1)
                            {
                                IID = Convert.ToInt64(InvoiceId);

                            }

                        }

                    }

                    // The posting flag defaults to "T" here when the key is missing, as in the edit
                    // path below.
                    string strVoucher = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");
                    if (strVoucher.ToString() == "T")
                    {
                        // Only non-cash invoices get a reference entry, but every invoice gets a
                        // voucher when the flag is "T".
                        if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                        {

                            LogMessage = "Call Function Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_PurchaseToreference(ref ObjInvoice, "New");
                            LogMessage = "      Success Save_InvoiceToreference";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }
                        LogMessage = "Call Function Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                        Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                        LogMessage = "      Success Save_InvoiceToVoucher";
                        oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    // In the edit path the existing IM_Id is kept, and no new record id or invoice
                    // id is generated.
                    ABM6_Invoice.Defination.Purchase objP = ObjInvoice as ABM6_Invoice.Defination.Purchase;
                        LogMessage = "Call Function Save() in master";
                        oGlobal.objLog.WriteLog(LogMessage);
                        ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        ObjAmi = ObjInvoice;
                        IID = ObjAmiDL.Save(ObjAmi);

                        cn = objCmp.ConnectForReader(0);

                        if (IID > 0)
                        {

                            // All stored lines of the invoice are deleted before the current lines
                            // are saved again as "New". Without this, removed lines would remain
                            // and unchanged lines would be stored twice.
                            string sql = "Delete from purchase_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                            MySqlCommand cmd = new MySqlCommand(sql, cn);
                            cmd.ExecuteNonQuery();

                            for (int i = 0; i < objP.InvoiceItemDetail.Count; i++)
                            {
                                objP.InvoiceItemDetail[i].SaveFlag = "New";
                                objP.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                Item ObjItem = new Item();

                                ObjItem.Id__IM_ItemId = Convert.ToInt64(objP.InvoiceItemDetail[i].ItemId__IT_ItemId);
                                ObjItem.SaleRate1__IM_SRate1 = Convert.ToDouble(objP.InvoiceItemDetail[i].Rate__IT_Rate);
                                List_objitem.Add(ObjItem);

                                ObjAmi = objP.InvoiceItemDetail[i];
                                LogMessage = "Call Function Save() in Trasnsaction";
                                oGlobal.objLog.WriteLog(LogMessage);
                                IID = ObjAmiDL.Save(ObjAmi);
                                LogMessage = "      Success....... Save() in Trasnsaction";
                                oGlobal.objLog.WriteLog(LogMessage);
                                if (IID == 1)
                                {
                                    IID = Convert.ToInt64(ObjInvoice.Id__IM_Id);

                                }
                            }

                        }

                        string strVoucher = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "VoucherreferenceSaveFlag", "T");

                        if (strVoucher.ToString() == "T")
                        {

                            LogMessage = "Call Function Delete_FromReference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            // The old reference and voucher entries under prefix "P" are removed
                            // first, so posting again with "New" below does not duplicate them.
                            Delete_FromReference(ObjInvoice.Id__IM_Id, "P");
                            LogMessage = "      Success.... Delete_FromReference";
                            oGlobal.objLog.WriteLog(LogMessage);
                            LogMessage = "Call Function Delete_FromVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Delete_FromVoucher(ObjInvoice.Id__IM_Id, "P");

                            LogMessage = "      Suceess.... Delete_FromVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            if (ObjInvoice.CashCredit__IM_CashCredit != "Cash")
                            {
                                LogMessage = "Call Function Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                                Save_PurchaseToreference(ref ObjInvoice, "New");
                                LogMessage = "      Suceess.... Save_InvoiceToreference";
                                oGlobal.objLog.WriteLog(LogMessage);
                            }
                            LogMessage = "Call Function Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                            Save_PurchaseToVoucher(ref ObjInvoice, "New", "Purchase", true);
                            LogMessage = "Success .... Save_InvoiceToVoucher";
                            oGlobal.objLog.WriteLog(LogMessage);
                        }

                }

                // Orders are flagged only after a positive result. Passing an empty Flag means
                // only the 'T' update runs, never the 'Delete' branch.
                if (IID > 0)
                { 
                    UpdateOrderClear_CALRIVIO(ObjInvoice.ChallanId__IM_ChallanIds, IID, "");
                }
                LogMessage = "End Save Function  For  Save Flag  : " + ObjInvoice.SaveFlag;
                oGlobal.objLog.WriteLog(LogMessage);
                LogMessage = "Return InvoiceId : " + IID;
                oGlobal.objLog.WriteLog(LogMessage);
                return IID;
            }

            catch (Exception ex)
            {
                // The error is shown, logged and turned into a 0 result. Writes completed before
                // the exception stay in place, because nothing here rolls them back.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sets IM_CommFlag to 'T' on the orders listed in ChallanID. With Flag "Delete", it then
        /// sets 'F' on the orders stored in the invoice's IM_ChallanIds. When an id appears in both
        /// lists, it ends as 'F' because the 'F' update runs second.
        /// </summary>
        public void UpdateOrderClear_CALRIVIO(string ChallanID, long InvoiceID, string Flag)
        {
            try
            {
                string sql = "";

                // A null ChallanID returns at once, so the 'Delete' branch is skipped too. An
                // empty string skips only the 'T' update.
                if (ChallanID == null)
                {
                    return;
                }
                if (ChallanID.Length > 0)
                {
                    cn = objCmp.ConnectForReader(0);

                    sql = "Update  order_master set IM_CommFlag ='T' where FIND_IN_SET(IM_Id, @ChallanIds) ";
                    MySqlCommand CMD = new MySqlCommand(sql, cn);
                    // Spaces are removed because FIND_IN_SET compares whole comma-separated items,
                    // so "4, 9" becomes "4,9" and then matches both ids 4 and 9.
                    CMD.Parameters.AddWithValue("@ChallanIds", ChallanID.Replace(" ", ""));
                    CMD.ExecuteNonQuery();
                }
                if (Flag == "Delete")
                {
                    sql = "select IM_ChallanIds from purchase_master where IM_Id   = " + InvoiceID + " ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    MySqlDataReader sdr = cmd.ExecuteReader();
                    string ChallanIDS = "";
                    // If more than one row came back, the last value read would win. A NULL column
                    // reads as "", which skips the update below.
                    while (sdr.Read())
                    {
                        ChallanIDS = sdr["IM_ChallanIds"].ToString();
                    }
                    sdr.Close();

                    if (ChallanIDS.Length > 0)
                    {
                        sql = "Update  order_master set IM_CommFlag ='F' where FIND_IN_SET(IM_Id, @ChallanIds)";
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand CMD = new MySqlCommand(sql, cn);
                        CMD.Parameters.AddWithValue("@ChallanIds", ChallanIDS.Replace(" ", ""));
                        CMD.ExecuteNonQuery();
                    }
                }
            }

            catch (Exception ex)
            {
                // Errors are shown and logged but not rethrown, so Save_CALRIVIO still returns its
                // id when flagging the orders fails.
                this.LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
