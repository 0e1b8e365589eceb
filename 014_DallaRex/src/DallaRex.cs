/*
 * Runs as a Windows service that builds a debtors ageing report from a MySQL database on an
 * hourly, weekly or monthly schedule read from INI files, writes it as a CSV file under
 * AgeingReport beside the executable and mails it. The constructor loads every setting. OnStart
 * then starts one System.Threading.Timer, chosen by FrequencyType, and each of its callbacks ends
 * in CSV. CSV first calls ReadAmt_Ageing_Common_csv, which fetches one row per account and leaves
 * the connection in the cn field. It then reuses cn for a pending-invoice query per account, sorts
 * each invoice into six day buckets, offsets the buckets against the closing balance and writes
 * one line per account plus a totals line. Print_DueList_Aging_New, ReadAmt_Ageing_Common and
 * Excel are further report paths that the timer callbacks don't reach.
 */
using ClassLibrary1;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Quote.Defination;

namespace DallaRex
{
    public partial class DallaRex : ServiceBase
    {     
        /// <summary>
        /// Kept in a field so the schedule keeps firing, because a System.Threading.Timer with no
        /// live reference can be garbage-collected and stop. Each OnStart branch assigns it once,
        /// and its callbacks run on thread-pool threads, not on the service's main thread.
        /// </summary>
        private System.Threading.Timer MyTimer;

        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Holds the text of the most recent caught error, built as "Err ~ type ~ method() :
        /// message Source : source" and then written to the log. Each catch overwrites it.
        /// </summary>
        public string LogMessage = "";
        /// <summary>
        /// Log writer created in the constructor before anything else, since every method,
        /// including the catch blocks, writes its progress lines through it.
        /// </summary>
        private LogFile objLog;

        /// <summary>
        /// INIPath is the service INI file beside the executable, CompanyIni is the company INI
        /// path taken from objCmp, and RptPath is the RPTS template folder. All three are fixed in
        /// the constructor.
        /// </summary>
        string INIPath = "", CompanyIni = "", RptPath = "";
        /// <summary>
        /// Either "DueDate", the default, or any other text. CSV uses it to choose whether an
        /// invoice's age counts from its due date or from its invoice date.
        /// </summary>
        private string DateType = "";
        /// <summary>
        /// Data source and database name from the [Local] and [Service] sections. DBName also
        /// prefixes the tables in ReadAmt_Ageing_Common and fills Note3 on each report row.
        /// </summary>
        string strDataSource = "", DBName = "";
        private Company objCmp;
        /// <summary>
        /// FrequencyType picks the schedule in OnStart and must be "H", "W" or "M". FrequencyTime
        /// is the "HH:mm" clock time that the weekly and monthly ticks compare against.
        /// </summary>
        private string FrequencyType = "", FrequencyTime = "";
        /// <summary>
        /// Meaning depends on FrequencyType: a count of hours for "H", a weekday number from 1
        /// (Monday) to 7 (Sunday) for "W", and a day of the month for "M".
        /// </summary>
        private int Frequency = 0;
        /// <summary>
        /// Shared connection. ReadAmt_Ageing_Common_csv and ReadAmt_Ageing_Common assign it, and
        /// CSV and Excel then run their per-account invoice queries on it, so in each run the
        /// account query has to come before the invoice loop.
        /// </summary>
        MySqlConnection cn;
        bool blnflag = false;

        /// <summary>
        /// Reads every setting once, at construction. OnStart and the report methods only use the
        /// fields and Program values set here. A non-numeric Frequency makes int.Parse throw a
        /// FormatException here, so the service object can't be created.
        /// </summary>
        public DallaRex()
        {
            
            InitializeComponent();
            // The log writer has to exist before the first WriteFormLog call just below.
            objLog = new LogFile();
            objLog.WriteFormLog("###### ~ InitializeComponent : Start " + Environment.NewLine);
            InitializeComponent();

            // Paths are built from the application base directory rather than the working
            // directory, which for a Windows service is normally the system folder.
            INIPath = AppDomain.CurrentDomain.BaseDirectory + "\\Weldano.ini";
            RptPath = AppDomain.CurrentDomain.BaseDirectory + "\\RPTS\\";
            // The [Local] section gives the database server, user and password, and each value is
            // copied into a Program static as it is read.
            strDataSource = INIAccess.INIRead(INIPath, "Local", "DataSource", "SERVER\\SQLEXPRESS");
            string ServerdbPath = INIAccess.INIRead(INIPath, "Local", "DBPath", "SERVER\\SQLEXPRESS");
            Program.DataSource = strDataSource;
            Program.DBUser = INIAccess.INIRead(INIPath, "Local", "DBUser", "weldano");
            Program.DBPwd = INIAccess.INIRead(INIPath, "Local", "DBPwd", "<db-password>");

            // Sender account for Send_Email. Both values default to empty, and with an empty
            // sender the MailMessage constructor in Send_Email throws, a case its catch picks out
            // by the message text.
            Program.FromEmailId = INIAccess.INIRead(INIPath, "Common", "FromEmailId", "").ToString();
            Program.FromEmailPassword = INIAccess.INIRead(INIPath, "Common", "FromEmailPassword", "").ToString();

            // One database name serves as DBName, Program.DBName and Program.CmpCode.
            // Print_DueList_Aging_New passes CmpCode on to ReadAmt_Ageing_Common as its database
            // name.
            DBName = INIAccess.INIRead(INIPath, "Service", "DBName", "");
            Program.DBName = DBName;
            Program.CmpCode = DBName;
            Program.CmpName = INIAccess.INIRead(INIPath, "Service", "CmpName", "");
            objCmp = new Company(DBName, strDataSource);

            // The company INI holds a year count plus one entry per year. With Year=3 the current
            // year is read from the Year3 key, and with no Year key the default "1" selects Year1.
            // An absent entry leaves CurrentYear empty, and that empty string is what @Year
            // receives.
            string YearCount = INIAccess.INIRead(objCmp.CompanyINI, "Common", "Year", "1");
            objCmp.CurrentYear = INIAccess.INIRead(objCmp.CompanyINI, "Common", "Year" + YearCount, "");

            // Default recipient for every report mail. CSV also sends a second copy to a fixed
            // address.
            Program.ToEmail = INIAccess.INIRead(objCmp.CompanyINI, "Global", "ToEmail", "reports@mail.example");

            CompanyIni = objCmp.CompanyINI;

            objLog.WriteFormLog("###### ~ InitializeComponent :  End" + Environment.NewLine);

            // Schedule settings are read last. Their defaults give an hourly run every two hours,
            // and "15:22" only matters in the weekly and monthly modes.
            FrequencyType = INIAccess.INIRead(INIPath, "Service", "FrequencyType", "H");
            Frequency = int.Parse(INIAccess.INIRead(INIPath, "Service", "Frequency", "2"));
            FrequencyTime = INIAccess.INIRead(INIPath, "Service", "FrequencyTime", "15:22");
            DateType = INIAccess.INIRead(INIPath, "Service", "DateType", "DueDate");

        }

        /// <summary>
        /// Converts Frequency hours into a timer period in milliseconds. For example, 2 hours gives
        /// 2 × 60 × 60 × 1000 = 7,200,000.
        /// </summary>
        public long Set_Frequency()
        {
            // Widening to long before multiplying keeps large hour counts from overflowing int:
            // 600 hours is 2,160,000,000 ms, above Int32.MaxValue. The Timer constructor still
            // rejects periods above 4,294,967,294 ms, about 1,193 hours. A Frequency of 0 gives a
            // period of 0, which means a single run and no repeat.
            long TimerDuration = Frequency;
            TimerDuration = TimerDuration * 60 * 60 * 1000;
            return TimerDuration;
        }

        /// <summary>
        /// Reports whether today is the configured weekday, numbered from Monday = 1 to Sunday = 7,
        /// so Frequency 3 is true only on Wednesdays. Matching by name matters because DayOfWeek
        /// numbers Sunday as 0, so Frequency 7 couldn't be compared with the enum value directly. A
        /// Frequency outside 1 to 7 is never true, so a weekly service set that way never runs CSV.
        /// </summary>
        public bool Set_Frequency_Week()
        {
            // DayOfWeek.ToString gives the English enum name whatever the machine culture, so the
            // string tests below behave the same on any locale.
            DayOfWeek Day = System.DateTime.Now.DayOfWeek;        

            if ((Frequency == 1) && (Day.ToString() == "Monday"))
            {
                return true;
            }
            else if ((Frequency == 2) && (Day.ToString() == "Tuesday"))
            {
                return true;
            }
            else if ((Frequency == 3) && (Day.ToString() == "Wednesday"))
            {
                return true;
            }
            else if ((Frequency == 4) && (Day.ToString() == "Thursday"))
            {
                return true;
            }
            else if ((Frequency == 5) && (Day.ToString() == "Friday"))
            {
                return true;
            }
            else if ((Frequency == 6) && (Day.ToString() == "Saturday"))
            {
                return true;
            }
            else if ((Frequency == 7) && (Day.ToString() == "Sunday"))
            {
                return true;
            }
           


            return false;

        }

        /// <summary>
        /// True when today's day of the month equals Frequency, so 15 runs on the 15th. Values of
        /// 29 to 31 match only in months that have that day, and values below 1 or above 31 never
        /// match.
        /// </summary>
        public bool Set_Frequency_Month()
        {
            if (System.DateTime.Now.Day == Frequency)
            {
                return true;
            }

            return false;

        }



