using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using ABM6_Invoice.Defination;
using System.Windows.Forms;
using LorraTor;
using ABM6_Item;
using ABM6_Voucher;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region READ
        /// <summary>
        /// Builds one row per packing issue (the subquery groups by issue id), joined to the sum of
        /// pieces received against it through receipt records whose IM_RefId points back to the
        /// issue; returns null when anything throws, so callers must check for null as well as for
        /// an empty list.
        /// </summary>
        public List<Jobwork> ReadAll_Jobwork_Packing_Out(InvoiceFilter ObjInvoiceFilter)
        {
            MySqlDataReader dt = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Invoice.Defination.Jobwork> lst = new List<ABM6_Invoice.Defination.Jobwork>();
                List<MySqlParameter> Params = new List<MySqlParameter>();
                string Q = "";

                string strFromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");


                Q = "select * from ";
                Q += "  (select M.*,sum(TB.IT_Pcs) TotalPcs,TB.IT_Id,IT_ItemId, A.Am_AccName WorkerName,I.IM_ItemName Haste ";
                Q += "  from jobwork_master M, account_master A, items I, jobwork_transaction TB";
                Q += " where  M.IM_CustId=A.AM_AccId   and TB.IT_Id = M.IM_Id and TB.IT_ItemId = I.IM_ItemId";

                if (ObjInvoiceFilter.Id != 0)
                {
                    Q += " and M.IM_Id=" + ObjInvoiceFilter.Id;
                }


                if (ObjInvoiceFilter.CustId != 0)
                {
                    Q += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.InvoiceNo != null && ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {

                    // StartNum and EndNum come from separate filter fields, while the presence of
                    // InvoiceNo only decides whether the range is applied.
                    Q = Q + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    Params.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum));
                    Params.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum));
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // The literal text "null" is a marker for records with no reference, matched
                    // against a single space rather than as a prefix.
                    if (ObjInvoiceFilter.CustRefNo == "null")
                    {
                        Q = Q + " and M.IM_CustRefNo  = ' ' ";
                    }
                    else
                    {
                        Q = Q + " and M.IM_CustRefNo like @CustRefNo";
                        // The trailing % turns the filter into a prefix match, so "AB" also finds
                        // "AB12".
                        Params.Add(new MySqlParameter("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%"));
                    }
                }

                if (ObjInvoiceFilter.OtherRefNo != null && ObjInvoiceFilter.OtherRefNo.ToString() != "")
                {
                    if (ObjInvoiceFilter.OtherRefNo == "null")
                    {
                        Q = Q + " and M.IM_OtherRef  = ' ' ";
                    }
                    else
                    {
                        Q = Q + " and M.IM_OtherRef like @OtherRefNo";
                        Params.Add(new MySqlParameter("@OtherRefNo", ObjInvoiceFilter.OtherRefNo + "%"));
                    }
                }
                if (ObjInvoiceFilter.Suffix != null && ObjInvoiceFilter.Suffix.ToString() != "")
                {
                    Q = Q + " and M.IM_Suffix = @Suffix";
                    Params.Add(new MySqlParameter("@Suffix", ObjInvoiceFilter.Suffix));
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    Q = Q + " and M.IM_Prefix = @InvType";
                    Params.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType));
                }

                // -1 marks an unset amount bound, so a real bound of -1 cannot be searched for.
                if (ObjInvoiceFilter.AmountFrom != -1)
                    Q += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;

                if (ObjInvoiceFilter.AmountTo != -1)
                    Q += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;

                // Zero or a negative UserId means records of all users.
                if (ObjInvoiceFilter.UserId > 0)
                    Q += " and M.IM_UserId =" + ObjInvoiceFilter.UserId;

                // A FromDate left at DateTime.MinValue formats as "0001-01-01" and means no date
                // filter, so the year and date conditions are both skipped.
                if (strFromDt != "0001-01-01")
                {
                    // The financial year condition is added only when the whole requested range
                    // lies inside the company's year; a range crossing it searches every year by
                    // date alone.
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        Q = Q + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    Q = Q + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDt + "') and ('" + strToDt + "') ";
                }
                // The inner query groups by TB.IT_Id, so an issue with several transaction lines
                // yields one row whose IT_ItemId and Haste come from one of those lines while
                // TotalPcs sums the pieces of all of them.
                Q += " Group By TB.IT_Id ) A ";
                Q += " left join";
                // Receipts are summed per IM_RefId, so an issue with no 'JI-P' receipt still
                // appears through the left join, with RcvdPcs and JobInNO left null.
                Q += " ( select Group_Concat(distinct(IM_InvoiceNo)) JobInNO,IM_RefId RefId ,sum(IT_Pcs)   RcvdPcs ";
                Q += " from jobwork_master IM  ,jobwork_transaction IT ";
                // Only records with prefix 'JI-P' count as received pieces; receipts saved under
                // any other prefix are not added to RcvdPcs.
                Q += " where  IM.IM_Prefix = 'JI-P' and IM.IM_Id = IT.IT_Id group by IM.IM_RefId) B on ";
                Q += " A.IM_Id= B.RefId  ";

                Q += "  Order By A.IM_Date, A.IM_InvNo,A.IM_InvoiceNo ";

                MySqlCommand cmd = new MySqlCommand(Q, cn);
                cmd.Parameters.AddRange(Params.ToArray());
                dt = cmd.ExecuteReader();
                
                while (dt.Read())
                {
                    ABM6_Invoice.Defination.Jobwork obj = new ABM6_Invoice.Defination.Jobwork();
                 
                    obj.Id__IM_Id = System.Convert.ToInt64(dt["IM_Id"].ToString());
                    obj.MacId__IM_MacId = System.Convert.ToInt32(dt["IM_MacId"].ToString());
                    obj.RecordId__IM_RecId = System.Convert.ToInt32(dt["IM_RecId"].ToString());
                    obj.UserId__IM_UserId = System.Convert.ToInt32(dt["IM_UserId"].ToString());
                    obj.Type__IM_Type = dt["IM_Type"].ToString();
                    obj.Prefix__IM_Prefix = dt["IM_Prefix"].ToString();
                    obj.Suffix__IM_Suffix = dt["IM_Suffix"].ToString();
                    obj.InvNo__IM_InvNo = System.Convert.ToInt32(dt["IM_InvNo"].ToString());
                    obj.Year__IM_Year = dt["IM_Year"].ToString();

                    if (dt["IM_Date"] != null && dt["IM_Date"].ToString() != "")
                    {
                        obj.Date__IM_Date = System.Convert.ToDateTime(dt["IM_Date"].ToString());
                    }

                    obj.InvoiceNumber__IM_InvoiceNo = dt["IM_InvoiceNo"].ToString();
                    if (dt["IM_EntryDate"] != null && dt["IM_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__IM_EntryDate = System.Convert.ToDateTime(dt["IM_EntryDate"].ToString());
                    }

                    obj.OrderNo__IM_OrderNo = dt["IM_OrderNo"].ToString();
                    obj.ChallanNo__IM_ChallanNo = dt["IM_ChallanNo"].ToString();
                    if (dt["IM_ChallanDate"] != null && dt["IM_ChallanDate"].ToString() != "")
                    {
                        obj.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dt["IM_ChallanDate"].ToString());
                    }

                    obj.LRNo__IM_LRNo = dt["IM_LRNo"].ToString();
                    if (dt["IM_LRDate"] != null && dt["IM_LRDate"].ToString() != "")
                    {
                        obj.LRDate__IM_LRDate = System.Convert.ToDateTime(dt["IM_LRDate"].ToString());
                    }

                    obj.OtherRef__IM_OtherRef = dt["IM_OtherRef"].ToString();
                    obj.BaleNo__IM_BaleNo = dt["IM_BaleNo"].ToString();
                    obj.NoOFBale__IM_NoOfBale = int.Parse(dt["IM_NoOfBale"].ToString());
                    obj.CashCredit__IM_CashCredit = dt["IM_CashCredit"].ToString();
                    obj.PartyId__IM_CPartyId = System.Convert.ToInt32(dt["IM_CPartyId"].ToString());
                    obj.CustomerAdd__IM_CustAdd = dt["IM_CustAdd"].ToString();
                    obj.CustomerId__IM_CustId = int.Parse(dt["IM_CustId"].ToString());
                    obj.CustName = dt["WorkerName"].ToString();
                    obj.SuppPartyId__IM_SPartyId = System.Convert.ToInt32(dt["IM_SPartyId"].ToString());
                    obj.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(dt["IM_SalesAccId"].ToString());
                    obj.SalesDrAccId__IM_SalesDrAccId = System.Convert.ToInt32(dt["IM_SalesDrAccId"].ToString());
                    obj.SuppId__IM_SuppId = System.Convert.ToInt32(dt["IM_SuppId"].ToString());
                    obj.SubAgentId__IM_SubAgentId = System.Convert.ToInt32(dt["IM_SubAgentId"].ToString());
                    obj.HasteId__IM_HasteId = System.Convert.ToInt32(dt["IT_ItemId"].ToString());
                    obj.HasteName = dt["Haste"].ToString();
                    obj.TransportName__IM_Transport = dt["IM_Transport"].ToString();
                    obj.From__IM_From = dt["IM_From"].ToString();
                    obj.To__IM_To = dt["IM_To"].ToString();
                    obj.DeliveryAt__IM_DeliveryAt = dt["IM_DeliveryAt"].ToString();
                    obj.Freight__IM_Freight = dt["IM_Freight"].ToString();
                    obj.Weight__IM_Weight = dt["IM_Weight"].ToString();
                    obj.Courier__IM_Courier = dt["IM_Courier"].ToString();
                    obj.Insurance__IM_Insurance = dt["IM_Insurance"].ToString();
                    obj.Rno__IM_RNo = dt["IM_Rno"].ToString();
                    obj.Remarks1__IM_Remarks1 = dt["IM_Remarks1"].ToString();
                    obj.Remarks2__IM_Remarks2 = dt["IM_Remarks2"].ToString();
                    obj.Remarks3__IM_Remarks3 = dt["IM_Remarks3"].ToString();
                    obj.Note1__IM_Note1 = dt["IM_Note1"].ToString();
                    obj.Note2__IM_Note2 = dt["IM_Note2"].ToString();
                    obj.Note3__IM_Note3 = dt["IM_Note3"].ToString();
                    obj.RoundOff__IM_RndOff = System.Convert.ToDouble(dt["IM_RndOff"].ToString());
                    obj.BillAmt__IM_BillAmt = System.Convert.ToDouble(dt["IM_BillAmt"].ToString());
                    obj.AddInStock__IM_AddInStock = dt["IM_AddInStock"].ToString();
                    obj.VoucherId__IM_VoucherId = System.Convert.ToInt64(dt["IM_VoucherId"].ToString());
                    obj.PymtDays__IM_PymtDays = System.Convert.ToInt32(dt["IM_PymtDays"].ToString());
                    obj.PaymentRemarks__IM_PaymentRemarks = dt["IM_PaymentRemarks"].ToString();
                    obj.ChallanId__IM_ChallanIds = dt["IM_ChallanIds"].ToString();
                    if (dt["IM_Next"] != null)
                    {
                        obj.Next__IM_Next = dt["IM_Next"].ToString();
                    }
                    if (dt["IM_Previous"] != null)
                    {
                        obj.Previous__IM_Previous = dt["IM_Previous"].ToString();
                    }
                    obj.RefId__IM_RefId = System.Convert.ToInt64(dt["IM_RefId"].ToString());
                    // TotalPcs and RcvdPcs stay at their defaults when the sums are null, which is
                    // the case for RcvdPcs whenever nothing has been received yet.
                    if (dt["TotalPcs"] != null && dt["TotalPcs"].ToString() != "")
                    {
                        obj.TotalQty = System.Convert.ToDouble(dt["TotalPcs"].ToString());
                    }
                    if (dt["RcvdPcs"] != null && dt["RcvdPcs"].ToString() != "")
                    {
                        obj.RcvdQty = System.Convert.ToDouble(dt["RcvdPcs"].ToString());
                    }
                    // When at least one receipt exists, From is overwritten with the
                    // comma-separated receipt numbers, so for such rows it no longer holds the
                    // IM_From column value.
                    if (dt["JobInNO"] != null && dt["JobInNO"].ToString() != "")
                    {
                        obj.From__IM_From = dt["JobInNO"].ToString();
                    }
                    
                    lst.Add(obj);
                }
                dt.Close();
                return lst;
            }
            catch (Exception ex)
            {
                if (dt != null && !dt.IsClosed)
                {
                    dt.Close();
                }
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return null;
            }

        }

     
        #endregion
        public int DeleteJobworkOut_Packing(long Id)
        {
            try
            {
                // The dependent data is cleared first, while the master and transaction
                // rows it may need to read are still present.
                Clear_PackingOut(Id,"Delete");
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdM = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmdM.ExecuteNonQuery();

                MySqlCommand cmdT = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmdT.ExecuteNonQuery();

                // The affected item ids are read before the stock rows are deleted, because
                // afterwards nothing would remain to tell which items need their stock
                // recalculated.
                String sqlItem = " select * from stock_master where S_Id=" + Id + " and S_VoucherType in ('JO-P')  group by S_ItemId  ";
                MySqlDataAdapter Adpt = new MySqlDataAdapter(sqlItem, cn);
                DataTable dt = new System.Data.DataTable();
                Adpt.Fill(dt);

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmdStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType in ('JO-P')", cn);
                cmdStock.ExecuteNonQuery();

                // Each item is recalculated only after its 'JO-P' stock rows are gone, so the new
                // opening and closing stock leaves out the deleted issue.
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    long cmbItem = long.Parse(dt.Rows[j]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(cmbItem, objCmp, oGlobal, ObjAmiDL);
                }
                // Success returns 0 and failure returns -1, so the result shows whether the delete
                // completed.
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return -1;
            }
        }

        /// <summary>
        /// Deletes one receipt record with its lines and stock entries, then re-marks the issue it
        /// was received against so that its received or pending status reflects the loss of these
        /// pieces.
        /// </summary>
        public int DeleteJobworkIN_Packing(long Id,string Prefix)
        {
            try
            {

                MySqlCommand cmdmas;
                long RefId = 0;
                // The issue id has to be read before the master row is deleted; when Id is not
                // positive, RefId stays 0 and the status update then targets issue 0.
                if(Id > 0 )
                {
                  string strReg = " select IM_RefId from jobwork_master where IM_Id = " + Id + " ";
                cn =  objCmp.ConnectForReader(0);
                cmdmas = new MySqlCommand(strReg, cn);
                MySqlDataReader drr = cmdmas.ExecuteReader();
                while (drr.Read())
                {
                    RefId = System.Convert.ToInt64(drr["IM_RefId"].ToString());
                    
                }
                
                }
               
                cn =  objCmp.ConnectForReader(0);
                MySqlCommand cmdM = new MySqlCommand("delete from jobwork_master where IM_Id=" + Id, cn);
                cmdM.ExecuteNonQuery();

                MySqlCommand cmdT = new MySqlCommand("delete from jobwork_transaction where IT_Id=" + Id, cn);
                cmdT.ExecuteNonQuery();


                cn =  objCmp.ConnectForReader(0);
                // Stock rows are matched on the caller's Prefix, so passing a prefix other than
                // the one the receipt was saved with leaves its stock untouched.
                String sqlItem = " select * from stock_master where S_Id=" + Id + " and S_VoucherType = @Prefix  group by S_ItemId  ";
                MySqlDataAdapter Adpt = new MySqlDataAdapter(sqlItem, cn);
                Adpt.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
                DataTable dt = new System.Data.DataTable();
                Adpt.Fill(dt);

                cn =  objCmp.ConnectForReader(0);
                MySqlCommand cmdStock = new MySqlCommand("delete from stock_master where S_Id=" + Id + " and S_VoucherType=@Prefix", cn);
                cmdStock.Parameters.AddWithValue("@Prefix", Prefix);
                cmdStock.ExecuteNonQuery();

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    long cmbItem = long.Parse(dt.Rows[j]["S_ItemId"].ToString());
                    ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(cmbItem, objCmp, oGlobal, ObjAmiDL);
                }

                // Runs last, after the receipt's lines are deleted, so the received totals it sums
                // no longer include this receipt.
                update_JobIn_Clear_PackingjBC(RefId);
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage); return 0;
            }
        }

        /// <summary>
        /// For each line of a 'JO-P' issue, compares the pieces sent with the pieces received on
        /// lines whose IT_RefId is the issue and that share item and IT_Extra4, setting IT_Extra3
        /// to 'T' when they match and 'F' otherwise; the IM_Note3 becomes 'T' only when no
        /// line remains 'F'.
        /// </summary>
        public void update_JobIn_Clear_Packing(long RefId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strGrp = "";

                strGrp = " select * from jobwork_transaction IT,jobwork_master IM where IT.IT_Id = IM.IM_Id and IM.IM_Prefix = 'JO-P' and  IT_Id =  " + RefId + " ";
                MySqlCommand cmdgrp = new MySqlCommand(strGrp, cn);
                MySqlDataReader drr = cmdgrp.ExecuteReader();
                while (drr.Read())
                {

                    double totalpcs = System.Convert.ToDouble(drr["IT_Pcs"].ToString());

                    string strItemId = "";
                    string strExe = "0";
                    strItemId = drr["IT_ItemId"].ToString();
                    strExe = drr["IT_Extra4"].ToString();

                    // A second connection is opened because the outer reader is still reading
                    // issue lines on the first one.
                    cn =  objCmp.ConnectForReader(1);
                    // Grouping by IT_Extra4 keeps lines of the same item apart when they carry
                    // different IT_Extra4 values, so each is matched only with receipts sharing
                    // that value.
                    string strjbnm = "select sum(IT_Pcs) TotalPcs from jobwork_transaction where IT_RefId =  " + RefId + " and IT_ItemId = " + strItemId + "  and IT_Extra4 = @Extra4 Group by IT_Extra4";
                    MySqlCommand cmdjb = new MySqlCommand(strjbnm, cn);
                    cmdjb.Parameters.AddWithValue("@Extra4", strExe);
                    MySqlDataReader drjb = cmdjb.ExecuteReader();
                    // With no matching receipt lines the reader returns no row and TotalPcs stays
                    // 0, so the line is marked 'F' unless it was sent with 0 pieces.
                    double TotalPcs = 0;
                    while (drjb.Read())
                    {
                        if (drjb["TotalPcs"] != null && drjb["TotalPcs"].ToString() != "")
                        {

                            TotalPcs = System.Convert.ToDouble(drjb["TotalPcs"].ToString());
                        }

                    }
                    drjb.Close();
                    // Only an exact match counts as fully received: sending 10 and receiving 10
                    // gives 'T', while receiving 8 or 12 gives 'F'.
                    if (TotalPcs == totalpcs)
                    {
                        strjbnm = " Update  jobwork_transaction set IT_Extra3 ='T' ";
                        strjbnm += " where IT_Id = " + RefId + "  ";
                        strjbnm += "  and IT_ItemId = " + strItemId + " and IT_Extra4= @Extra4 ";

                        MySqlCommand cmdUpdate = new MySqlCommand(strjbnm, cn);
                        cmdUpdate.Parameters.AddWithValue("@Extra4", strExe);
                        cmdUpdate.ExecuteNonQuery();
                    }
                    else
                    {
                        strjbnm = " Update  jobwork_transaction set IT_Extra3 ='F' ";
                        strjbnm += " where IT_Id = " + RefId + " ";
                        strjbnm += "  and IT_ItemId = " + strItemId + " and IT_Extra4= @Extra4";

                        MySqlCommand cmdUpdate = new MySqlCommand(strjbnm, cn);
                        cmdUpdate.Parameters.AddWithValue("@Extra4", strExe);
                        cmdUpdate.ExecuteNonQuery();
                    }
                }
                drr.Close();

                cn = objCmp.ConnectForReader(0);
                // Counts the lines still marked 'F' after the loop above; an issue with no lines
                // at all also counts as complete and gets 'T'.
                strGrp = "select count(*) from jobwork_transaction where IT_Id= " + RefId + " and IT_Extra3 ='F' ";
                MySqlCommand cmdN = new MySqlCommand(strGrp, cn);
                int Count = int.Parse(cmdN.ExecuteScalar().ToString());
                if (Count == 0)
                {

                    cn = objCmp.ConnectForReader(0);
                    strGrp = "Update  jobwork_master set IM_Note3 ='T' where IM_Id = " + RefId + " ";
                    MySqlCommand cmdU = new MySqlCommand(strGrp, cn);
                    cmdU.ExecuteNonQuery();
                }
                else
                {

                    cn = objCmp.ConnectForReader(0);
                    strGrp = "Update  jobwork_master set IM_Note3 ='F' where IM_Id = " + RefId + " ";
                    MySqlCommand cmdU = new MySqlCommand(strGrp, cn);
                    cmdU.ExecuteNonQuery();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
    }
}
