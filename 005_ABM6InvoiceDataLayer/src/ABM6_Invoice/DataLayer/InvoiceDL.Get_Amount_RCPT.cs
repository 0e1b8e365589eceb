/*
 * Fills an invoice's receipt charge amounts from the database. The query sums receipt ('RCPT')
 * amounts per account for one reference id and invoice type. Each account's total is then copied
 * into one charge field, chosen by comparing the account id with account ids held in oGlobal.
 * Errors are shown in a dialog and written to the exception log.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
namespace ABM6_Invoice.DataLayer
{
    #region Invoice

    public partial class InvoiceDL
    {

       /// <summary>
       /// RefId picks the reference. ObjInvoice supplies the type matched against R_RefType and
       /// also receives the amounts. Charge fields with no matching row keep their earlier values.
       /// </summary>
       public void Get_Amount_RCPT(long RefId, ref Defination.Invoice ObjInvoice)
        {
            try
            {
                // The connection is kept in the shared field cn.
                cn = objCmp.ConnectForReader(1);
                string sqlstr = "  SELECT sum(RT.R_Amt) Amt,RT.R_AccId,Am_AccName,RT.R_Flag from reference_transaction RT,account_master AM ";
                sqlstr = sqlstr + " WHERE RT.R_RefId =" + RefId + "  and  RT.R_RefType  = @RefType and RT.R_Type = 'RCPT' and RT.R_AccID = AM.AM_AccId ";
                // Grouping by account gives one summed total per account, so each charge field is
                // set from a single row.
                sqlstr = sqlstr + "  group by RT.R_RefId,RT.R_AccId; ";
                MySqlCommand cmd = new MySqlCommand(sqlstr, cn);
                cmd.Parameters.AddWithValue("@RefType", string.Concat(ObjInvoice.Type__IM_Type));
                MySqlDataReader dr = cmd.ExecuteReader(); double Amt = 0; long Acc = 0;
            
                while (dr.Read())
                {
                    Amt=0;Acc=0;
                    Amt = Convert.ToDouble(dr["Amt"].ToString());
                    Acc = Convert.ToInt64(dr["R_AccId"].ToString());
                    // The first match in this chain wins. For example, if GoodsReturnAcc and
                    // RateDiffAcc hold the same id, only Chrg2 is set.
                    if (Acc == oGlobal.GoodsReturnAcc)
                    {
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Amt;
                    }
                    else if (Acc == oGlobal.RateDiffAcc)
                    {
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Amt;
                    }
                    else if (Acc == oGlobal.ReceiptDiscAcc)
                    {
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Amt;
                    }
                    else if (Acc == oGlobal.RcptAcc5Id)
                    {
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Amt;
                    }
                    else if (Acc == oGlobal.RcptAcc6Id)
                    {
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Amt;
                    }
                    else if (Acc == oGlobal.chrg7)
                    {
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Amt;
                    }
                    else if (Acc == oGlobal.cashAcc)
                    {
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Amt;
                    }
                    else if (Acc == oGlobal.chrg9)
                    {
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Amt;
                    }
                    else if (Acc == oGlobal.chrg10)
                    {
                        ObjInvoice.Chrg10Amt__IM_Chrg10Amt = Amt;
                    }
                    else
                    {
                        // Every account with no configured match lands here. If several such
                        // accounts are read, each overwrites the last, so the final row's total is
                        // kept.
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Amt;
                    }
                }
            }
            catch (Exception exc)
            {

                // Nothing is rethrown, so after a failure the caller gets whatever fields were
                // already set.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message
                        + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
    #endregion
}
