/*
 * Stores and retrieves contra vouchers, which move money between a cash account and a bank
 * account, as pairs of rows in the vouchers table. Saving splits one Contra into two cloned
 * Voucher lines and hands each to VoucherDL: serial 1 for the cash account and serial 9 for the
 * bank account, with opposite signs. Reading rebuilds one Contra from those two lines. The listing
 * methods join the serial-1 and serial-9 rows on their shared V_Id and look up both account names.
 * Each method opens its own reader connection into the shared cn field, and failures are shown,
 * logged and turned into a fallback return value instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using ABM6_Voucher.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;

namespace ABM6_Voucher.DataLayer
{
    public class ContraDL
    {
        Company objCmp;
        /// <summary>
        /// Reassigned by every method from objCmp.ConnectForReader(0), so it only holds the
        /// connection of the most recent call; no method relies on a value left behind by an
        /// earlier one.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        /// <summary>
        /// Helper that allocates ids and writes and reads the individual voucher lines; Save and
        /// Read depend on it for everything except the contra-specific field mapping.
        /// </summary>
        VoucherDL oVDL;
        /// <summary>
        /// Passed through only to the opening/closing balance update that Delete runs for each
        /// affected account.
        /// </summary>
        AmiDataDL ObjAmiDL ;

        /// <summary>
        /// Overwritten by each catch block with the class name, method name, message and source
        /// before it is shown and logged.
        /// </summary>
        string LogMessage = "";
        public string Flag;

        #region Constructor

        /// <summary>
        /// Both helpers get the same company and global objects, so they work against the same
        /// company data as this class.
        /// </summary>
        public ContraDL(Company ObjC, ABM6_Global OG)
        {
            this.objCmp = ObjC;
            this.oGlobal = OG;

            this.oVDL = new VoucherDL(objCmp, oGlobal);
            this.ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        #endregion

        #region " Get VoucherNumber "
        /// <summary>
        /// Builds the display voucher number from the numeric sequence no and the date, following
        /// the VNumberFormate pattern in the company INI file (default five zeros). Returns null if
        /// anything throws.
        /// </summary>
        public String GetVoucherNumber(long no, DateTime dtdate)
        {
            try
            {
                string Prefix = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");                
                string Number = "";

                // Moves characters one at a time from the end of the pattern into Number until no
                // '0' remains in the pattern. The remaining head is then a date format and Number
                // is a numeric format. Removed characters are appended in reverse order, which
                // makes no difference while they are all zeros. Example: "MM0000" ends with Prefix
                // "MM" and Number "0000".
                while (Prefix.Contains("0"))
                {
                    int strLen = Prefix.Length;
                    Number = Number + Prefix.Substring(strLen-1, 1);
                    Prefix   = Prefix.Substring(0, strLen-1);
                }

                // Pads the sequence with the zero format: 42 with "0000" gives "0042", and with
                // the default "00000" it gives "00042". A longer number is not cut, so 123456
                // stays "123456".
                Number = no.ToString(Number);


                String VNumber = "";

                // When a head is left over, the date is formatted by it and placed in front. For
                // example, "MM" on a March date gives "03", making the full number "030042". The
                // default pattern leaves no head, so only the padded digits are returned.
                if (Prefix.Length > 0)
                {
                    VNumber = dtdate.Date.ToString(Prefix);
                    VNumber = VNumber + Number;
                }
                else
                    VNumber = Number;

                return VNumber;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }
        #endregion

        #region GetVchNo
        /// <summary>
        /// Returns the next sequence number for contra vouchers: the highest stored V_VchNo plus
        /// one, or 1 when none exist yet. Returns 0 only when the query throws, which callers can
        /// tell apart from a real number.
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                int i = 0;
                // The sequence restarts for each year, because only rows whose V_Year equals the
                // company's current year are considered.
                string s = "select max(V_VchNo) from vouchers where V_Type='Contra' and V_Year = '" + objCmp.CurrentYear + "'";
                if (Month > 0)
                {
                    s = s + "  and day(V_Date) = " + Day + "";
                }
                if (Day > 0)
                {
                    s = s + " and month(V_Date) = " + Month + "";
                }
                MySqlCommand Cm = new MySqlCommand(s, cn);
                MySqlDataReader dr = Cm.ExecuteReader();
                if (dr.HasRows == true)
                {
                    dr.Read();
                    // MAX over no matching rows still yields one row whose value is NULL, which is
                    // the first-voucher case. A stored maximum of 12 gives 13; NULL gives 1.
                    if (dr.GetValue(0) is DBNull)
                    {
                        i = 1;
                    }
                    else
                    {
                        i = int.Parse(dr.GetValue(0).ToString());
                        i = i + 1;
                    }
                }
                dr.Close();
                return i;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }
        #endregion

        #region Saving

        /// <summary>
        /// Writes one contra as two voucher lines and returns its voucher id, or 0 if anything
        /// throws. "New" allocates fresh machine, record and voucher ids. "Edit" keeps the ids
        /// already on oContra and first deletes the old lines. Any other flag keeps the existing
        /// ids and adds lines without deleting.
        /// </summary>
        public long Save(Contra oContra, string SaveFlag)
        {
            try
            {
                long VoucherId, RecId;
                int MacId;
                MacId = oContra.MacId__V_MacId;
                RecId = oContra.RecordId__V_RecId;
                VoucherId = oContra.ID__V_Id;

                // New ids come in a fixed order: the machine id from the global settings, then a
                // record id for that machine from VoucherDL, then the voucher id derived from that
                // record id.
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    RecId = oVDL.GetRecId(MacId, "C");
                    VoucherId = oVDL.GetId("G", Convert.ToInt64(RecId));
                }
               
                // Two separate clones let each line inherit the shared header fields (amount,
                // numbers, remarks, type) from oContra, while account, sign and serial are set per
                // line below.
                Voucher Objvchr = oContra.Clone();
                Voucher Objvchr2 = oContra.Clone();

                // For CD the cash line is credited and the bank line debited; CW reverses this,
                // debiting cash and crediting the bank. Any other V_Type2 value falls into the
                // last branch, which signs the lines the same way as CD.
                if (Objvchr.VoucherType2__V_Type2 == "CD")
                {
                    Objvchr.ID__V_Id = VoucherId; Objvchr.MacId__V_MacId = MacId; Objvchr.RecordId__V_RecId = RecId;
                    Objvchr.Year__V_Year = oContra.Year__V_Year; Objvchr.UserId__V_UserId = oContra.UserId__V_UserId;
                    // Serial 1 marks the cash line and 9 the bank line. Read, ReadAll and
                    // ReadAll_DataTable find each side by exactly these numbers, so the two values
                    // must stay in step with those queries.
                    Objvchr.SerialNumber__V_SrNo = 1;
                    Objvchr.EntryType__V_EntryType = "C";
                    Objvchr.AccountId__V_AccId = oContra.CashAccountId;

                    Objvchr.AmountSign__V_Sign = "C";
                    Objvchr.VoucherDate__V_Date = oContra.VoucherDate__V_Date;
                    //Save Chque Information in DB
                    Objvchr.ChqDate__V_ChqDate = oContra.ChqDate__V_ChqDate;
                    Objvchr.ChqNo__V_ChqNo = oContra.ChqNo__V_ChqNo;                    
                    Objvchr.Branch__V_Branch = oContra.Branch__V_Branch;
                    Objvchr.DrawnOn__V_DrawnOn = oContra.DrawnOn__V_DrawnOn;
                    Objvchr.VchFlag__V_VchFlag = oContra.VchFlag__V_VchFlag;
                    Objvchr.BankDate__V_BankDate = oContra.BankDate__V_BankDate;

                    Objvchr2.ID__V_Id = VoucherId; Objvchr2.MacId__V_MacId = MacId; Objvchr2.RecordId__V_RecId = RecId;
                    Objvchr2.RecordId__V_RecId = RecId;
                    Objvchr2.UserId__V_UserId = oContra.UserId__V_UserId; Objvchr2.Year__V_Year = oContra.Year__V_Year;
                    Objvchr2.SerialNumber__V_SrNo = 9;
                    Objvchr2.EntryType__V_EntryType = "C"; ;
                    Objvchr2.AccountId__V_AccId = oContra.BankAccountId;
                    Objvchr2.AmountSign__V_Sign = "D";
                    Objvchr2.VoucherDate__V_Date = oContra.VoucherDate__V_Date;
                    //Save Chque Information in DB
                    Objvchr2.ChqDate__V_ChqDate = oContra.ChqDate__V_ChqDate;
                    Objvchr2.ChqNo__V_ChqNo = oContra.ChqNo__V_ChqNo;
                    Objvchr2.Branch__V_Branch = oContra.Branch__V_Branch;
                    Objvchr2.DrawnOn__V_DrawnOn = oContra.DrawnOn__V_DrawnOn;
                    Objvchr2.VchFlag__V_VchFlag = oContra.VchFlag__V_VchFlag;
                    Objvchr2.BankDate__V_BankDate = oContra.BankDate__V_BankDate;
                }
                else if (Objvchr.VoucherType2__V_Type2 == "CW")
                {
                    Objvchr.ID__V_Id = VoucherId; Objvchr.MacId__V_MacId = MacId; Objvchr.RecordId__V_RecId = RecId;
                    Objvchr.Year__V_Year = oContra.Year__V_Year; Objvchr.UserId__V_UserId = oContra.UserId__V_UserId;
                    Objvchr.SerialNumber__V_SrNo = 1;
                    Objvchr.EntryType__V_EntryType = "C";
                    Objvchr.AccountId__V_AccId = oContra.CashAccountId;
                    Objvchr.VoucherDate__V_Date = oContra.VoucherDate__V_Date;
                    //save vhar information in DB
                    Objvchr.ChqDate__V_ChqDate = oContra.ChqDate__V_ChqDate;
                    Objvchr.ChqNo__V_ChqNo = oContra.ChqNo__V_ChqNo;
                    Objvchr.Branch__V_Branch = oContra.Branch__V_Branch;
                    Objvchr.DrawnOn__V_DrawnOn = oContra.DrawnOn__V_DrawnOn;
                    Objvchr.VchFlag__V_VchFlag = oContra.VchFlag__V_VchFlag;
                    Objvchr.BankDate__V_BankDate = oContra.BankDate__V_BankDate;
                    Objvchr.AmountSign__V_Sign = "D";
                    
                    Objvchr2.ID__V_Id = VoucherId; Objvchr2.MacId__V_MacId = MacId; Objvchr2.RecordId__V_RecId = RecId;
                    Objvchr2.Year__V_Year = oContra.Year__V_Year; Objvchr2.UserId__V_UserId = oContra.UserId__V_UserId;
                    Objvchr2.SerialNumber__V_SrNo = 9;
                    Objvchr2.EntryType__V_EntryType = "C";
                    Objvchr2.AccountId__V_AccId = oContra.BankAccountId;
                    Objvchr2.AmountSign__V_Sign = "C";
                    Objvchr2.VoucherDate__V_Date = oContra.VoucherDate__V_Date;
                    //Save Chque Information in DB
                    Objvchr2.ChqDate__V_ChqDate = oContra.ChqDate__V_ChqDate;
                    Objvchr2.ChqNo__V_ChqNo = oContra.ChqNo__V_ChqNo;
                    Objvchr2.Branch__V_Branch = oContra.Branch__V_Branch;
                    Objvchr2.DrawnOn__V_DrawnOn = oContra.DrawnOn__V_DrawnOn;
                    Objvchr2.VchFlag__V_VchFlag = oContra.VchFlag__V_VchFlag;
                    Objvchr2.BankDate__V_BankDate = oContra.BankDate__V_BankDate;
                }
                else
                {
                    Objvchr.ID__V_Id = VoucherId; Objvchr.MacId__V_MacId = MacId; Objvchr.RecordId__V_RecId = RecId;
                    Objvchr.Year__V_Year = oContra.Year__V_Year; Objvchr.UserId__V_UserId = oContra.UserId__V_UserId;
                    Objvchr.SerialNumber__V_SrNo = 1;
                    Objvchr.EntryType__V_EntryType = "C";
                    Objvchr.AccountId__V_AccId = oContra.CashAccountId;
                    Objvchr.AmountSign__V_Sign = "C";
                    Objvchr.VoucherDate__V_Date = oContra.VoucherDate__V_Date;
                    //save vhar information in DB
                    Objvchr.ChqDate__V_ChqDate = oContra.ChqDate__V_ChqDate;
                    Objvchr.ChqNo__V_ChqNo = oContra.ChqNo__V_ChqNo;
                    Objvchr.Branch__V_Branch = oContra.Branch__V_Branch;
                    Objvchr.DrawnOn__V_DrawnOn = oContra.DrawnOn__V_DrawnOn;
                    Objvchr.VchFlag__V_VchFlag = oContra.VchFlag__V_VchFlag;
                    Objvchr.BankDate__V_BankDate = oContra.BankDate__V_BankDate;

                    Objvchr2.ID__V_Id = VoucherId; Objvchr2.MacId__V_MacId = MacId; Objvchr2.RecordId__V_RecId = RecId;
                    Objvchr2.Year__V_Year = oContra.Year__V_Year; Objvchr2.UserId__V_UserId = oContra.UserId__V_UserId;
                    Objvchr2.SerialNumber__V_SrNo = 9;
                    Objvchr2.EntryType__V_EntryType = "C";
                    Objvchr2.AccountId__V_AccId = oContra.BankAccountId;
                    Objvchr2.AmountSign__V_Sign = "D";
                    Objvchr2.VoucherDate__V_Date = oContra.VoucherDate__V_Date;
                    //save vhar information in DB
                    Objvchr2.ChqDate__V_ChqDate = oContra.ChqDate__V_ChqDate;
                    Objvchr2.ChqNo__V_ChqNo = oContra.ChqNo__V_ChqNo;
                    Objvchr2.Branch__V_Branch = oContra.Branch__V_Branch;
                    Objvchr2.DrawnOn__V_DrawnOn = oContra.DrawnOn__V_DrawnOn;
                    Objvchr2.VchFlag__V_VchFlag = oContra.VchFlag__V_VchFlag;
                    Objvchr2.BankDate__V_BankDate = oContra.BankDate__V_BankDate;
                }
                // Editing replaces rather than updates: all C-entry rows for the voucher id are
                // removed, then both lines are inserted again as new rows under the same id.
                if (SaveFlag == "Edit")
                {
                    string S = "Delete from vouchers where V_Id=" + oContra.ID__V_Id + " and V_EntryType='C'";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand Cmd = new MySqlCommand(S, cn);
                    Cmd.ExecuteNonQuery();
                }
                // Both lines go to VoucherDL as "New" in every case, because for an edit the
                // earlier rows were just deleted.
                oVDL.Save(Objvchr, "New");
                oVDL.Save(Objvchr2, "New");
   
                return VoucherId;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }
        #endregion        

        #region Read

        /// <summary>
        /// Rebuilds a Contra from its two voucher lines. Returns an empty Contra when no row has
        /// that id, and null when anything throws.
        /// </summary>
        public Contra Read(long VoucherId)
        {
            try
            {
                Contra CntraVoucher = new Contra();
                Voucher Objvchr = new Voucher();
                Voucher Objvchr2 = new Voucher();
                cn = objCmp.ConnectForReader(0);
                // This reader only tests whether any row with the id exists; the line data itself
                // is loaded through VoucherDL.
                MySqlCommand cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId + "", cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows == true)
                {
                    // Objvchr is the serial-9 bank line and Objvchr2 the serial-1 cash line; the
                    // header fields below are taken from the bank line.
                    Objvchr = oVDL.Read(VoucherId, 9, "C");
                    Objvchr2 = oVDL.Read(VoucherId, 1, "C");

                    CntraVoucher.ID__V_Id = Objvchr.ID__V_Id;
                    CntraVoucher.MacId__V_MacId = Objvchr.MacId__V_MacId;
                    CntraVoucher.RecordId__V_RecId = Objvchr.RecordId__V_RecId;
                    // Serial 0, account 0 and sign "A" mark the combined contra as belonging to
                    // neither single line.
                    CntraVoucher.SerialNumber__V_SrNo = 0;
                    CntraVoucher.VoucherDate__V_Date = Objvchr.VoucherDate__V_Date;
                    CntraVoucher.VchFlag__V_VchFlag = Objvchr.VchFlag__V_VchFlag;
                    CntraVoucher.AccountId__V_AccId = 0;
                    CntraVoucher.Amount__V_Amt = Objvchr.Amount__V_Amt;
                    CntraVoucher.AmountSign__V_Sign ="A";
                    CntraVoucher.RefNo__V_RefNo = Objvchr.RefNo__V_RefNo;
                    CntraVoucher.RefType__V_RefType = Objvchr.RefType__V_RefType;
                    CntraVoucher.Remarks__V_Remarks = Objvchr.Remarks__V_Remarks;

                    CntraVoucher.VoucherType__V_Type = Objvchr.VoucherType__V_Type;
                    CntraVoucher.Prefix__V_Prefix = Objvchr.Prefix__V_Prefix;
                    CntraVoucher.Suffix__V_Suffix = Objvchr.Suffix__V_Suffix;
                    CntraVoucher.VchNo__V_VchNo = Objvchr.VchNo__V_VchNo;
                    CntraVoucher.VoucherNo__V_VoucherNo = Objvchr.VoucherNo__V_VoucherNo;
                    CntraVoucher.VoucherType2__V_Type2 = Objvchr.VoucherType2__V_Type2;
                    CntraVoucher.Prefix2__V_Prefix2 = Objvchr.Prefix2__V_Prefix2;
                    CntraVoucher.Suffix2__V_Suffix2 = Objvchr.Suffix2__V_Suffix2;
                    CntraVoucher.VchNo2__V_VchNo2 = Objvchr.VchNo2__V_VchNo2;
                    CntraVoucher.VoucherNo2__V_VoucherNo2 = Objvchr.VoucherNo2__V_VoucherNo2;
                    CntraVoucher.Flag__V_Flag = Objvchr.Flag__V_Flag;
                    CntraVoucher.Extra1__V_Extra1 = Objvchr.Extra1__V_Extra1;
                    CntraVoucher.Extra2__V_Extra2 = Objvchr.Extra2__V_Extra2;
                    CntraVoucher.Extra3__V_Extra3 = Objvchr.Extra3__V_Extra3;

                    // Account ids and names are split back out. The bank line supplies the bank
                    // account; the cash line supplies the cash account, the contra amount, the
                    // deposit/withdrawal type and the cheque details.
                    CntraVoucher.BankAccountId = Objvchr.AccountId__V_AccId;
                    CntraVoucher.BankAccountName = Objvchr.AccountName;
                    CntraVoucher.CashAccountId = Objvchr2.AccountId__V_AccId;
                    CntraVoucher.CashAccountName = Objvchr2.AccountName;
                    CntraVoucher.ContraAmount = Objvchr2.Amount__V_Amt;
                    CntraVoucher.Deposit_Withdrawal = Objvchr2.VoucherType2__V_Type2;
                    CntraVoucher.ChqNo__V_ChqNo = Objvchr2.ChqNo__V_ChqNo;
                    CntraVoucher.ChqDate__V_ChqDate = Objvchr2.ChqDate__V_ChqDate;
                    CntraVoucher.DrawnOn__V_DrawnOn = Objvchr2.DrawnOn__V_DrawnOn;
                    CntraVoucher.Branch__V_Branch = Objvchr2.Branch__V_Branch;
                    CntraVoucher.BankDate__V_BankDate = Objvchr2.BankDate__V_BankDate;
                }
                dr.Close();
                return CntraVoucher;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        #endregion

        #region  Read All

        /// <summary>
        /// Lists the contras matching the given filters, one Contra per voucher. Each is built from
        /// a join of its serial-1 row (A, cash side) with its serial-9 row (B, bank side) and the
        /// names of both accounts. Returns an empty list when nothing matches and null on failure.
        /// </summary>
        public List<ABM6_Voucher.Defination.Contra> ReadAll(string SDate, string EDate, string strStartNum, string strEndNum,
            int CashId, int bankId, string Type, int ChqNo, string VchFlag, long UserId)
        {
            try
            {
                List<ABM6_Voucher.Defination.Contra> oVoucher = new List<ABM6_Voucher.Defination.Contra>();

                cn = objCmp.ConnectForReader(0);
                String Str = "";
                Str = "Select A.*,B.BankId, B.BankAmt,B.BankSign,B.ChqNo,B.ChqDate,B.DrawnOn,B.Branch,  AM.AM_AccName CashAcName,AM2.AM_AccName BankACName from";
                // A holds all columns of the cash line. B is a derived table that renames the bank
                // line's account, amount, sign and cheque columns so they can sit beside A's in
                // one result row.
                Str = Str + " (select * from vouchers where v_type='contra' and v_srno=1) A, ";
                // bankId 0 means no bank filter; otherwise only contras whose serial-9 line uses
                // that bank account are joined.
                if (bankId == 0)
                {
                    Str = Str + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where v_type='contra' and v_srno=9) B,";
                }
                else
                {
                    Str = Str + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where " +
                    "  v_type='contra' and v_srno=9 and V_AccId = " + bankId + " ) B,";
                }
                Str = Str + " account_master AM , ";
                Str = Str + " account_master AM2 ";
                // Joining on both V_Id and V_Type pairs each cash line with the bank line of the
                // same contra. AM and AM2 are the same account table joined twice, naming the cash
                // and bank accounts separately.
                Str = Str + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                Str = Str + " And A.V_AccId=AM.AM_AccId";
                Str = Str + " ANd B.BankId=AM2.AM_AccId";
                // The number range applies only when both bounds are non-empty; a single bound is
                // ignored.
                if (strStartNum != "" && strEndNum != "")
                {
                    Str = Str + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                // A cash, cheque or user id of zero or less means no filter on that column.
                if (CashId > 0)
                {
                    Str = Str + " and A.V_AccID = " + CashId + "  ";
                }
                if (ChqNo > 0)
                {
                    Str = Str + " and A.V_ChqNo = " + ChqNo + "  ";
                }
                if (UserId > 0)
                {
                    Str = Str + " and A.V_UserId = " + UserId + "  ";
                }
                // "---All---" is the value that turns off the V_Type2 filter.
                if (Type != "---All---")
                {
                    Str = Str + " and A.V_Type2 = @Type ";
                }
                // An empty VchFlag means no flag filter. The literal text "null" selects rows
                // whose flag is a single space, and any other value must match exactly.
                if(VchFlag.ToString() != "")
                {
                   if (VchFlag == "null")
                    {
                        Str = Str + " and  A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        Str = Str + " and  A.V_VchFlag = @VchFlag";
                    }
                }
                // The date range and the ordering are added only when both dates are given;
                // without them rows come back in no defined order. The current-year filter is
                // added only when the whole range lies within the company's FromDate to ToDate
                // period, so a range reaching outside it is not limited by year. A date string
                // Convert cannot parse throws and ends in the catch.
                if (SDate != null && EDate!= null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        Str = Str + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    Str = Str + "  and  A.V_Date BETWEEN   (@SDate) AND  ( @EDate) order by A.V_Date,A.V_VchNo ";
                }
                // All six parameters are bound every time, whether or not the text built above
                // refers to them.
                MySqlCommand Cm = new MySqlCommand(Str, cn);
                Cm.Parameters.AddWithValue("@StartNum", strStartNum);
                Cm.Parameters.AddWithValue("@EndNum", strEndNum);
                Cm.Parameters.AddWithValue("@Type", Type);
                Cm.Parameters.AddWithValue("@VchFlag", VchFlag);
                Cm.Parameters.AddWithValue("@SDate", SDate);
                Cm.Parameters.AddWithValue("@EDate", EDate);
                MySqlDataReader dr = Cm.ExecuteReader();
                if (dr.HasRows == true)
                {
                    while (dr.Read())
                    {
                        Contra CntraVoucher = new Contra();
                        CntraVoucher.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                        CntraVoucher.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                        CntraVoucher.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                        CntraVoucher.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                        // A NULL column reads back as an empty string through ToString, so the
                        // dates are checked for emptiness and left at their defaults when blank.
                        if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                        {
                            CntraVoucher.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                        }
                        CntraVoucher.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                        CntraVoucher.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                        CntraVoucher.RefType__V_RefType = dr["V_RefType"].ToString();
                        CntraVoucher.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                        CntraVoucher.VoucherType__V_Type = dr["V_Type"].ToString();
                        CntraVoucher.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                        CntraVoucher.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                        CntraVoucher.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                        CntraVoucher.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                        CntraVoucher.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();
                        CntraVoucher.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                        // The cash account comes from A's own V_AccId, and the bank account and
                        // cheque details come from B's aliased columns.
                        CntraVoucher.CashAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                        CntraVoucher.CashAccountName = dr["CashAcName"].ToString();
                        CntraVoucher.BankAccountId = Convert.ToInt64(dr["BankId"].ToString());
                        CntraVoucher.BankAccountName = dr["BankACName"].ToString();
                        CntraVoucher.ChqNo__V_ChqNo = dr["ChqNo"].ToString();
                        if (dr["ChqDate"] != null && dr["ChqDate"].ToString() != "")
                        {
                            CntraVoucher.ChqDate__V_ChqDate = Convert.ToDateTime(dr["ChqDate"].ToString());
                        }
                        CntraVoucher.DrawnOn__V_DrawnOn = dr["DrawnOn"].ToString();
                        CntraVoucher.Branch__V_Branch = dr["Branch"].ToString();
                        oVoucher.Add(CntraVoucher);
                    }
                }
                dr.Close();
                return oVoucher;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return null;
            }
        }

        #endregion

        #region Delete
        /// <summary>
        /// Removes both lines of a contra, then recalculates the opening and closing balances of
        /// each account they touched. Returns 0 whether or not it succeeded.
        /// </summary>
        public int Delete(Int64 Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);

                // Account ids are collected before the delete, because afterwards the rows that
                // name them are gone.
                String S = "select *  from vouchers where V_Id=" + Id + " and V_EntryType in ('C')";
                MySqlCommand Cmd = new MySqlCommand(S, cn);
                string[] AccId = new string[10];
                MySqlDataReader dr = Cmd.ExecuteReader();
                int i=0;
                while (dr.Read())
                {
                    long AId = Convert.ToInt64(dr["V_AccId"].ToString());
                    AccId[i] = AId.ToString();
                    i = i + 1; 
                }
                S = "Delete from vouchers where V_Id='" + Id + "' and V_EntryType = 'C'";
                cn = objCmp.ConnectForReader(0);
                MySqlCommand Cmd2 = new MySqlCommand(S, cn);
                Cmd2.ExecuteNonQuery();

                i=0;
                // The loop stops at the first empty slot, so only the ids actually read are passed
                // to the balance update, with one call per line read.
                while (i < AccId.Length && AccId[i] != null)
                {
                    long AId = long.Parse(AccId[i].ToString());
                    ABM6_Account.UpdateOP.UpdateopeningClosing(AId, objCmp, oGlobal, ObjAmiDL);
                    i = i + 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return 0;
            }
        }
       #endregion

        #region Validate
        /// <summary>
        /// Returns true when no other contra of the current year already uses the number InvNo.
        /// Excluding V_Id equal to Id lets a voucher being edited keep its own number without
        /// counting as a duplicate. Returns false on failure, the same answer as for a duplicate.
        /// </summary>
        public Boolean Validate_RcptNo(Int64 InvNo, Int64 Id, int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String S = "select count(*) from vouchers where V_Type = 'Contra' and V_Year = '"
                    + objCmp.CurrentYear + "' and V_VchNo = " + InvNo + " and V_Id != " + Id + "";
                if (Month > 0)
                {
                    S = S + "  and day(V_Date) = " + Day + "";
                }
                if (Day > 0)
                {
                    S = S + " and month(V_Date) = " + Month + "";
                }

                MySqlCommand Cmd = new MySqlCommand(S, cn);
                // COUNT(*) always yields one row, so ExecuteScalar returns a number: 0 means the
                // number is free, 1 or more means it is taken.
                int i = int.Parse(Cmd.ExecuteScalar().ToString());
                if (i == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return false;
            }
        }
        #endregion

        #region ReadAll_DataTable
        /// <summary>
        /// Runs the same filtered cash/bank join as ReadAll, but loads the raw result columns into
        /// the caller's DataTable through a data adapter instead of building Contra objects. Fill
        /// adds to whatever dt already holds. On failure the error is reported and the method
        /// returns normally, so the caller cannot tell a failure from an empty result by the
        /// return.
        /// </summary>
        public void ReadAll_DataTable(ref System.Data.DataTable dt, string SDate, string EDate, string strStartNum, string strEndNum,
            int CashId, int bankId, string Type, int ChqNo, string VchFlag, long UserId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                String Str = "";
                Str = "Select A.*,B.BankId, B.BankAmt,B.BankSign,B.ChqNo,B.ChqDate,B.DrawnOn,B.Branch,  AM.AM_AccName CashAcName,AM2.AM_AccName BankACName from";
                Str = Str + " (select * from vouchers where v_type='contra' and v_srno=1) A, ";
                if (bankId == 0)
                {
                    Str = Str + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where v_type='contra' and v_srno=9) B,";
                }
                else
                {
                    Str = Str + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where " +
                    "  v_type='contra' and v_srno=9 and V_AccId = " + bankId + " ) B,";
                }
                Str = Str + " account_master AM , ";
                Str = Str + " account_master AM2 ";
                Str = Str + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
                Str = Str + " And A.V_AccId=AM.AM_AccId";
                Str = Str + " ANd B.BankId=AM2.AM_AccId";
                if (strStartNum != "" && strEndNum != "")
                {
                    Str = Str + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }
                if (CashId > 0)
                {
                    Str = Str + " and A.V_AccID = " + CashId + "  ";
                }
                if (ChqNo > 0)
                {
                    Str = Str + " and A.V_ChqNo = " + ChqNo + "  ";
                }
                if (UserId > 0)
                {
                    Str = Str + " and A.V_UserId = " + UserId + "  ";
                }
                if (Type != "---All---")
                {
                    Str = Str + " and A.V_Type2 = @Type ";
                }
                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                    {
                        Str = Str + " and  A.V_VchFlag  = ' ' ";
                    }
                    else
                    {
                        Str = Str + " and  A.V_VchFlag = @VchFlag";
                    }
                }
                if (SDate != null && EDate != null)
                {
                    if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                    {
                        Str = Str + " And A.V_Year = '" + objCmp.CurrentYear + "' ";
                    }
                    Str = Str + "  and  A.V_Date BETWEEN   (@SDate) AND  ( @EDate) order by A.V_Date,A.V_VchNo ";
                }
                // The adapter's select command gets the same six parameters as ReadAll, bound
                // every time regardless of which filters were added.
                MySql.Data.MySqlClient.MySqlDataAdapter Str_adp = new MySql.Data.MySqlClient.MySqlDataAdapter(Str, cn);
                Str_adp.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
                Str_adp.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
                Str_adp.SelectCommand.Parameters.AddWithValue("@Type", Type);
                Str_adp.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
                Str_adp.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
                Str_adp.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
                Str_adp.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #endregion
    }
}
