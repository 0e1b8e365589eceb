/*
 * Holds one row of the MySQL reference table as properties and inserts, updates or deletes that
 * row. Save chooses its path by Id__R_Id. A zero Id makes Save call GetRecId for the next record
 * number within the current type and company year, then GetId to build the full Id from the year,
 * machine and that number, and then insert the row. Any other Id updates the existing row instead.
 * Each database call gets its connection from the Company object passed to the constructor and
 * stores it in the cn field. GetRecId, GetId, Delete and both Save overloads catch their errors,
 * show them in a message box and write them to the exception log, and GetRecId and GetId return 0
 * to signal failure.
 */
using System;
using System.Data;
using Weldano;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;
using System.Collections.Generic;
using System.Globalization;
using ClassLibrary1;


namespace ABM6_reference
{
    public partial class referenceM : LorraTor.AmiData
    {
        /// <summary>
        /// Connection used by the most recent database call. GetRecId, Delete and both Save
        /// overloads overwrite it with the connection they get from objCmp, so it carries nothing
        /// from one call to the next.
        /// </summary>
        private MySqlConnection cn;
        Company objCmp;
        /// <summary>
        /// Backing list for ItemDetail. The constructor sets it to an empty list, so it is null
        /// only if a caller assigns null.
        /// </summary>
        private List<referenceT> IP;

        #region SETTER & GETTER
        public List<referenceT> ItemDetail
        {
            get { return IP; }
            set { IP = value; }
        }
        public string InvoiceNo { get; set; }
        AmiDataDL ObjAmiDL;
        LorraTor.ABM6_Global oGlobal;
        /// <summary>
        /// Error text built by the catch blocks. It is overwritten on each error and only passed on
        /// to the message box and the log.
        /// </summary>
        string LogMessage = "";


