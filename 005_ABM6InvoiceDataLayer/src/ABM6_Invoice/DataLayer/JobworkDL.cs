/*
 * Loads one jobwork order header, by its master id, from a MySQL database into a
 * Defination.Jobwork object. A single joined query brings in the master row, the customer,
 * supplier, city and sales account names, and quantity totals. For each row it reads, a second
 * aggregate query over jobwork_transaction adds the received, damaged, sorted and net quantities.
 * The method needs objCmp to supply connections for indexes 0 and 1, and it leaves cn pointing at
 * the second one. Any exception is shown in a message box, written to the log and turned into a
 * null result.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        //======================================================================
        // Read jobworkNew
        //======================================================================
        public Defination.Jobwork Read_JobworkOrderNew(long Id)
        {
            // There are three possible results: a filled Jobwork for master id Id, a Jobwork with
            // only its default field values when the joined query matches no row, or null when
            // anything throws. Callers can tell these apart only by checking for null first and
            // then checking whether the id field was set.
            try
            {
                // The outer reader runs on the connection obtained for index 0. cn is reassigned
                // inside the loop, so code after the loop cannot assume cn still refers to this
                // connection.
                cn = objCmp.ConnectForReader(0);

                string str = "";
                // The object is created before the query runs, so a result with no rows still
                // returns it with its defaults untouched rather than null.
                Defination.Jobwork obj = new Defination.Jobwork();
                // All joins are inner joins: A gives the customer name as WorkerName, B the
                // supplier name, C the customer's city and D the sales account name. If any of
                // these account or detail rows is missing, or the order has no matching
                // transaction rows, no row comes back.
                str = "  select M.*,TB.*, A.Am_AccName WorkerName ,B.AM_AccName SuppName, C.AD_City City,D.AM_AccName SalesAcc  ";
                str = str + "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D, ";
                // Derived table TB totals IT_RcvdPcs and IT_Pcs per IT_ID and is joined on
                // TB.IT_Id = M.IM_Id, so both totals come from transactions whose IT_Id equals the
                // master id. For example, rows with IT_Pcs 10 and 15 under that id give TotalPcs
                // 25.
                str = str + "  (select sum(IT_RcvdPcs) TotalQty,sum(IT_Pcs) TotalPcs, IT_Id  from jobwork_transaction group by IT_ID) TB ";
                str = str + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId and TB.IT_Id = M.IM_Id ";
                str = str + " and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID ";
                // Id is a long, so it is concatenated into the text as a plain decimal number.
                str = str + " and M.IM_Id  = " + Id;
                
                // The command text is complete only after the filter on IM_Id has been appended.
                MySqlCommand _Command = new MySqlCommand(str, cn);
                MySqlDataReader dr = _Command.ExecuteReader();
                // If account_detail holds several rows for the customer, the join yields several
                // rows and each pass overwrites obj, so the values from the last row read are
                // kept.
                while (dr.Read())
                {
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The empty-string test is what detects SQL NULL here, because DBNull is not
                    // null but prints as an empty string. A NULL challan list is stored as "".
                    if (dr["IM_ChallanIds"] != null && dr["IM_ChallanIds"].ToString() != "")
                    {
                        obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    else
                    {
                        obj.ChallanId__IM_ChallanIds = "";
                    }
                    // A NULL date leaves Date__IM_Date at whatever value the Jobwork object
                    // already held, instead of throwing.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // Text columns need no guard, since a NULL simply becomes an empty string.
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo =  dr["IM_LRNo"].ToString();
                    if(dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse throws on an empty string just as Convert.ToInt32 does, so a NULL
                    // bale count also fails the read.
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // WorkerName is the alias for the name of account A, so CustName holds the
                    // name of the IM_CustId account.
                    obj.CustName = dr["WorkerName"].ToString();
                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SalesAccName = dr["SalesAcc"].ToString();
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    obj.SuppName = dr["SuppName"].ToString();
                    obj.CommId__IM_CommId = Convert.ToInt32(dr["IM_CommId"].ToString());
                    obj.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    obj.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    obj.From__IM_From = dr["IM_From"].ToString();
                    obj.To__IM_To = dr["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // Totals and the charge and tax amounts are parsed as doubles, while the
                    // description and percentage columns are copied as strings without any
                    // parsing.
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    obj.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    obj.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    obj.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    obj.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    obj.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    obj.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    obj.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    obj.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    obj.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    obj.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    obj.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    obj.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    obj.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    obj.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    obj.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    obj.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    obj.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    obj.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    obj.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    obj.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    obj.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    obj.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    obj.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    obj.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    obj.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    obj.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    obj.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    obj.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    obj.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    obj.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    obj.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    obj.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    obj.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    obj.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    obj.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    obj.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    obj.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    obj.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    obj.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    obj.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    obj.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    obj.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    obj.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    obj.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    obj.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    obj.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    obj.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    obj.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    obj.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    obj.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    obj.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    obj.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    obj.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    obj.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    obj.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    obj.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    obj.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    obj.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    obj.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    obj.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    obj.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    obj.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    obj.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    obj.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    obj.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    obj.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    obj.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    obj.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    obj.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    obj.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    obj.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    obj.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    obj.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    obj.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    obj.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // RefId and VoucherId are parsed as 64-bit values like the master id, while
                    // the other ids are 32-bit. A value above int.MaxValue in one of those 32-bit
                    // columns makes Convert.ToInt32 throw OverflowException, and the method
                    // returns null.
                    obj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // InvQty comes from the TotalPcs alias, which is the sum of IT_Pcs. TotalQty
                    // comes from the TotalQty alias, which is the sum of IT_RcvdPcs.
                    obj.InvQty = Convert.ToDouble(dr["TotalPcs"].ToString());
                    obj.TotalQty = Convert.ToDouble(dr["TotalQty"].ToString());
                    // This aggregate filters on IT_RefId and has no GROUP BY, so MySQL returns
                    // exactly one row even when no transaction matches, with every sum NULL. For
                    // example, two matching rows with IT_RcvdPcs 10 and 5 give RcvdPcs 15.
                    string SQuery = " select IT_pcs totalQty,sum(IT_RcvdPcs) RcvdPcs,sum(IT_DamagedPCS) DamagedPcs,sum(IT_SortedPcs) SortedPcs,sum(IT_TotalPcs) TotalPcs, Sum(IT_InvQty) InvQty, IT_Id  from jobwork_transaction where IT_RefId = " + obj.Id__IM_Id + "  ";                   
                    // This runs while dr is still open, and MySql.Data allows only one open reader
                    // per connection. It therefore relies on index 1 yielding a connection
                    // separate from the index 0 one.
                    cn = objCmp.ConnectForReader(1);

                    MySqlCommand _Command1 = new MySqlCommand(SQuery,cn);
                    MySqlDataReader dt = _Command1.ExecuteReader();
                    // HasRows is true whenever the aggregate returns its single row, so the
                    // per-column empty checks below handle the no-match case by leaving the
                    // quantities at their defaults.
                    if (dt.HasRows)
                    {
                        dt.Read();
                        // A NULL sum prints as an empty string, so the empty-string test skips
                        // that column instead of throwing.
                        if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                        {
                            obj.RcvdQty = Convert.ToDouble(dt["RcvdPcs"].ToString());
                        }
                        if (dt["DamagedPcs"] != null && dt["DamagedPcs"].ToString() != "")
                        {
                            obj.DamagedQty = Convert.ToDouble(dt["DamagedPcs"].ToString());
                        }
                        if (dt["SortedPcs"] != null && dt["SortedPcs"].ToString() != "")
                        {
                            obj.SortedQty = Convert.ToDouble(dt["SortedPcs"].ToString());
                        }
                        if (dt["TotalPcs"] != null && dt["TotalPcs"].ToString() != "")
                        {
                            // NetRcvdQty comes from the sum of IT_TotalPcs, not from RcvdPcs.
                            obj.NetRcvdQty = Convert.ToDouble(dt["TotalPcs"].ToString());
                        }
                    }                  
                }
                // Closing dr releases the index 0 connection for further readers. It runs only on
                // the success path.
                dr.Close();
                return obj;
            }
            catch (Exception Ex)
            {
                // The message looks like "Err ~ JobworkDL ~  Read_JobworkOrderNew()  :   <message>
                // Source : <source>". GetType supplies the runtime type name.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +
                                          " Source : " + Ex.Source;
                // MessageBox.Show blocks until the user dismisses it, so the log write below
                // happens only afterwards.
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);

                // Returning null signals failure, and any partial values already copied into obj
                // are discarded.
                return null;
            }

        }
       
        
        //====================================================================================
        //End Class
        //====================================================================================
    }
}
