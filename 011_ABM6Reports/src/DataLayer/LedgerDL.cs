/*
 * Reads account lists and voucher ledgers from a MySQL company database for reports, copying
 * columns by name into Account and Voucher objects. Each query method gets a connection from the
 * Company passed to the constructor, stores it in the shared cn field, runs its SQL and maps the
 * rows. ReadAllVoucherLdgrNew calls GetAgainstInv once per voucher, running a second query while
 * its own reader is still open. ReadAllVoucherLdgr_CALRIVIO instead runs an order lookup per
 * voucher. Each query method catches every exception, shows it in a dialog, writes it to
 * oGlobal.objLog and returns null (0 for GetGrpNo), so callers must check for that.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using ABM6_Account;
using ABM6_Voucher;
using LorraTor;
using System.Collections.Generic;
using ABM6_Challan;
using ABM6_Invoice;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Shared by every method and overwritten on each call, including by the nested
        /// GetAgainstInv lookup during ReadAllVoucherLdgrNew. A reader already opened keeps the
        /// connection of the command that created it, so replacing this field does not redirect
        /// that reader.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Holds the text of the most recent caught exception, built by every catch block in the
        /// same "Err ~ class ~ method() : message Source : source" shape.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Source of every connection used in this class; set once in the constructor.
        /// </summary>
        private Company objCmp = null;
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Supplies CmpCode, which ReadAllVoucherLdgrNew writes into the DBName column of
        /// current-database rows, and objLog, which every catch block writes to.
        /// </summary>
        private ABM6_Global oGlobal;

        #region Constructors
        /// <summary>
        /// Stores the company and global context and builds the AmiDataDL helper from the same
        /// pair; no connection is opened here, only when a query method runs.
        /// </summary>
        public LedgerDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        #endregion

        /// <summary>
        /// Wraps a database name in MySQL backticks and doubles any backtick inside it, so the
        /// whole name is read as one identifier; for example a`b becomes `a``b`. Used where a
        /// database name is spliced into SQL, since identifiers cannot be bound as parameters.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        /// <summary>
        /// Returns every account in one group with its name and city. The join on account id keeps
        /// only accounts that have an account_detail row, and no active or delete flag filter is
        /// applied here, unlike aLstAccountLedger.
        /// </summary>
        public List<Account> aLstAccountName(long GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<Account> objLst = new List<Account>();
                string strQry = "select  AM.*,AD.AD_City from account_master AM ,account_detail AD where AM.AM_AccId = AD.AD_AccId " +
                                " and AM.Am_GrpNo = " + GrpNo;
                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Account objAcc = new Account();
                    // The id goes into AccDetails.AccID__AD_AccId rather than Id__AM_AccId, which
                    // aLstAccountLedger fills instead, so users of this list read the id from the
                    // details object.
                    objAcc.AccDetails.AccID__AD_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    objAcc.Name__AM_AccName = reader["AM_AccName"].ToString();
                    objAcc.AccDetails.City__AD_City  = reader["AD_City"].ToString();
                    objLst.Add(objAcc);
                }
                reader.Close();
                return objLst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Looks up the group number of one account. Returns 0 when the account does not exist,
        /// when it carries delete flag 'T', or when the query fails, so a 0 result cannot tell
        /// these cases apart.
        /// </summary>
        public long GetGrpNo(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                string sQry;
               long  GrpNo = 0;

                sQry = "select * from account_master where AM_Accid = " + Id + " and AM_DeleteFlag != 'T'";

                MySqlCommand cmd = new MySqlCommand(sQry, cn);
                MySqlDataReader reader = cmd.ExecuteReader();

                // Only the first row is read; AM_AccId is expected to identify a single account.
                if (reader.HasRows)
                {
                    reader.Read();
                    // A NULL group prints as empty text, so Convert.ToInt64 throws and the catch
                    // returns 0.
                    GrpNo = Convert.ToInt64(reader["AM_GrpNo"].ToString());
                }
                reader.Close();
                return GrpNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Returns active accounts (AM_Flag 'A', delete flag not 'T') whose group is not in the
        /// comma-separated GrpNo list, sorted by account name, each with id, name, group and city.
        /// </summary>
        public List<Account> aLstAccountLedger(string GrpNo)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<Account> objLst = new List<Account>();

                MySqlCommand cmd = new MySqlCommand();
                List<string> grpParams = new List<string>();
                // Each list entry becomes its own numbered parameter. For " 3, 7,,12" the trimmed
                // values give @Grp0=3, @Grp1=7, @Grp2=12, the blank entry is skipped, and the SQL
                // gets "not in ( @Grp0,@Grp1,@Grp2)". A non-numeric entry makes long.Parse throw.
                // An empty or all-blank list leaves the NOT IN list empty, which MySQL rejects.
                // Both cases end in the catch and return null.
                foreach (string grp in GrpNo.Split(','))
                {
                    string grpValue = grp.Trim();
                    if (grpValue.Length == 0)
                    {
                        continue;
                    }
                    // The name is built from the count before the add, so parameter indexes stay
                    // consecutive even when blank entries are skipped.
                    string paramName = "@Grp" + grpParams.Count;
                    grpParams.Add(paramName);
                    cmd.Parameters.AddWithValue(paramName, long.Parse(grpValue));
                }

                string sQry = "select  AM.*,AD.AD_City from account_master AM ,account_detail AD where AM.AM_AccId = AD.AD_AccId and   AM.AM_Flag='A'      and AM.AM_DeleteFlag !='T'" +
                            " and AM.AM_GrpNo not in ( " + string.Join(",", grpParams) + ") order by AM.Am_AccName";
                
                cmd.CommandText = sQry;
                // The connection and text are attached last because the command was created empty
                // to collect parameters in the loop above.
                cmd.Connection = cn;
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    Account objAcc = new Account();
                    objAcc.Id__AM_AccId = Convert.ToInt32(reader["AM_AccId"].ToString());
                    objAcc.Name__AM_AccName = reader["AM_AccName"].ToString();
                    objAcc.GroupNo__AM_GrpNo = Convert.ToInt64(reader["AM_GrpNo"].ToString());
                    objAcc.AccDetails.City__AD_City = reader["AD_City"].ToString(); 
                    objLst.Add(objAcc);
                }
                reader.Close();
                return objLst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns the vouchers of one account, optionally merged with the same account's vouchers
        /// from a second database named by DbName. Each voucher is tagged with its source database
        /// and the invoice numbers linked to it. For StrType "Sales Register" or "Purchase
        /// Register", each voucher also gets its piece or metre total.
        /// </summary>
        public List<Voucher> ReadAllVoucherLdgrNew(long AccId, string StrDate, string EndDate, string OrderBy, string StrType, string DbName)
        {
            // Declared outside the try so the catch can close a reader left open by a failure
            // inside the row loop.
            MySqlDataReader reader = null;
            try
            {
                cn = objCmp.ConnectForReader();
                List<Voucher> Voucherlst = new List<Voucher>();
                string strQry = "";
                strQry = " select * from (";
                // The DBName column tags current-database rows with the CmpCode value; the second
                // half of the union tags its rows with DbName. The mapping later reuses this tag
                // as the schema for the invoice lookup.
                strQry = strQry + " select *, @CmpCode DBName from vouchers where V_AccId=" + AccId + " ";

                // The date filter applies only when both bounds are given. date() drops the time
                // part and BETWEEN includes both ends, so vouchers dated EndDate are kept. With
                // either bound empty, all dates are returned.
                if (StrDate != "" && EndDate != "")
                {
                    strQry = strQry + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }
                // Both vouchers tables must have the same columns in the same order, because
                // select * halves are combined by position. UNION removes only rows repeated in
                // full, and the DBName tag differs between halves unless CmpCode equals DbName, so
                // matching rows from both databases are normally both kept.
                if (DbName.Length > 0)
                {
                    strQry = strQry + "union select *, @DbName DBName from " + QuoteIdentifier(DbName) + ".vouchers where V_AccId=" + AccId + " ";

                    if (StrDate != "" && EndDate != "")
                    {
                        strQry = strQry + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                    }
                }
                // The union is wrapped as derived table A so the optional join and the ordering
                // apply to the merged rows of both databases.
                strQry = strQry + "  ) A " + System.Environment.NewLine;

                // The left join adds per-voucher sums of pieces and metres from the invoice lines
                // grouped by IT_Id and matched to V_Id. Vouchers with no lines stay in the result
                // with NULL totals, which the mapping leaves unset.
                if (StrType == "Sales Register")
                {
                    strQry = strQry + "  left join " + System.Environment.NewLine;
                    strQry = strQry + "  (select sum(IT_Pcs) Pcs,sum(IT_Mtrs) Qty,IT_RateType ,IT_Id from invoice_transaction group by IT_Id ) B " + System.Environment.NewLine;
                    strQry = strQry + "  on A.V_Id = B.IT_Id " + System.Environment.NewLine;
                }
                else if (StrType == "Purchase Register")
                {
                    // Same join for purchases, reading the lines from purchase_transaction
                    // instead.
                    strQry = strQry + "  left join " + System.Environment.NewLine;
                    strQry = strQry + "  (select sum(IT_Pcs) Pcs,sum(IT_Mtrs) Qty,IT_RateType ,IT_Id from purchase_transaction group by IT_Id ) B " + System.Environment.NewLine;
                    strQry = strQry + "  on A.V_Id = B.IT_Id " + System.Environment.NewLine;
                }

                // "N" sorts by voucher number first; any other value, including empty, sorts by
                // date first. V_RefNo is the last tie-breaker in both orders.
                if (OrderBy == "N")
                {
                    strQry += " order by V_VchNo,V_Date,V_RefNo ";
                }
                else
                {
                    strQry += " order by V_Date,V_VchNo,V_RefNo ";
                }

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                // All four parameters are always bound; when the date filter or second database is
                // left out, the SQL simply does not reference the unused ones.
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                cmd.Parameters.AddWithValue("@CmpCode", oGlobal.CmpCode);
                cmd.Parameters.AddWithValue("@DbName", DbName);
                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    Voucher Rec = new Voucher();
                    // These numeric columns are converted with no NULL check, so a NULL or
                    // non-numeric value in any of them fails the whole call and returns null.
                    Rec.ID__V_Id = Convert.ToInt64(reader["V_Id"].ToString());
                    Rec.EntryType__V_EntryType = reader["V_EntryType"].ToString();
                    Rec.SerialNumber__V_SrNo  = Convert.ToInt32(reader["V_SrNo"].ToString());
                    Rec.MacId__V_MacId = Convert.ToInt32(reader["V_MacId"].ToString());
                    Rec.RecordId__V_RecId = Convert.ToInt32(reader["V_RecId"].ToString());
                    Rec.UserId__V_UserId = Convert.ToInt32(reader["V_UserId"].ToString());

                    // A NULL column comes back as DBNull, which is never null but prints as empty
                    // text, so the empty-string test is what skips NULLs; Convert.ToDateTime then
                    // parses the text using the current culture.
                    if (reader["V_Date"] != null && reader["V_Date"].ToString() != "")
                    {
                        Rec.VoucherDate__V_Date = Convert.ToDateTime(reader["V_Date"].ToString());
                    }

                    if (reader["V_EntryDate"] != null && reader["V_EntryDate"].ToString() != "")
                    {
                        Rec.EntryDate__V_EntryDate = Convert.ToDateTime(reader["V_EntryDate"].ToString());
                    }
                    Rec.VoucherType__V_Type = reader["V_Type"].ToString();

                    if (reader["V_ChqNo"] != null && reader["V_ChqNo"].ToString() != "")
                    {
                        Rec.ChqNo__V_ChqNo = reader["V_ChqNo"].ToString();
                    }

                    if (reader["V_DrawnOn"] != null && reader["V_DrawnOn"].ToString() != "")
                    {
                        Rec.DrawnOn__V_DrawnOn  = reader["V_DrawnOn"].ToString();
                    }
                    if (reader["V_Branch"] != null && reader["V_Branch"].ToString() != "")
                    {
                        Rec.Branch__V_Branch = reader["V_Branch"].ToString();
                    }

                    if (reader["V_ChqDate"] != null && reader["V_ChqDate"].ToString() != "")
                    {
                        Rec.ChqDate__V_ChqDate = Convert.ToDateTime(reader["V_ChqDate"].ToString());
                    }
                    Rec.Amount__V_Amt = Convert.ToDouble(reader["V_Amt"].ToString());

                    Rec.AmountSign__V_Sign  = reader["V_Sign"].ToString();
                    Rec.RefNo__V_RefNo = reader["V_RefNo"].ToString();
                    // V_VchNo must be numeric text; otherwise int.Parse throws and the whole read
                    // returns null.
                    Rec.VchNo__V_VchNo = int.Parse(reader["V_VchNo"].ToString());
                    Rec.VoucherNo__V_VoucherNo= reader["V_VoucherNo"].ToString();
                    Rec.RefType__V_RefType = reader["V_RefType"].ToString();
                    Rec.BankName__V_BankName = reader["V_BankName"].ToString();
                    Rec.Remarks__V_Remarks = reader["V_Remarks"].ToString();
                    Rec.VoucherType2__V_Type2 = reader["V_Type2"].ToString();
                    Rec.Extra1__V_Extra1 = reader["V_Extra1"].ToString();

                    // "RCPT" and "SR" entries get flag "I" and all others "P"; the value is passed
                    // to GetAgainstInv as its InvType argument.
                    string strFlag = "P";
                    if (Rec.EntryType__V_EntryType == "RCPT" || Rec.EntryType__V_EntryType == "SR")
                    {
                        strFlag = "I";
                    }
                    else
                    {
                        strFlag = "P";
                    }

                    Rec.DBName = reader["DBName"].ToString();

                    // With a second database, each row's invoice lookup is qualified with that
                    // row's DBName tag. With CmpCode c1 and DbName prev, current rows read
                    // `c1`.reference and merged rows read `prev`.reference. Without one, the
                    // lookup reads the unqualified reference table. This is one extra query per
                    // voucher.
                    if (DbName.Length > 0)
                    {
                        Rec.AgainestInvoiceNO = GetAgainstInv(Rec.ID__V_Id, Rec.VoucherNo__V_VoucherNo, Rec.EntryType__V_EntryType, strFlag, Rec.DBName);
                    }
                    else
                    {
                        Rec.AgainestInvoiceNO = GetAgainstInv(Rec.ID__V_Id, Rec.VoucherNo__V_VoucherNo, Rec.EntryType__V_EntryType, strFlag, "");
                    }

                    if (StrType == "Sales Register" || StrType == "Purchase Register")
                    {
                        // An empty or NULL rate type counts as "P". Type "P" copies the piece sum
                        // into Pcs, and any other type copies the metre sum into Qty, so each
                        // voucher gets at most one of the two.
                        string StrRateType = "P";
                        if (reader["IT_RateType"] != null && reader["IT_RateType"].ToString() != "")
                        {
                            StrRateType = reader["IT_RateType"].ToString();
                        }

                        if (StrRateType == "P")
                        {
                            if (reader["Pcs"] != null && reader["Pcs"].ToString() != "")
                            {
                                Rec.Pcs = Convert.ToDouble(reader["Pcs"].ToString());
                            }
                        }
                        else
                        {
                            if (reader["Qty"] != null && reader["Qty"].ToString() != "")
                            {
                                Rec.Qty = Convert.ToDouble(reader["Qty"].ToString());
                            }
                        }
                    }

                    Voucherlst.Add(Rec);
                }
                reader.Close();
                return Voucherlst;
            }
            catch (Exception ex)
            {
                // Closes the reader only if it was opened and is still open, so the connection is
                // not left holding an active reader after a mapping failure.
                if (reader != null && !reader.IsClosed)
                {
                    reader.Close();
                }
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns vouchers of one account with a positive amount, with their vehicle number and
        /// agent name, optionally limited to one voucher type and a date range. Inner joins drop
        /// any voucher whose vehicle id or agent id has no matching row. Vouchers with an order id
        /// above zero also get order number, order date and customer from order_master.
        /// </summary>
        public List<Voucher> ReadAllVoucherLdgr_CALRIVIO(long AccId, string StrDate, string EndDate, string OrderBy, string VType)
        {
            try
            {
                cn = objCmp.ConnectForReader();
                List<Voucher> Voucherlst = new List<Voucher>();
                string strQry = " ";
                strQry += " select V.*,T.V_No vehicleName ,AM.AM_AccName AgentName from vouchers V, vehicle T,account_master AM ";
                strQry = strQry + " where  V_AccId=" + AccId + " and V_Amt > 0 ";
                strQry += " and V.V_vehicleId = T.V_Id and V.V_AgentId = AM.AM_AccId ";
                if (VType != "")
                {
                    strQry = strQry + " and V.V_Type = @VType";
                }
                if (StrDate != "" && EndDate != "")
                {
                    strQry = strQry + " and  date(V_Date) BETWEEN   (@StrDate) AND  (@EndDate) ";
                }

                if (OrderBy == "N")
                {
                    strQry += " order by V_VchNo,V_Date,V_RefNo ";
                }
                else
                {
                    strQry += " order by V_Date,V_VchNo,V_RefNo ";
                }
                // The whole result is loaded into a DataTable first, so no reader is open while
                // the per-row order queries below run.
                DataTable dt = new DataTable();
                MySqlDataAdapter dadapter = new MySqlDataAdapter(strQry, cn);
                dadapter.SelectCommand.Parameters.AddWithValue("@VType", VType);
                dadapter.SelectCommand.Parameters.AddWithValue("@StrDate", StrDate);
                dadapter.SelectCommand.Parameters.AddWithValue("@EndDate", EndDate);
                dadapter.Fill(dt);

                // The order lookups use the connection returned for argument 1, replacing cn; the
                // adapter has already finished its fill by this point.
                cn = objCmp.ConnectForReader(1);
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    // This mapping does not fill V_VchNo, DBName or linked invoice numbers, unlike
                    // ReadAllVoucherLdgrNew.
                    Voucher Rec = new Voucher();
                    Rec.ID__V_Id = Convert.ToInt64(dt.Rows[i]["V_Id"].ToString());
                    Rec.EntryType__V_EntryType = dt.Rows[i]["V_EntryType"].ToString();
                    Rec.SerialNumber__V_SrNo = Convert.ToInt32(dt.Rows[i]["V_SrNo"].ToString());
                    Rec.MacId__V_MacId = Convert.ToInt32(dt.Rows[i]["V_MacId"].ToString());
                    Rec.RecordId__V_RecId= Convert.ToInt32(dt.Rows[i]["V_RecId"].ToString());
                    Rec.UserId__V_UserId = Convert.ToInt32(dt.Rows[i]["V_UserId"].ToString());

                    if (dt.Rows[i]["V_Date"] != null && dt.Rows[i]["V_Date"].ToString() != "")
                    {
                        Rec.VoucherDate__V_Date = Convert.ToDateTime(dt.Rows[i]["V_Date"].ToString());
                    }

                    if (dt.Rows[i]["V_EntryDate"] != null && dt.Rows[i]["V_EntryDate"].ToString() != "")
                    {
                        Rec.EntryDate__V_EntryDate = Convert.ToDateTime(dt.Rows[i]["V_EntryDate"].ToString());
                    }
                    Rec.VoucherType__V_Type = dt.Rows[i]["V_Type"].ToString();

                    if (dt.Rows[i]["V_ChqNo"] != null && dt.Rows[i]["V_ChqNo"].ToString() != "")
                    {
                        Rec.ChqNo__V_ChqNo = dt.Rows[i]["V_ChqNo"].ToString();
                    }

                    if (dt.Rows[i]["V_DrawnOn"] != null && dt.Rows[i]["V_DrawnOn"].ToString() != "")
                    {
                        Rec.DrawnOn__V_DrawnOn = dt.Rows[i]["V_DrawnOn"].ToString();
                    }
                    if (dt.Rows[i]["V_Branch"] != null && dt.Rows[i]["V_Branch"].ToString() != "")
                    {
                        Rec.Branch__V_Branch = dt.Rows[i]["V_Branch"].ToString();
                    }

                    if (dt.Rows[i]["V_ChqDate"] != null && dt.Rows[i]["V_ChqDate"].ToString() != "")
                    {
                        Rec.ChqDate__V_ChqDate = Convert.ToDateTime(dt.Rows[i]["V_ChqDate"].ToString());
                    }
                    Rec.Amount__V_Amt = Convert.ToDouble(dt.Rows[i]["V_Amt"].ToString());

                    Rec.AmountSign__V_Sign = dt.Rows[i]["V_Sign"].ToString();
                    Rec.RefNo__V_RefNo = dt.Rows[i]["V_RefNo"].ToString();
                    Rec.VoucherNo__V_VoucherNo = dt.Rows[i]["V_VoucherNo"].ToString();
                    Rec.RefType__V_RefType = dt.Rows[i]["V_RefType"].ToString();
                    Rec.BankName__V_BankName = dt.Rows[i]["V_BankName"].ToString();
                    Rec.Remarks__V_Remarks = dt.Rows[i]["V_Remarks"].ToString();
                    // V_OrderId is parsed with no NULL check, so a NULL order id fails the whole
                    // call and returns null. Zero means no order and skips the lookup below.
                    Rec.OrderId__V_OrderId = long.Parse(dt.Rows[i]["V_OrderId"].ToString());
                    if (dt.Rows[i]["V_From"] != null && dt.Rows[i]["V_From"].ToString() != "")
                    {
                        Rec.From__V_From = dt.Rows[i]["V_From"].ToString();
                    }
                    if (dt.Rows[i]["V_To"] != null && dt.Rows[i]["V_To"].ToString() != "")
                    {
                        Rec.To__V_To= dt.Rows[i]["V_To"].ToString();
                    }
                    // Nullable id columns are parsed only when present; otherwise the Voucher
                    // keeps its default value.
                    if (dt.Rows[i]["V_vehicleId"] != null && dt.Rows[i]["V_vehicleId"].ToString() != "")
                    {
                        Rec.vehicleId__V_vehicleId = long.Parse(dt.Rows[i]["V_vehicleId"].ToString());
                    }
                    if (dt.Rows[i]["V_AgentId"] != null && dt.Rows[i]["V_AgentId"].ToString() != "")
                    {
                        Rec.AgentId__V_AgentId = long.Parse(dt.Rows[i]["V_AgentId"].ToString());
                    }

                    if (dt.Rows[i]["AgentName"] != null && dt.Rows[i]["AgentName"].ToString() != "")
                    {
                        Rec.AgentName = dt.Rows[i]["AgentName"].ToString();
                    }
                    if (dt.Rows[i]["vehicleName"] != null && dt.Rows[i]["vehicleName"].ToString() != "")
                    {
                        Rec.vehicleName  = dt.Rows[i]["vehicleName"].ToString();
                    }
                    

                    // One query per voucher that has an order. If the order or its customer
                    // account is missing, the join returns no rows and the order fields stay
                    // unset. If several rows come back, the last row's values win.
                    if (Rec.OrderId__V_OrderId > 0)
                    {
                        // strQry is reused here; the outer result is already in dt, so overwriting
                        // the text does not affect the loop.
                        strQry = " select IM_Id,IM_OrderNo,IM_OrderDate,IM_CustId,AM.AM_AccName CustName  ";
                        strQry += " from order_master IM,account_master AM";
                        strQry = strQry + " where IM.IM_CustId = AM.AM_AccId  and IM.IM_Id = " + Rec.OrderId__V_OrderId;
                        DataTable dt1 = new DataTable();
                        MySqlDataAdapter dadapter1 = new MySqlDataAdapter(strQry, cn);
                        dadapter1.Fill(dt1);

                        for (int j = 0; j <= dt1.Rows.Count - 1; j++)
                        {
                            if (dt1.Rows[j]["IM_CustId"] != null && dt1.Rows[j]["IM_CustId"].ToString() != "")
                            {
                                Rec.CustId = long.Parse(dt1.Rows[j]["IM_CustId"].ToString());
                            }

                            if (dt1.Rows[j]["IM_OrderDate"] != null && dt1.Rows[j]["IM_OrderDate"].ToString() != "")
                            {
                                Rec.OrderDate = DateTime.Parse(dt1.Rows[j]["IM_OrderDate"].ToString());
                            }
                            if (dt1.Rows[j]["CustName"] != null && dt1.Rows[j]["CustName"].ToString() != "")
                            {
                                Rec.CustName = dt1.Rows[j]["CustName"].ToString();
                            }
                            if (dt1.Rows[j]["IM_OrderNo"] != null && dt1.Rows[j]["IM_OrderNo"].ToString() != "")
                            {
                                Rec.OrderNo = dt1.Rows[j]["IM_OrderNo"].ToString();
                            }
                            
                        }

                    }



                    Voucherlst.Add(Rec);
                }

                return Voucherlst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// Returns the numbers of the references linked to one voucher as a comma-separated list
        /// ordered by R2.R_No. It self-joins reference rows of type RcPTType with R_Id equal to the
        /// voucher id to the rows they point at, matching both id and type. Returns an empty string
        /// when nothing matches and null on failure.
        /// </summary>
        public string GetAgainstInv(Int64 Id, string VchNo, string RcPTType, string InvType, string DBName) 
        {
            try
            {
                // MySqlConnection allows only one open reader at a time, and ReadAllVoucherLdgrNew
                // calls this while its reader is open, so the connection returned for argument 2
                // must differ from the caller's.
                cn = objCmp.ConnectForReader(2);
                string strQry;
                strQry = "select R1.*,R2.R_No  InvNo from reference R1,reference R2 where  R1.R_Type = @RcPTType " +
                         " and R1.R_Id = " + Id + "  and R1.R_RefId = R2.R_Id" +
                         "  and R1.R_RefType = R2.R_Type " +
                         "   order By R2.R_NO";

                // When a database name is given, both sides of the self-join read that database's
                // reference table. The name is quoted with QuoteIdentifier, while the reference
                // type stays a bound parameter.
                if (DBName.Length > 0)
                {
                    strQry = "select R1.*,R2.R_No  InvNo from " + QuoteIdentifier(DBName) + ".reference R1," + QuoteIdentifier(DBName) + ".reference R2 where  R1.R_Type = @RcPTType " +
                         " and R1.R_Id = " + Id + "  and R1.R_RefId = R2.R_Id" +
                         "  and R1.R_RefType = R2.R_Type " +
                         "   order By R2.R_NO";
                }

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@RcPTType", RcPTType);
                MySqlDataReader reader = cmd.ExecuteReader();

                string StrInvNos = "";
                while (reader.Read())
                {
                    StrInvNos = StrInvNos + reader["InvNo"].ToString() + ",";
                }
                reader.Close();

                // Each number is followed by a comma, so the last comma is dropped: numbers 101
                // and 105 build "101,105," and return "101,105". An empty result skips this and
                // returns "".
                if (StrInvNos.Length > 0)
                {
                    StrInvNos = StrInvNos.Substring(0, StrInvNos.Length - 1);
                }

                return StrInvNos;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        /// <summary>
        /// Finds the numbers of 'Is' references linked to the reference row whose type is strFlag,
        /// id is Id and number is VchNo, as a comma-separated list. For strFlag "PR" it instead
        /// takes that id's 'PR' rows flagged 'SR', returns the linked 'IC' references, and ignores
        /// VchNo. Returns an empty string when nothing matches and null on failure.
        /// </summary>
        public string GetAgainstInv(Int64 Id, string VchNo, string strFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(2);
                string strQry;

                strQry = "select R1.*,R2.R_No  InvNo from reference R1,reference R2 where  R1.R_Type = @Flag " +
                            " and R1.R_Id = " + Id + " and R1.R_Type = @Flag " +
                            " and R1.R_No = @VchNo " +
                            " and R1.R_RefId = R2.R_Id  and R2.R_Type = 'Is' " +
                            " order By R2.R_NO";
                // The 'PR' query contains no placeholders, so the @Flag and @VchNo values bound
                // below are not used by it.
                if (strFlag == "PR")
                {
                    strQry = "select R1.*,R2.R_No  InvNo from reference R1,reference R2 where  R1.R_Type = 'PR' " +
                            " and R1.R_Id = " + Id + " and R1.R_Type = 'PR' and R1.R_Flag = 'SR' " +
                            " and R1.R_RefId = R2.R_Id  and R2.R_Type = 'IC' " +
                            " order By R2.R_NO";

                }

                MySqlCommand cmd = new MySqlCommand(strQry, cn);
                cmd.Parameters.AddWithValue("@Flag", strFlag);
                cmd.Parameters.AddWithValue("@VchNo", VchNo);
                MySqlDataReader reader = cmd.ExecuteReader();

                string StrInvNos = "";
                while (reader.Read())
                {
                    StrInvNos = StrInvNos + reader["InvNo"].ToString() + ",";
                }
                reader.Close();

                // Same trailing-comma trim as the five-argument form: "101,105," becomes
                // "101,105".
                if (StrInvNos.Length > 0)
                {
                    StrInvNos = StrInvNos.Substring(0, StrInvNos.Length - 1);
                }

                return StrInvNos;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

    }
}
