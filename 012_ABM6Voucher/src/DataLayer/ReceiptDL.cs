/*
 * Turns a receipt into rows of the vouchers table and works out receipt numbers. GetVchNo and
 * GetVchNo_ForComm find the next number by reading the largest stored V_VchNo for the current
 * year. GetVoucherNumber formats a number with a pattern read from the company INI file. Save
 * expands one Receipt into up to nine voucher rows that share one V_Id, V_RecId and V_MacId,
 * deleting the old rows first when editing. It then updates references and invoice totals and
 * finishes with Update_OnAccount, which recomputes the unallocated amount. Each query opens its
 * connection through objCmp.ConnectForReader(0) into the shared cn field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using ClassLibrary1;
namespace ABM6_Voucher.DataLayer
{
    public partial class ReceiptDL
    {
        /// <summary>
        /// Company context that supplies every connection and the CurrentYear used to filter
        /// voucher numbers.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Overwritten by each query in this class, so it only ever refers to the connection opened
        /// most recently.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;

        /// <summary>
        /// Writes the individual voucher rows and, for new receipts, issues the RecId and Id that
        /// all rows of one receipt share.
        /// </summary>
        VoucherDL oVDL;
        /// <summary>
        /// Reused by every catch block to build the text that is both shown in a message box and
        /// written to the exception log.
        /// </summary>
        string LogMessage = "";

        AmiDataDL ObjAmiDL;
        /// <summary>
        /// The helper data layers are built from the same Company and ABM6_Global passed in here,
        /// so they work against the same company context as this class.
        /// </summary>
        public ReceiptDL(Company ObjC , ABM6_Global OG)
        { 
            objCmp = ObjC; oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

        /// <summary>
        /// Returns the next receipt number: MAX(V_VchNo) plus one over 'Receipt' rows of the
        /// current year, or 1 when nothing matches. A Day or Month greater than zero narrows the
        /// search, so numbering restarts within that day or month; 0 leaves that filter off.
        /// Example: with a stored maximum of 41 for the year, the result is 42. On an exception it
        /// shows and logs the message and returns 0.
        /// </summary>
        public int GetVchNo(int Month, int Day)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int mxno = 0;
                string sqlq = "select max(V_VchNo) from vouchers where V_Type='Receipt' and V_Year = @year";
                // Day filters by day of month only, so Day=5 with Month=0 matches the 5th of every
                // month in the year; passing both limits the search to one calendar day.
                if (Day > 0) { sqlq = sqlq + "  and day(V_Date) = " + Day; }
                if (Month > 0) { sqlq = sqlq + " and month(V_Date) = " + Month; }
                MySqlCommand cmd = new MySqlCommand(sqlq, cn);
                // The year is bound as the string form of objCmp.CurrentYear, so only rows stored
                // with that V_Year value count.
                cmd.Parameters.AddWithValue("@year", objCmp.CurrentYear.ToString());
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    // MAX over zero matching rows still yields one row, holding NULL, which this
                    // branch turns into 1 to start the series.
                    if (dr.GetValue(0) is DBNull)
                    { mxno = 1; }
                    else
                    {
                        // The value is parsed through its string form; a maximum beyond the int
                        // range throws and ends in the catch, returning 0.
                        mxno = int.Parse(dr.GetValue(0).ToString());
                        mxno++;
                    }
                }
                dr.Close();
                dr.Close();

                return mxno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Same rule as GetVchNo, but counted over 'ReceiptC' rows and filtered by year only. This
        /// series therefore numbers independently of ordinary receipts; for example, a maximum of 9
        /// gives 10, and no rows gives 1.
        /// </summary>
        public int GetVchNo_ForComm()
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int mxno = 0;
                
                MySqlCommand cmd = new MySqlCommand("select max(V_VchNo) from vouchers where V_Type='ReceiptC' and V_Year = @year", cn);
                cmd.Parameters.AddWithValue("@year", objCmp.CurrentYear.ToString());
                MySqlDataReader dr = cmd.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr.GetValue(0) is DBNull)
                    { mxno = 1; }
                    else
                    {
                        mxno = int.Parse(dr.GetValue(0).ToString());
                        mxno++;
                    }
                }
                dr.Close();
                dr.Close();
                return mxno;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Formats a voucher number with the VNumberFormate pattern from the Common section of the
        /// company INI, defaulting to "00000". The digit part is split off the end of the pattern
        /// and used as a numeric format for no. Whatever remains in front is a date format applied
        /// to dtdate. Example: "yyMM0000" with no = 7 gives the two-digit year and month followed
        /// by "0007"; with the default, 42 becomes "00042". Returns null on an exception.
        /// </summary>
        public string GetVoucherNumber(long no, DateTime dtdate)
        {
            try
            {
                string NumFormate = ClassLibrary1.INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                string vchno = "";
                // Characters are moved from the end while any 0 remains anywhere in the pattern,
                // so everything after the leftmost 0 goes into the number part, in reverse order.
                // Example: "A0B00" leaves "A" as the prefix and builds "00B0".
                while (NumFormate.Contains("0"))
                {
                    int dim = NumFormate.Length;
                    vchno = vchno + NumFormate.Substring(dim - 1, 1);
                    NumFormate = NumFormate.Substring(0, dim - 1);
                }
                // The collected characters act as a custom numeric format, so each 0 is a
                // zero-padded digit position and longer numbers are not truncated.
                vchno=no.ToString(vchno);

                string voucherNumber = "";
                // An empty prefix, as with the all-digit default, means the result is the padded
                // number alone, with no date part.
                if (NumFormate.Length > 0)
                {
                    // Only the date portion of dtdate is formatted, so any time-of-day specifiers
                    // in the prefix render as midnight.
                    voucherNumber = dtdate.Date.ToString(NumFormate);
                    voucherNumber += vchno;
                }
                else { voucherNumber = vchno; }
                return voucherNumber;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Saves one receipt as voucher rows under a single V_Id and returns that Id, or 0 on an
        /// exception. For SaveFlag "New" it takes fresh MacId, RecId and Id; otherwise it reuses
        /// the receipt's own. It builds rows with V_SrNo 9 (customer side), 2 to 8 (extra accounts)
        /// and 1 (cash or bank side). Then it writes them and updates references, invoice totals
        /// and the on-account amount in that order.
        /// </summary>
        public long Save(Receipt oReceipt, string SaveFlag, List<ABM6_reference.referenceM> ObjreferenceLst, string OrderSaveFlag)
        {
            try
            {
                int MacId = oReceipt.MacId__V_MacId;
                long RecId = oReceipt.RecordId__V_RecId;
                long id = oReceipt.ID__V_Id;
                // Only "New" allocates identifiers; RecId comes from oVDL.GetRecId for this
                // machine, and the Id is derived from that RecId. Any other flag keeps the values
                // already on oReceipt, which lets an edit re-insert rows under the same V_Id it
                // deletes.
                if (SaveFlag == "New")
                {
                    MacId = oGlobal.MacId;
                    RecId = oVDL.GetRecId(MacId, "RCPT");
                    id = oVDL.GetId("G", Convert.ToInt64(RecId));
                }

                // Each row starts from oReceipt.Clone() and then has its Id, RecId, MacId, entry
                // type, serial number, account, amount and sign set explicitly. V_SrNo 9 carries
                // the customer account and amount, credited by default. A negative amount such as
                // -250 is stored as 250 with sign "D".
                Voucher vouCashBank = oReceipt.Clone();
                vouCashBank.ID__V_Id = id;
                vouCashBank.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vouCashBank.Year__V_Year = oReceipt.Year__V_Year;
                vouCashBank.EntryType__V_EntryType = "RCPT";
                vouCashBank.MacId__V_MacId = MacId;
                vouCashBank.RecordId__V_RecId = RecId;
                vouCashBank.SerialNumber__V_SrNo = 9;
                vouCashBank.AccountId__V_AccId = oReceipt.CustomerAccountId;
                vouCashBank.Amount__V_Amt = oReceipt.CustomerAmount;
                vouCashBank.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vouCashBank.Amount__V_Amt, string.Empty);
                vouCashBank.AmountSign__V_Sign = "C";
                if (vouCashBank.Amount__V_Amt < 0) { vouCashBank.AmountSign__V_Sign = "D"; vouCashBank.Amount__V_Amt = vouCashBank.Amount__V_Amt * -1; }
                vouCashBank.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vouCashBank.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vouCashBank.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vouCashBank.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vouCashBank.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vouCashBank.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vouCashBank.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vouCashBank.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vouCashBank.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;

                // Rows 2 to 8 follow one pattern: V_SrNo equals the row number, and account,
                // amount and sign come from the matching Account2..Account8 fields of the receipt.
                Voucher vou2 = oReceipt.Clone();
                vou2.ID__V_Id = id;
                vou2.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou2.Year__V_Year = oReceipt.Year__V_Year;
                vou2.EntryType__V_EntryType = "RCPT";
                vou2.MacId__V_MacId = MacId;
                vou2.RecordId__V_RecId = RecId;
                vou2.SerialNumber__V_SrNo = 2;
                vou2.AccountId__V_AccId = oReceipt.Account2Id;
                vou2.Amount__V_Amt = oReceipt.Account2Amt;
                vou2.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou2.Amount__V_Amt, string.Empty);
                vou2.AmountSign__V_Sign = oReceipt.Account2Sign;
                // For lines 2 to 8, a negative amount is stored as its absolute value with the
                // supplied sign flipped. For example, -40 with sign "D" is stored as 40 "C", and
                // -40 with sign "C" is stored as 40 "D".
                if (vou2.Amount__V_Amt < 0) { vou2.AmountSign__V_Sign = vou2.AmountSign__V_Sign == "C" ? "D" : "C"; vou2.Amount__V_Amt = vou2.Amount__V_Amt * -1; }
                vou2.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou2.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou2.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou2.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou2.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou2.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou2.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou2.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou2.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;

                // Third account line; same construction as the second, with V_SrNo 3 and the
                // Account3 fields.
                Voucher vou3 = oReceipt.Clone();
                vou3.ID__V_Id = id;
                vou3.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou3.Year__V_Year = oReceipt.Year__V_Year;
                vou3.EntryType__V_EntryType = "RCPT";
                vou3.MacId__V_MacId = MacId;
                vou3.RecordId__V_RecId = RecId;
                vou3.SerialNumber__V_SrNo = 3;
                vou3.AccountId__V_AccId = oReceipt.Account3Id;
                vou3.Amount__V_Amt = oReceipt.Account3Amt;
                vou3.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou3.Amount__V_Amt, string.Empty);
                vou3.AmountSign__V_Sign = oReceipt.Account3Sign;
                if (vou3.Amount__V_Amt < 0) { vou3.AmountSign__V_Sign = vou3.AmountSign__V_Sign == "C" ? "D" : "C"; vou3.Amount__V_Amt = vou3.Amount__V_Amt * -1; }
                vou3.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou3.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou3.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou3.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou3.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou3.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou3.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou3.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou3.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;


                // Fourth account line, V_SrNo 4, from the Account4 fields.
                Voucher vou4 = oReceipt.Clone();
                vou4.ID__V_Id = id;
                vou4.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou4.Year__V_Year = oReceipt.Year__V_Year;
                vou4.EntryType__V_EntryType = "RCPT";
                vou4.MacId__V_MacId = MacId;
                vou4.RecordId__V_RecId = RecId;
                vou4.SerialNumber__V_SrNo = 4;
                vou4.AccountId__V_AccId = oReceipt.Account4Id;
                vou4.Amount__V_Amt = oReceipt.Account4Amt;
                vou4.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou4.Amount__V_Amt, string.Empty);
                vou4.AmountSign__V_Sign = oReceipt.Account4Sign;
                if (vou4.Amount__V_Amt < 0) { vou4.AmountSign__V_Sign = vou4.AmountSign__V_Sign == "C" ? "D" : "C"; vou4.Amount__V_Amt = vou4.Amount__V_Amt * -1; }
                vou4.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou4.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou4.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou4.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou4.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou4.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou4.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou4.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou4.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;

                Voucher vou5 = oReceipt.Clone();
                vou5.ID__V_Id = id;
                vou5.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou5.Year__V_Year = oReceipt.Year__V_Year;
                vou5.EntryType__V_EntryType = "RCPT";
                vou5.MacId__V_MacId = MacId;
                vou5.RecordId__V_RecId = RecId;
                vou5.SerialNumber__V_SrNo = 5;
                vou5.AccountId__V_AccId = oReceipt.Account5Id;
                vou5.Amount__V_Amt = oReceipt.Account5Amt;
                vou5.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou5.Amount__V_Amt, string.Empty);
                vou5.AmountSign__V_Sign = oReceipt.Account5Sign;
                if (vou5.Amount__V_Amt < 0) { vou5.AmountSign__V_Sign = vou5.AmountSign__V_Sign == "C" ? "D" : "C"; vou5.Amount__V_Amt = vou5.Amount__V_Amt * -1; }
                vou5.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou5.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou5.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou5.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou5.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou5.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou5.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou5.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou5.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;


                Voucher vou6 = oReceipt.Clone();
                vou6.ID__V_Id = id;
                vou6.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou6.Year__V_Year = oReceipt.Year__V_Year;
                vou6.EntryType__V_EntryType = "RCPT";
                vou6.MacId__V_MacId = MacId;
                vou6.RecordId__V_RecId = RecId;
                vou6.SerialNumber__V_SrNo = 6;
                vou6.AccountId__V_AccId = oReceipt.Account6Id;
                vou6.Amount__V_Amt = oReceipt.Account6Amt;
                vou6.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou6.Amount__V_Amt, string.Empty);
                vou6.AmountSign__V_Sign = oReceipt.Account6Sign;
                if (vou6.Amount__V_Amt < 0) { vou6.AmountSign__V_Sign = vou6.AmountSign__V_Sign == "C" ? "D" : "C"; vou6.Amount__V_Amt = vou6.Amount__V_Amt * -1; }
                vou6.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou6.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou6.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou6.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou6.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou6.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou6.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou6.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou6.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;


                Voucher vou7 = oReceipt.Clone();
                vou7.ID__V_Id = id;
                vou7.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou7.Year__V_Year = oReceipt.Year__V_Year;
                vou7.EntryType__V_EntryType = "RCPT";
                vou7.MacId__V_MacId = MacId;
                vou7.RecordId__V_RecId = RecId;
                vou7.SerialNumber__V_SrNo = 7;
                vou7.AccountId__V_AccId = oReceipt.Account7Id;
                vou7.Amount__V_Amt = oReceipt.Account7Amt;
                vou7.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou7.Amount__V_Amt, string.Empty);
                vou7.AmountSign__V_Sign = oReceipt.Account7Sign;
                if (vou7.Amount__V_Amt < 0) { vou7.AmountSign__V_Sign = vou7.AmountSign__V_Sign == "C" ? "D" : "C"; vou7.Amount__V_Amt = vou7.Amount__V_Amt * -1; }
                vou7.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou7.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou7.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou7.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou7.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou7.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou7.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou7.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou7.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;


                // Eighth and last account line, V_SrNo 8, from the Account8 fields.
                Voucher vou8 = oReceipt.Clone();
                vou8.ID__V_Id = id;
                vou8.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vou8.Year__V_Year = oReceipt.Year__V_Year;
                vou8.EntryType__V_EntryType = "RCPT";
                vou8.MacId__V_MacId = MacId;
                vou8.RecordId__V_RecId = RecId;
                vou8.SerialNumber__V_SrNo = 8;
                vou8.AccountId__V_AccId = oReceipt.Account8Id;
                vou8.Amount__V_Amt = oReceipt.Account8Amt;
                vou8.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vou8.Amount__V_Amt, string.Empty);
                vou8.AmountSign__V_Sign = oReceipt.Account8Sign;
                if (vou8.Amount__V_Amt < 0) { vou8.AmountSign__V_Sign = vou8.AmountSign__V_Sign == "C" ? "D" : "C"; vou8.Amount__V_Amt = vou8.Amount__V_Amt * -1; }
                vou8.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vou8.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vou8.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vou8.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vou8.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vou8.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vou8.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vou8.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vou8.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;

                // V_SrNo 1 carries the cash or bank account and amount, always with sign "D".
                // Unlike the other rows its amount is not sign-normalised, so a negative
                // CashBankAmount is stored negative.
                Voucher vouExtra = oReceipt.Clone();

                vouExtra.ID__V_Id = id;
                vouExtra.UserId__V_UserId = oReceipt.UserId__V_UserId;
                vouExtra.Year__V_Year = oReceipt.Year__V_Year;
                vouExtra.EntryType__V_EntryType = "RCPT";
                vouExtra.MacId__V_MacId = MacId;
                vouExtra.RecordId__V_RecId = RecId;
                vouExtra.SerialNumber__V_SrNo = 1;
                vouExtra.AccountId__V_AccId = oReceipt.CashBankAccountId;
                vouExtra.Amount__V_Amt = oReceipt.CashBankAmount;
                vouExtra.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(vouExtra.Amount__V_Amt, string.Empty);
                vouExtra.AmountSign__V_Sign = "D";
                vouExtra.VoucherDate__V_Date = oReceipt.VoucherDate__V_Date;
                vouExtra.ChqNo__V_ChqNo = oReceipt.ChqNo__V_ChqNo;
                vouExtra.ChqDate__V_ChqDate = oReceipt.ChqDate__V_ChqDate;
                vouExtra.Branch__V_Branch = oReceipt.Branch__V_Branch;
                vouExtra.DrawnOn__V_DrawnOn = oReceipt.DrawnOn__V_DrawnOn;
                vouExtra.VchFlag__V_VchFlag = oReceipt.VchFlag__V_VchFlag;
                vouExtra.BankDate__V_BankDate = oReceipt.BankDate__V_BankDate;
                vouExtra.ReferenceFlag__V_ReferenceFlag = oReceipt.ReferenceFlag__V_ReferenceFlag;
                vouExtra.OrderId__V_OrderId = oReceipt.OrderId__V_OrderId;
               
                // On edit, every 'RCPT' row with the receipt's V_Id is deleted before all rows are
                // saved again as "New". As a result, a line whose amount is now zero simply
                // disappears rather than being updated.
                if (SaveFlag == "Edit")
                {
                    string sqlq = "Delete from vouchers where V_Id=" + oReceipt.ID__V_Id + " and V_EntryType='RCPT'";
                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmd = new MySqlCommand(sqlq, cn);
                    cmd.ExecuteNonQuery();
                }

                // Rows 9 and 1 are always written, even at zero amount. Rows 2 to 8 are written
                // only when their amount is non-zero; the check runs after sign normalisation, so
                // a negative entry still counts.
                oVDL.Save(vouCashBank, "New");
                oVDL.Save(vouExtra, "New");
                if (vou2.Amount__V_Amt != 0.00)
                { oVDL.Save(vou2, "New"); }
                if (vou3.Amount__V_Amt != 0.00)
                { oVDL.Save(vou3, "New"); }
                if (vou4.Amount__V_Amt != 0.00)
                { oVDL.Save(vou4, "New"); }
                if (vou5.Amount__V_Amt != 0.00)
                { oVDL.Save(vou5, "New"); }
                if (vou6.Amount__V_Amt != 0.00)
                { oVDL.Save(vou6, "New"); }
                if (vou7.Amount__V_Amt != 0.00)
                { oVDL.Save(vou7, "New"); }
                if (vou8.Amount__V_Amt != 0.00)
                { oVDL.Save(vou8, "New"); }

                
                // After an edit the invoice net amounts are recalculated for this Id before any
                // reference rows are written below.
                if (SaveFlag == "Edit") { Update_NetAmountIn_invoice_master_Edit(id, SaveFlag); }
                // Reference rows and invoice net amounts are written only when OrderSaveFlag is
                // not "Edit". The list is passed by ref together with the Id and RecId chosen
                // above.
                if (OrderSaveFlag != "Edit")
                {
                    Save_Reference_Master_Transaction(ref ObjreferenceLst, id, RecId, 0);
                    Update_NetAmountIn_invoice_master(ref ObjreferenceLst, id);
                }
             

                // Runs last so that it reads the V_SrNo 9 amount and the reference rows just
                // written for this Id.
                Update_OnAccount(id, "RCPT");
                return id;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Sets AD_APPDays for the customer to the average of DATEDIFF(IM_RcvdDate, IM_Date) over
        /// that customer's invoices that have a received date. Example: invoices received after 10
        /// and 20 days give 15. With no such invoices AVG yields NULL, which is stored as is.
        /// Exceptions are not caught here and reach the caller.
        /// </summary>
        public void update_appdays(long CustId)
        {
            string SQL="";
            SQL = " update account_detail set AD_APPDays = ";
            SQL = SQL +  "(select AVG(DATEDIFF(IM_RcvdDate,IM_Date) ) appdays from invoice_master where !isnull(IM_RcvdDate) ";
            SQL = SQL + "and  IM_CustId = " + CustId +") " ;

            SQL = SQL + " where AD_Accid = " + CustId +"; " ;
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand(SQL, cn);
            cmd.ExecuteNonQuery();
            return;
        }

        /// <summary>
        /// Stores on a voucher the part of its V_SrNo 9 amount not yet allocated to references. The
        /// amount is V_Amt minus the sum of R_Amt for matching R_Type and R_Id, and it is written
        /// to every row of that V_Id and entry type. Example: a 1000 receipt with 600 referenced
        /// gets 400. A fully referenced receipt keeps 0 from the reset below. Exceptions are shown
        /// and logged, not rethrown.
        /// </summary>
        public void Update_OnAccount(long VId, string strType)
        {
            try
            {
                string SQLQ;

                SQLQ = "";
                SQLQ = SQLQ + " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + System.Environment.NewLine;
                // Filtering to one V_Id and grouping by it leaves at most one row, so the left
                // join below yields at most one result.
                SQLQ = SQLQ + " select * from vouchers where V_SrNo =9  and V_EntryType = @type and V_Id = " + VId + " group by V_Id)  A " + System.Environment.NewLine;
                SQLQ = SQLQ + " left join " + System.Environment.NewLine;
                // IFNULL makes a receipt with no reference rows count as fully unallocated,
                // leaving OnAccAmt equal to V_Amt.
                SQLQ = SQLQ + " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @type  and R_Id = " + VId + " group by R_Id) B on A.V_Id = B.R_Id " + System.Environment.NewLine;
                // Only a positive remainder survives; zero or over-allocated vouchers produce no
                // row and stay at the 0 written next.
                SQLQ = SQLQ + " having (OnAccAmt > 0) " + System.Environment.NewLine;
                DataTable dt = new DataTable();

                cn = objCmp.ConnectForReader(0);
                MySqlDataAdapter da;
                da = new MySqlDataAdapter(SQLQ, cn);
                da.SelectCommand.Parameters.AddWithValue("@type", strType);
                da.Fill(dt);

                // The reset must come before the loop, so that a voucher that has become fully
                // allocated loses a previously stored on-account amount.
                SQLQ = " update vouchers set V_onAccAmt = 0 where V_EntryType = @type  and V_Id= " + VId + "  ";

                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(SQLQ, cn);
                cmd.Parameters.AddWithValue("@type", strType);
                cmd.ExecuteNonQuery();

                // Runs at most once, because the query returns at most one row. The update has no
                // V_SrNo filter, so every row of the voucher receives the same amount.
                for (int rowno = 0; rowno < dt.Rows.Count; rowno++)
                {
                    string refamt = "";
                    // The amount is passed on as the DataTable value's string form and bound as a
                    // string parameter.
                    refamt = dt.Rows[rowno]["OnAccAmt"].ToString();
                    SQLQ = " update vouchers set V_onAccAmt = @amt where V_EntryType = @type ";
                    SQLQ = SQLQ + " and V_Id= " + VId + " ";


                    cn = objCmp.ConnectForReader(0);
                    MySqlCommand cmdf = new MySqlCommand(SQLQ, cn);
                    cmdf.Parameters.AddWithValue("@amt", refamt);
                    cmdf.Parameters.AddWithValue("@type", strType);
                    cmdf.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
