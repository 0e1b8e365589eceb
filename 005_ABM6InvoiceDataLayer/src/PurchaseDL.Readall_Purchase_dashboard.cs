/*
 * Fills the caller's table with one row per purchase date in the filter range, holding that day's
 * total bill amount and total pieces, newest date first. Errors are shown in a message box and
 * logged rather than thrown.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region "Dashboard"
        public void Readall_Purchase_dashboard(ref DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                // The reference is replaced first, so on an error the caller gets a fresh table,
                // not its old contents.
                dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string FromDateNew = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDateNew = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");
                string sqlCommText = " select  date(A.IM_Date) Date, sum(A.IM_BillAmt) TotalAmt, sum(A.TotalQty) TotalQty from ( ";
                // Pieces are summed per invoice so each bill amount counts once although the join
                // repeats it per transaction row; the outer query then totals invoices per day,
                // and invoices without transaction rows drop out.
                sqlCommText += " SELECT M.IM_Date,M.IM_BillAmt ,Sum(IT.IT_Pcs) TotalQty ";
                sqlCommText += " FROM purchase_master M,purchase_transaction IT ";
                sqlCommText += " WHERE M.IM_ID = IT.IT_ID  AND IM_Prefix Not in ('PR') ";
                // BETWEEN includes both end dates.
                sqlCommText += "   and  date(M.IM_Date) BETWEEN  (@FromDate) and (@ToDate)";
                sqlCommText += " group by M.IM_Id ) A  ";
                sqlCommText += " group by date(A.IM_Date) order by date(A.IM_Date) desc ";

                MySqlDataAdapter da = new MySqlDataAdapter(sqlCommText, cn);
                da.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateNew);
                da.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateNew);
                da.Fill(dt);

                cn.Close();

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
