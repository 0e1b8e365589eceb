/*
 * Reads and writes invoice, commission and payment-reference rows in a MySQL database through the
 * class's shared connection field cn, which objCmp.ConnectForReader opens. A VAT report query sums
 * line values per invoice into rpt_invoice rows, and the save methods write a master record
 * through ObjAmiDL.Save and then its item or reference detail rows, replacing old detail rows on
 * edit. The commission methods stamp a rate or flag on invoice_master by id list. The reference
 * methods undo earlier clearances before deleting and re-inserting reference rows, so the reads
 * that find linked rows must run before the deletes. Most methods catch exceptions, show and log
 * them, and return null or 0, while the commission updates let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Returns one rpt_invoice per invoice that has at least one line with IT_VatAmt above
        /// zero, whose calendar date lies from FromDate to ToDate inclusive and whose IM_Type
        /// equals SalesType.
        /// </summary>
        public List<rpt_invoice> ReadAll_ForVat_Itemwise(DateTime FromDate, DateTime ToDate, string SalesType, long TaxTypeId, long InvTypeId,long AccId)
        {
            try
            {
                // Dates are formatted as yyyy-MM-dd and compared against date(IM.IM_Date), which
                // drops the time part, so a ToDate carrying an afternoon time still includes that
                // entire day.
                string strFrom = FromDate.ToString("yyyy-MM-dd");
                string strTo = ToDate.ToString("yyyy-MM-dd");
                cn = objCmp.ConnectForReader(0);
                List<rpt_invoice> LstInvoiceLst = new List<rpt_invoice>();
                string sqlSelect = "";
                string tblmasternm = "";
                string tbltransactionnm = "";

                // SalesType "I" or "SR" reads the invoice tables; every other value, null
                // included, reads the purchase tables.
                if ((SalesType == "I") || (SalesType == "SR"))
                {
                    tblmasternm = "invoice_master ";
                    tbltransactionnm = "invoice_transaction ";
                }
                else
                {
                    tblmasternm = "purchase_master";
                    tbltransactionnm = "purchase_transaction ";
                }

                // Master, account and detail columns come from IM.*, AM.* and AD.*, while the five
                // sums add up every qualifying line. Grouping by IT.IT_Id, which equals IM_Id
                // through the join, gives one row per invoice.
                sqlSelect = "SELECT  IM.* , AM.*,  AD.*, ";
                sqlSelect = sqlSelect + " sum(IT_VatAmt) VatAmt , sum(IT_AddtaxAmt) AddtaxAmt, sum(IT_Pts) Goodsvalue, sum(IT_Ptr) NetAmt,sum(IT_ToatalRare1) TotalGoodsValue ";
                sqlSelect = sqlSelect + " FROM " + tblmasternm + " im ," + "account_master AM ,account_detail AD," + tbltransactionnm + " IT ";
                sqlSelect = sqlSelect + "where " + " IM.im_CustId = AM.Am_AccId and "
                                                      + "  IM.im_CustId = AD.ad_AccId  and IM.IM_Id = IT.IT_Id";

                sqlSelect = sqlSelect + " and date(IM.IM_Date) BETWEEN ('" + strFrom + "') and ('" + strTo + "')";
                // Only the type goes in as a parameter. Lines with IT_VatAmt of zero or less are
                // left out of the sums, so an invoice whose lines all carry no VAT yields no row
                // at all.
                sqlSelect = sqlSelect + " and  IM.IM_Type = @SalesType and IT_VatAmt > 0";      

                sqlSelect = sqlSelect + " group by IT.IT_Id order by  IM.IM_Date";

                MySqlCommand cmd = new MySqlCommand(sqlSelect, cn);
                cmd.Parameters.AddWithValue("@SalesType", SalesType ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    rpt_invoice ObjInvoice = new rpt_invoice();
                    ObjInvoice.CustomerName__IM_CustName = dr["Am_AccName"].ToString();
                    ObjInvoice.Prefix = dr["IM_prefix"].ToString();
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    ObjInvoice.TinNo__IM_TinNo = dr["AD_Tinno"].ToString();
                    // A NULL column comes back as DBNull, which is not null but whose ToString is
                    // empty, so the empty-string test is what leaves Date__IM_Date at its default.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    // MacId comes from the running machine's global setting, not from the row.
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString()); 
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    ObjInvoice.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();

                    // Both branches take the summed IT_ToatalRare1 as the goods total; an empty
                    // sum leaves it at zero.
                    if ((SalesType == "I"))
                    {
                        if (dr["TotalGoodsValue"] != null && dr["TotalGoodsValue"].ToString() != "")
                        {
                            ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["TotalGoodsValue"].ToString()); 
                        }
                    }
                    else
                    {
                        if (dr["TotalGoodsValue"] != null && dr["TotalGoodsValue"].ToString() != "")
                        { ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["TotalGoodsValue"].ToString()); }
                    }

                    if (dr["VatAmt"] != null && dr["VatAmt"].ToString() != "")
                    { ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["VatAmt"].ToString()); }

                    if (dr["AddtaxAmt"] != null && dr["AddtaxAmt"].ToString() != "")
                    { ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["AddtaxAmt"].ToString()); }

                    // Bill amount is goods plus both taxes: goods 1000, VatAmt 50 and AddtaxAmt 10
                    // give 1060, which CurrencyToWord then spells out.
                    ObjInvoice.BillAmt__IM_BillAmt = ObjInvoice.TotalAmt04__IM_TotalAmt04 + ObjInvoice.Tax06Amt__IM_Tax06Amt + ObjInvoice.Tax07Amt__IM_Tax07Amt;

                    AmiGridView ObjT = new AmiGridView();


                    string word = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    // The spelled-out amount gains the fixed suffix " only /-" before the row is
                    // added to the list.
                    ObjInvoice.BillAmountInWords__IM_BillAountInWords = word + " only /-";
                    LstInvoiceLst.Add(ObjInvoice);
                }
                return LstInvoiceLst;
            }
            catch (Exception ex)
            {
                // On any failure the message names the class and method, is shown in a dialog and
                // written to the exception log, and the caller gets null instead of a partial
                // list.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Saves an invoice master and its item lines according to SaveFlag. "New" assigns fresh
        /// ids and inserts everything, "Edit" updates the master and rewrites all lines, and any
        /// other flag saves nothing and returns 0. Returns the invoice id when the last save
        /// reported 1, otherwise the raw value from ObjAmiDL.Save, and 0 on exception.
        /// </summary>
        public long Save_BookTicket(BaseInvoice ObjInvoice)
        {
            try
            {
                AmiData objDataModel = new AmiData();
                long result = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // The record id comes from type and year, and the invoice id is derived from
                    // type and record id. InvoiceId is a class field, so every new save overwrites
                    // it, and the loop below reuses it for each line.
                    ObjInvoice.RecordId__IM_RecId = GetRecId_21(ObjInvoice.Type__IM_Type, ObjInvoice.Year__IM_Year);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    objDataModel = ObjInvoice;
                    result = ObjAmiDL.Save(objDataModel);
                    // ObjAmiDL.Save reporting 1 is turned into the new invoice id so callers get
                    // the id back.
                    if (result == 1)
                    {
                        result = Convert.ToInt64(InvoiceId);
                    }

                    if (result > 0)
                    {
                        // The cast requires ObjInvoice to be an Invoice. Any other BaseInvoice
                        // throws InvalidCastException, which lands in the catch and returns 0
                        // after the master has already been saved.
                        Invoice ObjBaseInvoice = (Invoice)ObjInvoice;
                        for (int i = 0; i < ObjBaseInvoice.InvoiceItemDetail.Count; i++)
                        {
                            // Each line is linked to its master through IT_Id and forced to "New"
                            // so it is inserted; result ends up reflecting only the last line's
                            // save.
                            ObjBaseInvoice.InvoiceItemDetail[i].Id__IT_Id = InvoiceId;
                            ObjBaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                            Item ObjItem = new Item();
                            objDataModel = ObjBaseInvoice.InvoiceItemDetail[i];
                            result = ObjAmiDL.Save(objDataModel);
                            if (result == 1)
                            {
                                result = Convert.ToInt64(InvoiceId);
                            }
                        }
                    } 

                }
                else
                {
                    // On edit the ids already on ObjInvoice are kept and no new record id is
                    // drawn.
                    if (ObjInvoice.SaveFlag == "Edit")
                    {
                        ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                        objDataModel = ObjInvoice;
                        result = ObjAmiDL.Save(objDataModel);
                        if (result == 1)
                        {
                            result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                        }

                        cn = objCmp.ConnectForReader(0);

                        if (result > 0)
                        {
                            cn = objCmp.ConnectForReader(0);
                            // All existing lines of the invoice are deleted before the current
                            // lines are inserted again as new rows. Lines removed by the user
                            // therefore disappear, and an empty InvoiceItemDetail leaves the
                            // invoice with no lines.
                            string Sql = "Delete from invoice_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                            MySqlCommand Cmd = new MySqlCommand(Sql, cn);
                            Cmd.ExecuteNonQuery();

                            Invoice ObjBaseInvoice = (Invoice)ObjInvoice;
                            for (int i = 0; i < ObjBaseInvoice.InvoiceItemDetail.Count; i++)
                            {
                                ObjBaseInvoice.InvoiceItemDetail[i].SaveFlag = "New";
                                ObjBaseInvoice.InvoiceItemDetail[i].Id__IT_Id = ObjInvoice.Id__IM_Id;
                                objDataModel = ObjBaseInvoice.InvoiceItemDetail[i];
                                result = ObjAmiDL.Save(objDataModel);
                                if (result == 1)
                                {
                                    result = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                                }
                            }
                        }   

                    }

                }

                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Sets the commission percentage on every invoice whose id appears in Id, which feeds an
        /// IN list. CommandTimeout is in seconds, so this update may run up to 720 seconds, and
        /// exceptions are not caught here.
        /// </summary>
        public void Update_Comm(string Id, double CommPer)
        {  
            
            string sqlSelect = "update invoice_master  set IM_CommPer = @CommPer where IM_Id in (" + SafeIdList(Id) + ")";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand(sqlSelect, cn);
            cmd.Parameters.AddWithValue("@CommPer", CommPer);
            cmd.CommandTimeout = 720;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs one update per list entry on the same connection. An empty list issues no command,
        /// and these commands keep the default timeout.
        /// </summary>
        public void Update_Comm(List<string> lstId, double CommPer)
        {
            cn = objCmp.ConnectForReader(0);
            string sqlSelect = "";
            for (int i = 0; i < lstId.Count; i++)
            {

                string Id = lstId[i].ToString();
                sqlSelect = "update invoice_master  set IM_CommPer = @CommPer where IM_Id in (" + SafeIdList(Id) + ")";
                MySqlCommand cmd = new MySqlCommand(sqlSelect, cn);
                cmd.Parameters.AddWithValue("@CommPer", CommPer);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Same loop as the list overload of Update_Comm but writes IM_SCommType; a null Commflag
        /// is stored as an empty string.
        /// </summary>
        public void Update_Commflag(List<string> lstId, string Commflag)
        {
            cn = objCmp.ConnectForReader(0);
            string sqlSelect = "";
            for (int i = 0; i < lstId.Count; i++)
            {

                string Id = lstId[i].ToString();
                sqlSelect = "update invoice_master  set IM_SCommType = @Commflag where IM_Id in (" + SafeIdList(Id) + ")";
                MySqlCommand cmd = new MySqlCommand(sqlSelect, cn);
                cmd.Parameters.AddWithValue("@Commflag", Commflag ?? "");
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Writes CommPer into V_GSTRate of the vouchers with the given ids and entry type PYMT or
        /// RCMT. It then carries the same rate to each invoice that those ids reference through
        /// PYMT rows in reference.
        /// </summary>
        public void Update_Comm_FromPayment(string Id, double CommPer)
        {
            cn = objCmp.ConnectForReader(0);
            string sqlSelect = "update vouchers set  V_GSTRate = @CommPer where v_Id in (" + SafeIdList(Id.ToString()) + ") and v_EntryType in ('PYMT','RCMT')  ";
             MySqlCommand cmd = new MySqlCommand(sqlSelect, cn);
             cmd.Parameters.AddWithValue("@CommPer", CommPer);
             cmd.ExecuteNonQuery();

            sqlSelect = "Select * from reference where R_Id in (" + SafeIdList(Id.ToString()) + ") and R_Type='PYMT'  ";
            cmd = new MySqlCommand(sqlSelect, cn);
            // With MySql.Data a connection holding an open reader cannot run another command, so
            // the per-row invoice updates go through ConnectForReader(1) while this reader stays
            // on connection 0.
            MySqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                string Id1 = "";
                // A reference with no R_RefId leaves Id1 empty, so SafeIdList yields an empty list
                // and that row is skipped.
                if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                {
                    Id1 = dr["R_RefId"].ToString();
                }

                if (SafeIdList(Id1) == "") continue;
                sqlSelect = "update invoice_master  set IM_CommPer = @CommPer where IM_Id in (" + SafeIdList(Id1) + ") ; ";

                cn = objCmp.ConnectForReader(1);
                cmd = new MySqlCommand(sqlSelect, cn);
                cmd.Parameters.AddWithValue("@CommPer", CommPer);
                cmd.ExecuteNonQuery();
            }     
        }

        /// <summary>
        /// Rebuilds the SR reference rows for document Id. It first resets the flags on rows the
        /// old references pointed at, then deletes the old SR reference and reference_transaction
        /// rows, and inserts ObjreferenceLst again unless IsCancel is true. The list entries are
        /// changed in place. Returns the last save or update result, 0 when cancelling or for an
        /// empty list, and 0 on exception.
        /// </summary>
        public long Save_Reference_Master_Transaction(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id, int RecId, bool IsCancel)
        {
            try
            {
                long result = 0;
                int Num = ObjreferenceLst.Count;
                AmiData objDataModel = new AmiData();
                cn = objCmp.ConnectForReader(0);
                string sql = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type='SR'  ";
                MySqlCommand Cmd = new MySqlCommand(sql, cn);
                MySqlDataReader dr = Cmd.ExecuteReader();

                // This read has to come before the deletes below, because the old rows' R_RefId
                // and R_REfType are the only link to the referenced rows whose R_Clear gets reset.
                while (dr.Read())
                {
                    string Id1 = "";
                    string Type = "";
                    if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                    {
                        Id1 = dr["R_RefId"].ToString();
                    }
                    Type = dr["R_REfType"].ToString();


                    if (Id1 != "")
                    {
                        // Reopens the referenced row by setting R_Clear to 'F', but a row whose
                        // R_ManualClear is 'T' keeps its flag.
                        sql = " Update reference Set R_Clear='F' where R_Id = " + SafeIdList(Id1.ToString()) + "  and R_Type = @Type AND R_ManualClear != 'T' ";
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd = new MySqlCommand(sql, cn);
                        cmd.Parameters.AddWithValue("@Type", Type.ToString());
                        cmd.ExecuteNonQuery();
                    }
                }


                sql = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type='SR'";
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd1 = new MySqlCommand(sql, cn);
                cmd1.ExecuteNonQuery();

                sql = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type='SR'";
                cn = objCmp.ConnectForReader(1);
                MySqlCommand cmd3 = new MySqlCommand(sql, cn);
                cmd3.ExecuteNonQuery();

                // With IsCancel the old references are only removed and nothing new is saved.
                if (IsCancel == false)
                {
                    for (int i = 0; i < Num; i++)
                    {
                        ObjreferenceLst[i].SaveFlag = "New";
                        ObjreferenceLst[i].RecId__R_RecId = RecId;
                        ObjreferenceLst[i].Id__R_Id = Id;
                        ObjreferenceLst[i].Type__R_Type = "SR";

                        // An entry with a positive RefId sets R_Clear on the referenced row even
                        // when its own amount is zero and the entry itself is not saved.
                        if (ObjreferenceLst[i].RefId__R_RefId > 0)
                        {
                            result = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                        }

                        if (ObjreferenceLst[i].Amount__R_Amt > 0)
                        {
                            ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                            objDataModel = ObjreferenceLst[i];
                            result = Convert.ToInt64(ObjAmiDL.Save(objDataModel));
                            // Item details inherit the SR type and the document id and are
                            // numbered 1, 2, 3 in list order through SrNo.
                            for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                            {
                                ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";
                                ObjreferenceLst[i].ItemDetail[j].Type__R_Type = "SR";
                                ObjreferenceLst[i].ItemDetail[j].Id__R_Id = long.Parse(ObjreferenceLst[i].Id__R_Id.ToString());
                                ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                                objDataModel = ObjreferenceLst[i].ItemDetail[j];
                                result = Convert.ToInt64(ObjAmiDL.Save(objDataModel));
                            }
                        }
                    }
                }


                return result;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Replaces the RCPT references whose R_RefId is document Id. Each one is deleted with its
        /// transactions, and the SR row named by its R_OrderId gets R_Clear 'F'. Then each list
        /// entry with a positive amount is saved with a fresh record id and id and RefId set to Id.
        /// Returns the last save result, 0 for an empty list, and 0 on exception.
        /// </summary>
        public long Save_Reference_Master_Transaction_CreditNote(ref List<ABM6_reference.referenceM> ObjreferenceLst, long Id, int RecId)
        {
            try
            {
                long result = 0;

                int Num = ObjreferenceLst.Count;
                AmiData objDataModel = new AmiData();

                cn = objCmp.ConnectForReader(0);

                MySqlCommand Cmd = new MySqlCommand("Select R_RefId,R_id,R_OrderId from reference where R_RefId=" + Id.ToString() + " and R_Type='RCPT'", cn);

                MySqlDataReader dr;
                dr = Cmd.ExecuteReader();
                long Id1 = 0;
                long PayId = 0;
                long SaleId = 0;
                while (dr.Read())
                {
                    if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                    {
                        PayId = long.Parse(dr["R_RefId"].ToString());
                    }

                    // SaleId is not reset per row, so a row with an empty R_OrderId reuses the
                    // previous row's value, or 0 on the first row.
                    if (dr["R_OrderId"].ToString() != "" && dr["R_OrderId"] != null)
                    {
                        SaleId = long.Parse(dr["R_OrderId"].ToString());
                    }

                    // The deletes and the update for this row run on ConnectForReader(1) while the
                    // reader still holds connection 0.
                    Id1 = long.Parse(dr["R_Id"].ToString());

                    string sql1 = "Delete from reference where R_Id=" + Id1.ToString() + " and R_Type='RCPT'";
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd2 = new MySqlCommand(sql1, cn);
                    cmd2.ExecuteNonQuery();

                    sql1 = "Delete from reference_transaction where R_Id=" + Id1.ToString() + " and R_Type='RCPT'";
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd3 = new MySqlCommand(sql1, cn);
                    cmd3.ExecuteNonQuery();

                    sql1 = " Update reference Set R_Clear='F' where R_Id =  " + SaleId + " and R_Type in ('SR')";
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd4 = new MySqlCommand(sql1, cn);
                    cmd4.ExecuteNonQuery();
                }

                for (int i = 0; i < Num; i++)
                {
                    // objreference is replaced by the list entry right away, so GetRecId and GetId
                    // run on the entry itself.
                    ABM6_reference.referenceM objreference = new ABM6_reference.referenceM(objCmp, oGlobal);
                    objreference = ObjreferenceLst[i];
                    ObjreferenceLst[i].SaveFlag = "New";
                    ObjreferenceLst[i].RecId__R_RecId = objreference.GetRecId();
                    ObjreferenceLst[i].Id__R_Id = objreference.GetId(ObjreferenceLst[i].RecId__R_RecId, oGlobal);
                    // Id goes through int.Parse, so an Id above int.MaxValue throws
                    // OverflowException and the method returns 0 through the catch, after the
                    // deletes above have already run.
                    ObjreferenceLst[i].RefId__R_RefId = (long)int.Parse(Id.ToString());

                    if (ObjreferenceLst[i].Amount__R_Amt > 0)
                    {
                        ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                        objDataModel = ObjreferenceLst[i];
                        result = Convert.ToInt64(ObjAmiDL.Save(objDataModel));

                        // Only an entry whose Clear is "T" marks the SR row named by its OrderId,
                        // through Update_InvoiceCleared_Flag_ForCredit.
                        if (ObjreferenceLst[i].Clear__R_Clear.ToString() == "T")
                        {
                            result = Update_InvoiceCleared_Flag_ForCredit(ObjreferenceLst[i]);
                        }

                        for (int j = 0; j < ObjreferenceLst[i].ItemDetail.Count; j++)
                        {
                            ObjreferenceLst[i].ItemDetail[j].SaveFlag = "New";

                            // Each item detail gets Id as RefId, the entry's new id as its own id,
                            // and SrNo 1, 2, 3 in list order.
                            ObjreferenceLst[i].ItemDetail[j].RefId__R_RefId = long.Parse(Id.ToString());
                            ObjreferenceLst[i].ItemDetail[j].Id__R_Id = long.Parse(ObjreferenceLst[i].Id__R_Id.ToString());
                            ObjreferenceLst[i].RefId__R_RefId = long.Parse(Id.ToString());

                            ObjreferenceLst[i].ItemDetail[j].SrNo__R_SrNo = j + 1;
                            objDataModel = ObjreferenceLst[i].ItemDetail[j];
                            result = Convert.ToInt64(ObjAmiDL.Save(objDataModel));
                        }
                    }
                }
                return result;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Sets R_Clear on the reference row whose R_Id is the entry's RefId, whose type is its
        /// RefType and whose account is its AccId. A null Clear or RefType is sent as an empty
        /// string. Returns 1 once the command runs, even if no row matched, and 0 on exception.
        /// </summary>
        public long Update_InvoiceCleared_Flag(ABM6_reference.referenceM ObjreferenceM)
        {
            try
            {
                string Sql = "update reference Set R_Clear=@Clear where R_Id=" + ObjreferenceM.RefId__R_RefId + " and R_Type=@RefType and R_AccId=" + ObjreferenceM.AccId__R_AccId;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand(Sql, cn);
                Cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear + "");
                Cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType + "");
                Cmd.ExecuteNonQuery();
                return 1;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Same update for the credit path, but the target is the SR reference whose R_Id equals
        /// the entry's OrderId within the entry's account. Returns 1 when the command runs, matched
        /// or not, and 0 on exception.
        /// </summary>
        public long Update_InvoiceCleared_Flag_ForCredit(ABM6_reference.referenceM ObjreferenceM)
        {
            try
            {
                string Sql = "update reference Set R_Clear=@Clear where R_Id=" + ObjreferenceM.OrderId__R_OrderId + " and R_Type='SR'" + " and R_AccId=" + ObjreferenceM.AccId__R_AccId;
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd = new MySqlCommand(Sql, cn);
                Cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear + "");
                Cmd.ExecuteNonQuery();
                return 1;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


    }
}
