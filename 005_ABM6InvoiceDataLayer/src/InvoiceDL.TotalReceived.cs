/*
 * Reads a summed received amount from the reference table for an invoice or reference id and
 * returns it in a new referenceM. Both methods open a reader on the shared cn field through objCmp
 * and run a parameterized query whose subquery sums R_Amt. They then copy the date, the sum and,
 * for the first method, R_Clear from the rows into the result. On any exception they build
 * LogMessage, show it in a message box, log it through oGlobal.objLog and return null.
 */
using System;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Windows.Forms;
using System.Reflection;
using ABM6_reference;
using System.Data.Common;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Method

        #region Reference

        ///for agency bill and tax invoice return referenceM
        public referenceM Read_TotalReceived_AmountBy_AgencyInvoiceId(long InvId, string Type)
        {
            try
            {
                // The subquery's sum is repeated on every matching row, so each row carries the
                // same RcdAmt; SUM over no rows yields NULL.
                string strSQL = "select R_date,R_Clear,(Select sum(R_Amt) from reference where R_RefId =@InvId and R_RefType = @Type) RcdAmt from reference where R_refId=@InvId and R_RefType= @Type";

                cn = objCmp.ConnectForReader(1);
                double TotalAmount = 0;
                referenceM objRefM = new referenceM(objCmp, oGlobal);
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@InvId", InvId);
                cmd.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Each pass overwrites the fields, so the last row's R_date and R_Clear win; with
                // no rows the new referenceM is returned with its defaults.
                while (dr.Read())
                {
                    // A NULL column reads as DBNull, whose ToString is empty, so this test is what
                    // catches a NULL sum.
                    if (dr["RcdAmt"] != null && dr["RcdAmt"].ToString() != "")
                    {
                        // When the date is DBNull, Date__R_Date keeps whatever an earlier row set.
                        if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        {
                            objRefM.Date__R_Date = Convert.ToDateTime(dr["R_date"]);
                        }
                        objRefM.Clear__R_Clear = dr["R_Clear"].ToString();
                        TotalAmount = Convert.ToDouble(dr["RcdAmt"].ToString());
                        objRefM.Amount__R_Amt = TotalAmount;
                    }
                    else
                    {
                        TotalAmount = 0;
                        objRefM.Amount__R_Amt = TotalAmount;
                    }

                }
                // The reader is closed only on the success path; cn is left open here.
                dr.Close();
                return objRefM;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the read failed, unlike a zero amount.
                return null;
            }
        }


        public referenceM Read_TotalReceived_AmountBy_ReferemceId(long RefId, string Type, long CustId)
        {
            try
            {
                string strSQL = "";
                cn = objCmp.ConnectForReader(1);
                // "IS" sums debit rows (R_Sign 'D') and every other type sums credit rows ('C');
                // for example Type "IS" with CustId 5 adds R_Amt of rows with R_AccId 5 and R_Sign
                // 'D'.
                if (Type == "IS")
                {
                    // The outer query filters only on R_RefId, so rows of other accounts or types
                    // still yield rows, each carrying the same filtered sum.
                    strSQL = "Select R_Date,(select sum(R_Amt)  from reference where R_RefId =@RefId" +
                         " and R_AccId = @CustId and R_Sign = 'D' and R_RefType = @Type) RcdAmt " +
                         "from reference where R_RefId =@RefId  ";
                }
                else
                {
                    strSQL = "Select R_Date,(select sum(R_Amt)  from reference where R_RefId =@RefId" +
                         " and R_AccId = @CustId and R_Sign = 'C' and R_RefType = @Type) RcdAmt " +
                         "from reference where R_RefId =@RefId  ";
                }


                referenceM objRefM = new referenceM(objCmp, oGlobal);
                MySqlCommand cmd = new MySqlCommand(strSQL, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.Parameters.AddWithValue("@CustId", CustId);
                cmd.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr["RcdAmt"] != null && dr["RcdAmt"].ToString() != "")
                    {
                        if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                        {
                            objRefM.Date__R_Date = Convert.ToDateTime(dr["R_date"]);
                        }
                        // The sum goes to TotalAmountRcvd here, not to Amount__R_Amt as in the
                        // invoice method above.
                        objRefM.TotalAmountRcvd = Convert.ToDouble(dr["RcdAmt"].ToString());
                    }
                    else
                    {
                        objRefM.TotalAmountRcvd = 0;
                    }

                }
                dr.Close();
                return objRefM;

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #endregion
    }
}
