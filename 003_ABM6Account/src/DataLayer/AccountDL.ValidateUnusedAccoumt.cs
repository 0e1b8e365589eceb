/*
 * Decides whether an account id can be treated as unused by running a fixed sequence of count
 * queries against MySQL, one table per step. One step requires a match, an account_master row for
 * the current year; every other step requires the count to be zero. The first failing step returns
 * false at once, so later queries never run. The connection, the company object (objCmp),
 * LogMessage and oGlobal are fields shared with the rest of the partial AccountDL class. Any
 * exception is shown in a message box, written to the exception log and turned into false.
 */
using System;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;

namespace ABM6_Account.DataLayer
{
    public partial class AccountDL
    {
        /// <summary>
        /// Returns true only when Id has an account_master row for objCmp.CurrentYear and zero
        /// matching rows in vouchers, account_detail, vehicle and the six transaction master
        /// tables. For example, an Id that appears on one voucher returns false after the first
        /// query, and none of the other queries is sent.
        /// </summary>
        public bool ValidateUnusedAccoumt(long Id)
        {
            // Opening connections, running the queries and parsing the counts all sit inside the
            // try, so any failure ends in the catch and returns false instead of reaching the
            // caller.
            try
            {
                // Each failing branch returns false directly and never changes bResult, so
                // reaching the final return means every check passed.
                bool bResult = true;
                // cn is a shared field. Each step that calls ConnectForReader replaces it before
                // building its command, and steps that don't call it run on whatever cn already
                // holds.
                cn = objCmp.ConnectForReader();  
                // Counts vouchers that name the account on either side, V_AccId or V_Acc2Id. Id is
                // concatenated straight into the SQL text, quoted in the first comparison and bare
                // in the second.
                string sqlCmd = "select count(*) from vouchers where V_AccId='" + Id + "' or V_Acc2Id = " + Id;
                MySqlCommand cmd = new MySqlCommand(sqlCmd, cn);
                // ExecuteScalar yields the single count value, which is converted through ToString
                // and int.Parse. A null result or an unparsable value throws and lands in the
                // catch.
                int Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                // Unlike the other checks, this one fails when the count is zero: the account must
                // exist in account_master for objCmp.CurrentYear. For example, Id 42 with no row
                // for the current year returns false even if nothing references it. This step runs
                // on the connection opened for the vouchers query.
                sqlCmd = "select count(*) from account_master where AM_Year='" + objCmp.CurrentYear + "' and  AM_AccId ='" + Id + "'";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count > 0)
                    bResult = true;
                else
                    return bResult = false;

                cn = objCmp.ConnectForReader();  
                // Fails if any account_detail row names the account in AD_agentId1 or
                // AD_TransportId.
                sqlCmd = "select count(*) from  account_detail where AD_agentId1='" + Id + "'   or AD_TransportId = " + Id;
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                cn = objCmp.ConnectForReader();  
                // Fails if any vehicle row has this account as V_OwnerId.
                sqlCmd = "select count(*) from  vehicle where  V_OwnerId = " + Id + " ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                cn = objCmp.ConnectForReader();  
                // Builds one OR-chained count over invoice_master covering the tax type, invoice
                // type, party, customer, supplier, sales account, agent, salesman, sub-agent,
                // haste, order and transport columns. The appended lines add fifteen charge
                // columns, ten tax columns and the round-off column, so a match in any single
                // column fails the check.
                sqlCmd = "select count(*) from invoice_master  where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id + " or IM_AgentId = " + Id + " or IM_SalesManId='" + Id + "'  or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id + " or IM_TransportId = " + Id;
                // Each appended fragment starts with a space, so the first Or is separated from
                // the previous condition. Some Or keywords follow a closing quote with no space
                // between them.
                sqlCmd += " Or IM_Charges01AccId ='" + Id + "' Or IM_Charges02AccId ='" + Id + "' Or IM_Charges03AccId ='" + Id + "'Or IM_Charges04AccId ='" + Id + "'Or IM_Charges05AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges06AccId ='" + Id + "' Or IM_Charges07AccId ='" + Id + "' Or IM_Charges08AccId ='" + Id + "'Or IM_Charges09AccId ='" + Id + "'Or IM_Charges10AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges11AccId ='" + Id + "' Or IM_Charges12AccId ='" + Id + "' Or IM_Charges13AccId ='" + Id + "'Or IM_Charges14AccId ='" + Id + "'Or IM_Charges15AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Tax01AccId ='" + Id + "' Or IM_Tax02AccId ='" + Id + "' Or IM_Tax03AccId ='" + Id + "' Or IM_Tax04AccId ='" + Id + "' Or IM_Tax05AccId ='" + Id + "'";
                sqlCmd += " Or IM_Tax06AccId ='" + Id + "' Or IM_Tax07AccId ='" + Id + "' Or IM_Tax08AccId ='" + Id + "' Or IM_Tax09AccId ='" + Id + "' Or IM_Tax10AccId ='" + Id + "'";
                sqlCmd += " Or IM_RndOffAccId ='" + Id + "' ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                cn = objCmp.ConnectForReader();  
                // challan_master is queried with the same IM_-prefixed condition as
                // invoice_master; only the table name differs.
                sqlCmd = "select count(*) from challan_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id + " or IM_AgentId = " + Id + " or IM_SalesManId='" + Id + "'  or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id + "  or IM_TransportId = " + Id;
                sqlCmd += " Or IM_Charges01AccId ='" + Id + "' Or IM_Charges02AccId ='" + Id + "' Or IM_Charges03AccId ='" + Id + "'Or IM_Charges04AccId ='" + Id + "'Or IM_Charges05AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges06AccId ='" + Id + "' Or IM_Charges07AccId ='" + Id + "' Or IM_Charges08AccId ='" + Id + "'Or IM_Charges09AccId ='" + Id + "'Or IM_Charges10AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges11AccId ='" + Id + "' Or IM_Charges12AccId ='" + Id + "' Or IM_Charges13AccId ='" + Id + "'Or IM_Charges14AccId ='" + Id + "'Or IM_Charges15AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Tax01AccId ='" + Id + "' Or IM_Tax02AccId ='" + Id + "' Or IM_Tax03AccId ='" + Id + "' Or IM_Tax04AccId ='" + Id + "' Or IM_Tax05AccId ='" + Id + "'";
                sqlCmd += " Or IM_Tax06AccId ='" + Id + "' Or IM_Tax07AccId ='" + Id + "' Or IM_Tax08AccId ='" + Id + "' Or IM_Tax09AccId ='" + Id + "' Or IM_Tax10AccId ='" + Id + "'";
                sqlCmd += " Or IM_RndOffAccId ='" + Id + "' ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                cn = objCmp.ConnectForReader();  
                // order_master uses the same IM_ column condition as the invoice and challan
                // steps.
                sqlCmd = "select count(*) from order_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id + " or IM_AgentId = " + Id + " or IM_SalesManId='" + Id + "'  or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id + "  or IM_TransportId = " + Id;
                sqlCmd += " Or IM_Charges01AccId ='" + Id + "' Or IM_Charges02AccId ='" + Id + "' Or IM_Charges03AccId ='" + Id + "'Or IM_Charges04AccId ='" + Id + "'Or IM_Charges05AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges06AccId ='" + Id + "' Or IM_Charges07AccId ='" + Id + "' Or IM_Charges08AccId ='" + Id + "'Or IM_Charges09AccId ='" + Id + "'Or IM_Charges10AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges11AccId ='" + Id + "' Or IM_Charges12AccId ='" + Id + "' Or IM_Charges13AccId ='" + Id + "'Or IM_Charges14AccId ='" + Id + "'Or IM_Charges15AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Tax01AccId ='" + Id + "' Or IM_Tax02AccId ='" + Id + "' Or IM_Tax03AccId ='" + Id + "' Or IM_Tax04AccId ='" + Id + "' Or IM_Tax05AccId ='" + Id + "'";
                sqlCmd += " Or IM_Tax06AccId ='" + Id + "' Or IM_Tax07AccId ='" + Id + "' Or IM_Tax08AccId ='" + Id + "' Or IM_Tax09AccId ='" + Id + "' Or IM_Tax10AccId ='" + Id + "'";
                sqlCmd += " Or IM_RndOffAccId ='" + Id + "' ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                cn = objCmp.ConnectForReader();  
                // purchase_master follows the same pattern. Its charge-column fragments begin at
                // IM_Charges06AccId, followed by the tax and round-off columns.
                sqlCmd = "select count(*) from purchase_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id + " or IM_AgentId = " + Id + " or IM_SalesManId='" + Id + "'  or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id + "  or IM_TransportId = " + Id;
                sqlCmd += " Or IM_Charges06AccId ='" + Id + "' Or IM_Charges07AccId ='" + Id + "' Or IM_Charges08AccId ='" + Id + "'Or IM_Charges09AccId ='" + Id + "'Or IM_Charges10AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges11AccId ='" + Id + "' Or IM_Charges12AccId ='" + Id + "' Or IM_Charges13AccId ='" + Id + "'Or IM_Charges14AccId ='" + Id + "'Or IM_Charges15AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Tax01AccId ='" + Id + "' Or IM_Tax02AccId ='" + Id + "' Or IM_Tax03AccId ='" + Id + "' Or IM_Tax04AccId ='" + Id + "' Or IM_Tax05AccId ='" + Id + "'";
                sqlCmd += " Or IM_Tax06AccId ='" + Id + "' Or IM_Tax07AccId ='" + Id + "' Or IM_Tax08AccId ='" + Id + "' Or IM_Tax09AccId ='" + Id + "' Or IM_Tax10AccId ='" + Id + "'";
                sqlCmd += " Or IM_RndOffAccId ='" + Id + "' ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                // This step does not call ConnectForReader. It runs on the connection left in cn
                // by the purchase_master step.
                sqlCmd = "select count(*) from jobwork_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id + " or IM_AgentId = " + Id + " or IM_SalesManId='" + Id + "'  or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id + "  or IM_TransportId = " + Id;
                sqlCmd += " Or IM_Charges01AccId ='" + Id + "' Or IM_Charges02AccId ='" + Id + "' Or IM_Charges03AccId ='" + Id + "'Or IM_Charges04AccId ='" + Id + "'Or IM_Charges05AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges06AccId ='" + Id + "' Or IM_Charges07AccId ='" + Id + "' Or IM_Charges08AccId ='" + Id + "'Or IM_Charges09AccId ='" + Id + "'Or IM_Charges10AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges11AccId ='" + Id + "' Or IM_Charges12AccId ='" + Id + "' Or IM_Charges13AccId ='" + Id + "'Or IM_Charges14AccId ='" + Id + "'Or IM_Charges15AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Tax01AccId ='" + Id + "' Or IM_Tax02AccId ='" + Id + "' Or IM_Tax03AccId ='" + Id + "' Or IM_Tax04AccId ='" + Id + "' Or IM_Tax05AccId ='" + Id + "'";
                sqlCmd += " Or IM_Tax06AccId ='" + Id + "' Or IM_Tax07AccId ='" + Id + "' Or IM_Tax08AccId ='" + Id + "' Or IM_Tax09AccId ='" + Id + "' Or IM_Tax10AccId ='" + Id + "'";
                sqlCmd += " Or IM_RndOffAccId ='" + Id + "' ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                // The last check, over purchasechallan_master, also runs on that same connection.
                sqlCmd = "select count(*) from purchasechallan_master where IM_TaxTypeId='" + Id + "' Or IM_InvoiceTypeId ='" + Id + "' or IM_CPartyId = " + Id + " or IM_CustId = " + Id + " or IM_SPartyId = " + Id + " or IM_SuppId = " + Id + " or  IM_SalesAccId = " + Id + " or IM_AgentId = " + Id + " or IM_SalesManId='" + Id + "'  or IM_SubAgentId = " + Id + " or IM_HasteId = " + Id + " or IM_OrderId = " + Id + "  or IM_TransportId = " + Id;
                sqlCmd += " Or IM_Charges01AccId ='" + Id + "' Or IM_Charges02AccId ='" + Id + "' Or IM_Charges03AccId ='" + Id + "'Or IM_Charges04AccId ='" + Id + "'Or IM_Charges05AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges06AccId ='" + Id + "' Or IM_Charges07AccId ='" + Id + "' Or IM_Charges08AccId ='" + Id + "'Or IM_Charges09AccId ='" + Id + "'Or IM_Charges10AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Charges11AccId ='" + Id + "' Or IM_Charges12AccId ='" + Id + "' Or IM_Charges13AccId ='" + Id + "'Or IM_Charges14AccId ='" + Id + "'Or IM_Charges15AccId ='" + Id + "' ";
                sqlCmd += " Or IM_Tax01AccId ='" + Id + "' Or IM_Tax02AccId ='" + Id + "' Or IM_Tax03AccId ='" + Id + "' Or IM_Tax04AccId ='" + Id + "' Or IM_Tax05AccId ='" + Id + "'";
                sqlCmd += " Or IM_Tax06AccId ='" + Id + "' Or IM_Tax07AccId ='" + Id + "' Or IM_Tax08AccId ='" + Id + "' Or IM_Tax09AccId ='" + Id + "' Or IM_Tax10AccId ='" + Id + "'";
                sqlCmd += " Or IM_RndOffAccId ='" + Id + "' ";
                cmd = new MySqlCommand(sqlCmd, cn);
                Count = int.Parse(cmd.ExecuteScalar().ToString());
                if (Count == 0)
                    bResult = true;
                else
                    return bResult = false;

                // Reached only when every zero-count check passed and the account_master row
                // exists, so bResult is true here.
                return bResult;
            }
            catch (Exception Ex)
            {
                // The log text joins the runtime class name, this method's name, the exception
                // message and its Source, with tildes as separators.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the log write on the next line happens only after
                // the user dismisses the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure is reported with the same false value that means the account is in
                // use, so the return value alone does not show which case occurred.
                return false;
            }
        }
    }
}