        /// <summary>
        /// Starts a single timer chosen by FrequencyType using case-sensitive string equality. Any
        /// value other than "H", "W" or "M", including "h", starts no timer, and the service then
        /// sits idle until stopped. Each timer has a due time of 0, so its first callback runs
        /// right after the timer is created.
        /// </summary>
        protected override void OnStart(string[] args)
        {

            objLog.WriteFormLog("######OnStart ~ Start :  " + Environment.NewLine);
            long TimerDuration = 0;

            // Hourly mode: BackUp runs CSV at start and then every Frequency hours, with no
            // clock-time check.
            if (FrequencyType == "H")
            {
                objLog.WriteFormLog("###### FrequencyType ~ H " + Environment.NewLine);
                objLog.WriteFormLog("------------------- Create Of Object of TimerCallBack and Call Function " + Environment.NewLine);

                TimerCallback callback = new TimerCallback(BackUp);
                objLog.WriteFormLog("------------------- Created Successfully Of Object of TimerCallBack " + Environment.NewLine);

                TimerDuration = Set_Frequency();

                // Because of the due time of 0, every service start produces one report at once,
                // outside the usual interval.
                MyTimer = new System.Threading.Timer(callback, null, 0, TimerDuration);
                objLog.WriteFormLog("------------------- Create Of Object of Timer and Duration is " + TimerDuration + " millisecound " + Environment.NewLine);
               
            }
            else if (FrequencyType == "W")
            {
                objLog.WriteFormLog("###### FrequencyType ~ W " + Environment.NewLine);

                objLog.WriteFormLog("------------------- Create Of Object of timer " + Environment.NewLine);

                // The weekday is checked again on every tick in Temp1, so the timer runs whichever
                // day the service starts.
                blnflag = Set_Frequency_Week();

               
                objLog.WriteFormLog("------------------- flag Value is " + blnflag + Environment.NewLine);

                {
                    // Weekly mode polls once a minute, and Temp1 does the real weekday and clock
                    // test, so Set_Frequency plays no part here.
                    TimerCallback callback = new TimerCallback(Temp1);
                    TimerDuration = 60 * 1000;

                    MyTimer = new System.Threading.Timer(callback, null, 0, TimerDuration);

                }

                objLog.WriteFormLog("------------------- Create Of Object of Timer End " + Environment.NewLine);
              
            }
            else if (FrequencyType == "M")
            {
                objLog.WriteFormLog("###### FrequencyType ~ M " + Environment.NewLine);

                objLog.WriteFormLog("------------------- Create Of Object of timer " + Environment.NewLine);

                // As with weekly runs, the day is checked again on every tick, in timer_Tick.
                blnflag = Set_Frequency_Month();
                objLog.WriteFormLog("------------------- flag Value is " + blnflag + Environment.NewLine);

                {
                    // One-minute ticks, as for weekly runs, so the FrequencyTime minute calls CSV
                    // once.
                    MyTimer = new System.Threading.Timer(obj => timer_Tick(obj, EventArgs.Empty), null, 0, 60 * 1000); // in miliseconds
                }

                objLog.WriteFormLog("------------------- Create Of Object of Timer End " + Environment.NewLine);                
                
            }
            

            objLog.WriteFormLog("######OnStart ~ End :  " + Environment.NewLine);
        }

        #region --------------------- Methods ---------------------

        /// <summary>
        /// Timer handler for monthly runs. It shares the HH:mm check with Temp1.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The whole body sits inside the try. The catch drops the exception without logging
            // it, but catching at all keeps an error from escaping the timer callback, where an
            // unhandled exception on a thread-pool thread would end the service process.
            try
            {

                // One timestamp line is logged per tick, so the log grows by a line a minute.
                // FrequencyTime must equal the 24-hour, zero-padded "HH:mm" text exactly: "09:05"
                // can match but "9:05" never does. The day test runs only once the minute matches.
                objLog.WriteFormLog(System.DateTime.Now.ToString() + Environment.NewLine);
                //Time Compare
                if (FrequencyTime == System.DateTime.Now.ToString("HH:mm") && Set_Frequency_Month())
                {
                    objLog.WriteFormLog("###### Ready To Call Function   " + Environment.NewLine);

                    CSV();

                }
            }
            catch (Exception ) { }
        }

        protected override void OnStop()
        {

        }

        /// <summary>
        /// Hourly callback. It runs CSV and logs anything thrown, since CSV has no catch of its own
        /// around the file writing, the row loop or the mailing.
        /// </summary>
        public void BackUp(object obj)
        {           

            try
            {
                CSV();
            }
            catch (Exception ex)
            {
                // GetCurrentMethod names the method that holds this catch, so errors raised inside
                // CSV are logged as BackUp().
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                objLog.WriteFormLog(LogMessage);
            }

            
        }


        /// <summary>
        /// Weekly callback, run once a minute. The timestamp log line and the time and weekday
        /// tests sit outside the try, and only CSV is guarded. Its errors are logged with Temp1 as
        /// the method name.
        /// </summary>
        public void Temp1(object obj)
        {

            objLog.WriteFormLog(System.DateTime.Now.ToString() + Environment.NewLine);
            //Time Compare
            if (FrequencyTime == System.DateTime.Now.ToString("HH:mm") && Set_Frequency_Week())
            {
                objLog.WriteFormLog("###### Ready To Call Function   " + Environment.NewLine);

                try
                {
                    CSV();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    objLog.WriteFormLog(LogMessage);
                }

            }
        }
        #endregion

        #region --------------------- Pdf And Email ---------------------

        /// <summary>
        /// Excel-based report: copies the Ageing.xlsx template from RPTS to a timestamped file
        /// under AgeingReport, has ReadAmt_Ageing_Common save its workbook at that path, then mails
        /// the file to Program.ToEmail. Returns 1 when these steps complete and 0 when one of them
        /// throws here. ReadAmt_Ageing_Common and Send_Email catch their own errors, so a 1 doesn't
        /// show that the sheet was filled or the mail delivered.
        /// </summary>
        public int Print_DueList_Aging_New()
        {
            string TemplateFilePath = "", AgeingPathFolder = "";
            try
            {
                objLog.WriteFormLog("###### ~ Call :  Print_DueList_Aging_New   Start" + Environment.NewLine);

                TemplateFilePath = RptPath + "Ageing.xlsx";

                // The folder is created on first use so that File.Copy and the later SaveAs have
                // somewhere to write.
                AgeingPathFolder = AppDomain.CurrentDomain.BaseDirectory + "\\AgeingReport\\";

                if (!Directory.Exists(AgeingPathFolder))
                {
                    Directory.CreateDirectory(AgeingPathFolder);
                }

                //check file name 

                string DateTime1 = "", YourFileName = "";

                // The name pattern is year-month-day_hour-minute-second, with two-digit month, day
                // and time fields, so names sort in time order. Two runs within the same second
                // get the same name.
                DateTime1 = System.DateTime.Now.Date.Year + "-" + System.DateTime.Now.Date.Month.ToString("00") + "-" + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + "-" + System.DateTime.Now.Minute.ToString("00") + "-" + System.DateTime.Now.Second.ToString("00");
                YourFileName = DateTime1 + ".xlsx";

                objLog.WriteFormLog("###### ~ File name : " + YourFileName + Environment.NewLine);

                string NewPath = AgeingPathFolder + YourFileName;

                // An existing file of that name is deleted first because File.Copy without the
                // overwrite flag throws IOException when the target already exists.
                if (System.IO.File.Exists(NewPath))
                {
                    System.IO.File.Delete(NewPath);
                    System.IO.File.Copy(TemplateFilePath, NewPath);
                }
                else
                {
                    System.IO.File.Copy(TemplateFilePath, NewPath);
                }

                objLog.WriteFormLog("###### ~ File Copy Done: " + NewPath + Environment.NewLine);

                //Read Amt For Reference Table By Group Wise
                #region  for Ageing
                ReadAmt_Ageing_Common(NewPath, Program.CmpCode, false);
                #endregion

                //Email
                Send_Email(NewPath, Program.ToEmail);

                objLog.WriteFormLog("###### ~ Call :  Print_DueList_Aging_New   End" + Environment.NewLine);

                return 1;
            }
            catch (Exception ex)
            {
                // Only failures in this method's own steps land here, for instance a missing
                // Ageing.xlsx template making File.Copy throw. The callees log their own errors.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                objLog.WriteFormLog(LogMessage);
                return 0;
            }
        }



