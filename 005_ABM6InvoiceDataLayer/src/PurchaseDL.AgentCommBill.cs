/*
 * Reads and updates purchase bills in MySQL for agent commission and bill listing screens. One
 * method builds a filtered query over purchase_master and its joined account and reference rows,
 * then fills a DataTable. Another sets the agent commission percent on a list of bills. A third
 * reads one agent's cleared bills into Purchase objects and keeps only those with no commission
 * payment row. AddIdListParams serves all three: it turns a comma-separated id list into named
 * parameters for an IN clause and adds them to the same list the command later receives. Errors
 * are caught, shown in a message box and written to the exception log rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;
using MySql.Data.MySqlClient;
using ABM6_Item.Defination;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        /// <summary>
        /// Builds one nested SELECT. The inner query joins each bill to its customer, agent, sales
        /// account and the account in IM_OrderId (shown as TDSAcc), to the customer's city and to
        /// its reference row. The outer query left-joins summed reference amounts. Fill adds rows
        /// to the caller's table, so rows already in dt stay. Id above zero limits the list to one
        /// sales account. On error nothing is thrown and dt keeps whatever was filled.
        /// </summary>
        public void ReadAll_JobworkInvoiceList_Process_DataTable_BELSAREX(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                string ur = "";
                List<MySqlParameter> prms = new List<MySqlParameter>();

                int i = 0;
                i = ur.Length;
                i--;

                string StartDate, EndDate;

                // Both bounds are formatted as yyyy-MM-dd so MySQL reads them as date literals,
                // and the time of day is dropped. The range is compared to date(M.IM_Date), so
                // both end days are included.
                StartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                EndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // This opens the derived table that becomes alias A; every branch of the year
                // logic below must close it with ")".
                ur = " select * from  ( ";

                ur += " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc , ";
                // TdsPer drops the last 4 characters of IM_Charges05Perc and keeps the text after
                // the last comma of what remains. For example, '0,2.00,100' becomes '0,2.00' and
                // then '2.00'. A value with no comma in the remainder gives an empty result.
                ur += " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer , ";
                // PendingAmt is bill amount minus net amount, so a bill with equal amounts shows
                // zero.
                ur += "  (M.IM_BillAmt - M.IM_NetAmt)PendingAmt ";
                // These are inner joins. A bill is left out when any joined row is missing, for
                // example when it has no reference row with R_Type 'P' or when IM_OrderId matches
                // no account.
                ur += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E ,reference R ";
                ur += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId     and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID and M.IM_Id =R.R_Id and R.R_Type = 'P'";
                
                // A zero in SuppId, AgentId or CustId means that column is not filtered.
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    ur = ur + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId ;
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    ur = ur + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId ;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    ur = ur + " and M.IM_CustId=" + ObjInvoiceFilter.CustId ;
                }
                // TDSAccId is compared with IM_OrderId, the same column joined above as the TDS
                // account, and only when it is positive.
                if (ObjInvoiceFilter.TDSAccId>0)
                {
                    ur = ur + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId +"'" ;
                }
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    // Invoice numbers are matched as an inclusive range from strStartNum to
                    // strEndNum. A null bound is sent as an empty string.
                    ur = ur + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    prms.Add(new MySqlParameter("@StartNum", ObjInvoiceFilter.strStartNum ?? ""));
                    prms.Add(new MySqlParameter("@EndNum", ObjInvoiceFilter.strEndNum ?? ""));
                }
                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // This is a prefix match on IM_CustRefNo: an LRNo of "AB" is sent as 'AB%'.
                    ur = ur + " and M.IM_CustRefNo like @LRNo";
                    prms.Add(new MySqlParameter("@LRNo", ObjInvoiceFilter.LRNo + "%"));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    ur = ur + " and M.IM_Transport = @Transport";
                    prms.Add(new MySqlParameter("@Transport", ObjInvoiceFilter.TransportName.ToString()));
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    ur = ur + " and M.IM_DeliveryAt = @DeliveryAt";
                    prms.Add(new MySqlParameter("@DeliveryAt", ObjInvoiceFilter.DeliveryAt.ToString()));
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    ur = ur + " and M.IM_Prefix = @InvType";
                    prms.Add(new MySqlParameter("@InvType", ObjInvoiceFilter.InvType.ToString()));
                }
                // Bills with an empty IM_Suffix are always left out, whatever the filter holds.
                ur += " and M.IM_Suffix != '' ";
                // A value of -1 means no bound and both bounds are inclusive. For example,
                // AmountFrom 100 with AmountTo -1 keeps only bills of 100 or more.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    ur = ur + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    ur = ur + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }
                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    ur = ur + " and M.IM_CashCredit = @CashCredit";
                    prms.Add(new MySqlParameter("@CashCredit", ObjInvoiceFilter.CashCredit));
                }
                if (Id > 0)
                {
                    ur = ur + " and M.IM_SalesAccId =" + Id;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    ur = ur + " and M.IM_UserId =" + ObjInvoiceFilter.UserId;
                }
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "")
                {
                    // A SalesAccIds value such as "3,8" becomes "@SalesAccId0,@SalesAccId1", with
                    // both values added to prms.
                    ur = ur + " and M.IM_SalesAccId  in (" + AddIdListParams(ObjInvoiceFilter.SalesAccIds, "SalesAccId", prms) + ")";
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" picks customers whose AD_City is a single space. Any
                    // other text is matched exactly through @City.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        ur += " and C.AD_City   = ' ' ";
                    }
                    else
                    {
                        ur = ur + " and C.AD_City = @City";
                        prms.Add(new MySqlParameter("@City", ObjInvoiceFilter.City));
                    }

                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // A bill is due when IM_Date plus IM_PymtDays days is on or before
                        // DueDate. For example, a bill with 30 payment days is listed once 30 days
                        // after its date is no later than DueDate.
                        ur = ur + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }

                // Cleared 'T' keeps only bills whose reference row is cleared, and 'P' keeps all
                // others. Any other value adds no filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    ur+=" and R.R_Clear  = 'T' ";
                }
                
                if (ObjInvoiceFilter.Cleared == 'P')
                {

                    ur += " and R.R_Clear  != 'T' ";
                    
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        ur = ur + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd") + "' ";
                    }
                }
                #region Last Year Flag
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    // With "T", the date range is ORed with a month range. When AmiMonthId is 0
                    // the months run from 1 to 12, which matches every dated row, so dates do not
                    // narrow the result. Otherwise the months are taken from FromDate and ToDate.
                    // The trailing "))" closes both the OR group and the derived table, and this
                    // branch adds no inner ORDER BY.
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        ur = ur + " And (date(M.IM_Date) BETWEEN('" + StartDate + "') and ('" + EndDate + "')";
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            ur += "  or month(M.IM_Date)  between ('1') and ('12')  ) ) ";
                        }
                        else
                        {
                            ur += "  or month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')  ) ) ";
                        }
                    }
                    else
                    {
                        // When the requested range lies within Company.FromDate and
                        // Company.ToDate, rows are also limited to objCmp.CurrentYear. A range
                        // that crosses those bounds is filtered by date alone.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            ur = ur + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        // This appends the date range and the inner ordering, and the final ")"
                        // closes the derived table opened at the start of the query.
                        ur = ur + "  and  date(M.IM_Date) BETWEEN  ('" + StartDate + "') and ('" + EndDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        ur = ur + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    ur = ur + "  and  date(M.IM_Date) BETWEEN  ('" + StartDate + "') and ('" + EndDate + "')  Order By M.IM_Date, M.IM_InvNo,M.IM_InvoiceNo )";
                }
                #endregion

                // The inner result is named A and left-joined to reference totals per R_RefId for
                // R_RefType 'P'. A bill with no such rows is still listed, with RcvdAmount and
                // VchNo as NULL. The outer ORDER BY sets the final order by bill date.
                ur += " A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId    ";
                ur += "  Order By A.IM_Date  ";
                 
                MySqlDataAdapter da = new MySqlDataAdapter(ur, cn);
                // Every placeholder added above has its parameter in prms, and they are attached
                // before Fill runs the query.
                da.SelectCommand.Parameters.AddRange(prms.ToArray());
                da.Fill(dt);

                cn.Close();
            }
            catch (Exception ee)
            {
                // The message carries the class and method names with the exception text. It is
                // shown to the user and logged, and the caller receives no exception.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Id is a comma-separated list of IM_Id values, and every listed bill gets the same
        /// IM_AgentCommPer. A non-numeric part throws FormatException inside AddIdListParams. That
        /// error, or the one MySQL raises for an empty IN list, goes to the catch block, and no row
        /// is updated.
        /// </summary>
        public void Update_AgentComm(string Id, double Per)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string ss;
                List<MySqlParameter> prms = new List<MySqlParameter>();
                prms.Add(new MySqlParameter("@Per", Per));
                ss = "update purchase_master  set IM_AgentCommPer = @Per where IM_Id in ( " + AddIdListParams(Id, "Id", prms) + ")";

                MySqlCommand mySqlCommand = new MySqlCommand(ss, cn);
                mySqlCommand.Parameters.AddRange(prms.ToArray());
                mySqlCommand.ExecuteNonQuery();
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Id is the agent, strId an optional list of bill ids, and SalesAccId the account whose
        /// payment rows mark a bill as already paid. EditId picks which linked entry counts as the
        /// one being edited. The method returns the selected bills, an empty list when none
        /// qualify, or null after an error.
        /// </summary>
        public List<Defination.Purchase> Read_PendinAgentCommBill(Int64 Id,Int64 EditId,string strId,Int64 SalesAccId,string Flag)
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                string ss = "";
                cn = objCmp.ConnectForReader(0);
 
                
                List<Defination.Purchase> ls = new List<ABM6_Invoice.Defination.Purchase>();
                List<MySqlParameter> prms = new List<MySqlParameter>();
                ss = " select *  from  ";
                ss += "(select * from    (select  IM.*,R.R_Clear,  AM.AM_AccName CustName,  AD.AD_City City ,IT.*";

                // The IT derived table sums IT_Pcs per bill. Because it is inner-joined, a bill
                // with no purchase_transaction rows is not returned.
                ss += " from purchase_master IM ,reference R,account_master AM ,account_detail AD, (select sum(IT_Pcs) TotalQty,IT_ID TraId from purchase_transaction group by IT_ID)IT ";
                ss += " where  IM.IM_Id = R.R_Id AND IM.IM_Id = IT.TraId  and AM.AM_AccId =  IM.IM_CustId and AD.AD_AccID =  IM.IM_CustId ";
                // The id list is applied only when strId is longer than one character. A
                // single-digit list such as "7" adds no IN filter, and all of the agent's
                // qualifying bills are read.
                if (strId.Length > 1)
                {
                    ss += " and  IM.IM_Id in (" + AddIdListParams(strId, "StrId", prms) + ")";
                }
                // In Edit mode only bills of objCmp.CurrentYear are read.
                if (Flag == "Edit")
                {
                    ss +="      and IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }
                // Only bills whose reference row has R_Type 'P' and R_Clear 'T' for this agent
                // reach the result.
                ss += " and R.R_Type = 'P' and R.R_Clear = 'T' and  IM.IM_AgentId = " + Id + "   ) ";
                // M links each bill to a purchase_transaction row with IT_RefType 'SC' whose
                // IT_RefId points at it. Grouping by IT_RefId gives one row per bill, and its
                // IT_Id is later compared with EditId.
                ss += "  D left join  (select IT_Id,IT_RefId from purchase_transaction where IT_RefType = 'SC' group by IT_RefId ) M on  M.IT_RefId = D.IM_Id) A  left join";

                // B sums R_Amt per bill, counting only rows with R_Flag other than 'PR' and posted
                // to accounts whose AM_GrpNo is oGlobal.GrpBank or oGlobal.GrpCash.
                ss += " (select sum(R_Amt) RcvdAMt,R_RefId from reference_transaction where R_RefType in ('P') and R_Flag != 'PR'    ";
                ss += " and  R_AccId in (select AM_AccId from account_master where AM_GrpNo in ("+ this.oGlobal.GrpBank +"," + this.oGlobal.GrpCash  +")) ";
                ss += "   group by R_RefId)  B on A.IM_Id = B.R_RefId ";
                // C gives the R_Amt of a 'PYMT' row posted to SalesAccId. A non-zero amount there
                // removes the bill from the result below.
                ss += " left join (select R_Amt CommAmt,R_RefId from reference_transaction where R_Type = 'PYMT'  and R_RefType = 'P' and R_AccID = " + SalesAccId + " group by R_RefId ) C on  A.IM_Id =  C.R_RefId ";
                ss += "  order by A.IM_InvNo,A.IM_Date ";

                MySqlCommand MyCommand = new MySqlCommand(ss, cn);
                MyCommand.Parameters.AddRange(prms.ToArray());

                // Columns converted without the empty check must hold values. DBNull becomes ""
                // and Convert.ToInt32("") throws, which ends the whole read in the catch and
                // returns null.
                MySqlDataReader objMyReader = MyCommand.ExecuteReader();
                while (objMyReader.Read())
                {
                    Purchase objPurchase = new Purchase();
                    objPurchase.Id__IM_Id = Convert.ToInt64((objMyReader["IM_Id"].ToString()));
                    objPurchase.MacId__IM_MacId = Convert.ToInt32((objMyReader["IM_MacId"].ToString()));
                    objPurchase.RecordId__IM_RecId = Convert.ToInt32((objMyReader["IM_RecId"].ToString()));
                    objPurchase.UserId__IM_UserId = Convert.ToInt32((objMyReader["IM_UserId"].ToString()));
                    objPurchase.Type__IM_Type = objMyReader["IM_Type"].ToString();
                    objPurchase.Prefix__IM_Prefix = objMyReader["IM_Prefix"].ToString();
                    objPurchase.Suffix__IM_Suffix = objMyReader["IM_Suffix"].ToString();
                    objPurchase.InvNo__IM_InvNo = Convert.ToInt32((objMyReader["IM_InvNo"].ToString()));
                    if ((objMyReader["IM_Date"] != null) && (objMyReader["IM_Date"].ToString() != ""))
                    {
                        objPurchase.Date__IM_Date = Convert.ToDateTime((objMyReader["IM_Date"].ToString()));
                    }
                    objPurchase.InvoiceNumber__IM_InvoiceNo = objMyReader["IM_InvoiceNo"].ToString();
                    if ((objMyReader["IM_EntryDate"] != null) && (objMyReader["IM_EntryDate"].ToString() != ""))
                    {
                        objPurchase.EntryDate__IM_EntryDate = Convert.ToDateTime((objMyReader["IM_EntryDate"].ToString()));
                    }
                    objPurchase.OrderNo__IM_OrderNo = objMyReader["IM_OrderNo"].ToString();
                    if ((objMyReader["IM_OrderDate"] != null) && (objMyReader["IM_OrderDate"].ToString() != ""))
                    {
                        objPurchase.OrderDate__IM_OrderDate = Convert.ToDateTime((objMyReader["IM_OrderDate"].ToString()));
                    }
                    objPurchase.ChallanNo__IM_ChallanNo = objMyReader["IM_ChallanNo"].ToString();
                    if ((objMyReader["IM_ChallanDate"] != null) && (objMyReader["IM_ChallanDate"].ToString() != ""))
                    {
                        objPurchase.ChallanDate__IM_ChallanDate = Convert.ToDateTime((objMyReader["IM_ChallanDate"].ToString()));
                    }
                    objPurchase.LRNo__IM_LRNo = objMyReader["IM_LRNo"].ToString();
                    if ((objMyReader["IM_LRDate"] != null) && (objMyReader["IM_LRDate"].ToString() != ""))
                    {
                        objPurchase.LRDate__IM_LRDate = Convert.ToDateTime((objMyReader["IM_LRDate"].ToString()));
                    }
                    objPurchase.CustRefNo__IM_CustRefNo = objMyReader["IM_CustRefNo"].ToString();
                    objPurchase.OtherRef__IM_OtherRef = objMyReader["IM_OtherRef"].ToString();
                    objPurchase.BaleNo__IM_BaleNo = objMyReader["IM_BaleNo"].ToString();
                    objPurchase.NoOFBale__IM_NoOfBale = Convert.ToInt32((objMyReader["IM_NoOfBale"].ToString()));
                    objPurchase.CashCredit__IM_CashCredit = objMyReader["IM_CashCredit"].ToString();
                    objPurchase.PartyId__IM_CPartyId = Convert.ToInt32((objMyReader["IM_CPartyId"].ToString()));
                    objPurchase.CustomerId__IM_CustId = Convert.ToInt32((objMyReader["IM_CustId"].ToString()));
                    objPurchase.CustName = objMyReader["CustName"].ToString();
                    objPurchase.City = objMyReader["City"].ToString();
                    objPurchase.CustomerAdd__IM_CustAdd = objMyReader["IM_CustAdd"].ToString();
                    objPurchase.SuppId__IM_SuppId = Convert.ToInt32((objMyReader["IM_SuppId"].ToString()));
                    objPurchase.SalesAccId__IM_SalesAccId = Convert.ToInt32((objMyReader["IM_SalesAccId"].ToString()));
                    if ((objMyReader["IM_Tax1AccId"] != null) && (objMyReader["IM_Tax1AccId"].ToString() != ""))
                    {
                        objPurchase.Tax1AccId__IM_Tax1AccId = Convert.ToInt32((objMyReader["IM_Tax1AccId"].ToString()));
                    }
                    if ((objMyReader["IM_Tax2AccId"] != null) && (objMyReader["IM_Tax2AccId"].ToString() != ""))
                    {
                        objPurchase.Tax2AccId__IM_Tax2AccId = Convert.ToInt32((objMyReader["IM_Tax2AccId"].ToString()));
                    }
                    objPurchase.SalesDrAccId__IM_SalesDrAccId = Convert.ToInt32((objMyReader["IM_SalesDrAccId"].ToString()));
                    objPurchase.AgentId__IM_AgentId = Convert.ToInt32((objMyReader["IM_AgentId"].ToString()));
                    objPurchase.SubAgentId__IM_SubAgentId = Convert.ToInt32((objMyReader["IM_SubAgentId"].ToString()));
                    objPurchase.HasteId__IM_HasteId = Convert.ToInt32((objMyReader["IM_HasteId"].ToString()));
                    objPurchase.TransportName__IM_Transport = objMyReader["IM_Transport"].ToString();
                    objPurchase.From__IM_From = objMyReader["IM_From"].ToString();
                    objPurchase.To__IM_To = objMyReader["IM_To"].ToString();
                    objPurchase.DeliveryAt__IM_DeliveryAt = objMyReader["IM_DeliveryAt"].ToString();
                    objPurchase.Freight__IM_Freight = objMyReader["IM_Freight"].ToString();
                    objPurchase.Weight__IM_Weight = objMyReader["IM_Weight"].ToString();
                    objPurchase.Courier__IM_Courier = objMyReader["IM_Courier"].ToString();
                    objPurchase.Insurance__IM_Insurance = objMyReader["IM_Insurance"].ToString();
                    objPurchase.Rno__IM_RNo = objMyReader["IM_Rno"].ToString();
                    objPurchase.Remarks1__IM_Remarks1 = objMyReader["IM_Remarks1"].ToString();
                    objPurchase.Remarks2__IM_Remarks2 = objMyReader["IM_Remarks2"].ToString();
                    objPurchase.Remarks3__IM_Remarks3 = objMyReader["IM_Remarks3"].ToString();
                    objPurchase.Note1__IM_Note1 = objMyReader["IM_Note1"].ToString();
                    objPurchase.Note2__IM_Note2 = objMyReader["IM_Note2"].ToString();
                    objPurchase.Note3__IM_Note3 = objMyReader["IM_Note3"].ToString();
                    objPurchase.RoundOff__IM_RndOff = Convert.ToDouble((objMyReader["IM_RndOff"].ToString()));
                    objPurchase.BillAmt__IM_BillAmt = Convert.ToDouble((objMyReader["IM_BillAmt"].ToString()));
                    objPurchase.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble((objMyReader["IM_Chrg1Amt"].ToString()));
                    objPurchase.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble((objMyReader["IM_Chrg2Amt"].ToString()));
                    objPurchase.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble((objMyReader["IM_Chrg3Amt"].ToString()));
                    objPurchase.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble((objMyReader["IM_Chrg4Amt"].ToString()));
                    objPurchase.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble((objMyReader["IM_Chrg5Amt"].ToString()));
                    objPurchase.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble((objMyReader["IM_Chrg6Amt"].ToString()));
                    objPurchase.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble((objMyReader["IM_Chrg7Amt"].ToString()));
                    objPurchase.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble((objMyReader["IM_Chrg8Amt"].ToString()));
                    objPurchase.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble((objMyReader["IM_Chrg9Amt"].ToString()));
                    objPurchase.NetAmt__IM_NetAmt = Convert.ToDouble((objMyReader["IM_NetAmt"].ToString()));
                    // PendingAmount is set only when NetAmt is non-zero. Otherwise it keeps the
                    // default value of Purchase.
                    if(objPurchase.NetAmt__IM_NetAmt!=0)
                    {
                        objPurchase.PendingAmount = objPurchase.BillAmt__IM_BillAmt - objPurchase.NetAmt__IM_NetAmt;
                    }
                   
                    if ((objMyReader["R_Clear"] != null) && (objMyReader["R_Clear"].ToString() != ""))
                    {
                        objPurchase.ReceivedClear = objMyReader["R_Clear"].ToString();
                    }

                    // RcvdAMt is NULL when B has no row for the bill, and ReceivedAmount is then
                    // set to 0.
                    if ((objMyReader["RcvdAMt"] != null) && (objMyReader["RcvdAMt"].ToString() != ""))
                    {
                        objPurchase.ReceivedAmount = Convert.ToDouble(objMyReader["RcvdAMt"].ToString());
                    }
                    else
                    {
                        objPurchase.ReceivedAmount = 0;
                    }


                    if ((objMyReader["IM_RcvdDate"] != null) && (objMyReader["IM_RcvdDate"].ToString() != ""))
                    {
                        objPurchase.RcvdDate__IM_RcvdDate = Convert.ToDateTime((objMyReader["IM_RcvdDate"].ToString()));
                    }

                    objPurchase.AddInStock__IM_AddInStock = objMyReader["IM_AddInStock"].ToString();
                    objPurchase.VoucherId__IM_VoucherId = Convert.ToInt64((objMyReader["IM_VoucherId"].ToString()));
                    objPurchase.PymtDays__IM_PymtDays = Convert.ToInt32((objMyReader["IM_PymtDays"].ToString()));
                    objPurchase.PaymentRemarks__IM_PaymentRemarks = objMyReader["IM_PaymentRemarks"].ToString();
                    if ((objMyReader["IM_ChallanIds"] != null) && (objMyReader["IM_ChallanIds"].ToString() != ""))
                    {
                        objPurchase.ChallanId__IM_ChallanIds = (objMyReader["IM_ChallanIds"].ToString());
                    }
                    objPurchase.Paid__IM_Paid = objMyReader["IM_Paid"].ToString();
                    objPurchase.Cleared__IM_Cleared = objMyReader["IM_Cleared"].ToString();
                    objPurchase.RcvdChallan__IM_RcvdChallan = objMyReader["IM_RcvdChallan"].ToString();
                    if ((objMyReader["IM_AgentCommPer"] != null) && (objMyReader["IM_AgentCommPer"].ToString() != ""))
                    {
                        objPurchase.AgentCommPer__IM_AgentCommPer = Convert.ToDouble((objMyReader["IM_AgentCommPer"].ToString()));
                    }
                   

                    // Amt stays 0 when C has no payment row for the bill or the amount is empty.
                    Int64 Id1 = 0;
                    double Amt=0;
                    if ((objMyReader["CommAmt"] != null) && (objMyReader["CommAmt"].ToString() != ""))
                    {
                        Amt =Convert.ToDouble(objMyReader["CommAmt"].ToString()); 
                    }

                    if ((objMyReader["IM_CommFlag"] != null) && (objMyReader["IM_CommFlag"].ToString() != ""))
                    {
                        objPurchase.CommFlag__IM_CommFlag = Char.Parse((objMyReader["IM_CommFlag"].ToString()));
                    }

                    // TotalQty comes from the summed IT_Pcs, which the inner join guarantees is
                    // present.
                    objPurchase.TotalQty = Convert.ToDouble((objMyReader["TotalQty"].ToString()));

                    // Only bills with no commission payment are kept. With EditId above zero, a
                    // bill linked to EditId is kept as "T" and an unlinked bill is kept as "F",
                    // while a bill linked elsewhere is dropped. For example, with EditId 12, IT_Id
                    // 12 is kept as "T", a NULL IT_Id is kept as "F", and IT_Id 15 is dropped.
                    if (Amt == 0)
                    {
                        if (EditId > 0)
                        {
                            if ((objMyReader["IT_Id"] != null) && (objMyReader["IT_Id"].ToString() != ""))
                            {
                                Id1 = Convert.ToInt64(objMyReader["IT_Id"].ToString()); 
                            }

                           if (Id1 == EditId)
                            {
                                objPurchase.ReceivedClear = "T";
                                ls.Add(objPurchase);
                       
                            }
                            else 
                            {
                                if (Id1 == 0)
                                {
                                    ls.Add(objPurchase);
                                }
                                objPurchase.ReceivedClear = "F";
                            }
                        }
                        else
                        {
                            // Without an EditId, every unpaid bill is listed and marked "F",
                            // whatever R_Clear held.
                            objPurchase.ReceivedClear = "F";
                            ls.Add(objPurchase);
                        }
                    }

                   
                }
                objMyReader.Close();
                return ls;



            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private string AddIdListParams(string ids, string prefix, List<MySqlParameter> prms)
        {
            List<string> names = new List<string>();
            foreach (string part in ids.Split(','))
            {
                string value = part.Trim().Trim('\'').Trim();
                if (value == "")
                {
                    continue;
                }
                string name = "@" + prefix + names.Count;
                // A part that is not a whole number throws FormatException here, and parameters
                // added before it remain in prms.
                prms.Add(new MySqlParameter(name, Convert.ToInt64(value)));
                names.Add(name);
            }
            // Empty or all-blank input returns an empty string.
            return string.Join(",", names);
        }
    }
}
