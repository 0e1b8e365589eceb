/*
 * Loads every purchase master record whose customer id equals the given value, adds the customer,
 * sales account and agent names, the customer's city and the summed transaction metres, and maps
 * each row into a Purchase object. The SQL is built as text with one bound parameter, run on the
 * connection held in the field cn, and read row by row. Any failure is shown to the user and
 * written to the exception log, and the method then returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Functions
        /// <summary>
        /// Id is matched against IM_CustId. The method returns an empty list when no purchase
        /// matches and null when any step throws, so callers must treat these two results
        /// differently.
        /// </summary>
        public List<Purchase> Read_Purchase_Suppwise(long Id)
        {
            try
            {
                // The connection goes into the field cn rather than a local variable, and the
                // command below runs on it.
                cn = objCmp.ConnectForReader(0);
                string sqlText = "";
                List<Purchase> li = new List<Purchase>();
                // account_master is joined three times under the aliases A, B and C, so the
                // customer, sales account and agent names arrive as the separate columns CustName,
                // SalesAccName and AgentName.
                sqlText += "  select M.*,Tb.*, A.Am_AccName CustName, B.Am_AccName SalesAccName ,  C.AM_AccName AgentName,D.AD_City City ";
                // Tb sums IT_Mtrs per invoice id. For example, transaction rows of 10.5 and 4.5
                // metres under one It_Id give Mtrs 15. Because these are inner joins written in
                // the WHERE clause, a purchase with no transaction rows, or with no matching
                // customer, sales account, agent or customer detail row, is left out.
                sqlText += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D, (select sum(IT_Mtrs) Mtrs,It_Id from purchase_transaction group by It_Id) Tb  where ";
                // A customer with several account_detail rows makes each of its purchases appear
                // once per detail row. No ORDER BY is given, so the list comes back in whatever
                // order the server returns.
                sqlText += "  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID  and A.Am_AccID = D.AD_AccId  and Tb.IT_Id = M.IM_Id ";

                sqlText += " and M.IM_CustId = @CustId  ";
                MySqlCommand cmd = new MySqlCommand(sqlText, cn);
                // The customer id is bound as a parameter rather than concatenated into the SQL
                // text.
                cmd.Parameters.AddWithValue("@CustId", Id);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Purchase pr = new Purchase();
                    // Columns like this one are converted without a guard. A NULL here becomes an
                    // empty string, Convert throws FormatException, and the whole call falls into
                    // the catch and returns null.
                    pr.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    pr.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    pr.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    pr.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    pr.Type__IM_Type = dr["IM_Type"].ToString();
                    // A database NULL comes back as DBNull, whose ToString is empty, so this test
                    // skips the conversion and leaves the property at its default. The same
                    // pattern guards the other optional ids and dates.
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        pr.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        pr.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    pr.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    pr.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    pr.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        // Convert.ToDateTime parses with the current culture, the same culture
                        // that DateTime.ToString used to produce the text.
                        pr.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    pr.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        pr.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    pr.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (dr["IM_OrderDate"] != null && dr["IM_OrderDate"].ToString() != "")
                    {
                        pr.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    pr.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    {
                        pr.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    pr.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    {
                        pr.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    pr.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    pr.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    pr.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    pr.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    pr.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    pr.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    pr.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    // CustName, SalesAccName, AgentName and City come from the joined aliases, not
                    // from purchase_master.
                    pr.CustName = dr["CustName"].ToString();
                    pr.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    pr.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    pr.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                    pr.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    pr.SalesAccName = dr["SalesAccName"].ToString();
                    if (dr["IM_Tax1AccId"] != null && dr["IM_Tax1AccId"].ToString() != "")
                    {
                        pr.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dr["IM_Tax1AccId"].ToString());
                    }
                    if (dr["IM_Tax2AccId"] != null && dr["IM_Tax2AccId"].ToString() != "")
                    {
                        pr.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dr["IM_Tax2AccId"].ToString());
                    }
                    pr.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    pr.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                    pr.AgentName = dr["AgentName"].ToString();
                    pr.City = dr["City"].ToString();
                    pr.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    pr.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    pr.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    pr.From__IM_From = dr["IM_From"].ToString();
                    pr.To__IM_To = dr["IM_To"].ToString();
                    pr.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    pr.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    pr.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    pr.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    pr.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    pr.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    pr.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    pr.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    pr.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    pr.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    // TotalQty takes the summed Mtrs from Tb rather than a purchase_master column.
                    pr.TotalQty = Convert.ToDouble(dr["Mtrs"].ToString());
                    li.Add(pr);
                }
                // The reader is closed only after all rows have been mapped into the list.
                dr.Close();
                return li;
            }
            catch (Exception ex)
            {
                // The log text combines the runtime class name, this method's name found through
                // reflection, the exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message;
                LogMessage = LogMessage + " Source : " + ex.Source;
                // The message box blocks until the user dismisses it, and only then is the text
                // written to the exception log.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null tells the caller the read failed. Any purchases already read are
                // discarded.
                return null;
            }
        }
        #endregion
    }
}
