/*
 * Loads the uncleared reference rows that a voucher (R_Type RCPT or PYMT) can settle. For each row
 * it works out how much other vouchers have already settled, what remains pending and, for
 * payments, the commission figures from invoice_master. The two Read_Pending methods run one
 * joined query over reference and account_master and map every row into a new referenceM. While
 * the outer reader is still open, each row then gets GetAmtRcvd_Edit, Read_Remarks,
 * referenceT.ReadAllNew and, for payments, GetCommpPer and GetCommAmtRcvd_Edit. Every query method
 * reassigns the shared cn field from objCmp.ConnectForReader, so the nested calls replace cn while
 * the outer command keeps the connection it was built with. Each method catches every exception,
 * shows and logs a message, and returns null or 0 instead of throwing.
 */
using Weldano;
using ClassLibrary1;
using LorraTor ;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;
 
namespace ABM6_reference
{
    public partial class referenceM : AmiData
    {
        /// <summary>
        /// Returns the reference rows of account Id that receipt voucher Vid may settle: rows of
        /// the types chosen by strFlag that are neither cleared nor manually cleared. It also
        /// returns the rows the RCPT row Vid already points at through R_RefId and R_RefType, so
        /// items settled by the voucher being edited still appear after they were cleared. Results
        /// are ordered by date then number, or the method returns null if anything throws.
        /// </summary>
        public List<referenceM> Read_Pending_references_EditAgencyRCPT(long Id,  string strFlag, long Vid)
        {
            String strType;
            try
            {
                strType = "";
                if (strFlag == "I")
                    strType = "'IC','IO'";
                else if (strFlag == "P")
                    strType = "'P','PO'";
               
                // Index 0 is used for this outer reader; the per-row helpers ask for indices 2 and
                // 1 while this reader stays open.
                cn = objCmp.ConnectForReader(0);
                List<referenceM> l = new List<referenceM>();
                String sql;
                // The join supplies the name of the R_Acc2Id account, exposed as Acc2Name and
                // later stored in Acc1Name.
                sql = "select R.*,AM1.AM_AccName Acc2Name from reference R,account_master AM1 where R.R_Acc2Id = AM1.AM_AccId and ";
                sql = sql + " ((R_AccId=" + Id.ToString() + " and R_Type IN (" + strType + ") and R_Clear='F' and R_ManualClear='F')";
                // Second branch: the items that the RCPT row Vid references, further limited to
                // the reference type recorded on that row.
                sql += " or ( R_Id in (Select R_RefId from reference where ";
                sql =sql + " R_Id=" + Vid.ToString() + " and R_Type='RCPT')";
                sql = sql + " and R_Type in (Select R_RefType from reference where R_Id=" + Vid.ToString() + " and R_Type='RCPT') ))";
                sql += " order by R_Date,R_No";

                MySqlCommand cmd = new MySqlCommand(sql, this.cn);
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                // One referenceT is created for the whole loop and reused to build every row's
                // ItemDetail.
                referenceT rt = new referenceT(objCmp, oGlobal);
                while (dr.Read())
                {
                    referenceM ef = new referenceM(objCmp, oGlobal);

                    // Numeric columns are parsed from their string form, so a NULL in any of them
                    // becomes an empty string and a FormatException, which ends the whole read
                    // with a null result.
                    ef.Id__R_Id = Convert.ToInt64( dr["R_Id"].ToString());
                    ef.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    ef.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    ef.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    ef.Type__R_Type = dr["R_Type"].ToString();
                    ef.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    ef.RefType__R_RefType = dr["R_RefType"].ToString();
                    ef.No__R_No = dr["R_No"].ToString();
                    // A NULL date reads as an empty string, so the date is left at its default
                    // instead of being parsed.
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        ef.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }

                    ef.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    ef.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    ef.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    // Convert.ToChar on a string succeeds only when the string is exactly one
                    // character long.
                    ef.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    ef.Clear__R_Clear = dr["R_Clear"].ToString();
                    ef.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();
                    ef.Remarks__R_Remarks = dr["R_Remarks"].ToString();
                    ef.Acc1Name = dr["Acc2Name"].ToString();
                    // Amount settled against this row by vouchers other than Vid, so the voucher
                    // being edited does not count its own earlier allocation.
                    ef.TotalAmountRcvd =ef.GetAmtRcvd_Edit(ef.Id__R_Id , ef.Type__R_Type, Vid,"",0);
                    ef.ItemDetail = rt.ReadAllNew( Vid,ef.Id__R_Id, ef.Amount__R_Amt, ef.Type__R_Type,"");
                    // Replaces the row's own R_Remarks with the remarks on the voucher's link row
                    // for this item, or an empty string when the voucher has no such row.
                    ef.Remarks__R_Remarks = Read_Remarks(ef.Id__R_Id , ef.Type__R_Type, Vid);

                    // For example, a row of 1000 with 300 settled by other vouchers shows 700
                    // pending; the edited voucher's own share is not subtracted.
                    ef.AmountPending = ef.Amount__R_Amt - ef.TotalAmountRcvd;
                    l.Add(ef);
                }
                dr.Close();
                return l;
            }
            catch (Exception ex)
            {
                // The failure is shown in a message box and written to the exception log, and the
                // caller gets null instead of an exception, so callers must check for null.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        public List<referenceM> Read_Pending_references_EditAgencyPYMT(string Id, string strFlag, long Vid)
        {
            String strType;
            try
            {
                strType = "";
                if (strFlag == "I")
                    strType = "'IS','IO'";
                else if (strFlag == "P")
                    strType = "'P','PO'";

                cn = objCmp.ConnectForReader(0);
                List<referenceM> l = new List<referenceM>();
                String sql;
                sql = "select R.*,AM1.AM_AccName Acc2Name from reference R,account_master AM1 where R.R_Acc2Id = AM1.AM_AccId and ";
                // The command is created empty so the account-id parameters can be added to it
                // while the SQL text is still being built.
                MySqlCommand cmd = new MySqlCommand();
                // Each comma-separated id is trimmed, parsed as a long and bound as @AccId0,
                // @AccId1 and so on, so "5, 9" gives R_AccId in (@AccId0,@AccId1). An empty or
                // non-numeric entry makes long.Parse throw, and the catch turns that into a null
                // result.
                sql = sql + " ((R_AccId in (" + AddListParameters(cmd, "AccId", Id.ToString().Split(',').Select(x => (object)long.Parse(x.Trim()))) + ") and R_Type IN (" + strType + ") and R_Clear='F' and R_ManualClear='F')";

                sql += " or ( R_Id in (Select R_RefId from reference where ";
                sql += " R_Id=" + Vid.ToString() + " and R_Type='PYMT')";
                sql = sql + " and R_Type in (Select R_RefType from reference where R_Id=" + Vid.ToString() + " and R_Type='PYMT') ))";
                sql += " order by R_Date,R_No";
                
                // Text and connection are attached only after the SQL string is complete, because
                // the parameters were added while it was built.
                cmd.CommandText = sql;
                cmd.Connection = this.cn;
                MySqlDataReader dr;
                dr = cmd.ExecuteReader();
                referenceT rt=new referenceT(objCmp, oGlobal);
                while (dr.Read())
                {
                    referenceM ef = new referenceM(objCmp, oGlobal);

                    ef.Id__R_Id = Convert.ToInt64( dr["R_Id"].ToString());
                    ef.MacId__R_MacId = int.Parse(dr["R_MacId"].ToString());
                    ef.RecId__R_RecId = int.Parse(dr["R_RecId"].ToString());
                    ef.UserId__R_UserId = int.Parse(dr["R_UserId"].ToString());
                    ef.Type__R_Type = dr["R_Type"].ToString();
                    ef.RefId__R_RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                    ef.RefType__R_RefType = dr["R_RefType"].ToString();
                    ef.No__R_No = dr["R_No"].ToString();
                    if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                    {
                        ef.Date__R_Date = Convert.ToDateTime(dr["R_Date"].ToString());
                    }
                    ef.AccId__R_AccId = Convert.ToInt32(dr["R_AccId"].ToString());
                    ef.Acc2Id__R_Acc2Id = Convert.ToInt32(dr["R_Acc2Id"].ToString());
                    ef.Amount__R_Amt = Convert.ToDouble(dr["R_Amt"].ToString());
                    ef.Sign__R_Sign = Convert.ToChar(dr["R_Sign"].ToString());
                    ef.Clear__R_Clear = dr["R_Clear"].ToString();
                    ef.ManualClear__R_ManualClear = dr["R_ManualClear"].ToString();                   
                    ef.Acc1Name = dr["Acc2Name"].ToString();
                    ef.TotalAmountRcvd = ef.GetAmtRcvd_Edit(ef.Id__R_Id, ef.Type__R_Type, Vid,"",0);
                    ef.ItemDetail = rt.ReadAllNew(Vid, ef.Id__R_Id, ef.Amount__R_Amt, ef.Type__R_Type,"");
                    // R_Remarks is never read from the row here; the remarks come only from the
                    // voucher's link row.
                    ef.Remarks__R_Remarks = Read_Remarks(ef.Id__R_Id , ef.Type__R_Type, Vid);
                    ef.AmountPending = ef.Amount__R_Amt - ef.TotalAmountRcvd;

                    // The reference row id is used directly as the invoice_master id when reading
                    // the commission rate.
                    ef.CommPer = GetCommpPer(ef.Id__R_Id);
                    // t1 and t2 start at 0 and are filled by reference only for flag I, so with
                    // flag P both commission totals stay 0 and CommRcvdAmt keeps its default.
                    Double t1=0, t2 = 0;

                    if (strFlag == "I")
                    {
                        ef.CommRcvdAmt = ef.GetCommAmtRcvd_Edit(ef.Id__R_Id, Vid, ref t1, ref t2);
                    }
                    ef.CommAmt = t1;
                    ef.ToatlCommRcvdAmt = t2;
                    
                    l.Add(ef);
                }
                dr.Close();
                return l;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the R_Remarks of the reference row whose R_Id is voucher VId and that links to
        /// item RId of type Type. When several rows match, the last one read wins; no match gives
        /// an empty string and a failure gives null.
        /// </summary>
        public string Read_Remarks(long RId, string Type, long VId)
        {
            try
            {
                string str;
                cn = objCmp.ConnectForReader(2);
                str= "";
                string sql;
                sql = "Select * from reference where  R_Id=" + VId.ToString();
                sql = sql + " And R_RefId=" + RId.ToString() + " and R_RefType = @RefType  ";
                MySqlCommand cmd = new MySqlCommand(sql, this.cn);
                // A null Type is bound as an empty string.
                cmd.Parameters.AddWithValue("@RefType", Type ?? "");
                MySqlDataReader dr;

                dr = cmd.ExecuteReader();
                while (dr.Read())
                {                    
                    str =dr["R_Remarks"].ToString();
                }
                dr.Close();
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Adds one named parameter per value to cmd and returns their names joined by commas,
        /// ready to sit inside an IN list. Names are the prefix plus a running index, so two lists
        /// on one command need different prefixes; no values gives an empty string.
        /// </summary>
        private static string AddListParameters(MySqlCommand cmd, string prefix, IEnumerable<object> values)
        {
            List<string> names = new List<string>();
            foreach (object v in values)
            {
                string name = "@" + prefix + names.Count;
                cmd.Parameters.AddWithValue(name, v);
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Reads the commission rate of the invoice_master row whose IM_Id equals RId. A NULL rate
        /// or a missing row gives 0, and a failure also returns 0 after the message and log.
        /// </summary>
        public Double GetCommpPer(long RId)
        {
            try
            {
                Double d;
                d = 0;
                cn = objCmp.ConnectForReader(1);
                string s;
                s = "select IM_CommPer from invoice_master   where IM_Id = " + RId ;
                MySqlCommand cmdd;
                cmdd = new MySqlCommand(s, this.cn);
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();
                // With no matching row, Read returns false and the rate is 0.
                if (!dr.Read() || dr.GetValue(0) is DBNull)
                {
                    d = 0;
                }
                else
                {
                    d = double.Parse(dr.GetValue(0).ToString());
                }
                dr.Close();
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns the commission received on invoice RId and sets CommDue to its summed commission
        /// due, and sets RcvdAmt to the commission received on the other invoices linked to voucher
        /// VOuchid. The received figures are read only when this invoice is itself linked to the
        /// voucher (IM_RefId equals VOuchid). Otherwise the result is 0 and RcvdAmt keeps the value
        /// the caller passed in.
        /// </summary>
        private Double GetCommAmtRcvd_Edit(long RId,long VOuchid,ref Double CommDue,ref Double RcvdAmt)
        {
            try
            {
                Double d;
                string sql;
                sql = "";
                d = 0;
                cn = objCmp.ConnectForReader(1);
                sql = "select Sum(IM_CommRcvd) CommRcvd,Sum(IM_CommDue) CommDue from invoice_master  where IM_Id=" + RId.ToString() + " ";
 

                MySqlCommand cmdd;
                cmdd = new MySqlCommand(sql, this.cn);
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();


                // SUM without GROUP BY always yields one row; over no rows it is NULL, read as
                // DBNull whose string form is empty, so CommDue becomes 0.
                while (dr.Read())
                {                    
                    if (dr["CommDue"] != null && dr["CommDue"].ToString() != "")
                    {
                        CommDue = double.Parse(dr["CommDue"].ToString());
                    }
                    else
                    {
                        CommDue = 0;
                    }
                }
                dr.Close();

                cn = objCmp.ConnectForReader(1);
                sql = " select count(*) from invoice_master  where IM_Id = " + RId + " and  IM_RefId = " + VOuchid + " ";

                MySqlCommand cmdd1;
                cmdd1 = new MySqlCommand(sql, this.cn);
                int i;
                // Counts invoices with this id that point at the voucher; a count of 0 skips both
                // received-amount queries.
                i = int.Parse(cmdd1.ExecuteScalar().ToString());
                if (i > 0)
                {
                    cn = objCmp.ConnectForReader(1);
                    sql = "select Sum(IM_CommRcvd) CommRcvd,Sum(IM_CommDue) CommDue from invoice_master  where IM_Id=" + RId.ToString() + " ";

                    MySqlCommand cmddt;
                    cmddt = new MySqlCommand(sql, this.cn);
                    MySqlDataReader drt;
                    drt = cmddt.ExecuteReader();


                    while (drt.Read())
                    {

                        // The check and the parse both use CommRcvd, so a null CommRcvd gives 0.
                        if (drt["CommRcvd"] != null && drt["CommRcvd"].ToString() != "")
                        {
                            d = double.Parse(drt["CommRcvd"].ToString());
                        }
                        else
                        {
                            d = 0;
                        }
                    

                    }
                    drt.Close();


                    cn = objCmp.ConnectForReader(1);
                    sql = "  select sum(IM1.IM_CommRcvd) RCVD from invoice_master IM1  ";
                    // Sums the other invoices tied to the same voucher, excluding RId itself. For
                    // example, with invoices 4 and 6 both on voucher 20, a call for 4 sums the
                    // received commission of 6.
                    sql = sql + "where  IM1.IM_Id != " + RId + "  and IM1.IM_RefId = " + VOuchid + " ";


                    MySqlCommand cmd;
                    cmd = new MySqlCommand(sql, this.cn);
                    MySqlDataReader dr1;
                    dr1 = cmd.ExecuteReader();


                    while (dr1.Read())
                    {

                        if (dr1["RCVD"] != null && dr1["RCVD"].ToString() != "")
                        {
                            RcvdAmt = double.Parse(dr1["RCVD"].ToString());
                        }
                        else
                        {
                            RcvdAmt = 0;
                        }

                    }
                    dr1.Close();
                }

                // d is still 0 here when the invoice is not linked to the voucher.
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns the summed commission received for invoice RId and puts the summed commission
        /// due in CommDue. A NULL received sum leaves the result at 0 and a NULL due sum sets
        /// CommDue to 0.
        /// </summary>
        private Double GetCommAmtRcvd(long RId,ref Double CommDue)
        {
            try
            {
                Double d;
                string sql;
                sql = "";
                d = 0;
                cn = objCmp.ConnectForReader(1);
                sql = "select Sum(IM_CommRcvd) CommRcvd,Sum(IM_CommDue) CommDue from invoice_master  where IM_Id=" + RId.ToString();

                MySqlCommand cmdd;
                cmdd = new MySqlCommand(sql, this.cn);
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();


                while (dr.Read())
                {
                   
                    if (dr["CommRcvd"] != null && dr["CommRcvd"].ToString() != "")
                    {
                        d = double.Parse(dr["CommRcvd"].ToString());
                    }
                    if (dr["CommDue"] != null && dr["CommDue"].ToString() != "")
                    {
                        CommDue = double.Parse(dr["CommDue"].ToString());
                    }
                    else
                    {
                        CommDue = 0;
                    }
                }
                dr.Close();

                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        private Double GetPendingCommAmtRcvd(long RId,string strRType)
        {
            try
            {
                Double d;
                d = 0;
                cn = objCmp.ConnectForReader(1);
                string s;
                s = "select Sum(R_Amt) from reference where R_RefId=" + RId.ToString() + " and R_Type in (@RType)";
                MySqlCommand cmdd;
                cmdd = new MySqlCommand(s, this.cn);
                cmdd.Parameters.AddWithValue("@RType", strRType ?? "");
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();
                // An aggregate query always returns a row, so the result of Read is not checked;
                // an empty sum arrives as DBNull and gives 0.
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    d = 0;
                }
                else
                {
                    d = double.Parse(dr.GetValue(0).ToString());
                }
                dr.Close();
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        private Double GetAmtRcvd(long RId, string strRType)
        {
            try
            {
                Double d;
                d = 0;
                cn = objCmp.ConnectForReader(1);
                string s;
                MySqlCommand cmdd;
                cmdd = new MySqlCommand();
                s = "select Sum(R_Amt) from reference where R_RefId=" + RId.ToString() + " and R_RefType in (" + AddListParameters(cmdd, "RType", strRType.Split(',').Select(x => (object)x.Trim().Trim('\''))) + ")";
                cmdd.CommandText = s;
                cmdd.Connection = this.cn;
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    d = 0;
                }
                else
                {
                    d = double.Parse(dr.GetValue(0).ToString());
                }
                dr.Close();
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Same sum and type-list handling as GetAmtRcvd, but rows are matched by R_OrderId instead
        /// of R_RefId.
        /// </summary>
        private Double GetAmtRcvd_ForCreitNote(long RId, string strRType)
        {
            try
            {
                Double d;
                d = 0;
                cn = objCmp.ConnectForReader(1);
                string s;
                MySqlCommand cmdd;
                cmdd = new MySqlCommand();
                s = "select Sum(R_Amt) from reference where R_OrderId=" + RId.ToString() + " and R_RefType in (" + AddListParameters(cmdd, "RType", strRType.Split(',').Select(x => (object)x.Trim().Trim('\''))) + ")";
                cmdd.CommandText = s;
                cmdd.Connection = this.cn;
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    d = 0;
                }
                else
                {
                    d = double.Parse(dr.GetValue(0).ToString());
                }
                dr.Close();
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Sums R_Amt of reference rows pointing at RId whose R_RefType equals strRType, leaving
        /// out rows whose R_OrderId is Vid so the document being edited does not count against
        /// itself. strRType is bound as one value, not split into a list.
        /// </summary>
        public Double GetAmtRcvd_Edit_salesReturn(long RId, string strRType, long Vid)
        {
            try
            {
                Double d;
                d = 0;
                cn = objCmp.ConnectForReader(2);
                string s;
                s = "select Sum(R_Amt) from reference where R_RefId=" + RId.ToString();

                s = s + " and R_RefType in (@RType)";
               
                // The keyword follows the closing parenthesis with no space, which the parser
                // accepts; any text inserted before it needs its own leading space.
                s = s + "And R_OrderId !=" + Vid.ToString();
                MySqlCommand cmdd;
                cmdd = new MySqlCommand(s, this.cn);
                cmdd.Parameters.AddWithValue("@RType", strRType ?? "");
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    d = 0;
                }
                else
                {
                    d = double.Parse(dr.GetValue(0).ToString());
                }
                dr.Close();
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Sums R_Amt in reference_transaction for item RId with R_RefType equal to strRType,
        /// excluding rows of voucher Vid, which gives the amount settled by other vouchers. When
        /// AllowExtraInterest is "T", rows posted to account IntrestId are also left out. Returns 0
        /// for no rows or on failure.
        /// </summary>
        public Double GetAmtRcvd_Edit(long RId, string strRType, long Vid, string AllowExtraInterest, long IntrestId)
        {
            try
            {
                Double d;
                d = 0;
                cn = objCmp.ConnectForReader(2);
                string s;
                s = "select Sum(R_Amt) from reference_transaction where R_RefId=" + RId.ToString();

                s = s + " and R_RefType in (@RType)";
                if (AllowExtraInterest == "T")
                {
                    // For example, with IntrestId 42 and Vid 7 the query ends And R_ACCId NOT IN
                    // (42) And R_Id !=7.
                    s = s + "And R_ACCId NOT IN (" + IntrestId + ") ";
                }
                s = s + "And R_Id !=" + Vid.ToString();
                MySqlCommand cmdd;
                cmdd = new MySqlCommand(s, this.cn);
                cmdd.Parameters.AddWithValue("@RType", strRType ?? "");
                MySqlDataReader dr;
                dr = cmdd.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is DBNull)
                {
                    d = 0;
                }
                else
                {
                    d = double.Parse(dr.GetValue(0).ToString());
                }
                dr.Close();
                return d;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " +
                  MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
