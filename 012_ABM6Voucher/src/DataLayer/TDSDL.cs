/*
 * Stores and reads TDS vouchers, each kept as three rows of the vouchers table sharing one V_Id:
 * serial 1 for the worker account (credit), serial 2 for the TDS account (credit) and serial 9 for
 * the job work account (debit), plus one reference row of type 'T' for the worker amount. Save
 * clones the incoming TDSVoucher into those three rows and hands them to VoucherDL, then calls
 * Save_Toreference. Read and ReadAll rebuild TDSVoucher objects from the rows and call GetAmount
 * to total what has been received against each voucher. Every method opens its connection through
 * the shared Company object into the cn field, and every catch block builds the same message,
 * shows it in a message box and writes it to the exception log instead of rethrowing.
 */
#region Using .......
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using Weldano;
using ClassLibrary1;
using System.Reflection;
#endregion

namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// Data access for TDS vouchers; holds no per-voucher state between calls apart from the last
    /// connection and log message.
    /// </summary>
    public class TDSDL
    {
        #region All Global Member .......
        /// <summary>
        /// Supplies every connection through ConnectForReader and the CurrentYear used by the year
        /// filters.
        /// </summary>
        private Company objCmp;
        /// <summary>
        /// Overwritten by each method that queries, so it only ever holds the connection of the
        /// most recent call.
        /// </summary>
        private MySqlConnection cn;
        private ABM6_Global oGlobal;
        /// <summary>
        /// Issues record and global ids and saves or reads the individual voucher rows for a given
        /// serial number.
        /// </summary>
        private VoucherDL oVDL;
        /// <summary>
        /// Saves the reference rows and is passed on to the opening and closing balance update
        /// after a delete.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Reused by every catch block to hold the text that is both shown and logged.
        /// </summary>
        private string LogMessage = "";
        #endregion
        #region Constructor ........
        /// <summary>
        /// Both helpers are built here from the same Company and ABM6_Global kept by this class, so
        /// all three objects work against the same company.
        /// </summary>
        public TDSDL(Company ObjC, ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG); 
        }
        #endregion
        #region Save Record...
        /// <summary>
        /// Returns the V_Id under which the rows were written, or 0 when any step throws. With
        /// "New" fresh ids are drawn; with "Edit" the ids already on ojobwork are kept and the old
        /// TDS rows and type 'T' reference rows for that id are deleted first; any other flag keeps
        /// the ids and only inserts.
        /// </summary>
        public long Save(TDSVoucher ojobwork, string SaveFlag)
        {
            try
            {
                // The ids start as the ones carried by the voucher and are kept for every flag
                // except "New".
                long G_Id, D_RecId; int MacId;  

                // A TDSVoucher is treated as a Voucher here, since Clone below yields the Voucher
                // rows that VoucherDL saves.
                MacId = ojobwork.MacId__V_MacId;
                D_RecId = ojobwork.RecordId__V_RecId;
                G_Id = ojobwork.ID__V_Id;
                Voucher Stax;
                Voucher Sset;
                Voucher Sitem;

                // A new voucher takes the machine id from the global settings, the next "TDS"
                // record id for that machine and a global id built from that record id.
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    D_RecId = oVDL.GetRecId(MacId, "TDS");
                    G_Id = oVDL.GetId("G", System.Convert.ToInt64(D_RecId));
                    // The new ids are written back into ojobwork because Save_Toreference reads
                    // its ids from ojobwork, not from the local variables.
                    ojobwork.ID__V_Id = G_Id;
                    ojobwork.MacId__V_MacId = MacId;
                    ojobwork.RecordId__V_RecId = D_RecId;
                }
                //Worker Account
                Stax = ojobwork.Clone();
                // Clone copies the shared header fields (numbers, prefixes, remarks, user); only
                // the per-row fields are overwritten below.
                Stax.ID__V_Id = G_Id;
                Stax.MacId__V_MacId = MacId;
                Stax.RecordId__V_RecId = D_RecId;
                // Serial 1 is how ReadAll's A subquery and Read's first lookup find the worker
                // row, so the number must stay fixed.
                Stax.SerialNumber__V_SrNo = 1;
                Stax.EntryType__V_EntryType = "TDS";
                Stax.AccountId__V_AccId = ojobwork.WorkerAccountId;
                Stax.Amount__V_Amt = ojobwork.WorkerAmount;
                // The amount in words is recomputed from this row's own amount rather than copied
                // from the cloned voucher.
                Stax.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Stax.Amount__V_Amt,"");
                Stax.AmountSign__V_Sign = "C";
                Stax.RefType__V_RefType = "T";
                Stax.VoucherDate__V_Date = ojobwork.VoucherDate__V_Date;
                Stax.VchFlag__V_VchFlag = ojobwork.VchFlag__V_VchFlag;
                Stax.Year__V_Year = ojobwork.Year__V_Year; 


                //TDS account
                Sset = ojobwork.Clone();
                Sset.ID__V_Id = G_Id;
                Sset.MacId__V_MacId = MacId;
                Sset.RecordId__V_RecId = D_RecId;
                // Serial 2 marks the TDS row, picked by ReadAll's D subquery.
                Sset.SerialNumber__V_SrNo = 2;
                Sset.EntryType__V_EntryType = "TDS";
                Sset.AccountId__V_AccId = ojobwork.TDSAccountId;
                Sset.Amount__V_Amt = ojobwork.TDSAmount;
                Sset.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Sset.Amount__V_Amt, "");
                Sset.AmountSign__V_Sign = "C";
                Sset.RefType__V_RefType = "T";
                Sset.VoucherDate__V_Date = ojobwork.VoucherDate__V_Date;
                Sset.VchFlag__V_VchFlag = ojobwork.VchFlag__V_VchFlag;
                Sset.Year__V_Year = ojobwork.Year__V_Year; 

                //job work account
                Sitem = ojobwork.Clone();
                Sitem.ID__V_Id = G_Id;
                Sitem.MacId__V_MacId = MacId;
                Sitem.RecordId__V_RecId = D_RecId;
                // Serial 9 marks the job work row, picked by ReadAll's B subquery; it is the only
                // one of the three rows signed "D".
                Sitem.SerialNumber__V_SrNo = 9;
                Sitem.EntryType__V_EntryType = "TDS";
                Sitem.AccountId__V_AccId = ojobwork.jobworkAccountId;
                Sitem.Amount__V_Amt = ojobwork.jobworkAmount;
                Sitem.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(Sitem.Amount__V_Amt, "");
                Sitem.AmountSign__V_Sign = "D";
                Sitem.RefType__V_RefType = "T";
                Sitem.VoucherDate__V_Date = ojobwork.VoucherDate__V_Date;
                Sitem.Year__V_Year = ojobwork.Year__V_Year;
                Sitem.VchFlag__V_VchFlag = ojobwork.VchFlag__V_VchFlag;
                // On edit the old rows must be removed before the inserts below, because the new
                // rows reuse the same V_Id and serial numbers.
                if (SaveFlag == "Edit")
                {
                    // Removes every TDS entry row with this V_Id, whatever its serial number.
                    string str = "Delete from vouchers where V_Id=" + ojobwork.ID__V_Id + " and V_EntryType = 'TDS'";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(str, cn);
                    cmd.ExecuteNonQuery();

                    // Only reference rows whose R_Id is this voucher are removed; rows that point
                    // at it through R_RefId, which GetAmount counts as received, are kept.
                    str = "delete from reference where R_Id = " + ojobwork.ID__V_Id + " and R_Type = 'T' ";
                    MySqlCommand cmd1 = new MySqlCommand(str, cn);
                    cmd1.ExecuteNonQuery(); 
                }
                // All three rows are saved with "New" even when editing, since the Edit branch
                // already deleted the old ones.
                oVDL.Save(Sitem, "New");
                oVDL.Save(Stax, "New");
                oVDL.Save(Sset, "New");
                // entry in reference table for the worker amount
                Save_Toreference(ref ojobwork, "New");

                // G_Id equals ojobwork.ID__V_Id on every path, since the "New" branch writes it
                // back.
                return G_Id;
            }
            catch (Exception ex)
            {
                // Produces "Err ~ TDSDL ~ Save()  :   " followed by the exception text and source;
                // the 0 returned afterwards is the only failure signal to the caller.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Add Data To reference Table
        /// <summary>
        /// Writes one reference row for the worker side of the voucher: ids copied from the
        /// voucher, R_Type 'T', R_RefType 'Z', R_RefId 0, the worker account and amount, sign 'C'.
        /// The row is always saved with SaveFlag "New", whatever is passed.
        /// </summary>
        public void Save_Toreference(ref TDSVoucher Objjobwork, string SaveFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                ABM6_reference.referenceM ObjRefM = new ABM6_reference.referenceM(objCmp, oGlobal);
                
                ObjRefM.Id__R_Id = Objjobwork.ID__V_Id;
                ObjRefM.MacId__R_MacId = Objjobwork.MacId__V_MacId;
                // The long record id is converted to int through its string; a value beyond int
                // range throws OverflowException, which the catch below reports.
                ObjRefM.RecId__R_RecId = int.Parse(Objjobwork.RecordId__V_RecId.ToString());
                ObjRefM.UserId__R_UserId = Objjobwork.UserId__V_UserId;
                ObjRefM.Type__R_Type = "T";
                ObjRefM.RefId__R_RefId = 0;
                ObjRefM.Year__R_Year =Objjobwork.Year__V_Year;
                ObjRefM.UserId__R_UserId = Objjobwork.UserId__V_UserId;
                // GetAmount and Validate_Delete only look at rows with R_RefType 'T' or 'TO' whose
                // R_RefId is a voucher id, so this row with 'Z' and 0 is counted by neither.
                ObjRefM.RefType__R_RefType = "Z";
                ObjRefM.No__R_No = Objjobwork.RefNo__V_RefNo;
                ObjRefM.Date__R_Date = Objjobwork.VoucherDate__V_Date;
                ObjRefM.AccId__R_AccId = Objjobwork.WorkerAccountId;
                ObjRefM.Amount__R_Amt  = Objjobwork.WorkerAmount;
                ObjRefM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjRefM.Amount__R_Amt,"");
                ObjRefM.Sign__R_Sign = 'C';


                // Marks the reference cleared only when the received amount reaches the worker
                // amount, for example worker 1000 and received 400 gives "F", received 1000 gives
                // "T".
                if (Objjobwork.Receivedamount < Objjobwork.WorkerAmount)
                {
                    ObjRefM.Clear__R_Clear = "F";
                }
                else
                {
                    ObjRefM.Clear__R_Clear = "T";
                }
                ObjRefM.ManualClear__R_ManualClear = "F";

                // The referenceM object is handed to AmiDataDL.Save as an AmiData; the AmiData
                // created on this line is replaced before it is used.
                AmiData d3 = new AmiData();
                ObjRefM.SaveFlag = "New";
                d3 = ObjRefM;
                ObjAmiDL.Save(d3);
            }
            catch (Exception ex)
            {
                // The failure is shown and logged but not rethrown, so Save still returns its id
                // when only this reference step fails.
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region TransferTDSVoucherreference

        /// <summary>
        /// Builds a reference row for every row in vouchers with V_Type 'TDS' and serial 1, taking
        /// ids, number, date, account and amount from that row and shows how many were saved.
        /// Unlike Save_Toreference, R_Type comes from V_Prefix, R_UserId is 0 and R_Clear is always
        /// "F"; existing reference rows are not removed first, so each run adds one row per
        /// voucher.
        /// </summary>
        public void TransferTDSVoucherreference()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // Selects by V_Type, while Save and Edit work by V_EntryType.
                string str = @"select * from vouchers  where V_Type =  'TDS'  and V_SrNo = 1 ";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                int cnt = 0;

                while (reader.Read())
                {
                    ABM6_reference.referenceM ObjRefM = new ABM6_reference.referenceM(objCmp, oGlobal);

                    ObjRefM.Id__R_Id = Convert.ToInt64(reader["V_Id"].ToString());
                    ObjRefM.MacId__R_MacId = Convert.ToInt32(reader["V_MacId"].ToString());
                    ObjRefM.RecId__R_RecId = Convert.ToInt32(reader["V_RecId"].ToString());
                    ObjRefM.UserId__R_UserId = 0;
                    ObjRefM.Type__R_Type = reader["V_Prefix"].ToString();
                    ObjRefM.RefId__R_RefId = 0;
                    ObjRefM.RefType__R_RefType = "Z";
                    ObjRefM.No__R_No = reader["V_RefNo"].ToString();
                    // An empty V_Date leaves the reference date at whatever referenceM starts
                    // with.
                    if (reader["V_Date"] != null && reader["V_Date"].ToString() != "")
                    {
                        ObjRefM.Date__R_Date = Convert.ToDateTime(reader["V_Date"].ToString());
                    }
                    ObjRefM.AccId__R_AccId = Convert.ToInt32(reader["V_AccId"].ToString());
                    ObjRefM.Amount__R_Amt = Convert.ToDouble(reader["V_Amt"].ToString());
                    ObjRefM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjRefM.Amount__R_Amt, "");
                    ObjRefM.Sign__R_Sign = 'C'; 
                    ObjRefM.Clear__R_Clear = "F";
                    ObjRefM.ManualClear__R_ManualClear = "F";

                    AmiData d3 = new AmiData();
                    ObjRefM.SaveFlag = "New";
                    d3 = ObjRefM;
                    ObjAmiDL.Save(d3);
                    cnt++;
                }
                reader.Close();
                // The count is only shown when the whole loop finishes; an exception part way
                // leaves the rows saved so far and shows the error instead.
                MessageBox.Show("Record Transfered Successfully..." + cnt);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region delete Record...
        /// <summary>
        /// Reads the account ids on the voucher's rows, deletes the rows and their type 'T'
        /// reference rows, then recalculates opening and closing balances for each of those
        /// accounts. Returns 0 both on success and on failure.
        /// </summary>
        public int Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Accounts have to be collected before the delete, because the rows are gone
                // afterwards.
                string str = "select *  from vouchers where V_Id=" + Id + " and V_Type in ('TDS')";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                // Holds up to ten account ids; the loop further down treats the first null slot as
                // the end.
                string[] AccId = new string[10];
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;
                while (reader.Read())
                {

                    long V_AccId = Convert.ToInt64(reader["V_AccId"].ToString());
                    AccId[i] = V_AccId.ToString();
                    i++;
                }
                MySqlCommand cmd1, cmd2;
                cn = objCmp.ConnectForReader(0);
                str = "Delete from vouchers where V_Id='" + Id + "' and V_Type ='TDS'";
                cmd1 = new MySqlCommand(str, cn);
                cmd1.ExecuteNonQuery();
                // Only reference rows whose R_Id is this voucher are removed; rows pointing at it
                // through R_RefId, which Validate_Delete checks, stay.
                cmd2 = new MySqlCommand("delete from reference where R_Id = " + Id + " and R_Type = 'T'", cn);
                cmd2.ExecuteNonQuery();
                
                // Runs once per row read, so an account used on two rows is recalculated twice.
                for (i = 0; i < AccId.Length; i++)
                {
                    if (AccId[i] != null)
                    {
                        long s = long.Parse(AccId[i].ToString());
                        // Recalculation runs after the delete so the balances no longer include
                        // the removed rows.
                        ABM6_Account.UpdateOP.UpdateopeningClosing_Transaction(s, objCmp, oGlobal, ObjAmiDL);
                    }
                    else
                    {
                        break;
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Validate Delete TDS Voucher.....
        /// <summary>
        /// Returns true when at least one reference row with R_RefType 'T' points at this voucher
        /// through R_RefId, and false when none does; an error also returns false, the same as
        /// finding none.
        /// </summary>
        public bool Validate_Delete(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "select count(*) from reference where R_RefType = 'T' and R_RefId = " + Id + " ";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

    
        #region Read Data...
        /// <summary>
        /// Rebuilds one TDSVoucher from its stored rows: serial 1 goes into Sset and supplies the
        /// worker fields, serial 9 goes into Stax and supplies the header and job work fields,
        /// serial 2 goes into Sitem and supplies the TDS fields. Returns an empty TDSVoucher when
        /// no row has this V_Id, and null on error.
        /// </summary>
        public TDSVoucher Read(long VoucherId)
        {
            try
            {
                TDSVoucher ojobwork = new TDSVoucher();
                Voucher Stax = new Voucher();
                Voucher Sset = new Voucher();
                Voucher Sitem = new Voucher();
                cn = objCmp.ConnectForReader(0);

                MySqlCommand cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId, cn);
                MySqlDataReader reader = cmd.ExecuteReader();
                // This reader only tests that some row with the id exists; the values come from
                // the oVDL.Read calls.
                reader.Read();

                if (reader.HasRows)
                {
                    Sset = oVDL.Read(VoucherId, 1, "TDS");
                    Stax = oVDL.Read(VoucherId, 9, "TDS");
                    Sitem = oVDL.Read(VoucherId, 2, "TDS");

                    // Ids, date, flag, numbering, remarks and extras are all taken from the serial
                    // 9 row.
                    ojobwork.ID__V_Id = Stax.ID__V_Id;
                    ojobwork.MacId__V_MacId = Stax.MacId__V_MacId;
                    ojobwork.RecordId__V_RecId = Stax.RecordId__V_RecId;
                    ojobwork.SerialNumber__V_SrNo = 0;
                    ojobwork.VoucherDate__V_Date = Stax.VoucherDate__V_Date;
                    ojobwork.VchFlag__V_VchFlag = Stax.VchFlag__V_VchFlag;
                    ojobwork.AccountId__V_AccId = 0;
                    ojobwork.Amount__V_Amt = Stax.Amount__V_Amt;
                    ojobwork.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ojobwork.Amount__V_Amt,"");
                    ojobwork.AmountSign__V_Sign = "A";
                    ojobwork.RefNo__V_RefNo = Stax.RefNo__V_RefNo;
                    ojobwork.RefType__V_RefType = Stax.RefType__V_RefType;
                    ojobwork.Remarks__V_Remarks = Stax.Remarks__V_Remarks;

                    ojobwork.VoucherType__V_Type = Stax.VoucherType__V_Type;
                    ojobwork.Prefix__V_Prefix = Stax.Prefix__V_Prefix;
                    ojobwork.Suffix__V_Suffix = Stax.Suffix__V_Suffix;
                    ojobwork.VchNo__V_VchNo = Stax.VchNo__V_VchNo;
                    ojobwork.VoucherNo__V_VoucherNo = Stax.VoucherNo__V_VoucherNo;

                    ojobwork.VoucherType2__V_Type2 = Stax.VoucherType2__V_Type2;
                    ojobwork.Prefix2__V_Prefix2 = Stax.Prefix2__V_Prefix2;
                    ojobwork.Suffix2__V_Suffix2 = Stax.Suffix2__V_Suffix2;
                    ojobwork.VchNo2__V_VchNo2 = Stax.VchNo2__V_VchNo2;
                    ojobwork.VoucherNo2__V_VoucherNo2 = Stax.VoucherNo2__V_VoucherNo2;
                    ojobwork.Flag__V_Flag = Stax.Flag__V_Flag;

                    ojobwork.Extra1__V_Extra1 = Stax.Extra1__V_Extra1;
                    ojobwork.Extra2__V_Extra2 = Stax.Extra2__V_Extra2;
                    ojobwork.Extra3__V_Extra3 = Stax.Extra3__V_Extra3;

                    ojobwork.jobworkAccountId = Stax.AccountId__V_AccId;
                    ojobwork.jobworkAccName = Stax.AccountName;
                    ojobwork.jobworkAmount = Stax.Amount__V_Amt;
                    // The amount in words is recomputed several times from Amount__V_Amt; only the
                    // value set after the worker amount is copied in, two lines below, survives.
                    ojobwork.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ojobwork.Amount__V_Amt, "");

                    ojobwork.WorkerAccountId = Sset.AccountId__V_AccId;
                    ojobwork.WorkerAccName = Sset.AccountName;
                    ojobwork.WorkerAmount = Sset.Amount__V_Amt;
                    ojobwork.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ojobwork.Amount__V_Amt, "");

                    ojobwork.TDSAccountId = Sitem.AccountId__V_AccId;
                    ojobwork.TDSAccName = Sitem.AccountName;
                    ojobwork.TDSAmount = Sitem.Amount__V_Amt;
                    ojobwork.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ojobwork.Amount__V_Amt, "");

                    // The final Amount is the serial 1 amount, the same source ReadAll uses for
                    // Amount.
                    ojobwork.Amount__V_Amt = Sset.Amount__V_Amt;
                    ojobwork.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(ojobwork.Amount__V_Amt, "");
                    // Starts at DateTime's minimum value and stays there when nothing has been
                    // received, because GetAmount only overwrites it through ref when a sum
                    // exists.
                    DateTime Date = System.Convert.ToDateTime("0001-01-01");
                    ojobwork.Receivedamount = GetAmount(ojobwork.ID__V_Id, ref Date);
                    ojobwork.ReceivedDate = Date;
                    // For example worker amount 1000 with 400 received leaves 600 pending.
                    ojobwork.PendingAmount = ojobwork.WorkerAmount - ojobwork.Receivedamount;
                }
                reader.Close();
                return ojobwork;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region Get Voucher Number.......
        /// <summary>
        /// Formats the number with the custom numeric format read from the company INI file
        /// (section Common, key VoucherNo, default "0000"); with the default 42 becomes "0042" and
        /// 12345 stays "12345", since the zeros only set a minimum width. Returns null on error.
        /// </summary>
        public string GetVoucherNumber(long no)
        {
            try
            {
                string str = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VoucherNo", "0000");
                string VNo = no.ToString(str);
                return VNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region Read All Data
        /// <summary>
        /// Lists TDS vouchers by joining the serial 1 rows (A), serial 2 rows (D) and serial 9 rows
        /// (B) on V_Id, with three account_master joins for the names. A zero TDSAccId or
        /// PurchseAccId, a WorkerID or UserId not above zero, an empty number bound, an empty
        /// VchFlag or a null date adds no filter for that item. Returns an empty list when nothing
        /// matches and null on error.
        /// </summary>
        public List<TDSVoucher> ReadAll(string SDate, string EDate, int WorkerID, int PurchseAccId, int TDSAccId, string strStartNum, string strEndNum, string VchFlag, long UserId)
        {
            try
            {
                List<TDSVoucher> oList = new List<TDSVoucher>();
                cn = objCmp.ConnectForReader(0);
                string query = ""; 

                // The B and D columns are aliased so their ids, amounts and signs do not collide
                // with A.*.
                query = "Select A.*,  AM.AM_AccName WorkerName,B.jobworkID, B.jobworkAmt,B.jobworkSign,AM2.AM_AccName jobworkName,D.TDSId,D.TDSAmt,TDsSign,AM1.AM_AccName TDSName  from ";
                query += "  (select * from vouchers where v_type='TDS' and v_srno=1) A,";
                if (TDSAccId == 0)
                {

                    query += " (select V_Id, V_AccId TDSId, V_Amt TDSAmt,V_Sign TDsSign, V_Type from vouchers where v_type='TDS' and v_srno=2) D,";
                }
                else
                {
                    query += " (select V_Id, V_AccId TDSId, V_Amt TDSAmt,V_Sign TDsSign, V_Type from vouchers where v_type='TDS' and v_srno=2 and V_AccId = " + TDSAccId + ") D,";
                }
                if (PurchseAccId == 0)
                {
                    query += " ( select V_Id, V_AccId jobworkID, V_Amt jobworkAmt,V_Sign jobworkSign, V_Type from vouchers where v_type='TDS' and v_srno=9) B,";
                }
                else
                {
                    query += " ( select V_Id, V_AccId jobworkID, V_Amt jobworkAmt,V_Sign jobworkSign, V_Type from vouchers where v_type='TDS' and v_srno=9 and V_AccId = " + PurchseAccId + ") B,";

                }
                // These are inner joins, so a voucher that lacks any of the three rows, or whose
                // account id has no account_master row, is left out of the list.
                query += "  account_master AM ,  account_master AM2, account_master AM1   where A.V_Id= B.V_Id and A.V_Id=D.V_Id and A.V_Type=B.V_Type ";
                query += " And A.V_AccId=AM.AM_AccId ANd B.jobworkID=AM2.Am_AccId and D.TDSId=AM1.Am_AccId ";
                // The range is only applied when both bounds are given; one empty bound means no
                // number filter at all.
                if (strStartNum != "" && strEndNum != "")
                {
                    query += " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }

                if (WorkerID > 0)
                {
                    query += " and A.V_AccID = " + WorkerID + "  ";
                }

                if (UserId > 0)
                {
                    // Of the derived tables only A exposes V_UserId, so the unqualified name here
                    // and V_VchNo in the ORDER BY refer to the serial 1 row.
                    query += " and V_UserId = " + UserId + "  ";
                }

                // A null VchFlag throws here, and the method then returns null.
                if (VchFlag.ToString() != "")
                {
                    // The literal string "null" selects vouchers whose flag is a single space and
                    // binds no parameter.
                    if (VchFlag == "null")
                    {
                        query += " and A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        query = query + " and A.V_VchFlag = @VchFlag";
                    }
                }
                 if (SDate != null && EDate != null)
                {
                    // The year filter is added only when the whole range lies inside the company
                    // period, for example a range starting before Company.FromDate searches every
                    // year.
                    if (Company.FromDate <= System.Convert.ToDateTime(SDate) && System.Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        query = query + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    query += " and A.V_Date BETWEEN   (@SDate) AND  (@EDate)";
                }
                query += "  order by A.V_Date,V_VchNo ";
                MySqlCommand cmd = new MySqlCommand(query, cn);
                // Parameters are added under exactly the conditions that added their placeholders;
                // the two must stay in step or the query fails on an unbound name.
                if (strStartNum != "" && strEndNum != "")
                {
                    cmd.Parameters.AddWithValue("@StartNum", strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", strEndNum);
                }
                if (VchFlag != "" && VchFlag != "null")
                {
                    cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
                }
                if (SDate != null && EDate != null)
                {
                    cmd.Parameters.AddWithValue("@SDate", SDate);
                    cmd.Parameters.AddWithValue("@EDate", EDate);
                }
                MySqlDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        TDSVoucher ojobwork = new TDSVoucher();
                        ojobwork.ID__V_Id = Convert.ToInt64(reader["V_Id"].ToString());
                        ojobwork.UserId__V_UserId = Convert.ToInt32(reader["V_UserId"].ToString());     
                        ojobwork.MacId__V_MacId = Convert.ToInt32(reader["V_MacId"].ToString());
                        ojobwork.RecordId__V_RecId = Convert.ToInt32(reader["V_RecId"].ToString());
                        // The header comes from the serial 1 row, so AccountId is the worker
                        // account.
                        ojobwork.SerialNumber__V_SrNo = 0;
                        if (reader["V_Date"] != null && reader["V_Date"].ToString() != "")
                        {
                            ojobwork.VoucherDate__V_Date = Convert.ToDateTime(reader["V_Date"].ToString());
                        }
                        ojobwork.AccountId__V_AccId = Convert.ToInt32(reader["V_AccId"].ToString());
                        ojobwork.Amount__V_Amt = Convert.ToDouble(reader["V_Amt"].ToString());
                        ojobwork.AmountSign__V_Sign = "A";
                        ojobwork.RefNo__V_RefNo = reader["V_RefNo"].ToString();
                        ojobwork.RefType__V_RefType = reader["V_RefType"].ToString();
                        ojobwork.Remarks__V_Remarks = reader["V_Remarks"].ToString();

                        ojobwork.VoucherType__V_Type = reader["V_Type"].ToString();
                        ojobwork.Prefix__V_Prefix = reader["V_Prefix"].ToString();
                        ojobwork.Suffix__V_Suffix = reader["V_Suffix"].ToString();
                        ojobwork.VchNo__V_VchNo = Convert.ToInt32(reader["V_VchNo"].ToString());
                        ojobwork.VoucherNo__V_VoucherNo = reader["V_VoucherNo"].ToString();
                        ojobwork.VchFlag__V_VchFlag = reader["V_VchFlag"].ToString();


                        ojobwork.WorkerAccName = reader["WorkerName"].ToString();
                        ojobwork.jobworkAccountId = Convert.ToInt32(reader["jobworkID"].ToString());
                        ojobwork.jobworkAccName = reader["jobworkName"].ToString();
                        ojobwork.jobworkAmount = Convert.ToDouble(reader["jobworkAmt"].ToString());
                        ojobwork.TDSAccountId = Convert.ToInt32(reader["TDSId"].ToString());
                        ojobwork.TDSAccName = reader["TDSName"].ToString();
                        ojobwork.TDSAmount = Convert.ToDouble(reader["TDSAmt"].ToString());
                        DateTime Date = System.Convert.ToDateTime("0001-01-01");
                        // GetAmount runs a separate query per listed voucher, on
                        // ConnectForReader(2) rather than the connection holding this reader open.
                        ojobwork.Receivedamount = GetAmount(ojobwork.ID__V_Id, ref Date);
                        ojobwork.ReceivedDate = Date;
                        // Pending uses the serial 1 amount, for example 1000 with 250 received
                        // gives 750.
                        ojobwork.PendingAmount = ojobwork.Amount__V_Amt - ojobwork.Receivedamount;
                        oList.Add(ojobwork);
                    }
                }
                reader.Close();
                return oList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Sums R_Amt over reference rows whose R_RefId is RID and whose R_RefType is 'T' or 'TO'.
        /// When none exist SUM yields NULL, so 0 is returned and Date is left untouched; otherwise
        /// Date is set to the R_Date the query returns with the sum. Errors return 0, the same as
        /// nothing received.
        /// </summary>
        public double GetAmount(long RID, ref DateTime Date)
        {
            try
            {
                double amt = 0;
                cn = objCmp.ConnectForReader(2);
                string str = "select Sum(R_Amt),R_Date from reference where R_RefId=" + RID.ToString();
                str += " and R_RefType in ('T','TO')";

                MySqlCommand cmd = new MySqlCommand(str, cn);
                MySqlDataReader reader2 = cmd.ExecuteReader();
                reader2.Read();
                if ((reader2.GetValue(0) is System.DBNull))
                {
                    amt = 0;
                }
                else
                {
                    amt = double.Parse(reader2.GetValue(0).ToString());
                    // An empty date leaves the caller's value, such as the 0001-01-01 start used
                    // by Read and ReadAll.
                    if (reader2.GetValue(1) != null && reader2.GetValue(1).ToString() != "")
                    {
                        Date = System.Convert.ToDateTime(reader2.GetValue(1).ToString());
                    }
                }
                reader2.Close();
                return amt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #region Get Voucher Number....
        /// <summary>
        /// Returns one more than the highest V_VchNo among TDS entries of the current year, for
        /// example a maximum of 17 gives 18, and 1 when the year has none because MAX then yields
        /// NULL. Returns 0 on error.
        /// </summary>
        public int GetVchNo()
        {
            try
            {
                int VchNo = 0;

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand

            ("select max(V_VchNo) from vouchers where V_EntryType='TDS' and V_Year = '" + objCmp.CurrentYear + "'", cn);


                MySqlDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    if ((reader.GetValue(0) is System.DBNull))
                    {
                        VchNo = 1;
                    }
                    else
                    {
                        VchNo = int.Parse(reader.GetValue(0).ToString());
                        VchNo++;
                    }
                }
                reader.Close();
                return VchNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " +
                 MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        #endregion

        #region Validate Receipt No
        /// <summary>
        /// Returns true when no other TDS entry of the current year uses InvNo; rows with V_Id
        /// equal to Id are ignored, so a voucher being edited may keep its own number. An error
        /// returns false, the same as a duplicate.
        /// </summary>
        public bool Validate_RcptNo(long InvNo, long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string str = "select count(*) from vouchers where V_EntryType = 'TDS' and V_VchNo = " + InvNo + " and V_Year = '" + objCmp.CurrentYear + "'  and V_Id != " + Id + "";
                MySqlCommand cmd = new MySqlCommand(str, cn);
                int cnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (cnt == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion
    }

}
