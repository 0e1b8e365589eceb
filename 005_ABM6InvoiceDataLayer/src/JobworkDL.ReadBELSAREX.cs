/*
 * Loads jobwork records from MySQL into the invoice module's objects: stock-reference lines with
 * the metres already received against them, jobwork transaction lines for an order, and one
 * jobwork master header with the pieces received against it. Each method stores a reader
 * connection from objCmp.ConnectForReader(0) in the shared field cn and builds SQL by appending
 * the numeric ids as text. It then maps each row onto a new object through string conversions and
 * closes the reader. On any exception it shows the message in a MessageBox, writes it to
 * oGlobal.objLog and returns null, so callers must tell null (failure) from an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the 'JO' stock-reference lines whose SR_Id equals Id, each joined to the 'P'
        /// stock-reference row it points back to and to its jobwork transaction line. PendingMtrs
        /// is what is left after metres already booked elsewhere against the same source line.
        /// </summary>
        public List<Stockreference> Read_Transaction_Item_BELSAREX(long Id)
        {
            // Declared outside the try so the catch block can close a reader that was opened
            // before the failure.
            MySqlDataReader dt = null;
            try
            {
                // cn is a class-level field, so this call replaces whatever connection the
                // instance last held.
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                List<Stockreference> Items = new List<Stockreference>();
                // Subquery A: IT is the 'JO' line being read, and SR is the 'P' row with the same
                // RefId, serial number and item. SR supplies the supplier, invoice number, invoice
                // date, original metres and remarks, and IT1 supplies the rate, subtotal and
                // IT_RMExtra1 flag.
                sql += " select * from (  ";
                sql += " select IT.*,IT1.IT_Rate ,IT1.IT_SubTotal ,IT1.IT_RMExtra1,SR.SR_InvNo Invno,SR.SR_Date InvDate,SR.SR_AccId SuppId,SR.SR_Mtrs Mtrs,I.IM_ItemName ItemName ,AM.AM_AccName AccName, SR.SR_Remarks ItRemarks   ";
                sql += " from stock_reference  IT ,items I,account_master AM ,stock_reference SR ,jobwork_transaction IT1";
                sql += " where IT.SR_ItemId = I.IM_ItemId  and SR.SR_Id = IT.SR_REfId and SR.SR_SrNo= IT.Sr_SrNo and SR.SR_ItemId= IT.SR_ItemId ";
                // The transaction line must match on id, item, reference serial, reference id and
                // reference type. A 'JO' line with no such transaction row is dropped by this
                // inner join.
                sql += " and IT1.IT_Id = IT.Sr_Id and IT1.IT_ItemId = IT.SR_ItemId and IT1.IT_RefSrNo =  IT.SR_SrNo  and IT1.IT_RefId = IT.Sr_RefId and IT1.IT_RefType = IT.Sr_RefType "; 
                sql += " and SR.SR_AccId = AM.AM_AccId   And IT.SR_Id="+Id;
                sql += " and IT.SR_Type = 'JO' and SR.SR_Type = 'P'  ";
                sql += " order by IT1.IT_SrNo  ";
                // Left join so a line keeps its row even when no other movement exists against its
                // source; RcvdMtrs is then NULL.
                sql += " ) A left join "; 
                // Subquery B sums SR_Mtrs of every 'JO', 'S' and 'PR' row per source (RefId,
                // ItemId, SrNo), leaving out rows belonging to this Id. When an existing document
                // is reopened, its own metres therefore do not count as already received.
                sql += " (select SR_RefId REfId,Sr_ItemId ItemId,Sr_SrNo SrNo,sum(SR_Mtrs) RcvdMtrs  from stock_reference where  SR_Type in ('JO','S','PR') and SR_Id != "+ Id +" group by SR_RefId ,Sr_ItemId,Sr_SrNo) B ";
                sql += " on A.SR_RefId = B.REfId and A.Sr_ItemId = B.ItemId and A.Sr_SrNo = B.SrNo ";


                MySqlCommand cmd = new MySqlCommand(sql, cn);
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    Stockreference obj = new Stockreference();
                    // Columns without an alias come from IT.*, the 'JO' line itself; the aliased
                    // ones come from the joined rows.
                    obj.Id__SR_Id = Convert.ToInt64(dt["SR_Id"].ToString());
                    obj.MacId__SR_MacId = int.Parse(dt["SR_MacId"].ToString());
                    obj.RecId__SR_RecId = int.Parse(dt["SR_RecId"].ToString());
                    obj.UserId__SR_UserId = int.Parse(dt["SR_UserId"].ToString());
                    obj.Year__SR_Year = dt["SR_Year"].ToString();
                    obj.Type__SR_Type = dt["SR_Type"].ToString();
                    // The account is the supplier on the referenced 'P' row, read through the
                    // SuppId alias, not the account on the 'JO' line.
                    obj.AccId__SR_AccId = Convert.ToInt32(dt["SuppId"].ToString());
                    obj.AccName = dt["AccName"].ToString();
                    obj.ItemId__SR_ItemId = Convert.ToInt32(dt["SR_ItemId"].ToString());
                    obj.ItemName = dt["ItemName"].ToString();
                    obj.SrNo__SR_SRNo = int.Parse(dt["SR_SRNo"].ToString());
                    obj.BaleNo__SR_BaleNo = dt["SR_BaleNo"].ToString();
                    obj.RefNo__SR_RefNo = dt["SR_RefNo"].ToString();
                    obj.Qty__SR_Qty = Convert.ToDouble(dt["SR_Qty"].ToString());
                    obj.Mtrs__SR_Mtrs = Convert.ToDouble(dt["SR_Mtrs"].ToString());
                    obj.Rate__SR_Rate = Convert.ToDouble(dt["SR_Rate"].ToString());
                    obj.InvNo__SR_InvNo = dt["Invno"].ToString();
                    obj.RefId__SR_RefId = Convert.ToInt64(dt["SR_RefId"].ToString());
                    obj.RefType__SR_RefType = dt["SR_RefType"].ToString();
                    obj.Remarks__SR_Remarks = dt["SR_Remarks"].ToString();
                    obj.Clear__SR_Clear = dt["SR_Clear"].ToString();
                    obj.ManualClear__SR_ManualClear = dt["SR_ManualClear"].ToString();
                    // The date is the purchase invoice date from the 'P' row, not the date of the
                    // 'JO' line.
                    obj.Date__SR_Date = Convert.ToDateTime(dt["InvDate"].ToString());
                    // A NULL from the left join arrives as DBNull, whose ToString() is empty, so
                    // RcvdMtrs is only set when other movements exist.
                    if (dt["RcvdMtrs"] != null && dt["RcvdMtrs"].ToString() != "")
                    {
                        obj.RcvdMtrs = Convert.ToDouble(dt["RcvdMtrs"].ToString());
                    }
                    // ItRemarks is the remark on the referenced 'P' row; an empty remark leaves
                    // the property untouched.
                    if (dt["ItRemarks"] != null && dt["ItRemarks"].ToString() != "")
                    {
                        obj.ItRemarks = dt["ItRemarks"].ToString();
                    }
                    // Pcs holds the metres on the 'P' row, the quantity available for the job.
                    obj.Pcs = Convert.ToDouble(dt["Mtrs"].ToString());
                    obj.TRate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    obj.TotalAmt = Convert.ToDouble(dt["IT_SubTotal"].ToString());
                    obj.TFlag = dt["IT_RMExtra1"].ToString(); 
                    // For example, Pcs 100 with RcvdMtrs 35 gives PendingMtrs 65. With no B row,
                    // RcvdMtrs keeps the value a new Stockreference starts with.
                    obj.PendingMtrs = obj.Pcs - obj.RcvdMtrs;
                    Items.Add(obj);
                }
                dt.Close();
                return Items;
            }
            catch (Exception ex)
            {
                // Only the reader is closed here; the caller receives null and the error has
                // already been shown and logged.
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Returns jobwork transaction lines tied to RefId, either as their order id or as their
        /// own id. When Id is positive, the list is also handed to
        /// Read_Transaction_JobIn_ItemEdit_BELSAREX to adjust for the document being edited.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_JobIn_Item_BELSAREX(long RefId, long Id)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                List<JobworkTransaction> Items = new List<JobworkTransaction>();
                // Process is the alias of the master's sales account, and IM_SalesAccId is carried
                // along to fill RMItemId below.
                sql += " select IT.* ,I.IM_ItemName ItemName,AM.AM_AccAlias Process,IM.IM_SalesAccId from " +
                " jobwork_transaction IT ,Items I,jobwork_master IM,account_master AM ";
                // Lines with IT_PTR of 0 or IT_Extra4 of 'T' are excluded. Under SQL comparison
                // rules, a NULL IT_Extra4 also fails the != 'T' test, so such rows are excluded
                // too.
                sql += " where " +
                " I.IM_ItemId = IT.IT_ItemId and IT.IT_PTR != 0 and IT_Extra4 != 'T' ";
                // The master is matched by IM_id = IT_Id, and masters with prefix 'JI' are
                // skipped.
                sql += " and IM.IM_id = IT.IT_Id and IM.IM_Prefix != 'JI' and IM.IM_SalesAccId = AM.AM_AccId";
                // Matching either column lets RefId name the order that lines were raised against
                // or the document that holds them.
                sql += "  and ( IT.IT_OrderId = " + RefId + " or IT.IT_Id = " + RefId + " )";
                
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                dt = cmd.ExecuteReader();
                while (dt.Read())
                {
                    JobworkTransaction obj = new JobworkTransaction();
                    obj.Id__IT_Id = Convert.ToInt64(dt["IT_Id"].ToString());
                    obj.ItemId__IT_ItemId = Convert.ToInt32(dt["IT_ItemId"].ToString());
                    obj.ItemName = dt["ItemName"].ToString();
                    obj.Desc1__IT_Desc1 = dt["IT_Desc1"].ToString();
                    obj.SrNo__IT_SrNo = int.Parse(dt["IT_SrNo"].ToString());
                    obj.RefSrNo__IT_RefSrNo = int.Parse(dt["IT_RefSrNo"].ToString());
                    obj.Cut__IT_Cut = Convert.ToDouble(dt["IT_Cut"].ToString());
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dt["IT_Mtrs"].ToString());
                    // RMItemId receives the master's sales account id, not an item id from the
                    // line.
                    obj.RMItemId__IT_RMItemId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    // IT_Extra4 is normalised to an empty string when the column text is empty.
                    if (dt["IT_Extra4"].ToString() != "")
                    {
                        obj.Extra4__IT_Extra4 = dt["IT_Extra4"].ToString();
                    }
                    else
                    {
                        obj.Extra4__IT_Extra4 = "";
                    }

                    obj.RefId__IT_refId = Convert.ToInt64(dt["IT_refId"].ToString());
                    obj.Rate__IT_Rate = Convert.ToDouble(dt["IT_Rate"].ToString());
                    obj.PTR__IT_PTR = Convert.ToDouble(dt["IT_PTR"].ToString());
                    // GrpName carries the process name, which is the sales account alias selected
                    // as Process.
                    obj.GrpName = dt["Process"].ToString();
                    Items.Add(obj);
                }
                // The edit pass runs only for an existing document (Id > 0). It receives the list
                // by ref after all rows are read, but before this reader is closed.
                if (Id > 0)
                {
                     Read_Transaction_JobIn_ItemEdit_BELSAREX(RefId, Id,ref Items);
                }
                dt.Close();
                // With Id of 0 the list contains only the query rows, and it is empty when nothing
                // matches.
                return Items;
            }
            catch (Exception ex)
            {
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Reads one jobwork master header by Id with its worker name, haste item name and sales
        /// account name. RcvdQty is the sum of IM_Chrg1Amt over masters whose IM_RefId points to
        /// this Id.
        /// </summary>
        public Jobwork Read_JobworkInNew_BELSAREX( long Id)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string sql = "";
                // The object is created before querying, so an Id with no matching row returns an
                // empty Jobwork rather than null.
                Jobwork obj = new Jobwork();
                sql +=  "  select * from  ";
                // These are inner joins to the worker account, the haste item, account_detail and
                // the sales account. If any of those rows is missing, the header yields no row and
                // the empty object is returned.
                sql += "  (select M.*, A.Am_AccName WorkerName ,B.IM_ItemName HasteName, C.AD_City City,D.AM_AccName SalesAcc    ";
                sql += "  from jobwork_master M, account_master A, Items B,account_detail C,account_master D  "; 
                sql += "  where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId   ";
                sql += "  and M.IM_SalesAccId = D.AM_AccID  and M.IM_Id  = " + Id  +" )  ";
                sql += "  A left join ";  
                // Subquery B totals IM_Chrg1Amt across jobwork_master rows referencing this Id,
                // giving RcvdPcs.
                sql += "  (select SUM(IM_Chrg1Amt) RcvdPcs,IM_RefId RefId from jobwork_master  ";
                sql += "  where IM_RefID = " + Id + "  group by IM_RefId) B ";  
                sql += "  on  A.IM_Id = B.RefId ";  

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                dt = cmd.ExecuteReader();
                // Each row overwrites the same object. If the customer has several account_detail
                // rows, the last row read wins, with identical master fields.
                while (dt.Read())
                {
                    
                    obj.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dt["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                    obj.Type__IM_Type = dt["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                    // Optional dates are only converted when present, because DBNull turns into an
                    // empty string; otherwise the property keeps its initial value.
                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    // Unlike the dates, the numeric columns are converted unconditionally, so they
                    // must hold parseable values.
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    obj.CustName = dt["WorkerName"].ToString();
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    obj.SalesAccName = dt["SalesAcc"].ToString(); 
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                    obj.HasteName = dt["HasteName"].ToString();
                    obj.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    obj.From__IM_From = dt["IM_From"].ToString();
                    obj.To__IM_To = dt["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    obj.Weight__IM_Weight =  dt["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    // The tax slots 01 to 10 each carry a description, a percentage kept as text
                    // and an amount converted to double.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt["IM_TotalAmt01"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dt["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dt["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dt["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dt["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dt["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dt["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dt["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dt["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dt["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dt["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt["IM_TotalAmt03"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dt["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dt["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dt["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dt["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dt["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dt["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dt["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dt["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dt["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dt["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dt["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dt["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dt["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dt["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dt["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dt["IM_TotalAmt05"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dt["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dt["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dt["IM_Chrg1Amt"].ToString());
                    // IM_RefId is this header's own link to another master, the same column the
                    // subquery sums on for received pieces.
                    obj.RefId__IM_RefId = Convert.ToInt64(dt["IM_RefId"].ToString());
                    obj.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = dt["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dt["IM_Cleared"].ToString();
                    // For example, two referencing masters with IM_Chrg1Amt of 40 and 25 give
                    // RcvdQty 65. With none, the left join gives NULL and RcvdQty is not set.
                    if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                    {
                        obj.RcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
                    }
                
                }
                dt.Close();
                return obj;
            }
            catch (Exception ex)
            {
                // Closing the reader here lets cn be used again by the next call, which obtains a
                // new reader connection anyway.
                if (dt != null) dt.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


    }
}
