/*
 * Loads one jobwork record and the quantity already received against it. A single MySQL query
 * reads the master row whose IM_Id equals RefId, with the worker, item and sales account names
 * joined in. The same query adds the sum of IM_Chrg1Amt over all other rows that point to that
 * RefId, leaving out the row numbered Id. The reader's columns are copied one by one into a
 * Jobwork object, and the connection is taken from objCmp.ConnectForReader and kept in the shared
 * cn field. Any error is shown in a message box and written to the exception log, and the caller
 * gets null.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Item;
using ABM6_Item.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Read Jobwork Data BELSAREX

        /// <summary>
        /// Id is the row being edited and is only used to leave that row out of the received total,
        /// while RefId selects the master row whose fields fill the result. If the query finds no
        /// row, the caller gets an empty Jobwork with default values; if anything throws, the
        /// caller gets null.
        /// </summary>
        public ABM6_Invoice.Defination.Jobwork Read_JobworkInEditJO_BELSAREX(long Id, long RefId)
        {
            // Declared outside the try block so the catch block can still reach the reader and
            // close it.
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader();

                string strsql = "";

                // Created before the query runs, so an empty result set still returns this blank
                // object instead of null.
                ABM6_Invoice.Defination.Jobwork Common = new ABM6_Invoice.Defination.Jobwork();

                strsql += "  select * from  ";
                // All joins in this inner select are inner joins, so the master row comes back
                // only if its customer, item, customer detail and sales account rows all exist.
                strsql += "  (select M.*, A.Am_AccName WorkerName ,B.IM_ItemName HasteName, C.AD_City City,D.AM_AccName SalesAcc    ";
                strsql += "  from jobwork_master M, account_master A, Items B,account_detail C,account_master D  ";
                strsql += "  where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.IM_ItemId  and M.IM_CustId = C.AD_AccId   ";
                strsql += "  and M.IM_SalesAccId = D.AM_AccID  and M.IM_Id  = " + RefId + ")  ";
                strsql += "  A left join ";
                // For example, if RefId 10 has child rows 11 with IM_Chrg1Amt 30 and 12 with 20,
                // then editing Id 12 gives RcvdPcs 30, so the row's own earlier value is not
                // counted twice.
                strsql += "  (select SUM(IM_Chrg1Amt) RcvdPcs,IM_RefId RefId from jobwork_master  ";
                strsql += "  where IM_RefID = " + RefId + "  and IM_Id != " + Id + " group by IM_RefId) B ";
                // The left join keeps the master row even when no other row refers to it, and
                // RcvdPcs is then NULL.
                strsql += "  on  A.IM_Id = B.RefId ";

                MySqlCommand cmd = new MySqlCommand(strsql, cn);

                dr = cmd.ExecuteReader();

                // Each row read overwrites the same fields of Common, so if the joins yield more
                // than one row, the values of the last row are returned.
                while (dr.Read())
                {
                    // Numbers are read through ToString and then converted, so a NULL column
                    // becomes an empty string, the conversion throws a FormatException, and the
                    // method returns null through the catch.
                    Common.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    Common.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    Common.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    Common.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    Common.Type__IM_Type = dr["IM_Type"].ToString();
                    Common.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    Common.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    Common.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The indexer returns DBNull rather than null for a NULL column, so the
                    // empty-string test is what skips missing dates and leaves the property at its
                    // default; ToDateTime parses with the current culture.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        Common.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    Common.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        Common.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    Common.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    Common.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        Common.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    Common.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        Common.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    Common.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    Common.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    Common.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // int.Parse rejects an empty string the same way, so a NULL bale count also
                    // ends in the catch.
                    Common.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    Common.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    Common.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    Common.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    Common.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // WorkerName comes from the account_master row joined on IM_CustId, so it is
                    // the customer account's name.
                    Common.CustName = dr["WorkerName"].ToString();
                    Common.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    // SalesAcc is the name from the second account_master join, on IM_SalesAccId.
                    Common.SalesAccName = dr["SalesAcc"].ToString();
                    Common.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    Common.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    Common.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    Common.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    Common.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    Common.HasteName = dr["HasteName"].ToString();
                    Common.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    Common.From__IM_From = dr["IM_From"].ToString();
                    Common.To__IM_To = dr["IM_To"].ToString();
                    Common.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    Common.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    Common.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    Common.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    Common.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    Common.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    Common.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    Common.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    Common.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    Common.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    Common.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    Common.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    Common.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    Common.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    // Tax percentages are kept as the raw column text, while tax amounts are
                    // parsed as doubles.
                    Common.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    Common.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    Common.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    Common.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    Common.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    Common.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    Common.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    Common.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    Common.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    Common.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    Common.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    Common.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    Common.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    Common.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    Common.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    Common.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    Common.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    Common.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    Common.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    Common.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    Common.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    Common.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    Common.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    Common.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    Common.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    Common.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    Common.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    Common.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    Common.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    Common.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    Common.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    Common.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    Common.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Common.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    Common.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    // This is the loaded row's own reference value, not the RefId argument,
                    // because the query selected the row whose IM_Id equals RefId.
                    Common.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    Common.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    Common.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    Common.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    Common.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    Common.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    Common.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    Common.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    // RcvdPcs is NULL when no other row refers to RefId, so RcvdQty then keeps its
                    // default value.
                    if (dr["RcvdPcs"] != null && dr["RcvdPcs"].ToString() != "")
                    {
                        Common.RcvdQty = Convert.ToDouble(dr["RcvdPcs"].ToString());
                    }
                }
                // The reader is closed here on the success path. If any conversion throws, the
                // catch closes it before returning.
                dr.Close();
                return Common;
            }
            catch (Exception ex)
            {
                // The reader may still be null if the connection or ExecuteReader failed, or it
                // may already be closed if the failure came after the close call.
                if (dr != null && !dr.IsClosed)
                {
                    dr.Close();
                }
                // Builds a message such as "Err ~ JobworkDL ~  Read_JobworkInEditJO_BELSAREX()  :
                // message Source : source" from the runtime class name and the current method
                // name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers must treat null as failure; it is distinct from the empty object
                // returned when no row matched.
                return null;
            }
        }

        #endregion  

    }

}
