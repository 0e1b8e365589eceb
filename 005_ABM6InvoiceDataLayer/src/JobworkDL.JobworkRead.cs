/*
 * Loads one jobwork record from MySQL by its Id into a Jobwork object, for an edit form or a
 * lighter lookup. Read_JobworkNew runs one joined query that returns the master row together with
 * account names, summed item quantities, a count of cleared records that point back to it, and a
 * joined list of linked purchase challan numbers. It then copies every column into the object.
 * Read_JobworkNew_CCS reads only a few master columns plus the customer's account name. Both
 * methods store the connection from objCmp.ConnectForReader(0) in the class-level field cn. On any
 * exception they show a message box, write the exception log through oGlobal.objLog and return
 * null. When no row matches they return an empty Jobwork instead.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Voucher;
using System.Windows.Forms;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Challan;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Fetch Functions


        //To Fetch Form Data(For Edit Purpose)
        public Jobwork Read_JobworkNew(long Id)
        {
            // The reader is declared outside the try so that the catch block can still close it
            // when the failure happens after ExecuteReader has opened it.
            MySqlDataReader Reader = null;
            try
            {
                // The connection goes into the shared field cn rather than a local variable, and
                // nothing in this method closes it. Only the reader is closed below.
                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                // The object is created before the query runs. If no row comes back, the loop
                // never executes and the caller gets this default-filled Jobwork, not null. Null
                // is returned only from the catch block.
                Jobwork objJobwork = new Jobwork();
                // Derived table A joins the master row to the worker/customer account (A), the
                // supplier account (B), the customer's account_detail row for City (C), the sales
                // account (D) and the item lines (TB). All five are inner joins, so a missing
                // account, detail row or item line means no row at all.
                Qry = " select * from  ";
                Qry += " (select M.* , A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc,  ";
                // The sums add up the item lines of this jobwork. For example, two lines with
                // IT_pcs 10 and 15 give totalQty 25. The other SUM columns are totalled the same
                // way.
                Qry += " sum(IT_pcs) totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs, sum(IT_TotalPcs) TotalPcs,sum(IT_Mtrs) totalMtrs,sum(IT_RMMtrs) totalRMMtrs, IT_Id  ";
                Qry += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,jobwork_transaction TB";
                Qry += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and M.IM_CustId = C.AD_AccId   ";
                Qry += " and M.IM_SalesAccId = D.AM_AccID and TB.IT_Id = M.IM_Id ";
                // The filter on IM_Id together with TB.IT_Id = M.IM_Id leaves a single IT_Id
                // group, so A yields at most one row carrying the totals for the whole record.
                Qry += " and M.IM_Id  = " + Id + " group by IT_Id  ) A Left join ";
                // Subquery B counts jobwork_master rows marked IM_Cleared = 'T' whose IM_RefId is
                // this record's Id. Because it is a left join, ctr comes back NULL when no such
                // row exists.
                Qry += " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  B on A.IM_Id = B.IM_RefId ";
                // Subquery D takes each 'JO' stock_reference row and finds the 'P' rows it points
                // to, matching SR_RefId to SR_Id and SR_RefType to SR_Type. It then joins their
                // SR_InvNo values with commas, e.g. "12,15". PChallanNo is NULL when there are
                // none.
                Qry += " left join (select SR.SR_Id SRId,Group_Concat(SR1.SR_InvNo) PChallanNo from stock_reference SR,stock_reference SR1 ";
                Qry += " where SR.SR_RefId = SR1.SR_Id and SR.SR_RefType= SR1.SR_Type and SR.SR_Type = 'JO'  ";
                Qry += " and SR1.SR_Type ='P' Group by SR.SR_Id ) D on A.IM_Id = D.SRId  ";
             
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                // ExecuteReader runs against cn. The reader must be closed before another reader
                // can be opened on the same connection.
                Reader = cmd.ExecuteReader();

                // Each row read overwrites the same object, so if more than one row ever came
                // back, the last one would win.
                while (Reader.Read())
                {
                    // Required numeric columns go through ToString and then Convert. A NULL column
                    // becomes "", which makes the conversion throw FormatException. The catch then
                    // turns that into a null result for the whole read.
                    objJobwork.Id__IM_Id = Convert.ToInt64(Reader["IM_Id"].ToString());
                    objJobwork.MacId__IM_MacId = Convert.ToInt32(Reader["IM_MacId"].ToString());
                    objJobwork.RecordId__IM_RecId = Convert.ToInt32(Reader["IM_RecId"].ToString());
                    objJobwork.UserId__IM_UserId = Convert.ToInt32(Reader["IM_UserId"].ToString());
                    objJobwork.Type__IM_Type = Reader["IM_Type"].ToString();
                    objJobwork.Prefix__IM_Prefix = Reader["IM_Prefix"].ToString();
                    objJobwork.Suffix__IM_Suffix = Reader["IM_Suffix"].ToString();
                    objJobwork.InvNo__IM_InvNo = Convert.ToInt32(Reader["IM_InvNo"].ToString());



                    // For a NULL column the indexer returns DBNull.Value, not null, and its
                    // ToString is "". The empty-string test is what actually skips NULL dates,
                    // leaving the property at its Jobwork default.
                    if (Reader["IM_Date"] != null && Reader["IM_Date"].ToString() != "")
                    {
                        objJobwork.Date__IM_Date = Convert.ToDateTime(Reader["IM_Date"].ToString());
                    }
                    objJobwork.InvoiceNumber__IM_InvoiceNo = Reader["IM_InvoiceNo"].ToString();
                    if (Reader["IM_EntryDate"] != null && Reader["IM_EntryDate"].ToString() != "")
                    {
                        objJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(Reader["IM_EntryDate"].ToString());
                    }
                    objJobwork.OrderNo__IM_OrderNo = Reader["IM_OrderNo"].ToString();
                    objJobwork.ChallanNo__IM_ChallanNo = Reader["IM_ChallanNo"].ToString();
                    if (Reader["IM_ChallanDate"] != null && Reader["IM_ChallanDate"].ToString() != "")
                    {
                        objJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(Reader["IM_ChallanDate"].ToString());
                    }
                    objJobwork.LRNo__IM_LRNo = Reader["IM_LRNo"].ToString();
                    if (Reader["IM_LRDate"] != null && Reader["IM_LRDate"].ToString() != "")
                    {
                        objJobwork.LRDate__IM_LRDate = Convert.ToDateTime(Reader["IM_LRDate"].ToString());
                    }

                    // Purchase challan numbers joined by subquery D take priority over the stored
                    // IM_CustRefNo. For example, PChallanNo "12,15" is shown even if IM_CustRefNo
                    // holds other text. The stored value is used only when D found nothing.
                    if (Reader["PChallanNo"] != null && Reader["PChallanNo"].ToString() != "")
                    {
                        objJobwork.CustRefNo__IM_CustRefNo = Reader["PChallanNo"].ToString();
                    }
                    else
                    {
                        objJobwork.CustRefNo__IM_CustRefNo = Reader["IM_CustRefNo"].ToString();
                    }
                    objJobwork.OtherRef__IM_OtherRef = Reader["IM_OtherRef"].ToString();
                    objJobwork.BaleNo__IM_BaleNo = Reader["IM_BaleNo"].ToString();
                    // int.Parse behaves like Convert.ToInt32 for these values. It throws on an
                    // empty string, so a NULL IM_NoOfBale also fails the whole read.
                    objJobwork.NoOFBale__IM_NoOfBale = int.Parse(Reader["IM_NoOfBale"].ToString());
                    objJobwork.CashCredit__IM_CashCredit = Reader["IM_CashCredit"].ToString();
                    objJobwork.PartyId__IM_CPartyId = Convert.ToInt32(Reader["IM_CPartyId"].ToString());
                    objJobwork.CustomerAdd__IM_CustAdd = Reader["IM_CustAdd"].ToString();
                    objJobwork.CustomerId__IM_CustId = int.Parse(Reader["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the account joined
                    // through IM_CustId. It is not a column of jobwork_master.
                    objJobwork.CustName = Reader["WorkerName"].ToString();
                    if (Reader["IM_DeliverDate"] != null && Reader["IM_DeliverDate"].ToString() != "")
                    {
                        objJobwork.DeliverDate__IM_DeliverDate = Convert.ToDateTime(Reader["IM_DeliverDate"].ToString());
                    }
                    // IM_OrderId is optional. When it is NULL, OrderId keeps its default instead
                    // of throwing, unlike the required Id columns above.
                    if (Reader["IM_OrderId"]!=null && Reader["IM_OrderId"].ToString()!="")
                    {
                        objJobwork.OrderId__IM_OrderId = Convert.ToInt64(Reader["IM_OrderId"].ToString());
                    }
                    objJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(Reader["IM_SPartyId"].ToString());
                    // SalesAcc and SuppName are aliases from the account_master joins D and B in
                    // the inner query.
                    objJobwork.SalesAccName = Reader["SalesAcc"].ToString();
                    objJobwork.SalesAccId__IM_SalesAccId = Convert.ToInt32(Reader["IM_SalesAccId"].ToString());
                    objJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(Reader["IM_SalesDrAccId"].ToString());
                    objJobwork.SuppId__IM_SuppId = Convert.ToInt32(Reader["IM_SuppId"].ToString());
                    objJobwork.SuppName = Reader["SuppName"].ToString();
                    // The discount percentage is optional and parsed as a double. Every other
                    // *Perc column below is kept as raw text.
                    if (Reader["IM_DiscPer"] != null && Reader["IM_DiscPer"].ToString() != "")
                    {
                        objJobwork.DiscPer__IM_DiscPer = Convert.ToDouble(Reader["IM_DiscPer"].ToString());
                    }
                    objJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(Reader["IM_SubAgentId"].ToString());
                    objJobwork.HasteId__IM_HasteId = Convert.ToInt32(Reader["IM_HasteId"].ToString());
                    objJobwork.TransportName__IM_Transport = Reader["IM_Transport"].ToString();
                    objJobwork.From__IM_From = Reader["IM_From"].ToString();
                    objJobwork.To__IM_To = Reader["IM_To"].ToString();
                    objJobwork.DeliveryAt__IM_DeliveryAt = Reader["IM_DeliveryAt"].ToString();
                    objJobwork.Freight__IM_Freight = Reader["IM_Freight"].ToString();
                    objJobwork.Weight__IM_Weight = Reader["IM_Weight"].ToString();
                    objJobwork.Courier__IM_Courier = Reader["IM_Courier"].ToString();
                    objJobwork.Insurance__IM_Insurance = Reader["IM_Insurance"].ToString();
                    objJobwork.Rno__IM_RNo = Reader["IM_Rno"].ToString();
                    objJobwork.Remarks1__IM_Remarks1 = Reader["IM_Remarks1"].ToString();
                    objJobwork.Remarks2__IM_Remarks2 = Reader["IM_Remarks2"].ToString();
                    objJobwork.Remarks3__IM_Remarks3 = Reader["IM_Remarks3"].ToString();
                    objJobwork.Note1__IM_Note1 = Reader["IM_Note1"].ToString();
                    objJobwork.Note2__IM_Note2 = Reader["IM_Note2"].ToString();
                    objJobwork.Note3__IM_Note3 = Reader["IM_Note3"].ToString();
                    objJobwork.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(Reader["IM_TotalAmt01"].ToString());
                    objJobwork.Charges01Desc__IM_Charges01Desc = Reader["IM_Charges01Desc"].ToString();
                    objJobwork.Charges01Perc__IM_Charges01Perc = Reader["IM_Charges01Perc"].ToString();
                    objJobwork.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(Reader["IM_Charges01Amt"].ToString());
                    objJobwork.Charges02Desc__IM_Charges02Desc = Reader["IM_Charges02Desc"].ToString();
                    objJobwork.Charges02Perc__IM_Charges02Perc = Reader["IM_Charges02Perc"].ToString();
                    objJobwork.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(Reader["IM_Charges02Amt"].ToString());
                    objJobwork.Charges03Desc__IM_Charges03Desc = Reader["IM_Charges03Desc"].ToString();
                    objJobwork.Charges03Perc__IM_Charges03Perc = Reader["IM_Charges03Perc"].ToString();
                    objJobwork.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(Reader["IM_Charges03Amt"].ToString());
                    objJobwork.Charges04Desc__IM_Charges04Desc = Reader["IM_Charges04Desc"].ToString();
                    objJobwork.Charges04Perc__IM_Charges04Perc = Reader["IM_Charges04Perc"].ToString();
                    objJobwork.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(Reader["IM_Charges04Amt"].ToString());
                    objJobwork.Charges05Desc__IM_Charges05Desc = Reader["IM_Charges05Desc"].ToString();
                    objJobwork.Charges05Perc__IM_Charges05Perc = Reader["IM_Charges05Perc"].ToString();
                    objJobwork.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(Reader["IM_Charges05Amt"].ToString());
                    objJobwork.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(Reader["IM_TotalAmt02"].ToString());
                    objJobwork.Tax01Desc__IM_Tax01Desc = Reader["IM_Tax01Desc"].ToString();
                    objJobwork.Tax01Perc__IM_Tax01Perc = Reader["IM_Tax01Perc"].ToString();
                    objJobwork.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(Reader["IM_Tax01Amt"].ToString());
                    objJobwork.Tax02Desc__IM_Tax02Desc = Reader["IM_Tax02Desc"].ToString();
                    objJobwork.Tax02Perc__IM_Tax02Perc = Reader["IM_Tax02Perc"].ToString();
                    objJobwork.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(Reader["IM_Tax02Amt"].ToString());
                    objJobwork.Tax03Des__IM_Tax03Desc = Reader["IM_Tax03Desc"].ToString();
                    objJobwork.Tax03Perc__IM_Tax03Perc = Reader["IM_Tax03Perc"].ToString();
                    objJobwork.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(Reader["IM_Tax03Amt"].ToString());
                    objJobwork.Tax04Desc__IM_Tax04Desc = Reader["IM_Tax04Desc"].ToString();
                    objJobwork.Tax04Perc__IM_Tax04Perc = Reader["IM_Tax04Perc"].ToString();
                    objJobwork.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(Reader["IM_Tax04Amt"].ToString());
                    objJobwork.Tax05Desc__IM_Tax05Desc = Reader["IM_Tax05Desc"].ToString();
                    objJobwork.Tax05Perc__IM_Tax05Perc = Reader["IM_Tax05Perc"].ToString();
                    objJobwork.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(Reader["IM_Tax05Amt"].ToString());
                    objJobwork.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(Reader["IM_TotalAmt03"].ToString());
                    objJobwork.Charges06Desc__IM_Charges06Desc = Reader["IM_Charges06Desc"].ToString();
                    objJobwork.Charges06Perc__IM_Charges06Perc = Reader["IM_Charges06Perc"].ToString();
                    objJobwork.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(Reader["IM_Charges06Amt"].ToString());
                    objJobwork.Charges07Desc__IM_Charges07Desc = Reader["IM_Charges07Desc"].ToString();
                    objJobwork.Charges07Perc__IM_Charges07Perc = Reader["IM_Charges07Perc"].ToString();
                    objJobwork.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(Reader["IM_Charges07Amt"].ToString());
                    objJobwork.Charges08Desc__IM_Charges08Desc = Reader["IM_Charges08Desc"].ToString();
                    objJobwork.Charges08Perc__IM_Charges08Perc = Reader["IM_Charges08Perc"].ToString();
                    objJobwork.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(Reader["IM_Charges08Amt"].ToString());
                    objJobwork.Charges09Desc__IM_Charges09Desc = Reader["IM_Charges09Desc"].ToString();
                    objJobwork.Charges09Perc__IM_Charges09Perc = Reader["IM_Charges09Perc"].ToString();
                    objJobwork.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(Reader["IM_Charges09Amt"].ToString());
                    objJobwork.Charges10Desc__IM_Charges10Desc = Reader["IM_Charges10Desc"].ToString();
                    objJobwork.Charges10Perc__IM_Charges10Perc = Reader["IM_Charges10Perc"].ToString();
                    objJobwork.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(Reader["IM_Charges10Amt"].ToString());
                    objJobwork.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(Reader["IM_TotalAmt04"].ToString());
                    objJobwork.tax06Desc__IM_Tax06Desc = Reader["IM_Tax06Desc"].ToString();
                    objJobwork.Tax06Perc__IM_Tax06Perc = Reader["IM_Tax06Perc"].ToString();
                    objJobwork.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(Reader["IM_Tax06Amt"].ToString());
                    objJobwork.tax07Desc__IM_Tax07Desc = Reader["IM_Tax07Desc"].ToString();
                    objJobwork.Tax07Perc__IM_Tax07Perc = Reader["IM_Tax07Perc"].ToString();
                    objJobwork.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(Reader["IM_Tax07Amt"].ToString());
                    objJobwork.tax08Desc__IM_Tax08Desc = Reader["IM_Tax08Desc"].ToString();
                    objJobwork.Tax08Perc__IM_Tax08Perc = Reader["IM_Tax08Perc"].ToString();
                    objJobwork.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(Reader["IM_Tax08Amt"].ToString());
                    objJobwork.tax09Desc__IM_Tax09Desc = Reader["IM_Tax09Desc"].ToString();
                    objJobwork.Tax09Perc__IM_Tax09Perc = Reader["IM_Tax09Perc"].ToString();
                    objJobwork.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(Reader["IM_Tax09Amt"].ToString());
                    objJobwork.tax10Desc__IM_Tax10Desc = Reader["IM_Tax10Desc"].ToString();
                    objJobwork.Tax10Perc__IM_Tax10Perc = Reader["IM_Tax10Perc"].ToString();
                    objJobwork.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(Reader["IM_Tax10Amt"].ToString());
                    objJobwork.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(Reader["IM_TotalAmt05"].ToString());
                    objJobwork.Charges11Desc__IM_Charges11Desc = Reader["IM_Charges11Desc"].ToString();
                    objJobwork.Charges11Perc__IM_Charges11Perc = Reader["IM_Charges11Perc"].ToString();
                    objJobwork.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(Reader["IM_Charges11Amt"].ToString());
                    objJobwork.Charges12Desc__IM_Charges12Desc = Reader["IM_Charges12Desc"].ToString();
                    objJobwork.Charges12Perc__IM_Charges12Perc = Reader["IM_Charges12Perc"].ToString();
                    objJobwork.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(Reader["IM_Charges12Amt"].ToString());
                    objJobwork.Charges13Desc__IM_Charges13Desc = Reader["IM_Charges13Desc"].ToString();
                    objJobwork.Charges13Perc__IM_Charges13Perc = Reader["IM_Charges13Perc"].ToString();
                    objJobwork.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(Reader["IM_Charges13Amt"].ToString());
                    objJobwork.Charges14Desc__IM_Charges14Desc = Reader["IM_Charges14Desc"].ToString();
                    objJobwork.Charges14Perc__IM_Charges14Perc = Reader["IM_Charges14Perc"].ToString();
                    objJobwork.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(Reader["IM_Charges14Amt"].ToString());
                    objJobwork.Charges15Desc__IM_Charges15Desc = Reader["IM_Charges15Desc"].ToString();
                    objJobwork.Charges15Perc__IM_Charges15Perc = Reader["IM_Charges15Perc"].ToString();
                    objJobwork.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(Reader["IM_Charges15Amt"].ToString());
                    objJobwork.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(Reader["IM_TotalAmt06"].ToString());
                    // RndOff and BillAmt are read like the other amounts, and a NULL in either one
                    // fails the read.
                    objJobwork.RoundOff__IM_RndOff = Convert.ToDouble(Reader["IM_RndOff"].ToString());
                    objJobwork.BillAmt__IM_BillAmt = Convert.ToDouble(Reader["IM_BillAmt"].ToString());
                    objJobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(Reader["IM_Chrg1Amt"].ToString());
                    objJobwork.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(Reader["IM_Chrg5Amt"].ToString());
                    objJobwork.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(Reader["IM_Chrg9Amt"].ToString());
                    // IM_RefId is parsed as a required long. This is the same column that subquery
                    // B matches to count cleared records pointing at a jobwork.
                    objJobwork.RefId__IM_RefId = Convert.ToInt64(Reader["IM_RefId"].ToString());
                    objJobwork.AddInStock__IM_AddInStock = Reader["IM_AddInStock"].ToString();
                    objJobwork.VoucherId__IM_VoucherId = Convert.ToInt64(Reader["IM_VoucherId"].ToString());
                    objJobwork.PymtDays__IM_PymtDays = Convert.ToInt32(Reader["IM_PymtDays"].ToString());
                    objJobwork.PaymentRemarks__IM_PaymentRemarks = Reader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is kept as a single string, however many ids it may hold.
                    objJobwork.ChallanId__IM_ChallanIds = Reader["IM_ChallanIds"].ToString();
                    // The ctr column always exists in the result, so this test passes. A NULL
                    // count becomes "" and gives Paid "F". Any count such as "2" is non-empty and
                    // gives "T". Paid is therefore derived from cleared references rather than
                    // read from an IM_Paid column.
                    if (Reader["ctr"] != null)
                    {
                        objJobwork.Paid__IM_Paid = Reader["ctr"].ToString();
                        if (objJobwork.Paid__IM_Paid.Length > 0)
                        {
                            objJobwork.Paid__IM_Paid = "T";
                        }
                        else
                        {
                            objJobwork.Paid__IM_Paid = "F";
                        }
                    }

                    // A NULL IM_Next arrives as DBNull.Value, which passes the null test, so "" is
                    // copied in that case. IM_Previous below works the same way.
                    if (Reader["IM_Next"] != null)
                    {
                        objJobwork.Next__IM_Next = Reader["IM_Next"].ToString();
                    }
                    if (Reader["IM_Previous"] != null)
                    {
                        objJobwork.Previous__IM_Previous = Reader["IM_Previous"].ToString();
                    }
                    // Cleared is copied as text. The quantity fields that follow come from the SUM
                    // aliases of derived table A, not from master columns.
                    objJobwork.Cleared__IM_Cleared = Reader["IM_Cleared"].ToString();
                    // SUM returns a numeric value that is turned into text and then into a double.
                    // With item lines present these sums are non-NULL, because the inner join on
                    // TB already removes records that have no lines.
                    objJobwork.TotalQty = Convert.ToDouble(Reader["totalQty"].ToString());
                    objJobwork.RcvdQty = Convert.ToDouble(Reader["RcvdPcs"].ToString());
                    objJobwork.DamagedQty = Convert.ToDouble(Reader["DamagedPcs"].ToString());
                    objJobwork.SortedQty = Convert.ToDouble(Reader["SortedPcs"].ToString());
                    objJobwork.NetRcvdQty = Convert.ToDouble(Reader["TotalPcs"].ToString());
                    objJobwork.Mtrs = Convert.ToDouble(Reader["totalMtrs"].ToString());
                    objJobwork.RMMtrs = Convert.ToDouble(Reader["totalRMMtrs"].ToString());
                }
                // The reader is closed here on the success path. If an exception is thrown, the
                // catch block closes it.
                Reader.Close();
                // On the success path the caller gets the filled object, or the default one when
                // the query found no row.
                return objJobwork;

            }
            catch (Exception ex)
            {
                // The reader is closed only if ExecuteReader got far enough to create it and it is
                // still open. The connection in cn is left as it is.
                if (Reader != null && !Reader.IsClosed)
                {
                    Reader.Close();
                }
                // The message has the form "Err ~ <runtime class name> ~  Read_JobworkNew()  :
                // <message> Source : <source>". The same text goes to the dialog and to the
                // exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log is written only after the user
                // dismisses the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the read failed, as opposed to the empty object returned
                // when no record matched.
                return null;
            }
        }
        /// <summary>
        /// Reads a reduced jobwork view by Id: the master columns plus the customer's account name,
        /// copying only Id, customer, date, customer reference, invoice number, name and first
        /// remark into a new Jobwork. It uses the same shared connection field cn and the same
        /// show-log-and-return-null handling on exceptions. With no match, the empty object comes
        /// back.
        /// </summary>
        public Jobwork Read_JobworkNew_CCS(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string Qry = "";
                Jobwork objJobwork = new Jobwork();
                // The inner join on account_master through IM_CustId means a record whose customer
                // account is missing returns no row, so the caller gets the empty object.
                Qry = " select IM.*,AM.AM_AccName AccName from  jobwork_master IM,account_master AM where AM.AM_AccId = IM.IM_CustId and IM_Id = " + Id + "";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                MySqlDataReader Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {
                    objJobwork.Id__IM_Id = Convert.ToInt64(Reader["IM_Id"].ToString());
                    objJobwork.CustomerId__IM_CustId = Convert.ToInt32(Reader["IM_CustId"].ToString());
                    // IM_Date is parsed without a NULL check here, unlike the method above. A NULL
                    // date makes Convert.ToDateTime("") throw, and the method then returns null.
                    objJobwork.Date__IM_Date = Convert.ToDateTime(Reader["IM_Date"].ToString());
                    // Both branches copy IM_CustRefNo as text, so a NULL column yields "". No
                    // purchase challan lookup is done in this method.
                    if (Reader["IM_CustRefNo"] != null && Reader["IM_CustRefNo"].ToString() != "" )
                    {
                        objJobwork.CustRefNo__IM_CustRefNo = Reader["IM_CustRefNo"].ToString();
                    }
                    else
                    {
                        objJobwork.CustRefNo__IM_CustRefNo = Reader["IM_CustRefNo"].ToString();
                    }
                    objJobwork.InvoiceNumber__IM_InvoiceNo = Reader["IM_InvoiceNo"].ToString();
                    // AccName is the alias given to the customer's AM_AccName in the query above.
                    objJobwork.CustName = Reader["AccName"].ToString();
                    objJobwork.Remarks1__IM_Remarks1 = Reader["IM_Remarks1"].ToString();
                }
                // The reader is closed here once every row has been copied into the object.
                Reader.Close();

                return objJobwork;

            }
            catch (Exception ex)
            {
                // The message is built in the same format as the first method.
                // MethodBase.GetCurrentMethod() puts Read_JobworkNew_CCS in the text.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the first method, null marks a failed read rather than a missing record.
                return null;
            }
        }
        #endregion


    }
}
