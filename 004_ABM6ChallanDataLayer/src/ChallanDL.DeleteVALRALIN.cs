/*
 * Deletes a challan and undoes its links: each of its transaction rows frees the matching source
 * row by setting IT_Cleared to 'F' and IT_ChallanId to 0. Rows marked 'SR' free a row in
 * invoice_transaction and the rest free a row in purchasechallan_transaction. Then the master,
 * transaction and stock rows are removed and each affected item's stock is recomputed. The class
 * also offers current-year duplicate checks and builds invoice numbers from an INI number format.
 * Every method catches all exceptions, shows and logs the message, and returns a fallback value
 * instead of throwing.
 */
using LorraTor;
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Reflection;
using ClassLibrary1;
namespace ABM6_Challan.DataLayer
{
    public partial class ChallanDL
    {
        /// <summary>
        /// Reads every non-'SR' transaction row of challan Id and frees the source row it points
        /// to; then it hands the 'SR' rows to Update_SalesReturnDelete_VALRALIN.
        /// </summary>
        public void Update_PurchaseChallanDelete_VALRALIN(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                // Only rows not marked 'SR' are handled here; 'SR' rows go to
                // Update_SalesReturnDelete_VALRALIN. Rows whose IT_Remark4 is NULL match neither
                // query, since NULL != 'SR' is not true in SQL.
                string SQL = "select * from challan_transaction where IT_Id = @Id and IT_Remark4 != 'SR'";
                MySqlCommand Cmd = new MySqlCommand(SQL, cn);
                Cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = Cmd.ExecuteReader();
                while (dr.Read())
                {
                    string Cut = "";
                    string caseno = "";
                    string godown = "";
                    string ItemId = "";
                    string ChallanId = "";
                    // The item, cut (IT_Desc1), godown (IT_Desc2) and case number (IT_Desc3) are
                    // copied as they stand. They must equal the source row's values exactly, or
                    // the update touches nothing.
                    Cut = dr["IT_Desc1"].ToString();
                    godown = dr["IT_Desc2"].ToString();
                    caseno = dr["IT_Desc3"].ToString();
                    ItemId = dr["IT_ItemId"].ToString();
                    ChallanId = dr["IT_ChallanId"].ToString();
                    String SqlTemp;
                    SqlTemp = "update purchasechallan_transaction set IT_Cleared = 'F' ,IT_ChallanId= 0";
                    SqlTemp += " where IT_ItemId = @ItemId and IT_Desc1 = @Cut";
                    SqlTemp += " and IT_Desc2 = @Godown and IT_Desc3 = @CaseNo";
                    // The source row is found by its own IT_Id, which must equal the IT_ChallanId
                    // stored on the challan row, not the challan's Id.
                    SqlTemp += " and IT_Id = @ChallanId ";
                    // The update runs while dr is still open, so it goes through the connection
                    // returned by ConnectForReader(1). Cmd keeps its own connection reference, so
                    // overwriting cn does not stop the reader.
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand Cmd1 = new MySqlCommand(SqlTemp, cn);
                    Cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                    Cmd1.Parameters.AddWithValue("@Cut", Cut);
                    Cmd1.Parameters.AddWithValue("@Godown", godown);
                    Cmd1.Parameters.AddWithValue("@CaseNo", caseno);
                    Cmd1.Parameters.AddWithValue("@ChallanId", ChallanId);
                    Cmd1.ExecuteNonQuery();
                }
                // This runs only after all non-'SR' rows are freed. If anything above throws, the
                // 'SR' rows are not processed. That method catches its own errors, so they never
                // reach this catch.
                Update_SalesReturnDelete_VALRALIN(Id);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same steps as the purchase branch, but for rows marked 'SR', and the freed rows are in
        /// invoice_transaction.
        /// </summary>
        public void Update_SalesReturnDelete_VALRALIN(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string SQL = "select * from challan_transaction where IT_Id = @Id and IT_Remark4 = 'SR'";
                MySqlCommand Cmd = new MySqlCommand(SQL, cn);
                Cmd.Parameters.AddWithValue("@Id", Id);
                MySqlDataReader dr = Cmd.ExecuteReader();
                while (dr.Read())
                {
                    string Cut = "";
                    string caseno = "";
                    string godown = "";
                    string ItemId = "";
                    string ChallanId = "";
                    Cut = dr["IT_Desc1"].ToString();
                    godown = dr["IT_Desc2"].ToString();
                    caseno = dr["IT_Desc3"].ToString();
                    ItemId = dr["IT_ItemId"].ToString();
                    ChallanId = dr["IT_ChallanId"].ToString();
                    String SqlTemp;
                    SqlTemp = "update invoice_transaction set IT_Cleared = 'F' ,IT_ChallanId= 0";
                    SqlTemp += " where IT_ItemId = @ItemId and IT_Desc1 = @Cut";
                    SqlTemp += " and IT_Desc2 = @Godown and IT_Desc3 = @CaseNo";
                    SqlTemp += " and IT_Id = @ChallanId";
                    cn = objCmp.ConnectForReader(1);
                    MySqlCommand Cmd1 = new MySqlCommand(SqlTemp, cn);
                    Cmd1.Parameters.AddWithValue("@ItemId", ItemId);
                    Cmd1.Parameters.AddWithValue("@Cut", Cut);
                    Cmd1.Parameters.AddWithValue("@Godown", godown);
                    Cmd1.Parameters.AddWithValue("@CaseNo", caseno);
                    Cmd1.Parameters.AddWithValue("@ChallanId", ChallanId);
                    Cmd1.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counts other challan_master rows in the current year with the same number and prefix.
        /// Suffix, tax type, day and month filter only when given (non-empty or above 0). For
        /// example, Suffix "", TaxTypeId 0, Day 0, Month 3 adds only month(IM_Date) = 3.
        /// </summary>
        public bool IsDuplicate_InvoiceNo(String Prefix, String Suffix, int InvNo, long Id, long TaxTypeId, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                String SQL = "";
                SQL = "select count(*) from challan_master where  IM_InvNo = @InvNo and IM_Prefix = @Prefix and IM_Year = @Year";
                // A null Suffix throws here, and the catch then returns false.
                if (Suffix.Length > 0)
                {
                    SQL += " and IM_Suffix = @Suffix  ";
                }
                if (TaxTypeId > 0)
                {
                    SQL = SQL + " and IM_TaxTypeId = @TaxTypeId";
                }
                if (Day > 0)
                {
                    SQL = SQL + "  and day(IM_Date) = @Day";
                }
                if (Month > 0)
                {
                    SQL = SQL + " and month(IM_Date) = @Month ";
                }
                // Excludes the record being edited, so saving an existing challan does not count
                // against itself.
                SQL = SQL + "  and IM_ID != @Id";



                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.Parameters.AddWithValue("@InvNo", InvNo.ToString());
                cmd.Parameters.AddWithValue("@Prefix", Prefix);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear.ToString());
                cmd.Parameters.AddWithValue("@Suffix", Suffix);
                cmd.Parameters.AddWithValue("@TaxTypeId", TaxTypeId);
                cmd.Parameters.AddWithValue("@Day", Day);
                cmd.Parameters.AddWithValue("@Month", Month);
                cmd.Parameters.AddWithValue("@Id", Id);
                // count(*) is read through its string form, because the scalar's runtime type
                // depends on the provider.
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failed query returns false, which callers cannot tell apart from "no
                // duplicate".
                return false;
            }
        }


        /// <summary>
        /// Splits the configured format into a date part and a number part. The number is formatted
        /// with the number part and appended after dtdate formatted with the date part. With the
        /// default "00000" there is no date part, so no = 42 gives "00042".
        /// </summary>
        public string GetInvoiceNumber(long no, String SectionName, DateTime dtdate)
        {
            try
            {
                string num = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "NumberFormate", "00000");
                string newinvoiceformat = "";

                // Characters are taken from the end until no '0' remains, so everything from the
                // first '0' onward moves to the number format. For "yyMM0000", the number format
                // becomes "0000" and the date format becomes "yyMM". Characters are collected in
                // reverse order, which matters only if a non-zero character follows the last zero.
                while (num.Contains("0"))
                {
                    int j = num.Length;
                    newinvoiceformat += num.Substring(j - 1, 1);
                    num = num.Substring(0, j - 1);
                }
                newinvoiceformat = no.ToString(newinvoiceformat);
                string fullno = "";
                if (num.Length > 0)
                {
                    // Any characters before the first '0' are treated as a DateTime custom format,
                    // so letters in that part are read as date specifiers.
                    fullno = dtdate.Date.ToString(num);
                    fullno = fullno + newinvoiceformat;
                }
                else
                {
                    fullno = newinvoiceformat;
                }

                return fullno;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on failure, not an empty string.
                return null;
            }
        }