        /// <summary>
        /// Backing fields for the properties below. Save writes R_Id, R_MacId, R_RecId, R_UserId,
        /// R_Type, R_RefId, R_RefType, R_No, R_Date, R_AccId, R_Acc2Id, R_Amt, R_AmtInWords,
        /// R_Sign, R_Clear, R_ManualClear and R_AgentId from these fields. R_Year comes from
        /// objCmp.CurrentYear rather than _Year__R_Year, and the remaining fields are not read by
        /// the SQL in this class.
        /// </summary>
        private string _Year__R_Year;
        private long _Id__R_Id;
        private int _MacId__R_MacId;
        private int _RecId__R_RecId;
        private int _UserId__R_UserId;
        private string _Type__R_Type;
        private string _prefix;
        private long _RefId__R_RefId;
        private string _RefType__R_RefType;
        private string _No__R_No;
        private string _StrNo__R_StrNo;
        private double _InvDisc;
        private string _GSTStatus;
        private string _RateTypeFlag;
        private DateTime _EntryDate__R_EntryDate;
        private DateTime _ModifiedDate__R_ModifiedDate;
        private DateTime _Date__R_Date;
        private long _AccId__R_AccId;
        private long _Acc2Id__R_Acc2Id;
        private double _CurrentAmt;
        private double _Amount__R_Amt;
        private string _AmtInWords__R_AmtInWords;
        private char _Sign__R_Sign;
        private string _Clear__R_Clear;
        private string _ManualClear__R_ManualClear;
        private long _AgentId__R_AgentId;
        private long _OrderId__R_OrderId;
        private string _Flag__R_Flag;
        private double _TotalAmountRcvd;
        private double _RcptAmt;
        private double _SrAmt;
        private double _Others;
        private double _AmountPending;
        private string _AccName;
        private string _AgentName;
        private string _Acc1Name;
        private string _CustAdd;
        private string _SuppAdd;
        private string _Remarks__R_Remarks;
        private double _CommPer;
        private double _CommAmt;
        private char _CommClearFlag;
        private double _CommRcvdAmt;
        private double _ToatlCommRcvdAmt;
        private string _Transport;
        private string _subType;
        private DateTime _TempDate;
        private double _TempAmount;
        private double _TempRcvdAmount;
        private double _TempPendingAmount;
        private double _TempCurrentAmount;
        private int _RecordNo__R_RecordNo;
        /// <summary>
        /// Zero marks a record that is not yet stored. After a successful insert, Save leaves the
        /// generated Id here, so a second Save on the same object takes the update branch.
        /// </summary>
        public long Id__R_Id
        {
            get { return _Id__R_Id; }
            set { _Id__R_Id = value; }
        }
        public long InvoiceId { get; set; }
        public int MacId__R_MacId
        {
            get { return _MacId__R_MacId; }
            set { _MacId__R_MacId = value; }
        }
        public int RecId__R_RecId
        {
            get { return _RecId__R_RecId; }
            set { _RecId__R_RecId = value; }
        }
        public int UserId__R_UserId
        {
            get { return _UserId__R_UserId; }
            set { _UserId__R_UserId = value; }
        }
        public string Year__R_Year
        {
            get { return _Year__R_Year; }
            set { _Year__R_Year = value; }
        }
        public string Type__R_Type
        {
            get { return _Type__R_Type; }
            set { _Type__R_Type = value; }
        }
        public string prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
        public long RefId__R_RefId
        {
            get { return _RefId__R_RefId; }
            set { _RefId__R_RefId = value; }
        }
        public string RefType__R_RefType
        {
            get { return _RefType__R_RefType; }
            set { _RefType__R_RefType = value; }
        }
        public string No__R_No
        {
            get { return _No__R_No; }
            set { _No__R_No = value; }
        }
        public string StrNo__R_StrNo
        {
            get { return _StrNo__R_StrNo; }
            set { _StrNo__R_StrNo = value; }
        }
        public double InvDisc
        {
            get { return _InvDisc; }
            set { _InvDisc = value; }
        }
        public string GSTStatus
        {
            get { return _GSTStatus; }
            set { _GSTStatus = value; }
        }
        public string RateTypeFlag
        {
            get { return _RateTypeFlag; }
            set { _RateTypeFlag = value; }
        }
        public DateTime EntryDate__R_EntryDate
        {
            get { return _EntryDate__R_EntryDate; }
            set { _EntryDate__R_EntryDate = value; }
        }
        public DateTime ModifiedDate__R_ModifiedDate
        {
            get { return _ModifiedDate__R_ModifiedDate; }
            set { _ModifiedDate__R_ModifiedDate = value; }
        }
        /// <summary>
        /// Only the year, month and day reach the database, because Save formats them as
        /// year/month/day text and drops the time of day.
        /// </summary>
        public DateTime Date__R_Date
        {
            get { return _Date__R_Date; }
            set { _Date__R_Date = value; }
        }
        public long AccId__R_AccId
        {
            get { return _AccId__R_AccId; }
            set { _AccId__R_AccId = value; }
        }
        public long Acc2Id__R_Acc2Id
        {
            get { return _Acc2Id__R_Acc2Id; }
            set { _Acc2Id__R_Acc2Id = value; }
        }
        public double CurrentAmt
        {
            get { return _CurrentAmt; }
            set { _CurrentAmt = value; }
        }
        public double Amount__R_Amt
        {
            get { return _Amount__R_Amt; }
            set { _Amount__R_Amt = value; }
        }
        public string AmtInWords__R_AmtInWords
        {
            get { return _AmtInWords__R_AmtInWords; }
            set { _AmtInWords__R_AmtInWords = value; }
        }
        /// <summary>
        /// Save sends this as a one-character string.
        /// </summary>
        public char Sign__R_Sign
        {
            get { return _Sign__R_Sign; }
            set { _Sign__R_Sign = value; }
        }
        public string Clear__R_Clear
        {
            get { return _Clear__R_Clear; }
            set { _Clear__R_Clear = value; }
        }
        public string ManualClear__R_ManualClear
        {
            get { return _ManualClear__R_ManualClear; }
            set { _ManualClear__R_ManualClear = value; }
        }
        public long AgentId__R_AgentId
        {
            get { return _AgentId__R_AgentId; }
            set { _AgentId__R_AgentId = value; }
        }
        public long OrderId__R_OrderId
        {
            get { return _OrderId__R_OrderId; }
            set { _OrderId__R_OrderId = value; }
        }
        public string Flag__R_Flag
        {
            get { return _Flag__R_Flag; }
            set { _Flag__R_Flag = value; }
        }
        public double TotalAmountRcvd
        {
            get { return _TotalAmountRcvd; }
            set { _TotalAmountRcvd = value; }
        }
        public double RcptAmt
        {
            get { return _RcptAmt; }
            set { _RcptAmt = value; }
        }
        public double SrAmt
        {
            get { return _SrAmt; }
            set { _SrAmt = value; }
        }
        public double Others
        {
            get { return _Others; }
            set { _Others = value; }
        }
        public double AmountPending
        {
            get { return _AmountPending; }
            set { _AmountPending = value; }
        }
        public string AccName
        {
            get { return _AccName; }
            set { _AccName = value; }
        }
        public string AgentName
        {
            get { return _AgentName; }
            set { _AgentName = value; }
        }
        public string Acc1Name
        {
            get { return _Acc1Name; }
            set { _Acc1Name = value; }
        }
        public string CustAdd
        {
            get { return _CustAdd; }
            set { _CustAdd = value; }
        }
        public string SuppAdd
        {
            get { return _SuppAdd; }
            set { _SuppAdd = value; }
        }
        public string Remarks__R_Remarks
        {
            get { return _Remarks__R_Remarks; }
            set { _Remarks__R_Remarks = value; }
        }
        public double CommPer
        {
            get { return _CommPer; }
            set { _CommPer = value; }
        }
        public double CommAmt
        {
            get { return _CommAmt; }
            set { _CommAmt = value; }
        }
        public char CommClearFlag
        {
            get { return _CommClearFlag; }
            set { _CommClearFlag = value; }
        }
        public double CommRcvdAmt
        {
            get { return _CommRcvdAmt; }
            set { _CommRcvdAmt = value; }
        }
        public double ToatlCommRcvdAmt
        {
            get { return _ToatlCommRcvdAmt; }
            set { _ToatlCommRcvdAmt = value; }
        }
        public string Transport
        {
            get { return _Transport; }
            set { _Transport = value; }
        }
        public string subType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        public DateTime TempDate
        {
            get { return _TempDate; }
            set { _TempDate = value; }
        }
        public double TempAmount
        {
            get { return _TempAmount; }
            set { _TempAmount = value; }
        }
        public double TempRcvdAmount
        {
            get { return _TempRcvdAmount; }
            set { _TempRcvdAmount = value; }
        }
        public double TempPendingAmount
        {
            get { return _TempPendingAmount; }
            set { _TempPendingAmount = value; }
        }
        public double TempCurrentAmount
        {
            get { return _TempCurrentAmount; }
            set { _TempCurrentAmount = value; }
        }

