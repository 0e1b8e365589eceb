/*
 * Reads purchase records from MySQL for two report paths. The first method builds a filtered query
 * over purchase_master joined to account and reference tables, left-joins the summed reference
 * amounts per purchase, and fills the caller's DataTable in date and invoice order. The second
 * loads the purchases named in an id list, with the metres summed from their transactions and the
 * metres already received through jobwork_transaction, and returns them as Purchase objects. Both
 * open the shared cn field through objCmp.ConnectForReader. On an exception, both show the message
 * and write it to the log. KeepIdListCharacters trims id lists before they are spliced into IN
 * clauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;


namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Print
        #region Job Work 
        /// <summary>
        /// Adds one AND clause for each filter field that is set. Text filters go in as parameters,
        /// while ids, amounts and dates are concatenated into the SQL. If an exception occurs, dt
        /// keeps whatever rows it already had.
        /// </summary>
        public void ReadAll_JobworkList_DataTable_Process(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                cn = objCmp.ConnectForReader(0);
                string SelectQry = System.Environment.NewLine;
                string strFromDt = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDt = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                List<MySqlParameter> prms = new List<MySqlParameter>();

                SelectQry = "select * from  (" + System.Environment.NewLine;
                SelectQry = SelectQry + " select M.*, A.Am_AccName CustName ,B.AM_AccName AgentName, C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc ," + System.Environment.NewLine;

                // Drops the last four characters of IM_Charges05Perc, then keeps the text after
                // the last remaining comma. For example, "A,B,C,2.50000" becomes "A,B,C,2.5", the
                // reversed text has its first comma at position 4, and RIGHT keeps the last 3
                // characters, "2.5".
                SelectQry = SelectQry + " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer ," + System.Environment.NewLine;
                SelectQry = SelectQry + "  (M.IM_BillAmt - M.IM_NetAmt)PendingAmt " + System.Environment.NewLine;
                SelectQry = SelectQry + "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D , account_master E,reference R " + System.Environment.NewLine;
                // These are inner joins, so a purchase is listed only if its customer, agent, city
                // detail, sales account, IM_OrderId account and a reference row with R_Type 'P'
                // all match.
                SelectQry = SelectQry + " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_CustId = C.AD_AccId ";
                SelectQry = SelectQry + "    and M.IM_SalesAccId = D.AM_AccID  and M.IM_OrderId = E.AM_AccID and M.IM_Id =R.R_Id and R_Type = 'P'" + System.Environment.NewLine;


                // An id of zero means the filter is not applied.
                if (ObjInvoiceFilter.SuppId != 0)
                {
                    SelectQry = SelectQry + " and M.IM_SuppId=" + ObjInvoiceFilter.SuppId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.AgentId != 0)
                {
                    SelectQry = SelectQry + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.CustId != 0)
                {
                    SelectQry = SelectQry + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    // TDSAccId is compared with IM_OrderId, the same column joined to the E
                    // account shown as TDSAcc.
                    SelectQry = SelectQry + " and M.IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'" + System.Environment.NewLine;
                }


                // InvoiceNo only decides whether the range is applied. The bounds themselves come
                // from strStartNum and strEndNum, and a null bound becomes an empty string.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    SelectQry = SelectQry + " and M.IM_InvoiceNo between  (@pStartNum) and (@pEndNum)" + System.Environment.NewLine;
                    prms.Add(new MySqlParameter("@pStartNum", (object)(ObjInvoiceFilter.strStartNum ?? "")));
                    prms.Add(new MySqlParameter("@pEndNum", (object)(ObjInvoiceFilter.strEndNum ?? "")));
                }

                if (ObjInvoiceFilter.LRNo != null && ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    // This is a prefix match on IM_CustRefNo: an LRNo of "AB" matches "AB12" and
                    // "AB".
                    SelectQry = SelectQry + " and M.IM_CustRefNo like CONCAT(@pLRNo, '%')" + System.Environment.NewLine;
                    prms.Add(new MySqlParameter("@pLRNo", (object)ObjInvoiceFilter.LRNo));
                }
                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    SelectQry = SelectQry + " and M.IM_Transport = @pTransport" + System.Environment.NewLine;
                    prms.Add(new MySqlParameter("@pTransport", (object)ObjInvoiceFilter.TransportName.ToString()));
                }
                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    SelectQry = SelectQry + " and M.IM_DeliveryAt = @pDeliveryAt" + System.Environment.NewLine;
                    prms.Add(new MySqlParameter("@pDeliveryAt", (object)ObjInvoiceFilter.DeliveryAt.ToString()));
                }
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    SelectQry = SelectQry + " and M.IM_Prefix = @pInvType" + System.Environment.NewLine;
                    prms.Add(new MySqlParameter("@pInvType", (object)ObjInvoiceFilter.InvType));
                }

                // The suffix clause is always added, so a null Suffix limits the result to rows
                // whose IM_Suffix is an empty string.
                SelectQry = SelectQry + " and M.IM_Suffix = @pSuffix " + System.Environment.NewLine;
                prms.Add(new MySqlParameter("@pSuffix", (object)(ObjInvoiceFilter.Suffix ?? "")));

                // A value of -1 turns off a bound, and both bounds are inclusive. For example,
                // AmountFrom 100 with AmountTo 500 keeps bill amounts from 100 through 500.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    SelectQry = SelectQry + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    SelectQry = SelectQry + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + System.Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    SelectQry = SelectQry + " and M.IM_CashCredit = @pCashCredit" + System.Environment.NewLine;
                    prms.Add(new MySqlParameter("@pCashCredit", (object)ObjInvoiceFilter.CashCredit));
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    SelectQry = SelectQry + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + System.Environment.NewLine;
                }

                // Empty or "0" means all sales accounts. Otherwise the list is trimmed to digits,
                // commas, hyphens and spaces before it goes into the IN clause.
                if (ObjInvoiceFilter.SalesAccIds != null && ObjInvoiceFilter.SalesAccIds != "" && ObjInvoiceFilter.SalesAccIds.ToString() != "0")
                {
                    SelectQry = SelectQry + " and M.IM_SalesAccId  in (" + KeepIdListCharacters(ObjInvoiceFilter.SalesAccIds) + ")" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" selects accounts whose city is stored as a single
                    // space, rather than matching a city with that name.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        SelectQry = SelectQry + " and C.AD_City   = ' ' " + System.Environment.NewLine;
                    }
                    else
                    {
                        SelectQry = SelectQry + " and C.AD_City = @pCity" + System.Environment.NewLine;
                        prms.Add(new MySqlParameter("@pCity", (object)ObjInvoiceFilter.City));
                    }
                }
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {

                    // Only "Due Bills" adds a clause. The due date is IM_Date plus IM_PymtDays, so
                    // a bill dated 1 March with 30 days is kept when DueDate is 31 March or later.
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        SelectQry = SelectQry + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + (ObjInvoiceFilter.DueDate.ToString("yyyy/MM/dd")) + "' " + System.Environment.NewLine;
                    }

                }
                // 'T' keeps cleared references and 'P' keeps the rest. Any other value leaves the
                // clearing state unfiltered.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    SelectQry = SelectQry + " and R.R_Clear  = 'T' " + System.Environment.NewLine;
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    SelectQry = SelectQry + " and R.R_Clear  != 'T' " + System.Environment.NewLine;
                }
                // "T" filters by month and day without any year. An AmiMonthId of 0 keeps all
                // twelve months. Otherwise month and day are bounded separately: From 5 April To
                // 20 June keeps only days 5 to 20 of April, May and June.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            SelectQry = SelectQry + "  and month(M.IM_Date)  between ('1') and ('12')   " + System.Environment.NewLine;
                        }
                        else
                        {
                            SelectQry = SelectQry + "  and month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "')   " + System.Environment.NewLine;

                            SelectQry = SelectQry + "  and day(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Day + "') and ('" + ObjInvoiceFilter.ToDate.Day + "')   " + System.Environment.NewLine;

                        }

                    }
                    else
                    {
                        // IM_Year is restricted to the current year only when the whole requested
                        // range falls inside the company's period. Otherwise only the date range
                        // applies.
                        if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                        {
                            SelectQry = SelectQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        SelectQry = SelectQry + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDt + "') and ('" + strToDt + "')" + System.Environment.NewLine;
                    }
                }
                else
                {
                    if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                    {
                        SelectQry = SelectQry + " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    SelectQry = SelectQry + "  and  date(M.IM_Date) BETWEEN  ('" + strFromDt + "') and ('" + strToDt + "')" + System.Environment.NewLine;
                }
                // Sums R_Amt per R_RefId over references with R_RefType 'P'. R_Clear, R_Date and
                // VchNo come from one row of each group, not a combination. Purchases with no such
                // rows keep null in these columns.
                SelectQry = SelectQry + " ) A left join (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date,R_REfId,R_No VchNo from reference where  R_RefType = 'P' group by R_RefId) b on A.IM_Id = b.R_REfId    " + System.Environment.NewLine;
                SelectQry = SelectQry + "  Order By A.IM_Date,A.IM_InvoiceNo  " + System.Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(SelectQry, cn);
                // The list holds only the parameters whose clauses were appended above, so every
                // placeholder in the text has a value.
                da.SelectCommand.Parameters.AddRange(prms.ToArray());

                // Fill adds the result rows to the caller's table. It does not clear the table
                // first.
                da.Fill(dt);
                cn.Close();


            }
            catch (Exception Ex)
            {
                // Builds the log text from the class name, the method name and the exception, then
                // shows it and writes it to the exception log.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                       MethodBase.GetCurrentMethod().Name + "()  :   " +
                       Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #endregion
        #region Jobout

        /// <summary>
        /// Id is a comma-separated list of purchase ids. Tb sums metres and pieces per transaction
        /// id. Rows with prefix J, or with PR or JR as prefix or suffix, are left out. B sums the
        /// metres received per IT_RefId in jobwork_transaction. Returns null on any error.
        /// </summary>
        public List<ABM6_Invoice.Defination.Purchase> ReadAll_PurchaseListLump_JobOutNew(string Id)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);

                List<ABM6_Invoice.Defination.Purchase> lst = new List<ABM6_Invoice.Defination.Purchase>();

                string strSerchQry = "";
                // The same trimmed list feeds both IN clauses. An empty or null list leaves "in
                // ()", which MySQL rejects, so the catch path returns null.
                string safeIds = KeepIdListCharacters(Id);

                // IFNULL gives RcvdMtrs a value of 0 for purchases with no jobwork rows.
                strSerchQry = "select *,IFNULL(B.R1,0) RcvdMtrs from ( select M.*,Tb.*, A.Am_AccName SuppName from purchase_master M, account_master A, ";
                strSerchQry = strSerchQry + " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs,IT_Rate,It_Id from purchase_transaction group by IT_Id ) Tb  ";
                strSerchQry = strSerchQry + " where  M.IM_CustId=A.AM_AccId    and M.IM_Id = Tb.It_Id  ";
                strSerchQry = strSerchQry + " and M.IM_Prefix != 'J'  and M.IM_Suffix not in ('PR','JR') and M.IM_Prefix not  in ('PR','JR')  ";
                strSerchQry = strSerchQry + " AND M.IM_Id in (" + safeIds + ") ";
                strSerchQry = strSerchQry + "  ) A Left Join ";
                strSerchQry = strSerchQry + " ( select SUM(IT_Mtrs) R1,IT_RefId from jobwork_transaction where IT_RefId in (" + safeIds + ") GROUP BY IT_RefId) B ON A.IT_Id = B.IT_RefId ";





                MySqlCommand cmd = new MySqlCommand(strSerchQry, cn);


                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    ABM6_Invoice.Defination.Purchase objDef = new ABM6_Invoice.Defination.Purchase();

                    // Each value is converted from its text form, so a null IM_Id or IM_InvNo
                    // makes the conversion throw and the whole call returns null.
                    objDef.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    objDef.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    objDef.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    objDef.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    objDef.Year__IM_Year = dr["IM_Year"].ToString();
                    objDef.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    objDef.LRNo__IM_LRNo = dr["IM_LRNo"].ToString();
                    objDef.ChallanNo__IM_ChallanNo = dr["IM_ChallanNo"].ToString();
                    // A null IM_ChallanDate is not converted, so the challan date keeps its
                    // default value.
                    if (dr["IM_ChallanDate"] != DBNull.Value)
                    {
                        objDef.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dr["IM_ChallanDate"].ToString());
                    }
                    // SuppId is read from IM_CustId, the same column that is joined to
                    // account_master for SuppName.
                    objDef.SuppId__IM_SuppId = int.Parse(dr["IM_CustId"].ToString());
                    objDef.SuppName = dr["SuppName"].ToString();
                    // ReceivedAmount holds IT_Rate, the rate from the grouped transaction row.
                    objDef.ReceivedAmount = Convert.ToDouble(dr["IT_Rate"].ToString());
                    objDef.Mtrs__IM_Mtrs = Convert.ToDouble(dr["Mtrs"].ToString());
                    // For example, Mtrs 100 with 40 metres in jobwork_transaction gives RcvdQty
                    // 40. With no jobwork rows, it gives 0.
                    objDef.RcvdQty = Convert.ToDouble(dr["RcvdMtrs"].ToString());
                    lst.Add(objDef);
                }
                dr.Close();
                return lst;
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                       MethodBase.GetCurrentMethod().Name + "()  :   " +
                       Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                this.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Closes the reader if it was opened before the failure. Callers must check for
                // the null result.
                if (dr != null) dr.Close();
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Keeps only digits, commas, hyphens and spaces. For example, "1, 2;DROP" becomes "1, 2".
        /// A null list returns null, and an empty list returns an empty string.
        /// </summary>
        private static string KeepIdListCharacters(string ids)
        {
            if (ids == null)
            {
                return null;
            }
            return new string(ids.Where(c => (c >= '0' && c <= '9') || c == ',' || c == '-' || c == ' ').ToArray());
        }
    }
}
