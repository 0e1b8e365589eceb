/*
 * Two ways to load one jobwork_master record by its id into a Jobwork, each joined to account
 * names and item names. Both open a reader on the shared connection field cn, build the query
 * text, bind the id as a parameter, and copy the columns of each returned row onto one Jobwork
 * object. The first method uses a left join for the item name, while the second needs matching
 * item rows for both the agent and the supplier-party ids. On any exception both close the reader,
 * show and log the message, and return null, so callers get null on failure and a default Jobwork
 * when no row matches.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {       
        /// <summary>
        /// Returns a Jobwork holding jobwork_master row Id plus its customer, haste and sales
        /// account names. If any of the inner-joined account rows is missing, the query yields no
        /// row and the caller gets a new Jobwork with default field values rather than null.
        /// </summary>
        public Jobwork Read_JobworkProcess1_MST(Int64 Id)
        {
            // Declared outside the try so the catch block can still close a reader that was opened
            // before the failure.
            MySqlDataReader dr = null;
            try
            {
                // Assigns the class-level connection field, which the command below uses, so this
                // method replaces whatever connection cn held before.
                cn = objCmp.ConnectForReader(0);
                string qry = "";

                // Created before the query runs, so it is returned unchanged when no row matches
                // the id.
                Jobwork ol = new Jobwork();

                // The inner select, aliased A, joins the master row to its customer (A), haste
                // (B), customer detail (C) and sales account (D). The outer select wraps it so the
                // item lookup can be a left join.
                qry = " SELECT A.*,I.IM_ItemName ItemName from (  ";
                qry += " select M.*, A.Am_AccName WorkerName ,B.AM_AccName Haste, C.AD_City City,D.AM_AccName SalesAcc   ";
                qry += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D  ";
                qry += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.Am_AccId  and M.IM_CustId = C.AD_AccId ";
                qry += " and M.IM_SalesAccId = D.AM_AccID   ";

                qry += " and M.IM_Id  = @Id)A  ";
                // Left join: when IM_AgentId matches no item, the row is still returned, ItemName
                // comes back as DBNull, and AgentName becomes an empty string.
                qry += " left join  ( SELECT IM_ItemId,IM_ItemName FROM Items )I  ON I.IM_ItemId = A.IM_AgentId  ";
                MySqlCommand mcom = new MySqlCommand(qry, cn);
                // The id is bound as a parameter rather than concatenated into the SQL text.
                mcom.Parameters.AddWithValue("@Id", Id);
                dr = mcom.ExecuteReader();
                // Each row overwrites every field, so if the joins produce several rows for one id
                // (for example, several account_detail rows for the customer), the values of the
                // last row read are kept.
                while (dr.Read())
                {
                    // Numbers are read through their string form; a NULL column gives an empty
                    // string, which Convert.ToInt64 and int.Parse reject with a FormatException,
                    // sending control to the catch and returning null.
                    ol.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ol.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ol.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ol.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ol.Type__IM_Type = dr["IM_Type"].ToString();
                    ol.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ol.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ol.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // A NULL date arrives as DBNull, whose ToString is empty, so the guard leaves
                    // the Jobwork's default date instead of letting Convert.ToDateTime throw on
                    // "".
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        ol.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    ol.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        ol.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    ol.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ol.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        ol.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    ol.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        ol.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    ol.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ol.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Unlike the date fields, the bale count has no guard, so a NULL here aborts
                    // the read through the catch.
                    ol.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ol.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ol.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ol.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ol.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    // CustName comes from the WorkerName alias, which is the account name of
                    // IM_CustId.
                    ol.CustName = dr["WorkerName"].ToString();
                    
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                        ol.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    // OrderId is the only numeric field guarded against NULL; it keeps its default
                    // when the column is empty.
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                        ol.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    ol.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ol.SalesAccName = dr["SalesAcc"].ToString();
                    ol.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ol.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ol.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ol.HasteName = dr["Haste"].ToString();
                    ol.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // AgentName holds the item name looked up by IM_AgentId, not an account name.
                    ol.AgentName = dr["ItemName"].ToString();
                    ol.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ol.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ol.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ol.From__IM_From = dr["IM_From"].ToString();
                    ol.To__IM_To = dr["IM_To"].ToString();
                    ol.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ol.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ol.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ol.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ol.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ol.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ol.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ol.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ol.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ol.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ol.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ol.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    ol.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    ol.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ol.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ol.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ol.GRAmt__IM_GRAmt = Convert.ToDouble(dr["IM_GrAmt"].ToString());
                    ol.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    
                    ol.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    
                }
                dr.Close();

                return ol;

            }
            catch (Exception e1)
            {
                // The reader may be null if the connection or command failed before ExecuteReader,
                // so it is checked before closing.
                if (dr != null) dr.Close();
                // The message records the runtime class name and the name of the method that
                // failed, followed by the exception text and source.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                 e1.Message + " Source : " + e1.Source;
                // Shows a modal box, so the call blocks on user acknowledgement before the log is
                // written.
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Null signals an error to the caller, as distinct from the empty Jobwork returned
                // when no row matched.
                return null;
            }
        }

         /// <summary>
         /// Loads the same record as Read_JobworkProcess1_MST with the same column mapping, but
         /// joins items as inner tables. A row is returned only when both IM_AgentId and
         /// IM_SPartyId match item ids, and otherwise the caller receives a default Jobwork.
         /// </summary>
         public Jobwork Read_JobworkProcess2_SOLMEREX(Int64 Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                string qry = "";

                Jobwork ol = new Jobwork();

                qry = "   ";
                // Selects the item name for the agent id as ItemName and the item name for the
                // supplier-party id as Quality, alongside the same account names as the first
                // method.
                qry += " select M.*, A.Am_AccName WorkerName ,B.AM_AccName Haste, C.AD_City City,D.AM_AccName SalesAcc ,I.IM_ItemName ItemName,Q.IM_ItemName Quality  ";
                qry += "  from jobwork_master M, account_master A, account_master B,account_detail C,account_master D ,items I,items Q ";
                qry += " where  M.IM_CustId=A.AM_AccId  and M.IM_HasteId= B.Am_AccId  and M.IM_CustId = C.AD_AccId ";
                // Inner joins: a missing account, account_detail or either item row removes the
                // record from the result entirely.
                qry += " and M.IM_AgentId = I.IM_ItemId   and M.IM_SalesAccId = D.AM_AccID    and M.IM_SPartyId = Q.IM_ItemId  ";

                // The id filter is appended here and bound as a parameter, so the query text never
                // contains the caller's value.
                MySqlCommand mcom = new MySqlCommand(qry + " and M.IM_Id  = @Id  ", cn);
                mcom.Parameters.AddWithValue("@Id", Id);
                dr = mcom.ExecuteReader();
                // As in the first method, only the last row read survives when the joins produce
                // more than one row.
                while (dr.Read())
                {
                    ol.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ol.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ol.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ol.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ol.Type__IM_Type = dr["IM_Type"].ToString();
                    ol.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ol.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ol.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // The same DBNull-to-empty-string guard as in the first method keeps NULL
                    // dates at their default value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                        ol.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    ol.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                        ol.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    ol.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ol.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                        ol.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    ol.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                        ol.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    ol.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ol.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    // Unguarded conversions such as this one throw on a NULL column and end the
                    // read with a null result.
                    ol.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ol.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ol.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ol.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ol.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ol.CustName = dr["WorkerName"].ToString();
                    
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                        ol.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString());
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                        ol.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString());
                    // SuppPartyId is the id that the Q join matched against items, so here it
                    // always refers to an existing item.
                    ol.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ol.SalesAccName = dr["SalesAcc"].ToString();
                    ol.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ol.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ol.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ol.HasteName = dr["Haste"].ToString();
                    ol.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    // Because of the inner join, AgentName is never empty from a missing item
                    // here, unlike in the first method.
                    ol.AgentName = dr["ItemName"].ToString();
                    ol.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ol.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ol.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    ol.From__IM_From = dr["IM_From"].ToString();
                    ol.To__IM_To = dr["IM_To"].ToString();
                    ol.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ol.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ol.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ol.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ol.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ol.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ol.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ol.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ol.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ol.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ol.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ol.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    ol.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    ol.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    ol.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    ol.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    ol.GRAmt__IM_GRAmt = Convert.ToDouble(dr["IM_GrAmt"].ToString());
                    ol.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    
                    ol.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    
                }
                // Closing frees the connection for the next reader. An exception before this line
                // skips it, and the catch closes the reader instead.
                dr.Close();

                return ol;

            }
            catch (Exception e1)
            {
                // Mirrors the first method's handler: the reader is closed if it was opened, and
                // the message is then shown and logged.
                if (dr != null) dr.Close();
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " +
                 e1.Message + " Source : " + e1.Source;
                System.Windows.Forms.MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                // Returns null so callers can tell a failed read from a record that simply was not
                // found.
                return null;
            }
        }

    }
}
