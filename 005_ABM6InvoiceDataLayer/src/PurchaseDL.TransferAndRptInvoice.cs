/*
 * Rebuilds derived records from purchase data and posts single voucher lines. The transfer methods
 * first delete the rows they own (purchase vouchers for this machine, or stock_master rows typed
 * 'P' or 'PR'), then read purchase_master, alone or joined to purchase_transaction, and save one
 * record per row through Save_PurchaseToVoucher, Save_InvoiceToStockMaster or ObjAmiDL.Save. The
 * Insert_* methods flip the sign of a caller's Voucher, point it at another account and save it.
 * Insert_Data_In_RptInvoice copies chosen purchases into rpt_invoice rows with received and
 * pending amounts. The methods share the partial class's cn, objCmp, oGlobal, ObjAmiDL and
 * LogMessage fields; most show and log errors without rethrowing.
 */
using System;
using System.Linq;
using System.Reflection;
using LorraTor;
using System.Data;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Account;
using ABM6_reference;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Challan.Defination;
using System.Windows.Forms;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Posts the opposite side of a voucher to SalesAcId under the given serial number. The
        /// caller's Voucher object itself is changed, since the same instance is saved, so calling
        /// this twice with one object flips the sign back.
        /// </summary>
        public void Insert_salesData(Voucher objV,Int64 SalesAcId,int SrNo,bool blnUpdateClosing)
         {
             try
             {
                 
                         AmiData aAmiData = new AmiData();

                         // The object is marked "New" before saving, whatever flag it arrived
                         // with.
                         objV.SaveFlag = "New";
                         // Any sign other than "C" becomes "C", so "C" gives "D", and "D", empty
                         // or null give "C".
                         if (objV.AmountSign__V_Sign == "C") { objV.AmountSign__V_Sign = "D"; } else { objV.AmountSign__V_Sign = "C"; }
                         objV.SerialNumber__V_SrNo = SrNo; ;
                         objV.AccountId__V_AccId = SalesAcId;

                         // Voucher is assignable to AmiData, so the save receives this same object
                         // with the changes above.
                         aAmiData = objV;

                         ObjAmiDL.Save(aAmiData);
                         // The opening/closing update runs only when the caller asks, and after
                         // the save, once for SalesAcId.
                         if(blnUpdateClosing==true) { UpdateOP.UpdateopeningClosing_Transaction(SalesAcId, objCmp, oGlobal, ObjAmiDL); }
                            }
             catch (Exception err)
             {

                 // Builds text such as "Err ~ PurchaseDL ~  Insert_salesData()  :   <message>
                 // Source : <source>". It is shown and logged, and the exception is not rethrown,
                 // so the caller gets no sign that the save failed.
                 LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source+"";

                 MessageBox.Show(LogMessage);

                 oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        /// <summary>
        /// Regenerates purchase vouchers: it deletes this machine's vouchers with entry type 'P',
        /// then rebuilds a voucher set for every purchase_master row through
        /// Save_PurchaseToVoucher.
        /// </summary>
        public void TransferPurchaseVoucher(Int64 SalesAcId)
        {
            try
            {
                // The argument 3 is passed through to objCmp as given; its meaning lies in
                // ConnectForReader.
                cn = objCmp.ConnectForReader(3);

                // Removes only rows whose V_MacId equals this machine's MacId, so vouchers from
                // other machines remain and are not rebuilt here.
                string strSql = " Delete  from vouchers where V_MacId = " + oGlobal.MacId + " and V_EntryType = 'P'";

                MySqlCommand cmd = new MySqlCommand(strSql,cn);

                cmd.ExecuteNonQuery();

                 // A separate connection is taken for the reader that follows, so the delete
                 // command and the reader use different connections.
                 cn = objCmp.ConnectForReader(3);

                cmd = new MySqlCommand("select * from purchase_master", cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                int i = 0;

                // Every purchase_master row is read, with no filter on machine, year or prefix.
                // Each row becomes a BaseInvoice that carries header fields only and no item
                // lines.
                while (dr.Read())
                {
                    BaseInvoice objI = new BaseInvoice();

                    objI.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString()) ; 
                    objI.MacId__IM_MacId = int.Parse(dr["IM_MacId"].ToString()); 
                    objI.RecordId__IM_RecId = int.Parse(dr["IM_RecId"].ToString()); 
                    objI.UserId__IM_UserId = int.Parse(dr["IM_UserId"].ToString()); 
                    objI.Year__IM_Year = dr["IM_Year"].ToString(); 
                    objI.Type__IM_Type = dr["IM_Type"].ToString();
                    // A NULL column reads as DBNull, and its ToString() is "", so rows without a
                    // date leave Date__IM_Date at its default.
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != "") ){ objI.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    objI.CashCredit__IM_CashCredit = (dr["IM_CashCredit"].ToString());
                    objI.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    objI.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    objI.InvoiceNumber__IM_InvoiceNo = (dr["IM_InvoiceNo"].ToString());
                    objI.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objI.Type__IM_Type = dr["IM_Type"].ToString(); 
                    objI.Suffix__IM_Suffix = dr["IM_Suffix"].ToString(); 
                    objI.Prefix__IM_Prefix = dr["IM_Prefix"].ToString(); 
                    objI.InvNo__IM_InvNo = int.Parse(dr["IM_InvNo"].ToString()); 
                    objI.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString()); 
                    // Prefix "J" is saved as "Jobwork", and every other prefix, including 'PR', is
                    // saved as "Purchase".
                    if (objI.Prefix__IM_Prefix == "J")
                    {                        
                        Save_PurchaseToVoucher(ref objI, "New", "Jobwork", true);
                    } 
                    else
                    {
                        Save_PurchaseToVoucher(ref  objI, "New", "Purchase", true);
                    }
                    
                    i++;
                }
                
                    dr.Close();
                    // The count is appended with no space, so five rows show "Record is Transfered
                    // Succesfully.5".
                    MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
            }
            catch (Exception err)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds stock_master purchase rows for a date range, or for all dates when Fromdate is
        /// empty. The dates are strings handed to MySQL as parameters, and ToDate is used only when
        /// Fromdate is not empty.
        /// </summary>
        public void TransferPurchaseToStockMaster(string Fromdate, string ToDate)
        {
            try
            {
                string strSql = "";

                cn = objCmp.ConnectForReader(0);
               
                
                    // Only rows typed 'P' are deleted. These are the rows this method recreates,
                    // so rerunning it over the same range does not duplicate them.
                    strSql = "delete from stock_master where  S_VoucherType='P' ";
                if (Fromdate.Length > 0)
                {
                    // MySQL BETWEEN includes both ends, and date() removes the time part. A range
                    // of 2020-04-01 to 2020-04-30 therefore keeps entries from any time on the
                    // 30th.
                    strSql = strSql + " And date(S_Date) BETWEEN (@FromDate) and (@ToDate)";
                }  
                MySqlCommand cmd = new MySqlCommand(strSql,cn);
                if (Fromdate.Length > 0)
                {
                    cmd.Parameters.AddWithValue("@FromDate", Fromdate);
                    cmd.Parameters.AddWithValue("@ToDate", ToDate);
                }

                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);

                // The join returns one row per transaction line. Prefix 'PR' is left out because
                // TransferPurchase_ReturnToStockMaster handles returns.
                strSql = "select * from  purchase_master IM ,purchase_transaction It where IT.It_Id =  IM.IM_Id and IM_Prefix != 'PR'";
                if (Fromdate.Length > 0)
                {
                    // This is the same range test as the delete, applied to IM_Date, so each
                    // deleted row's period is refilled.
                    strSql = strSql + " And date(IM_Date) BETWEEN (@FromDate) and (@ToDate)";
                }
                // The whole result is read into a DataTable before saving begins, so the saves do
                // not run while a reader is still open on the query.
                MySqlDataAdapter dr = new MySqlDataAdapter(strSql, cn);
                if (Fromdate.Length > 0)
                {
                    dr.SelectCommand.Parameters.AddWithValue("@FromDate", Fromdate);
                    dr.SelectCommand.Parameters.AddWithValue("@ToDate", ToDate);
                }

                DataTable dtbl = new DataTable();

                dr.Fill(dtbl);

                int i = 0;
                int k =0;

                while (k < dtbl.Rows.Count)
                {
                    // A new Purchase is built for each transaction row and holds that single item.
                    // An invoice with three lines is therefore saved three times, once per line.
                    Purchase objI = new Purchase();

                    objI.Id__IM_Id = long.Parse(dtbl.Rows[k]["IM_Id"].ToString());
                    objI.MacId__IM_MacId = int.Parse(dtbl.Rows[k]["IM_MacId"].ToString());
                    objI.RecordId__IM_RecId = int.Parse(dtbl.Rows[k]["IM_RecId"].ToString());
                    if ((dtbl.Rows[k]["IM_Date"] != null) && (dtbl.Rows[k]["IM_Date"].ToString() != ""))
                    {
                        objI.Date__IM_Date = Convert.ToDateTime(dtbl.Rows[k]["IM_Date"].ToString()); 
                    }
                    objI.Year__IM_Year = dtbl.Rows[k]["IM_Year"].ToString();
                    objI.Remarks1__IM_Remarks1 = dtbl.Rows[k]["IM_Remarks1"].ToString();
                    objI.Type__IM_Type = "P";
                    objI.CustomerId__IM_CustId = int.Parse(dtbl.Rows[k]["IM_CustId"].ToString());
                    objI.Type__IM_Type = dtbl.Rows[k]["IM_Type"].ToString();
                    objI.InvoiceNumber__IM_InvoiceNo = dtbl.Rows[k]["IM_InvoiceNo"].ToString();
                    PurchaseTransaction objit = new PurchaseTransaction();
                    objit.ItemId__IT_ItemId = int.Parse(dtbl.Rows[k]["IT_ItemId"].ToString());
                    objit.StockQty__IT_StockQty = double.Parse(dtbl.Rows[k]["IT_StockQty"].ToString());
                    // IT_RateType chooses the quantity source. "P" reads IT_Pcs, and any other
                    // value reads IT_Mtrs into the same Pcs field.
                    string TypeQty=dtbl.Rows[k]["IT_RateType"].ToString();
                    // When StockQty is 0, Pcs is not read and keeps its default value.
                    if (objit.StockQty__IT_StockQty != 0)
                    {
                    if (TypeQty == "P")
                    {
                        objit.Pcs__IT_Pcs = double.Parse(dtbl.Rows[k]["IT_Pcs"].ToString());
                    }
                    else
                    {
                        objit.Pcs__IT_Pcs = double.Parse(dtbl.Rows[k]["IT_Mtrs"].ToString());
                    }
                    }
                    objit.Rate__IT_Rate = double.Parse(dtbl.Rows[k]["It_Rate"].ToString());
                    objI.InvoiceItemDetail.Add(objit);                        
                    

                    objI.SaveFlag = "New"; 
                   

                    // Passes the single-item Purchase by reference to Save_InvoiceToStockMaster
                    // with save flag "New".
                    Save_InvoiceToStockMaster(ref objI, "New");

                    i++;
        	        k++;
                }
                                             
                    MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
            }
            catch (Exception err)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds stock_master rows for purchase returns, which are purchase_master entries with
        /// prefix 'PR'. Unlike the purchase transfer, it takes no date range and replaces every
        /// 'PR' row.
        /// </summary>
        public void TransferPurchase_ReturnToStockMaster()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // The delete matches the VoucherType "PR" written below, so a rerun replaces rows
                // and does not add a second copy.
                MySqlCommand cmd = new MySqlCommand("Delete from stock_master where S_VoucherType = 'PR'", cn);

                cmd.ExecuteNonQuery();

                cn = objCmp.ConnectForReader(0);

                // The join returns one row per return line, and each becomes one stock_master
                // record.
                cmd = new MySqlCommand("select * from  purchase_master IM ,purchase_transaction It where IT.It_Id =  IM.Im_Id and IM_Prefix = 'PR'", cn);

                MySqlDataReader dr = cmd.ExecuteReader();

                int i = 0;

                // One StockMaster instance is reused for every row, and its fields are overwritten
                // before each save.
                StockMaster objSM = new StockMaster(objCmp,oGlobal); 

                while (dr.Read())
                {

                    objSM.Id__S_Id = long.Parse(dr["IM_Id"].ToString());
                    objSM.MacId__S_MacId = int.Parse(dr["IM_MacId"].ToString());
                    objSM.RecId__S_RecId = int.Parse(dr["IM_RecId"].ToString());
                    if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                    {
                        objSM.Date__S_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    // EntryNo is blank and WhereCondition is empty, so each save depends only on
                    // the fields set here and the "New" flag.
                    objSM.EntryNo__S_EntryNo = "";
                    objSM.Remarks__S_Remarks = dr["IM_Remarks1"].ToString();
                    objSM.VoucherType__S_VoucherType = "PR";
                    // Every return line is written with quantity sign '-' and the positive
                    // IT_StockQty below.
                    objSM.QtySign__S_QtySign = '-';
                    objSM.BillNo__S_BillNo = dr["IM_InvoiceNo"].ToString();
                    objSM.AccId__S_AccId = long.Parse(dr["IM_CustId"].ToString());
                    objSM.Year__S_Year = dr["IM_Year"].ToString(); 
                    // The line serial number comes from the transaction row, which keeps lines of
                    // the same return apart.
                    objSM.SrNo__S_SrNo = int.Parse(dr["It_SrNo"].ToString());
                    objSM.ItemId__S_ItemId = long.Parse(dr["IT_ItemId"].ToString());
                    objSM.Qty__S_Qty = double.Parse(dr["IT_StockQty"].ToString());
                    objSM.Rate__S_Rate = double.Parse(dr["It_Rate"].ToString());

                    objSM.SaveFlag = "New";
                    objSM.WhereCondition = "";

                    AmiData aAmiData = new AmiData();

                    aAmiData = objSM;

                    ObjAmiDL.Save(aAmiData);

                    // Item opening and closing stock is updated after each saved line. An item
                    // that appears on several lines is updated once per line.
                    UpdateOPStock.UpdateopeningClosing_Stock(objSM.ItemId__S_ItemId, objCmp, oGlobal, ObjAmiDL);

                    i++;
                }

                
                    MessageBox.Show("Record is Transfered Succesfully." + i.ToString());
            }
            catch (Exception err)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the five-argument overload called with serial number 9 and blnUpdateClosing
        /// set to true. The closing update reads objV's account, which has just been set to
        /// SalesAcId.
        /// </summary>
        public void Insert_salesData(Voucher objV, Int64 SalesAcId)
        {
            try
            {
                
                         AmiData aAmiData = new AmiData();

                         objV.SaveFlag = "New";

                         if (objV.AmountSign__V_Sign == "C") { objV.AmountSign__V_Sign = "D"; } else { objV.AmountSign__V_Sign = "C"; }

                         objV.SerialNumber__V_SrNo = 9;
                         objV.AccountId__V_AccId = SalesAcId;

                         aAmiData = objV;

                         ObjAmiDL.Save(aAmiData);

                         UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);
                      
            }
            catch (Exception err)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Posts the opposite side of the voucher to TDSAccID with serial number 2, and changes the
        /// caller's object in the same way as Insert_salesData.
        /// </summary>
        public void Insert_TDSData(Voucher objV, Int64 TDSAccID)
        {
            try
            {

                AmiData aAmiData = new AmiData();

                objV.SaveFlag = "New";

                if (objV.AmountSign__V_Sign == "C") { objV.AmountSign__V_Sign = "D"; } else { objV.AmountSign__V_Sign = "C"; }

                objV.SerialNumber__V_SrNo = 2;
                objV.AccountId__V_AccId = TDSAccID;

                 // Here the opening and closing update for the TDS account runs before the voucher
                 // is saved, which is the reverse of the order in Insert_salesData.
                 UpdateOP.UpdateopeningClosing_Transaction(objV.AccountId__V_AccId, objCmp, oGlobal, ObjAmiDL);

                aAmiData = objV;

                ObjAmiDL.Save(aAmiData);
            }
            catch (Exception err)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

                MessageBox.Show(LogMessage);

                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Copies the listed purchases into rpt_invoice as report rows. It returns 0 after the
        /// loop, however many rows were written, and returns -1 when an exception is caught.
        /// </summary>
        public int Insert_Data_In_RptInvoice(string strPurchaseInvList, char WithAdd)
       {
           try
           {
               // A fresh rpt_invoice object is filled for every row. Each pass sets SaveFlag to
               // "New", so each row is saved as a new record.
               rpt_invoice ObjI = new rpt_invoice();

               cn = objCmp.ConnectForReader(0);

               // Keeps only comma-separated tokens that parse as long after trimming, so "101, 7x,
               // 205" becomes "101,205". A null or fully invalid list gives "", the query ends in
               // IN (), MySQL rejects it, and the method returns -1.
               string strIdList = string.Join(",", (strPurchaseInvList ?? "").Split(',').Select(s => s.Trim()).Where(s => { long n; return long.TryParse(s, out n); }));

               string strSql = "select * from purchase_master where IM_Id in (" + strIdList + ")";

               // Joins account_master three times: A for the agent, C for the customer and H for
               // the haste account. It also joins account_detail for the city. These are inner
               // joins, so a purchase with no match in any of them produces no report row. A
               // customer with several account_detail rows produces one report row for each.
               strSql = " select   OM.*,A.AM_AccName AgentName,C.AM_AccName CustName, P.AD_City City, H.AM_AccName HasteName  ";
               strSql = strSql + " from purchase_master OM , account_master C, account_master A,account_detail P ,account_master H ";
               strSql = strSql + " where    OM.IM_AgentId = A.Am_Accid and P.AD_AccId =   OM.IM_CustId and H.AM_AccId =   OM.IM_HasteId ";
               strSql = strSql + " and   OM.IM_CustId = C.AM_AccId      ";
               strSql = strSql + " and   OM.IM_Id in (" + strIdList + ")";

               MySqlCommand cmd = new MySqlCommand(strSql, cn);

               MySqlDataReader dr = cmd.ExecuteReader();

               while (dr.Read())
               {                   

                   ObjI = new rpt_invoice();
                   ObjI.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                   // Rows are stamped with this machine's MacId, not the purchase's IM_MacId.
                   ObjI.MacId__IM_MacId = oGlobal.MacId;
                   ObjI.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                   ObjI.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                   ObjI.Type__IM_Type = dr["IM_Type"].ToString();
                   ObjI.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                   if ((dr["IM_Date"] != null) && (dr["IM_Date"].ToString() != ""))
                   {
                       ObjI.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                   }
                   // The invoice number shown on the report is taken from IM_CustRefNo, the same
                   // column stored in CustRefNo below.
                   ObjI.InvoiceNumber__IM_InvoiceNo = dr["IM_CustRefNo"].ToString(); 
                   if ((dr["IM_EntryDate"] != null) && (dr["IM_EntryDate"].ToString() != ""))
                   {
                       ObjI.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                   }
                   ObjI.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                   if ((dr["IM_OrderDate"] != null) && (dr["IM_OrderDate"].ToString() != ""))
                   {
                       ObjI.OrderDate__IM_OrderDate = Convert.ToDateTime(dr["IM_OrderDate"].ToString());
                   }
                   ObjI.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                   if ((dr["IM_ChallanDate"] != null) && (dr["IM_ChallanDate"].ToString() != ""))
                   {
                       ObjI.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                   }
                   ObjI.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                   if ((dr["IM_LRDate"] != null) && (dr["IM_LRDate"].ToString() != ""))
                   {
                       ObjI.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString());
                   }
                   ObjI.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString(); 
                   ObjI.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                   ObjI.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                   ObjI.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                   ObjI.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                   ObjI.CustomerId__IM_CustId = Convert.ToInt32(dr["IM_CustId"].ToString());
                   ObjI.CustomerName__IM_CustName = dr["CustName"].ToString();
                   ObjI.City__IM_City = dr["City"].ToString(); 
                   ObjI.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                   ObjI.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());
                   ObjI.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                   ObjI.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                   ObjI.AgentId__IM_AgentId = Convert.ToInt32(dr["IM_AgentId"].ToString());
                   ObjI.AgentName__IM_AgentName = dr["AgentName"].ToString();
                   ObjI.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                   ObjI.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                   ObjI.HasteName__IM_HasteName = dr["HasteName"].ToString();
                   ObjI.TransportName__IM_Transport = dr["IM_Transport"].ToString();
                   ObjI.From__IM_From = dr["IM_From"].ToString();
                   ObjI.To__IM_To = dr["IM_To"].ToString();
                   ObjI.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                   ObjI.Freight__IM_Freight = dr["IM_Freight"].ToString();
                   ObjI.Weight__IM_Weight = dr["IM_Weight"].ToString();
                   ObjI.Courier__IM_Courier = dr["IM_Courier"].ToString();
                   ObjI.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                   ObjI.Rno__IM_RNo = dr["IM_Rno"].ToString();
                   ObjI.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                   ObjI.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                   ObjI.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                   ObjI.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                   ObjI.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                   ObjI.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                   ObjI.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                   referenceM objM = new referenceM(objCmp, oGlobal);
                   // Gets the total received against this purchase id and type. The referenceM
                   // created on the line above is replaced by this result.
                   objM = Read_TotalReceived_AmountBy_InvoiceId(ObjI.Id__IM_Id, ObjI.Type__IM_Type);
                   ObjI.ReceivedAmount = objM.Amount__R_Amt;
                   // Rate and EntryDate carry receipt data in the report row. The received amount
                   // goes into Rate, and the receipt date replaces the IM_EntryDate value set
                   // earlier.
                   ObjI.Rate__IT_Rate = objM.Amount__R_Amt;
                   ObjI.EntryDate__IM_EntryDate = objM.Date__R_Date;
                   // Example: a bill of 10000 with 2500 received gives a PendingAmount of 7500,
                   // which is copied into SubTotal.
                   ObjI.PendingAmount = ObjI.BillAmt__IM_BillAmt - ObjI.ReceivedAmount;
                   ObjI.SubTotal__IT_SubTotal = ObjI.PendingAmount ;
                   ObjI.OriinalDuplicate__IM_OriginalDup = "Original";
                   // The WithAdd character is stored as given in the Visible field.
                   ObjI.Visible__IM_Visible = WithAdd;


                   ObjI.SaveFlag = "New";
                    Int64 Id =0;

                   AmiData aAmiData = new AmiData();

                   aAmiData = ObjI;

                          // Each report row is saved as a new record, and Save's return value is
                          // converted to a long.
                          Id = Convert.ToInt64(ObjAmiDL.Save(aAmiData));                    

               }
                   dr.Close(); 
                   return 0;

           }
           catch (Exception err)
           {

               LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

               MessageBox.Show(LogMessage);

               oGlobal.objLog.WriteExceptionLog(LogMessage);
               return -1;
           }
        }
        
        /// <summary>
        /// Removes reference rows for an id: first those of the given type, then those typed 'TDS'.
        /// When Flag is "TDS", the second delete finds nothing more.
        /// </summary>
        public void Delete_FromReference(Int64 Id, string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Id is an Int64, so only digits and a possible minus sign reach the SQL text.
                // Flag is sent as a parameter.
                MySqlCommand cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type=@Flag",cn);
                cmd.Parameters.AddWithValue("@Flag", Flag);

                cmd.ExecuteNonQuery();

                 // A new connection is taken for the second delete. The two deletes are separate
                 // statements, so a failure in the second leaves the first in place.
                 cn = objCmp.ConnectForReader(0);

                 cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type='TDS'",cn);

                 cmd.ExecuteNonQuery();
            }
            catch (Exception err)
            {

                // This method logs the error and rethrows it without showing a message box, so the
                // caller must handle the failure.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source + "";

                oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        }
    }
