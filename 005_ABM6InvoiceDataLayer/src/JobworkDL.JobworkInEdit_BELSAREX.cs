/*
 * Loads jobwork records from MySQL for editing, writes their stock-reference rows of type Z1, and
 * checks whether those rows are already used by later JO entries. Each method opens a reader
 * connection through objCmp.ConnectForReader(0) into the shared cn field, builds its SQL by
 * concatenating the numeric ids, and maps reader columns onto Jobwork or JobworkTransaction
 * objects by converting each value through its string form. Save_JonInToStockMaste_Temp writes
 * through ObjAmiDL.Save and, when editing, first deletes the old Z1 rows. Every method catches its
 * own exceptions, shows the message in a MessageBox and logs it through oGlobal.objLog, and does
 * not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Reference.Defination;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using System.Reflection;
namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {

        #region Edit : Fetch For Edit
        /// <summary>
        /// Fetches the jobwork header with Id, adding the worker name from the customer account and
        /// the sales account name. Because the joins are inner joins, a header whose customer has
        /// no account_detail row or whose sales account has no account_master row yields no rows,
        /// and an empty Jobwork is returned instead of null.
        /// </summary>
        public Jobwork Read_JobworkInEditUnstitched_BELSAREX(Int64 Id, Int64 RefId)
        {
            // Declared outside the try so the catch block can still close the reader if a
            // conversion fails partway through a row.
            MySqlDataReader drj = null;
            try
            {
                //Fields 
                cn = objCmp.ConnectForReader(0);
                string strRead = ""; 
                Jobwork objJobInEdit = new Jobwork();
                // The customer id is joined to account_master once (A, WorkerName) and the sales
                // account id to it a second time (D, SalesAcc), so one row carries both names.
                strRead += " select M.*, A.Am_AccName WorkerName ,  C.AD_City City,D.AM_AccName SalesAcc    ";
                strRead += "  from jobwork_master M, account_master A,account_detail C,account_master D   ";
                strRead += "  where  M.IM_CustId=A.AM_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID  ";
                strRead += "  and  M.IM_Id = " + Id +" ";
                MySqlCommand cmd = new MySqlCommand(strRead, cn);
                drj = cmd.ExecuteReader();
                // Every row overwrites the same object, so if account_detail holds several rows
                // for one customer, the last row read is the one returned.
                while (drj.Read())
                {
                    objJobInEdit.Id__IM_Id = Convert.ToInt64(drj["IM_Id"].ToString());
                    objJobInEdit.MacId__IM_MacId = Convert.ToInt32(drj["IM_MacId"].ToString());
                    objJobInEdit.RecordId__IM_RecId = Convert.ToInt32(drj["IM_RecId"].ToString());
                    objJobInEdit.UserId__IM_UserId = Convert.ToInt32(drj["IM_UserId"].ToString());
                    objJobInEdit.Type__IM_Type = drj["IM_Type"].ToString();
                    objJobInEdit.Prefix__IM_Prefix = drj["IM_Prefix"].ToString();
                    objJobInEdit.Suffix__IM_Suffix = drj["IM_Suffix"].ToString();
                    objJobInEdit.InvNo__IM_InvNo = Convert.ToInt32(drj["IM_InvNo"].ToString());
                    // A NULL date comes back as DBNull, whose string form is empty, so this guard
                    // leaves the property at its default instead of letting Convert.ToDateTime
                    // throw.
                    if (drj["IM_Date"] != null && drj["IM_Date"].ToString() != "")
                    {
                        objJobInEdit.Date__IM_Date = Convert.ToDateTime(drj["IM_Date"].ToString());
                    }
                    objJobInEdit.InvoiceNumber__IM_InvoiceNo = drj["IM_InvoiceNo"].ToString();

                    if (drj["IM_EntryDate"] != null && drj["IM_EntryDate"].ToString() != "")
                    {
                        objJobInEdit.EntryDate__IM_EntryDate = Convert.ToDateTime(drj["IM_EntryDate"].ToString());
                    }
                    objJobInEdit.OrderNo__IM_OrderNo = drj["IM_OrderNo"].ToString();
                    objJobInEdit.ChallanNo__IM_ChallanNo = drj["IM_ChallanNo"].ToString();
                    if (drj["IM_ChallanDate"] != null && drj["IM_ChallanDate"].ToString() != "")
                    {
                        objJobInEdit.ChallanDate__IM_ChallanDate = Convert.ToDateTime(drj["IM_ChallanDate"].ToString());
                    }
                    objJobInEdit.LRNo__IM_LRNo = drj["IM_LRNo"].ToString();
                    if (drj["IM_LRDate"] != null && drj["IM_LRDate"].ToString() != "")
                    {
                        objJobInEdit.LRDate__IM_LRDate = Convert.ToDateTime(drj["IM_LRDate"].ToString());
                    }

                    objJobInEdit.CustRefNo__IM_CustRefNo = drj["IM_CustRefNo"].ToString();
                    objJobInEdit.OtherRef__IM_OtherRef = drj["IM_OtherRef"].ToString();
                    objJobInEdit.BaleNo__IM_BaleNo = drj["IM_BaleNo"].ToString();
                    // Unlike the dates, the numeric columns have no guard, so a NULL here throws,
                    // and the method then returns null through the catch block.
                    objJobInEdit.NoOFBale__IM_NoOfBale = int.Parse(drj["IM_NoOfBale"].ToString());
                    objJobInEdit.CashCredit__IM_CashCredit = drj["IM_CashCredit"].ToString();
                    objJobInEdit.PartyId__IM_CPartyId = Convert.ToInt32(drj["IM_CPartyId"].ToString());
                    objJobInEdit.CustomerAdd__IM_CustAdd = drj["IM_CustAdd"].ToString();
                    objJobInEdit.CustomerId__IM_CustId = int.Parse(drj["IM_CustId"].ToString()); 
                    objJobInEdit.CustName = drj["WorkerName"].ToString(); 
                    objJobInEdit.SuppPartyId__IM_SPartyId = Convert.ToInt32(drj["IM_SPartyId"].ToString());
                    objJobInEdit.SalesAccName = drj["SalesAcc"].ToString();
                    objJobInEdit.SalesAccId__IM_SalesAccId = Convert.ToInt32(drj["IM_SalesAccId"].ToString());
                    objJobInEdit.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(drj["IM_SalesDrAccId"].ToString());
                    objJobInEdit.SuppId__IM_SuppId = Convert.ToInt32(drj["IM_SuppId"].ToString());
                    objJobInEdit.SubAgentId__IM_SubAgentId = Convert.ToInt32(drj["IM_SubAgentId"].ToString());
                    objJobInEdit.HasteId__IM_HasteId = Convert.ToInt32(drj["IM_HasteId"].ToString());
                    objJobInEdit.TransportName__IM_Transport = drj["IM_Transport"].ToString();
                    objJobInEdit.From__IM_From = drj["IM_From"].ToString();
                    objJobInEdit.To__IM_To = drj["IM_To"].ToString();
                    objJobInEdit.DeliveryAt__IM_DeliveryAt = drj["IM_DeliveryAt"].ToString();
                    objJobInEdit.Freight__IM_Freight = drj["IM_Freight"].ToString();
                    objJobInEdit.Weight__IM_Weight = drj["IM_Weight"].ToString();
                    objJobInEdit.Courier__IM_Courier = drj["IM_Courier"].ToString();
                    objJobInEdit.Insurance__IM_Insurance = drj["IM_Insurance"].ToString();
                    objJobInEdit.Rno__IM_RNo = drj["IM_Rno"].ToString();
                    objJobInEdit.Remarks1__IM_Remarks1 = drj["IM_Remarks1"].ToString();
                    objJobInEdit.Remarks2__IM_Remarks2 = drj["IM_Remarks2"].ToString();
                    objJobInEdit.Remarks3__IM_Remarks3 = drj["IM_Remarks3"].ToString();
                    objJobInEdit.Note1__IM_Note1 = drj["IM_Note1"].ToString();
                    objJobInEdit.Note2__IM_Note2 = drj["IM_Note2"].ToString();
                    objJobInEdit.Note3__IM_Note3 = drj["IM_Note3"].ToString();
                    // The amount columns are parsed as doubles, while each tax description and
                    // percentage is kept as the raw column text.
                    objJobInEdit.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(drj["IM_TotalAmt01"].ToString());
                    objJobInEdit.Tax01Desc__IM_Tax01Desc = drj["IM_Tax01Desc"].ToString();
                    objJobInEdit.Tax01Perc__IM_Tax01Perc = drj["IM_Tax01Perc"].ToString();
                    objJobInEdit.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(drj["IM_Tax01Amt"].ToString());
                    objJobInEdit.Tax02Desc__IM_Tax02Desc = drj["IM_Tax02Desc"].ToString();
                    objJobInEdit.Tax02Perc__IM_Tax02Perc = drj["IM_Tax02Perc"].ToString();
                    objJobInEdit.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(drj["IM_Tax02Amt"].ToString());
                    objJobInEdit.Tax03Des__IM_Tax03Desc = drj["IM_Tax03Desc"].ToString();
                    objJobInEdit.Tax03Perc__IM_Tax03Perc = drj["IM_Tax03Perc"].ToString();
                    objJobInEdit.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(drj["IM_Tax03Amt"].ToString());
                    objJobInEdit.Tax04Desc__IM_Tax04Desc = drj["IM_Tax04Desc"].ToString();
                    objJobInEdit.Tax04Perc__IM_Tax04Perc = drj["IM_Tax04Perc"].ToString();
                    objJobInEdit.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(drj["IM_Tax04Amt"].ToString());
                    objJobInEdit.Tax05Desc__IM_Tax05Desc = drj["IM_Tax05Desc"].ToString();
                    objJobInEdit.Tax05Perc__IM_Tax05Perc = drj["IM_Tax05Perc"].ToString();
                    objJobInEdit.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(drj["IM_Tax05Amt"].ToString());
                    objJobInEdit.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(drj["IM_TotalAmt03"].ToString());
                    objJobInEdit.tax06Desc__IM_Tax06Desc = drj["IM_Tax06Desc"].ToString();
                    objJobInEdit.Tax06Perc__IM_Tax06Perc = drj["IM_Tax06Perc"].ToString();
                    objJobInEdit.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(drj["IM_Tax06Amt"].ToString());
                    objJobInEdit.tax07Desc__IM_Tax07Desc = drj["IM_Tax07Desc"].ToString();
                    objJobInEdit.Tax07Perc__IM_Tax07Perc = drj["IM_Tax07Perc"].ToString();
                    objJobInEdit.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(drj["IM_Tax07Amt"].ToString());
                    objJobInEdit.tax08Desc__IM_Tax08Desc = drj["IM_Tax08Desc"].ToString();
                    objJobInEdit.Tax08Perc__IM_Tax08Perc = drj["IM_Tax08Perc"].ToString();
                    objJobInEdit.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(drj["IM_Tax08Amt"].ToString());
                    objJobInEdit.tax09Desc__IM_Tax09Desc = drj["IM_Tax09Desc"].ToString();
                    objJobInEdit.Tax09Perc__IM_Tax09Perc = drj["IM_Tax09Perc"].ToString();
                    objJobInEdit.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(drj["IM_Tax09Amt"].ToString());
                    objJobInEdit.tax10Desc__IM_Tax10Desc = drj["IM_Tax10Desc"].ToString();
                    objJobInEdit.Tax10Perc__IM_Tax10Perc = drj["IM_Tax10Perc"].ToString();
                    objJobInEdit.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(drj["IM_Tax10Amt"].ToString());
                    objJobInEdit.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(drj["IM_TotalAmt05"].ToString());
                    objJobInEdit.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(drj["IM_TotalAmt06"].ToString());
                    objJobInEdit.RoundOff__IM_RndOff = Convert.ToDouble(drj["IM_RndOff"].ToString());
                    objJobInEdit.BillAmt__IM_BillAmt = Convert.ToDouble(drj["IM_BillAmt"].ToString());
                    objJobInEdit.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(drj["IM_Chrg1Amt"].ToString());
                    objJobInEdit.RefId__IM_RefId = Convert.ToInt64(drj["IM_RefId"].ToString());
                    objJobInEdit.AddInStock__IM_AddInStock = drj["IM_AddInStock"].ToString();
                    objJobInEdit.VoucherId__IM_VoucherId = Convert.ToInt64(drj["IM_VoucherId"].ToString());
                    objJobInEdit.PymtDays__IM_PymtDays = Convert.ToInt32(drj["IM_PymtDays"].ToString());
                    objJobInEdit.PaymentRemarks__IM_PaymentRemarks = drj["IM_PaymentRemarks"].ToString();
                    objJobInEdit.ChallanId__IM_ChallanIds = drj["IM_ChallanIds"].ToString();
                    objJobInEdit.Paid__IM_Paid = drj["IM_Paid"].ToString();
                    objJobInEdit.Cleared__IM_Cleared = drj["IM_Cleared"].ToString();
                }
                // The reader is closed only after the loop, so the connection is not released when
                // the method returns early on an exception, except through the close in the catch
                // block.
                drj.Close();
                return objJobInEdit;
                }
                catch (Exception ex)
                {
                    // Builds the message from the runtime class name and the method name, shows it
                    // to the user, logs it, and then returns null so the caller can tell a failed
                    // read from an empty one.
                    LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
               "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    oGlobal.objLog.WriteExceptionLog(LogMessage);
                    if (drj != null) drj.Close();
                    return null;
                }
        }
        /// <summary>
        /// Reads a reduced header for Id together with the values of its first transaction line,
        /// for screens that need only the numbering, date, remarks and first-line quantity and
        /// rate.
        /// </summary>
        public Jobwork Read_JobworkInEdit_BELSAREX(Int64 Id)
        {
            try
            {
                //Fields 
                cn = objCmp.ConnectForReader(0);
                string strRead = "";
               
                Jobwork objJobInEdit = new Jobwork();
                // The join on IT_Id = IM_Id with IT_SrNo = 1 limits the result to the header plus
                // its first line, so a header that has no line numbered 1 produces no row and an
                // empty Jobwork.
                strRead += " select * from jobwork_master IM,jobwork_transaction IT where IM.IM_Id = IT.IT_Id  ";
                strRead += "    and IM.IM_Id  = " + Id + " and IT.IT_SrNo = 1 ";
                  
                MySqlCommand cmd = new MySqlCommand(strRead, cn);
                MySqlDataReader drj = cmd.ExecuteReader();
                // At most one row is expected, but if several match, the last one read decides the
                // values.
                while (drj.Read())
                {
                    objJobInEdit.Id__IM_Id = Convert.ToInt64(drj["IM_Id"].ToString());
                    objJobInEdit.MacId__IM_MacId = Convert.ToInt32(drj["IM_MacId"].ToString());
                    objJobInEdit.RecordId__IM_RecId = Convert.ToInt32(drj["IM_RecId"].ToString());
                    objJobInEdit.UserId__IM_UserId = Convert.ToInt32(drj["IM_UserId"].ToString());
                    objJobInEdit.Type__IM_Type = drj["IM_Type"].ToString();
                    objJobInEdit.Prefix__IM_Prefix = drj["IM_Prefix"].ToString();
                    objJobInEdit.Suffix__IM_Suffix = drj["IM_Suffix"].ToString();
                    objJobInEdit.InvNo__IM_InvNo = Convert.ToInt32(drj["IM_InvNo"].ToString());
                    objJobInEdit.RefId__IM_RefId = Convert.ToInt64(drj["IM_RefId"].ToString());
                    if (drj["IM_Date"] != null && drj["IM_Date"].ToString() != "")
                    {
                        objJobInEdit.Date__IM_Date = Convert.ToDateTime(drj["IM_Date"].ToString());
                    }
                    objJobInEdit.InvoiceNumber__IM_InvoiceNo = drj["IM_InvoiceNo"].ToString();
                    objJobInEdit.Remarks1__IM_Remarks1 = drj["IM_Remarks1"].ToString();
                    // The first line's piece count is stored in InvQty and its rate in RMMtrs, so
                    // callers must read those two properties with this meaning rather than their
                    // usual one.
                    if (drj["IT_Pcs"] != null && drj["IT_Pcs"].ToString() != "")
                    {
                        objJobInEdit.InvQty = Convert.ToDouble(drj["IT_Pcs"].ToString());
                    }
                    if (drj["IT_Rate"] != null && drj["IT_Rate"].ToString() != "")
                    {
                        objJobInEdit.RMMtrs = Convert.ToDouble(drj["IT_Rate"].ToString());
                    }

                }
                drj.Close();
                return objJobInEdit;
            }
            catch (Exception ex)
            {
                // Any failure is shown and logged, and null is returned in place of a Jobwork.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
           "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        #region Save
        /// <summary>
        /// Writes one Z1 stock_reference row per qualifying jobwork line of the invoice, which must
        /// actually be a Jobwork. With SaveFlag "Edit" the invoice's existing Z1 rows are removed
        /// first, so saving again replaces them instead of adding duplicates.
        /// </summary>
        public void Save_JonInToStockMaste_Temp(ref BaseInvoice ObjInvoice, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // A single Stockreference instance is reused for every saved line, and each field
                // is set again on every pass, so no value carries over from the previous line.
                Stockreference objSaveStock = new Stockreference();
                if (SaveFlag == "Edit")
                {
                    cn = objCmp.ConnectForReader(0);
                    // The delete matches on Sr_RefId equal to the header id, which is the same
                    // value the loop later writes into RefId, so only this invoice's own Z1 rows
                    // are cleared.
                    MySqlCommand cmdDelete = new MySqlCommand("Delete from stock_reference where Sr_RefId = " + ObjInvoice.Id__IM_Id + " and SR_Type = 'Z1'", cn);
                    cmdDelete.ExecuteNonQuery();
                }


                // The cast throws if the BaseInvoice is not a Jobwork, and that exception lands in
                // the catch block before any row is written.
                Jobwork ObjJobwork = (Jobwork)ObjInvoice;

                for (int j = 0; j < ObjJobwork.InvoiceItemDetail.Count; j++)
                {
                    if (ObjJobwork.InvoiceItemDetail[j].StockQty__IT_StockQty > 0)
                    {
                        #region Check : SrNo = 1
                        // Lines numbered 1 never produce a stock row, whatever their quantity.
                        if (ObjJobwork.InvoiceItemDetail[j].SrNo__IT_SrNo != 1)
                        {
                            // The reference row's own id is the line's IT_refId, and its RefId is
                            // the line's IT_Id, that is the jobwork header id. The delete above
                            // and Validate_EditDelete both find rows through that RefId.
                            objSaveStock.Id__SR_Id = ObjJobwork.InvoiceItemDetail[j].RefId__IT_refId;
                            objSaveStock.RefId__SR_RefId = ObjJobwork.InvoiceItemDetail[j].Id__IT_Id;
                            objSaveStock.Type__SR_Type = "Z1";
                            objSaveStock.Date__SR_Date = ObjJobwork.Date__IM_Date;
                            // The serial number stored is the line's RefSrNo, the serial of the
                            // line it refers to, and not the line's own SrNo.
                            objSaveStock.SrNo__SR_SRNo = int.Parse(ObjJobwork.InvoiceItemDetail[j].RefSrNo__IT_RefSrNo.ToString());
                            objSaveStock.ItemId__SR_ItemId = long.Parse(ObjJobwork.InvoiceItemDetail[j].ItemId__IT_ItemId.ToString());
                            objSaveStock.Qty__SR_Qty = double.Parse(ObjJobwork.InvoiceItemDetail[j].StockQty__IT_StockQty.ToString()); ;
                            // Metres are set equal to the quantity, so both columns always hold
                            // the same number for Z1 rows.
                            objSaveStock.Mtrs__SR_Mtrs = objSaveStock.Qty__SR_Qty;
                            objSaveStock.Clear__SR_Clear = "F";
                            // Every row is saved as "New", even on edit, because the old Z1 rows
                            // were deleted before the loop.
                            objSaveStock.SaveFlag = "New";
                            objSaveStock.WhereCondition = "";

                            AmiData objData = new AmiData();
                            objData = objSaveStock;
                            // Each qualifying line is saved one at a time. If a later save throws,
                            // rows saved earlier stay written while the old rows remain deleted.
                            ObjAmiDL.Save(objData);
                        }
                        #endregion
                    }

                
                }//END For Loop!
               
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, and the method returns normally, so the caller gets
                // no signal that the save stopped partway.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
          "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Validate 
        /// <summary>
        /// Returns true when any Z1 stock_reference row of jobwork Id is matched by a group of JO
        /// rows whose SR_RefType is Z1. Returns false when none match or when the jobwork has no Z1
        /// rows at all.
        /// </summary>
        public bool Validate_EditDelete(Int64 Id)
        {
            try
            {
                bool result = false;
                cn = objCmp.ConnectForReader(0);
                // A holds this jobwork's Z1 rows. B counts the JO rows per SR_RefId and puts those
                // ids in RefIds, and the left join keeps every A row even when nothing refers to
                // it.
                string strRead = " select B.* from ( ";
                strRead += " select *  from stock_reference   where SR_Type = 'Z1' and  SR_RefId = " + Id + ")  A ";
                strRead += " left join ";
                strRead += " (select count(*) Ctr,Group_concat(SR_RefId) RefIds  from stock_reference  where SR_RefType = 'Z1'  and SR_Type = 'JO' Group by SR_RefId) B  ";
                // RefIds is one Group_concat string, so the IN list holds a single value. For
                // example, Z1 rows with Sr_Id 7 and 8, where two JO rows carry SR_RefId 8, give a
                // Ctr of 2 on the row for 8 and NULL on the row for 7.
                strRead += " On A.Sr_Id in (B.RefIds) ";
                MySqlCommand cmd = new MySqlCommand(strRead, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // An unmatched A row has a NULL Ctr, whose DBNull string form is empty, so
                    // only a matched row sets the result to true.
                    if (dr["Ctr"] != null && dr["Ctr"].ToString() != "")
                    {
                        result = true;
                    }
                }

                dr.Close();
                return result;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                     "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any exception the method also returns true, so a failed check reports the
                // same as a matched one.
                return true;
            }
        }
        #endregion
        #region Item Edit

        /// <summary>
        /// Appends to lstStockRef the transaction lines of jobwork Id that carry an order id, each
        /// with its item name and, as GrpName, the alias of the account in IT_RMItemId. The list is
        /// not cleared first and must already exist.
        /// </summary>
        public void Read_Transaction_JobIn_ItemEdit_BELSAREX(Int64 RefId, Int64 Id,  ref List<JobworkTransaction> lstStockRef)
        {
            MySqlDataReader dr = null;
            try
            {
                //Fields 
                cn = objCmp.ConnectForReader(0);
                string strRead = "";

                // The inner joins drop any line whose item is missing from Items or whose
                // IT_RMItemId has no account_master row.
                strRead += " select IT.* ,I.IM_ItemName ItemName,AM.AM_AccAlias Process from  jobwork_transaction IT ,Items I,account_master AM ";
                strRead += " where  I.IM_ItemId = IT.IT_ItemId  and AM.AM_AccId =IT.IT_RMItemId ";
                // Only lines with IT_OrderId greater than zero are read, so lines not linked to an
                // order never appear in the list.
                strRead += "  and  IT.IT_Id = " + Id + " and IT_OrderId > 0";
                MySqlCommand cmd = new MySqlCommand(strRead, cn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A new object is created for each row, so every entry in the list is
                    // separate.
                    JobworkTransaction objTransaction = new JobworkTransaction();
                    objTransaction.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    objTransaction.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    objTransaction.ItemName = dr["ItemName"].ToString();
                    objTransaction.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    objTransaction.SrNo__IT_SrNo = int.Parse(dr["IT_SrNo"].ToString());
                    objTransaction.RefSrNo__IT_RefSrNo = int.Parse(dr["IT_RefSrNo"].ToString());
                    objTransaction.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    objTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    objTransaction.GrpName = dr["Process"].ToString();
                    objTransaction.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    objTransaction.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    objTransaction.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    objTransaction.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    objTransaction.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    objTransaction.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    objTransaction.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    objTransaction.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objTransaction.RefId__IT_refId = Convert.ToInt64(dr["IT_refId"].ToString());
                    objTransaction.OrderId__IT_OrderId = Convert.ToInt64(dr["IT_OrderId"].ToString());
                    // Rows are added as they are read, so if a later row fails to convert, the
                    // entries already added stay in the caller's list.
                    lstStockRef.Add(objTransaction);

                }
                dr.Close();

            }
            catch (Exception ex)
            {
                // Failures are shown and logged, and the reader is closed. The method returns with
                // whatever it had added so far.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
          "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                if (dr != null) dr.Close();
            }

        }
        #endregion
    }
}