        public int RecordNo__R_RecordNo
        {
            get { return _RecordNo__R_RecordNo; }
            set { _RecordNo__R_RecordNo = value; }
        }
        #endregion


        /// <summary>
        /// Keeps the Company object that supplies every connection and the current year, and the
        /// global object used for logging. It also names the inherited table "reference".
        /// </summary>
        public referenceM(LorraTor.Company ObjC, LorraTor.ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            TableName = "reference";
            // Starts with an empty list, so callers can add detail items straight away.
            ItemDetail = new List<referenceT>();
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        /// <summary>
        /// Returns one more than the largest stored R_RecId for Type__R_Type in the company's
        /// current year, or 1 when no such row exists. With a DBName the query runs on a new
        /// connection to that database; without one it uses objCmp.ConnectForReader(2).
        /// </summary>
        public int GetRecId(string DBName = null)
        {
            try
            {
                string LoadQuery;
                int RecId;
                cn = DBName == null ? objCmp.ConnectForReader(2) : objCmp.ConnectForNewConnection(DBName);
                LoadQuery = "select max(R_RecId) from reference where R_Type=@Type and R_Year = @Year";
                MySqlCommand cmd = new MySqlCommand(LoadQuery, cn);
                // A null Type is sent as an empty string, so the query then counts rows whose
                // R_Type is empty.
                cmd.Parameters.AddWithValue("@Type", Type__R_Type ?? "");
                cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                MySqlDataReader DR;
                DR = cmd.ExecuteReader();
                // A max() aggregate always returns exactly one row, so Read finds it. Its value is
                // DBNull when no rows match.
                DR.Read();// Go to very first row
                if (!(DR.GetValue(0) is DBNull))
                {
                    // For example, a stored maximum of 41 gives 42.
                    RecId = int.Parse(DR.GetValue(0).ToString());
                    RecId = RecId + 1;
                }
                else
                {
                    RecId = 1;
                }
                DR.Close();
                return RecId;
            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ referenceM ~  GetRecId()  :   " followed by the
                // exception message and its source.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"
                           + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Save treats a 0 here as a failure and inserts nothing.
                return 0;
            }
        }

        /// <summary>
        /// Builds the Id as text: MyYear's digits, then the three-digit machine prefix, then RecId
        /// zero-padded to MasterIdDigits digits, which holds while RecId is below 10^digits. With
        /// MacId 3, five digits and RecId 42, the middle part is 103 * 100000 + 42 = 10300042, and
        /// the result is MyYear's digits followed by 10300042. The oGlobal parameter hides the
        /// field of the same name.
        /// </summary>
        public long GetId(long RecId, LorraTor.ABM6_Global  oGlobal)
        {
            try
            {
                long Id;
                int a1 = 1;
                // The machine prefix is "1" followed by a two-digit MacId, so it always has three
                // digits: MacId 3 gives 103, MacId 9 gives 109 and MacId 12 gives 112.
                if (oGlobal.MacId < 10)
                    a1 = int.Parse("1" + "0" + oGlobal.MacId.ToString());
                else
                    a1 = int.Parse("1" + oGlobal.MacId.ToString());
                // MasterIdDigits is read from the Common section of the company INI file and
                // defaults to 5. A non-numeric value makes Convert.ToInt32 throw, and the method
                // then returns 0.
                int a =  Convert.ToInt32(INIAccess.INIRead(oGlobal.CompanyIni, "Common", "MasterIdDigits", "5"));
                // Math.Pow returns a double; for five digits it gives exactly 100000 before the
                // conversion to long.
                long mul = Convert.ToInt64(Math.Pow(10, (a)));
                Id = (a1 * mul) + RecId;
                // The year is joined on as text, not added. If the joined digits exceed the range
                // of long, long.Parse throws and the method returns 0.
                string a3 = objCmp.MyYear.ToString() + Id.ToString();
                Id = long.Parse(a3);
                return Id;
            }
            catch (Exception ex)
            {
                // Uses the oGlobal parameter, not the field, for the log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"
                           + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        /// <summary>
        /// Removes every reference row that has this Id and Type. A null Type matches rows whose
        /// R_Type is empty. Errors are shown and logged but not thrown, so the caller cannot tell
        /// whether anything was removed.
        /// </summary>
        public void Delete(long Id, string Type)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd;
                // The Id is joined into the SQL as a number, while Type goes in as a parameter.
                cmd = new MySqlCommand("delete from reference where R_Id=" + Id + " and R_Type  = @Type", cn);
                cmd.Parameters.AddWithValue("@Type", Type ?? "");
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"
                          + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Inserts the record when Id__R_Id is 0 and updates it otherwise. GetRecId reads through
        /// objCmp.ConnectForReader(2), and the insert or update runs through
        /// objCmp.ConnectForReader(0). Before writing, the insert path sets MacId__R_MacId,
        /// RecId__R_RecId and Id__R_Id on this object.
        /// </summary>
        public void Save(LorraTor.ABM6_Global oGlobal)
        {
            string a;
            string C;

            try
            {
                if (Id__R_Id == 0)
                {
                    // The machine number always comes from the global object, replacing any value
                    // a caller set on the property.
                    MacId__R_MacId = oGlobal.MacId;
                    RecId__R_RecId = GetRecId();
                    // GetRecId has already shown and logged its error. Save returns without
                    // writing, and Id__R_Id stays 0.
                    if (RecId__R_RecId == 0)
                        return;
                    Id__R_Id = GetId(RecId__R_RecId, oGlobal);

                    a = "";
                    // The date goes out as year/month/day with no leading zeros. Day 5 of month 3
                    // gives the year digits followed by /3/5.
                    string top = Date__R_Date.Day.ToString();
                    string middle = Date__R_Date.Month.ToString();
                    string bottom = Date__R_Date.Year.ToString();
                    string Date3 = (bottom + "/" + middle + "/" + top);

                    string ast = Weldano.AmiGridView.CurrencyToWord(Amount__R_Amt, "");

                    a = " insert into reference(R_Id,R_MacId,R_RecId,R_UserId,R_Year,R_Type,R_RefId,";
                    a += "R_RefType,R_No,R_Date,R_AccId,R_Acc2Id,R_Amt,R_AmtInWords,R_Sign,R_Clear,R_ManualClear,R_AgentId)";
                    // The numeric values are joined into the SQL as text. Amount__R_Amt is written
                    // with the invariant culture, so its decimal separator is always a point.
                    a = a + "values(" + Id__R_Id + "," + MacId__R_MacId + "," + RecId__R_RecId + "," + UserId__R_UserId + ",@Year,@Type," + RefId__R_RefId + "," +
                         "@RefType,@No,@Date," + AccId__R_AccId + "," + Acc2Id__R_Acc2Id + "," + Amount__R_Amt.ToString(CultureInfo.InvariantCulture) + ",@AmtInWords,@Sign,@Clear,@ManualClear," + AgentId__R_AgentId + ")";

                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(a, cn);
                    // R_Year comes from the company's current year, the same year GetRecId counted
                    // within, not from Year__R_Year.
                    cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                    cmd.Parameters.AddWithValue("@Type", Type__R_Type ?? "");
                    cmd.Parameters.AddWithValue("@RefType", RefType__R_RefType ?? "");
                    cmd.Parameters.AddWithValue("@No", No__R_No ?? "");
                    cmd.Parameters.AddWithValue("@Date", Date3);
                    cmd.Parameters.AddWithValue("@AmtInWords", AmtInWords__R_AmtInWords ?? "");
                    // Null strings above are stored as empty strings. The char Sign is sent as a
                    // one-character string.
                    cmd.Parameters.AddWithValue("@Sign", Sign__R_Sign.ToString());
                    cmd.Parameters.AddWithValue("@Clear", Clear__R_Clear ?? "");
                    cmd.Parameters.AddWithValue("@ManualClear", ManualClear__R_ManualClear ?? "");
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Same date text as the insert path.
                    string top = Date__R_Date.Day.ToString();
                    string middle = Date__R_Date.Month.ToString();
                    string bottom = Date__R_Date.Year.ToString();
                    string Date3 = (bottom + "/" + middle + "/" + top);
                    C = "";
                    // The update rewrites only R_No, R_Date, R_AccId, R_Acc2Id, R_Amt and
                    // R_AgentId. The amount in words, sign, clear flags, user and year keep the
                    // values they were inserted with.
                    C = "update reference set R_No=@No,R_Date=@Date,R_AccId=" + AccId__R_AccId + ",R_Acc2Id=" + Acc2Id__R_Acc2Id + ",R_Amt=" + Amount__R_Amt.ToString(CultureInfo.InvariantCulture) + ",R_AgentId = " + AgentId__R_AgentId + " ";
                    // The row is found by Id together with Type, RefId and RefType, so all four
                    // must still hold their inserted values. If no row matches, ExecuteNonQuery
                    // changes nothing and no error is raised.
                    C = C + " where R_Id=" + Id__R_Id + " and R_Type=@Type and R_RefId=" + RefId__R_RefId + " and R_RefType=@RefType  ";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(C, cn);
                    cmd.Parameters.AddWithValue("@No", No__R_No ?? "");
                    cmd.Parameters.AddWithValue("@Date", Date3);
                    cmd.Parameters.AddWithValue("@Type", Type__R_Type ?? "");
                    cmd.Parameters.AddWithValue("@RefType", RefType__R_RefType ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and logged, and Save then returns normally, so the caller
                // gets no signal that the write failed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"
                         + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as Save(oGlobal), but writes through a connection to the named database. The
        /// record number is also read from the named database.
        /// </summary>
        public void Save(LorraTor.ABM6_Global oGlobal, string DBName)
        {
            string a;
            string C;

            try
            {
                // A zero Id again selects the insert path. The record number is counted in DBName,
                // so the sequence follows the rows stored in that database.
                if (Id__R_Id == 0)
                {
                    MacId__R_MacId = oGlobal.MacId;
                    RecId__R_RecId = GetRecId(DBName);
                    if (RecId__R_RecId == 0)
                        return;
                    Id__R_Id = GetId(RecId__R_RecId, oGlobal);

                    a = "";
                    string top = Date__R_Date.Day.ToString();
                    string middle = Date__R_Date.Month.ToString();
                    string bottom = Date__R_Date.Year.ToString();
                    string Date3 = (bottom + "/" + middle + "/" + top);

                    string ast =  Weldano.AmiGridView.CurrencyToWord(Amount__R_Amt, "");

                    a = " insert into reference(R_Id,R_MacId,R_RecId,R_UserId,R_Year,R_Type,R_RefId,";
                    a += "R_RefType,R_No,R_Date,R_AccId,R_Acc2Id,R_Amt,R_AmtInWords,R_Sign,R_Clear,R_ManualClear,R_AgentId)";
                    a = a + "values(" + Id__R_Id + "," + MacId__R_MacId + "," + RecId__R_RecId + "," + UserId__R_UserId + ",@Year,@Type," + RefId__R_RefId + "," +
                         "@RefType,@No,@Date," + AccId__R_AccId + "," + Acc2Id__R_Acc2Id + "," + Amount__R_Amt.ToString(CultureInfo.InvariantCulture) + ",@AmtInWords,@Sign,@Clear,@ManualClear," + AgentId__R_AgentId + ")";

                    // The insert runs on a new connection to DBName instead of
                    // objCmp.ConnectForReader(0).
                    cn = objCmp.ConnectForNewConnection(DBName);
                    MySqlCommand cmd = new MySqlCommand(a, cn);
                    cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear ?? "");
                    cmd.Parameters.AddWithValue("@Type", Type__R_Type ?? "");
                    cmd.Parameters.AddWithValue("@RefType", RefType__R_RefType ?? "");
                    cmd.Parameters.AddWithValue("@No", No__R_No ?? "");
                    cmd.Parameters.AddWithValue("@Date", Date3);
                    cmd.Parameters.AddWithValue("@AmtInWords", AmtInWords__R_AmtInWords ?? "");
                    cmd.Parameters.AddWithValue("@Sign", Sign__R_Sign.ToString());
                    cmd.Parameters.AddWithValue("@Clear", Clear__R_Clear ?? "");
                    cmd.Parameters.AddWithValue("@ManualClear", ManualClear__R_ManualClear ?? "");
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Same year/month/day text without leading zeros as in Save(oGlobal).
                    string top = Date__R_Date.Day.ToString();
                    string middle = Date__R_Date.Month.ToString();
                    string bottom = Date__R_Date.Year.ToString();
                    string Date3 = (bottom + "/" + middle + "/" + top);
                    C = "";
                    // Rewrites the same columns and matches the row the same way as the update in
                    // Save(oGlobal). No error is raised when no row matches.
                    C = "update reference set R_No=@No,R_Date=@Date,R_AccId=" + AccId__R_AccId + ",R_Acc2Id=" + Acc2Id__R_Acc2Id + ",R_Amt=" + Amount__R_Amt.ToString(CultureInfo.InvariantCulture) + ",R_AgentId = " + AgentId__R_AgentId + " ";
                    C = C + " where R_Id=" + Id__R_Id + " and R_Type=@Type and R_RefId=" + RefId__R_RefId + " and R_RefType=@RefType  ";
                    // The update also runs on a new connection to DBName.
                    cn = objCmp.ConnectForNewConnection(DBName);
                    MySqlCommand cmd = new MySqlCommand(C, cn);
                    cmd.Parameters.AddWithValue("@No", No__R_No ?? "");
                    cmd.Parameters.AddWithValue("@Date", Date3);
                    cmd.Parameters.AddWithValue("@Type", Type__R_Type ?? "");
                    cmd.Parameters.AddWithValue("@RefType", RefType__R_RefType ?? "");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged the same way, and the method returns normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()"
                         + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