        /// <summary>
        /// True when another challan in the current year has the same customer and customer
        /// reference number. Id excludes the record being edited.
        /// </summary>
        public bool IsDuplicate_Record(long SuppId, string BillNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                String SQL = "";
                SQL = "select count(*) from challan_master where IM_CustId = @SuppId  and IM_CustRefNo = @BillNo and IM_Year = @Year  and IM_ID != @Id";


                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.Parameters.AddWithValue("@SuppId", SuppId);
                cmd.Parameters.AddWithValue("@BillNo", BillNo);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear.ToString());
                cmd.Parameters.AddWithValue("@Id", Id);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Joins challan transactions to purchasechallan_master rows with the same Id in the
        /// current year. It counts rows with the same case, cut, godown and item, excluding the
        /// lines of challan Id.
        /// </summary>
        public bool IsDuplicateCaseNo_VALRALIN(string CaseNo, long ItemId, string CutNo, string Godown, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string SQL = "";
                SQL = " select Count(*) from challan_transaction IT,purchasechallan_master IM ";
                SQL += " where IM.IM_Id = IT.IT_Id and IM.IM_Year = @Year ";
                SQL += " and IT_Desc3 = @CaseNo and IT_Desc1 = @CutNo and IT_Desc2 = @Godown";
                SQL += " and IT_ItemId = @ItemId and IT_Id != @Id ";
           
                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear.ToString());
                cmd.Parameters.AddWithValue("@CaseNo", CaseNo);
                cmd.Parameters.AddWithValue("@CutNo", CutNo);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                cmd.Parameters.AddWithValue("@ItemId", ItemId);
                cmd.Parameters.AddWithValue("@Id", Id);
                int count = int.Parse(cmd.ExecuteScalar().ToString());
                if (count == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        public int DeleteChallan_VALRALIN(long Id)
        {
            try
            {
                // Must run before the transaction rows are deleted, because it reads those rows to
                // find which source rows to free. It swallows its own errors, so deletion goes
                // ahead even if freeing failed.
                Update_PurchaseChallanDelete_VALRALIN(Id);
           
                cn = objCmp.ConnectForReader();
                MySqlCommand Cmd1, Cmd;
                string deletedata;
                // Master and transaction deletes are separate commands with no transaction, so a
                // failure between them leaves the master gone and its lines still present.
                deletedata = "delete from challan_master where IM_Id=";
                deletedata = deletedata + "@Id";
                Cmd1 = new MySqlCommand(deletedata, cn);
                Cmd1.Parameters.AddWithValue("@Id", Id);
                Cmd1.ExecuteNonQuery();
                cn = objCmp.ConnectForReader();
                deletedata = "delete from challan_transaction where IT_Id=";
                deletedata = deletedata + "@Id";
                Cmd = new MySqlCommand(deletedata, cn);
                Cmd.Parameters.AddWithValue("@Id", Id);
                Cmd.ExecuteNonQuery();

                // Stock rows are touched only when the company INI setting is "T", which is also
                // the default when the key is absent.
                string StockSaveFlag = INIAccess.INIRead(oGlobal.CompanyIni, "ChallanItemNew", "StockSaveFlag", "T");
                if (StockSaveFlag.ToString() == "T")
                {
                    String SQL;
                    cn = objCmp.ConnectForReader();
                    // The item ids are read before the stock rows are deleted. After the delete
                    // there would be nothing left to tell which items this challan affected.
                    // Grouping by S_ItemId yields one row per item, so each item is recomputed
                    // once.
                    SQL = " select * from stock_master where S_Id=@Id and S_VoucherType = 'C'  group by S_ItemId  ";
                    MySqlDataAdapter da = new MySqlDataAdapter(SQL, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Id", Id);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    cn = objCmp.ConnectForReader();
                    String Qry;
                    Qry = "delete from stock_master where S_Id=@Id and S_VoucherType='C'";
                    MySqlCommand Cmd2 = new MySqlCommand(Qry, cn);
                    Cmd2.Parameters.AddWithValue("@Id", Id);
                    Cmd2.ExecuteNonQuery();

                    // Recomputes stock after the delete, so the new figures no longer include this
                    // challan's movements.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Int64 Itemid = Int64.Parse(dt.Rows[i]["S_ItemId"].ToString());

                        ABM6_Item.UpdateOPStock.UpdateopeningClosing_Stock(Itemid, objCmp, oGlobal, ObjAmiDL);
                       
                    }
                }
                // Returns 0 on success and -1 on failure.
                return 0;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return -1;
            }
        }

    }
}
