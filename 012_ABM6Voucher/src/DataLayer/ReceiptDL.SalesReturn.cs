/*
 * Runs two read-only queries against the MySQL reference table and returns the rows as DataTables.
 * Read_SalesReturnRecord lists bills whose whole amount is covered by linked return entries.
 * GetRefDetails lists the live reference rows tied to one voucher id. Both open a reader
 * connection through objCmp.ConnectForReader(0) and store it in the shared cn field.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Voucher.Defination;


namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        #region SalesReturn Sales Bill Entry

        public DataTable Read_SalesReturnRecord(long CustId, string StrType, string strReturnType)
        {
            try
            {
                DataTable dt = new DataTable();
                cn = objCmp.ConnectForReader(0);
                string cmdText = " ";

                cmdText += " select * from ( " + Environment.NewLine;
                cmdText += " select IM.R_No,IM.R_Date,AM_AccName,IM.R_Amt,sum(R.R_Amt) SRAmount " + Environment.NewLine;
                // IM is the bill row and R is any row pointing back at it through R_RefId. R_Type
                // = @ReturnType keeps only return rows.
                cmdText += " from reference IM,reference R,account_master AM where IM.R_AccId = AM.AM_AccId and IM.R_Id = R.R_RefId and R.R_Type = @ReturnType  " + Environment.NewLine;
                cmdText += " and R.R_RefType = @Type and IM.R_Type = @Type " + Environment.NewLine;
                
                // A CustId of zero or less adds no customer filter, so bills of every customer are
                // read.
                if (CustId > 0)
                    cmdText += " and R.R_AccId = '" + CustId + "'  " + Environment.NewLine;


                cmdText += " group by R.R_RefId,R.R_RefType  order by IM.R_Date,IM.R_No)  " + Environment.NewLine;
                // The outer filter keeps a bill only when its summed returns equal its amount. For
                // example, a bill of 1000 with returns of 600 and 400 is kept, but with only the
                // 600 return it is dropped. Bills with no return rows never appear because of the
                // inner join.
                cmdText += " A where R_Amt = SRAmount " + Environment.NewLine;

                MySqlDataAdapter da = new MySqlDataAdapter(cmdText, cn);
                // A null type is sent as an empty string rather than as a null parameter.
                da.SelectCommand.Parameters.AddWithValue("@ReturnType", strReturnType ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@Type", StrType ?? string.Empty);
                da.Fill(dt);
                return dt;
            }
            catch (Exception err1)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
               err1.Message + " Source : " + err1.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null on any failure, after the message box and log entry.
                return null;
            }
        }

        #endregion
        #region Get SalesBill Details
        /// <summary>
        /// Gets the reference entries linked to a voucher
        /// </summary>
        /// <param name="GvId">long</param>
        /// <param name="strType">string</param>
        /// <returns>DataTable</returns>
        public DataTable GetRefDetails(long GvId, string strType)
        {
            DataTable dt = new DataTable();
            cn = objCmp.ConnectForReader(0);
            string cmdText = " ";

            // Only rows with R_DeleteFlag 'F' are returned. With no try/catch here, errors reach
            // the caller.
            cmdText = " select * from  reference  where R_DeleteFlag = 'F' and  R_RefId = " + GvId + " and R_RefType = @RefType";
            cn = objCmp.ConnectForReader(0);
            MySqlDataAdapter da = new MySqlDataAdapter(cmdText, cn);
            da.SelectCommand.Parameters.AddWithValue("@RefType", strType ?? string.Empty);
            da.Fill(dt);
            return dt;
        }
        #endregion
    }
}
