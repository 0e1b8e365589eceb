/*
 * Builds, and optionally runs, a MySQL query that lists inward job entries (type 'P', job type
 * 'I') with the metres received back through outward ('O') entries and the metres still pending.
 * An inner query of inward rows is narrowed by date, year, account, item, reference range and
 * invoice number. It is then left-joined to a grouped sum of outward rows, filtered on status and
 * sorted. The SQL text is returned in every successful case, and the table is filled only when the
 * flag is false.
 */
using System;
using System.Linq;
using Weldano;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;


namespace ABM6_Challan.DataLayer
{
    public partial class PChallanDL
    {
        /// <summary>
        /// Rows are added to the caller's dt by the adapter. If an exception occurs, the message is
        /// shown and logged, and an empty string is returned.
        /// </summary>
        public string ReadAll_ChallanList_ForProcessStatus(ref DataTable dt, InvoiceFilter ObjInvoiceFilter, bool blnflag)
        {
            string strSQL; string strFromDate; string strToDate;
            MySqlDataAdapter dadp;
            try
            {
                cn = objCmp.ConnectForReader(0);

                strSQL = "";


                strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                #region Main Query

                // PendingMtrs is issued minus received minus manual quantity. For example, 100
                // issued, 60 received and 10 manual gives 30. With no outward match, ifnull makes
                // RcvdMtrs 0, so pending becomes Sr_Mtrs minus ManualQty.
                strSQL = strSQL + " select  A.*,ifnull(B.RcvdMtrs,0) RcvdMtrs,(A.Sr_Mtrs -ifnull(B.RcvdMtrs,0)- A.ManualQty) PendingMtrs,JobNo,JobRefNo,WorkerName from ( " + Environment.NewLine;
                strSQL = strSQL + " select AM.AM_AccName SuppName,I.IM_ItemName ItemName ,SR.* ,IT_FreeSize ManualQty,IT_Remark3 ManualRemarks " + Environment.NewLine;
                strSQL = strSQL + " from stock_reference SR,account_master AM ,Items I,purchasechallan_transaction IT " + Environment.NewLine;
                strSQL = strSQL + "  where SR.Sr_Id = IT.IT_Id and SR.SR_ITemId = iT.IT_ItemId and SR.SR_SrNo = IT.IT_SrNo  " + Environment.NewLine;
                strSQL = strSQL + " and  SR.SR_AccId = AM.AM_AccId and SR.SR_ItemId = I.IM_ItemId  and SR.SR_Type = 'P'  and SR.SR_jobType = 'I' " + Environment.NewLine;

                // The year condition is added only when the whole requested range lies inside the
                // company period. A range reaching outside that period matches on dates alone.
                if ((Company.FromDate <= ObjInvoiceFilter.FromDate) && (ObjInvoiceFilter.ToDate <= Company.ToDate))
                {
                    strSQL = strSQL + " And SR.SR_Year = '" + objCmp.CurrentYear + "' ";
                }

                // date() drops the time part, so entries made late on ToDate still fall inside the
                // range.
                strSQL = strSQL + " and date(SR.SR_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";

                if (ObjInvoiceFilter.CustId > 0)
                {
                    strSQL = strSQL + " and SR.SR_AccId=" + ObjInvoiceFilter.CustId;
                }
                if (ObjInvoiceFilter.ItemId > 0)
                {
                    strSQL = strSQL + " and SR.SR_ItemId=" + ObjInvoiceFilter.ItemId;
                }
                // InvoiceNo only decides whether the filter is applied. The bounds come from
                // strStartNum and strEndNum and are compared as strings.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSQL = strSQL + " and SR.SR_RefNo between  ('" + EscapeSqlValue(ObjInvoiceFilter.strStartNum) + "') and ('" + EscapeSqlValue(ObjInvoiceFilter.strEndNum) + "')";
                }

                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    strSQL = strSQL + " and SR.SR_InvNo = '" + EscapeSqlValue(ObjInvoiceFilter.CustRefNo.ToString()) + "'";
                }

                strSQL = strSQL + "    )  " + Environment.NewLine;
                strSQL = strSQL + "   A Left join  " + Environment.NewLine;
                // Outward metres are summed per reference id, item, serial number, reference type
                // and level. The join below then matches on those same keys.
                strSQL = strSQL + "  (select SR_SerialNo SrNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Mtrs) RcvdMtrs,SR_Level,SR_jobType ,SR_InvNo JobNo,SR_RefNo JobRefNo,AM.AM_AccName WorkerName " + Environment.NewLine;
                strSQL = strSQL + " from stock_reference SR,account_master AM  " + Environment.NewLine;
                strSQL = strSQL + " where  SR_jobType = 'O' and SR.SR_AccId = AM.AM_AccId " + Environment.NewLine;
                strSQL = strSQL + "  Group by SR_RefId,SR_ItemId,SR_SerialNo,SR_RefType,SR_Level) B on  " + Environment.NewLine;
                strSQL = strSQL + " A.SR_ItemId = B.SR_ItemId and A.SR_SRNo = B.SrNo and B.SR_RefId = A.SR_Id  and B.SR_RefType = A.SR_Type  " + Environment.NewLine;
                strSQL = strSQL + " and A.SR_Level = B.SR_Level  " + Environment.NewLine;

                // Status "T" keeps rows with nothing pending and "F" keeps rows with a positive
                // pending amount. Any other value keeps all rows.
                if (ObjInvoiceFilter.Status == "T")
                {
                    strSQL += "  having PendingMtrs =0 ";
                }
                else if (ObjInvoiceFilter.Status == "F")
                {
                    strSQL += "  having PendingMtrs  > 0 ";
                }



                strSQL = strSQL + " order by SR_Date,SR_InvNo,Sr_SrNo  " + Environment.NewLine;


                #endregion

                // When blnflag is true, no query is run and dt is left as it was.
                if (blnflag == false)
                {
                    dadp = new MySqlDataAdapter(strSQL, cn);
                    dadp.Fill(dt);
                }

                return strSQL;





            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";

            }
        }

        /// <summary>
        /// A null value becomes an empty string, so the condition compares against ''. Other values
        /// pass through MySqlHelper.EscapeString before being placed inside quotes.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
    }
}
