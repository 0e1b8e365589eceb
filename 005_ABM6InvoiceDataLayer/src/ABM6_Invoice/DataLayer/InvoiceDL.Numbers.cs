/*
 * Builds numeric record ids and invoice-number text, and reads the next free running numbers from
 * the invoice_master and purchase_master tables. GetId joins the company year, a flag digit, a
 * two-digit machine id and a zero-padded record number into one long; the GetInvoiceNumber
 * overloads format a running number using patterns from the company INI file. Each query method
 * opens a reader through objCmp.ConnectForReader(0), stores it in the shared cn field, selects the
 * largest stored number under its filters and returns one more than it, or 1 when that maximum is
 * NULL. Every method catches its own exceptions, shows the message in a message box, writes it to
 * the exception log through the shared LogMessage field and, where it returns a value, returns 0
 * or null. Clear_Print_Transaction resets the item fields of a report row object.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LorraTor;
using ClassLibrary1;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Builds the id as text, year first, then parses it back to a long. Example with Flag "I",
        /// MacId 3, MasterIdDigits 5, RecId 42 and MyYear printing as 12: R_Id becomes "1"+"0"+"3"
        /// = 103, IMId = 103 * 100000 + 42 = 10300042, and the result is 1210300042. RecId must
        /// stay below 10^MasterIdDigits or it spills into the machine digits: RecId 100000 with the
        /// numbers above gives 10400000, which reads as machine 04.
        /// </summary>
        public long GetId(string Flag, int RecId)
        {
            try
            {
                long IMId;
                int R_Id = 0;
                if (Flag == "I")
                {
                    R_Id = 1;
                }
                else if (Flag == null)
                {
                    R_Id = 0;
                }
                // Flag "I" starts the id with 1, and every other flag, null included, starts it
                // with 0. Machine ids below 10 get a zero pad so the machine part is always two
                // digits. A machine id of 10 or more gets no pad.
                if (oGlobal.MacId < 10)
                    R_Id = int.Parse((R_Id + "0" + oGlobal.MacId.ToString()));
                else
                    R_Id = int.Parse(R_Id + oGlobal.MacId.ToString());
                // MasterIdDigits comes from the Common section of the company INI file with "5" as
                // the default; a value that is not a whole number throws here, and the catch
                // returns 0.
                int IdDigits = Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                // Math.Pow yields a double, so it is converted to long before use; the multiply
                // below is then done in long arithmetic, since R_Id is widened to match powTen.
                long powTen = Convert.ToInt64(Math.Pow(10, IdDigits));
                IMId = R_Id * powTen + RecId;
                // Concatenating the year text in front of the id makes the year the highest
                // digits; if the joined digits exceed long.MaxValue, long.Parse throws
                // OverflowException and the method returns 0.
                string Prefix = objCmp.MyYear.ToString() + IMId.ToString();
                IMId = long.Parse(Prefix);
                return IMId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Splits the INI pattern into a date part and a number part. The loop keeps cutting the
        /// last character while any '0' is left, so everything from the first '0' onward moves into
        /// the number pattern (in reverse order, which is the same text when that tail is all
        /// zeros) and what stays in front is used as the date format. Example: "yyMM0000" leaves
        /// "yyMM" and the pattern "0000"; number 7 then gives the date text followed by "0007".
        /// </summary>
        public string GetInvoiceNumber(long no, string SectionName, DateTime dtdate)
        {
            try
            {
                // Reads key NumberFormate of the given section, defaulting to "00000", which
                // leaves no date part and only a five-digit number.
                string Numbering = INIAccess.INIRead(oGlobal.CompanyIni, SectionName, "NumberFormate", "00000");
                string pattern = "";
                while (Numbering.Contains("0"))
                {
                    int sL3 = Numbering.Length;
                    pattern = pattern + Numbering.Substring(sL3 - 1, 1);
                    Numbering = Numbering.Substring(0, sL3 - 1);
                }
                // A custom numeric format pads with leading zeros but never truncates: 7 with
                // "0000" gives "0007", and 123456 with "0000" gives "123456".
                pattern = no.ToString(pattern);
                string InvNo = "";
                // An empty remainder means the pattern was all zeros, so the number stands alone.
                if (Numbering.Length > 0)
                {
                    // Only the date part of dtdate is used; a remainder of one letter is read by
                    // .NET as a standard date format, not a custom one, so it can print a full
                    // date string.
                    InvNo = dtdate.Date.ToString(Numbering);
                    InvNo = InvNo + pattern;
                }
                else
                {
                    InvNo = pattern;
                }
                return InvNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Formats the number with the InvoiceFormat key of the InvoiceNew section as a numeric
        /// format string; with the default "00000", 42 gives "00042".
        /// </summary>
        public string GetInvoiceNumber(long no)
        {
            try
            {
                string Numbering = INIAccess.INIRead(oGlobal.CompanyIni, "InvoiceNew", "InvoiceFormat", "00000");
                string InvNo = no.ToString(Numbering);
                return InvNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Returns the next invoice number for the year passed in: one more than the largest
        /// IM_InvNo among rows with IM_Type 'I' in that year, so a largest value of 41 gives 42 and
        /// a year with no such rows gives 1.
        /// </summary>
        public int GetInvNo(string CurrentYear)
        {
            try
            {
                // The connection is kept in the shared cn field, which every query method here
                // overwrites on each call.
                cn = objCmp.ConnectForReader(0);
                int k = 1;
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_InvNo) InvNo from invoice_master  where IM_Type='I' and IM_Year = @Year ", cn);
                cmd1.Parameters.AddWithValue("@Year", CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                // A MAX query without GROUP BY always returns exactly one row, so a single Read is
                // enough; that row holds NULL when nothing matched.
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    k = 1;
                }
                else
                {
                    // The value goes through text and int.Parse, so a stored maximum above
                    // int.MaxValue throws and the catch returns 0 instead of a number.
                    k = int.Parse(dr.GetValue(0).ToString());
                    k++;
                }
                dr.Close();
                return k;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A failure returns 0, which differs from the 1 returned for a year with no rows.
                return 0;
            }
        }
        /// <summary>
        /// Same as the year version, but the year comes from objCmp.CurrentYear and rows with
        /// prefix 'AC' are left out; in SQL the != test also leaves out rows whose IM_Prefix is
        /// NULL, since comparing NULL yields no match.
        /// </summary>
        public int GetInvNo()
        {
                try
            {
                cn = objCmp.ConnectForReader(0);
                int k = 1;
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_InvNo) InvNo from invoice_master  where IM_Prefix != 'AC' and IM_Type='I' and IM_Year = @Year ", cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    k = 1;
                }
                else
                {
                    k = int.Parse(dr.GetValue(0).ToString());
                    k++;
                }
                dr.Close();
                return k;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Next invoice number within one prefix for the current year. Because the query also
        /// demands IM_Prefix != 'AC', passing "AC" matches nothing and always returns 1.
        /// </summary>
        public int GetInvNoByPrefix(string Prefix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int k = 1;
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_InvNo) InvNo from invoice_master  where IM_Prefix = @Prefix" +
                    "  and  IM_Prefix != 'AC' and IM_Type='I' and IM_Year = @Year ", cn);
                cmd1.Parameters.AddWithValue("@Prefix", Prefix);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    k = 1;
                }
                else
                {
                    k = int.Parse(dr.GetValue(0).ToString());
                    k++;
                }
                dr.Close();
                return k;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Reads purchase_master and narrows the match step by step: the prefix and year are always
        /// applied, while the suffix, tax type, month and day are added only when given. Example:
        /// Suffix "", TaxtypeId 0, Month 3, Day 0 adds only "month(IM_Date) = 3", so the maximum
        /// covers every row of that prefix dated in March of the year.
        /// </summary>
        public int GetInvNoTypeWise(string Type, string Suffix, long TaxtypeId, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_InvNo) from purchase_master ";
                Prefix = Prefix + "  where IM_Prefix=@Type  and IM_Year = @Year ";
                // Only an empty Suffix skips the filter; any other text, including a single space,
                // is matched exactly.
                if (Suffix != "")
                {
                    Prefix = Prefix + " and IM_suffix=@Suffix ";
                }
                // A TaxtypeId, Month or Day of zero or below means "any", so those filters are
                // left out.
                if (TaxtypeId > 0)
                {
                    Prefix = Prefix + "  and IM_TaxTypeId = " + TaxtypeId;
                }
                if (Month > 0)
                {
                    Prefix = Prefix + " and month(IM_Date) = " + Month;
                }
                if (Day > 0)
                {
                    Prefix = Prefix + "  and day(IM_Date) = " + Day;
                }
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Type", Type);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd1.Parameters.AddWithValue("@Suffix", Suffix);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Reads invoice_master, filtering by prefix and year, by tax type when TaxtypeId is above
        /// 0, and by suffix when Suffix has any characters. A null Suffix makes Suffix.Length
        /// throw, so the method returns 0.
        /// </summary>
        public int GetInvNoTypeWise(string Type, string Suffix, long TaxtypeId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_InvNo) from invoice_master  where IM_Prefix=@Type  and IM_Year = @Year ";
                if (TaxtypeId > 0)
                {
                    Prefix = Prefix + " and IM_TaxTypeId = " + TaxtypeId + " ";
                }
                if (Suffix.Length > 0)
                {
                    Prefix = Prefix + " and IM_Suffix = @Suffix ";
                }
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Type", Type);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd1.Parameters.AddWithValue("@Suffix", Suffix);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Unlike the overload above, the suffix test is always applied, so an empty Suffix matches
        /// only rows whose IM_Suffix is an empty string and not rows where it is NULL.
        /// </summary>
        public int GetInvNoTypeWise_BELVENO(string Type, string Suffix, long TaxtypeId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_InvNo) from invoice_master  where IM_Prefix=@Type  and IM_Year = @Year ";
                if (TaxtypeId > 0)
                {
                    Prefix = Prefix + " and IM_TaxTypeId = " + TaxtypeId + " ";
                }
                Prefix = Prefix + " and IM_Suffix = @Suffix ";
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Type", Type);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd1.Parameters.AddWithValue("@Suffix", Suffix);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// An empty Type drops the prefix filter and a SalesAccId of 0 or below drops the account
        /// filter, so Type "" with SalesAccId 0 gives one more than the largest IM_InvNo of the
        /// whole year across every type and prefix.
        /// </summary>
        public int GetInvNoTypeWise(string Type, long SalesAccId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_InvNo) from invoice_master  where  IM_Year = @Year ";
                if (Type != "")
                {
                    Prefix = Prefix + " and IM_Prefix=@Type   ";
                }
                if (SalesAccId > 0)
                {
                    Prefix = Prefix + " and IM_SalesAccId ='" + SalesAccId + "'   ";
                }
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd1.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Proforma numbers are kept in IM_PerformaNo and counted over the whole current year,
        /// regardless of type, prefix or suffix.
        /// </summary>
        public int GetProforma()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_PerformaNo) from invoice_master  where  IM_Year = @Year ";
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// With an empty Type the maximum is taken over every row of the current year; otherwise
        /// only over rows with that prefix.
        /// </summary>
        public int GetInvNoTypeWise(string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_InvNo) from invoice_master  where  IM_Year = @Year ";
                if (Type != "")
                {
                    Prefix = Prefix + " and IM_Prefix=@Type   ";
                }

                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                cmd1.Parameters.AddWithValue("@Type", Type);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Both prefix and suffix must match exactly, so each prefix and suffix pair keeps its own
        /// sequence for the year.
        /// </summary>
        public int GetInvNoTypeWise(string Type, string suffix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_InvNo) from invoice_master  where IM_Prefix=@Type and IM_suffix = @Suffix  and IM_Year = @Year ";
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Type", Type);
                cmd1.Parameters.AddWithValue("@Suffix", suffix);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Returns one more than the largest IM_PerformaNo in invoice_master for
        /// objCmp.CurrentYear, or 1 when there is none.
        /// </summary>
        public int GetproformaNo(string Type, string suffix)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                string Prefix = "select max(IM_PerformaNo) from invoice_master  where  IM_Year = @Year ";
                MySqlCommand cmd1 = new MySqlCommand(Prefix, cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();

                return inpno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// The sequence is kept per suffix: only rows of type 'I' whose IM_Suffix equals Flag in
        /// the current year count.
        /// </summary>
        public int GetTrainInvNo(string Flag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_InvNo) from invoice_master  where IM_Type='I' and IM_Suffix =  @Flag" +
                    " and IM_Year = @Year", cn);
                cmd1.Parameters.AddWithValue("@Flag", Flag);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {

                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();
                return inpno;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Counts every type 'I' row of the current year, 'AC' prefixes included, so its result can
        /// be higher than that of GetInvNo() with no arguments.
        /// </summary>
        public int GetSalesInvNo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_InvNo) from invoice_master  where IM_Type='I'  and IM_Year = @Year", cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();
                return inpno;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Same rule as GetSalesInvNo, applied to purchase_master.
        /// </summary>
        public int GetPurchaseInvNo()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int inpno = 0;
                MySqlCommand cmd1 = new MySqlCommand("select max(IM_InvNo) from purchase_master where IM_Type='I'  and IM_Year = @Year", cn);
                cmd1.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                MySqlDataReader dr = cmd1.ExecuteReader();
                dr.Read();
                if (dr.GetValue(0) is System.DBNull)
                {
                    inpno = 1;
                }
                else
                {
                    inpno = int.Parse(dr.GetValue(0).ToString());
                    inpno++;
                }
                dr.Close();
                return inpno;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Reads MaxCounter from the given INI section; the default is an empty string, so a
        /// missing key makes int.Parse throw and the method returns 0, as it does for a null
        /// SectionName.
        /// </summary>
        public int Read_MaxCounter_ForReport(string SectionName)
        {
            try
            {
                string MaxCounter = INIAccess.INIRead(oGlobal.CompanyIni, SectionName.ToString(), "MaxCounter", "");
                return int.Parse(MaxCounter.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

    /// <summary>
    /// Resets the item fields of the report row so the next item can be filled in; ref makes the
    /// assignments reach the caller's variable even if rpt_invoice is a value type. Numbers are set
    /// to 0 and text to an empty string.
    /// </summary>
    public void Clear_Print_Transaction(ref ABM6_Quote.Defination.rpt_invoice objIP)
        {
            try
            {
                // The item id takes the master id instead of being zeroed.
                objIP.Id__IT_Id = objIP.Id__IM_Id;
                objIP.ItemId__IT_ItemId = 0;
                objIP.SrNo__IT_SrNo = 0; objIP.ItemName__IT_ItemName = "";
                objIP.Packing__IT_Packing = 0;
                objIP.Pcs__IT_Pcs = 0; objIP.Cut__IT_Cut = 0; objIP.Mtrs__IT_Mtrs = 0;
                objIP.RateType__IT_RateType = ""; objIP.StockQty__IT_StockQty = 0;
                objIP.InvQty__IT_InvQty = 0;
                objIP.Rate__IT_Rate = 0; objIP.SubTotal__IT_SubTotal = 0;
                objIP.Desc1__IT_Desc1 = ""; objIP.Desc2__IT_Desc2 = "";
                objIP.Desc3__IT_Desc3 = ""; objIP.Desc4__IT_Desc4 = "";
                objIP.Remark1__IT_Remark1 = ""; objIP.Remark2__IT_Remark2 = "";
                objIP.Remark3__IT_Remark3 = ""; objIP.Remark4__IT_Remark4 = "";
                objIP.Extra1__IT_Extra1 = ""; objIP.Extra2__IT_Extra2 = "";
                objIP.Extra3__IT_Extra3 = ""; objIP.Extra4__IT_Extra4 = "";
                objIP.StockRemarks__IT_StockRemarks = "";
                objIP.RefId__IT_refId = 0;
                objIP.RefType__IT_RefType = "";
                objIP.Cleared__IT_Cleared = "";
                objIP.ManualClear__IT_ManualCLeared = "";
                objIP.DisPer__IT_DisPer = 0; objIP.VatPer__IT_VatPer = 0; objIP.AddTaxPer__IT_AddTaxPer = 0;
                objIP.DisAmt__IT_DisAmt = 0; objIP.VatAmt__IT_VatAmt = 0; objIP.AddtaxAmt__IT_AddtaxAmt = 0;
                objIP.ToatalRare1__IT_ToatalRare1 = 0; objIP.ToatalRare2__IT_ToatalRare2 = 0; objIP.ToatalRare3__IT_ToatalRare3 = 0;
                objIP.MRP__IT_MRP = 0; objIP.PTR__IT_PTR = 0; objIP.PTS__IT_PTS = 0; objIP.FreeQty__IT_FreeQty = 0;
                // DateTime.MinValue stands for "no date", since a DateTime field cannot be null.
                objIP.MfgDate__IT_MfgDate = DateTime.MinValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
