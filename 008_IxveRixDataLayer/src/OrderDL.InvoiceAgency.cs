/*
 * Loads one order with its header, line items and cleared state from MySQL for printing, plus one
 * numeric report setting from the company INI file. Read_Invoice_Agency maps the order_master row
 * for an id onto a Defination.Order, resolves six party and agent ids to names through
 * GetAgentName, closes its reader and then passes the same object to Read_Transaction_Data_Invoice
 * to be filled further. ReadInvoiceItem builds the order_transaction rows for an id into a list in
 * serial-number order, with item names from GetItemName. Each database method first reassigns the
 * shared cn field from objCmp.ConnectForReader(0). On any exception each method writes the shared
 * LogMessage field, shows it in a modal message box, logs it, and returns null, 0 or false.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using System.Windows;
using ClassLibrary1;

namespace IxveRix.DataLayer
{
    public partial class OrderDL
    {
        #region Methods

        #region ReadMethods

        
        #region Agency Order

        #region Read Methods For Print

        /// <summary>
        /// Returns a new Order even when no order_master row matches Id: the loop body never runs,
        /// every property keeps its default, and the transaction read still runs. Callers must
        /// therefore treat null as "failed" and an Order with default values as "not found", not
        /// the other way round.
        /// </summary>
        public Defination.Order Read_Invoice_Agency(Int64 Id)
        {
            // Declared outside the try so the catch block can see it and close a reader left open
            // by a failure part-way through the row.
            MySqlDataReader objReader = null;
            try
            {
                // Replaces the shared cn field. Other methods of this class that use cn afterwards
                // see this connection.
                cn = objCmp.ConnectForReader(0);
                string selectQry = "";
                Defination.Order obj_Order = new Defination.Order();
                // The id is joined straight into the SQL text. Because it is an Int64, the text
                // always holds a plain integer.
                selectQry = "select * from order_master where IM_Id=" + Id + "";

                MySqlCommand myCmd = new MySqlCommand(selectQry, cn);
                objReader = myCmd.ExecuteReader();

                // A while loop, not a single Read. If the query returned more than one row, each
                // row would overwrite the same object, and the last row's values would win.
                while (objReader.Read())
                {
                    obj_Order.Id__IM_Id = Convert.ToInt64(objReader["IM_Id"].ToString());
                    obj_Order.MacId__IM_MacId = Convert.ToInt32(objReader["IM_MacId"].ToString());
                    obj_Order.RecordId__IM_RecId = Convert.ToInt32(objReader["IM_RecId"].ToString());
                    obj_Order.UserId__IM_UserId = Convert.ToInt32(objReader["IM_UserId"].ToString());
                    obj_Order.Type__IM_Type = objReader["IM_Type"].ToString();
                    obj_Order.Prefix__IM_Prefix = objReader["IM_Prefix"].ToString();
                    obj_Order.Suffix__IM_Suffix = objReader["IM_Suffix"].ToString();
                    obj_Order.InvNo__IM_InvNo = Convert.ToInt32(objReader["IM_InvNo"].ToString());
                    // The != null test never filters anything, because the reader returns DBNull
                    // rather than null for a NULL column. The empty-string test is the one that
                    // skips NULL dates, which leaves Date__IM_Date at its default DateTime. The
                    // other four date columns below use the same guard.
                    if (objReader["IM_Date"] != null && objReader["IM_Date"].ToString() != "")
                    {
                        obj_Order.Date__IM_Date = Convert.ToDateTime(objReader["IM_Date"].ToString());
                    }
                    obj_Order.InvoiceNumber__IM_InvoiceNo = objReader["IM_InvoiceNo"].ToString();
                    if (objReader["IM_EntryDate"] != null && objReader["IM_EntryDate"].ToString() != "")
                    {
                        obj_Order.EntryDate__IM_EntryDate = Convert.ToDateTime(objReader["IM_EntryDate"].ToString());
                    }
                    obj_Order.OrderNo__IM_OrderNo = objReader["IM_OrderNo"].ToString();
                    if (objReader["IM_OrderDate"] != null && objReader["IM_OrderDate"].ToString() != "")
                    {
                        obj_Order.OrderDate__IM_OrderDate = Convert.ToDateTime(objReader["IM_OrderDate"].ToString());
                    }
                    obj_Order.ChallanNo__IM_ChallanNo = objReader["IM_ChallanNo"].ToString();
                    if (objReader["IM_ChallanDate"] != null && objReader["IM_ChallanDate"].ToString() != "")
                    {
                        obj_Order.ChallanDate__IM_ChallanDate = Convert.ToDateTime(objReader["IM_ChallanDate"].ToString());
                    }
                    obj_Order.LRNo__IM_LRNo = objReader["IM_LRNo"].ToString();
                    if (objReader["IM_LRDate"] != null && objReader["IM_LRDate"].ToString() != "")
                    {
                        obj_Order.LRDate__IM_LRDate = Convert.ToDateTime(objReader["IM_LRDate"].ToString());
                    }
                    obj_Order.CustRefNo__IM_CustRefNo = objReader["IM_CustRefNo"].ToString();
                    obj_Order.OtherRef__IM_OtherRef = objReader["IM_OtherRef"].ToString();
                    obj_Order.BaleNo__IM_BaleNo = objReader["IM_BaleNo"].ToString();
                    obj_Order.NoOFBale__IM_NoOfBale = Convert.ToInt32(objReader["IM_NoOfBale"].ToString());
                    obj_Order.CashCredit__IM_CashCredit = objReader["IM_CashCredit"].ToString();
                    obj_Order.PartyId__IM_CPartyId = Convert.ToInt32(objReader["IM_CPartyId"].ToString());
                    // The name is looked up while objReader is still open, once per id field. A
                    // row costs six GetAgentName calls: customer party, customer, supplier party,
                    // supplier, agent and haste. SubAgentId is stored as an id only.
                    obj_Order.PartyNameCustomer = GetAgentName(obj_Order.PartyId__IM_CPartyId);
                    obj_Order.CustomerId__IM_CustId = Convert.ToInt32(objReader["IM_CustId"].ToString());
                    obj_Order.CustName = GetAgentName(obj_Order.CustomerId__IM_CustId);
                    obj_Order.CustomerAdd__IM_CustAdd = objReader["IM_CustAdd"].ToString();
                    obj_Order.SuppPartyId__IM_SPartyId = Convert.ToInt32(objReader["IM_SPartyId"].ToString());
                    obj_Order.PartyNameSupplier = GetAgentName(obj_Order.SuppPartyId__IM_SPartyId);
                    obj_Order.SuppId__IM_SuppId = Convert.ToInt32(objReader["IM_SuppId"].ToString());
                    obj_Order.SupplierName = GetAgentName(obj_Order.SuppId__IM_SuppId);
                    obj_Order.SalesAccId__IM_SalesAccId = Convert.ToInt32(objReader["IM_SalesAccId"].ToString());
                    obj_Order.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(objReader["IM_SalesDrAccId"].ToString());
                    obj_Order.AgentId__IM_AgentId = Convert.ToInt32(objReader["IM_AgentId"].ToString());
                    obj_Order.AgentName = GetAgentName(obj_Order.AgentId__IM_AgentId);
                    obj_Order.SubAgentId__IM_SubAgentId = Convert.ToInt32(objReader["IM_SubAgentId"].ToString());
                    obj_Order.HasteId__IM_HasteId = Convert.ToInt32(objReader["IM_HasteId"].ToString());
                    obj_Order.HasteName = GetAgentName(obj_Order.HasteId__IM_HasteId);
                    obj_Order.TransportName__IM_Transport = objReader["IM_Transport"].ToString();
                    obj_Order.From__IM_From = objReader["IM_From"].ToString();
                    obj_Order.To__IM_To = objReader["IM_To"].ToString();
                    obj_Order.DeliveryAt__IM_DeliveryAt = objReader["IM_DeliveryAt"].ToString();
                    obj_Order.Freight__IM_Freight = objReader["IM_Freight"].ToString();
                    obj_Order.Weight__IM_Weight = objReader["IM_Weight"].ToString();
                    obj_Order.Courier__IM_Courier = objReader["IM_Courier"].ToString();
                    obj_Order.Insurance__IM_Insurance = objReader["IM_Insurance"].ToString();
                    obj_Order.Rno__IM_RNo = objReader["IM_Rno"].ToString();
                    obj_Order.Remarks1__IM_Remarks1 = objReader["IM_Remarks1"].ToString();
                    obj_Order.Remarks2__IM_Remarks2 = objReader["IM_Remarks2"].ToString();
                    obj_Order.Remarks3__IM_Remarks3 = objReader["IM_Remarks3"].ToString();
                    obj_Order.Note1__IM_Note1 = objReader["IM_Note1"].ToString();
                    obj_Order.Note2__IM_Note2 = objReader["IM_Note2"].ToString();
                    obj_Order.Note3__IM_Note3 = objReader["IM_Note3"].ToString();
                    // The money fields follow a fixed layout: TotalAmt01, then charges 01–05,
                    // TotalAmt02, taxes 01–05, TotalAmt03, charges 06–10, TotalAmt04, taxes 06–10,
                    // TotalAmt05, charges 11–15, TotalAmt06, then round-off and bill amount. Each
                    // stored total is copied as it is and never recomputed from its parts.
                    obj_Order.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(objReader["IM_TotalAmt01"].ToString());
                    obj_Order.Charges01Desc__IM_Charges01Desc = objReader["IM_Charges01Desc"].ToString();
                    obj_Order.Charges01Perc__IM_Charges01Perc = objReader["IM_Charges01Perc"].ToString();
                    obj_Order.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(objReader["IM_Charges01Amt"].ToString());
                    obj_Order.Charges02Desc__IM_Charges02Desc = objReader["IM_Charges02Desc"].ToString();
                    obj_Order.Charges02Perc__IM_Charges02Perc = objReader["IM_Charges02Perc"].ToString();
                    obj_Order.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(objReader["IM_Charges02Amt"].ToString());
                    obj_Order.Charges03Desc__IM_Charges03Desc = objReader["IM_Charges03Desc"].ToString();
                    obj_Order.Charges03Perc__IM_Charges03Perc = objReader["IM_Charges03Perc"].ToString();
                    obj_Order.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(objReader["IM_Charges03Amt"].ToString());
                    obj_Order.Charges04Desc__IM_Charges04Desc = objReader["IM_Charges04Desc"].ToString();
                    obj_Order.Charges04Perc__IM_Charges04Perc = objReader["IM_Charges04Perc"].ToString();
                    obj_Order.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(objReader["IM_Charges04Amt"].ToString());
                    obj_Order.Charges05Desc__IM_Charges05Desc = objReader["IM_Charges05Desc"].ToString();
                    obj_Order.Charges05Perc__IM_Charges05Perc = objReader["IM_Charges05Perc"].ToString();
                    obj_Order.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(objReader["IM_Charges05Amt"].ToString());
                    obj_Order.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(objReader["IM_TotalAmt02"].ToString());
                    obj_Order.Tax01Desc__IM_Tax01Desc = objReader["IM_Tax01Desc"].ToString();
                    obj_Order.Tax01Perc__IM_Tax01Perc = objReader["IM_Tax01Perc"].ToString();
                    obj_Order.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(objReader["IM_Tax01Amt"].ToString());
                    obj_Order.Tax02Desc__IM_Tax02Desc = objReader["IM_Tax02Desc"].ToString();
                    obj_Order.Tax02Perc__IM_Tax02Perc = objReader["IM_Tax02Perc"].ToString();
                    obj_Order.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(objReader["IM_Tax02Amt"].ToString());
                    obj_Order.Tax03Des__IM_Tax03Desc = objReader["IM_Tax03Desc"].ToString();
                    obj_Order.Tax03Perc__IM_Tax03Perc = objReader["IM_Tax03Perc"].ToString();
                    obj_Order.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(objReader["IM_Tax03Amt"].ToString());
                    obj_Order.Tax04Desc__IM_Tax04Desc = objReader["IM_Tax04Desc"].ToString();
                    obj_Order.Tax04Perc__IM_Tax04Perc = objReader["IM_Tax04Perc"].ToString();
                    obj_Order.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(objReader["IM_Tax04Amt"].ToString());
                    obj_Order.Tax05Desc__IM_Tax05Desc = objReader["IM_Tax05Desc"].ToString();
                    obj_Order.Tax05Perc__IM_Tax05Perc = objReader["IM_Tax05Perc"].ToString();
                    obj_Order.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(objReader["IM_Tax05Amt"].ToString());
                    obj_Order.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(objReader["IM_TotalAmt03"].ToString());
                    obj_Order.Charges06Desc__IM_Charges06Desc = objReader["IM_Charges06Desc"].ToString();
                    obj_Order.Charges06Perc__IM_Charges06Perc = objReader["IM_Charges06Perc"].ToString();
                    obj_Order.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(objReader["IM_Charges06Amt"].ToString());
                    obj_Order.Charges07Desc__IM_Charges07Desc = objReader["IM_Charges07Desc"].ToString();
                    obj_Order.Charges07Perc__IM_Charges07Perc = objReader["IM_Charges07Perc"].ToString();
                    obj_Order.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(objReader["IM_Charges07Amt"].ToString());
                    obj_Order.Charges08Desc__IM_Charges08Desc = objReader["IM_Charges08Desc"].ToString();
                    obj_Order.Charges08Perc__IM_Charges08Perc = objReader["IM_Charges08Perc"].ToString();
                    obj_Order.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(objReader["IM_Charges08Amt"].ToString());
                    obj_Order.Charges09Desc__IM_Charges09Desc = objReader["IM_Charges09Desc"].ToString();
                    obj_Order.Charges09Perc__IM_Charges09Perc = objReader["IM_Charges09Perc"].ToString();
                    obj_Order.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(objReader["IM_Charges09Amt"].ToString());
                    obj_Order.Charges10Desc__IM_Charges10Desc = objReader["IM_Charges10Desc"].ToString();
                    obj_Order.Charges10Perc__IM_Charges10Perc = objReader["IM_Charges10Perc"].ToString();
                    obj_Order.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(objReader["IM_Charges10Amt"].ToString());
                    obj_Order.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(objReader["IM_TotalAmt04"].ToString());
                    // These five description setters start with a lower-case "tax", unlike the
                    // Perc and Amt setters next to them. Use the names exactly as written when
                    // changing these assignments.
                    obj_Order.tax06Desc__IM_Tax06Desc = objReader["IM_Tax06Desc"].ToString();
                    obj_Order.Tax06Perc__IM_Tax06Perc = objReader["IM_Tax06Perc"].ToString();
                    obj_Order.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(objReader["IM_Tax06Amt"].ToString());
                    obj_Order.tax07Desc__IM_Tax07Desc = objReader["IM_Tax07Desc"].ToString();
                    obj_Order.Tax07Perc__IM_Tax07Perc = objReader["IM_Tax07Perc"].ToString();
                    obj_Order.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(objReader["IM_Tax07Amt"].ToString());
                    obj_Order.tax08Desc__IM_Tax08Desc = objReader["IM_Tax08Desc"].ToString();
                    obj_Order.Tax08Perc__IM_Tax08Perc = objReader["IM_Tax08Perc"].ToString();
                    obj_Order.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(objReader["IM_Tax08Amt"].ToString());
                    obj_Order.tax09Desc__IM_Tax09Desc = objReader["IM_Tax09Desc"].ToString();
                    obj_Order.Tax09Perc__IM_Tax09Perc = objReader["IM_Tax09Perc"].ToString();
                    obj_Order.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(objReader["IM_Tax09Amt"].ToString());
                    obj_Order.tax10Desc__IM_Tax10Desc = objReader["IM_Tax10Desc"].ToString();
                    obj_Order.Tax10Perc__IM_Tax10Perc = objReader["IM_Tax10Perc"].ToString();
                    obj_Order.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(objReader["IM_Tax10Amt"].ToString());
                    obj_Order.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(objReader["IM_TotalAmt05"].ToString());
                    obj_Order.Charges11Desc__IM_Charges11Desc = objReader["IM_Charges11Desc"].ToString();
                    obj_Order.Charges11Perc__IM_Charges11Perc = objReader["IM_Charges11Perc"].ToString();
                    obj_Order.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(objReader["IM_Charges11Amt"].ToString());
                    obj_Order.Charges12Desc__IM_Charges12Desc = objReader["IM_Charges12Desc"].ToString();
                    obj_Order.Charges12Perc__IM_Charges12Perc = objReader["IM_Charges12Perc"].ToString();
                    obj_Order.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(objReader["IM_Charges12Amt"].ToString());
                    obj_Order.Charges13Desc__IM_Charges13Desc = objReader["IM_Charges13Desc"].ToString();
                    obj_Order.Charges13Perc__IM_Charges13Perc = objReader["IM_Charges13Perc"].ToString();
                    obj_Order.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(objReader["IM_Charges13Amt"].ToString());
                    obj_Order.Charges14Desc__IM_Charges14Desc = objReader["IM_Charges14Desc"].ToString();
                    obj_Order.Charges14Perc__IM_Charges14Perc = objReader["IM_Charges14Perc"].ToString();
                    obj_Order.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(objReader["IM_Charges14Amt"].ToString());
                    obj_Order.Charges15Desc__IM_Charges15Desc = objReader["IM_Charges15Desc"].ToString();
                    obj_Order.Charges15Perc__IM_Charges15Perc = objReader["IM_Charges15Perc"].ToString();
                    obj_Order.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(objReader["IM_Charges15Amt"].ToString());
                    obj_Order.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(objReader["IM_TotalAmt06"].ToString());
                    obj_Order.RoundOff__IM_RndOff = Convert.ToDouble(objReader["IM_RndOff"].ToString());
                    obj_Order.BillAmt__IM_BillAmt = Convert.ToDouble(objReader["IM_BillAmt"].ToString());
                    obj_Order.AddInStock__IM_AddInStock = objReader["IM_AddInStock"].ToString();
                    // VoucherId is read as Int64 like the order id, while the other id columns
                    // here are read as Int32.
                    obj_Order.VoucherId__IM_VoucherId = Convert.ToInt64(objReader["IM_VoucherId"].ToString());
                    obj_Order.PymtDays__IM_PymtDays = Convert.ToInt32(objReader["IM_PymtDays"].ToString());
                    obj_Order.PaymentRemarks__IM_PaymentRemarks = objReader["IM_PaymentRemarks"].ToString();
                    // IM_ChallanIds is copied as one unparsed string. Any list it holds stays in
                    // whatever text form the column stores.
                    obj_Order.ChallanId__IM_ChallanIds = objReader["IM_ChallanIds"].ToString();
                    obj_Order.Paid__IM_Paid = objReader["IM_Paid"].ToString();
                    obj_Order.Cleared__IM_Cleared = objReader["IM_Cleared"].ToString();
                }
                // The reader must be closed before the follow-up read. MySQL Connector/NET allows
                // only one open data reader per connection, and on success this is the only place
                // objReader is closed.
                objReader.Close();

                // The order is passed by ref, so the callee can fill it in place or replace the
                // reference. The method returns whatever obj_Order points to after the call. If
                // the callee throws, the catch below returns null, even though the header was
                // read.
                Read_Transaction_Data_Invoice(ref obj_Order, Id);

                return obj_Order;
            }
            catch (Exception ex)
            {
                // The IsClosed check stops a second Close when the failure happened after the
                // Close call, for example inside Read_Transaction_Data_Invoice.
                if (objReader != null && !objReader.IsClosed) objReader.Close();
                // Builds text such as "Err ~ OrderDL ~  Read_Invoice_Agency()  :   <message>
                // Source : <source>". GetType() gives the runtime type, so a subclass instance
                // would report its own name.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal. The exception is written to the log only after the
                // user dismisses the dialog.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Reads the integer "MaxCounter" from the section named SectionName in the company INI
        /// file given by oGlobal.CompanyIni. The string "20" is passed as the call's final
        /// argument.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {

            try
            {
                string iResult = INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "20");
                // Whatever text INIRead returns is parsed with int.Parse. Empty or non-numeric
                // text, or a value outside the int range, throws and lands in the catch, which
                // returns 0.
                return int.Parse(iResult.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A result of 0 means either a stored value of 0 or a failure. A caller can tell
                // the two apart only from the message box and the log.
                return 0;
            }


        }
        /// <summary>
        /// Returns one OrderTransaction per order_transaction row whose IT_Id equals Id. The ItemId
        /// parameter is not used in the query, so all rows for the order come back. No matching
        /// rows gives an empty list, and a failure gives null.
        /// </summary>
        public List<Defination.OrderTransaction> ReadInvoiceItem(Int64 Id, int ItemId)
        {
            MySqlDataReader objReader = null;
            try
            {
                // Reassigns the shared cn field, just as the header read does.
                cn = objCmp.ConnectForReader(0);

                string selectQry;
                List<Defination.OrderTransaction> obj_trans = new List<Defination.OrderTransaction>();
                // Sorting by IT_SrNo makes the list order follow each line's serial number rather
                // than the storage order of the rows.
                selectQry = "select * from order_transaction where IT_Id=" + Id + " order by IT_SrNo";

                MySqlCommand myCmd = new MySqlCommand(selectQry, cn);
                objReader = myCmd.ExecuteReader();

                while (objReader.Read())
                {
                    Defination.OrderTransaction objClsTrans = new Defination.OrderTransaction();
                    objClsTrans.Id__IT_Id = Convert.ToInt64(objReader["IT_Id"].ToString());
                    objClsTrans.SrNo__IT_SrNo = Convert.ToInt32(objReader["IT_SrNo"].ToString());
                    objClsTrans.ItemId__IT_ItemId = Convert.ToInt32(objReader["IT_ItemId"].ToString());
                    int ItmId = objClsTrans.ItemId__IT_ItemId;
                    // GetItemName is called once per line, while objReader is still open. Its
                    // result is turned into text for ItemName.
                    var ItmName = GetItemName(ItmId);
                    objClsTrans.ItemName = ItmName.ToString();
                    objClsTrans.Pcs__IT_Pcs = Convert.ToDouble(objReader["IT_Pcs"].ToString());
                    objClsTrans.Cut__IT_Cut = Convert.ToDouble(objReader["IT_Cut"].ToString());
                    objClsTrans.Mtrs__IT_Mtrs = Convert.ToDouble(objReader["IT_Mtrs"].ToString());
                    objClsTrans.RateType__IT_RateType = objReader["IT_RateType"].ToString();
                    objClsTrans.InvQty__IT_InvQty = Convert.ToDouble(objReader["IT_InvQty"].ToString());
                    objClsTrans.StockQty__IT_StockQty = Convert.ToDouble(objReader["IT_StockQty"].ToString());
                    objClsTrans.Rate__IT_Rate = Convert.ToDouble(objReader["IT_Rate"].ToString());
                    objClsTrans.SubTotal__IT_SubTotal = Convert.ToDouble(objReader["IT_SubTotal"].ToString());
                    objClsTrans.Desc1__IT_Desc1 = objReader["IT_Desc1"].ToString();
                    objClsTrans.Desc2__IT_Desc2 = objReader["IT_Desc2"].ToString();
                    objClsTrans.Desc3__IT_Desc3 = objReader["IT_Desc3"].ToString();
                    objClsTrans.Desc4__IT_Desc4 = objReader["IT_Desc4"].ToString();
                    objClsTrans.Remark1__IT_Remark1 = objReader["IT_Remark1"].ToString();
                    objClsTrans.Remark3__IT_Remark3 = objReader["IT_Remark3"].ToString();
                    objClsTrans.Extra1__IT_Extra1 = objReader["IT_Extra1"].ToString();
                    objClsTrans.Extra2__IT_Extra2 = objReader["IT_Extra2"].ToString();
                    objClsTrans.Extra3__IT_Extra3 = objReader["IT_Extra3"].ToString();
                    objClsTrans.StockRemarks__IT_StockRemarks = objReader["IT_StockRemarks"].ToString();
                    // The reference id is parsed as double, unlike the order id below it, which is
                    // Int64.
                    objClsTrans.RefId__IT_refId = Convert.ToDouble(objReader["IT_RefId"].ToString());
                    objClsTrans.RefType__IT_RefType = objReader["IT_RefType"].ToString();
                    objClsTrans.OrderId__IT_OrderId = Convert.ToInt64(objReader["IT_OrderId"].ToString());
                    // The column names here are written with a capital L ("IT_CLeared",
                    // "IT_ManualCLeared"). The reader finds columns by these strings, so keep them
                    // exactly as written.
                    objClsTrans.Cleared__IT_Cleared = objReader["IT_CLeared"].ToString();
                    objClsTrans.ManualClear__IT_ManualCLeared = objReader["IT_ManualCLeared"].ToString();
                    // The empty-string test runs first and decides the result, because a NULL
                    // column gives DBNull, whose text is "". In that case Flag__IT_Flag keeps its
                    // default. A value that is not an integer makes int.Parse throw.
                    if (objReader["IT_Flag"].ToString() != "" && objReader["IT_Flag"] != null)
                    {
                        objClsTrans.Flag__IT_Flag = int.Parse(objReader["IT_Flag"].ToString());
                    }
                    objClsTrans.UnitId__IT_UnitId = Convert.ToInt32(objReader["IT_UnitId"].ToString());

                    // Each line gets a fresh OrderTransaction, so entries in the list never share
                    // an instance.
                    obj_trans.Add(objClsTrans);
                }
                // The reader is closed here on success; on an exception the catch block closes it
                // before returning null.
                objReader.Close();



                return obj_trans;

            }
            catch (Exception ex)
            {
                // Closes the reader only when the failure left it open. Any rows already built are
                // dropped with the local list.
                if (objReader != null && !objReader.IsClosed) objReader.Close();
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Returns true only when order_master holds a row with this IM_Id whose IM_Cleared is
        /// exactly 'T'. Any other value, a missing order, or an exception all give false.
        /// </summary>
        public bool Validate_AgencyOrder(Int64 Id)
        {
            try
            {
                // Unlike the readers above, this method only runs a scalar query. It still
                // reassigns the shared cn field.
                cn = objCmp.ConnectForReader(0);

                string slctQry;
                // The count column is aliased as Count, but ExecuteScalar reads only the first
                // column of the first row, so the alias has no effect on the result.
                slctQry = "select count(*) Count from order_master where IM_Cleared = 'T' and IM_Id = " + Id + " ";

                MySqlCommand myCmd = new MySqlCommand(slctQry, cn);
                // The scalar result is parsed back from text. For a cleared order the count is 1,
                // finalresult is 1, and the method returns true. For an uncleared order the count
                // is 0 and the method returns false.
                int finalresult = int.Parse(myCmd.ExecuteScalar().ToString());
                // Any non-zero count counts as cleared, so duplicate rows for one id still give
                // true.
                if (finalresult == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning false on an error makes a failed check look the same as "not cleared".
                // The caller goes on as if the order were open unless the user notices the message
                // box.
                return false;
            }
        }

        #endregion

        #endregion


    }
    #endregion
    #endregion
}
