/*
 * Loads challan data from a MySQL database into in-memory objects: every challan header row, the
 * line items for one challan id, and a list of sales accounts for a combo box; it also reads a
 * numeric counter from the company INI file. Each query method stores a fresh reader connection
 * from objCmp.ConnectForReader in the shared cn field, runs a SELECT, and copies each row column
 * by column into a new object. Numbers and dates are read as text and then converted with Convert.
 * Customer, agent and item names are filled in by calling GetAgentName or GetItemName once per
 * row. On any exception every method builds the same "Err ~ class ~ method()" message, shows it in
 * a message box, writes it to the exception log, and returns null, or 0 for the counter.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Challan.Defination;
using System.Reflection;
using Microsoft.Win32;
using ABM6_Account;
using ClassLibrary1;

namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        #region Challan =======================================================

        /// <summary>
        /// Returns one PChallan for every row of challan_master, since the query has no WHERE or
        /// ORDER BY, so the list keeps whatever row order the server returns. An empty table gives
        /// an empty list, and null is returned only from the catch block, so callers can tell "no
        /// challans" apart from "read failed".
        /// </summary>
        public List<PChallan> ReadAll()
        {
            try
            {
                
                // cn is a class field rather than a local, so this call replaces whatever
                // connection an earlier call on the same instance left there.
                cn = objCmp.ConnectForReader();
                
                String SQuery;
                List<PChallan> lstKFmode = new List<PChallan>();
                SQuery = "select * from challan_master  ";
                MySqlCommand cmd1 = new MySqlCommand(SQuery, cn);

                // The using block disposes the reader even when a conversion below throws partway
                // through a row.
                using (MySqlDataReader dr = cmd1.ExecuteReader())
                {

                while (dr.Read())
                {

                    PChallan KFmode = new PChallan();

                    // The header id and the voucher id are read as 64-bit values, while the other
                    // id columns are read as 32-bit ints.
                    KFmode.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    KFmode.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    KFmode.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    KFmode.Type__IM_Type = dr["IM_Type"].ToString();
                    KFmode.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    KFmode.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    KFmode.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    KFmode.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    // Date columns are the guarded case: the second test catches SQL NULL, because
                    // DBNull turns into "". When either test fails, the property is left
                    // unassigned and keeps whatever value PChallan gives it on construction. A
                    // non-empty value such as "2020-01-31 00:00:00" is parsed with the current
                    // culture's date rules.
                    if (!(dr["IM_Date"] == null) && (!(dr["IM_Date"].ToString() == "")))
                    {
                        KFmode.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    KFmode.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    if (!(dr["IM_OrderDate"] == null) && (!(dr["IM_OrderDate"].ToString() == "")))
                    {
                        KFmode.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                    }
                    KFmode.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (!(dr["IM_ChallanDate"] == null) && (!(dr["IM_ChallanDate"].ToString() == "")))
                    {
                        KFmode.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    KFmode.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (!(dr["IM_LRDate"] == null) && (!(dr["IM_LRDate"].ToString() == "")))
                    {
                        KFmode.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                    }
                    KFmode.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    KFmode.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    KFmode.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    KFmode.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    // The customer name is not stored in this table; it is resolved from IM_CustId
                    // through the same GetAgentName lookup that is used for agents, which costs an
                    // extra lookup per row.
                    KFmode.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                    int Custid = KFmode.CustomerId__IM_CustId;
                    string Custnm = GetAgentName(Custid);
                    KFmode.CustName = Custnm.ToString();
                    KFmode.CustName = GetAgentName(KFmode.CustomerId__IM_CustId);
                    KFmode.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    KFmode.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_PartyId"].ToString());
                    KFmode.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    KFmode.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    KFmode.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    KFmode.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());

                    int AgentId = Convert.ToInt32(KFmode.Id__IM_Id.ToString());
                    string FregtAccnm = GetAgentName(AgentId);
                    KFmode.AgentName = FregtAccnm.ToString();
                    // The agent name that stays on the object comes from looking up IM_AgentId,
                    // because this is the last assignment to AgentName for the row.
                    KFmode.AgentName = GetAgentName(KFmode.AgentId__IM_AgentId);
                    KFmode.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    KFmode.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    KFmode.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                    KFmode.From__IM_From = dr["IM_From"].ToString();
                    KFmode.To__IM_To = dr["IM_To"].ToString();
                    KFmode.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    // Freight, weight, courier and insurance are kept as raw text, with no numeric
                    // conversion, so any value the column holds passes through unchanged.
                    KFmode.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    KFmode.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    KFmode.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    KFmode.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    KFmode.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    KFmode.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    KFmode.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    KFmode.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    KFmode.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    KFmode.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    KFmode.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    // The amount columns come in a fixed sequence: TotalAmt01, charges 01 to 05,
                    // TotalAmt02, taxes 01 to 05, TotalAmt03, charges 06 to 10, TotalAmt04, taxes
                    // 06 to 10, TotalAmt05, charges 11 to 15, TotalAmt06, then round-off and bill
                    // amount. In each charge or tax slot, the description and percentage stay as
                    // strings and only the amount is converted to double.
                    KFmode.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dr["IM_TotalAmt01"].ToString());
                    KFmode.Charges01Desc__IM_Charges01Desc = dr["IM_Charges01Desc"].ToString();
                    KFmode.Charges01Perc__IM_Charges01Perc = dr["IM_Charges01Perc"].ToString();
                    KFmode.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dr["IM_Charges01Amt"].ToString());
                    KFmode.Charges02Desc__IM_Charges02Desc = dr["IM_Charges02Desc"].ToString();
                    KFmode.Charges02Perc__IM_Charges02Perc = dr["IM_Charges02Perc"].ToString();
                    KFmode.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dr["IM_Charges02Amt"].ToString());
                    KFmode.Charges03Desc__IM_Charges03Desc = dr["IM_Charges03Desc"].ToString();
                    KFmode.Charges03Perc__IM_Charges03Perc = dr["IM_Charges03Perc"].ToString();
                    KFmode.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dr["IM_Charges03Amt"].ToString());
                    KFmode.Charges04Desc__IM_Charges04Desc = dr["IM_Charges04Desc"].ToString();
                    KFmode.Charges04Perc__IM_Charges04Perc = dr["IM_Charges04Perc"].ToString();
                    KFmode.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dr["IM_Charges04Amt"].ToString());
                    KFmode.Charges05Desc__IM_Charges05Desc = dr["IM_Charges05Desc"].ToString();
                    KFmode.Charges05Perc__IM_Charges05Perc = dr["IM_Charges05Perc"].ToString();
                    KFmode.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dr["IM_Charges05Amt"].ToString());
                    KFmode.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dr["IM_TotalAmt02"].ToString());
                    KFmode.Tax01Desc__IM_Tax01Desc = dr["IM_Tax01Desc"].ToString();
                    KFmode.Tax01Perc__IM_Tax01Perc = dr["IM_Tax01Perc"].ToString();
                    KFmode.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dr["IM_Tax01Amt"].ToString());
                    KFmode.Tax02Desc__IM_Tax02Desc = dr["IM_Tax02Desc"].ToString();
                    KFmode.Tax02Perc__IM_Tax02Perc = dr["IM_Tax02Perc"].ToString();
                    KFmode.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dr["IM_Tax02Amt"].ToString());
                    KFmode.Tax03Des__IM_Tax03Desc = dr["IM_Tax03Desc"].ToString();
                    KFmode.Tax03Perc__IM_Tax03Perc = dr["IM_Tax03Perc"].ToString();
                    KFmode.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dr["IM_Tax03Amt"].ToString());
                    KFmode.Tax04Desc__IM_Tax04Desc = dr["IM_Tax04Desc"].ToString();
                    KFmode.Tax04Perc__IM_Tax04Perc = dr["IM_Tax04Perc"].ToString();
                    KFmode.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dr["IM_Tax04Amt"].ToString());
                    KFmode.Tax05Desc__IM_Tax05Desc = dr["IM_Tax05Desc"].ToString();
                    KFmode.Tax05Perc__IM_Tax05Perc = dr["IM_Tax05Perc"].ToString();
                    KFmode.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dr["IM_Tax05Amt"].ToString());
                    KFmode.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dr["IM_TotalAmt03"].ToString());
                    KFmode.Charges06Desc__IM_Charges06Desc = dr["IM_Charges06Desc"].ToString();
                    KFmode.Charges06Perc__IM_Charges06Perc = dr["IM_Charges06Perc"].ToString();
                    KFmode.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dr["IM_Charges06Amt"].ToString());
                    KFmode.Charges07Desc__IM_Charges07Desc = dr["IM_Charges07Desc"].ToString();
                    KFmode.Charges07Perc__IM_Charges07Perc = dr["IM_Charges07Perc"].ToString();
                    KFmode.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dr["IM_Charges07Amt"].ToString());
                    KFmode.Charges08Desc__IM_Charges08Desc = dr["IM_Charges08Desc"].ToString();
                    KFmode.Charges08Perc__IM_Charges08Perc = dr["IM_Charges08Perc"].ToString();
                    KFmode.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dr["IM_Charges08Amt"].ToString());
                    KFmode.Charges09Desc__IM_Charges09Desc = dr["IM_Charges09Desc"].ToString();
                    KFmode.Charges09Perc__IM_Charges09Perc = dr["IM_Charges09Perc"].ToString();
                    KFmode.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dr["IM_Charges09Amt"].ToString());
                    KFmode.Charges10Desc__IM_Charges10Desc = dr["IM_Charges10Desc"].ToString();
                    KFmode.Charges10Perc__IM_Charges10Perc = dr["IM_Charges10Perc"].ToString();
                    KFmode.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dr["IM_Charges10Amt"].ToString());
                    KFmode.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dr["IM_TotalAmt04"].ToString());
                    KFmode.tax06Desc__IM_Tax06Desc = dr["IM_Tax06Desc"].ToString();
                    KFmode.Tax06Perc__IM_Tax06Perc = dr["IM_Tax06Perc"].ToString();
                    KFmode.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    KFmode.tax07Desc__IM_Tax07Desc = dr["IM_Tax07Desc"].ToString();
                    KFmode.Tax07Perc__IM_Tax07Perc = dr["IM_Tax07Perc"].ToString();
                    KFmode.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    KFmode.tax08Desc__IM_Tax08Desc = dr["IM_Tax08Desc"].ToString();
                    KFmode.Tax08Perc__IM_Tax08Perc = dr["IM_Tax08Perc"].ToString();
                    KFmode.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dr["IM_Tax08Amt"].ToString());
                    KFmode.tax09Desc__IM_Tax09Desc = dr["IM_Tax09Desc"].ToString();
                    KFmode.Tax09Perc__IM_Tax09Perc = dr["IM_Tax09Perc"].ToString();
                    KFmode.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dr["IM_Tax09Amt"].ToString());
                    KFmode.tax10Desc__IM_Tax10Desc = dr["IM_Tax10Desc"].ToString();
                    KFmode.Tax10Perc__IM_Tax10Perc = dr["IM_Tax10Perc"].ToString();
                    KFmode.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dr["IM_Tax10Amt"].ToString());
                    KFmode.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dr["IM_TotalAmt05"].ToString());
                    KFmode.Charges11Desc__IM_Charges11Desc = dr["IM_Charges11Desc"].ToString();
                    KFmode.Charges11Perc__IM_Charges11Perc = dr["IM_Charges11Perc"].ToString();
                    KFmode.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dr["IM_Charges11Amt"].ToString());
                    KFmode.Charges12Desc__IM_Charges12Desc = dr["IM_Charges12Desc"].ToString();
                    KFmode.Charges12Perc__IM_Charges12Perc = dr["IM_Charges12Perc"].ToString();
                    KFmode.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dr["IM_Charges12Amt"].ToString());
                    KFmode.Charges13Desc__IM_Charges13Desc = dr["IM_Charges13Desc"].ToString();
                    KFmode.Charges13Perc__IM_Charges13Perc = dr["IM_Charges13Perc"].ToString();
                    KFmode.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dr["IM_Charges13Amt"].ToString());
                    KFmode.Charges14Desc__IM_Charges14Desc = dr["IM_Charges14Desc"].ToString();
                    KFmode.Charges14Perc__IM_Charges14Perc = dr["IM_Charges14Perc"].ToString();
                    KFmode.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dr["IM_Charges14Amt"].ToString());
                    KFmode.Charges15Desc__IM_Charges15Desc = dr["IM_Charges15Desc"].ToString();
                    KFmode.Charges15Perc__IM_Charges15Perc = dr["IM_Charges15Perc"].ToString();
                    KFmode.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dr["IM_Charges15Amt"].ToString());
                    KFmode.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dr["IM_TotalAmt06"].ToString());
                    // The round-off and final bill amount are copied as stored; nothing here
                    // recomputes them from the totals above.
                    KFmode.RoundOff__IM_RndOff = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    KFmode.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    KFmode.AddInStock__IM_AddInStock = dr["IM_AddInStock"].ToString();
                    KFmode.VoucherId__IM_VoucherId = Convert.ToInt64(dr["IM_VoucherId"].ToString());
                    KFmode.PymtDays__IM_PymtDays = Convert.ToInt32(dr["IM_PymtDays"].ToString());
                    KFmode.PaymentRemarks__IM_PaymentRemarks = dr["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is only copied when it holds non-empty text. Otherwise the
                    // property keeps its default from the constructor rather than being set to "".
                    if (!(dr["IM_ChallanIds"] == null) && (!(dr["IM_ChallanIds"].ToString() == "")))
                    {
                        KFmode.ChallanId__IM_ChallanIds = dr["IM_ChallanIds"].ToString();
                    }
                    KFmode.Paid__IM_Paid = dr["IM_Paid"].ToString();
                    KFmode.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();                     
                    // The object is added only after every column has been read, so a throw
                    // mid-row never puts a half-filled challan into the list; the list is dropped
                    // anyway when the catch returns null.
                    lstKFmode.Add(KFmode);
                }
                dr.Close();
                }
                return lstKFmode;
            }
            catch (System.Exception ex)
            {

                // GetType().Name gives the runtime class name and GetCurrentMethod().Name gives
                // "ReadAll", so a bad date would log a line such as "Err ~ ChallanDL ~  ReadAll()
                // :   <message> Source : <source>". LogMessage is a shared field, overwritten on
                // each failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes the dialog, so the log entry below
                // is written only after that.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion
        #region ChallanTransaction =======================================================

        /// <summary>
        /// Returns the challan_transaction rows whose IT_Id equals Id, one ChallanTransaction per
        /// row. With no ORDER BY, rows come back in server order rather than by IT_SrNo. An id with
        /// no matching rows gives an empty list.
        /// </summary>
        public List<ChallanTransaction> ReadChallanitems(long Id,int ItemId)
        {
            try
            {
                cn = objCmp.ConnectForReader();


                String SQuery;
                List<ChallanTransaction> lstItemTransStockDetails = new List<ChallanTransaction>();

                {

                    // Id is inserted into the SQL text as a plain number. For example, Id 42
                    // produces "select * from challan_transaction where IT_Id=42 ".
                    SQuery = "select * from challan_transaction where IT_Id=" + Id + " ";
                    MySqlCommand cmd1 = new MySqlCommand(SQuery, cn);

                    using (MySqlDataReader dr = cmd1.ExecuteReader())
                    {

                    while (dr.Read())
                    {

                        ChallanTransaction PItemTransStockDetails = new ChallanTransaction();
                        PItemTransStockDetails.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                        PItemTransStockDetails.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                        PItemTransStockDetails.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                        int Itemi = PItemTransStockDetails.ItemId__IT_ItemId;
                        // The item name is resolved per row through GetItemName, so a challan with
                        // n lines makes n extra lookups during the read.
                        string Itemnm = GetItemName(Itemi);
                        PItemTransStockDetails.ItemName = Itemnm.ToString();
                        // Pieces, cut, metres, both quantities, rate and subtotal are all read as
                        // doubles; the subtotal is taken as stored, not rebuilt from rate and
                        // quantity.
                        PItemTransStockDetails.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                        PItemTransStockDetails.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                        PItemTransStockDetails.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                        PItemTransStockDetails.RateType__IT_RateType = dr["IT_RateType"].ToString();
                        PItemTransStockDetails.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                        PItemTransStockDetails.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                        PItemTransStockDetails.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                        PItemTransStockDetails.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                        PItemTransStockDetails.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                        PItemTransStockDetails.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                        PItemTransStockDetails.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                        PItemTransStockDetails.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                        PItemTransStockDetails.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                        PItemTransStockDetails.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                        PItemTransStockDetails.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                        PItemTransStockDetails.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                        // The reference id is 64-bit like the challan id, and its type is kept as
                        // text.
                        PItemTransStockDetails.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                        PItemTransStockDetails.RefType__IT_RefType = dr["IT_RefType"].ToString();
                        PItemTransStockDetails.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                        PItemTransStockDetails.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();

                        lstItemTransStockDetails.Add(PItemTransStockDetails);

                    }
                    dr.Close();
                    }

                }
                // As in ReadAll, null from this method means an exception was caught, while an
                // empty list means there were no matching rows.
                return lstItemTransStockDetails;
            }
            catch (System.Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
        #endregion
        #region Sales Account

        /// <summary>
        /// Builds the sales-account choices by joining account_master with account_detail on the
        /// account id. It skips rows whose AM_DeleteFlag is 'T' and keeps only rows with AM_Flag
        /// 'G' and the given AM_GrpNo. Only the account name and AD_AgentId1 are filled; every
        /// other Account property keeps its constructed value.
        /// </summary>
        public List<Account> ComboSales()
        {

            try
            {
                cn = objCmp.ConnectForReader();
                
                List<Account> lstAccount = new List<Account>();

                String SQuery = "select * from account_master AM ,account_detail AD where AM.AM_AccId=AD.AD_AccId and AM_DeleteFlag != 'T' and AM.AM_Flag='G' and AM.AM_GrpNo='1010000027'";
               
                MySqlCommand cmd1 = new MySqlCommand(SQuery, cn);

                using (MySqlDataReader dr = cmd1.ExecuteReader())
                {
                while (dr.Read())
                {

                    Account SAccount = new Account();
                    // AgentId1 is set through AccDetails, so it is written to the nested detail
                    // object of the new Account; a NULL AD_AgentId1 throws here and makes the
                    // whole method return null.
                    SAccount.AccDetails.AgentId1__AD_AgentId1 = Convert.ToInt32(dr["AD_AgentId1"].ToString());
                    SAccount.Name__AM_AccName= dr["AM_AccName"].ToString();
                    lstAccount.Add(SAccount);
                }
                dr.Close();
                }

                // The accounts keep the join's row order, since the query has no ORDER BY.
                return lstAccount;
            }
            catch (System.Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #region MaxReport
        /// <summary>
        /// Reads the MaxCounter key from the section named SectionName in the company INI file and
        /// parses it as an int. For example, "15" returns 15. If the value comes back empty or
        /// non-numeric, int.Parse throws, and the catch shows and logs the message and returns 0. A
        /// null SectionName also ends in the catch, because ToString is called on it.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {
            try
            {
                string Value = INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "");
                return int.Parse(Value.ToString());

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A result of 0 means the read or parse failed, so callers cannot tell a failure
                // from a counter that is stored as 0.
                return 0;
            }
        }

        #endregion /Max Report
    }
}
