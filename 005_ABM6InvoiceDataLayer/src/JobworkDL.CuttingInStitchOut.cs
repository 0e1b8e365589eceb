/*
 * Reads one jobwork master record from MySQL, together with the remaining metres of its
 * transaction lines, and maps it into a Jobwork object, for 'JO-C' and for 'JI-C' records. Both
 * methods put a connection from objCmp into the shared cn field and build the SQL by joining the
 * numeric arguments into the text. They then read the rows with a MySqlDataReader and copy the
 * master columns onto the matching properties. On any exception they close the reader, show and
 * log the message and return null; when nothing matches they return a default-valued Jobwork
 * instead, so callers can tell a failure from an empty result.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Returns the 'JO-C' master with this Id, limited to an uncleared transaction line with
        /// the given ItemId and SrNo. InvQty comes from that line's IT_RmMtrs, and RcvdQty is the
        /// total IT_Mtrs of the 'JI-C' lines whose IT_RefId points back at Id for the same item and
        /// serial number. Example: two such JI-C lines holding 40 and 25 metres give RcvdQty = 65.
        /// </summary>
        public Jobwork Read_JobworkInNew_Cuting(long Id, long ItemId, long SrNo)
        {
            // Declared outside the try so the catch can close the reader when the failure comes
            // after ExecuteReader.
            MySqlDataReader dr = null;

            try
            {
                // The connection is stored in the class field cn rather than a local, so it is
                // shared with the other JobworkDL members that use cn.
                cn = objCmp.ConnectForReader(0);

                string strRead = "";
               
                // Created before the query runs, so a query that returns no rows still returns
                // this object with default values rather than null.
                Jobwork obj = new Jobwork();

                strRead = strRead + "  select * from  ";
                // Subquery A holds the master columns, the matching line's remaining metres, and
                // the account name aliased WorkerName, which is read into CustName below.
                strRead = strRead + "  (select M.*,TB.IT_RmMtrs, A.Am_AccName WorkerName, C.AD_City City ";
                
                strRead = strRead + "  from jobwork_master M, account_master A,account_detail C,   jobwork_transaction TB  ";
                // Comma joins with their conditions in the WHERE clause act as inner joins. A
                // master whose IM_CustId has no row in account_master or account_detail is not
                // returned, and several account_detail rows for that account give several result
                // rows.
                strRead = strRead + "  where  M.IM_CustId=A.AM_AccId  ";
                strRead = strRead + "  and M.IM_CustId = C.AD_AccId   ";
                strRead = strRead + "  and TB.IT_Id = M.IM_Id    and IM_Prefix = 'JO-C' ";
                // The three arguments are long values, so concatenation writes them into the SQL
                // as plain numbers.
                strRead = strRead + "  and M.IM_Id  = " + Id + " and TB.IT_ItemId = " + ItemId + " and TB.IT_SrNo = " + SrNo + " ";
                // A line whose IT_Cleared is NULL also fails the != 'T' comparison in SQL, so it
                // is excluded just like a cleared line.
                strRead = strRead + "  and TB.IT_Cleared != 'T') A left join ";
                // Subquery B uses SUM without GROUP BY, so it yields a single row, and its sum is
                // NULL when no 'JI-C' line matches.
                strRead = strRead + "  (select sum(IT_Mtrs) RcvdMtrs,IT_RefId RefId ";
                strRead = strRead + "  from jobwork_master M, jobwork_transaction TB  ";
                strRead = strRead + "  where TB.IT_Id = M.IM_Id  and IM_Prefix = 'JI-C' ";
                strRead = strRead + "  and TB.IT_RefId   = " + Id + " and TB.IT_ItemId = " + ItemId + " and TB.IT_SrNo = " + SrNo + " ";
                // The LEFT JOIN keeps row A even when nothing has been received yet; RcvdMtrs then
                // comes back NULL.
                strRead = strRead + " ) B on A.IM_Id = B.RefId; ";

                MySqlCommand cmd = new MySqlCommand(strRead, cn);
                dr = cmd.ExecuteReader();

                // Each row overwrites the same obj, so when the joins produce several rows, the
                // values from the last row read are returned.
                while (dr.Read())
                {
                    // Values go through ToString and then Convert or Parse. A NULL column reads as
                    // DBNull, whose text is empty, so a NULL in any unguarded numeric column
                    // throws FormatException and the catch turns the whole read into null.
                    obj.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    obj.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    obj.Type__IM_Type = dr["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Only the date columns are guarded like this. A NULL date reads as an empty
                    // string and leaves the property at its default, and a present date is turned
                    // into text and parsed back using the current culture.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName takes the account name from account_master through the WorkerName
                    // alias, not from a column of jobwork_master.
                    obj.CustName = dr["WorkerName"].ToString();

                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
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
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    obj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId =  Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // InvQty has no guard, so a NULL IT_RmMtrs makes the whole read fail and
                    // return null.
                    obj.InvQty = Convert.ToDouble(dr["IT_RmMtrs"].ToString());
                    // RcvdMtrs is NULL when no 'JI-C' line has been recorded against this Id, item
                    // and serial number, and the guard then leaves RcvdQty at its default.
                    if ((dr["RcvdMtrs"] != null) && (dr["RcvdMtrs"].ToString() != ""))
                    {
                        obj.RcvdQty = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    }
                    
                }
                // The reader is closed here on success, and in the catch when an exception is
                // thrown.
                dr.Close();
                return obj;
            }
            catch (Exception ex)
            {
                if (dr != null) dr.Close();
                // Builds the text "Err ~ <runtime type name> ~ <method name>() : <message> Source
                // : <source>" and stores it in the LogMessage field before it is shown and logged.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user dismisses the box, so the log write and
                // the null return happen only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null marks a failure, unlike the default-valued object returned when no row
                // matches.
                return null;
            }
        }
        /// <summary>
        /// Returns the 'JI-C' master with this Id and the remaining metres taken from its uncleared
        /// transaction lines; the query filters on Id and prefix, and RcvdQty is never set here, so
        /// it stays at its default.
        /// </summary>
        public Jobwork Read_JobworkOutNew_Stitch(long Id, long ItemId, long SrNo)
        {
            MySqlDataReader dr = null;

            try
            {
                cn = objCmp.ConnectForReader(0);

                string strRead = "";

                Jobwork obj = new Jobwork();

                // Uses the same outer select as the cutting read, but without the received-metres
                // subquery.
                strRead = strRead + "  select * from  ";
                strRead = strRead + "  (select M.*,TB.IT_RmMtrs, A.Am_AccName WorkerName, C.AD_City City ";

                strRead = strRead + "  from jobwork_master M, account_master A,account_detail C,   jobwork_transaction TB  ";
                strRead = strRead + "  where  M.IM_CustId=A.AM_AccId  ";
                strRead = strRead + "  and M.IM_CustId = C.AD_AccId   ";
                // Uses the same account joins and the same cleared-line filter as the cutting
                // read, but selects 'JI-C' masters.
                strRead = strRead + "  and TB.IT_Id = M.IM_Id    and IM_Prefix = 'JI-C' ";
                strRead = strRead + "  and M.IM_Id  = " + Id + " ";
                // GROUP BY TB.IT_Id collapses all matching uncleared lines into one row, because
                // IT_Id is fixed to the given Id. IT_RmMtrs is not summed, so its value comes from
                // a single row of the group; for example, lines with 30 and 20 remaining give one
                // row carrying one of those values, not 50.
                strRead = strRead + "  and TB.IT_Cleared != 'T' Group by TB.IT_Id) A ";


                MySqlCommand cmd = new MySqlCommand(strRead, cn);
                dr = cmd.ExecuteReader();

                // Because of the grouping, the query returns at most one row, so the loop runs
                // once or not at all.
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
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        obj.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    obj.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                    {
                        obj.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    obj.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                    {
                        obj.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    obj.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                    {
                        obj.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    obj.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    obj.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    obj.CustName = dr["WorkerName"].ToString();

                    obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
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
                    obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    obj.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    obj.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    obj.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    obj.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    obj.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();

                    // Only the remaining quantity is copied from the line; no received total is
                    // read in this flow.
                    obj.InvQty = Convert.ToDouble(dr["IT_RmMtrs"].ToString());
                   

                }
                dr.Close();
                // When nothing matches, such as a wrong Id, another prefix or all lines cleared,
                // obj is returned with default values.
                return obj;
            }
            catch (Exception ex)
            {
                // Closes the reader only when ExecuteReader got as far as assigning it; a failure
                // while connecting or building the command leaves dr null.
                if (dr != null) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in the cutting read, null tells the caller the read failed, after the message
                // has been shown and written to the exception log.
                return null;
            }
        }


    }
}
