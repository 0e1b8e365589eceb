/*
 * Fills report staging rows for orders by reading order data from MySQL, deriving figures for each
 * row and handing the resulting rpt_invoice objects to a save routine. The pending-order and
 * challan methods compare each order line's quantity with what has already been invoiced or
 * challaned for the same item and serial number, and record the shortfall as Cut. The agency
 * method works per order instead, comparing the bill amount with the amount received.
 * Comma-separated id lists become IN-clause parameters through InListParameters. All three methods
 * share the class fields cn, objCmp, oGlobal and LogMessage, and they report a failure by message
 * box and exception log instead of throwing.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using ABM6_Quote.Defination;
using ABM6_reference;
using System.Collections.Generic;
namespace IxveRix.DataLayer
{
   public partial class OrderDL
   {
      /// <summary>
      /// Builds one pending-order report row per order line for the orders whose ids are listed in
      /// SelectedId, separated by commas. It then passes the list with Flag to
      /// SaveRtpInvoiceForOrderInvoice and returns that result, or 0 if anything throws. AddFalg,
      /// From and To are copied unchanged into every row, while SuppId, CustId and AgentId only
      /// choose labels and never filter the query.
      /// </summary>
      public int InsertData_IntoRPTInvoiceForPendingOrder(string SelectedId,string Flag, char AddFalg,string From, string To, long SuppId, long CustId, long AgentId)
      {
          try
          {
              // The outer reader below stays open on this connection for the whole loop.
              cn = objCmp.ConnectForReader(CompanyType.Company);
              string strSql = "";
              List<rpt_invoice> LstInvoice = new List<rpt_invoice>();
             
              // account_master is joined three times under different aliases, so each row carries
              // the customer, supplier and agent names. Because these are inner joins, an order
              // whose customer, supplier, agent or item has no match is left out of the report.
              strSql =strSql + " select   OM.*,OT.*,AMC.AM_AccName CustName,AMS.AM_AccName SuppName,I.IM_ItemName ItemName,AMA.AM_AccName AgentName";
              strSql= strSql + " from order_master OM , order_transaction OT ,account_master AMC, account_master AMS,account_master AMA,items I";
              strSql = strSql + " where  AMC.AM_AccID =   OM.IM_CustId and AMS.AM_AccID =   OM.IM_SuppId and I.IM_ItemId = OT.IT_ItemId and   OM.IM_AgentId = AMA.AM_AccId";
              List<MySqlParameter> InParams = new List<MySqlParameter>();
              // Ids go in as parameters @InId0, @InId1 and so on. InParams must be added to Cmd,
              // as the next lines do, or those names stay unbound.
              strSql = strSql + " and   OM.IM_Id = OT.IT_Id and     OM.IM_Id in(" + InListParameters(InParams, SelectedId) + ")";
              MySqlCommand Cmd = new MySqlCommand(strSql, cn);
              Cmd.Parameters.AddRange(InParams.ToArray());
              MySqlDataReader dt = Cmd.ExecuteReader();
              while (dt.Read())
              {
                  rpt_invoice objRptInvoice = new rpt_invoice();
                  // By default the supplier is labelled as manufacturer and the customer as party.
                  objRptInvoice.SuppName__IM_SuppName =" MANUFACTURER : " + dt["SuppName"].ToString();
                  objRptInvoice.CustomerName__IM_CustName = dt["CustName"].ToString();
                  objRptInvoice.Remarks2__IM_Remarks2 = "Party";
            
                  // When both a supplier and a customer are chosen, the roles swap: the customer
                  // name moves into the supplier field with a PARTY label, and the supplier name
                  // moves into the customer field. The two tests differ, because SuppId only has
                  // to be non-zero while CustId has to be positive.
                  if (SuppId != 0 && CustId > 0)
                  {
                      objRptInvoice.SuppName__IM_SuppName = "PARTY :" + dt["CustName"].ToString();
                      objRptInvoice.Remarks2__IM_Remarks2 = "Manufacturer";
                      objRptInvoice.CustomerName__IM_CustName = dt["SuppName"].ToString();
                  }

                  // The AGENT label is set only when an agent was chosen, but AgentName is filled
                  // on every row.
                  if (AgentId  > 0)
                  {
                      objRptInvoice.Remarks1__IM_Remarks1 = "AGENT :" + dt["AgentName"].ToString();
                  }
                  objRptInvoice.AgentName__IM_AgentName = dt["AgentName"].ToString();
                  objRptInvoice.ItemName__IT_ItemName = dt["ItemName"].ToString();
                  objRptInvoice.CustomerAddress1__IM_CustAdd1 = dt["IM_CustAdd"].ToString();
                  objRptInvoice.CustomerAddress2__IM_CustAdd2 = dt["IM_SuppAdd"].ToString();
                  objRptInvoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                  objRptInvoice.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Cut"].ToString());
                  objRptInvoice.ItemId__IT_ItemId = Convert.ToInt32(dt["It_ItemId"].ToString());
                  objRptInvoice.Visible__IM_Visible = AddFalg;
                  objRptInvoice.MacId__IM_MacId = oGlobal.MacId;
                  objRptInvoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                  // Date is filled from IM_EntryDate and EntryDate from IM_Date. Each stays unset
                  // when its column is NULL, because DBNull converts to an empty string.
                  if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                      {
                          objRptInvoice.Date__IM_Date = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                      }
                  
                  if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                  {
                      objRptInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_Date"].ToString());
                  }
                  objRptInvoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                  objRptInvoice.Note1__IM_Note1 = Flag;
                  // Every pending-order row gets type P.
                  objRptInvoice.Type__IM_Type = "P";
                  objRptInvoice.SrNo__IT_SrNo = Convert.ToInt32(dt["IT_SrNo"].ToString());
                  // Flag also holds the line's serial number, and the query below matches invoice
                  // lines' IT_Flag against that same number.
                  objRptInvoice.Flag__IT_Flag = Convert.ToInt32(dt["IT_SrNo"].ToString());
                  objRptInvoice.From__IM_From = From;
                  objRptInvoice.To__IM_To = To;
                  // The per-row query runs over the connection obtained for CompanyType.Lock while
                  // dt is still open. A MySqlConnection can serve only one open reader at a time.
                  cn = objCmp.ConnectForReader(CompanyType.Lock);
                  // Totals IT_Desc1 over the lines of invoices raised against this order that have
                  // the same item and serial number.
                  strSql = "select sum(IT_Desc1) InvQty from invoice_transaction  where IT_ItemId = " + objRptInvoice.ItemId__IT_ItemId + " and IT_Flag = '" + objRptInvoice.SrNo__IT_SrNo + "'  and  IT_Id in (select IM_Id from invoice_master  where IM_OrderId = " + objRptInvoice.Id__IM_Id + ")";
                  MySqlCommand Cmd1 = new MySqlCommand(strSql, cn);
                  MySqlDataReader dt1 = Cmd1.ExecuteReader();
                  // SUM returns one row even when nothing matches, holding NULL in that case. The
                  // empty-string check then leaves InvQty unset.
                  if (dt1.HasRows)
                  {
                      dt1.Read();
                      if (dt1["InvQty"] != null && dt1["InvQty"].ToString() != "")
                      {
                          objRptInvoice.InvQty__IT_InvQty = Convert.ToDouble(dt1["InvQty"].ToString());
                      }
                  }
                  dt1.Close();
                  // Cut is the quantity still to invoice; for example, 10 ordered minus 4 invoiced
                  // gives 6. Nothing clamps it here, so it goes negative when more was invoiced
                  // than ordered.
                  objRptInvoice.Cut__IT_Cut = objRptInvoice.Pcs__IT_Pcs - objRptInvoice.InvQty__IT_InvQty;
                  LstInvoice.Add(objRptInvoice);
              }
              dt.Close();
              int x;
              // Rows are saved together only after the loop ends, so an exception on any row means
              // the save is never reached and 0 is returned.
              x = SaveRtpInvoiceForOrderInvoice(LstInvoice,Flag);
              return x;
          }
          catch (Exception ex)
          {
              // The message names the class and method; it is shown to the user and also written
              // to the exception log.
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              System.Windows.Forms.MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

       /// <summary>
       /// Builds the challan report for one order and saves it with SaveRtpInvoiceForOrderChallan,
       /// returning that result or 0 on error. It writes one row per order line with its challaned
       /// quantity, plus one row per challan line that matches no order line.
       /// </summary>
       public int  InsertData_IntoRPTInvoiceForChallan(long SelectedId, string Flag, char AddFlag)
      {
          try
          {
              cn = objCmp.ConnectForReader(CompanyType.Company);
              string strSql = "";
              List<rpt_invoice> lstInvoice = new List<rpt_invoice>();
              strSql = strSql + " select   OM.*,OT.*,AMC.AM_AccName CustName,I.IM_ItemName ItemName,S.AM_AccName SalesAccName";
              strSql = strSql + " from order_master OM , order_transaction OT ,account_master AMC,items I,account_master S";
              strSql = strSql + " where  AMC.AM_AccID =   OM.IM_CustId  and I.IM_ItemId = OT.IT_ItemId";
              // Only the customer and sales account are joined here. SelectedId is a long and is
              // placed directly into the query text.
              strSql = strSql + " and   OM.IM_Id = OT.IT_Id and   OM.IM_SalesAccId  = S.AM_AccId and    OM.IM_Id = " + SelectedId;
              MySqlCommand Cmd = new MySqlCommand(strSql, cn);
              MySqlDataReader dt = Cmd.ExecuteReader();
              while (dt.Read())
              {
                  rpt_invoice objRptInvoice = new rpt_invoice();
                  objRptInvoice.CustomerName__IM_CustName = dt["CustName"].ToString();
                  objRptInvoice.ItemName__IT_ItemName = dt["ItemName"].ToString();
                  objRptInvoice.CustomerAddress1__IM_CustAdd1 = dt["IM_CustAdd"].ToString();
                  // Rno takes the order's prefix column.
                  objRptInvoice.Rno__IM_RNo = dt["IM_Prefix"].ToString();
                  objRptInvoice.CustomerAddress2__IM_CustAdd2 = dt["IM_SuppAdd"].ToString();
                  objRptInvoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                  objRptInvoice.Pcs__IT_Pcs = Convert.ToDouble(dt["IT_Pcs"].ToString());
                  objRptInvoice.ItemId__IT_ItemId = Convert.ToInt32(dt["It_ItemId"].ToString());
                  objRptInvoice.SrNo__IT_SrNo = Convert.ToInt32(dt["It_SrNo"].ToString());
                  objRptInvoice.Visible__IM_Visible = AddFlag;
                  objRptInvoice.MacId__IM_MacId = oGlobal.MacId;
                  objRptInvoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                  if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                  {
                      objRptInvoice.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                  }
                  objRptInvoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                  objRptInvoice.Note1__IM_Note1 = Flag;
                  objRptInvoice.SalesAccName__IM_SalesAccName = dt["SalesAccName"].ToString();
                  cn = objCmp.ConnectForReader(CompanyType.Lock);
                  // Sums IT_Pcs over the lines of challans made against this order with the same
                  // item, where a challan line's IT_Flag holds the order line's serial number.
                  strSql = "select sum(IT_Pcs) InvQty from challan_transaction  where IT_ItemId = " + objRptInvoice.ItemId__IT_ItemId + " and IT_Flag = '" + objRptInvoice.SrNo__IT_SrNo + "' ";
                  strSql = strSql + " and  IT_Id in (select IM_Id from challan_master where IM_OrderId = " + SelectedId + ")";
                  MySqlCommand Cmd1 = new MySqlCommand(strSql, cn);
                  MySqlDataReader dt1 = Cmd1.ExecuteReader();
                  if (dt1.HasRows)
                  {
                      dt1.Read();
                      if (dt1["InvQty"] != null && dt1["InvQty"].ToString() != "")
                      {
                          objRptInvoice.InvQty__IT_InvQty = Convert.ToDouble(dt1["InvQty"].ToString());
                      }
                  }
                  dt1.Close();
                  // Cut is what remains to deliver and Packing is any excess delivered; before
                  // clamping, each is the negative of the other.
                  objRptInvoice.Cut__IT_Cut = objRptInvoice.Pcs__IT_Pcs - objRptInvoice.InvQty__IT_InvQty;
                  objRptInvoice.Packing__IT_Packing = objRptInvoice.InvQty__IT_InvQty - objRptInvoice.Pcs__IT_Pcs;
                  // Type T marks a line delivered exactly; every other line gets F, and whichever
                  // of Cut and Packing is negative is clamped to 0. Example: 10 ordered and 7
                  // challaned gives Cut 3 and Packing 0. With 10 ordered and 12 challaned, Cut is
                  // -2 at the test, so the type is F and the result is Cut 0, Packing 2.
                  if (objRptInvoice.Cut__IT_Cut == 0)
                  {
                      objRptInvoice.Type__IM_Type = "T";
                  }
                  else
                  {
                      objRptInvoice.Type__IM_Type = "F";
                      // This recomputes the same value that was set before the branch.
                      objRptInvoice.Packing__IT_Packing = objRptInvoice.InvQty__IT_InvQty - objRptInvoice.Pcs__IT_Pcs ;
                      if (objRptInvoice.Packing__IT_Packing < 0)
                      {
                          objRptInvoice.Packing__IT_Packing = 0;
                      }
                      if (objRptInvoice.Cut__IT_Cut < 0)
                      {
                          objRptInvoice.Cut__IT_Cut = 0;
                      }
                  }
                  lstInvoice.Add(objRptInvoice);
              }
              dt.Close();
              // The second pass looks for challan lines that have no matching order line.
              cn = objCmp.ConnectForReader(CompanyType.Company);
              // IM.* comes from order_master, so every row carries the order header. Challan lines
              // are tied to the order only through the IM_OrderId subquery, and a line whose item
              // is missing from items is dropped by the join.
              strSql = "select  IM.*, IT.IT_Pcs,IT.IT_ItemId,I.IM_ItemName ItemName,IT_Flag, AMC.AM_AccName CustName  ";
              strSql = strSql + " from challan_transaction IT, order_master IM   , items I, account_master AMC ";
              strSql = strSql + " where  IM.IM_Id = " + SelectedId + " and  IM.IM_CustId = AMC.AM_AccId and  I.IM_ItemId = IT.IT_ItemId ";
              strSql = strSql + "  and  IT.IT_Id in (select IM_Id from challan_master where IM_OrderId = " + SelectedId + ")";
              MySqlCommand Cmd2 = new MySqlCommand(strSql, cn);
              MySqlDataReader dt2 =Cmd2.ExecuteReader();
              Int64 xItemId = 0;
              string xFlag = "";
              MySqlCommand Cmd3;
              // Runs once for each challan line made against this order.
              while (dt2.Read())
              {
                  xItemId = Convert.ToInt64(dt2["IT_ItemId"].ToString());
                  xFlag = dt2["IT_Flag"].ToString();
                  cn = objCmp.ConnectForReader(CompanyType.Lock);
                  // Counts lines of this order with the same item whose IT_SrNo equals the challan
                  // line's IT_Flag, passed as a parameter. The count runs on a separate connection
                  // while dt2 is open.
                  strSql = "select count(*) Ctr from order_transaction where IT_ItemId = " + xItemId + " and IT_SrNo = @SrNo and IT_Id = " + SelectedId ;
                  Cmd3 = new MySqlCommand(strSql, cn);
                  Cmd3.Parameters.AddWithValue("@SrNo", xFlag);
                  // COUNT always returns one row with a number, so the parse has a value to work
                  // on.
                  int Ctr = int.Parse(Cmd3.ExecuteScalar().ToString());
                  // Zero means the challan line has no order line. The whole challan quantity is
                  // then reported as delivered and as excess Packing, with nothing outstanding.
                  if (Ctr == 0)
                  {
                      rpt_invoice objRptInvoice = new rpt_invoice();
                      objRptInvoice.CustomerName__IM_CustName = dt2["CustName"].ToString();
                      objRptInvoice.ItemName__IT_ItemName = dt2["ItemName"].ToString();
                      objRptInvoice.CustomerAddress1__IM_CustAdd1 = dt2["IM_CustAdd"].ToString();
                      objRptInvoice.CustomerAddress2__IM_CustAdd2 = dt2["IM_SuppAdd"].ToString();
                      objRptInvoice.InvoiceNumber__IM_InvoiceNo = dt2["IM_InvoiceNo"].ToString();
                      objRptInvoice.InvQty__IT_InvQty = Convert.ToDouble(dt2["IT_Pcs"].ToString());
                      objRptInvoice.Packing__IT_Packing = Convert.ToDouble(dt2["IT_Pcs"].ToString());
                      objRptInvoice.Cut__IT_Cut = 0;
                      objRptInvoice.Visible__IM_Visible = 'Y';
                      // MacId here comes from the order row rather than oGlobal.MacId, and Note1
                      // and Pcs are not set on these rows.
                      objRptInvoice.MacId__IM_MacId = Convert.ToInt32(dt2["IM_MacId"].ToString());
                      objRptInvoice.Id__IM_Id = Convert.ToInt64(dt2["IM_Id"].ToString());
                      if (dt2["IM_Date"] != null && dt2["IM_Date"].ToString() != "")
                      {
                          objRptInvoice.Date__IM_Date = Convert.ToDateTime(dt2["IM_Date"].ToString());
                      }
                      objRptInvoice.RecordId__IM_RecId = Convert.ToInt32(dt2["IM_RecId"].ToString());
                      objRptInvoice.ItemId__IT_ItemId = Convert.ToInt32(dt2["IT_ItemId"].ToString());
                      // Cut was just set to 0, so this always yields T.
                      if (objRptInvoice.Cut__IT_Cut == 0)
                      {
                          objRptInvoice.Type__IM_Type = "T";
                      }
                      else
                      {
                          objRptInvoice.Type__IM_Type = "F";
                      }
                      lstInvoice.Add(objRptInvoice);
                  }
                     
              }
              dt2.Close();
              int x;

              // Order-line rows and unmatched challan rows are saved together in one call.
              x = SaveRtpInvoiceForOrderChallan(lstInvoice, Flag);
             
              return x;
          }
          catch (Exception ex)
          {
              LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
              MessageBox.Show(LogMessage);
              oGlobal.objLog.WriteExceptionLog(LogMessage);
              return 0;
          }
      }

       /// <summary>
       /// Writes one agency report row per order listed in strInvList, and each row is saved on its
       /// own through ObjAmiDL.Save with SaveFlag New. From becomes every row's challan date, To
       /// becomes its MfgDate and Extra its Remark3. Returns 0 when it completes and -1 on error.
       /// </summary>
       public int Insert_Data_In_RptInvoiceAgency(string strInvList, DateTime From, DateTime To, string Extra)
       {
           try
           {

               // A fresh object is created for every row, so no field carries over from the
               // previous one.
               rpt_invoice Invoice = new rpt_invoice();
               cn = objCmp.ConnectForReader(CompanyType.Company);
               string strSql = "select  IM.*,  AM.AM_AccName CustName, AM2.AM_AccName AgentName, AM3.AM_AccName SuppName ";
               strSql = strSql + " from order_master IM    ,account_master AM , account_master AM2, account_master AM3 ";
               // Customer, agent and supplier are all inner-joined, so an order lacking any of
               // them is left out.
               strSql = strSql + " where  IM.IM_CustId = AM.AM_AccId and  IM.IM_AgentId = AM2.AM_AccId And  IM.IM_SuppId = AM3.AM_AccId";
               List<MySqlParameter> InParams = new List<MySqlParameter>();
               strSql = strSql + " and IM.IM_Id in (" + InListParameters(InParams, strInvList) + ")";
               MySqlCommand Cmd = new MySqlCommand(strSql, cn);
               Cmd.Parameters.AddRange(InParams.ToArray());
               MySqlDataReader dt = Cmd.ExecuteReader();
               while (dt.Read())
               {
                   Invoice = new rpt_invoice();
                   Invoice.Id__IM_Id = Convert.ToInt64(dt["IM_Id"].ToString());
                   Invoice.MacId__IM_MacId = oGlobal.MacId;
                   Invoice.RecordId__IM_RecId = Convert.ToInt32(dt["IM_RecId"].ToString());
                   Invoice.UserId__IM_UserId = Convert.ToInt32(dt["IM_UserId"].ToString());
                   Invoice.Type__IM_Type = dt["IM_Type"].ToString();
                   Invoice.InvNo__IM_InvNo = Convert.ToInt32(dt["IM_InvNo"].ToString());
                   if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                   {
                       Invoice.Date__IM_Date = Convert.ToDateTime(dt["IM_Date"].ToString());
                   }
                   Invoice.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                   if (dt["IM_TaxTypeId"] != null && dt["IM_TaxTypeId"].ToString() != "")
                   {
                       Invoice.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt["IM_TaxTypeId"].ToString());
                   }
                   if (dt["IM_InvoiceTypeId"] != null && dt["IM_InvoiceTypeId"].ToString() != "")
                   {
                       Invoice.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dt["IM_InvoiceTypeId"].ToString());
                   }
                   if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                   {
                       Invoice.EntryDate__IM_EntryDate = Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                   }
                   Invoice.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                   if (dt["IM_OrderDate"] != null && dt["IM_OrderDate"].ToString() != "")
                   {
                       Invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dt["IM_OrderDate"].ToString());
                   }
                   Invoice.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                   // The challan date field holds the report's From date, not the order's own
                   // challan date.
                   Invoice.ChallanDate__IM_ChallanDate = From;
                   Invoice.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                   if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                   {
                       Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dt["IM_LRDate"].ToString());
                   }
                   Invoice.CustRefNo__IM_CustRefNo = dt["IM_CustRefNo"].ToString();
                   Invoice.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                   Invoice.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                   Invoice.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                   // These ids are converted without an empty check, so a NULL in any of them
                   // sends the whole call into the catch. The tax and type ids above are checked
                   // first and may stay unset.
                   Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dt["IM_CPartyId"].ToString());
                   Invoice.CustomerId__IM_CustId = Convert.ToInt32(dt["IM_CustId"].ToString());
                   Invoice.CustomerName__IM_CustName = dt["CustName"].ToString();
                   // GetCity runs once per row with the customer id.
                   Invoice.City__IM_City = GetCity(Invoice.CustomerId__IM_CustId);
                   Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt["IM_SPartyId"].ToString());
                   Invoice.SuppId__IM_SuppId = Convert.ToInt32(dt["IM_SuppId"].ToString());
                   Invoice.SuppName__IM_SuppName = dt["SuppName"].ToString();
                   Invoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                   if (dt["IM_Tax1AccId"] != null && dt["IM_Tax1AccId"].ToString() != "")
                   {
                       Invoice.Tax1AccId__IM_Tax1AccId = Convert.ToInt32(dt["IM_Tax1AccId"].ToString());
                   }
                   if (dt["IM_Tax2AccId"] != null && dt["IM_Tax2AccId"].ToString() != "")
                   {
                       Invoice.Tax2AccId__IM_Tax2AccId = Convert.ToInt32(dt["IM_Tax2AccId"].ToString());
                   }
                   Invoice.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                   Invoice.AgentId__IM_AgentId = Convert.ToInt32(dt["IM_AgentId"].ToString());
                   Invoice.AgentName__IM_AgentName = dt["AgentName"].ToString();
                   Invoice.SubAgentId__IM_SubAgentId = Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                   Invoice.HasteId__IM_HasteId = Convert.ToInt32(dt["IM_HasteId"].ToString());
                   Invoice.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                   Invoice.From__IM_From = dt["IM_From"].ToString();
                   Invoice.To__IM_To = dt["IM_To"].ToString();
                   Invoice.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                   Invoice.Freight__IM_Freight = dt["IM_Freight"].ToString();
                   Invoice.Weight__IM_Weight = dt["IM_Weight"].ToString();
                   Invoice.Courier__IM_Courier = dt["IM_Courier"].ToString();
                   Invoice.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                   Invoice.Rno__IM_RNo = dt["IM_Rno"].ToString();
                   Invoice.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                   Invoice.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                   Invoice.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                   Invoice.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                   Invoice.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                   Invoice.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                   Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt["IM_BillAmt"].ToString());
                   referenceM ObjrefM = new referenceM(objCmp, oGlobal);
                  // The referenceM built on the previous line is replaced by the one returned
                  // here. Its amount becomes both ReceivedAmount and Rate, and its date overwrites
                  // the EntryDate set from IM_EntryDate above.
                  ObjrefM = Read_TotalReceived_AmountBy_InvoiceId(Invoice.Id__IM_Id, Invoice.Type__IM_Type);
                   Invoice.ReceivedAmount = ObjrefM.Amount__R_Amt;
                   Invoice.Rate__IT_Rate = ObjrefM.Amount__R_Amt;
                   Invoice.EntryDate__IM_EntryDate = ObjrefM.Date__R_Date;
                   // Pending is bill minus received; for example, 5000 billed and 3000 received
                   // gives 2000. The same value is repeated in SubTotal.
                   Invoice.PendingAmount = Invoice.BillAmt__IM_BillAmt - Invoice.ReceivedAmount;
                   Invoice.SubTotal__IT_SubTotal = Invoice.PendingAmount;
                   Invoice.Remark3__IT_Remark3 = Extra;
                   // TotalAmt01 carries the order's total quantity from GetTotalQty.
                   Invoice.TotalAmt01__IM_TotalAmt01 = GetTotalQty(Invoice.Id__IM_Id);
                   Invoice.MfgDate__IT_MfgDate = To;
                   Invoice.OriinalDuplicate__IM_OriginalDup ="Original";
                   Invoice.Visible__IM_Visible = 'Y';
                   long x = 0;
                   Invoice.SaveFlag = "New";
                   AmiData objDelete = new AmiData();
                   // The save goes through an AmiData reference to this same Invoice object.
                   objDelete = Invoice;
                   x = Convert.ToInt64(ObjAmiDL.Save(objDelete));
               }
               dt.Close();
               // Returns 0 whenever the loop completes, even if no order matched.
               return 0;
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               System.Windows.Forms.MessageBox.Show(LogMessage);
               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return -1;
           }
       }

       private string InListParameters(List<MySqlParameter> Params, string List)
       {
           string[] Values = (List ?? "").Split(',');
           string Names = "";
           for (int i = 0; i < Values.Length; i++)
           {
               string Name = "@InId" + i;
               Names = Names + (i > 0 ? "," : "") + Name;
               // Each value is trimmed of spaces and passed as a string, not a number.
               Params.Add(new MySqlParameter(Name, Values[i].Trim()));
           }
           return Names;
       }

   }
}