        /// <summary>
        /// Runs the account query against tables qualified with the DBName argument, then opens
        /// Excel through COM, writes numbered rows into a new workbook and saves it under NewPath.
        /// Errors are logged here and not rethrown.
        /// </summary>
        public void ReadAmt_Ageing_Common(string NewPath, string DBName, bool blncreditdebitflag)
        {
            try
            {
                objLog.WriteFormLog("###### ~ Call :  ReadAmt_Ageing_Common   Start" + Environment.NewLine);

                string CompanyDetail = " Financial year   01-04-2021 To 31-03-2022";
                int cnt = 1;
                DateTime dtpDate = DateTime.Now;

                // GrpCustomer and GrpHaste are joined with a comma and split again, so each key
                // may itself hold a comma list. With GrpCustomer "12,14" and GrpHaste "20" the
                // list is 12, 14, 20, and GrpParams becomes "@Grp0,@Grp1,@Grp2", one placeholder
                // per group for the IN clause. An empty key adds an empty entry, which is still
                // bound as a parameter.
                string strcustgrp = INIAccess.INIRead(objCmp.CompanyINI, "Global", "GrpCustomer", "0").ToString();
                string strhastgrp = INIAccess.INIRead(objCmp.CompanyINI, "Global", "GrpHaste", "0").ToString();
                string G_Grp = strcustgrp.ToString() + "," + strhastgrp.ToString();

                string[] GrpList = G_Grp.Split(',');
                string GrpParams = "";
                for (int g = 0; g < GrpList.Length; g++)
                {
                    GrpParams += (g > 0 ? "," : "") + "@Grp" + g;
                }

                string RptCategory = "I";
                int T1 = 0, T2 = 0, T3 = 0, T4 = 0, T5 = 0, T6 = 0;

                T1 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T1", "0"));
                T2 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T2", "0"));
                T3 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T3", "0"));
                T4 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T4", "0"));
                T5 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T5", "0"));
                T6 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T6", "0"));

                string strBilldate = dtpDate.ToString("yyyy-MM-dd");
                // Only SR_PrefixNo reaches the SQL, written into the entry-type IN list of the
                // vouchers subquery.
                string S_ReceiptVoucher = DBName + ".Invoice_master",
                SR_PrefixNo = "'RCPT','SR'";

                S_ReceiptVoucher = DBName + ".Invoice_master";

                SR_PrefixNo = "'RCPT','SR'";

                // Inner query A returns one row per account, through GROUP BY on R_AccId. It keeps
                // accounts that have an uncleared type-I reference, a detail row, a balance row
                // for @Year, a group in the list and no delete flag, and it carries the closing
                // amount and its sign.
                string sql = " select * from ( ";
                sql += " Select AB.AB_Closing,AB.AB_ClosingSign,AM_AccID,Am_AccName ";
                sql += " from " + DBName + ".account_master AM," + DBName + ".Reference R," + DBName + ".Account_Detail AD ," + DBName + ".Account_Balance AB ";
                sql += " where R.R_type = '" + RptCategory + "' and R.R_AccId = AM.AM_AccId and R.R_Clear != 'T' ";
                sql += " and AD.AD_AccId = AM.AM_AccId and AM.AM_AccId = AB.AB_AccId and AB.AB_Year = @Year";
                sql += " and  AM_GrpNo in (" + GrpParams + ") ";
                sql += "  and AM_DeleteFlag != 'T' ";
                sql += " group by R.R_AccId  ) A ";

                // Left join B adds each account's summed positive on-account amounts from RCPT and
                // SR vouchers dated up to today and not flagged in V_Extra2. Accounts with no such
                // vouchers still appear, with OnAccAmount null. The vouchers table is unqualified,
                // so it resolves in cn's current database.
                sql += " left join ";
                sql += " ( select sum(V_OnAccAmt) OnAccAmount,V_AccId from vouchers ";
                sql += " where  V_EntryType in (" + SR_PrefixNo + ") and V_Extra2 != 'T' ";
                sql += "  and date(V_Date) <= '" + dtpDate.ToString("yyyy-MM-dd") + "' ";
                sql += " and V_OnAccAmt > 0 group by V_AccId ";
                sql += " ) B on A.AM_Accid = B.V_AccId ";
                sql += " order by A.AM_AccName ";

                DataTable DTHastarwise = new DataTable();


                objLog.WriteFormLog("###### ~    Create a mysql coneection Start " + Environment.NewLine);
          


                // Assigns the shared cn field, replacing any connection left from an earlier run.
                cn = objCmp.ConnectForReader(0);

                objLog.WriteFormLog("###### ~    Create a mysql coneection  End" + Environment.NewLine);
                objLog.WriteFormLog("###### ~   Read Data Start " + Environment.NewLine);
               

                // The year and each group are passed as parameters, while the entry-type list and
                // today's date are written into the SQL text. Fill opens cn itself if it is closed
                // and closes it again afterwards, as data adapters do.
                MySqlDataAdapter adp = new MySqlDataAdapter(sql, cn);
                adp.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                for (int g = 0; g < GrpList.Length; g++)
                {
                    adp.SelectCommand.Parameters.AddWithValue("@Grp" + g, GrpList[g].Trim());
                }
                adp.Fill(DTHastarwise);

                objLog.WriteFormLog("###### ~   Read Data End " + Environment.NewLine);

                //Create COM Objects.
                Microsoft.Office.Interop.Excel.Application excel;
                Microsoft.Office.Interop.Excel.Workbooks workbooks;
                Microsoft.Office.Interop.Excel.Workbook workbook;

                Microsoft.Office.Interop.Excel.Worksheet MySheet;
                Microsoft.Office.Interop.Excel.Range ExcelCellRange;

                // Starts an Excel instance through COM interop, so Excel has to be installed on
                // the machine running the service.
                excel = new Microsoft.Office.Interop.Excel.Application();
                workbooks = excel.Workbooks;
                object v_Val = System.Reflection.Missing.Value;

                objLog.WriteFormLog("###### ~ Call :  Open Excel   " + Environment.NewLine);
                // Workbooks.Add with Missing creates a new workbook with default sheets. The file
                // at NewPath is not opened, and this new workbook is saved over that path below.
                workbook = excel.Workbooks.Add(v_Val);

                objLog.WriteFormLog("###### ~ Call :  Open Successfuly   " + Environment.NewLine);

                MySheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];

                // On a fresh sheet UsedRange is the single cell A1. Cells[row, col] counts from
                // that range's top-left corner, so the writes start at A1 and go downward.
                ExcelCellRange =MySheet.UsedRange;
                // Row k of the sheet gets k in column A and k − 1 in column B, so three fetched
                // rows give 1,0 / 2,1 / 3,2.
                for (int ii = 0; ii < DTHastarwise.Rows.Count; ii++)
                {

                    ExcelCellRange.Cells[cnt, 1] = cnt.ToString();
                    ExcelCellRange.Cells[cnt, 2] = ii.ToString();
                    cnt = cnt + 1;
                }

                // Saves to NewPath in exclusive access mode, with Excel defaults for the other
                // arguments. Close(true) then closes the workbook, and Quit ends the Excel
                // instance.
                workbook.SaveAs(NewPath, v_Val, v_Val, v_Val, v_Val, v_Val,
                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, v_Val, v_Val, v_Val, v_Val, v_Val);
                workbook.Close(true, v_Val, v_Val);
                excel.Quit();

                //Release the objects.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(MySheet);
                // Releasing the COM wrappers lets the Excel process exit after Quit instead of
                // waiting for garbage collection.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);

                objLog.WriteFormLog("###### ~ Call :  ReadAmt_Ageing_Common   End" + Environment.NewLine);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                objLog.WriteFormLog(LogMessage);
            }

        }

        /// <summary>
        /// Mails FileName as an attachment to ToEmail from Program.FromEmailId, through the SMTP
        /// host named in the service INI on port 587 with SSL enabled. Returns true on success.
        /// Every failure is caught and logged with its message and returns false, and the callers
        /// in this class ignore the result.
        /// </summary>
        public bool Send_Email(string FileName, string ToEmail)
        {
            try
            {
                objLog.WriteFormLog("###### ~    Send_Email   Start" + Environment.NewLine);

                string MSG = "";
                MSG = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                MSG = MSG + "Please find the file with the attachment(s). " + Environment.NewLine + Environment.NewLine;
                MSG = MSG + "Created by www.reportsvendor.example  ";
                MSG += "\n\nThanks & regards\n";
                MSG += Program.CmpName;
                // The constructor throws ArgumentException for an empty or malformed sender or
                // recipient, before the using block starts, so in that case nothing needs
                // disposing.
                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(Program.FromEmailId, ToEmail);
                // Disposing the message also disposes its attachment, which releases the file
                // handle so that CSV's second send can open the same file again.
                using (mail)
                {
                    mail.Subject = "Ageing Report on " + System.DateTime.Now + " - Automated mail from ABM-6  " + Program.CmpName;
                    mail.Body = MSG;
                    mail.Attachments.Add(new System.Net.Mail.Attachment(FileName));
                    mail.IsBodyHtml = false;
                    System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
                    // The host is read from [Common] SmtpHost in the service INI on every send and
                    // defaults to the loopback address.
                    smtp.Host = INIAccess.INIRead(INIPath, "Common", "SmtpHost", "127.0.0.1");
                    // With EnableSsl on port 587, SmtpClient upgrades the connection with
                    // STARTTLS, so the server has to offer it.
                    smtp.EnableSsl = true;
                    smtp.UseDefaultCredentials = true;
                    // Credentials is set after UseDefaultCredentials because that setter replaces
                    // Credentials. In this order, the account from the INI file is the one sent to
                    // the server.
                    smtp.Credentials = new System.Net.NetworkCredential(Program.FromEmailId, Program.FromEmailPassword);
                    smtp.Port = 587;
                    smtp.Send(mail);

                }
                objLog.WriteFormLog("###### ~    Send_Email   End" + Environment.NewLine);
                return true;  //Email Send
            }
            catch (Exception Ex)
            {
                objLog.WriteFormLog("###### ~  SendEmail Error  " + Ex.Message + "  End" + Environment.NewLine);
                string finalErr = "";
                // The text test relies on the English ArgumentException message that MailMessage
                // gives for an empty sender, which names the parameter "from". Other failures,
                // such as rejected credentials, take the else branch.
                if (Ex.Message.Contains("Parameter name: from"))
                {

               
                    finalErr = "Please configure email" + Environment.NewLine;
                    finalErr += " Menu : Setting -> SMS and E-Mail Setting ";
                }
                else
                {
                    finalErr = " Check id and password or allow less secure apps: ON    Set ON " + Environment.NewLine;
                    finalErr += Ex.Message;
                }
                return false;
            }
        }
        #endregion

        #region ---------------------------- CSV ----------------------------

        /// <summary>
        /// Produces the scheduled report. It builds column labels from the ageing thresholds,
        /// fetches the accounts through ReadAmt_Ageing_Common_csv, then queries each account's
        /// unpaid invoices, sums their pending amounts into up to six age buckets, adjusts the
        /// buckets to the closing balance and writes one line. If the account query fails it
        /// returns before any file is written or mail sent. Any other exception propagates to the
        /// timer callback.
        /// </summary>
        public void CSV()
        {
            objLog.WriteFormLog("###### Run CSV :  Start" + Environment.NewLine);

            DateTime dtpDate = DateTime.Now;

            // Here the thresholds are read as strings only to build labels. The same keys are
            // parsed to ints again inside the writer block for bucketing.
            string T1 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T1", "0");
            string T2 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T2", "0");
            string T3 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T3", "0");
            string T4 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T4", "0");
            string T5 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T5", "0");
            string T6 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T6", "0");


            // Lables 

            string F1 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F1", "0");
            string F2 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F2", "0");
            string F3 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F3", "0");
            string F4 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F4", "0");
            string F5 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F5", "0");
            string F6 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F6", "0");

            // Labels follow the thresholds. With T1=30, T2=60, F2=31, T3=0 and F3=61 the headers
            // read "<=30", "31-60" and "61&Above". A column whose T and F are both "0" keeps the
            // header "0", and only the first column falls back to "DueDays". The tests compare
            // text, so "00" counts as set.
            if (T1 != "0")
            {
                F1 = "<=" + T1;
            }
            else if (F1 != "0")
            {
                F1 = F1 + "&Above";
            }
            else
            {
                F1 = "DueDays";
            }

            if (T2 != "0")
            {
                F2 = F2 + "-" + T2;
            }
            else if (F2 != "0")
            {
                F2 = F2 + "&Above";
            }

            if (T3 != "0")
            {
                F3 = F3 + "-" + T3;
            }
            else if (F3 != "0")
            {
                F3 = F3 + "&Above";
            }

            if (T4 != "0")
            {
                F4 = F4 + "-" + T4;
            }
            else if (F4 != "0")
            {
                F4 = F4 + "&Above";
            }

            if (T5 != "0")
            {
                F5 = F5 + "-" + T5;
            }
            else if (F5 != "0")
            {
                F5 = F5 + "&Above";
            }

            if (T6 != "0")
            {
                F6 = F6 + "-" + T6;
            }
            else if (F6 != "0")
            {
                F6 = F6 + "&Above";
            }

            // Same folder and name pattern as Print_DueList_Aging_New, but with a .csv extension.
            string NewPath = AppDomain.CurrentDomain.BaseDirectory + "\\AgeingReport\\";

            if (!Directory.Exists(NewPath))
            {
                Directory.CreateDirectory(NewPath);
            }

            string title = "DEBTORS AGING ANALISYS REPORT  AS ON DATE : " + System.DateTime.Now.ToShortDateString();
            string DateTime1 = "", YourFileName = "",FullPath;

            DateTime1 = System.DateTime.Now.Date.Year + "-" + System.DateTime.Now.Date.Month.ToString("00") + "-" + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + "-" + System.DateTime.Now.Minute.ToString("00") + "-" + System.DateTime.Now.Second.ToString("00");
            YourFileName = DateTime1 + ".csv";

            FullPath = NewPath + YourFileName;

            DataTable dtAgeingReport = new DataTable();
            // This call also assigns cn, which the per-account invoice queries below reuse, so it
            // must come before the loop. A null return means it caught an error, and the report
            // stops here with no file and no mail.
            dtAgeingReport = ReadAmt_Ageing_Common_csv();
            if (dtAgeingReport == null)
            {
                return;
            }
            objLog.WriteFormLog("###### Run Fill CSV :  Start" + Environment.NewLine);
            // StreamWriter with a path creates or overwrites the file in UTF-8. The using block
            // closes it before Send_Email attaches it.
            using (var writer = new StreamWriter(FullPath))
            {
                // Three preamble lines come before the header: the company name, the title with
                // the short date in the machine's culture, and a blank line.
                writer.Write(Program.CmpName);
                writer.WriteLine();
                writer.Write(title);
                writer.WriteLine();
                writer.Write("" );
                writer.WriteLine();
                writer.Write("Sr No.," );
                writer.Write("Account       ," );
                writer.Write("Amount    ,");
                writer.Write(F1 + ",");
                writer.Write(F2 + ",");
                writer.Write(F3 + ",");
                writer.Write(F4 + ",");
                writer.Write(F5 + ",");
                writer.Write(F6 + ",");

                writer.WriteLine();

                int intT1 = 0, intT2 = 0, intT3 = 0, intT4 = 0, intT5 = 0, intT6 = 0;

                // Thresholds are parsed to ints for bucketing. A non-numeric value throws
                // FormatException, which ends the run with the file only partly written and no
                // mail sent.
                intT1 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T1", "0"));
                intT2 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T2", "0"));
                intT3 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T3", "0"));
                intT4 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T4", "0"));
                intT5 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T5", "0"));
                intT6 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T6", "0"));



                // TotalAmt is a signed running total, where a debit sign adds and any other sign
                // subtracts. Chrg21 to Chrg26 total the six bucket columns across all accounts.
                double TotalAmt = 0, Chrg21 = 0, Chrg22 = 0, Chrg23 = 0, Chrg24 = 0, Chrg25 = 0, Chrg26 = 0, Chrg19 = 0;
                for (int ii = 0; ii < dtAgeingReport.Rows.Count; ii++)
                {                    

                    // A new row object is created for each account, so bucket amounts from one
                    // account are never added to the next.
                    rpt_invoice objMasters = new rpt_invoice();
                    string ChrgPaid = "";
                    double ClsAmount = 0, OnAccAmount = 0;

                    // Convert.ToInt32 makes the account id an int, and that int is what goes into
                    // the invoice query text.
                    objMasters.CustomerId__IM_CustId = Convert.ToInt32(dtAgeingReport.Rows[ii]["AM_AccID"].ToString());
                    objMasters.CustomerName__IM_CustName = dtAgeingReport.Rows[ii]["Am_AccName"].ToString();
                    objMasters.Note3__IM_Note3 = DBName.ToString();

                    // Database nulls come back as DBNull, whose ToString is empty, so a missing
                    // closing amount or on-account sum stays 0.
                    if (dtAgeingReport.Rows[ii]["AB_Closing"] != null && dtAgeingReport.Rows[ii]["AB_Closing"].ToString() != "")
                    {
                        ClsAmount = Convert.ToDouble(dtAgeingReport.Rows[ii]["AB_Closing"].ToString());
                    }

                    // The closing sign is compared with "C" and "D" further down. Any other value,
                    // including empty, skips both offset blocks.
                    if (dtAgeingReport.Rows[ii]["AB_ClosingSign"] != null && dtAgeingReport.Rows[ii]["AB_ClosingSign"].ToString() != "")
                    {
                        ChrgPaid = dtAgeingReport.Rows[ii]["AB_ClosingSign"].ToString();
                    }
                    else
                    {
                        ChrgPaid = dtAgeingReport.Rows[ii]["AB_ClosingSign"].ToString();
                    }

                    if (dtAgeingReport.Rows[ii]["OnAccAmount"] != null && dtAgeingReport.Rows[ii]["OnAccAmount"].ToString() != "")
                    {
                        OnAccAmount = Convert.ToDouble(dtAgeingReport.Rows[ii]["OnAccAmount"].ToString());
                    }

                    // The row object's delivery fields carry the closing amount and its sign. Its
                    // packing fields later carry the offset and its flag.
                    objMasters.DeliveryCharges__IM_DeliveryCharges = ClsAmount;
                    objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag = ChrgPaid;
                    #region --- Ageing ---
                    // PendingAmt is the bill amount less the GrAmt and NetAMT columns, with nulls
                    // counted as 0. For example, a bill of 1000 with GrAmt 100 and NetAMT 300
                    // leaves 600.
                    string Sql_Pending = " select  IM_Id,IM_InvNo,IM_InvoiceNo,IM_Date,IM_CustId,IM_BillAmt,IM_GrAmt,IM_NetAMT,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt, " + Environment.NewLine;


                    // In DueDate mode DAYS counts from the invoice date plus IM_PymtDays, and
                    // otherwise from the invoice date. Either way it ends at IM_RcvdDate, or at
                    // today when that is null. An unreceived invoice with 30 payment days and 45
                    // days old gives DAYS 15 in DueDate mode and 45 otherwise. An invoice not yet
                    // due gives a negative DAYS.
                    if (DateType == "DueDate")
                    {
                        Sql_Pending = Sql_Pending + " DATEDIFF(ifnull(M.IM_RcvdDate,'" + dtpDate.ToString("yyyy-MM-dd") + "'), date_Add(M.IM_Date,interval ifnull(M.IM_PymtDays,0) day)) DAYS  " + Environment.NewLine;
                    }
                    else
                    {
                       Sql_Pending =Sql_Pending  + " DATEDIFF(ifnull(M.IM_RcvdDate,'" + dtpDate.ToString("yyyy-MM-dd") + "'),  M.IM_Date ) DAYS  " + Environment.NewLine;
                    }

                    // The unqualified invoice_master resolves in cn's current database. SR and AC
                    // prefixes are left out, and only invoices dated up to today with a positive
                    // pending amount are returned.
                    Sql_Pending = Sql_Pending +  " from  invoice_master M " + Environment.NewLine;
                    Sql_Pending = Sql_Pending + " WHERE   IM_Prefix not in ('SR','AC')  " + Environment.NewLine;
                    Sql_Pending = Sql_Pending + " and M.IM_CustId = " + objMasters.CustomerId__IM_CustId;
                    Sql_Pending = Sql_Pending + " and date(M.IM_Date) <= '" + dtpDate.ToString("yyyy-MM-dd") + "' ";
                    Sql_Pending = Sql_Pending + " and (M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) > 0";
                    // Newest invoices come first. The order doesn't change the bucket sums.
                    Sql_Pending = Sql_Pending + " order by  M.IM_Date desc " + Environment.NewLine;

                    DataTable dt4 = new DataTable();

                    //  for Fill Acc Receivable
                  
                        MySqlDataAdapter adp1 = new MySqlDataAdapter(Sql_Pending, cn);
                        // One query per account, run on the shared cn.
                        adp1.Fill(dt4);
                    

                    int ledDysDff = 0;
                    double PendAmt = 0;

                  
                        // Each invoice goes into the first bucket its DAYS fits, and continue
                        // skips the later tests. With T1=30, T2=60, T3=90 and T4 to T6 at 0: DAYS
                        // 20 or a negative value goes to bucket 1, 45 to bucket 2, 75 to bucket 3
                        // and 120 to bucket 4. An unset threshold after a set one acts as an
                        // open-ended bucket. With T1 at 0 every invoice goes to bucket 1. When all
                        // six are set, an invoice older than T6 passes every test and is added to
                        // no bucket.
                        for (int i = 0; i < dt4.Rows.Count; i++)
                        {

                            ledDysDff = 0;
                        PendAmt = 0;

                        if (dt4.Rows[i]["PendingAmt"] != null && dt4.Rows[i]["PendingAmt"].ToString() != "")
                            {
                                PendAmt = Convert.ToDouble(dt4.Rows[i]["PendingAmt"].ToString());
                            }

                            if (dt4.Rows[i]["DAYS"] != null && dt4.Rows[i]["DAYS"].ToString() != "")
                            {
                            ledDysDff = Convert.ToInt32(dt4.Rows[i]["DAYS"].ToString());
                            }


                            // Invoice number, date and on-account amount are overwritten for every
                            // invoice, so only the last invoice's values remain on the row object.
                            objMasters.InvoiceNumber__IM_InvoiceNo = (dt4.Rows[i]["IM_InvoiceNo"].ToString());
                            objMasters.Date__IM_Date = Convert.ToDateTime(dt4.Rows[i]["IM_Date"].ToString());
                            objMasters.PackinCharges__IM_PackingCharges = OnAccAmount;

                if (intT1 > 0)
                            {
                                if (ledDysDff <= intT1)
                                {
                                    objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt + PendAmt;
                                continue;
                            }
                            if (intT2 > 0)
                            {
                                if (ledDysDff > intT1 && ledDysDff <= intT2)
                                {
                                    objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT1 > 0)
                                {
                                    objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT3 > 0)
                            {
                                if (ledDysDff > intT2 && ledDysDff <= intT3)
                                {
                                    objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT2 > 0)
                                {
                                    objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT4 > 0)
                            {
                                if (ledDysDff > intT3 && ledDysDff <= intT4)
                                {
                                    objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT3 > 0)
                                {
                                    objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT5 > 0)
                            {
                                if (ledDysDff > intT4 && ledDysDff <= intT5)
                                {
                                    objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT4 > 0)
                                {
                                    objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT6 > 0)
                            {
                                if (ledDysDff > intT5 && ledDysDff <= intT6)
                                {
                                    objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT5 > 0)
                                {
                                    objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt + PendAmt;
                                    continue;
                                }
                            }


                        }

                        #endregion

                        // Chrg9 is the bucket total before the balance offset. It is recomputed
                        // after the offset and printed as the Amount column.
                        objMasters.Chrg9Amt__IM_Chrg9Amt = (objMasters.Chrg1Amt__IM_Chrg1Amt +
               objMasters.Chrg2Amt__IM_Chrg2Amt + objMasters.Chrg3Amt__IM_Chrg3Amt +
               objMasters.Chrg4Amt__IM_Chrg4Amt + objMasters.Chrg5Amt__IM_Chrg5Amt + objMasters.Chrg6Amt__IM_Chrg6Amt);

                        // The difference between the bucket total and the closing balance becomes
                        // PackinCharges, with a flag for its direction. For sign D with a closing
                        // of 800 and buckets totalling 1000, the difference is 200 with flag C.
                        // With a closing of 1200 it would be 200 with flag D. For sign C the
                        // closing amount is added instead of subtracted.
                        if (objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            objMasters.PackinCharges__IM_PackingCharges = objMasters.Chrg9Amt__IM_Chrg9Amt + objMasters.DeliveryCharges__IM_DeliveryCharges;
                            objMasters.PackingPaidFlag__IM_PackingPaidFlag = "D";

                            if (objMasters.PackinCharges__IM_PackingCharges < 0)
                            {
                                objMasters.PackinCharges__IM_PackingCharges = objMasters.PackinCharges__IM_PackingCharges * -1;
                                objMasters.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }

                        if (objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            objMasters.PackinCharges__IM_PackingCharges = objMasters.Chrg9Amt__IM_Chrg9Amt - objMasters.DeliveryCharges__IM_DeliveryCharges;
                            objMasters.PackingPaidFlag__IM_PackingPaidFlag = "C"; ;

                            if (objMasters.PackinCharges__IM_PackingCharges < 0)
                            {
                                objMasters.PackinCharges__IM_PackingCharges = objMasters.PackinCharges__IM_PackingCharges * -1;
                                objMasters.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }

                        double PackingAmt = 0;
                        PackingAmt = objMasters.PackinCharges__IM_PackingCharges;

                        // The difference is taken off the buckets oldest first, from bucket 6 down
                        // to bucket 1. When it covers a bucket, that bucket is zeroed and the rest
                        // carries on, whatever the flag. When it is smaller, it is subtracted from
                        // the bucket under flag C, or added under flag D, and the loop ends. With
                        // buckets of 300, 500 and 200 and a difference of 350 under flag C, bucket
                        // 3 goes to 0 and bucket 2 to 350, for a total of 650. Each pass either
                        // zeroes a positive bucket or sets the difference to 0, so there are at
                        // most seven passes.
                        while (PackingAmt > 0)
                        {
                            if (objMasters.Chrg6Amt__IM_Chrg6Amt > 0) // Date Diff more than T5
                            {
                                if (PackingAmt >= objMasters.Chrg6Amt__IM_Chrg6Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg6Amt__IM_Chrg6Amt;
                                    objMasters.Chrg6Amt__IM_Chrg6Amt = 0;
                                }
                                else
                                {
                                    //Packging Less Than there Amt
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }
                            else if (objMasters.Chrg5Amt__IM_Chrg5Amt > 0) // Date Diff more than T4
                            {
                                if (PackingAmt >= objMasters.Chrg5Amt__IM_Chrg5Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg5Amt__IM_Chrg5Amt;
                                    objMasters.Chrg5Amt__IM_Chrg5Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }

                            else if (objMasters.Chrg4Amt__IM_Chrg4Amt > 0) // Date Diff more than T3
                            {
                                if (PackingAmt >= objMasters.Chrg4Amt__IM_Chrg4Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg4Amt__IM_Chrg4Amt;
                                    objMasters.Chrg4Amt__IM_Chrg4Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }

                            else if (objMasters.Chrg3Amt__IM_Chrg3Amt > 0) // Date Diff more than T2
                            {
                                if (PackingAmt >= objMasters.Chrg3Amt__IM_Chrg3Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg3Amt__IM_Chrg3Amt;
                                    objMasters.Chrg3Amt__IM_Chrg3Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }
                            else if (objMasters.Chrg2Amt__IM_Chrg2Amt > 0) // Date Diff more than T1
                            {
                                if (PackingAmt >= objMasters.Chrg2Amt__IM_Chrg2Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg2Amt__IM_Chrg2Amt;
                                    objMasters.Chrg2Amt__IM_Chrg2Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt - PackingAmt;
                                    }
                                    PackingAmt = 0;
                                }
                            }
                            else if (objMasters.Chrg1Amt__IM_Chrg1Amt > 0) // Date Diff less than T1
                            {
                                if (PackingAmt >= objMasters.Chrg1Amt__IM_Chrg1Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg1Amt__IM_Chrg1Amt;
                                    objMasters.Chrg1Amt__IM_Chrg1Amt = 0;
                                }
                                else
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt - PackingAmt;
                                    }
                                    PackingAmt = 0;
                                }
                            }
                            else
                            {
                                objMasters.PackinCharges__IM_PackingCharges = PackingAmt;
                                PackingAmt = 0;
                            }
                            objMasters.PackinCharges__IM_PackingCharges = PackingAmt;
                        }


                        objMasters.Chrg9Amt__IM_Chrg9Amt = (objMasters.Chrg1Amt__IM_Chrg1Amt +
             objMasters.Chrg2Amt__IM_Chrg2Amt + objMasters.Chrg3Amt__IM_Chrg3Amt +
             objMasters.Chrg4Amt__IM_Chrg4Amt + objMasters.Chrg5Amt__IM_Chrg5Amt + objMasters.Chrg6Amt__IM_Chrg6Amt);

                    // ii + 1 gives a Sr No. that starts at 1.
                    writer.Write((ii + 1) + ",");
                    // Commas in the name become spaces, so the name stays a single CSV field and
                    // the columns stay aligned.
                    if (objMasters.CustomerName__IM_CustName.Contains(","))
                    {
                        objMasters.CustomerName__IM_CustName = objMasters.CustomerName__IM_CustName.Replace(",", " ");
                    }
                    writer.Write(objMasters.CustomerName__IM_CustName + ",");
                    // The Amount column is the bucket total after the offset.
                    writer.Write((objMasters.Chrg9Amt__IM_Chrg9Amt) + ",");

                    // Accounts with a debit sign add their Amount to the footer total and all
                    // others subtract it, so TotalAmt is a net figure.
                    if (objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                    {
                        TotalAmt = TotalAmt + objMasters.Chrg9Amt__IM_Chrg9Amt;
                    }
                    else
                    {
                        TotalAmt = TotalAmt - objMasters.Chrg9Amt__IM_Chrg9Amt;
                    }

                    writer.Write(objMasters.Chrg1Amt__IM_Chrg1Amt + ",");
                    writer.Write(objMasters.Chrg2Amt__IM_Chrg2Amt + ",");
                    writer.Write(objMasters.Chrg3Amt__IM_Chrg3Amt + ",");
                    writer.Write(objMasters.Chrg4Amt__IM_Chrg4Amt + ",");
                    writer.Write(objMasters.Chrg5Amt__IM_Chrg5Amt + ",");
                    writer.Write(objMasters.Chrg6Amt__IM_Chrg6Amt + ",");
                    writer.WriteLine();


                    // Only positive first-bucket amounts enter the first column's total, while
                    // buckets 2 to 6 are summed whatever their sign.
                    if (objMasters.Chrg1Amt__IM_Chrg1Amt > 0)
                    {
                        Chrg21 = Chrg21 + objMasters.Chrg1Amt__IM_Chrg1Amt;
                    }
                    Chrg22 = Chrg22 + objMasters.Chrg2Amt__IM_Chrg2Amt;
                    Chrg23 = Chrg23 + objMasters.Chrg3Amt__IM_Chrg3Amt;
                    Chrg24 = Chrg24 + objMasters.Chrg4Amt__IM_Chrg4Amt;
                    Chrg25 = Chrg25 + objMasters.Chrg5Amt__IM_Chrg5Amt;
                    Chrg26 = Chrg26 + objMasters.Chrg6Amt__IM_Chrg6Amt;

            }

                // Footer row: two blank cells under Sr No. and Account, then the net total and the
                // six column totals.
                writer.Write(" ,");
                writer.Write(" ,");
                writer.Write(TotalAmt + ",");
                writer.Write(Chrg21 + ",");
                writer.Write(Chrg22 + ",");
                writer.Write(Chrg23 + ",");
                writer.Write(Chrg24 + ",");
                writer.Write(Chrg25 + ",");
                writer.Write(Chrg26 + ",");
                writer.WriteLine();

            }
                // These lines run after the using block, so the file is closed and complete before
                // it is mailed.
                objLog.WriteFormLog("###### Run Fill CSV :  End" + Environment.NewLine);
                objLog.WriteFormLog("###### File Save" + Environment.NewLine);

            // Send Email
            Send_Email(FullPath, Program.ToEmail);
            // A second copy goes to a fixed address, and each send opens the file again for its
            // attachment.
            Send_Email(FullPath, "reports@mail.example");
        }

        /// <summary>
        /// Writes a .csv file in AgeingReport with the same layout as CSV, using no Excel objects.
        /// It differs from CSV in three ways: DAYS is always measured from the due date whatever
        /// DateType says, first-bucket amounts enter the footer whatever their sign, and no mail is
        /// sent. Nothing is caught here, so any exception reaches the caller.
        /// </summary>
        public void Excel()
        {
            DateTime dtpDate = DateTime.Now;

            string T1 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T1", "0");
            string T2 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T2", "0");
            string T3 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T3", "0");
            string T4 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T4", "0");
            string T5 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T5", "0");
            string T6 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T6", "0");


            // Lables 

            string F1 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F1", "0");
            string F2 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F2", "0");
            string F3 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F3", "0");
            string F4 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F4", "0");
            string F5 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F5", "0");
            string F6 = INIAccess.INIRead(CompanyIni, "AgeingDays", "F6", "0");

            if (T1 != "0")
            {
                F1 = "<=" + T1;
            }
            else if (F1 != "0")
            {
                F1 = F1 + "&Above";
            }
            else
            {
                F1 = "DueDays";
            }

            if (T2 != "0")
            {
                F2 = F2 + "-" + T2;
            }
            else if (F2 != "0")
            {
                F2 = F2 + "&Above";
            }

            if (T3 != "0")
            {
                F3 = F3 + "-" + T3;
            }
            else if (F3 != "0")
            {
                F3 = F3 + "&Above";
            }

            if (T4 != "0")
            {
                F4 = F4 + "-" + T4;
            }
            else if (F4 != "0")
            {
                F4 = F4 + "&Above";
            }

            if (T5 != "0")
            {
                F5 = F5 + "-" + T5;
            }
            else if (F5 != "0")
            {
                F5 = F5 + "&Above";
            }

            if (T6 != "0")
            {
                F6 = F6 + "-" + T6;
            }
            else if (F6 != "0")
            {
                F6 = F6 + "&Above";
            }

            string NewPath = AppDomain.CurrentDomain.BaseDirectory + "\\AgeingReport\\";

            if (!Directory.Exists(NewPath))
            {
                Directory.CreateDirectory(NewPath);
            }

            string title = "DEBTORS AGING ANALISYS REPORT  AS ON DATE : " + System.DateTime.Now.ToShortDateString();
            string DateTime1 = "", YourFileName = "",FullPath;

            DateTime1 = System.DateTime.Now.Date.Year + "-" + System.DateTime.Now.Date.Month.ToString("00") + "-" + System.DateTime.Now.Date.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + "-" + System.DateTime.Now.Minute.ToString("00") + "-" + System.DateTime.Now.Second.ToString("00");
            YourFileName = DateTime1 + ".csv";

            FullPath = NewPath + YourFileName;

            DataTable dtAgeingReport = new DataTable();
            // As in CSV, this call assigns cn for the invoice queries below.
            dtAgeingReport = ReadAmt_Ageing_Common_csv();
            
            // The preamble, header and row layout match CSV line for line.
            using (var writer = new StreamWriter(FullPath))
            {
                writer.Write(Program.CmpName);
                writer.WriteLine();
                writer.Write(title);
                writer.WriteLine();
                writer.Write("" );
                writer.WriteLine();
                writer.Write("Sr No.," );
                writer.Write("Account       ," );
                writer.Write("Amount    ,");
                writer.Write(F1 + ",");
                writer.Write(F2 + ",");
                writer.Write(F3 + ",");
                writer.Write(F4 + ",");
                writer.Write(F5 + ",");
                writer.Write(F6 + ",");

                writer.WriteLine();

                int intT1 = 0, intT2 = 0, intT3 = 0, intT4 = 0, intT5 = 0, intT6 = 0;

                intT1 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T1", "0"));
                intT2 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T2", "0"));
                intT3 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T3", "0"));
                intT4 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T4", "0"));
                intT5 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T5", "0"));
                intT6 = int.Parse(INIAccess.INIRead(CompanyIni, "AgeingDays", "T6", "0"));



                double TotalAmt = 0, Chrg21 = 0, Chrg22 = 0, Chrg23 = 0, Chrg24 = 0, Chrg25 = 0, Chrg26 = 0, Chrg19 = 0;
                for (int ii = 0; ii < dtAgeingReport.Rows.Count; ii++)
                {
                        rpt_invoice objMasters = new rpt_invoice();
                    string ChrgPaid = "";
                    double ClsAmount = 0, OnAccAmount = 0;

                    objMasters.CustomerId__IM_CustId = Convert.ToInt32(dtAgeingReport.Rows[ii]["AM_AccID"].ToString());
                    objMasters.CustomerName__IM_CustName = dtAgeingReport.Rows[ii]["Am_AccName"].ToString();
                    objMasters.Note3__IM_Note3 = DBName.ToString();

                    if (dtAgeingReport.Rows[ii]["AB_Closing"] != null && dtAgeingReport.Rows[ii]["AB_Closing"].ToString() != "")
                    {
                        ClsAmount = Convert.ToDouble(dtAgeingReport.Rows[ii]["AB_Closing"].ToString());
                    }

                    if (dtAgeingReport.Rows[ii]["AB_ClosingSign"] != null && dtAgeingReport.Rows[ii]["AB_ClosingSign"].ToString() != "")
                    {
                        ChrgPaid = dtAgeingReport.Rows[ii]["AB_ClosingSign"].ToString();
                    }
                    else
                    {
                        ChrgPaid = dtAgeingReport.Rows[ii]["AB_ClosingSign"].ToString();
                    }

                    if (dtAgeingReport.Rows[ii]["OnAccAmount"] != null && dtAgeingReport.Rows[ii]["OnAccAmount"].ToString() != "")
                    {
                        OnAccAmount = Convert.ToDouble(dtAgeingReport.Rows[ii]["OnAccAmount"].ToString());
                    }

                    objMasters.DeliveryCharges__IM_DeliveryCharges = ClsAmount;
                    objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag = ChrgPaid;
                    #region --- Ageing ---
                    string Sql_Pending = " select  IM_Id,IM_InvNo,IM_InvoiceNo,IM_Date,IM_CustId,IM_BillAmt,IM_GrAmt,IM_NetAMT,(M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) PendingAmt, " + Environment.NewLine;
                    // Always the due-date formula: the invoice date plus IM_PymtDays, counted up
                    // to the received date or to today.
                    Sql_Pending = Sql_Pending + " DATEDIFF(ifnull(M.IM_RcvdDate,'" + dtpDate.ToString("yyyy-MM-dd") + "'), date_Add(M.IM_Date,interval ifnull(M.IM_PymtDays,0) day)) DAYS  " + Environment.NewLine;
                    Sql_Pending = Sql_Pending + " from  invoice_master M " + Environment.NewLine;
                    Sql_Pending = Sql_Pending + " WHERE   IM_Prefix not in ('SR','AC')  " + Environment.NewLine;
                    Sql_Pending = Sql_Pending + " and M.IM_CustId = " + objMasters.CustomerId__IM_CustId;
                    Sql_Pending = Sql_Pending + " and date(M.IM_Date) <= '" + dtpDate.ToString("yyyy-MM-dd") + "' ";
                    Sql_Pending = Sql_Pending + " and (M.IM_BillAmt - (IFNULL(M.IM_GrAmt,0)+IFNULL(M.IM_NetAMT,0))) > 0";
                    Sql_Pending = Sql_Pending + " order by  M.IM_Date desc " + Environment.NewLine;

                    DataTable dt4 = new DataTable();

                    //  for Fill Acc Receivable
                  
                        MySqlDataAdapter adp1 = new MySqlDataAdapter(Sql_Pending, cn);
                        adp1.Fill(dt4);
                    

                    int ledDysDff = 0;
                    double PendAmt = 0;
                  
                        // Same bucketing as CSV: the first fitting bucket wins, and an unset
                        // threshold after a set one is the open-ended bucket.
                        for (int i = 0; i < dt4.Rows.Count; i++)
                        {

                            ledDysDff = 0;
                        PendAmt = 0;

                        if (dt4.Rows[i]["PendingAmt"] != null && dt4.Rows[i]["PendingAmt"].ToString() != "")
                            {
                                PendAmt = Convert.ToDouble(dt4.Rows[i]["PendingAmt"].ToString());
                            }

                            if (dt4.Rows[i]["DAYS"] != null && dt4.Rows[i]["DAYS"].ToString() != "")
                            {
                            ledDysDff = Convert.ToInt32(dt4.Rows[i]["DAYS"].ToString());
                            }


                            objMasters.InvoiceNumber__IM_InvoiceNo = (dt4.Rows[i]["IM_InvoiceNo"].ToString());
                            objMasters.Date__IM_Date = Convert.ToDateTime(dt4.Rows[i]["IM_Date"].ToString());
                            objMasters.PackinCharges__IM_PackingCharges = OnAccAmount;

                            if (intT1 > 0)
                            {
                                if (ledDysDff <= intT1)
                                {
                                    objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt + PendAmt;
                                continue;
                            }
                            if (intT2 > 0)
                            {
                                if (ledDysDff > intT1 && ledDysDff <= intT2)
                                {
                                    objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT1 > 0)
                                {
                                    objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT3 > 0)
                            {
                                if (ledDysDff > intT2 && ledDysDff <= intT3)
                                {
                                    objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT2 > 0)
                                {
                                    objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT4 > 0)
                            {
                                if (ledDysDff > intT3 && ledDysDff <= intT4)
                                {
                                    objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT3 > 0)
                                {
                                    objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT5 > 0)
                            {
                                if (ledDysDff > intT4 && ledDysDff <= intT5)
                                {
                                    objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT4 > 0)
                                {
                                    objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt + PendAmt;
                                    continue;
                                }
                            }

                            if (intT6 > 0)
                            {
                                if (ledDysDff > intT5 && ledDysDff <= intT6)
                                {
                                    objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt + PendAmt;
                                    continue;
                                }
                            }
                            else
                            {
                                if (intT5 > 0)
                                {
                                    objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt + PendAmt;
                                    continue;
                                }
                            }


                        }

                        #endregion

                        objMasters.Chrg9Amt__IM_Chrg9Amt = (objMasters.Chrg1Amt__IM_Chrg1Amt +
               objMasters.Chrg2Amt__IM_Chrg2Amt + objMasters.Chrg3Amt__IM_Chrg3Amt +
               objMasters.Chrg4Amt__IM_Chrg4Amt + objMasters.Chrg5Amt__IM_Chrg5Amt + objMasters.Chrg6Amt__IM_Chrg6Amt);

                        // Same offset as CSV: the gap between the bucket total and the closing
                        // balance, with a C or D flag for its direction.
                        if (objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag == "C")
                        {
                            objMasters.PackinCharges__IM_PackingCharges = objMasters.Chrg9Amt__IM_Chrg9Amt + objMasters.DeliveryCharges__IM_DeliveryCharges;
                            objMasters.PackingPaidFlag__IM_PackingPaidFlag = "D";

                            if (objMasters.PackinCharges__IM_PackingCharges < 0)
                            {
                                objMasters.PackinCharges__IM_PackingCharges = objMasters.PackinCharges__IM_PackingCharges * -1;
                                objMasters.PackingPaidFlag__IM_PackingPaidFlag = "C";
                            }
                        }

                        if (objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                        {
                            objMasters.PackinCharges__IM_PackingCharges = objMasters.Chrg9Amt__IM_Chrg9Amt - objMasters.DeliveryCharges__IM_DeliveryCharges;
                            objMasters.PackingPaidFlag__IM_PackingPaidFlag = "C"; ;

                            if (objMasters.PackinCharges__IM_PackingCharges < 0)
                            {
                                objMasters.PackinCharges__IM_PackingCharges = objMasters.PackinCharges__IM_PackingCharges * -1;
                                objMasters.PackingPaidFlag__IM_PackingPaidFlag = "D";
                            }
                        }

                        double PackingAmt = 0;
                        PackingAmt = objMasters.PackinCharges__IM_PackingCharges;

                        // Same oldest-first offset loop as CSV, with at most seven passes.
                        while (PackingAmt > 0)
                        {
                            if (objMasters.Chrg6Amt__IM_Chrg6Amt > 0) // Date Diff more than T5
                            {
                                if (PackingAmt >= objMasters.Chrg6Amt__IM_Chrg6Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg6Amt__IM_Chrg6Amt;
                                    objMasters.Chrg6Amt__IM_Chrg6Amt = 0;
                                }
                                else
                                {
                                    //Packging Less Than there Amt
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg6Amt__IM_Chrg6Amt = objMasters.Chrg6Amt__IM_Chrg6Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }
                            else if (objMasters.Chrg5Amt__IM_Chrg5Amt > 0) // Date Diff more than T4
                            {
                                if (PackingAmt >= objMasters.Chrg5Amt__IM_Chrg5Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg5Amt__IM_Chrg5Amt;
                                    objMasters.Chrg5Amt__IM_Chrg5Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg5Amt__IM_Chrg5Amt = objMasters.Chrg5Amt__IM_Chrg5Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }

                            else if (objMasters.Chrg4Amt__IM_Chrg4Amt > 0) // Date Diff more than T3
                            {
                                if (PackingAmt >= objMasters.Chrg4Amt__IM_Chrg4Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg4Amt__IM_Chrg4Amt;
                                    objMasters.Chrg4Amt__IM_Chrg4Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg4Amt__IM_Chrg4Amt = objMasters.Chrg4Amt__IM_Chrg4Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }

                            else if (objMasters.Chrg3Amt__IM_Chrg3Amt > 0) // Date Diff more than T2
                            {
                                if (PackingAmt >= objMasters.Chrg3Amt__IM_Chrg3Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg3Amt__IM_Chrg3Amt;
                                    objMasters.Chrg3Amt__IM_Chrg3Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg3Amt__IM_Chrg3Amt = objMasters.Chrg3Amt__IM_Chrg3Amt - PackingAmt;
                                    }

                                    PackingAmt = 0;
                                }
                            }
                            else if (objMasters.Chrg2Amt__IM_Chrg2Amt > 0) // Date Diff more than T1
                            {
                                if (PackingAmt >= objMasters.Chrg2Amt__IM_Chrg2Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg2Amt__IM_Chrg2Amt;
                                    objMasters.Chrg2Amt__IM_Chrg2Amt = 0;
                                }
                                else                     //Packging Less Than there Amt
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg2Amt__IM_Chrg2Amt = objMasters.Chrg2Amt__IM_Chrg2Amt - PackingAmt;
                                    }
                                    PackingAmt = 0;
                                }
                            }
                            else if (objMasters.Chrg1Amt__IM_Chrg1Amt > 0) // Date Diff less than T1
                            {
                                if (PackingAmt >= objMasters.Chrg1Amt__IM_Chrg1Amt) // Packging More than there Amt
                                {
                                    PackingAmt = PackingAmt - objMasters.Chrg1Amt__IM_Chrg1Amt;
                                    objMasters.Chrg1Amt__IM_Chrg1Amt = 0;
                                }
                                else
                                {
                                    if (objMasters.PackingPaidFlag__IM_PackingPaidFlag == "D")
                                    {
                                        objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt + PackingAmt;
                                    }
                                    else
                                    {
                                        objMasters.Chrg1Amt__IM_Chrg1Amt = objMasters.Chrg1Amt__IM_Chrg1Amt - PackingAmt;
                                    }
                                    PackingAmt = 0;
                                }
                            }
                            else
                            {
                                objMasters.PackinCharges__IM_PackingCharges = PackingAmt;
                                PackingAmt = 0;
                            }
                            objMasters.PackinCharges__IM_PackingCharges = PackingAmt;
                        }


                        objMasters.Chrg9Amt__IM_Chrg9Amt = (objMasters.Chrg1Amt__IM_Chrg1Amt +
             objMasters.Chrg2Amt__IM_Chrg2Amt + objMasters.Chrg3Amt__IM_Chrg3Amt +
             objMasters.Chrg4Amt__IM_Chrg4Amt + objMasters.Chrg5Amt__IM_Chrg5Amt + objMasters.Chrg6Amt__IM_Chrg6Amt);

                    writer.Write((ii + 1) + ",");
                    if (objMasters.CustomerName__IM_CustName.Contains(","))
                    {
                        objMasters.CustomerName__IM_CustName = objMasters.CustomerName__IM_CustName.Replace(",", " ");
                    }
                    writer.Write(objMasters.CustomerName__IM_CustName + ",");
                    writer.Write((objMasters.Chrg9Amt__IM_Chrg9Amt) + ",");

                    if (objMasters.DeliveryPaidFlag__IM_DeliveryPaidFlag == "D")
                    {
                        TotalAmt = TotalAmt + objMasters.Chrg9Amt__IM_Chrg9Amt;
                    }
                    else
                    {
                        TotalAmt = TotalAmt - objMasters.Chrg9Amt__IM_Chrg9Amt;
                    }

                    writer.Write(objMasters.Chrg1Amt__IM_Chrg1Amt + ",");
                    writer.Write(objMasters.Chrg2Amt__IM_Chrg2Amt + ",");
                    writer.Write(objMasters.Chrg3Amt__IM_Chrg3Amt + ",");
                    writer.Write(objMasters.Chrg4Amt__IM_Chrg4Amt + ",");
                    writer.Write(objMasters.Chrg5Amt__IM_Chrg5Amt + ",");
                    writer.Write(objMasters.Chrg6Amt__IM_Chrg6Amt + ",");
                    writer.WriteLine();


                    // Unlike CSV, first-bucket amounts are added to the footer whatever their
                    // sign.
                    Chrg21 = Chrg21 + objMasters.Chrg1Amt__IM_Chrg1Amt;
                    Chrg22 = Chrg22 + objMasters.Chrg2Amt__IM_Chrg2Amt;
                    Chrg23 = Chrg23 + objMasters.Chrg3Amt__IM_Chrg3Amt;
                    Chrg24 = Chrg24 + objMasters.Chrg4Amt__IM_Chrg4Amt;
                    Chrg25 = Chrg25 + objMasters.Chrg5Amt__IM_Chrg5Amt;
                    Chrg26 = Chrg26 + objMasters.Chrg6Amt__IM_Chrg6Amt;
                    
                }

                writer.Write(" ,");
                writer.Write(" ,");
                writer.Write(TotalAmt + ",");
                writer.Write(Chrg21 + ",");
                writer.Write(Chrg22 + ",");
                writer.Write(Chrg23 + ",");
                writer.Write(Chrg24 + ",");
                writer.Write(Chrg25 + ",");
                writer.Write(Chrg26 + ",");
                writer.WriteLine();
                
            }


        }

        /// <summary>
        /// Fetches the account rows for the report and leaves cn assigned for the caller's invoice
        /// queries. Returns the filled table, which may be empty, or null after logging any
        /// exception. CSV treats a null as a reason to stop.
        /// </summary>
        public DataTable ReadAmt_Ageing_Common_csv()
        {
            try
            {
                objLog.WriteFormLog("###### ~ Call :  ReadAmt_Ageing_Common_csv   Start" + Environment.NewLine);

                string T1 = "";
                string T2 = "";
                string T3 = "";
                string T4 = "";
                string T5 = "";
                string T6 = "";


                T1 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T1", "0");
                T2 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T2", "0");
                T3 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T3", "0");
                T4 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T4", "0");
                T5 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T5", "0");
                T6 = INIAccess.INIRead(CompanyIni, "AgeingDays", "T6", "0");


                DateTime dtpDate = DateTime.Now;
                // Same group expansion as ReadAmt_Ageing_Common: both INI keys are joined, split
                // on commas and bound as one parameter each.
                string strcustgrp = INIAccess.INIRead(objCmp.CompanyINI, "Global", "GrpCustomer", "0").ToString();
                string strhastgrp = INIAccess.INIRead(objCmp.CompanyINI, "Global", "GrpHaste", "0").ToString();
                string G_Grp = strcustgrp.ToString() + "," + strhastgrp.ToString();

                string[] GrpList = G_Grp.Split(',');
                string GrpParams = "";
                for (int g = 0; g < GrpList.Length; g++)
                {
                    GrpParams += (g > 0 ? "," : "") + "@Grp" + g;
                }

                string RptCategory = "I";

                string strBilldate = dtpDate.ToString("yyyy-MM-dd");
                string S_ReceiptVoucher = DBName + ".Invoice_master",
                SR_PrefixNo = "'RCPT','SR'";

                S_ReceiptVoucher = DBName + ".Invoice_master";

                SR_PrefixNo = "'RCPT','SR'";



                // Same query as ReadAmt_Ageing_Common, except that the tables have no DBName
                // prefix, so they resolve in the database cn is connected to.
                string sql = " select * from ( ";
                sql += " Select AB.AB_Closing,AB.AB_ClosingSign,AM_AccID,Am_AccName ";

                sql += " from  account_master AM, Reference R, Account_Detail AD , Account_Balance AB ";
                sql += " where R.R_type = '" + RptCategory + "' and R.R_AccId = AM.AM_AccId and R.R_Clear != 'T' ";
                sql += " and AD.AD_AccId = AM.AM_AccId and AM.AM_AccId = AB.AB_AccId and AB.AB_Year = @Year";
                sql += " and  AM_GrpNo in (" + GrpParams + ") ";
                sql += "  and AM_DeleteFlag != 'T' ";
                sql += " group by R.R_AccId  ) A ";

                sql += " left join ";
                sql += " ( select sum(V_OnAccAmt) OnAccAmount,V_AccId from vouchers ";
                sql += " where  V_EntryType in (" + SR_PrefixNo + ") and V_Extra2 != 'T' ";
                sql += "  and date(V_Date) <= '" + dtpDate.ToString("yyyy-MM-dd") + "' ";
                sql += " and V_OnAccAmt > 0 group by V_AccId ";
                sql += " ) B on A.AM_Accid = B.V_AccId ";
                sql += " order by A.AM_AccName ";

                DataTable DTHastarwise = new DataTable();

                objLog.WriteFormLog("###### ~    Create a mysql coneection Start " + Environment.NewLine);
          

                // Replaces the shared cn. CSV and Excel depend on this happening before their
                // loops.
                cn = objCmp.ConnectForReader(0);

                objLog.WriteFormLog("###### ~    Create a mysql coneection  End" + Environment.NewLine);
                objLog.WriteFormLog("###### ~   Read Data Start " + Environment.NewLine);
                
                MySqlDataAdapter adp = new MySqlDataAdapter(sql, cn);
                adp.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                for (int g = 0; g < GrpList.Length; g++)
                {
                    adp.SelectCommand.Parameters.AddWithValue("@Grp" + g, GrpList[g].Trim());
                }
                adp.Fill(DTHastarwise);

                objLog.WriteFormLog("###### ~   Read Data End " + Environment.NewLine);
                // An empty table is returned as it is. CSV then writes a file with only the
                // preamble, the header and a zero footer, and still mails it.
                objLog.WriteFormLog("###### ~   Record Count is  " + DTHastarwise.Rows.Count + Environment.NewLine);


                objLog.WriteFormLog("###### ~ Call :  ReadAmt_Ageing_Common_csv   End" + Environment.NewLine);

                return DTHastarwise;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                objLog.WriteFormLog(LogMessage);
                return null;
            }
        }

        #endregion



    }
}
