/*
 * Stores and loads purchase records in the purchase_master table over a MySQL connection that
 * objCmp opens into the shared cn field. UPdate_LRNo_Invoice writes the LR number, LR date and
 * transport name onto an existing record and returns its id. Read_JobworkNew loads a full purchase
 * header by id, joining account names and a summed metre total, then calls Read_RcvdMTrs for the
 * received quantity and Read_Transaction_Data_Purchase to add transaction data to the same object.
 * On an exception, each method builds LogMessage, shows it in a message box and writes it to the
 * exception log, then returns 0 or null instead of rethrowing.
 */
using System;
using System.Linq;

using LorraTor;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;
using System.Windows.Forms;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {

        #region Variables

        // -- methods -- //
        public long UPdate_LRNo_Invoice(BaseInvoice ObjInvoice)
        {
            // Updates the LR number, LR date and transport of the purchase_master row whose IM_Id
            // equals ObjInvoice.Id__IM_Id. It returns that id on the success path and 0 from the
            // catch block, so 0 is the value that tells the caller the update did not run.
            try
            {
                // cn is a class field, so this call replaces whatever connection the field held
                // before; the update command below is built on it.
                cn = objCmp.ConnectForReader();
                // If the LR date cannot be converted to a DateTime, the exception goes to the
                // catch block, and the method returns 0 without sending any update.
                DateTime dtlr = Convert.ToDateTime( ObjInvoice.LRDate__IM_LRDate);
                string chkday="";
                string chkminute = "";
                string chkyear= "";
                string chkmonth = ""; ;
                string chksecond= "";
                string chkhour = "";
                   // Each part is taken as plain integer text, with no zero padding and a 24-hour
                   // hour, so the parts keep their natural widths when joined below.
                   chkday = dtlr.Day.ToString();
                   chkminute = dtlr.Minute.ToString();
                    chkyear = dtlr.Year.ToString();
                    chkmonth = dtlr.Month.ToString();
                    chksecond = dtlr.Second.ToString();
                    chkhour = dtlr.Hour.ToString();
                    string lrdate = "";
                    // Joins the parts as month/day/year hour:minute:second; for example, 5 March
                    // 2021 at 14:07:09 becomes "3/5/2021 14:7:9". This text, not a DateTime, is
                    // sent as @LRDate, so MySQL's handling of that string decides what IM_LRDate
                    // receives.
                    lrdate = chkmonth + "/" + chkday + "/" + chkyear + " " + chkhour + ":" + chkminute + ":" + chksecond;
                    

                
                // The record id is joined into the SQL text, while the three edited values go
                // through parameters. Only rows with a matching IM_Id are changed.
                string sql = "update purchase_master Set IM_LRNo=@LRNo , IM_LRDate=@LRDate , IM_Transport = @Transport where IM_Id=" + ObjInvoice.Id__IM_Id;
                MySqlCommand cmd = new MySqlCommand(sql, cn);
                // A null LR number or transport name is stored as an empty string through ?? "",
                // so the columns never receive NULL from this method.
                cmd.Parameters.AddWithValue("@LRNo", ObjInvoice.LRNo__IM_LRNo ?? "");
                cmd.Parameters.AddWithValue("@LRDate", lrdate);
                cmd.Parameters.AddWithValue("@Transport", ObjInvoice.TransportName ?? "");

                // The row count returned by ExecuteNonQuery is ignored, so an id that matches no
                // row still reaches the return below as if it had been updated.
                cmd.ExecuteNonQuery();

                return ObjInvoice.Id__IM_Id;

            }
            catch (Exception e)
            {
                // LogMessage is a shared field holding the class name, method name, exception
                // message and source. MessageBox.Show blocks until the user closes it, so the log
                // entry is written only after that.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds a Purchase from the purchase_master row with the given id. The method returns
        /// null if any step throws, including any conversion of a NULL column that has no guard. If
        /// no row matches, it returns a Purchase that still has its default values, after still
        /// running the transaction read.
        /// </summary>
        public Purchase Read_JobworkNew(long Id)
        {

            try
            {
                cn = objCmp.ConnectForReader();
                // The object is created before the query, so a query that returns no rows leaves
                // it with its constructor defaults rather than null.
                Purchase ObjInvoice = new Purchase();

                // The SQL is joined from fragments, and Id appears twice: once in the metre
                // subquery and once in the master filter. Both must stay the same value for the
                // total to belong to the record.
                string sql = "";
                // Besides every master column (M.*), the select adds five aliased names: CustName,
                // SalesAccName, AgentName, TDSAcc and City. The reader below looks these up by
                // alias.
                sql += "  select M.*,Tb.*, A.AM_AccName CustName, B.AM_AccName SalesAccName , ";
                sql += " C.AM_AccName AgentName,E.AM_AccName TDSAcc,D.AD_City City ";
                // The comma list makes these inner joins. The master row comes back only if the
                // customer, sales account, agent, order-id account and the customer's
                // account_detail row all exist. If any one is missing, the loop body never runs.
                sql += "  from purchase_master M, account_master A , account_master B,account_master C,account_detail D,account_master E, ";
                // A SUM with no GROUP BY always yields one row, so this derived table does not
                // drop the master row. With no matching transactions, Mtrs is NULL, and its later
                // conversion to a double throws, so the method returns null.
                sql += "  (select sum(IT_Mtrs) Mtrs from purchase_transaction where It_Id = " +Id + ") Tb  ";
                sql += " where  M.IM_CustId=A.AM_AccId and M.IM_SalesAccId= B.AM_AccId  and M.IM_AgentId = C.AM_AccID ";
                // The account named TDSAcc is found through IM_OrderId, the same column that is
                // read into OrderId__IM_OrderId below.
                sql += " and M.IM_OrderId = E.AM_AccID  and A.AM_AccID = D.AD_AccId  ";
                sql += " and M.IM_Id = " + Id + " ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                MySqlDataReader h_Reader = cmd.ExecuteReader();
                // Each pass writes into the same object. If several rows come back, the last row's
                // values remain; if none come back, the object keeps its defaults.
                while (h_Reader.Read())
                {
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(h_Reader["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(h_Reader["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(h_Reader["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(h_Reader["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = h_Reader["IM_Type"].ToString();

                    // The reader's indexer returns DBNull.Value rather than null for a NULL
                    // column, so the empty-string test is what skips NULLs here. The property then
                    // keeps its default value.
                    if ((h_Reader["IM_TaxTypeId"] != null) && (h_Reader["IM_TaxTypeId"].ToString() != ""))
                    {
                        ObjInvoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(h_Reader["IM_TaxTypeId"].ToString());
                    }

                    if ((h_Reader["IM_InvoiceTypeId"] != null) && (h_Reader["IM_InvoiceTypeId"].ToString() != ""))
                    {
                        ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(h_Reader["IM_InvoiceTypeId"].ToString());
                    }
                    ObjInvoice.Prefix__IM_Prefix = h_Reader["IM_Prefix"].ToString();
                    ObjInvoice.Suffix__IM_Suffix = h_Reader["IM_Suffix"].ToString();
                    ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(h_Reader["IM_InvNo"].ToString());

                    // The dates use the same guard: a NULL date is left unset instead of failing.
                    // A non-NULL value is turned into text and parsed back by Convert.ToDateTime.
                    if ((h_Reader["IM_Date"] != null) && (h_Reader["IM_Date"].ToString() != ""))
                    {
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(h_Reader["IM_Date"].ToString());
                    }
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = h_Reader["IM_InvoiceNo"].ToString();

                    if ((h_Reader["IM_EntryDate"] != null) && (h_Reader["IM_EntryDate"].ToString() != ""))
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(h_Reader["IM_EntryDate"].ToString());
                    }
                    ObjInvoice.OrderNo__IM_OrderNo = h_Reader["IM_OrderNo"].ToString();

                    if ((h_Reader["IM_OrderDate"] != null) && (h_Reader["IM_OrderDate"].ToString() != ""))
                    {
                        ObjInvoice.OrderDate__IM_OrderDate = Convert.ToDateTime(h_Reader["IM_OrderDate"].ToString());
                    }
                    ObjInvoice.ChallanNo__IM_ChallanNo = h_Reader["IM_ChallanNo"].ToString();

                    if ((h_Reader["IM_ChallanDate"] != null) && (h_Reader["IM_ChallanDate"].ToString() != ""))
                    {
                        ObjInvoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(h_Reader["IM_ChallanDate"].ToString());
                    }
                    ObjInvoice.LRNo__IM_LRNo = h_Reader["IM_LRNo"].ToString();

                    if ((h_Reader["IM_LRDate"] != null) && (h_Reader["IM_LRDate"].ToString() != ""))
                    {
                        ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(h_Reader["IM_LRDate"].ToString());
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = h_Reader["IM_CustRefNo"].ToString();
                    ObjInvoice.OtherRef__IM_OtherRef = h_Reader["IM_OtherRef"].ToString();
                    ObjInvoice.BaleNo__IM_BaleNo = h_Reader["IM_BaleNo"].ToString();
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt32(h_Reader["IM_NoOfBale"].ToString());
                    ObjInvoice.CashCredit__IM_CashCredit = h_Reader["IM_CashCredit"].ToString();
                    ObjInvoice.PartyId__IM_CPartyId = Convert.ToInt32(h_Reader["IM_CPartyId"].ToString());
                    ObjInvoice.CustomerId__IM_CustId = Convert.ToInt32(h_Reader["IM_CustId"].ToString());
                    // CustName comes from the joined account_master alias A, not from
                    // purchase_master. The same holds for SalesAccName, AgentName, TDSName and
                    // City further down.
                    ObjInvoice.CustName = h_Reader["CustName"].ToString();
                    ObjInvoice.CustomerAdd__IM_CustAdd = h_Reader["IM_CustAdd"].ToString();
                    ObjInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(h_Reader["IM_SPartyId"].ToString());
                    ObjInvoice.SuppId__IM_SuppId = Convert.ToInt32(h_Reader["IM_SuppId"].ToString());
                    ObjInvoice.OrderId__IM_OrderId = Convert.ToInt64(h_Reader["IM_OrderId"].ToString());
                    ObjInvoice.TDSName = h_Reader["TDSAcc"].ToString();
                    ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(h_Reader["IM_SalesAccId"].ToString());
                    ObjInvoice.SalesAccName = h_Reader["SalesAccName"].ToString();

                    // The two tax account ids are guarded against NULL in the same way. The other
                    // account ids just below are converted without a guard and fail on NULL.
                    if ((h_Reader["IM_Tax1AccId"] != null) && (h_Reader["IM_Tax1AccId"].ToString() != ""))
                    {
                        ObjInvoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(h_Reader["IM_Tax1AccId"].ToString());
                    }

                    if ((h_Reader["IM_Tax2AccId"] != null) && (h_Reader["IM_Tax2AccId"].ToString() != ""))
                    {
                        ObjInvoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(h_Reader["IM_Tax2AccId"].ToString());
                    }

                    ObjInvoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(h_Reader["IM_SalesDrAccId"].ToString());
                    ObjInvoice.AgentId__IM_AgentId = Convert.ToInt32(h_Reader["IM_AgentId"].ToString());
                    ObjInvoice.AgentName = h_Reader["AgentName"].ToString();
                    ObjInvoice.City = h_Reader["City"].ToString();
                    ObjInvoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(h_Reader["IM_SubAgentId"].ToString());
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(h_Reader["IM_HasteId"].ToString());
                    ObjInvoice.TransportName = h_Reader["IM_Transport"].ToString();
                    ObjInvoice.From__IM_From = h_Reader["IM_From"].ToString();
                    ObjInvoice.To__IM_To = h_Reader["IM_To"].ToString();
                    ObjInvoice.DeliveryAt__IM_DeliveryAt = h_Reader["IM_DeliveryAt"].ToString();
                    ObjInvoice.Freight__IM_Freight = h_Reader["IM_Freight"].ToString();
                    ObjInvoice.Weight__IM_Weight = h_Reader["IM_Weight"].ToString();
                    ObjInvoice.Courier__IM_Courier = h_Reader["IM_Courier"].ToString();
                    ObjInvoice.Insurance__IM_Insurance = h_Reader["IM_Insurance"].ToString();
                    ObjInvoice.Rno__IM_RNo = h_Reader["IM_Rno"].ToString();
                    ObjInvoice.Remarks1__IM_Remarks1 = h_Reader["IM_Remarks1"].ToString();
                    ObjInvoice.Remarks2__IM_Remarks2 = h_Reader["IM_Remarks2"].ToString();
                    ObjInvoice.Remarks3__IM_Remarks3 = h_Reader["IM_Remarks3"].ToString();
                    ObjInvoice.Note1__IM_Note1 = h_Reader["IM_Note1"].ToString();
                    ObjInvoice.Note2__IM_Note2 = h_Reader["IM_Note2"].ToString();
                    ObjInvoice.Note3__IM_Note3 = h_Reader["IM_Note3"].ToString();
                    // From here on, each group of charges and taxes is read as a description and a
                    // percentage kept as text, plus an amount converted to double. A NULL amount
                    // stops the read, while NULL text simply becomes "".
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(h_Reader["IM_TotalAmt01"].ToString());
                    ObjInvoice.Charges01Desc__IM_Charges01Desc = h_Reader["IM_Charges01Desc"].ToString();
                    ObjInvoice.Charges01Perc__IM_Charges01Perc = h_Reader["IM_Charges01Perc"].ToString();
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(h_Reader["IM_Charges01Amt"].ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = h_Reader["IM_Charges02Desc"].ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc = h_Reader["IM_Charges02Perc"].ToString();
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(h_Reader["IM_Charges02Amt"].ToString());
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = h_Reader["IM_Charges03Desc"].ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc = h_Reader["IM_Charges03Perc"].ToString();
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(h_Reader["IM_Charges03Amt"].ToString());
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = h_Reader["IM_Charges04Desc"].ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc = h_Reader["IM_Charges04Perc"].ToString();
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(h_Reader["IM_Charges04Amt"].ToString());
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = h_Reader["IM_Charges05Desc"].ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc = h_Reader["IM_Charges05Perc"].ToString();
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(h_Reader["IM_Charges05Amt"].ToString());
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(h_Reader["IM_TotalAmt02"].ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = h_Reader["IM_Tax01Desc"].ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc = h_Reader["IM_Tax01Perc"].ToString();
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(h_Reader["IM_Tax01Amt"].ToString());
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = h_Reader["IM_Tax02Desc"].ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc = h_Reader["IM_Tax02Perc"].ToString();
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(h_Reader["IM_Tax02Amt"].ToString());
                    ObjInvoice.Tax03Des__IM_Tax03Desc = h_Reader["IM_Tax03Desc"].ToString();
                    ObjInvoice.Tax03Perc = h_Reader["IM_Tax03Perc"].ToString();
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(h_Reader["IM_Tax03Amt"].ToString());
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = h_Reader["IM_Tax04Desc"].ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc = h_Reader["IM_Tax04Perc"].ToString();
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(h_Reader["IM_Tax04Amt"].ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = h_Reader["IM_Tax05Desc"].ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc = h_Reader["IM_Tax05Perc"].ToString();
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(h_Reader["IM_Tax05Amt"].ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(h_Reader["IM_TotalAmt03"].ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = h_Reader["IM_Charges06Desc"].ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc = h_Reader["IM_Charges06Perc"].ToString();
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(h_Reader["IM_Charges06Amt"].ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = h_Reader["IM_Charges07Desc"].ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc = h_Reader["IM_Charges07Perc"].ToString();
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(h_Reader["IM_Charges07Amt"].ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = h_Reader["IM_Charges08Desc"].ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc = h_Reader["IM_Charges08Perc"].ToString();
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(h_Reader["IM_Charges08Amt"].ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = h_Reader["IM_Charges09Desc"].ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc = h_Reader["IM_Charges09Perc"].ToString();
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(h_Reader["IM_Charges09Amt"].ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = h_Reader["IM_Charges10Desc"].ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc = h_Reader["IM_Charges10Perc"].ToString();
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(h_Reader["IM_Charges10Amt"].ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(h_Reader["IM_TotalAmt04"].ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = h_Reader["IM_Tax06Desc"].ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc = h_Reader["IM_Tax06Perc"].ToString();
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(h_Reader["IM_Tax06Amt"].ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = h_Reader["IM_Tax07Desc"].ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc = h_Reader["IM_Tax07Perc"].ToString();
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(h_Reader["IM_Tax07Amt"].ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = h_Reader["IM_Tax08Desc"].ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc = h_Reader["IM_Tax08Perc"].ToString();
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(h_Reader["IM_Tax08Amt"].ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = h_Reader["IM_Tax09Desc"].ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc = h_Reader["IM_Tax09Perc"].ToString();
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(h_Reader["IM_Tax09Amt"].ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = h_Reader["IM_Tax10Desc"].ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc = h_Reader["IM_Tax10Perc"].ToString();
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(h_Reader["IM_Tax10Amt"].ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(h_Reader["IM_TotalAmt05"].ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = h_Reader["IM_Charges11Desc"].ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc = h_Reader["IM_Charges11Perc"].ToString();
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(h_Reader["IM_Charges11Amt"].ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = h_Reader["IM_Charges12Desc"].ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc = h_Reader["IM_Charges12Perc"].ToString();
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(h_Reader["IM_Charges12Amt"].ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = h_Reader["IM_Charges13Desc"].ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc = h_Reader["IM_Charges13Perc"].ToString();
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(h_Reader["IM_Charges13Amt"].ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = h_Reader["IM_Charges14Desc"].ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc = h_Reader["IM_Charges14Perc"].ToString();
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(h_Reader["IM_Charges14Amt"].ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = h_Reader["IM_Charges15Desc"].ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc = h_Reader["IM_Charges15Perc"].ToString();
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(h_Reader["IM_Charges15Amt"].ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(h_Reader["IM_TotalAmt06"].ToString());
                    // The round-off and bill amount are read without a guard. BillAmt__IM_BillAmt
                    // is used again below to work out the pending amount.
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(h_Reader["IM_RndOff"].ToString());
                    ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(h_Reader["IM_BillAmt"].ToString());
                    ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(h_Reader["IM_Chrg1Amt"].ToString());
                    ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(h_Reader["IM_Chrg2Amt"].ToString());
                    ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(h_Reader["IM_Chrg3Amt"].ToString());
                    ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(h_Reader["IM_Chrg4Amt"].ToString());
                    ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(h_Reader["IM_Chrg5Amt"].ToString());
                    ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(h_Reader["IM_Chrg6Amt"].ToString());
                    ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(h_Reader["IM_Chrg7Amt"].ToString());
                    ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(h_Reader["IM_Chrg8Amt"].ToString());
                    ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(h_Reader["IM_Chrg9Amt"].ToString());
                    ObjInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(h_Reader["IM_NetAmt"].ToString());
                    // ReceivedAmount is filled from IM_NetAmt, the same column as
                    // NetAmt__IM_NetAmt, so the two always hold the same value after this method.
                    ObjInvoice.ReceivedAmount = Convert.ToDouble(h_Reader["IM_NetAmt"].ToString());
                    // PendingAmount is the bill amount minus the net amount. For example, a bill
                    // of 1000 with a net of 850 gives 150 pending, and equal values give 0.
                    ObjInvoice.PendingAmount = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.NetAmt__IM_NetAmt;
                    // The comparison uses exact double equality. ReceivedClear is set to "T" only
                    // when the two amounts match exactly; otherwise it is left at whatever value
                    // it already had.
                    if (ObjInvoice.BillAmt__IM_BillAmt == ObjInvoice.NetAmt__IM_NetAmt)
                    {
                        ObjInvoice.ReceivedClear = "T";
                    }
                    
                    // meters

                    ObjInvoice.TotalQty = Convert.ToDouble(h_Reader["Mtrs"].ToString());
                    // The received quantity is fetched once per row from Read_RcvdMTrs with the id
                    // and prefix read above, so those two fields must be assigned before this
                    // line.
                    ObjInvoice.RcvdQty = Read_RcvdMTrs(ObjInvoice.Id__IM_Id, ObjInvoice.Prefix__IM_Prefix);
                    ObjInvoice.AddInStock__IM_AddInStock = h_Reader["IM_AddInStock"].ToString();
                    ObjInvoice.VoucherId__IM_VoucherId = Convert.ToInt64(h_Reader["IM_VoucherId"].ToString());
                    ObjInvoice.PymtDays__IM_PymtDays = Convert.ToInt32(h_Reader["IM_PymtDays"].ToString());
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = h_Reader["IM_PaymentRemarks"].ToString();
                    // The challan ids are kept as the raw text from IM_ChallanIds, with no
                    // splitting or parsing at this point.
                    ObjInvoice.ChallanId__IM_ChallanIds = h_Reader["IM_ChallanIds"].ToString();
                    ObjInvoice.Paid__IM_Paid = h_Reader["IM_Paid"].ToString();
                    ObjInvoice.Cleared__IM_Cleared = h_Reader["IM_Cleared"].ToString();
                }
                // Closing the reader frees cn, because MySQL Connector/NET allows only one open
                // data reader per connection. Any later command on cn depends on this close having
                // run first.
                h_Reader.Close();

                // The same object is passed by ref, together with the id the caller supplied
                // rather than the id read from the row. This call runs even when the header query
                // returned no row.
                Read_Transaction_Data_Purchase(ref ObjInvoice, Id);

                return ObjInvoice;
            }
            catch (Exception e)
            {
                // The logging pattern matches the update method's, but the return here is null, so
                // callers must check for null before using the result.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
    }
}
