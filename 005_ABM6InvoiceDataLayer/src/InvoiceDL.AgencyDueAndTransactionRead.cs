/*
 * Reads invoice-side data from MySQL for reports and invoice screens. One method turns uncleared
 * invoice references and their summed receipts into one saved report row per invoice. One joins
 * the LR numbers of chosen purchases into a comma list. One loads the item lines of an invoice
 * along with item, group, HSN and unit details. The id-list methods pass their comma-separated ids
 * through BuildInClause, which adds one named parameter per id to the caller's list before the
 * command runs. Each reader opens its connection through objCmp.ConnectForReader and keeps it in
 * the shared field cn.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using System.Windows.Forms;
using ABM6_Item.DataLayer;
using System.Collections.Generic;
using ABM6_Item.Defination;
using ABM6_Challan.DataLayer;
using System.Reflection;
using ClassLibrary1;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using ABM6_Quote.Defination;


namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Selects reference rows of the given Type that have R_Clear = 'F', optionally limited to
        /// the ids in StrInvId. It left-joins each row's summed receipts and payment voucher
        /// remarks, then saves every result row as a new rpt_invoice through ObjAmiDL.Save. Returns
        /// 1 after the loop ends, even when no row matched, or 0 after any exception has been shown
        /// and logged. Rows already saved before an exception are not removed here.
        /// </summary>
        public int Insert_AgencyDueData_In_RptInvoice(long AccId, long Acc2Id, string Flag, String Type, DateTime FromDate, DateTime ToDate, string StrInvId, long AgentId)
        {
            // Declared outside the try so the catch block can close a reader that is still open.
            MySqlDataReader dt_Rdr = null;
            try
            {
                // One object is built before the loop and reused for every row, so each row
                // overwrites it before saving. A field set only under a condition (Date) keeps
                // the previous row's value when the current row leaves it empty; ChallanDate is
                // reset to its default when the bill has no payment.
                rpt_invoice objInv = new rpt_invoice();

                cn = objCmp.ConnectForReader();
                string strFromDate = FromDate.ToString("yyyy-MM-dd");
                string strToDate = ToDate.ToString("yyyy-MM-dd");


                string sqltxt = "";
                string Sign = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();

                // Type "IS" picks debit-sign receipt rows. Any other Type, null included, picks
                // credit-sign rows.
                if (Type == "IS")
                {
                    Sign = "D";
                }
                else
                {
                    Sign = "C";
                }

                // Derived table A inner-joins each reference to its customer, supplier and agent
                // names, the customer's city, and LR and transport fields from invoice_master. A
                // reference with no match in any of these tables is left out of the result.
                sqltxt += " select * from  ";
                sqltxt += " (select RM. *, AM.AM_AccName CustName , AM1.AM_AccName SuppName, AM2.AM_AccName AgentName, AD.AD_City City,IM.IM_LrNo,IM.IM_Transport ,IM.IM_LrDate,IM.IM_Note1 ";
                sqltxt += "  from  reference RM , account_master AM1 , account_master AM2  ,account_master AM ,  account_detail AD ,invoice_master IM  ";
                sqltxt += " where RM.R_Type = @Type and  RM.R_AccId = AM.AM_AccId and  RM.R_Acc2Id= AM1.AM_AccId  and IM.IM_Id = RM.R_Id";
                sqltxt += " and RM.R_AgentId = AM2.Am_AccId and RM.R_AccId = AD.AD_AccId and RM.R_AccId = AM.AM_AccId and RM.R_Clear = 'F' ";
                // An empty StrInvId adds no id filter. A null StrInvId is not equal to "", so it
                // still enters this branch, and BuildInClause turns it into a single parameter
                // with an empty value.
                if (StrInvId != "")
                {
                    sqltxt += " and RM.R_Id in(" + BuildInClause(StrInvId, "InvId", parameters) + ") ";
                }
                sqltxt += " order by AM.AM_AccName,RM.R_Date,RM.R_No ) A left join";

                // Receipts are summed per referenced invoice, type and account. The join below also
                // matches on account, so a receipt counts only against an invoice of the same customer.
                sqltxt += " (Select R_Date RDate,R_RefId,R_AccId,R_RefType,R_Id Id ,sum(R_AMt)  RcdAmt ";
                sqltxt += " from reference where  R_Sign = '" + Sign + "' and R_RefType = @Type ";
                sqltxt += " group by R_RefId,R_RefType,R_AccId) B ";
                sqltxt += " on B.R_RefId =  A.R_Id and B.R_AccId = A.R_AccId and B.R_RefType = A.R_Type  ";
                // V adds the remarks of the first line (V_Srno = 1) of the PYMT voucher whose id
                // equals B.Id. RD adds that voucher's PYMT reference details, and RD_DrawnOn
                // becomes Remarks2.
                sqltxt += " left join ( select V_Remarks,V_Id from vouchers where V_EntryType = 'PYMT'and V_Srno=1  ) V on V.V_Id = B.Id ";
                sqltxt += " left join (select * from reference_details where RD_Type = 'PYMT') RD on RD.RD_Id = V.V_ID ";

                MySqlCommand dt = new MySqlCommand(sqltxt, cn);
                // A null Type is bound as "", so the @Type placeholder, which is used twice in the
                // text, always has a value.
                dt.Parameters.AddWithValue("@Type", Type ?? "");
                dt.Parameters.AddRange(parameters.ToArray());
                dt_Rdr = dt.ExecuteReader();
                while (dt_Rdr.Read())
                {
                    // Each value is read through ToString. A NULL in a column converted without a
                    // guard, such as R_RecId or R_Amt, becomes "", the Convert call throws
                    // FormatException, and the method ends in the catch with 0.
                    objInv.Id__IM_Id = Convert.ToInt64(dt_Rdr["R_Id"].ToString());
                    objInv.MacId__IM_MacId = oGlobal.MacId;
                    objInv.RecordId__IM_RecId = (Convert.ToInt32(dt_Rdr["R_RecId"].ToString()));
                    objInv.UserId__IM_UserId = (Convert.ToInt32(dt_Rdr["R_UserId"].ToString()));
                    objInv.Type__IM_Type = (dt_Rdr["R_Type"].ToString());
                    objInv.InvoiceNumber__IM_InvoiceNo = (dt_Rdr["R_No"].ToString());
                    if (dt_Rdr["R_Date"] != null && dt_Rdr["R_Date"].ToString() != "")
                        objInv.Date__IM_Date = (Convert.ToDateTime(dt_Rdr["R_Date"].ToString()));
                    objInv.CustomerId__IM_CustId = (Convert.ToInt32(dt_Rdr["R_AccId"].ToString()));
                    // An empty agent id is stored as 0 instead of being left at the previous row's
                    // value.
                    if (dt_Rdr["R_AgentId"] != null && dt_Rdr["R_AgentId"].ToString() != "")
                        objInv.AgentId__IM_AgentId = (Convert.ToInt32(dt_Rdr["R_AgentId"].ToString()));
                    else
                        objInv.AgentId__IM_AgentId = 0;

                    objInv.CustomerName__IM_CustName = (dt_Rdr["CustName"].ToString());
                    objInv.City__IM_City = (dt_Rdr["City"].ToString());
                    objInv.AgentName__IM_AgentName = (dt_Rdr["AgentName"].ToString());

                    objInv.SuppId__IM_SuppId = (Convert.ToInt32(dt_Rdr["R_Acc2Id"].ToString()));
                    objInv.SuppName__IM_SuppName = (dt_Rdr["SuppName"].ToString());
                    objInv.BillAmt__IM_BillAmt = (Convert.ToDouble(dt_Rdr["R_Amt"].ToString()));
                    Int64 InvId = objInv.Id__IM_Id;
                    Int64 CustId = objInv.CustomerId__IM_CustId;
                    string sType = dt_Rdr["R_Type"].ToString();


                    objInv.Remarks1__IM_Remarks1 = (dt_Rdr["V_Remarks"].ToString());
                    objInv.Remarks2__IM_Remarks2 = (dt_Rdr["RD_DrawnOn"].ToString());

                    // RcdAmt is NULL when the left join found no receipt, and then both amounts
                    // are reset to 0. The received sum is copied into Rate as well as
                    // ReceivedAmount.
                    if (dt_Rdr["RcdAmt"] != null && dt_Rdr["RcdAmt"].ToString() != "")
                    {
                        objInv.ReceivedAmount = Convert.ToDouble(dt_Rdr["RcdAmt"].ToString());
                        objInv.Rate__IT_Rate = Convert.ToDouble(dt_Rdr["RcdAmt"].ToString());
                    }
                    else
                    {
                        objInv.ReceivedAmount = 0;
                        objInv.Rate__IT_Rate = 0;
                    }

                    // RDate comes from the same receipt group as RcdAmt. Resetting it to a fresh
                    // rpt_invoice's default keeps the previous row's receipt date from leaking
                    // into a bill with no payment.
                    if (dt_Rdr["RDate"] != null && dt_Rdr["RDate"].ToString() != "")
                    {
                        objInv.ChallanDate__IM_ChallanDate = (Convert.ToDateTime(dt_Rdr["RDate"].ToString()));
                    }
                    else
                    {
                        objInv.ChallanDate__IM_ChallanDate = new rpt_invoice().ChallanDate__IM_ChallanDate;
                    }

                    // Example: a bill of 5000 with receipts summing to 1500 gives a pending amount
                    // of 3500, and SubTotal carries the same 3500. With no receipt, the pending
                    // amount equals the full 5000.
                    objInv.PendingAmount = (objInv.BillAmt__IM_BillAmt - objInv.ReceivedAmount);
                    objInv.SubTotal__IT_SubTotal = objInv.PendingAmount;

                    objInv.LRNo__IM_LRNo = dt_Rdr["IM_LRNo"].ToString();
                    objInv.Note1__IM_Note1 = dt_Rdr["IM_Note1"].ToString();
                    objInv.TransportName__IM_Transport = dt_Rdr["IM_Transport"].ToString();
                    objInv.Visible__IM_Visible = 'Y';

                    long Result = 0;

                    // The flag is set on every pass, so each row is saved as a new record even
                    // though the same object is reused.
                    objInv.SaveFlag = "New";
                    AmiData objData = new AmiData();
                    // objInv is assigned to objData, replacing the new AmiData before it is used,
                    // and the result is what Save receives.
                    objData = objInv;
                    Result = Convert.ToInt64(ObjAmiDL.Save(objData));
                }
                // The reader is closed here on the success path and in the catch after an error.
                dt_Rdr.Close();
                // A return of 1 only means the loop finished; it does not mean any row was found.
                return 1;
            }
            catch (Exception ex)
            {
                // The reader is null when the failure happened before ExecuteReader, so it is
                // checked before closing.
                if (dt_Rdr != null && !dt_Rdr.IsClosed)
                    dt_Rdr.Close();
                // The message has the form "Err ~ <runtime class name> ~  <method>()  :
                // <message> Source : <source>". It is shown in a message box and also written to
                // the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }

        }


        /// <summary>
        /// Returns the non-empty IM_LrNo values of the purchase_master rows whose IM_Id is in Ids,
        /// joined by commas in reader order. Example: rows with "L1", "" and "L3" give "L1,L3". No
        /// matching rows give "". This method has no catch, so exceptions reach the caller.
        /// </summary>
        public string Get_LrNoFromPurchase(string Ids)
        {
            string LrNo = "";
            cn = objCmp.ConnectForReader();
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            MySqlCommand cmd = new MySqlCommand("select * from purchase_master where IM_Id in (" + BuildInClause(Ids, "Id", parameters) + ")", cn);
            cmd.Parameters.AddRange(parameters.ToArray());
            MySqlDataReader dtrd = cmd.ExecuteReader();

            while (dtrd.Read())
            {
                string IM_LrNo = dtrd["IM_LrNo"].ToString();
                if (IM_LrNo.Length > 0)
                    LrNo += IM_LrNo + ",";
            }
            dtrd.Close();

            // The guard is required because Substring(0, -1) would throw on an empty string.
            // Otherwise it drops only the one trailing comma.
            if (LrNo.Length > 0)
                LrNo = LrNo.Substring(0, LrNo.Length - 1);

            return LrNo;
        }

        private static string BuildInClause(string ids, string prefix, List<MySqlParameter> parameters)
        {
            string[] parts = (ids ?? "").Split(',');
            List<string> names = new List<string>();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = "@" + prefix + i;
                names.Add(name);
                parameters.Add(new MySqlParameter(name, parts[i].Trim()));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Returns the line items of invoice Id, each joined to its item, the item's group, the
        /// item in IT_ItemId1, the HSN row and the unit. These are inner joins, so a line missing
        /// any of them is left out. Returns an empty list when nothing matches and null after a
        /// logged error, so callers have to tell these two cases apart.
        /// </summary>
        public List<InvoiceTransaction> Read_TransactionNew(Int64 Id, int ItemId)
        {
            MySqlDataReader dt_Rdr = null;
            try
            {
                // Connect
                cn = objCmp.ConnectForReader();

                List<InvoiceTransaction> objInv = new List<InvoiceTransaction>();

                string query = "select IT.*,I.IM_ItemName ItemName,I.IM_Extra3 CompanyName,I.IM_Extra5 BarCode, I.IM_GrpNo GroupNo,G.IM_ItemName GroupName,B.IM_ItemName ItemName1,H.HM_HSNCode HSNCode,UM.UM_Unit Unit    " +
                                " from   " +
                                " invoice_transaction IT, items I, items G ,items B, g_hsn_master H ,unit_master UM   " +
                                " where IT.IT_ItemId = I.IM_ItemId and  IT.IT_ItemId1 = B.IM_ItemId and IT.IT_HSNId = H.HM_Id and I.IM_GrpNo = G.IM_ItemId and IT.IT_UnitId = UM.UM_Id and  IT.IT_Id=" + Id + "  ";

                // Reads OrderFlag from the SalesInvoiceNew section of the company INI file. "T"
                // sorts by item name and then serial. "RollWise" groups by Desc3, item and serial
                // and sorts by item name, Desc3 and serial. Any other value sorts by serial only.
                // If the key is missing, the first read returns "F" and the second returns "T", so
                // the else branch is taken.
                if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "F") == "T")
                {
                    query += "    order by I.IM_ItemName,IT.IT_SRNo";
                }
                else if (INIAccess.INIRead(oGlobal.CompanyIni, "SalesInvoiceNew", "OrderFlag", "T") == "RollWise")
                {
                    // With this grouping, lines that share Desc3, item and serial come back as one
                    // row.
                    query += " group by IT.IT_Desc3,IT.IT_ItemId,IT.IT_SRNo ";
                    query += "    order by I.IM_ItemName,IT.IT_Desc3,IT.IT_SRNo";
                }
                else
                {
                    query += "    order by IT.IT_SRNo";
                }

                MySqlCommand dt = new MySqlCommand(query, cn);
                dt_Rdr = dt.ExecuteReader();

                while (dt_Rdr.Read())
                {
                    // Unlike the report insert, each row gets its own new object, so values never
                    // carry over between lines.
                    InvoiceTransaction objItemTrans = new InvoiceTransaction();

                    objItemTrans.Id__IT_Id = Convert.ToInt64(dt_Rdr["IT_Id"].ToString());
                    objItemTrans.SrNo__IT_SrNo = (Convert.ToInt32(dt_Rdr["IT_SrNo"].ToString()));

                    // Guarded fields keep the InvoiceTransaction defaults when the column is empty
                    // or NULL. Unguarded numeric columns such as IT_SrNo throw on NULL, and the
                    // method then returns null.
                    if (dt_Rdr["IT_Flag"] != null && dt_Rdr["IT_Flag"].ToString() != "")
                        objItemTrans.Flag__IT_Flag = (Convert.ToInt32(dt_Rdr["IT_Flag"].ToString()));
                    objItemTrans.ItemId__IT_ItemId = (Convert.ToInt32(dt_Rdr["IT_ItemId"].ToString()));
                    objItemTrans.ItemId1__IT_ItemId1 = (Convert.ToInt32(dt_Rdr["IT_ItemId1"].ToString()));
                    objItemTrans.Pcs__IT_Pcs = (Convert.ToDouble(dt_Rdr["IT_Pcs"].ToString()));
                    objItemTrans.Packing__IT_Packing = (Convert.ToDouble(dt_Rdr["IT_Packing"].ToString()));
                    objItemTrans.Cut__IT_Cut = (Convert.ToDouble(dt_Rdr["IT_Cut"].ToString()));
                    objItemTrans.Mtrs__IT_Mtrs = (Convert.ToDouble(dt_Rdr["IT_Mtrs"].ToString()));
                    objItemTrans.RateType__IT_RateType = (dt_Rdr["IT_RateType"].ToString());

                    objItemTrans.StockQty__IT_StockQty = (Convert.ToDouble(dt_Rdr["IT_StockQty"].ToString()));
                    objItemTrans.InvQty__IT_InvQty = (Convert.ToDouble(dt_Rdr["IT_InvQty"].ToString()));
                    objItemTrans.Rate__IT_Rate = (Convert.ToDouble(dt_Rdr["IT_Rate"].ToString()));

                    objItemTrans.SubTotal__IT_SubTotal = (Convert.ToDouble(dt_Rdr["IT_SubTotal"].ToString()));

                    objItemTrans.Desc1__IT_Desc1 = (dt_Rdr["IT_Desc1"].ToString());
                    objItemTrans.Desc2__IT_Desc2 = (dt_Rdr["IT_Desc2"].ToString());
                    objItemTrans.Desc3__IT_Desc3 = (dt_Rdr["IT_Desc3"].ToString());
                    objItemTrans.Desc4__IT_Desc4 = (dt_Rdr["IT_Desc4"].ToString());


                    objItemTrans.Remark1__IT_Remark1 = (dt_Rdr["IT_Remark1"].ToString());
                    objItemTrans.Remark2__IT_Remark2 = (dt_Rdr["IT_Remark2"].ToString());
                    objItemTrans.Remark3__IT_Remark3 = (dt_Rdr["IT_Remark3"].ToString());
                    objItemTrans.Remark4__IT_Remark4 = (dt_Rdr["IT_Remark4"].ToString());
                    objItemTrans.Extra1__IT_Extra1 = (dt_Rdr["IT_Extra1"].ToString());
                    objItemTrans.Extra2__IT_Extra2 = (dt_Rdr["IT_Extra2"].ToString());
                    objItemTrans.Extra3__IT_Extra3 = (dt_Rdr["IT_Extra3"].ToString());
                    objItemTrans.Extra4__IT_Extra4 = (dt_Rdr["IT_Extra4"].ToString());
                    objItemTrans.StockRemarks__IT_StockRemarks = (dt_Rdr["IT_StockRemarks"].ToString());

                    if (dt_Rdr["IT_RefId"] != null && dt_Rdr["IT_RefId"].ToString() != "")
                        objItemTrans.RefId__IT_refId = (Convert.ToInt64(dt_Rdr["IT_RefId"].ToString()));

                    if (dt_Rdr["IT_ChallanId"] != null && dt_Rdr["IT_ChallanId"].ToString() != "")
                        objItemTrans.ChallanId__IT_ChallanId = (Convert.ToInt64(dt_Rdr["IT_ChallanId"].ToString()));

                    if (dt_Rdr["It_OrderId"] != null && dt_Rdr["IT_OrderId"].ToString() != "")
                        objItemTrans.OrderId__IT_OrderId = (Convert.ToInt64(dt_Rdr["IT_OrderId"].ToString()));

                    if (dt_Rdr["IT_UnitId"] != null && dt_Rdr["IT_UnitId"].ToString() != "")
                        objItemTrans.UnitId__IT_UnitId = (Convert.ToInt32(dt_Rdr["IT_UnitId"].ToString()));

                    if (dt_Rdr["Unit"] != null && dt_Rdr["Unit"].ToString() != "")
                        objItemTrans.Unit = (dt_Rdr["Unit"].ToString());

                    // An empty godown is stored as "", and an empty stock flag falls back to "Y".
                    if (dt_Rdr["IT_Godown"] != null && dt_Rdr["IT_Godown"].ToString() != "")
                        objItemTrans.Godown__IT_Godown = (dt_Rdr["IT_Godown"].ToString());
                    else
                        objItemTrans.Godown__IT_Godown = "";

                    if (dt_Rdr["IT_StockFlag"] != null && dt_Rdr["IT_StockFlag"].ToString() != "")
                        objItemTrans.StockFlag__IT_StockFlag = (dt_Rdr["IT_StockFlag"].ToString());
                    else
                        objItemTrans.StockFlag__IT_StockFlag = "Y";

                    objItemTrans.RefType__IT_RefType = (dt_Rdr["IT_RefType"].ToString());
                    objItemTrans.Cleared__IT_Cleared = (dt_Rdr["IT_CLeared"].ToString());
                    objItemTrans.ManualClear__IT_ManualCLeared = (dt_Rdr["IT_ManualCLeared"].ToString());

                    // Each date is parsed only when present, so a missing date keeps the object's
                    // default.
                    if (dt_Rdr["IT_ExpDate"] != null && dt_Rdr["IT_ExpDate"].ToString() != "")
                        objItemTrans.ExpDate__IT_ExpDate = (Convert.ToDateTime(dt_Rdr["IT_ExpDate"].ToString()));

                    if (dt_Rdr["IT_CustRefDate"] != null && dt_Rdr["IT_CustRefDate"].ToString() != "")
                        objItemTrans.CustRefDate__IT_CustRefDate = (Convert.ToDateTime(dt_Rdr["IT_CustRefDate"].ToString()));

                    objItemTrans.CustRefNo__IT_CustRefNo = (dt_Rdr["IT_CustRefNo"].ToString());

                    if (dt_Rdr["IT_MfgDate"] != null && dt_Rdr["IT_MfgDate"].ToString() != "")
                        objItemTrans.MfgDate__IT_MfgDate = (Convert.ToDateTime(dt_Rdr["IT_MfgDate"].ToString()));


                    objItemTrans.VatPer__IT_VatPer = (Convert.ToDouble(dt_Rdr["IT_VatPer"].ToString()));
                    objItemTrans.AddTaxPer__IT_AddTaxPer = (Convert.ToDouble(dt_Rdr["IT_AddTaxPer"].ToString()));
                    objItemTrans.VatAmt__IT_VatAmt = (Convert.ToDouble(dt_Rdr["IT_VatAmt"].ToString()));
                    objItemTrans.AddtaxAmt__IT_AddtaxAmt = (Convert.ToDouble(dt_Rdr["IT_AddtaxAmt"].ToString()));
                    objItemTrans.ToatalRare1__IT_ToatalRare1 = (Convert.ToDouble(dt_Rdr["IT_ToatalRare1"].ToString()));
                    objItemTrans.ToatalRare2__IT_ToatalRare2 = (Convert.ToDouble(dt_Rdr["IT_ToatalRare2"].ToString()));
                    objItemTrans.ToatalRare3__IT_ToatalRare3 = (Convert.ToDouble(dt_Rdr["IT_ToatalRare3"].ToString()));
                    objItemTrans.MRP__IT_MRP = (Convert.ToDouble(dt_Rdr["IT_MRP"].ToString()));
                    objItemTrans.PTS__IT_PTS = (Convert.ToDouble(dt_Rdr["IT_PTS"].ToString()));
                    objItemTrans.PTR__IT_PTR = (Convert.ToDouble(dt_Rdr["IT_PTR"].ToString()));
                    objItemTrans.FreeQty__IT_FreeQty = (Convert.ToDouble(dt_Rdr["IT_FreeQty"].ToString()));

                    if (dt_Rdr["IT_MfgDate"].ToString() != "" && dt_Rdr["IT_MfgDate"] != null)
                        objItemTrans.MfgDate__IT_MfgDate = (Convert.ToDateTime(dt_Rdr["IT_MfgDate"].ToString()));
                    if (dt_Rdr["ItemName"] != null && dt_Rdr["ItemName"].ToString() != "")
                        objItemTrans.ItemName = (dt_Rdr["ItemName"].ToString());
                    if (dt_Rdr["BarCode"] != null && dt_Rdr["BarCode"].ToString() != "")
                        objItemTrans.ItemBarcode = (dt_Rdr["BarCode"].ToString());
                    if (dt_Rdr["CompanyName"] != null && dt_Rdr["CompanyName"].ToString() != "")
                        objItemTrans.CompanyName = (dt_Rdr["CompanyName"].ToString());
                    if (dt_Rdr["ItemName1"] != null && dt_Rdr["ItemName1"].ToString() != "")
                        objItemTrans.ItemName1 = (dt_Rdr["ItemName1"].ToString());
                    if (dt_Rdr["GroupNo"] != null && dt_Rdr["GroupNo"].ToString() != "")
                        objItemTrans.GroupNo = (Convert.ToInt64(dt_Rdr["GroupNo"].ToString()));
                    if (dt_Rdr["GroupName"] != null && dt_Rdr["GroupName"].ToString() != "")
                        objItemTrans.GrpName = (dt_Rdr["GroupName"].ToString());

                    objItemTrans.Total1__IT_Total1 = Convert.ToDouble(dt_Rdr["IT_Total1"].ToString());
                    objItemTrans.DiscPer__IT_DisPer = (Convert.ToDouble(dt_Rdr["IT_DisPer"].ToString()));
                    objItemTrans.DisAmt__IT_DisAmt = (Convert.ToDouble(dt_Rdr["IT_DisAmt"].ToString()));
                    objItemTrans.DisPer1__IT_DisPer1 = (Convert.ToDouble(dt_Rdr["IT_DisPer1"].ToString()));
                    objItemTrans.DisAmt1__IT_DisAmt1 = (Convert.ToDouble(dt_Rdr["IT_DisAmt1"].ToString()));
                    objItemTrans.TaxablAmt__IT_TaxablAmt = (Convert.ToDouble(dt_Rdr["IT_TaxablAmt"].ToString()));
                    objItemTrans.CGSTPer__IT_CGSTPer = (Convert.ToDouble(dt_Rdr["IT_CGSTPer"].ToString()));
                    objItemTrans.CGSTAmt__IT_CGSTAmt = (Convert.ToDouble(dt_Rdr["IT_CGSTAmt"].ToString()));
                    objItemTrans.SGSTPer__IT_SGSTPer = (Convert.ToDouble(dt_Rdr["IT_SGSTPer"].ToString()));
                    objItemTrans.SGSTAmt__IT_SGSTAmt = (Convert.ToDouble(dt_Rdr["IT_SGSTAmt"].ToString()));
                    objItemTrans.IGSTPer__IT_IGSTPer = (Convert.ToDouble(dt_Rdr["IT_IGSTPer"].ToString()));
                    objItemTrans.IGSTAmt__IT_IGSTAmt = (Convert.ToDouble(dt_Rdr["IT_IGSTAmt"].ToString()));
                    objItemTrans.TotalGST__IT_TotalGST = (Convert.ToDouble(dt_Rdr["IT_TotalGST"].ToString()));

                    if (dt_Rdr["IT_GSTPer"] != null && dt_Rdr["IT_GSTPer"].ToString() != "")
                        objItemTrans.GSTPer__IT_GSTPer = (Convert.ToDouble(dt_Rdr["IT_GSTPer"].ToString()));

                    if (dt_Rdr["IT_CessPer"] != null && dt_Rdr["IT_CessPer"].ToString() != "")
                        objItemTrans.CessPer__IT_CessPer = (Convert.ToDouble(dt_Rdr["IT_CessPer"].ToString()));

                    if (dt_Rdr["IT_CessAmt"] != null && dt_Rdr["IT_CessAmt"].ToString() != "")
                        objItemTrans.CessAmt__IT_CessAmt = (Convert.ToDouble(dt_Rdr["IT_CessAmt"].ToString()));


                    if (dt_Rdr["IT_GSTPer"] != null && dt_Rdr["IT_GSTPer"].ToString() != "")
                        objItemTrans.GSTPer__IT_GSTPer = (Convert.ToDouble(dt_Rdr["IT_GSTPer"].ToString()));

                    // An empty HSN id is stored as 0 and an empty HSN code as "", never left
                    // unset.
                    if (dt_Rdr["IT_HSNId"] != null && dt_Rdr["IT_HSNId"].ToString() != "")
                        objItemTrans.HSNId__IT_HSNId = long.Parse(dt_Rdr["IT_HSNId"].ToString());
                    else
                        objItemTrans.HSNId__IT_HSNId = 0;

                    if (dt_Rdr["HSNCode"] != null && dt_Rdr["HSNCode"].ToString() != "")
                        objItemTrans.HSNCode = dt_Rdr["HSNCode"].ToString();
                    else
                        objItemTrans.HSNCode = "";

                    objItemTrans.Color__IT_Color = (dt_Rdr["IT_Color"].ToString());
                    objItemTrans.ColorIds__IT_ColorIds = (dt_Rdr["IT_ColorIds"].ToString());
                    objItemTrans.Size__IT_Size = (dt_Rdr["IT_Size"].ToString());
                    objItemTrans.Desc4__IT_Desc4 = (dt_Rdr["IT_Desc4"].ToString());

                    // Convert.ToBoolean on a string accepts only "True" or "False", in any case
                    // and with surrounding whitespace. Any other text, such as "1" or an empty
                    // value, throws, and the whole read returns null.
                    objItemTrans.IsExportIGST__IT_IsExportIGST = Convert.ToBoolean(dt_Rdr["IT_IsExportIGST"].ToString());
                    objInv.Add(objItemTrans);
                }

                // On success the reader is closed here, before the list is returned.
                dt_Rdr.Close();
                return objInv;
            }
            catch (Exception ex)
            {
                // Closes the reader if it was opened and is still open, so a failed read does not
                // leave it open on the shared connection.
                if (dt_Rdr != null && !dt_Rdr.IsClosed)
                    dt_Rdr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }
        }
    }
}
