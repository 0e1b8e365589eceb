/*
 * Builds and runs MySQL read queries over job-work masters, transactions and stock rows, filling
 * the caller's DataTable or returning a count. Every method opens a reader connection into the
 * shared cn field and builds the SQL text piece by piece from an InvoiceFilter or from explicit
 * arguments. Text filters go in as MySqlParameter values, while numeric ids, the year and the
 * formatted dates are written straight into the text. Most listings select the filtered master
 * rows as subquery A and then left join grouped totals, so rows with no matches still appear with
 * zeros. On any exception the message is shown in a message box, written to the exception log, and
 * the method returns normally.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class JobworkDL
    {
        #region Read-Search Section

        /// <summary>
        /// Lists jobwork_master rows with suffix 'P2' and IM_TO 'JO', one row per master, with
        /// transaction totals and a count of cleared child masters added.
        /// </summary>
        public void ReadAll_JobList_Process2_GSM(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // cn is a class field that every method here overwrites, so these methods assume
                // one call at a time on the instance.
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // yyyy-MM-dd gives the date literal MySQL expects, e.g. 2024-03-05, independent of
                // the PC's regional settings.
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Pending is the master's IM_CommAmt minus the summed IT_TotalPCS of its
                // transactions, e.g. 500 - 320 = 180; with no transactions NetRCVD becomes 0 and
                // Pending is the full 500.
                strQuery = strQuery + " select A.*,ifnull(JI.ctr,0) ctr ,ifnull(NetRCVD,0) NetRCVD,ifnull(DamagePcs,0) DamagePcs,ifnull( Pcs ,0)  Pcs, " + Environment.NewLine;
                strQuery = strQuery + " ifnull(SortedPcs,0) SortedPcs,ifnull(RcvdPcs,0) RcvdPcs , (A.IM_CommAmt - ifnull(B.NetRCVD,0) ) Pending  " + Environment.NewLine;
                strQuery = strQuery + " from ( " + Environment.NewLine;
                // The comma joins are inner joins, so a master whose customer or IM_HasteId item
                // is missing from account_master or items is left out.
                strQuery = strQuery + " select IM.*,AM_AccName CustName,I.IM_Itemname ItemName from  jobwork_master IM ,account_master AM,items I " + Environment.NewLine;
                strQuery = strQuery + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_HasteId = I.IM_ItemId  " + Environment.NewLine;
                strQuery = strQuery + " and IM.IM_Suffix = 'P2' and IM.IM_TO = 'JO' " + Environment.NewLine;
                // A zero or negative id means no filter on that field.
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strQuery = strQuery + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.HasteId > 0)
                {
                    strQuery = strQuery + " and IM.IM_HasteId=" + ObjInvoiceFilter.HasteId + "";
                }

                // InvoiceNo only switches the range filter on; the bounds come from strStartNum
                // and strEndNum, and a null bound is sent as an empty string.
                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                {
                    strQuery = strQuery + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // Cleared 'T' keeps only cleared rows, 'P' keeps the rest, and any other value
                // applies no cleared filter at all.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strQuery = strQuery + " and IM.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }

                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    // In SQL a NULL IM_Cleared fails != 'T' as well, so rows with NULL in that
                    // column are not returned here.
                    strQuery = strQuery + " and IM.IM_Cleared != 'T'";
                }

                // A positive EditId selects that single master and skips every year and date
                // limit.
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strQuery = strQuery + " and IM.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {

                    // Skips the date limits when FromDate is DateTime's default value, judged by
                    // comparing its short-date text in the current culture.
                    if (ObjInvoiceFilter.FromDate.ToShortDateString() != "01/01/0001")
                    {
                        // Only when the whole requested range lies inside Company.FromDate to
                        // Company.ToDate is IM_Year also limited to objCmp.CurrentYear.
                        if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                        {
                            strQuery = strQuery + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        // date() drops any time part, so both end days are included in full.
                        strQuery = strQuery + " and  date(IM.IM_Date) BETWEEN ('" + FDate + "') and ('" + TDate + "')";
                    }
                }
                // B sums every jobwork_transaction with a positive IT_RefId per referenced master;
                // the left join keeps masters with no transactions.
                strQuery = strQuery + " ) A left join ";
                strQuery = strQuery + " (select IT_RefId,sum(IT_TotalPCS) NetRCVD,sum(IT_RcvdPcs) RcvdPcs ,sum(IT_DamagedPCS) DamagePcs,sum(IT_SortedPcs) SortedPcs,sum(IT_Pcs) Pcs  from jobwork_transaction where IT_RefId > 0 " + Environment.NewLine;
                strQuery = strQuery + " Group by IT_RefId ) B " + Environment.NewLine;
                strQuery = strQuery + " on A.IM_Id = B.IT_RefId  " + Environment.NewLine;
                strQuery = strQuery + " left join"+Environment.NewLine;
                // ctr counts jobwork_master rows marked cleared whose IM_RefId points at this
                // master, and is 0 when there are none.
                strQuery = strQuery + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  JI on A.IM_Id = JI.IM_RefId "+Environment.NewLine;

                // Flag "D" lists newest ids first; any other value orders by date and then
                // IM_InvNo.
                if (ObjInvoiceFilter.Flag == "D")
                {
                    strQuery = strQuery + " Order by A.IM_Id Desc   ";
                }
                else
                {
                    strQuery = strQuery + " Order by A.IM_Date,A.IM_InvNo   ";
                }

                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                // The parameter list is empty when no text filter was set, and AddRange then adds
                // nothing.
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                // Fill adds rows to whatever dt already holds, so a caller wanting a fresh list
                // passes an empty table.
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // After logging, the method returns with dt unfilled or partly filled, so callers
                // get no exception to react to.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// Lists masters with prefix 'JO' and suffix 'P1', adding the metres received and returned
        /// against each from stock_reference and the count of cleared child masters.
        /// </summary>
        public void ReadAll_JobList_Process1_MST(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Pending subtracts both received and returned metres from IM_PackingCharges, e.g.
                // 1000 - 600 - 150 = 250.
                strQuery = strQuery + " select A.*,ifnull(JI.ctr,0) ctr, ifnull(B.RcvdMtrs,0)  RcvdMtrs ,ifnull(C.RetrunMtrs,0)  ReturnMtrs, " + Environment.NewLine;
                strQuery = strQuery + " (A.IM_PackingCharges - ifnull(B.RcvdMtrs,0) - ifnull(C.RetrunMtrs,0) ) Pending " + Environment.NewLine;
                strQuery = strQuery + " from ( " + Environment.NewLine;
                strQuery = strQuery + " select IM.*,AM_AccName CustName from  jobwork_master IM ,account_master AM " + Environment.NewLine;
                strQuery = strQuery + " where IM.IM_CustId = AM.AM_AccId " + Environment.NewLine;
                strQuery = strQuery + " and  IM.IM_Prefix    in ('JO') and IM.IM_Suffix = 'P1'  " + Environment.NewLine;
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strQuery = strQuery + " and IM.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }

                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                {
                    strQuery = strQuery + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strQuery = strQuery + " and IM.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }

                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strQuery = strQuery + " and IM.IM_Cleared != 'T'";
                }

                // Transport, Note3 and Haste are exact matches against IM_Transport, IM_Note3 and
                // IM_Remarks3; an empty value skips that filter.
                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    strQuery = strQuery + " and IM.IM_Transport = @Transport";
                    parameters.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }
                if ((ObjInvoiceFilter.Note3 != null) && (ObjInvoiceFilter.Note3.ToString() != ""))
                {
                    strQuery = strQuery + " and IM.IM_Note3 = @Note3";
                    parameters.Add(new MySqlParameter("@Note3", ObjInvoiceFilter.Note3.ToString()));
                }
                if((ObjInvoiceFilter.Haste != null) && (ObjInvoiceFilter.Haste.ToString() != ""))
                {
                    strQuery = strQuery + " and IM.IM_Remarks3 = @Haste";
                    parameters.Add(new MySqlParameter("@Haste", ObjInvoiceFilter.Haste.ToString()));
                }
                if (ObjInvoiceFilter.EditId > 0)
                {
                    strQuery = strQuery + " and IM.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        strQuery = strQuery + " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                  
                    strQuery = strQuery + " and  date(IM.IM_Date) BETWEEN ('" + FDate + "') and ('" + TDate + "')";
                }
                strQuery = strQuery + " ) A left join ";
                // B and C read the same stock_reference rows of type 'JI', split by SR_Color: B
                // sums those not 'T' as received metres, C sums the 'T' ones as returned metres.
                strQuery = strQuery + " (select SR_RefId,SR_RefType,sum(SR_Mtrs) RcvdMtrs from stock_reference " + Environment.NewLine;
                strQuery = strQuery + " where SR_Type = 'JI' and SR_Color != 'T' Group by SR_RefId,SR_RefType ) B " + Environment.NewLine;
                // Matching on both id and prefix keeps a stock_reference row from being counted
                // against a master of another prefix with the same id.
                strQuery = strQuery + " on A.IM_Id = B.SR_RefId and A.IM_Prefix = B.SR_RefType " + Environment.NewLine;
                strQuery = strQuery + " left join " + Environment.NewLine;
                strQuery = strQuery + " (select SR_RefId,SR_RefType,sum(SR_Mtrs) RetrunMtrs from stock_reference " + Environment.NewLine;
                strQuery = strQuery + " where SR_Type = 'JI' and SR_Color = 'T' Group by SR_RefId,SR_RefType ) C " + Environment.NewLine;
                strQuery = strQuery + " on A.IM_Id = C.SR_RefId and A.IM_Prefix = C.SR_RefType " + Environment.NewLine;
                strQuery = strQuery + " left join" + Environment.NewLine;
                strQuery = strQuery + " (select count(*) ctr ,IM_RefId from jobwork_master where  IM_Cleared = 'T' group by IM_RefId)  JI on A.IM_Id = JI.IM_RefId " + Environment.NewLine;
                // Sorting by IM_InvNo first groups each invoice's rows together before IM_To and
                // date.
                strQuery = strQuery + " Order by A.IM_InvNo,A.IM_To,A.IM_Date   ";
                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists each transaction line of 'P1' masters, adding the metres already issued from it by
        /// 'P2' transactions and what remains.
        /// </summary>
        public void ReadAll_JobList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Pending is the line's IT_Mtrs minus the issued sum, e.g. 100 - 40 = 60; a line
                // never issued shows its full metres.
                strQuery = " select A.*,ifnull(B.Issued,0) Issued ,(A.IT_Mtrs - ifnull(B.Issued,0)) Pending   from ( ";
                strQuery = strQuery + " select M.*,IT.*, A.Am_AccName CustName ,B.AM_AccName SuppName,I.IM_ItemName ItemName";
                strQuery = strQuery + "  from jobwork_master M, account_master A, account_master B,Items I,jobwork_transaction IT";
                // Joining on IM_Id = IT_Id gives one result row per transaction line, so a master
                // with three lines appears three times.
                strQuery = strQuery + " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId    and M.IM_Id = IT.It_Id   and IT.IT_ItemId = I.IM_ItemId ";
                strQuery = strQuery + " and M.IM_Prefix   in ('P1')";
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strQuery = strQuery + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.SuppId > 0)
                {
                    strQuery = strQuery + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + "";
                }
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strQuery = strQuery + " and IT.IT_ItemId=" + ObjInvoiceFilter.ItemId + "";
                }
                if (ObjInvoiceFilter.ItemGrpNo > 0)
                {
                    strQuery = strQuery + " and I.IM_GrpNo=" + ObjInvoiceFilter.ItemGrpNo + "";
                }             

                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                {
                    strQuery = strQuery + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                
               
                // LR numbers are matched by prefix, so "45" also finds "4501".
                if ((ObjInvoiceFilter.LRNo != null) && (ObjInvoiceFilter.LRNo.ToString() != ""))
                {
                    strQuery = strQuery + " and M.IM_LRNo like concat(@LRNo, '%')";
                    parameters.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo.ToString()));
                }

                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strQuery = strQuery + " and M.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }

                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strQuery = strQuery + " and M.IM_Cleared != 'T'";
                }

                // "T" keeps only lines with IT_FreeQty above zero, "F" only those with zero, and
                // any other value keeps both.
                if (ObjInvoiceFilter.ShowReturnMtrsFlag == "T")
                {
                    strQuery = strQuery + " and  IT_FreeQty > 0 ";
                }
                else if (ObjInvoiceFilter.ShowReturnMtrsFlag == "F")
                {
                    strQuery = strQuery + " and  IT_FreeQty = 0 ";
                }

                if ((ObjInvoiceFilter.TransportName != null) && (ObjInvoiceFilter.TransportName.ToString() != ""))
                {
                    strQuery = strQuery + " and M.IM_Transport = @Transport";
                    parameters.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if (ObjInvoiceFilter.EditId > 0)
                {
                    strQuery = strQuery + " and M.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        strQuery = strQuery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    strQuery = strQuery + "  and  date(M.IM_Date) BETWEEN  ('" + FDate + "') and ('" + TDate + "')";
                }

                 //Mtrs issued-----
                strQuery = strQuery + " ) A left join ";
                // Issued sums IT_Mtrs of transactions whose master has prefix 'P2', grouped by the
                // line they refer to through IT_RefId.
                strQuery = strQuery + " (select sum(IT_Mtrs)  Issued , IT_RefId  from jobwork_transaction IT,jobwork_master IM  ";
                strQuery = strQuery + " where IT.IT_Id = IM.IM_Id and IM_Prefix = 'P2'   group by IT.IT_RefId   )  ";
                strQuery = strQuery + "  B on A.IT_Id = B.IT_RefId ";

                strQuery = strQuery + " Order by A.IM_Date,A.IM_InvNo ";

                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists stock_master rows of voucher type 'P1' with quantity sign '-', filtered by a date
        /// read from S_Extra2 rather than S_Date.
        /// </summary>
        public void ReadAll_JobReturnMtrsList_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                    strQuery = " select S.S_Id,S_Year,S_Date,S_BillNo,S_AccId,S_ItemId,S_Qty,S_RollNo,S_Extra1,S_Extra2, ";
                
                    // GPDate parses S_Extra2 as day/month/year text; a value that does not parse
                    // gives NULL and fails the date range below.
                    strQuery += " AM.AM_AccName CustName,I.IM_ItemName ItemName,STR_TO_DATE(S_Extra2, '%d/%m/%Y') GPDate";

                    strQuery += " from stock_master  S,account_master AM ,Items I ";                    
                    strQuery += " where  S.S_AccId = AM.AM_AccId and S.S_ItemId =I.IM_ItemId and   S.S_VoucherType ='P1' AND S.S_QtySign = '-'";
                    if (ObjInvoiceFilter.CustId > 0)
                    {
                        strQuery = strQuery + " and  S.S_AccId = " + ObjInvoiceFilter.CustId + " ";
                    }                                        

                    // Adding 0 makes MySQL compare S_Extra1 as a number, so an order number of "7"
                    // also matches "007".
                    if(ObjInvoiceFilter.OrderNo != "")
                    {
                        strQuery = strQuery + " and  S.S_Extra1 = @OrderNo + 0 ";
                        parameters.Add(new MySqlParameter("@OrderNo", ObjInvoiceFilter.OrderNo));
                    }           

                    if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                    {
                        strQuery = strQuery + " and S.S_BillNo between  (@StartNum) and (@EndNum)";
                        parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                        parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                    }

                    // HAVING is used because GPDate is a select alias, which MySQL lets HAVING
                    // refer to but not WHERE.
                    strQuery = strQuery + "  having GPDate BETWEEN ('" + FDate + "') and ('" + TDate + "')";

                    // Casting S_Extra1 to an unsigned number sorts "9" before "10" on the same
                    // date.
                    strQuery += "  Order By GPDate, CAST(S_Extra1 AS UNSIGNED) ";

                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads one stock_master row, selected by S_Id and S_Extra1, with the quantities of its
        /// transaction line and what other entries already account for.
        /// </summary>
        public void Read_JobReturnMtrs_DataTable(ref DataTable dt, long Id, string GPNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                // dt is replaced by a new table, which is why it is passed by ref; the caller's
                // previous table is not filled.
                dt = new DataTable();

                // TotalQty is the line's IT_Mtrs less the metres issued under 'P2', e.g. 120 - 45
                // = 75; missing values count as 0.
                strQuery = " select A.*,(IFNULL(IT_Mtrs,0)-IFNULL(D.Issued1,0))TotalQty, IFNULL(RcvdQty,0)RcvdQty,IFNULL(IT_Pcs,0)TotalPcs, IFNULL(RcvdPcs,0)RcvdPcs from ( ";

                strQuery += " select S.S_Id,S_Year,S_Date,S_BillNo,S_AccId,S_ItemId,S_Qty,S_RollNo,S_Extra1,S_Extra2, ";                
                strQuery += " AM.AM_AccName CustName,I.IM_ItemName ItemName,STR_TO_DATE(S_Extra2, '%d/%m/%Y') GPDate";

                strQuery += " from stock_master  S,account_master AM ,Items I ";
                strQuery += " where  S.S_AccId = AM.AM_AccId and S.S_ItemId =I.IM_ItemId and   S.S_VoucherType ='P1' AND S.S_QtySign = '-'";

               
                // Id and GPNo pick the row; GPNo goes in as a parameter and an empty string is
                // used when it is null.
                strQuery += " and S.S_Id = " + Id + " and S.S_Extra1 = @GPNo ";
                strQuery += " )A  ";

                // B takes the jobwork_transaction rows whose IT_Id equals Id to supply the total
                // metres and pieces.
                strQuery += " LEFT JOIN  (select IT_Mtrs,IT_Pcs,IT_Id from jobwork_transaction WHERE  ";
                strQuery += "  IT_Id = " + Id + ") B  on A.S_Id = B.IT_Id ";

                strQuery += " LEFT JOIN   ";
                // D sums IT_Mtrs of 'P2' transactions that refer back to Id through IT_RefId.
                strQuery += " (select IT_RefId  ,sum(IT_Mtrs) Issued1   from jobwork_master M,jobwork_transaction IT where ";
                strQuery += "  M.IM_Id = IT.It_Id    and M.IM_Prefix   in ('P2') AND IT_RefId = " + Id + " ";
                strQuery += " group by IT_RefId  )D  on D.IT_RefId = B.IT_Id  ";

                strQuery += " LEFT JOIN ";
                // C totals quantity and S_RollNo for the same S_Id under other S_Extra1 values, so
                // the row being read is not counted in its own received figures.
                strQuery = strQuery + " (select sum(S_Qty) RcvdQty,sum(S_RollNo) RcvdPcs,S_Id from stock_master where S_Vouchertype = 'P1' and S_QtySign = '-' And S_Extra1 != @GPNo group By S_Id) C  ";
                strQuery += " on A.S_Id = C.S_Id ";


                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                // The one @GPNo value serves both places it appears in the query.
                adapter.SelectCommand.Parameters.AddWithValue("@GPNo", GPNo ?? "");
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counts other 'P1-R' stock rows under the same S_Id that already use GPNo, letting a
        /// caller check a number before saving it.
        /// </summary>
        public int Duplicate_GpNo_RTT_P1(long Id, string GPNo, string OldGpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int result = 0;
                string strSQL = "";

                // When GPNo equals OldGpNo both conditions cannot hold, so the count is 0, e.g.
                // editing an entry without changing its number.
                strSQL = "select count(*) from stock_master Where "
                  + " S_Vouchertype = 'P1' and S_QtySign = '-' and S_Extra3 = 'P1-R' and S_Id =" + Id
                  + "  and S_Extra1 = @GPNo and S_Extra1 != @OldGpNo  ";

                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@GPNo", GPNo ?? "");
                cmd.Parameters.AddWithValue("@OldGpNo", OldGpNo ?? "");

                // count(*) always returns one value, which is parsed from its text form.
                result = int.Parse(cmd.ExecuteScalar().ToString());

                cn.Close();
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure 1 is returned, the same as one match, so a caller testing for a
                // nonzero count treats the failure as a duplicate.
                return 1;
            }

        }

        #endregion

        /// <summary>
        /// Lists 'P2' masters with a display invoice number, names and quality, plus the delivery
        /// metres recorded on 'P3' masters that refer to each.
        /// </summary>
        public void ReadAll_JobListP2_DataTable(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strQuery = "";
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                strQuery = " select A.*,ifnull(B.deliveryMtrs,0) deliveryMtrs from (";
                // A non-empty suffix is appended after a dash, e.g. invoice 12 with suffix A shows
                // as "12-A"; otherwise the plain number is shown.
                strQuery += " select M.*, if(M.IM_Suffix!='', concat(M.IM_InvoiceNo ,'-',M.IM_Suffix), M.IM_InvoiceNo) InvoiceNo, A.Am_AccName CustName ,B.AM_AccName SuppName,I.IM_ItemName Quality";
                strQuery += "  from jobwork_master M, account_master A, account_master B,items I";
                // Quality comes from the item named by IM_HasteId, and ItemId filters on that same
                // column below.
                strQuery += " where  M.IM_CustId=A.AM_AccId  and M.IM_SuppId= B.Am_AccId  and I.IM_ItemId = M.IM_HasteId   ";
                strQuery += " and M.IM_Prefix   in ('P2')";
                if (ObjInvoiceFilter.CustId > 0)
                {
                    strQuery = strQuery + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + "";
                }
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strQuery = strQuery + " and M.IM_HasteId=" + ObjInvoiceFilter.ItemId + "";
                }
                if (ObjInvoiceFilter.ItemGrpNo > 0)
                {
                    strQuery = strQuery + " and I.IM_GrpNo=" + ObjInvoiceFilter.ItemGrpNo + "";
                }

                if ((ObjInvoiceFilter.InvoiceNo != null) && (ObjInvoiceFilter.InvoiceNo.ToString() != ""))
                {
                    strQuery = strQuery + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    parameters.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    parameters.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }

                // Challan numbers match anywhere in the text, so "45" finds "A-1450".
                if ((ObjInvoiceFilter.ChallanNo != null) && (ObjInvoiceFilter.ChallanNo.ToString() != ""))
                {
                    strQuery = strQuery + " and M.IM_ChallanNo like concat('%', @ChallanNo, '%')";
                    parameters.Add(new MySqlParameter("@ChallanNo", ObjInvoiceFilter.ChallanNo.ToString()));
                }

                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strQuery = strQuery + " and M.IM_Cleared = '" + ObjInvoiceFilter.Cleared + "'";
                }

                if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strQuery = strQuery + " and M.IM_Cleared != 'T'";
                }

                if (ObjInvoiceFilter.EditId > 0)
                {
                    strQuery = strQuery + " and M.IM_Id = " + ObjInvoiceFilter.EditId + "";
                }
                else
                {
                    if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                    {
                        strQuery = strQuery + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    strQuery = strQuery + "  and  date(M.IM_Date) BETWEEN  ('" + FDate + "') and ('" + TDate + "')";
                }

                strQuery = strQuery + " Order by M.IM_Date,M.IM_InvNo  ";

                strQuery = strQuery + " ) A left join ";
                // deliveryMtrs sums IM_DeliveryCharges of 'P3' masters per IM_RefId; masters
                // without any show 0.
                strQuery = strQuery + " ( select sum(IM_DeliveryCharges)  deliveryMtrs,IM_RefId RefId from jobwork_master where IM_Prefix = 'P3' group by IM_RefId) B ";
                strQuery = strQuery + " on A.IM_Id = B.RefId";
                // This outer ORDER BY sets the order of the final result by date and then
                // IM_InvNo.
                strQuery = strQuery + " Order by A.IM_Date,A.IM_InvNo  ";

                MySqlDataAdapter adapter = new MySqlDataAdapter(strQuery, cn);
                adapter.SelectCommand.Parameters.AddRange(parameters.ToArray());
                adapter.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
