/*
 * Reads and writes order dispatch records in MySQL: a master row in orderdispatch_master and its
 * item rows in orderdispatch_transaction, linked by IM_Id = IT_Id. Save_Dispatch is the main write
 * path. For a new record it takes the next per-machine RecId from GetRecId, turns it into a
 * composite IM_Id through GetId, then saves the master and each item through AmiDataDL. The read
 * methods load one master, its item list, grouped counts or a filtered list into a DataTable.
 * Every method catches its own exceptions, shows and logs them, and returns a neutral value (0,
 * false or null) instead of throwing.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using LorraTor;
using Weldano;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM6_Invoice.DataLayer
{
    /// <summary>
    /// Each public method opens its own reader connection through the Company object, so callers
    /// need no setup beyond the constructor.
    /// </summary>
    public class OrderInvoiceDL
    {
        /// <summary>
        /// Generic saver that writes the master and each item row; Save_Dispatch hands it objects
        /// typed as AmiData.
        /// </summary>
        AmiDataDL ObjAmiDL;
        Company objCmp;
        ABM6_Global oGlobal;
        /// <summary>
        /// Shared connection slot; every method overwrites it with a fresh connection from
        /// Company.ConnectForReader(0), so no value carries from one call to the next.
        /// </summary>
        MySqlConnection cn;
        /// <summary>
        /// Scratch text for the error message; it is rebuilt in each catch block before it is shown
        /// and logged.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// The AmiDataDL gets the same Company and global context, so saves go to the same company
        /// database and log as the reads here.
        /// </summary>
        public OrderInvoiceDL(Company ObjC,ABM6_Global OG)
        {
           objCmp = ObjC;
           oGlobal = OG;
           ObjAmiDL = new AmiDataDL(ObjC,OG);
        }
        /// <summary>
        /// Formats a numeric invoice number with the custom .NET format string kept in the company
        /// INI, for example no = 42 with the default "00000" gives "00042". Returns null if the INI
        /// read or the formatting throws.
        /// </summary>
        public string GetInvoiceNumber(long no)
        {
            try
            {
                string amtformat = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "InvoiceFormat", "00000");
                string str = no.ToString(amtformat);
                return str;
            }
            catch (Exception Err)
            {
                // Builds "Err ~ class ~ method() : message Source : source", shows it in a message
                // box and writes it to the exception log; the same pattern appears in every catch
                // block below.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Proposes the next invoice number for a prefix/suffix pair in the current year, as the
        /// highest stored IM_InvNo plus one. A null Type or suffix is matched as an empty string.
        /// </summary>
        public int GetInvNoTypeWise(string Type, string suffix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int InvoiceNo = 0;
                // MAX over no matching rows still returns one row holding NULL, so the single Read
                // below always lands on a row.
                string qry = "select max(IM_InvNo) from orderdispatch_master " +
                               " where IM_Prefix=@Prefix and IM_suffix = @Suffix " +
                                   " and IM_Year = @Year ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Prefix", Type ?? "");
                cmd.Parameters.AddWithValue("@Suffix", suffix ?? "");
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                // An empty series starts at 1; otherwise a stored maximum of 41 yields 42.
                if (dr.GetValue(0) is System.DBNull)
                {
                    InvoiceNo = 1;
                }
                else
                {
                    InvoiceNo = int.Parse(dr.GetValue(0).ToString());
                    InvoiceNo++;
                }
                dr.Close();
                return InvoiceNo;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // 0 is never produced on the success path (the minimum is 1), so a 0 result
                // signals that the lookup failed.
                return 0;
            }
        }

        /// <summary>
        /// Returns true when the invoice number is free and false when another record already uses
        /// it or the check fails. Despite the name, a true result means "not a duplicate".
        /// </summary>
        public bool IsDuplicate_Orderno(string Prefix, string Suffix, int InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                // The IM_ID != Id condition leaves the record being edited out of the count, so
                // re-saving a record with its own number does not clash with itself; a new record
                // can pass 0.
                qry = "select count(*) from orderdispatch_master "
                            + " where IM_Prefix= @Prefix"
                                    + " and IM_InvNo = " + InvNo + ""
                                    + " and IM_Year = @Year "
                                    + " and IM_ID != " + Id;
                // When Suffix is empty, numbers are compared across all suffixes for the prefix;
                // the @Suffix parameter is still added below, but the query text then has no
                // placeholder for it.
                if (Suffix != "")
                {
                    qry = qry + " and IM_Suffix = @Suffix  ";
                }
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Prefix", Prefix ?? "");
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                cmd.Parameters.AddWithValue("@Suffix", Suffix ?? "");
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                // Any matching row, however many, makes the number unavailable.
                if (cnt != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
      
       /// <summary>
       /// Writes one dispatch and its items and returns the master IM_Id. Callers read a 0 result
       /// as failure. A SaveFlag other than "New" or "Edit" writes nothing and returns the Id
       /// already on the object.
       /// </summary>
       public long Save_Dispatch(OrderDispatchMaster ObjOrder)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();
                long Id = 0;
                // New records get machine, type and ids assigned here. The type is fixed to "O",
                // which GetId treats as the non-"I" case with a leading 0.
                if (ObjOrder.SaveFlag == "New")
                {
                    ObjOrder.MacId__IM_MacId = oGlobal.MacId;
                    ObjOrder.Type__IM_Type = "O";
                    // GetRecId must run before GetId, because the composite Id embeds the RecId.
                    ObjOrder.RecId__IM_RecId = GetRecId(ObjOrder.Type__IM_Type);
                    // The master Id is computed before anything is saved, so each item below can
                    // be stamped with it as its IT_Id link.
                    long IM_Id = GetId(ObjOrder.Type__IM_Type, ObjOrder.RecId__IM_RecId);
                    ObjOrder.Id__IM_Id = Convert.ToInt64(IM_Id);
                    ObjOrder.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    // OrderDispatchMaster is passed to the saver through its AmiData base type;
                    // the same happens for each item.
                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);
                    // Each item is marked "New" and linked to the master Id; the Id returned by
                    // each Save is overwritten and not used.
                    for (int j = 0; j < ObjOrder.InvoiceItemDetail.Count; j++)
                    {
                        ObjOrder.InvoiceItemDetail[j].Id__IT_Id = IM_Id;
                        ObjOrder.InvoiceItemDetail[j].SaveFlag = "New";
                        ObjAmiData = ObjOrder.InvoiceItemDetail[j];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }
                }
                else if (ObjOrder.SaveFlag == "Edit")
                {
                    // On edit the master keeps its existing Id; only the amount-in-words is
                    // regenerated from the possibly changed bill amount before re-saving.
                    ObjOrder.AmtInWords__IM_AmtInWords = AmiGridView.CurrencyToWord(ObjOrder.BillAmt__IM_BillAmt, "");
                    ObjAmiData = ObjOrder;
                    Id = ObjAmiDL.Save(ObjAmiData);

                    cn = objCmp.ConnectForReader(0);
                    // Editing replaces the items instead of matching them. All existing item rows
                    // for this master are deleted, then every item in the list is inserted again
                    // as "New", so rows removed in the UI disappear.
                    string qry = "Delete from orderdispatch_transaction where IT_Id=" + ObjOrder.Id__IM_Id;
                    MySqlCommand cmd = new MySqlCommand(qry, cn);
                    cmd.ExecuteNonQuery();

                    for (int j = 0; j < ObjOrder.InvoiceItemDetail.Count; j++)
                    {
                        ObjOrder.InvoiceItemDetail[j].Id__IT_Id = ObjOrder.Id__IM_Id;
                        ObjOrder.InvoiceItemDetail[j].SaveFlag = "New";
                        ObjAmiData = ObjOrder.InvoiceItemDetail[j];
                        Id = ObjAmiDL.Save(ObjAmiData);
                    }
                }
                // The returned value is always the master Id on the object, not whatever the last
                // Save call returned.
                Id = ObjOrder.Id__IM_Id;
                return Id;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 on failure lets callers tell it apart from a real Id, which GetId
                // builds from a non-zero year prefix.
                return 0;
            }

        }

        /// <summary>
        /// Next running number for a record type on this machine in the current year: the highest
        /// stored IM_RecId plus one, or 1 when none exist. Counting per machine lets several
        /// machines number records independently, and GetId keeps their Ids apart by embedding the
        /// MacId.
        /// </summary>
        public int GetRecId(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int InvoiceNo = 0;
                // The machine filter uses oGlobal.MacId directly, so the sequence belongs to the
                // machine running this code.
                String qry = "select max(IM_RecId) from orderdispatch_master " +
                                        " where IM_Type=@Type and IM_MacId=" + oGlobal.MacId + " and IM_Year = @Year";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Type", Flag ?? "");
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                MySqlDataReader dr = cmd.ExecuteReader();
                dr.Read();
                // As in GetInvNoTypeWise, MAX yields a single NULL row when nothing matches, which
                // starts the sequence at 1.
                if (dr.GetValue(0) is System.DBNull)
                {
                    InvoiceNo = 1;
                }
                else
                {
                    InvoiceNo = int.Parse(dr.GetValue(0).ToString());
                    InvoiceNo++;
                }
                dr.Close();
                return InvoiceNo;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Builds a composite master Id as year text + a type/machine block + a zero-padded RecId.
        /// Example for Flag "O", MacId 3, RecId 7 and the default 5 digits: Begin = 3, Times =
        /// 100000, so 3 * 100000 + 7 = 300007. MyYear's text is then put in front of that. Returns
        /// 0 if any step throws.
        /// </summary>
        public long GetId(string Flag, int RecId)
        {
            try
            {
                long Id;
                int Begin = 0;
                // Only "I" sets a leading 1; "O" and any other non-null flag fall through with
                // Begin still 0, the same as the null case.
                if (Flag == "I")
                {
                    Begin = 1; //Type 
                }
                else if (Flag == null)
                {
                    Begin = 0;  // Default
                }
                // Below 10 the machine id is padded to two digits, so MacId 3 with Flag "I" gives
                // "103" -> 103. Any Flag other than "I" leaves Begin at 0, and that leading zero
                // disappears in the parse.
                if (oGlobal.MacId < 10)
                    Begin = int.Parse(Begin + "0" + oGlobal.MacId.ToString());
                else
                    Begin = int.Parse(Begin + oGlobal.MacId.ToString());
                // The RecId gets this many decimal places. A RecId with more digits than this
                // spills into the machine block and can collide with another machine's Ids.
                int digit = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                // With digit = 5 this is 100000, so multiplying Begin by it shifts the
                // type/machine block left of a five-digit RecId slot.
                long Times = Convert.ToInt64(Math.Pow(10, digit)); //(Machine Id & Invoice Type_RecId)
                Id = Begin * Times + RecId;
                // The year is joined as text, not added, so its digits become the most significant
                // part of the Id. The whole string must still fit in a long, or the parse throws
                // and the method returns 0.
                string num = objCmp.MyYear.ToString() + Id.ToString();
                Id = long.Parse(num);
                return Id;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        /// <summary>
        /// Appends the orders matching the filter to the caller's DataTable, one row per master. If
        /// the query fails, the table is left as it was, or partly filled, and the error is shown
        /// and logged.
        /// </summary>
        public void ReadAll_OrderList_DataTable(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string qry = "";
                string FDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string TDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // group_concat lists the IT_InvNo values of the joined item rows. S.AM_AccName is
                // exposed as SalesAcc for the grid.
                qry = "   select M.*,group_concat(IT_InvNo) Invno,IT_InvoiceId,S.AM_AccName SalesAcc " +
                           " from  orderdispatch_master M ,orderdispatch_transaction IT,account_master S " + System.Environment.NewLine;
                // Joining only items with IT_SrNo = 1 keeps each master to its first item row. A
                // master with no such row, or with no matching sales account, is left out of the
                // list.
                qry = qry + "  where M.IM_Id =IT.IT_Id and IT.IT_SrNo =1 and M.IM_SalesAccId = S.AM_AccId  ";
                // The year filter applies only when the requested range lies inside the company's
                // current period (the static Company.FromDate/ToDate). A wider range searches by
                // date across all years.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    qry = qry + " And M.IM_Year = @Year ";
                }
                // Dates are compared as yyyy-MM-dd strings against date(IM_Date), so the time of
                // day is ignored and both end dates are included.
                qry = qry + "  and  date(M.IM_Date) BETWEEN  (@FromDate) and (@ToDate)" + System.Environment.NewLine;
                if (ObjInvoiceFilter.EditId != 0)
                {
                    qry = qry + " and M.IM_Id = " + ObjInvoiceFilter.EditId + " " + System.Environment.NewLine;
                }
                // The BETWEEN with the same value on both sides is an exact match on the invoice
                // number.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    qry = qry + " and M.IM_InvNo between  (@InvoiceNo) and (@InvoiceNo)" + System.Environment.NewLine;
                }
                // CustRefNo is matched as a prefix: the parameter below is the entered text with
                // "%" appended, so "AB" finds "AB12".
                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    qry = qry + " and M.IM_CustRefNo like @CustRefNo" + System.Environment.NewLine;
                }
                // Zero or negative SalesId and UserId mean "no filter" for those fields.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    qry = qry + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'" + System.Environment.NewLine;
                }
                if (ObjInvoiceFilter.UserId > 0)
                {
                    qry = qry + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + "" + System.Environment.NewLine;
                }
                // Grouping by IT_Id collapses the rows to one per master. The list is sorted by
                // date, then by invoice number.
                qry = qry + "   group by IT.IT_Id Order by M.IM_Date,M.IM_InvNo " + System.Environment.NewLine;
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                cmd.Parameters.AddWithValue("@FromDate", FDate);
                cmd.Parameters.AddWithValue("@ToDate", TDate);
                cmd.Parameters.AddWithValue("@InvoiceNo", ObjInvoiceFilter.InvoiceNo ?? "");
                cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo + "%");
                // Every parameter is added whether or not its clause was appended; Fill adds rows
                // to whatever dt already holds.
                MySqlDataAdapter dataadapter = new MySqlDataAdapter(cmd);
                dataadapter.Fill(dt);
                cn.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Deletes the master row, then all its item rows. The result is 0 whether or not the
        /// deletes succeed; failures are reported only through the message box and the log.
        /// </summary>
        public int DeleteOrder(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string qry = "delete from orderdispatch_master where IM_Id=" + Id;
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.ExecuteNonQuery();
                // The items are deleted in a second command after the master, with no transaction
                // around the pair. If this step throws, the master is already gone.
                qry = "delete from orderdispatch_transaction where IT_Id=" + Id;
                cmd = new MySqlCommand(qry, cn);
                cmd.ExecuteNonQuery();
                return 0;
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Loads one master row by IM_Id into a new OrderDispatchMaster; RefType does not take part
        /// in the query. With no matching row, an object with default values comes back. Null comes
        /// back only when reading or converting fails.
        /// </summary>
        public OrderDispatchMaster Read_OrderInvoice(long Id, string RefType)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                OrderDispatchMaster ObjIM = new OrderDispatchMaster();
                string qry = "";
                qry = " select * from  orderdispatch_master IM ";
                qry = qry + "   where  IM.IM_Id=" + Id;
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                dr = cmd.ExecuteReader();
                // IM_Id selects at most one master in normal use; if several rows matched, later
                // rows would overwrite the earlier fields.
                while (dr.Read())
                {
                    ObjIM.Id__IM_Id = Convert.ToInt64(dr["IM_Id"].ToString());
                    ObjIM.MacId__IM_MacId = Convert.ToInt32(dr["IM_MacId"].ToString());
                    ObjIM.RecId__IM_RecId = Convert.ToInt32(dr["IM_RecId"].ToString());
                    ObjIM.UserId__IM_UserId = Convert.ToInt32(dr["IM_UserId"].ToString());
                    ObjIM.Type__IM_Type = dr["IM_Type"].ToString();
                    ObjIM.Prefix__IM_Prefix = dr["IM_Prefix"].ToString();
                    ObjIM.Suffix__IM_Suffix = dr["IM_Suffix"].ToString();
                    ObjIM.StrInvNo__IM_StrInvNo = dr["IM_StrInvNo"].ToString();
                    ObjIM.InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"].ToString());
                    // NULL columns read back as an empty string through ToString(), so this check
                    // leaves the property at its default instead of letting the conversion throw.
                    // Columns without the check must hold a value, or the whole read fails and
                    // returns null.
                    if (dr["IM_Date"] != null && dr["IM_Date"].ToString() != "")
                    {
                        ObjIM.Date__IM_Date = Convert.ToDateTime(dr["IM_Date"].ToString());
                    }
                    if (dr["IM_Time"] != null && dr["IM_Time"].ToString() != "")
                    {
                        ObjIM.Time__IM_Time = Convert.ToDateTime(dr["IM_Time"].ToString());
                    }
                    ObjIM.InvoiceNo__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString();
                    if (dr["IM_EntryDate"] != null && dr["IM_EntryDate"].ToString() != "")
                    {
                        ObjIM.EntryDate__IM_EntryDate = Convert.ToDateTime(dr["IM_EntryDate"].ToString());
                    }
                    ObjIM.CustRefNo__IM_CustRefNo = dr["IM_CustRefNo"].ToString();
                    if (dr["IM_TaxTypeId"] != null && dr["IM_TaxTypeId"].ToString() != "")
                    {
                        ObjIM.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dr["IM_TaxTypeId"].ToString());
                    }
                    if (dr["IM_InvoiceTypeId"] != null && dr["IM_InvoiceTypeId"].ToString() != "")
                    {
                        ObjIM.InvoiceTypeId__IM_InvoiceTypeId = Convert.ToInt32(dr["IM_InvoiceTypeId"].ToString());
                    }
                    ObjIM.SalesAccId__IM_SalesAccId = Convert.ToInt32(dr["IM_SalesAccId"].ToString());
                
                    ObjIM.BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    ObjIM.Remarks1__IM_Remarks1 = dr["IM_Remarks1"].ToString();
                    ObjIM.Remarks2__IM_Remarks2 = dr["IM_Remarks2"].ToString();
                    ObjIM.Remarks3__IM_Remarks3 = dr["IM_Remarks3"].ToString();
                    ObjIM.CashCredit__IM_CashCredit = dr["IM_CashCredit"].ToString();
                }
                dr.Close();
                // The reader is closed here on success and in the catch on failure, so it is not
                // left open on either path.
                return ObjIM;
            }
            catch (Exception Err)
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Returns every item row of one master, sorted by IT_SerialNo and then IT_SrNo; ItemId
        /// does not narrow the query. An empty list means no items, and null means the read failed.
        /// </summary>
        public List<OrderDispatchTransaction> Read_TransactionNew(long Id, int ItemId)
        {
            MySqlDataReader dr = null;
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<OrderDispatchTransaction> ListIT = new List<OrderDispatchTransaction>();
                string qry = "";
                // Id is a long, so joining it into the SQL text yields plain digits.
                qry = qry + "  SELECT * FROM  orderdispatch_transaction where IT_Id = " + Id + "   ";
                qry = qry + "   order by IT_SerialNo,IT_SrNo ";
                MySqlCommand cmd = new MySqlCommand(qry, cn);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    OrderDispatchTransaction IT = new OrderDispatchTransaction();
                    IT.Id__IT_Id = Convert.ToInt64(dr["IT_Id"].ToString());
                    IT.SrNo__IT_SrNo = Convert.ToInt32(dr["IT_SrNo"].ToString());
                    IT.SerialNo__IT_SerialNo = Convert.ToInt32(dr["IT_SerialNo"].ToString());
                    IT.ItemId__IT_ItemId = Convert.ToInt32(dr["IT_ItemId"].ToString());
                    IT.CustId__IT_CustId = Convert.ToInt32(dr["IT_CustId"].ToString());
                    IT.HasteId__IT_HasteId = Convert.ToInt32(dr["IT_HasteId"].ToString());

                    IT.ItemName__IT_ItemName = dr["IT_ItemName"].ToString();
                    IT.CustName__IT_CustName = dr["IT_CustName"].ToString();
                    IT.HasteName__IT_HasteName = dr["IT_HasteName"].ToString();
                    IT.OrderQty__IT_OrderQty = Convert.ToDouble(dr["IT_OrderQty"].ToString());
                    IT.InvQty__IT_InvQty = Convert.ToDouble(dr["IT_InvQty"].ToString());
                    IT.Rate__IT_Rate = Convert.ToDouble(dr["IT_Rate"].ToString());
                    IT.SubTotal__IT_SubTotal = Convert.ToDouble(dr["IT_SubTotal"].ToString());
                    IT.Remark1__IT_Remark1 = dr["IT_Remark1"].ToString();
                    IT.Remark2__IT_Remark2 = dr["IT_Remark2"].ToString();
                    IT.Remark3__IT_Remark3 = dr["IT_Remark3"].ToString();
                    IT.Remark4__IT_Remark4 = dr["IT_Remark4"].ToString();
                    
                    if (dr["IT_InvoiceId"] != null && dr["IT_InvoiceId"].ToString() != "")
                    {
                        IT.InvoiceId__IT_InvoiceId = Convert.ToInt64(dr["IT_InvoiceId"].ToString());
                    }

                    // An item not yet tied to an invoice has a NULL IT_InvNo; it is read as 0 so
                    // callers can test for "not invoiced" without a null check.
                    if (dr["IT_InvNo"] != null && dr["IT_InvNo"].ToString() != "")
                    {
                        IT.InvNo__IT_InvNo = Convert.ToInt32(dr["IT_InvNo"].ToString());
                    }
                    else
                    {
                        IT.InvNo__IT_InvNo = 0;
                    }

                    ListIT.Add(IT);
                }
                dr.Close();
                // The list is built in full before it is returned; if any row fails to convert,
                // the caller gets null, not a partial list.
                return ListIT;
            }
            catch (Exception Err)
            {
                if (dr != null && !dr.IsClosed) dr.Close();
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

      /// <summary>
      /// Fills two caller tables with grouped summaries of one master's items. The count(*) column
      /// gives the number of item rows in each group.
      /// </summary>
      public void Read_Transaction_ctr(long Id, ref System.Data.DataTable dtCust, ref System.Data.DataTable dtItem)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // The customer table has one row per distinct customer, haste and serial-number
                // combination, ordered by serial number.
                string qry = "  SELECT count(*),IT_ItemId,IT_CustId,IT_HasteId,IT_ItemName,IT_CustName,IT_HasteName,IT_Id,IT_SerialNo FROM "
                    +"orderdispatch_transaction  where IT_id = " + Id + "  group by IT_CustId,IT_HasteId,IT_SerialNo order by IT_SerialNo,IT_SrNo;  ";
                MySqlDataAdapter dataadapter = new MySqlDataAdapter(qry, cn);
                dataadapter.Fill(dtCust);

                // The item table has one row per distinct item. Both Fill calls append to the
                // tables as passed in, so a caller reusing them should clear them first.
                qry = "  SELECT count(*),IT_ItemId,IT_CustId,IT_HasteId,IT_ItemName,IT_CustName,IT_HasteName,IT_Id,IT_SerialNo FROM "
                    + "orderdispatch_transaction  where IT_id = " + Id + "  group by IT_ItemId order by IT_SrNo; ";
                dataadapter = new MySqlDataAdapter(qry, cn);
                dataadapter.Fill(dtItem);
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
     }
}
