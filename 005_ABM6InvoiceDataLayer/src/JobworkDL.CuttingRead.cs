/*
 * Loads a cutting jobwork document from MySQL: one method fills a Jobwork header from the
 * jobwork_master row with prefix 'JI-C', and the other fills its JobworkTransaction lines. Both
 * share the class's cn connection field and objCmp. The header query uses reader slot 0, while the
 * line reader keeps slot 0 open and opens slot 1 for a lookup on each line. Each method adds
 * totals taken from other documents: metres already recorded by other 'JI-C' documents for the
 * header, and pieces from 'JI-P' documents for each line. On any exception both show a message
 * box, log the error and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {



      
        // Read Jobwork from Database
        public Jobwork Read_JobworkNew_Cutting(long Id)
        {
            // Returns a Jobwork filled from the header whose IM_Id is Id and whose prefix is
            // 'JI-C'. When no row matches, it returns an empty Jobwork with default values, while
            // null means an error occurred, so callers must treat null and an unfilled object
            // differently. dr is declared outside the try so the catch can close it.
            MySqlDataReader dr = null;
            try
            {
                // Slot 0 serves the outer reader. The methods here do not close it, and only the
                // reader is closed, on success or on error.
                cn = objCmp.ConnectForReader(0);
                string strCmd = "";

                // INVOICE MASTER
                Jobwork ObJobwork = new Jobwork();
                // Part A is the header joined to its customer (WorkerName), sales account
                // (SalesAcc) and haste item (Haste). These are inner joins, so a header whose
                // customer, sales account or haste item is missing from the master tables yields
                // no row, and the empty Jobwork is returned.
                strCmd = " select * from  ";
                strCmd += " ( select M.*, A.Am_AccName WorkerName,I.IM_ItemName Haste,D.AM_AccName SalesAcc  ";
                strCmd += " from jobwork_master M, account_master A, items I,account_master D  ";
                strCmd += " where  M.IM_CustId=A.AM_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_HasteId = I.IM_ItemId";
                strCmd += " and M.IM_Prefix = 'JI-C' and M.IM_id = @Id  " ;
                strCmd += " ) A Left join ";

                // Part B sums IT_Mtrs per RefId, ItemId and SrNo over every 'JI-C' document except
                // this one, and is matched on the header's RefId, HasteId and NoOfBale. For
                // example, if two other cutting documents recorded 50 and 30 metres for the same
                // reference, haste item and bale number, RcvdMtrs is 80; with none, the left join
                // gives NULL.
                strCmd += " (select sum(IT.IT_Mtrs) RcvdMtrs ,IT.IT_RefId  RefId,IT.IT_ItemId ItemId,IT.IT_SrNo SrNo ";
                strCmd += " from jobwork_transaction IT ,jobwork_master IM ";
                strCmd += " where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-C' and IM_Id != @Id ";
                strCmd += " group by IT.IT_RefId,IT.IT_ItemId,IT.IT_SrNo) B on A.IM_RefId= B.refId and A.IM_hasteId = B.ItemId and A.IM_NoOfBale = B.SrNo ";

                MySqlCommand cmd = new MySqlCommand(strCmd, cn);
                // The single @Id parameter feeds both the header filter in part A and the
                // exclusion of this document in part B.
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();

                // One header row is expected. If the query returned several, each row would
                // overwrite the same object and the last one would win.
                while (dr.Read())
                {
                    // A NULL in any column parsed here without a guard turns into an empty string
                    // through ToString, so Convert throws FormatException and the whole read ends
                    // in the catch with null.
                    ObJobwork.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObJobwork.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObJobwork.RecordId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObJobwork.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObJobwork.Type__IM_Type = dr["IM_Type"].ToString();
                    ObJobwork.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObJobwork.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObJobwork.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // Date columns are parsed only when their text is non-empty, so a NULL date
                    // leaves the property at its default value.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    { ObJobwork.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString()); }
                    ObJobwork.InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    { ObJobwork.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString()); }
                    ObJobwork.OrderNo__IM_OrderNo = dr["IM_OrderNo"].ToString();
                    ObJobwork.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    if (dr["IM_ChallanDate"] != null && dr["IM_ChallanDate"].ToString() != "")
                    { ObJobwork.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString()); }
                    ObJobwork.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    if (dr["IM_LRDate"] != null && dr["IM_LRDate"].ToString() != "")
                    { ObJobwork.LRDate__IM_LRDate = Convert.ToDateTime(dr["IM_LRDate"].ToString()); }
                    ObJobwork.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    ObJobwork.OtherRef__IM_OtherRef = dr["IM_OtherRef"].ToString();
                    ObJobwork.BaleNo__IM_BaleNo = dr["IM_BaleNo"].ToString();
                    ObJobwork.NoOFBale__IM_NoOfBale = int.Parse(dr["IM_NoOfBale"].ToString());
                    ObJobwork.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                    ObJobwork.PartyId__IM_CPartyId = Convert.ToInt32(dr["IM_CPartyId"].ToString());
                    ObJobwork.CustomerAdd__IM_CustAdd = dr["IM_CustAdd"].ToString();
                    ObJobwork.CustomerId__IM_CustId = int.Parse(dr["IM_CustId"].ToString());
                    ObJobwork.CustName = dr["WorkerName"].ToString();
                    if (dr["IM_DeliverDate"] != null && dr["IM_DeliverDate"].ToString() != "")
                    { ObJobwork.DeliverDate__IM_DeliverDate = Convert.ToDateTime(dr["IM_DeliverDate"].ToString()); }
                    if (dr["IM_OrderId"] != null && dr["IM_OrderId"].ToString() != "")
                    { ObJobwork.OrderId__IM_OrderId = Convert.ToInt64(dr["IM_OrderId"].ToString()); }
                    ObJobwork.SuppPartyId__IM_SPartyId = Convert.ToInt32(dr["IM_SPartyId"].ToString());
                    ObJobwork.SalesAccName = dr["SalesAcc"].ToString();
                    ObJobwork.SalesAccId__IM_SalesAccId  = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                    ObJobwork.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32(dr["IM_SalesDrAccId"].ToString());
                    ObJobwork.SuppId__IM_SuppId = Convert.ToInt32(dr["IM_SuppId"].ToString());                   
                    ObJobwork.HasteName = dr["Haste"].ToString();                   
                    ObJobwork.SubAgentId__IM_SubAgentId = Convert.ToInt32(dr["IM_SubAgentId"].ToString());
                    ObJobwork.HasteId__IM_HasteId = Convert.ToInt32(dr["IM_HasteId"].ToString());
                    ObJobwork.TransportName__IM_Transport = dr["IM_Transport"].ToString();                   
                    ObJobwork.From__IM_From = dr["IM_From"].ToString();
                    ObJobwork.To__IM_To = dr["IM_To"].ToString();
                    ObJobwork.DeliveryAt__IM_DeliveryAt = dr["IM_DeliveryAt"].ToString();
                    ObJobwork.Freight__IM_Freight = dr["IM_Freight"].ToString();
                    ObJobwork.Weight__IM_Weight = dr["IM_Weight"].ToString();
                    ObJobwork.Courier__IM_Courier = dr["IM_Courier"].ToString();
                    ObJobwork.Insurance__IM_Insurance = dr["IM_Insurance"].ToString();
                    ObJobwork.Rno__IM_RNo = dr["IM_Rno"].ToString();
                    ObJobwork.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObJobwork.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObJobwork.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObJobwork.Note1__IM_Note1 = dr["IM_Note1"].ToString();
                    ObJobwork.Note2__IM_Note2 = dr["IM_Note2"].ToString();
                    ObJobwork.Note3__IM_Note3 = dr["IM_Note3"].ToString();
                    ObJobwork.RefId__IM_RefId = Convert.ToInt64(dr["IM_RefId"].ToString());
                    ObJobwork.NoOFBale__IM_NoOfBale = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
                    ObJobwork.Cleared__IM_Cleared = dr["IM_Cleared"].ToString();
                    ObJobwork.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dr["IM_Chrg1Amt"].ToString());
                    ObJobwork.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dr["IM_Chrg2Amt"].ToString());                 
                    ObJobwork.TotalQty = Convert.ToDouble(dr["IM_NetAmt"].ToString());
                    // RMMtrs stays at its default when part B found no match, because the left
                    // join then gives NULL and its text is empty.
                    if (dr["RcvdMtrs"] != null && dr["RcvdMtrs"].ToString() != "")
                    { ObJobwork.RMMtrs = Convert.ToDouble(dr["RcvdMtrs"].ToString()); }
                }
                dr.Close();
                return ObJobwork;
            }
            catch (Exception ex)
            {
                // The reader may already be closed if the failure came after the close above,
                // hence the IsClosed check.
                if (dr != null && !dr.IsClosed) dr.Close();
                // The message names the class and this method through reflection, plus the
                // exception message and source. It is shown in a modal dialog before it is logged,
                // so the log entry is written only after the user dismisses the dialog.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the lines of the document whose IT_Id is Id, ordered by IT_SrNo, or an empty
        /// list when it has none; null signals an error. For each line it also runs a second query
        /// that may replace Cut__IT_Cut with a total of pieces from 'JI-P' documents.
        /// </summary>
        public List<JobworkTransaction> Read_Transaction_Item_CuttingIN(long Id)
        {

            MySqlDataReader dr = null;
            try
            {
                // Slot 0 holds this reader open for the whole loop, so the query run for each line
                // must use another slot.
                cn = objCmp.ConnectForReader(0);
                string strCmd;
                List<JobworkTransaction> ListTrans = new List<JobworkTransaction>();

                // INVOICE TRANSACTION
                strCmd = "select IT.*,I.IM_ItemName ItemName,I1.IM_ItemName RMItemName ";
                strCmd += " from jobwork_transaction  IT ,items I,items I1 ";
                strCmd += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId ";             
                strCmd += "   And IT.IT_Id=@Id order by IT.IT_SrNo";
                
                MySqlCommand cmd = new MySqlCommand(strCmd, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // A new object is made for each row, and the list keeps the objects in IT_SrNo
                    // order.
                    JobworkTransaction ObjTrans = new JobworkTransaction();
                    ObjTrans.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    ObjTrans.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());

                    ObjTrans.RMItemId__IT_RMItemId = Convert.ToInt32(dr["IT_RMItemId"].ToString());
                    ObjTrans.RMCut__IT_RMCut = Convert.ToDouble(dr["IT_RMCut"].ToString());
                    ObjTrans.RMPcs__IT_RMPcs = Convert.ToDouble(dr["IT_RMPcs"].ToString());
                    ObjTrans.RMPacking__IT_RMPacking = Convert.ToDouble(dr["IT_RMPacking"].ToString());
                    ObjTrans.RMMtrs__IT_RMMtrs = Convert.ToDouble(dr["IT_RMMtrs"].ToString());
                    ObjTrans.RMExtra1__IT_RMExtra1 = dr["IT_RMExtra1"].ToString();
                    ObjTrans.RMExtra2__IT_RMExtra2 = dr["IT_RMExtra2"].ToString();
                    ObjTrans.RMExtra3__IT_RMExtra3 = dr["IT_RMExtra3"].ToString();
                    ObjTrans.RMName = dr["RMItemName"].ToString();


                    

                    ObjTrans.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    ObjTrans.ItemName = dr["ItemName"].ToString();
                    ObjTrans.Pcs__IT_Pcs = Convert.ToDouble(dr["IT_Pcs"].ToString());
                    ObjTrans.Packing__IT_Packing = Convert.ToDouble(dr["IT_Packing"].ToString());
                    ObjTrans.Cut__IT_Cut = Convert.ToDouble(dr["IT_Cut"].ToString());
                    ObjTrans.Mtrs__IT_Mtrs = Convert.ToDouble(dr["IT_Mtrs"].ToString());
                    ObjTrans.RateType__IT_RateType = dr["IT_RateType"].ToString();
                    ObjTrans.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    ObjTrans.StockQty__IT_StockQty = Convert.ToDouble(dr["IT_StockQty"].ToString());
                    ObjTrans.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    ObjTrans.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    ObjTrans.Desc1__IT_Desc1 = dr["IT_Desc1"].ToString();
                    ObjTrans.Desc2__IT_Desc2 = dr["IT_Desc2"].ToString();
                    ObjTrans.Desc3__IT_Desc3 = dr["IT_Desc3"].ToString();
                    ObjTrans.Desc4__IT_Desc4 = dr["IT_Desc4"].ToString();
                    ObjTrans.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    ObjTrans.Extra1__IT_Extra1 = dr["IT_Extra1"].ToString();
                    ObjTrans.Extra2__IT_Extra2 = dr["IT_Extra2"].ToString();
                    ObjTrans.Extra4__IT_Extra4 = dr["IT_Extra4"].ToString();
                    ObjTrans.Extra3__IT_Extra3 = dr["IT_Extra3"].ToString();
                    ObjTrans.StockRemarks__IT_StockRemarks = dr["IT_StockRemarks"].ToString();
                    ObjTrans.RefId__IT_refId = Convert.ToInt64(dr["IT_RefId"].ToString());
                    ObjTrans.RefType__IT_RefType = dr["IT_RefType"].ToString();
                    ObjTrans.Cleared__IT_Cleared = dr["IT_CLeared"].ToString();
                    ObjTrans.ManualClear__IT_ManualCLeared = dr["IT_ManualCLeared"].ToString();
                    ObjTrans.DiscPer__IT_DisPer = Convert.ToDouble(dr["IT_DisPer"].ToString());
                    ObjTrans.VatPer__IT_VatPer = Convert.ToDouble(dr["IT_VatPer"].ToString());
                    ObjTrans.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(dr["IT_AddTaxPer"].ToString());
                    ObjTrans.DisAmt__IT_DisAmt = Convert.ToDouble(dr["IT_DisAmt"].ToString());
                    ObjTrans.VatAmt__IT_VatAmt = Convert.ToDouble(dr["IT_VatAmt"].ToString());
                    ObjTrans.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(dr["IT_AddtaxAmt"].ToString());
                    ObjTrans.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(dr["IT_ToatalRare1"].ToString());
                    ObjTrans.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(dr["IT_ToatalRare2"].ToString());
                    ObjTrans.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(dr["IT_ToatalRare3"].ToString());
                    ObjTrans.MRP__IT_MRP = Convert.ToDouble(dr["IT_MRP"].ToString());
                    ObjTrans.PTS__IT_PTS = Convert.ToDouble(dr["IT_PTS"].ToString());
                    ObjTrans.PTR__IT_PTR = Convert.ToDouble(dr["IT_PTR"].ToString());
                    ObjTrans.FreeQty__IT_FreeQty = Convert.ToDouble(dr["IT_FreeQty"].ToString());
                    // The manufacturing date is parsed only when present, so a NULL leaves MfgDate
                    // at its default value.
                    if (dr["IT_MfgDate"] != null && dr["IT_MfgDate"].ToString() != "")
                    { ObjTrans.MfgDate__IT_MfgDate = Convert.ToDateTime(dr["IT_MfgDate"].ToString()); }
                    if (dr["IT_Flag"].ToString() != "" && dr["IT_Flag"] != null)
                    { ObjTrans.Flag__IT_Flag = int.Parse(dr["IT_Flag"].ToString()); }
                    ObjTrans.RefSrNo__IT_RefSrNo = Convert.ToInt32(dr["IT_RefSrNo"].ToString());

                    // added for cutting stock checking
                    string strCmd1 = " select sum(It_TotalPcs) total from jobwork_transaction IT,jobwork_master IM where IM.IM_Id = IT.IT_Id and IM.IM_Prefix = 'JI-P' and It_RefId = @RefId ";
                    strCmd1 += "  and IT_RefSrNo = @RefSrNo and It_ItemId = @ItemId ";
                    strCmd1 += " and It_id != @Id ";
                    // The outer reader still holds slot 0, and a MySQL connection serves one open
                    // reader at a time, so this query uses slot 1. It also reassigns the shared cn
                    // field, so after the first line cn refers to the slot 1 connection.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand cmd1 = new MySqlCommand(strCmd1, cn);
                    cmd1.Parameters.AddWithValue("@RefId", ObjTrans.RefId__IT_refId);
                    cmd1.Parameters.AddWithValue("@RefSrNo", ObjTrans.RefSrNo__IT_RefSrNo);
                    cmd1.Parameters.AddWithValue("@ItemId", ObjTrans.ItemId__IT_ItemId);
                    cmd1.Parameters.AddWithValue("@Id", Id);
                    // SUM returns a single row, and its value is NULL when no line matches.
                    MySqlDataReader dr1 = cmd1.ExecuteReader();
                    while (dr1.Read())
                    {
                        // Cut__IT_Cut, already set from IT_Cut above, is overwritten only when a
                        // total exists. With no matching lines, the stored IT_Cut value stays.
                        if (dr1["total"] != null && dr1["total"].ToString() != "")
                        { ObjTrans.Cut__IT_Cut = Convert.ToDouble(dr1["total"].ToString()); }
                    }
                    // Closing this reader before the next outer Read lets slot 1 run the next
                    // line's query.
                    dr1.Close();
                   
                    // These columns are read after the lookup. The outer reader is still on the
                    // same row, because only dr1 was advanced.
                    ObjTrans.TotalPCS__IT_TotalPCS = Convert.ToDouble(dr["IT_TotalPCS"].ToString());
                    ObjTrans.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dr["IT_DamagedPCS"].ToString());
                    ObjTrans.SortedPcs__IT_SortedPcs = Convert.ToDouble(dr["IT_SortedPcs"].ToString());
                    ObjTrans.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dr["IT_RcvdPcs"].ToString());
                    ListTrans.Add(ObjTrans);
                }
                dr.Close();
                // The list holds only lines that passed both item joins, each carrying any 'JI-P'
                // total found by the lookup.
                return ListTrans;
            }
            catch (Exception ex)
            {
                // As in the header read, an error drops the list built so far, and null is
                // returned after the message is shown and logged.
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}
