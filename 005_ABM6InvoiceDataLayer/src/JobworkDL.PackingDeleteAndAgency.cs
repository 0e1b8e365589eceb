/*
 * Reads, deletes and saves jobwork documents stored as a jobwork_master row plus
 * jobwork_transaction lines that share its id (IM_Id = IT_Id). The read method maps line rows to
 * Jobwork objects; in its "True" mode it joins each line to the challan line it references and
 * sums the pieces other documents have taken against that challan line. The delete method first
 * collects the challan ids its lines reference, then deletes the master and lines, then calls
 * update_JobOutProcess3ForDelete to recompute the IT_Extra3 and IM_Remarks3 flags of those
 * challans. Save_Agency writes the master through ObjAmiDL.Save and then each line under the
 * master's id. Every method reassigns the shared field cn, and on any exception shows a message
 * box, logs it and returns 0, null or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Item;
using MySql.Data.MySqlClient;
using ABM6_Voucher;
using ABM6_Challan;
using System.Runtime.Remoting;
using ABM6_Reference;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        /// <summary>
        /// Builds one of two queries for the lines of document Id. Note3 selects the mode only when
        /// it equals the exact string "True"; any other value, including "true", takes the plain
        /// item query.
        /// </summary>
        public List<Jobwork> Read_Transaction_ItemJobwork_PackingNew(string Note3, long Id)
        {
            try
            {
                string s = "";
                if (Note3 == "True")
                {
                    cn = objCmp.ConnectForReader(0);
                    // Subquery A holds this document's lines (JT), each joined to the challan line
                    // IT it points to by IT_ChallanId, item and IT_RefSrNo, plus that challan's
                    // master, item name and the account from IT_RefId. Subquery B sums IT_Pcs per
                    // challan line over lines of other documents only (IT_Id != Id). For example,
                    // a challan line with stock 100, a line in another document of 30 and a line
                    // in this document of 20 gives Total 100 and RcvdQty 30.
                    s = "  select * from ( ";
                    s = s + " select JT.*,IM.IM_InvoiceNo,IM.IM_Date,IT.IT_StockQty Total ,I.IM_ItemName ItemName ,AM.AM_AccName GroupName ";
                    s = s + "  from jobwork_transaction JT,jobwork_transaction IT,jobwork_master IM ,items  I,account_master AM ";
                    s = s + " where JT.IT_Id = " + Id + "  and JT.IT_ChallanId = IT.IT_Id AND JT.IT_ItemId = IT.IT_ItemId and JT.IT_RefId = AM.AM_AccId   ";
                    s = s + " and IT.IT_ItemId = I.IM_ItemId and JT.IT_RefSrNo = IT.IT_SrNo and IT.IT_Id = IM.IM_Id ) A left join   ";
                    s = s + "   (select  sum(IT_Pcs) RcvdQty,IT_ChallanId,IT_ItemId,IT_RefSrNo,IT_Id  from jobwork_transaction  ";
                    // The left join keeps lines that no other document has received against; their
                    // RcvdQty comes back NULL.
                    s = s + "  where IT_Id != " + Id + " and IT_ChallanId > 0 group by IT_ChallanId,IT_ItemId,IT_RefSrNo)  ";
                    s = s + " B on A.IT_ChallanId = B.IT_ChallanId   and A.IT_ItemId = B.IT_ItemId and  A.IT_RefSrNo = B.IT_RefSrNo  ";
                }
                else
                {
                    cn = objCmp.ConnectForReader(0);
                    // The joins are inner joins, so a line whose item, raw-material item or item
                    // group has no row in items is left out of the result.
                    s = "select IT.*,I.IM_ItemName ItemName,I.IM_GrpNo,I1.IM_ItemName RMItemName ,G.IM_ItemName GroupName";
                    s += " from jobwork_transaction  IT ,items I,items I1,items G ";
                    s += " where IT.IT_ItemId = I.IM_ItemId and IT.IT_RMItemId = I1.IM_ItemId and  I.IM_GrpNo = G.IM_ItemId ";
                    s = s + "   And IT.IT_Id=" + Id + " order by IT.IT_SrNo";
                }
                MySqlCommand Cmd = new MySqlCommand(s, cn);
                MySqlDataReader Dr = Cmd.ExecuteReader();
                List<Jobwork> IList = new List<Jobwork>();
                while (Dr.Read())
                {                  
                    Jobwork ObjInvoice = new Jobwork();
                    // A NULL in any numeric column reaches Convert as an empty string, which
                    // throws. The whole call then ends in the catch and returns null rather than a
                    // partial list.
                    ObjInvoice.Item.Id__IT_Id = Convert.ToInt64(Dr["IT_Id"].ToString());
                    ObjInvoice.Item.SrNo__IT_SrNo = Convert.ToInt32(Dr["IT_SrNo"].ToString());
                    ObjInvoice.Item.RMItemId__IT_RMItemId = Convert.ToInt32(Dr["IT_RMItemId"].ToString());
                    ObjInvoice.Item.RMCut__IT_RMCut = Convert.ToDouble(Dr["IT_RMCut"].ToString());
                    ObjInvoice.Item.RMPcs__IT_RMPcs = Convert.ToDouble(Dr["IT_RMPcs"].ToString());

                    ObjInvoice.Item.RMPacking__IT_RMPacking = Convert.ToDouble(Dr["IT_RMPacking"].ToString());
                    ObjInvoice.Item.RMMtrs__IT_RMMtrs = Convert.ToDouble(Dr["IT_RMMtrs"].ToString());
                    // In the "True" query GroupName is the account name looked up from IT_RefId.
                    // In the other query it is the name of the item's group.
                    ObjInvoice.Item.GrpName = Dr["GroupName"].ToString();

                    ObjInvoice.Item.ItemId__IT_ItemId = Convert.ToInt32(Dr["IT_ItemId"].ToString());

                    ObjInvoice.Item.ItemName = Dr["ItemName"].ToString();
                    ObjInvoice.Item.Pcs__IT_Pcs = Convert.ToDouble(Dr["IT_Pcs"].ToString());
                    ObjInvoice.Item.Packing__IT_Packing = Convert.ToDouble(Dr["IT_Packing"].ToString());
                    ObjInvoice.Item.Cut__IT_Cut = Convert.ToDouble(Dr["IT_Cut"].ToString());
                    ObjInvoice.Item.Mtrs__IT_Mtrs = Convert.ToDouble(Dr["IT_Mtrs"].ToString());
                    ObjInvoice.Item.RateType__IT_RateType = Dr["IT_RateType"].ToString();

                    ObjInvoice.Item.StockQty__IT_StockQty = Convert.ToDouble(Dr["IT_StockQty"].ToString());
                    ObjInvoice.Item.Rate__IT_Rate = Convert.ToDouble(Dr["IT_Rate"].ToString());
                    ObjInvoice.Item.SubTotal__IT_SubTotal = Convert.ToDouble(Dr["IT_SubTotal"].ToString());
                    ObjInvoice.Item.Desc1__IT_Desc1 = Dr["IT_Desc1"].ToString();
                    ObjInvoice.Item.Desc2__IT_Desc2 = Dr["IT_Desc2"].ToString();
                    ObjInvoice.Item.Desc3__IT_Desc3 = Dr["IT_Desc3"].ToString();
                    ObjInvoice.Item.Desc4__IT_Desc4 = Dr["IT_Desc4"].ToString();

                    ObjInvoice.Item.Remark1__IT_Remark1 = Dr["IT_Remark1"].ToString();
                    ObjInvoice.Item.Extra1__IT_Extra1 = Dr["IT_Extra1"].ToString();
                    ObjInvoice.Item.Extra2__IT_Extra2 = Dr["IT_Extra2"].ToString();
                    ObjInvoice.Item.Extra4__IT_Extra4 = Dr["IT_Extra4"].ToString();
                    ObjInvoice.Item.Extra3__IT_Extra3 = Dr["IT_Extra3"].ToString();
                    ObjInvoice.Item.StockRemarks__IT_StockRemarks = Dr["IT_StockRemarks"].ToString();
                    ObjInvoice.Item.RefId__IT_refId = Convert.ToInt64(Dr["IT_RefId"].ToString());
                    ObjInvoice.Item.RefType__IT_RefType = Dr["IT_RefType"].ToString();
                    ObjInvoice.Item.Cleared__IT_Cleared = Dr["IT_CLeared"].ToString();
                    ObjInvoice.Item.ManualClear__IT_ManualCLeared = Dr["IT_ManualCLeared"].ToString();

                    ObjInvoice.Item.DiscPer__IT_DisPer = Convert.ToDouble(Dr["IT_DisPer"].ToString());
                    ObjInvoice.Item.VatPer__IT_VatPer = Convert.ToDouble(Dr["IT_VatPer"].ToString());
                    ObjInvoice.Item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(Dr["IT_AddTaxPer"].ToString());

                    ObjInvoice.Item.DisAmt__IT_DisAmt = Convert.ToDouble(Dr["IT_DisAmt"].ToString());
                    ObjInvoice.Item.VatAmt__IT_VatAmt = Convert.ToDouble(Dr["IT_VatAmt"].ToString());
                    ObjInvoice.Item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(Dr["IT_AddtaxAmt"].ToString());

                    ObjInvoice.Item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(Dr["IT_ToatalRare1"].ToString());
                    ObjInvoice.Item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(Dr["IT_ToatalRare2"].ToString());
                    ObjInvoice.Item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(Dr["IT_ToatalRare3"].ToString());

                    ObjInvoice.Item.MRP__IT_MRP = Convert.ToDouble(Dr["IT_MRP"].ToString());
                    ObjInvoice.Item.PTS__IT_PTS = Convert.ToDouble(Dr["IT_PTS"].ToString());
                    ObjInvoice.Item.PTR__IT_PTR = Convert.ToDouble(Dr["IT_PTR"].ToString());
                    ObjInvoice.Item.FreeQty__IT_FreeQty = Convert.ToDouble(Dr["IT_FreeQty"].ToString());                 
                    ObjInvoice.Item.ChallanId__IT_ChallanId = Convert.ToInt64(Dr["IT_ChallanId"].ToString());                    
                    ObjInvoice.Item.RefSrNo__IT_RefSrNo = Convert.ToInt32(Dr["IT_RefSrNo"].ToString());
                    // IM_InvoiceNo, IM_Date, Total and RcvdQty exist only in the "True" query, so
                    // they are read only in that mode.
                    if (Note3 == "True")
                    {                      
                        ObjInvoice.InvoiceNumber__IM_InvoiceNo = Dr["IM_InvoiceNo"].ToString();
                        ObjInvoice.Date__IM_Date = Convert.ToDateTime(Dr["IM_Date"].ToString());
                        double i1 = 0.00;
                        double i2 = 0.00;
                        // A NULL column comes back as DBNull, whose ToString is empty, so the
                        // empty-string test is what catches NULL here. Both values then default to
                        // 0.
                        if (Dr["Total"] != null && Dr["Total"].ToString() != "")
                        {
                            i1 = Convert.ToDouble(Dr["Total"].ToString());
                        }
                        if (Dr["RcvdQty"] != null && Dr["RcvdQty"].ToString() != "")
                        {
                            i2 = Convert.ToDouble(Dr["RcvdQty"].ToString());
                        }
                        // RcvdPcs carries what other documents have already taken against the
                        // challan line, and InvQty carries that challan line's stock quantity.
                        ObjInvoice.Item.RcvdPcs__IT_RcvdPcs = i2;
                        ObjInvoice.Item.InvQty__IT_InvQty = i1;
                    }

                    IList.Add(ObjInvoice);
                }
                Dr.Close();
                return IList;
            }
            catch (Exception exc)
            {
                // Callers must treat null as failure, which is distinct from an empty list for a
                // document with no matching lines.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }        
        /// <summary>
        /// ChallanId is a comma-separated list of challan ids placed directly inside IN(...). For
        /// each line of those challans, IT_Extra3 is set to 'T' when the pieces referencing that
        /// line now reach its stock quantity, and to 'F' otherwise. Each challan master's
        /// IM_Remarks3 is then set from its lines.
        /// </summary>
        public void update_JobOutProcess3ForDelete(string ChallanId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string s = "";
                long ItId = 0;
                long ItemId = 0;
                int SrNo = 0;
                double dbJWQty = 0;
                // Distinct challan ids, kept in read order, drive the master-level pass after the
                // reader closes.
                List<long> ChallanIds = new List<long>();
                s = "select * from jobwork_transaction where IT_Id in(" + ChallanId + ")  ";
                MySqlCommand Cmd1 = new MySqlCommand(s, cn);
                MySqlDataReader Dr1 = Cmd1.ExecuteReader();
                while (Dr1.Read())
                {
                    ItId = Convert.ToInt64(Dr1["IT_Id"].ToString());
                    if (!ChallanIds.Contains(ItId)) ChallanIds.Add(ItId);
                    ItemId = Convert.ToInt64(Dr1["IT_ItemId"].ToString());
                    SrNo = int.Parse(Dr1["IT_SrNo"].ToString());                    
                    dbJWQty = Convert.ToDouble(Dr1["IT_StockQty"].ToString());
                    // The inner sum and the updates run on the connection returned by
                    // ConnectForReader(2), while Dr1 keeps reading through its own command.
                    cn = objCmp.ConnectForReader(2);
                    double TotChallanPcs = 0;
                    // A SUM without GROUP BY always returns exactly one row. TotalPcs is NULL when
                    // no remaining line references this challan line, which leaves TotChallanPcs
                    // at 0.
                    string s1 = "select sum(IT_PCS) TotalPcs,It_ItemId,It_SrNo  from jobwork_transaction where IT_ChallanId =  " + ItId + " " + " and It_ItemId = " + ItemId + " and It_REFSrNo = " + SrNo + "";
                    MySqlCommand Cmd = new MySqlCommand(s1, cn);
                    MySqlDataReader Dr = Cmd.ExecuteReader();
                    while (Dr.Read())
                    {
                        if (Dr["TotalPcs"] != null && Dr["TotalPcs"].ToString() != "")
                        {
                            TotChallanPcs = Convert.ToDouble(Dr["TotalPcs"].ToString());
                        }
                    }
                    Dr.Close();
                    string s3 = "";
                    // The test is inclusive. With stock 100, references totalling 100 give 'T' and
                    // 60 give 'F'. With no references left, only a stock of 0 or less stays 'T'.
                    if (dbJWQty <= TotChallanPcs)
                    {
                        s3 = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                        s3 = s3 + " where IT_Id = " + ItId + "  ";
                        s3 = s3 + "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " ";
                        MySqlCommand cmd2 = new MySqlCommand(s3, cn);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        s3 = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        s3 = s3 + " where IT_Id = " + ItId + " ";
                        s3 = s3 + "  and IT_ItemId = " + ItemId + " and IT_SrNo = " + SrNo + " ";
                        MySqlCommand cmd3 = new MySqlCommand(s3, cn);
                        cmd3.ExecuteNonQuery();
                    }
                }
                Dr1.Close();
                // Each challan read above is handled in turn. Its master IM_Remarks3 becomes 'T'
                // when none of its lines is 'F' or a single space, and 'F' otherwise.
                foreach (long ChId in ChallanIds)
                {
                    ItId = ChId;
                    cn = objCmp.ConnectForReader(0);
                    // Lines whose IT_Extra3 is NULL match neither value in the IN list, so they
                    // count the same as 'T' lines.
                    s = "select count(*) from jobwork_transaction where IT_Id= " + ItId + " and IT_Extra3  in ('F',' ') ";
                    MySqlCommand cmd0 = new MySqlCommand(s, cn);
                    int n = int.Parse(cmd0.ExecuteScalar().ToString());
                    if (n == 0)
                    {
                        cn = objCmp.ConnectForReader(0);
                        s = "Update  jobwork_master set IM_Remarks3 ='T' where IM_Id = " + ItId + " ";
                        MySqlCommand cmd2 = new MySqlCommand(s, cn);
                        cmd2.ExecuteNonQuery();
                    }
                    else
                    {
                        cn = objCmp.ConnectForReader(0);
                        s = "Update  jobwork_master set IM_Remarks3 ='F' where IM_Id = " + ItId + " ";
                        MySqlCommand cmd2 = new MySqlCommand(s, cn);
                        cmd2.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                // The method returns nothing, so a failure shows only through the message box and
                // log; updates already run before the exception stay in place.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns 1 once both deletes and the flag recompute have run, and 0 when any step throws.
        /// Statements that already executed before the exception are not undone here.
        /// </summary>
        public int Delete_JobworkOutPackingNew(long Id)
        {
            try
            {              
                cn = objCmp.ConnectForReader(0);
                string s = "";
                // GROUP_CONCAT with no GROUP BY returns one row holding the IT_ChallanId of every
                // line of document Id, for example "12,12,15". It is NULL when the document has no
                // lines, which leaves s empty.
                string query = "select GROUP_CONCAT(JT.IT_CHALLANID) ChallanId from jobwork_master JM,jobwork_transaction JT where JM.IM_ID = JT.IT_ID AND JM.im_id = " + Id;
                MySqlCommand Cmd1 = new MySqlCommand(query, cn);
                MySqlDataReader Dr1 = Cmd1.ExecuteReader();
                while (Dr1.Read())
                {
                    if (Dr1["ChallanId"] != null && Dr1["ChallanId"].ToString() != "")
                    {
                        s = Dr1["ChallanId"].ToString();
                    }
                }
                Dr1.Close();
                // The challan ids are read before the delete because the lines holding them are
                // removed next. The recompute runs after the delete so this document's pieces no
                // longer count toward the challan totals.
                cn = objCmp.ConnectForReader(1);
                // The master row is deleted first, then its lines, both through the same
                // connection cn.
                MySqlCommand Cmd = new MySqlCommand("delete from jobwork_master where Im_Id=" + Id, cn);
                Cmd.ExecuteNonQuery();
                MySqlCommand Cmd3 = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                Cmd3.ExecuteNonQuery();
                // When no line referenced a challan there is nothing to recompute, so the update
                // is skipped.
                if (s != "")
                {
                    update_JobOutProcess3ForDelete(s);
                }
                return 1;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }        
        /// <summary>
        /// Only SaveFlag "New" or "Edit" writes anything; any other value returns 0. A Save result
        /// of 1 is turned into the master id. After the line loop, iStatus holds the result of the
        /// last line's save, or the master's result when there are no lines.
        /// </summary>
        public long Save_Agency(Jobwork ObjInvoice)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                long iStatus = 0;
                if (ObjInvoice.SaveFlag == "New")
                {
                    ObjInvoice.MacId__IM_MacId = oGlobal.MacId;
                    // GetRecId must run first because GetId takes the record id to produce the
                    // master id. That master id is kept in the shared field InvoiceId and reused
                    // for every line below.
                    ObjInvoice.RecordId__IM_RecId = GetRecId(ObjInvoice.Type__IM_Type);
                    InvoiceId = GetId(ObjInvoice.Type__IM_Type, ObjInvoice.RecordId__IM_RecId);
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(InvoiceId);
                    // The amount in words is derived from BillAmt before the save, so it is stored
                    // with the master.
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    // The master and its lines are handed to ObjAmiDL.Save through the same
                    // AmiData variable.
                    iStatus = ObjAmiDL.Save(ObjAmiData);
                    if (iStatus == 1)
                    {
                        iStatus = Convert.ToInt64(InvoiceId);
                    }
                    // Lines are written only when the master save yielded a positive status.
                    if (iStatus > 0)
                    {
                     
                        Jobwork ObjInvoiceItem = ObjInvoice;
                        for (int a = 0; a < ObjInvoiceItem.InvoiceItemDetail.Count; a++)
                        {
                            // Each line gets the master id as IT_Id and is marked "New" before
                            // being saved.
                            ObjInvoiceItem.InvoiceItemDetail[a].Id__IT_Id = InvoiceId;
                            ObjInvoiceItem.InvoiceItemDetail[a].SaveFlag = "New";
                            ObjAmiData = ObjInvoiceItem.InvoiceItemDetail[a];
                            iStatus = this.ObjAmiDL.Save(ObjAmiData);
                            if (iStatus == 1)
                            {
                                iStatus = Convert.ToInt64(InvoiceId);
                            }
                        }
                    }
                }
                else if (ObjInvoice.SaveFlag == "Edit")
                {
                    ObjInvoice.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjInvoice;
                    iStatus = ObjAmiDL.Save(ObjAmiData);
                    if (iStatus == 1)
                    {
                        iStatus = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                    }
                    // The edit path replaces lines rather than matching them. Every stored line of
                    // the document is deleted, and each line in InvoiceItemDetail is saved again
                    // as "New" under the existing id. A document edited from 3 lines down to 2
                    // therefore ends with exactly those 2.
                    cn = objCmp.ConnectForReader(1);
                    if (iStatus > 0)
                    {
                        // This delete runs only after the master save succeeded, so a failed
                        // master save leaves the old lines untouched.
                        string s11 = "Delete from jobwork_transaction where IT_Id=" + ObjInvoice.Id__IM_Id;
                        MySqlCommand Cmd2 = new MySqlCommand(s11, cn);
                        Cmd2.ExecuteNonQuery();
                        
                        Jobwork ObjInvoiceItem = ObjInvoice;
                        for (int a = 0; a < ObjInvoiceItem.InvoiceItemDetail.Count; a++)
                        {
                            ObjInvoiceItem.InvoiceItemDetail[a].SaveFlag = "New";
                            ObjInvoiceItem.InvoiceItemDetail[a].Id__IT_Id = ObjInvoice.Id__IM_Id;
                            ObjAmiData = ObjInvoiceItem.InvoiceItemDetail[a];
                            iStatus = ObjAmiDL.Save(ObjAmiData);
                            if (iStatus == 1)
                            {
                                iStatus = Convert.ToInt64(ObjInvoice.Id__IM_Id);
                            }
                           
                        }
                    }
                }
                return iStatus;
            }
            catch (Exception exc)
            {
                // Returns 0, the same value as an unrecognised SaveFlag, so callers cannot tell
                // the two apart from the result.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Computes the next invoice number for type 'I' in objCmp.CurrentYear as the highest
        /// stored IM_InvNo plus 1. For example, a highest number of 41 returns 42. When the year
        /// has no such rows, MAX returns NULL and the result is 1.
        /// </summary>
        public int GetInvNo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int iPrefix = 0;
                MySqlCommand Cmd1 = new MySqlCommand("select max(IM_InvNo) from jobwork_master  where IM_Type='I' and IM_Year = @Year ", cn);
                Cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader Dr1 = Cmd1.ExecuteReader();
                Dr1.Read();
                if (Dr1.GetValue(0) is DBNull)
                {
                    iPrefix = 1;
                }
                else
                {
                    iPrefix = int.Parse(Dr1.GetValue(0).ToString());
                    iPrefix++;
                }
                Dr1.Close();
                return iPrefix;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A return of 0 marks failure, distinct from 1 for an empty year.
                return 0;
            }
        }
        /// <summary>
        /// Same calculation as GetInvNo(), limited to rows with this prefix. A prefix not yet used
        /// in the current year starts at 1.
        /// </summary>
        public int GetInvNo(string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int iPrefix = 0;
                MySqlCommand Cmd1 = new MySqlCommand("select max(IM_InvNo) from jobwork_master  where IM_Type='I' and IM_Prefix = @Prefix and IM_Year = @Year ", cn);
                Cmd1.Parameters.AddWithValue("@Prefix", Prefix);
                Cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader Dr1 = Cmd1.ExecuteReader();
                Dr1.Read();
                if (Dr1.GetValue(0) is DBNull)
                {
                    iPrefix = 1;
                }
                else
                {
                    iPrefix = int.Parse(Dr1.GetValue(0).ToString());
                    iPrefix++;
                }
                Dr1.Close();
                return iPrefix;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns true when another master row for the same customer, prefix and current year
        /// already has this BillNo as IM_CustRefNo. Passing the edited record's own Id keeps it
        /// from matching itself.
        /// </summary>
        public bool IsDuplicate_BillNo(long CustId, string BillNo, string Prefix, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string Query = "";
                // The count is taken over every type of master row, not only type 'I'.
                Query = "select count(*) from jobwork_master  where IM_CustId= " + CustId + "  and   IM_Prefix= @Prefix and IM_CustRefNo = @BillNo and IM_Year = @Year and IM_ID != " + Id + "";
                MySqlCommand Cmd2 = new MySqlCommand(Query, cn);
                Cmd2.Parameters.AddWithValue("@Prefix", Prefix);
                Cmd2.Parameters.AddWithValue("@BillNo", BillNo);
                Cmd2.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                int iCount = int.Parse(Cmd2.ExecuteScalar().ToString());
                if (iCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error returns false, the same answer as "no duplicate".
                return false;
            }
        }
        /// <summary>
        /// Works like IsDuplicate_BillNo, but the match is by customer and supplier together rather
        /// than by prefix. Id is excluded so that a record being edited does not count against
        /// itself.
        /// </summary>
        public bool IsDuplicate_Record(long CustId, long SuppId, string BillNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string Query = "";
                Query = "select count(*) from jobwork_master  where IM_CustId= " + CustId + " and IM_SuppId =" + SuppId + " and IM_CustRefNo = @BillNo and IM_Year = @Year and IM_ID != " + Id + "";
                MySqlCommand Cmd2 = new MySqlCommand(Query, cn);
                Cmd2.Parameters.AddWithValue("@BillNo", BillNo);
                Cmd2.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                int iCount = int.Parse(Cmd2.ExecuteScalar().ToString());
                if (iCount == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // As in IsDuplicate_BillNo, a failed query reports false, the same as no
                // duplicate.
                return false;
            }
        }      
    }
}
