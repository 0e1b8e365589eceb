/*
 * Reads payment and sales-return totals from MySQL into an rpt_invoice passed by ref, and checks
 * invoice_master for bill numbers or invoice numbers that are already in use. Get_Amount and
 * Get_Amount_New each sum payment amounts per account. Each matched account's sum is routed into
 * one of the Chrg amount fields by comparing its id with account ids held on oGlobal.
 * Get_Amount_New and Get_Amount_SR both add into Rate__IT_Rate and neither resets it, so after
 * calling both it holds their combined total on top of the caller's starting value. Every method
 * that opens a connection through ConnectForReader stores it in the shared cn field; on an
 * exception each method shows a message box and then writes the same text to the exception log.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;
using LorraTor;
using System.Reflection;
using MySql.Data.MySqlClient;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using System.Text.RegularExpressions;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Sums PYMT amounts from reference_transaction for one reference id, one row per account,
        /// and writes each sum into a Chrg field of ObjInvoice. For example, two GoodsReturnAcc
        /// rows of 100 and 50 arrive as one row of 150, which sets Chrg2 to 150.
        /// </summary>
        public void Get_Amount(long RefId, ref rpt_invoice ObjInvoice)
        {
            #region Try
            try
            {
                // The connection goes into the class field cn, so every call replaces whatever
                // connection that field held before.
                cn = objCmp.ConnectForReader(1);

                // The comma join with account_master is an inner join, so payment rows whose
                // R_AccId has no account_master row are left out of the sums.
                string sql = "  SELECT sum(RT.R_Amt) Amt,RT.R_AccId,Am_AccName,RT.R_Flag from reference_transaction RT,account_master AM ";
                      sql += " WHERE RT.R_RefId = @RefId";
                      sql += "  AND  RT.R_Type = 'PYMT' and RT.R_AccID = AM.AM_AccId ";
                      sql += "  group by RT.R_RefId,RT.R_AccId; ";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                MySqlDataReader  dr=cmd.ExecuteReader();

                while (  dr.Read())
                   {
                     double Amt = 0;
                     long AccId = 0;
                      Amt = Convert.ToDouble((dr["Amt"].ToString()));
                      AccId = Convert.ToInt64(dr["R_AccId"].ToString());

                      // The first matching id wins, so if two oGlobal ids hold the same value, the
                      // earlier branch takes the amount. A cashAcc row, for instance, sets Chrg8.
                      if (AccId == oGlobal.GoodsReturnAcc)
                       {
                           ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Amt;
                                                                 
                       }
                      else if (AccId == oGlobal.RateDiffAcc)
                       {
                           ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Amt;
                       }
                      else if (AccId == oGlobal.chrg4)
                       {
                           ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Amt;
                       }
                      else if (AccId == oGlobal.chrg5)
                       {
                           ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Amt;
                       }
                      else if (AccId == oGlobal.chrg6)
                       {
                           ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Amt;
                       }
                      else if (AccId == oGlobal.chrg7)
                       {
                           ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Amt;
                       }
                      else if (AccId == oGlobal.cashAcc)
                       {
                           ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Amt;
                       }
                      else if (AccId == oGlobal.chrg9)
                       {
                           ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Amt;
                       }
                       else
                       {
                          // Every account not listed above lands here and is added, so with
                          // several such accounts Chrg1 holds their total.
                          ObjInvoice.Chrg1Amt__IM_Chrg1Amt += Amt;
                       }

                  }
            }
            catch (Exception Ex)
            {
                // This builds text such as "Err ~ InvoiceDL ~  Get_Amount()  :   <message> Source
                // : <source>", using the runtime type name and the name of the method that failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                  + Ex.Message + " Source : " + Ex.Source;

                // MessageBox.Show blocks, so the log entry is written only after the user closes
                // the box.
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            #endregion
        }

        /// <summary>
        /// Finds PYMT voucher lines where V_AccId is RefId and V_Acc2Id is RefId2, then joins back
        /// on V_Id to read every PYMT line of those vouchers. It sums those lines per account and
        /// maps the sums to Chrg fields, Rate__IT_Rate and the remark and note fields.
        /// </summary>
        public void Get_Amount_New(long RefId,long RefId2, ref rpt_invoice ObjInvoice)
        {
            #region Try
            try
            {
                cn = objCmp.ConnectForReader(1);
                string sql = "";

                   // V_SrNo is not in the GROUP BY, so for an account with several voucher lines
                   // MySQL reports the value from one of them, and the SrNo test below sees only
                   // that one.
                   sql += " select Sum(V1.V_Amt) PaymentAmt,V1.V_AccId ,AM_AccName,V1.V_SrNo ";
                    // Group_Concat joins the distinct values with commas by default, which is why
                    // commas are turned into line breaks further down.
                    sql += " ,Group_Concat(distinct(V.V_Remarks)) Remarks,Group_Concat(distinct(V.V_Extra3)) Extra ";
                    sql += " from vouchers  V,vouchers V1,account_master AM  ";
                    sql += " where V.V_EntryType = 'PYMT' and V1.V_EntryType = 'PYMT' and AM.AM_AccId = V1.V_AccId ";
               sql += "  and V.V_AccId = @RefId and V.V_Acc2Id = @RefId2";
                   // Pairing V and V1 on V_Id pulls in all lines of a matched voucher, including
                   // lines posted to other accounts.
                   sql += " and V.V_Id = V1.V_Id ";

                   sql += " Group by V1.V_AccId ; ";

               MySqlCommand cmd = new MySqlCommand(sql, cn);
               cmd.Parameters.AddWithValue("@RefId", RefId);
               cmd.Parameters.AddWithValue("@RefId2", RefId2);
               MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    double Amt = 0;
                    long AccId = 0;
                    string SrNo = dr["V_SrNo"].ToString();
                    Amt = Convert.ToDouble((dr["PaymentAmt"].ToString()));
                    AccId = Convert.ToInt64(dr["V_AccId"].ToString());

                    //Remarks
                    if (SrNo == "9")
                    {
                        // A concatenated value such as "A,B" becomes "A" and "B" on separate
                        // lines. Commas inside a single remark are split as well, and Trim strips
                        // leading and trailing spaces and line breaks.
                        if (dr["Remarks"] != null && dr["Remarks"].ToString() != "")
                        {
                            ObjInvoice.Remarks1__IM_Remarks1 = dr["Remarks"].ToString();
                            ObjInvoice.Remarks1__IM_Remarks1 = ObjInvoice.Remarks1__IM_Remarks1.Replace(",", Environment.NewLine);
                            ObjInvoice.Remarks1__IM_Remarks1 = ObjInvoice.Remarks1__IM_Remarks1.Trim();
                        }

                        if ( dr["Extra"] != null && dr["Extra"].ToString() != "" )
                        {
                            ObjInvoice.Note1__IM_Note1 = dr["Extra"].ToString();
                            ObjInvoice.Note1__IM_Note1 = ObjInvoice.Note1__IM_Note1.Replace(",", Environment.NewLine);
                            ObjInvoice.Note1__IM_Note1 = ObjInvoice.Note1__IM_Note1.Trim();
                        }
                    }
                    else
                    {
                        // Every row whose SrNo is not "9" adds its amount here. Two such rows of
                        // 200 and 300 raise Rate__IT_Rate by 500 on top of whatever the caller had
                        // already set.
                        ObjInvoice.Rate__IT_Rate = ObjInvoice.Rate__IT_Rate + Amt;
     
                    }
                 
                 
                   
                    // Same mapping as in Get_Amount. A row with SrNo "9" whose account matches one
                    // of these ids still sets that Chrg field.
                    if (AccId == oGlobal.GoodsReturnAcc)
                    {
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Amt;

                    }
                    else if (AccId == oGlobal.RateDiffAcc)
                    {
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Amt;
                    }
                    else if (AccId == oGlobal.chrg4)
                    {
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Amt;
                    }
                    else if (AccId == oGlobal.chrg5)
                    {
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Amt;
                    }
                    else if (AccId == oGlobal.chrg6)
                    {
                        ObjInvoice.Chrg6Amt__IM_Chrg6Amt = Amt;
                    }
                    else if (AccId == oGlobal.chrg7)
                    {
                        ObjInvoice.Chrg7Amt__IM_Chrg7Amt = Amt;
                    }
                    else if (AccId == oGlobal.cashAcc)
                    {
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = Amt;
                    }
                    else if (AccId == oGlobal.chrg9)
                    {
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Amt;
                    }

                    else
                    {
                        // Unlike Get_Amount, Chrg1 is assigned rather than added, so with several
                        // unmatched accounts it ends up holding the amount of the last such row
                        // read. An unmatched row with SrNo "9" leaves Chrg1 unchanged.
                        if (SrNo != "9")
                        {
                            ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Amt;
                        }
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                  + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            #endregion
        }


        /// <summary>
        /// Sums SR rows in the reference table where R_Acc2Id equals RefId and R_AccId equals
        /// RefId2. The sum is stored in MRP__IT_MRP and added to Rate__IT_Rate.
        /// </summary>
        public void Get_Amount_SR(long RefId, long RefId2, ref rpt_invoice ObjInvoice)
        {
            #region Try
            try
            {
                cn = objCmp.ConnectForReader(1);
                string sql = "";

                // An aggregate with no GROUP BY returns exactly one row, so the loop below runs
                // once.
                sql += " select Sum(R_Amt) SrAmt  from reference where R_Type = 'SR' and R_Acc2Id  = @RefId";
                sql += " and R_AccId = @RefId2";

                MySqlCommand cmd = new MySqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@RefId", RefId);
                cmd.Parameters.AddWithValue("@RefId2", RefId2);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    // With no matching rows SUM gives DBNull, which is not C# null, but its
                    // ToString is "", so the empty check skips the assignment and MRP__IT_MRP
                    // keeps its earlier value.
                    if (dr["SrAmt"] != null && dr["SrAmt"].ToString() != "")
                    {
                        ObjInvoice.MRP__IT_MRP = Convert.ToDouble(dr["SrAmt"].ToString());
                    }

                    // This runs even when the sum was empty, so the previous MRP value is added
                    // again. With MRP 0, an SR sum of 120 and Rate 500, the result is MRP 120 and
                    // Rate 620.
                    ObjInvoice.Rate__IT_Rate = ObjInvoice.Rate__IT_Rate + ObjInvoice.MRP__IT_MRP;

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                  + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            #endregion
        }

        /// <summary>
        /// Counts non-SR invoices in the given year that carry the same customer reference number,
        /// leaving out the record with Id so that re-saving an existing invoice does not match
        /// itself. The catch returns false, so a failed query is read as no duplicate.
        /// </summary>
        public bool IsDuplicate_Record(long CustId, long SuppId, string BillNo, string CurrentYear, long Id)
        {

            #region Try
            try
            {
                cn = objCmp.ConnectForReader(1);
                String sql = "";

                // In SQL a NULL IM_Prefix makes the != test unknown, so rows without a prefix are
                // not counted either.
                sql = "select count(*) from invoice_master  where   IM_Prefix != 'SR' and IM_CustRefNo = @BillNo and IM_Year = "
                    + " @CurrentYear";
                sql += " and IM_ID != @Id";

                // The customer and supplier filters are added only for positive ids. When both are
                // 0, a matching bill number for any customer or supplier counts.
                if (CustId > 0)
                {
                    sql += "   and IM_custId = @CustId  ";
                }

                if (SuppId > 0)
                {
                    sql += "  and IM_SuppId = @SuppId   ";
                }

                MySqlCommand cmdSelect = new MySqlCommand(sql, cn);
                cmdSelect.Parameters.AddWithValue("@BillNo", BillNo);
                cmdSelect.Parameters.AddWithValue("@CurrentYear", CurrentYear);
                cmdSelect.Parameters.AddWithValue("@Id", Id);
                cmdSelect.Parameters.AddWithValue("@CustId", CustId);
                cmdSelect.Parameters.AddWithValue("@SuppId", SuppId);
                // count(*) comes back as a 64-bit value and is turned into an int through its
                // string form.
                int Total = int.Parse(cmdSelect.ExecuteScalar().ToString());

                // Any count above zero, not just exactly one, is reported as a duplicate.
                if (Total == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                  + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
            #endregion
        }

        /// <summary>
        /// Counts invoices in objCmp.CurrentYear with the same prefix, IM_AddInStock value
        /// (Suffix1) and invoice number, excluding Id. The tax type and suffix filters apply only
        /// when TaxTypeId is positive or Suffix is non-empty.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_ZENVATEC(string Prefix, string Suffix, string Suffix1, int InvNo, long Id,long TaxTypeId)
        {

            #region Try
            try
            {
                cn = objCmp.ConnectForReader(0);
                String sql = "";

                sql = "select count(*) from invoice_master  where IM_Prefix= @Prefix and IM_AddInStock= @Suffix1  "
                      + " and IM_InvNo = @InvNo and IM_Year = @CurrentYear "
                      + " and IM_ID != @Id";

                if (TaxTypeId > 0)
                {
                    sql += " and IM_TaxTypeId  = @TaxTypeId  ";
                }
                // With an empty Suffix, the suffix is ignored, so an existing INV/42 with any
                // suffix makes a new INV/42 a duplicate.
                if (Suffix != "")
                {
                    sql += " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmdSelect = new MySqlCommand(sql, cn);
                cmdSelect.Parameters.AddWithValue("@Prefix", Prefix);
                cmdSelect.Parameters.AddWithValue("@Suffix1", Suffix1);
                cmdSelect.Parameters.AddWithValue("@InvNo", InvNo);
                cmdSelect.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                cmdSelect.Parameters.AddWithValue("@Id", Id);
                cmdSelect.Parameters.AddWithValue("@TaxTypeId", TaxTypeId);
                cmdSelect.Parameters.AddWithValue("@Suffix", Suffix);
                int Total = int.Parse(cmdSelect.ExecuteScalar().ToString());

                if (Total == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                  + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the invoice number is reported as taken.
                return true;
            }
            #endregion
        }


        /// <summary>
        /// Runs the same invoice-number check against the database named by DBName, except that
        /// IM_AddInStock is not compared. The year still comes from objCmp.CurrentYear.
        /// </summary>
        public bool IsDuplicate_InvoiceNo_ZENVATEC_Copy(string Prefix, string Suffix, string Suffix1, int InvNo, long Id, long TaxTypeId, string DBName)
        {

            #region Try
            try
            {
                // This method uses a local connection opened for DBName rather than the shared cn
                // field.
                MySqlConnection con = objCmp.ConnectForNewConnection(DBName);
                String sql = "";

                sql = "select count(*) from invoice_master  where IM_Prefix= @Prefix "
                      + " and IM_InvNo = @InvNo and IM_Year = @CurrentYear "
                      + " and IM_ID != @Id";

                if (TaxTypeId > 0)
                {
                    sql += " and IM_TaxTypeId  = @TaxTypeId  ";
                }
                if (Suffix != "")
                {
                    sql += " and IM_Suffix = @Suffix  ";
                }

                MySqlCommand cmdSelect = new MySqlCommand(sql, con);
                cmdSelect.Parameters.AddWithValue("@Prefix", Prefix);
                cmdSelect.Parameters.AddWithValue("@InvNo", InvNo);
                cmdSelect.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                cmdSelect.Parameters.AddWithValue("@Id", Id);
                cmdSelect.Parameters.AddWithValue("@TaxTypeId", TaxTypeId);
                cmdSelect.Parameters.AddWithValue("@Suffix", Suffix);
                int Total = int.Parse(cmdSelect.ExecuteScalar().ToString());

                if (Total == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                                  + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an error the invoice number is reported as taken.
                return true;
            }
            #endregion
        }
    }
}
