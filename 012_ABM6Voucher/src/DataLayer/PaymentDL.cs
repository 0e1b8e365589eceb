/*
 * Reads and writes supplier payment vouchers in a MySQL database and keeps the invoices they
 * settle in step. A payment is stored as several vouchers rows that share one V_Id and entry type:
 * serial 9 is the supplier side, serial 1 the cash or bank side, and further serials hold optional
 * extra accounts. Save turns one Payment into those rows, then rewrites the reference and
 * reference_transaction rows that link it to invoices, recomputes each linked invoice's charge
 * columns and net amount, and stores any unallocated balance as the on-account amount. Read,
 * ReadAll and the DataTable readers rebuild payments from the same serial layout, while Delete and
 * Delete_ChqueReturn unwind invoice links before recalculating account balances. Every method
 * except GetRefDetails catches its own exceptions, shows and logs a message, and returns null, 0
 * or false instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;


using MySql.Data.MySqlClient;
using System.Reflection;

using Weldano;
using ClassLibrary1;

using ABM6_Account;
using LorraTor;
using ABM6_Voucher;

using ABM6_reference;

namespace ABM6_Voucher.DataLayer
{
    /// <summary>
    /// One instance carries one company context; callers go through these methods rather than the
    /// fields, and each querying method fetches its own connection before its commands instead of
    /// relying on one left by another method.
    /// </summary>
    public class PaymentDL
    {
        Company objCmp;
        /// <summary>
        /// Assigned from objCmp.ConnectForReader by each method that queries, with index 0, 1 or 2;
        /// methods that keep a reader open while running more commands take a different index for
        /// those commands.
        /// </summary>
        private MySqlConnection cn;
        ABM6_Global oGlobal;
        /// <summary>
        /// Voucher data layer built from the same company and global objects; Save hands each
        /// voucher row to it, Read fetches rows from it by id, serial and entry type, and Save asks
        /// it for new record and voucher ids.
        /// </summary>
        VoucherDL oVDL;
        /// <summary>
        /// Saves reference entries and their item details in Save_Reference_Master_Transaction, and
        /// is passed along to the opening and closing balance update after deletions.
        /// </summary>
        AmiDataDL ObjAmiDL;
        /// <summary>
        /// Shared error text; each handler overwrites it with the class name, method name,
        /// exception message and source before showing and logging it.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Both helper data layers are created here from the same company and global objects, so
        /// every PaymentDL owns its own VoucherDL and AmiDataDL.
        /// </summary>
        public PaymentDL(Company ObjC,ABM6_Global OG)
        {
            objCmp = ObjC;
            oGlobal = OG;
            oVDL = new VoucherDL(objCmp, oGlobal);
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }

    /// <summary>
    /// Lists the accounts in the supplier group (oGlobal.GrpSupplier) whose delete flag is not 'T',
    /// filling only id and name. An empty list means no such accounts; null means the query or a
    /// conversion failed.
    /// </summary>
    public List<ABM6_Account.Account>   alstSupplier()
        {
            try
            {
                List<ABM6_Account.Account> SuplierLst = new List< ABM6_Account.Account>();
                cn = objCmp.ConnectForReader(0);
                string strSqlStmnt = "select * from account_master where AM_GrpNo=" + oGlobal.GrpSupplier + " and AM_DeleteFlag != 'T'";

                MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();

                    // The id goes through its text form, so a NULL AM_AccId gives an empty string,
                    // Convert.ToInt32 throws, and the handler returns null for the whole list.
                    objAccount.Id__AM_AccId =  Convert.ToInt32(dr["AM_AccId"].ToString());
                    objAccount.Name__AM_AccName   = dr["AM_AccName"].ToString();
        
                    SuplierLst.Add(objAccount);
                    
                }
                dr.Close();
                return SuplierLst;

            }
            catch (Exception err)
            {
                // Same handler shape as every method in this class: the message names the class
                // and the current method through reflection, is shown in a message box and written
                // to the exception log, and the method returns its failure value.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the display voucher number from the counter no and the voucher date, using the
        /// company INI key VNumberFormate in section Common with 00000 as the default.
        /// </summary>
        public string GetVoucherNumber(long no, DateTime dtdate)
        {

            try
            {
                String vnofmt = INIAccess.INIRead(oGlobal.CompanyIni, "Common", "VNumberFormate", "00000");

                String no1 = "";
                // Peels characters off the end one at a time while any '0' remains, so everything
                // from the leftmost '0' onward ends up in no1 as the numeric pattern and whatever
                // stays before it is treated as a date pattern. With the default 00000 the whole
                // string moves into no1 and vnofmt ends empty.
                while (vnofmt.Contains("0"))
                {
                    no1 = no1 + vnofmt.Substring(vnofmt.Length - 1, 1);
                    int len = vnofmt.Length;
                    vnofmt = vnofmt.Substring(0, len - 1);

                }
                // Applies the peeled pattern as a custom numeric format: pattern 00000 with no 42
                // gives 00042. A number wider than the pattern is not cut, so 123456 stays 123456.
                no1 = no.ToString(no1);

                String str_lbl_VchNo = "";
                // A leftover prefix is used as a DateTime format on the voucher date and put in
                // front. Format MM000 in month 3 with no 42 gives prefix 03 and number 042, so
                // 03042.
                if (vnofmt.Length > 0)
                {
                    str_lbl_VchNo = dtdate.Date.ToString(vnofmt);
                    str_lbl_VchNo = str_lbl_VchNo + no1;
                }
                else
                {
                    str_lbl_VchNo = no1;
                }
                return str_lbl_VchNo;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
    /// <summary>
    /// Lists the accounts, not flagged deleted, whose group is the bank group or the cash group;
    /// these are the choices for the paying side of a payment, with only id and name filled.
    /// </summary>
    public List<ABM6_Account.Account>   comboPaymentType()
        {
            try
            {

                cn = objCmp.ConnectForReader(0);
                List<ABM6_Account.Account> PtLst = new List<ABM6_Account.Account>();
                string strSqlStmnt = "select * from account_master where AM_GrpNo in('" + oGlobal.GrpBank + " ','" + oGlobal.GrpCash + " ') and AM_DeleteFlag != 'T'";

                MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount.Id__AM_AccId =  Convert.ToInt32( dr["AM_AccId"].ToString());
                    objAccount.Name__AM_AccName = dr["AM_AccName"].ToString();
        
                    PtLst.Add(objAccount);
                }
                dr.Close();

                return PtLst;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    /// <summary>
    /// Proposes the next voucher counter for a voucher type in the company's current year as the
    /// highest stored V_VchNo plus one; an empty VType is read as Payment.
    /// </summary>
    public int GetVchNo(int Month, int Day, string VType)
    {
    
        try
        {

             if (VType == "")
                {
                 VType = "Payment";
                 }
           
             cn = objCmp.ConnectForReader(0);
             int vchno = 0;
             // VType and year go in as parameters; the optional day and month conditions below are
             // appended as literal numbers.
             string queryString = @"select max(V_VchNo) from vouchers where V_Type=@VType and V_Year = @Year";
             if (Month > 0)
             {
                 queryString = queryString + "  and day(V_Date) = " + Day;

             }
              if (Day > 0)
              {
                 queryString = queryString + " and month(V_Date) = " + Month;
              }

              MySqlCommand voucherCommand = new MySqlCommand(queryString, cn);
              voucherCommand.Parameters.AddWithValue("@VType", VType);
              voucherCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
              MySqlDataReader dr = voucherCommand.ExecuteReader();

              // An aggregate MAX always returns one row, so HasRows holds on success. MAX over no
              // matching rows is NULL, which starts the sequence at 1; stored numbers 1, 2 and 7
              // give 8.
              if (dr.HasRows)
              {
                 dr.Read();
                 if (dr.GetValue(0) is System.DBNull)
                 {
                     vchno = 1;
                 }
                 else
                 {

                     vchno = Int32.Parse(dr.GetValue(0).ToString());
                     vchno++;

                 }

              }
             dr.Close();
            
             return vchno;
         
         }
        catch (Exception err)
        {
        LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
        MessageBox.Show(LogMessage);
        oGlobal.objLog.WriteExceptionLog(LogMessage);
        // A failure returns 0, which stays distinct from the 1 returned for an empty sequence.
        return 0;
        }
    }

  /// <summary>
  /// Writes one payment as a set of voucher rows plus its invoice references and returns the
  /// voucher id, or 0 on failure. SaveFlag New allocates fresh machine, record and voucher ids; any
  /// other value reuses the ids already on oPayment, and Edit also removes the old rows first. An
  /// empty EntryType means PYMT and is used for the voucher rows and the reference rows alike.
  /// </summary>
  public long  Save(Payment oPayment, string SaveFlag,List<referenceM> ObjreferenceMLst,string EntryType) 
    {
        try
        {
            if (EntryType == "")
            {
                EntryType = "PYMT";
            }

            // These start as the payment's own ids so that an edit rewrites the same V_Id and
            // record instead of creating a new voucher.
            int macid = oPayment.MacId__V_MacId;
            long recid = oPayment.RecordId__V_RecId;
            long vid = oPayment.ID__V_Id ;

        
            if (SaveFlag == "New")
            {
                // The record id is requested for this machine and entry type first, and the
                // voucher id is then derived from that record id, so the two calls must stay in
                // this order.
                macid = oGlobal.MacId;
                recid = oVDL.GetRecId(macid, EntryType);
                vid = oVDL.GetId("G",Convert.ToInt64(recid));
             }

 

            // Each row is built from oPayment.Clone() and then gets the shared ids, year, user and
            // entry type before its own account, amount, sign and cheque fields are assigned from
            // the payment.
            Voucher objVoucher1 = oPayment.Clone();
            objVoucher1.ID__V_Id = vid;
            objVoucher1.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher1.Year__V_Year = oPayment.Year__V_Year ;
            objVoucher1.EntryType__V_EntryType = EntryType;
            objVoucher1.MacId__V_MacId = macid;
            objVoucher1.RecordId__V_RecId = recid;
            // Serial 9 marks the supplier row; Read, Update_OnAccount, GetDiscAmount, the cheque
            // lookups and the list queries all find the supplier side by this serial.
            objVoucher1.SerialNumber__V_SrNo = 9;
            objVoucher1.AccountId__V_AccId = oPayment.SupplierAccountId;
            objVoucher1.Amount__V_Amt    = oPayment.SupplierAmount;
            objVoucher1.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher1.Amount__V_Amt,"");
            // The supplier side defaults to debit. A negative amount flips it to credit and stores
            // the magnitude, so -250 becomes 250 with sign C, and this row's stored amount is not
            // negative.
            objVoucher1.AmountSign__V_Sign = "D";
            if (objVoucher1.Amount__V_Amt < 0)
            {
                objVoucher1.AmountSign__V_Sign = "C";
                objVoucher1.Amount__V_Amt = objVoucher1.Amount__V_Amt * -1;
            }

            // Date, cheque, bank, flag and reference fields are copied onto every row, which is
            // why the cheque number checks can filter on any row of the voucher by account.
            objVoucher1.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher1.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher1.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo ;
            objVoucher1.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate;
            objVoucher1.Branch__V_Branch = oPayment.Branch__V_Branch ;
            objVoucher1.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn ;
            objVoucher1.VchFlag__V_VchFlag   = oPayment.VchFlag__V_VchFlag;
            objVoucher1.BankDate__V_BankDate = oPayment.BankDate__V_BankDate ;
            objVoucher1.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag ;
            objVoucher1.RefNo__V_RefNo = oPayment.RefNo__V_RefNo ;


            // Extra account rows take the sign chosen on the payment, but a negative amount forces
            // D and stores the magnitude, so Account2Amt -50 with sign C is saved as 50 D.
            Voucher objVoucher2 = oPayment.Clone() ;
            objVoucher2.ID__V_Id = vid;
            objVoucher2.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher2.Year__V_Year = oPayment.Year__V_Year;
            objVoucher2.EntryType__V_EntryType = EntryType;
            objVoucher2.MacId__V_MacId = macid;
            objVoucher2.RecordId__V_RecId = recid;

            // Serial 2 carries Account2; Read maps serials 2 to 6 back onto Account2 to Account6,
            // and GetDiscAmount reads serials 2 to 6 by number.
            objVoucher2.SerialNumber__V_SrNo = 2;
            objVoucher2.AccountId__V_AccId = oPayment.Account2Id;
            objVoucher2.Amount__V_Amt = oPayment.Account2Amt ;
            objVoucher2.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher2.Amount__V_Amt, "");
            objVoucher2.AmountSign__V_Sign = oPayment.Account2Sign ;
            
            if (objVoucher2.Amount__V_Amt < 0)
            {

                objVoucher2.AmountSign__V_Sign = "D";
                objVoucher2.Amount__V_Amt = objVoucher2.Amount__V_Amt * -1;
            }

            objVoucher2.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher2.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher2.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo ;
            objVoucher2.ChqDate__V_ChqDate  = oPayment.ChqDate__V_ChqDate ;
            objVoucher2.Branch__V_Branch = oPayment.Branch__V_Branch ;
            objVoucher2.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn ;
            objVoucher2.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag ;
            objVoucher2.BankDate__V_BankDate = oPayment.BankDate__V_BankDate ;
            objVoucher2.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher2.RefNo__V_RefNo = oPayment.RefNo__V_RefNo;

            // The rows for Account3 to Account8 follow the same pattern as Account2, each taking
            // its own account, amount and sign from the payment and its common fields from the
            // header.
            Voucher objVoucher3 = oPayment.Clone();
            objVoucher3.ID__V_Id = vid;
            objVoucher3.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher3.Year__V_Year = oPayment.Year__V_Year ;
            objVoucher3.EntryType__V_EntryType = EntryType;
            objVoucher3.MacId__V_MacId = macid;
            objVoucher3.RecordId__V_RecId = recid;
            objVoucher3.SerialNumber__V_SrNo = 3;
            objVoucher3.AccountId__V_AccId = oPayment.Account3Id;
            objVoucher3.Amount__V_Amt = oPayment.Account3Amt ;
            objVoucher3.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher3.Amount__V_Amt, "");
            objVoucher3.AmountSign__V_Sign = oPayment.Account3Sign;

            if (objVoucher3.Amount__V_Amt < 0)
            {
                objVoucher3.AmountSign__V_Sign = "D";
                objVoucher3.Amount__V_Amt = objVoucher3.Amount__V_Amt * -1;
            }

            objVoucher3.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher3.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher3.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo;
            objVoucher3.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate;
            objVoucher3.Branch__V_Branch = oPayment.Branch__V_Branch;
            objVoucher3.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn ;
            objVoucher3.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag;
            objVoucher3.BankDate__V_BankDate = oPayment.BankDate__V_BankDate;
            objVoucher3.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher3.RefNo__V_RefNo = oPayment.RefNo__V_RefNo ;

            Voucher objVoucher4 = oPayment.Clone();
            objVoucher4.ID__V_Id = vid;
            objVoucher4.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher4.Year__V_Year = oPayment.Year__V_Year;
            objVoucher4.EntryType__V_EntryType = EntryType;
            objVoucher4.MacId__V_MacId = macid;
            objVoucher4.RecordId__V_RecId = recid;
            
            objVoucher4.SerialNumber__V_SrNo = 4;
            objVoucher4.AccountId__V_AccId = oPayment.Account4Id;
            objVoucher4.Amount__V_Amt = oPayment.Account4Amt;
            objVoucher4.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher4.Amount__V_Amt, "");
            objVoucher4.AmountSign__V_Sign = oPayment.Account4Sign;
            if (objVoucher4.Amount__V_Amt < 0)
            {
                objVoucher4.AmountSign__V_Sign = "D";
                objVoucher4.Amount__V_Amt = objVoucher4.Amount__V_Amt * -1;
            }

            objVoucher4.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher4.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher4.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo;
            objVoucher4.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate ;
            objVoucher4.Branch__V_Branch = oPayment.Branch__V_Branch;
            objVoucher4.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn ;
            objVoucher4.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag;
            objVoucher4.BankDate__V_BankDate = oPayment.BankDate__V_BankDate;
            objVoucher4.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher4.RefNo__V_RefNo = oPayment.RefNo__V_RefNo;

            Voucher objVoucher5 = oPayment.Clone();
            objVoucher5.ID__V_Id = vid;
            objVoucher5.UserId__V_UserId = oPayment.UserId__V_UserId ;
            objVoucher5.Year__V_Year = oPayment.Year__V_Year ;
            objVoucher5.EntryType__V_EntryType = EntryType;
            objVoucher5.MacId__V_MacId = macid;
            objVoucher5.RecordId__V_RecId = recid;
            
            objVoucher5.SerialNumber__V_SrNo = 5;
            objVoucher5.AccountId__V_AccId = oPayment.Account5Id;
            objVoucher5.Amount__V_Amt = oPayment.Account5Amt ;
            objVoucher5.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher5.Amount__V_Amt,"");
            objVoucher5.AmountSign__V_Sign = oPayment.Account5Sign ;
            if (objVoucher5.Amount__V_Amt < 0)
            {
                objVoucher5.AmountSign__V_Sign = "D";
                objVoucher5.Amount__V_Amt = objVoucher5.Amount__V_Amt * -1;
            }

            objVoucher5.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher5.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher5.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo ;
            objVoucher5.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate ;
            objVoucher5.Branch__V_Branch = oPayment.Branch__V_Branch ;
            objVoucher5.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn;
            objVoucher5.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag;
            objVoucher5.BankDate__V_BankDate = oPayment.BankDate__V_BankDate;
            objVoucher5.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher5.RefNo__V_RefNo = oPayment.RefNo__V_RefNo ;

            Voucher objVoucher6 = oPayment.Clone();
            objVoucher6.ID__V_Id = vid;
            objVoucher6.UserId__V_UserId = oPayment.UserId__V_UserId ;
            objVoucher6.Year__V_Year = oPayment.Year__V_Year ;
            objVoucher6.EntryType__V_EntryType = EntryType;
            objVoucher6.MacId__V_MacId = macid;
            objVoucher6.RecordId__V_RecId = recid;
            
            objVoucher6.SerialNumber__V_SrNo = 6;
            objVoucher6.AccountId__V_AccId = oPayment.Account6Id ;
            objVoucher6.Amount__V_Amt = oPayment.Account6Amt;
            objVoucher6.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher6.Amount__V_Amt, "");
            objVoucher6.AmountSign__V_Sign = oPayment.Account6Sign ;
            if (objVoucher6.Amount__V_Amt < 0)
            {
                objVoucher6.AmountSign__V_Sign = "D";
                objVoucher6.Amount__V_Amt = objVoucher6.Amount__V_Amt * -1;
            }

            objVoucher6.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher6.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher6.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo;
            objVoucher6.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate;
            objVoucher6.Branch__V_Branch = oPayment.Branch__V_Branch;
            objVoucher6.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn ;
            objVoucher6.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag ;
            objVoucher6.BankDate__V_BankDate = oPayment.BankDate__V_BankDate ;
            objVoucher6.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher6.RefNo__V_RefNo = oPayment.RefNo__V_RefNo ;

            Voucher objVoucher7 = oPayment.Clone();
            objVoucher7.ID__V_Id = vid;
            objVoucher7.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher7.Year__V_Year = oPayment.Year__V_Year;
            objVoucher7.EntryType__V_EntryType = EntryType;
            objVoucher7.MacId__V_MacId = macid;
            objVoucher7.RecordId__V_RecId = recid;

            objVoucher7.SerialNumber__V_SrNo = 6;
            objVoucher7.AccountId__V_AccId = oPayment.Account7Id;
            objVoucher7.Amount__V_Amt = oPayment.Account7Amt;
            objVoucher7.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher7.Amount__V_Amt, "");
            objVoucher7.AmountSign__V_Sign = oPayment.Account7Sign;
            if (objVoucher7.Amount__V_Amt < 0)
            {
                objVoucher7.AmountSign__V_Sign = "D";
                objVoucher7.Amount__V_Amt = objVoucher7.Amount__V_Amt * -1;
            }

            objVoucher7.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher7.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum;
            objVoucher7.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo;
            objVoucher7.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate;
            objVoucher7.Branch__V_Branch = oPayment.Branch__V_Branch;
            objVoucher7.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn;
            objVoucher7.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag;
            objVoucher7.BankDate__V_BankDate = oPayment.BankDate__V_BankDate;
            objVoucher7.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher7.RefNo__V_RefNo = oPayment.RefNo__V_RefNo;

            Voucher objVoucher8 = oPayment.Clone();
            objVoucher8.ID__V_Id = vid;
            objVoucher8.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher8.Year__V_Year = oPayment.Year__V_Year;
            objVoucher8.EntryType__V_EntryType = EntryType;
            objVoucher8.MacId__V_MacId = macid;
            objVoucher8.RecordId__V_RecId = recid;

            objVoucher8.SerialNumber__V_SrNo = 8;
            objVoucher8.AccountId__V_AccId = oPayment.Account8Id;
            objVoucher8.Amount__V_Amt = oPayment.Account8Amt;
            objVoucher8.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher8.Amount__V_Amt, "");
            objVoucher8.AmountSign__V_Sign = oPayment.Account8Sign;
            if (objVoucher8.Amount__V_Amt < 0)
            {
                objVoucher8.AmountSign__V_Sign = "D";
                objVoucher8.Amount__V_Amt = objVoucher8.Amount__V_Amt * -1;
            }

            objVoucher8.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher8.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum;
            objVoucher8.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo;
            objVoucher8.ChqDate__V_ChqDate = oPayment.ChqDate__V_ChqDate;
            objVoucher8.Branch__V_Branch = oPayment.Branch__V_Branch;
            objVoucher8.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn;
            objVoucher8.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag;
            objVoucher8.BankDate__V_BankDate = oPayment.BankDate__V_BankDate;
            objVoucher8.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag;
            objVoucher8.RefNo__V_RefNo = oPayment.RefNo__V_RefNo;


           // The cash or bank row is serial 1 and defaults to credit, mirroring the supplier's
           // debit. SupplierAmount 1000 and CashBankAmount 1000 give 1000 D on serial 9 and 1000 C
           // on serial 1.
           Voucher objVoucher = oPayment.Clone();
            objVoucher.ID__V_Id = vid;
            objVoucher.UserId__V_UserId = oPayment.UserId__V_UserId;
            objVoucher.Year__V_Year = oPayment.Year__V_Year;
            objVoucher.EntryType__V_EntryType = EntryType;
            objVoucher.MacId__V_MacId = macid;
            objVoucher.RecordId__V_RecId = recid;
            
            objVoucher.SerialNumber__V_SrNo = 1;
            objVoucher.AccountId__V_AccId = oPayment.CashBankAccountId   ;
            objVoucher.Amount__V_Amt = oPayment.CashBankAmount;
            objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(objVoucher.Amount__V_Amt, "");

            objVoucher.AmountSign__V_Sign = "C";
            if (objVoucher.Amount__V_Amt < 0)
            {
                objVoucher.AmountSign__V_Sign = "D";
                objVoucher.Amount__V_Amt = objVoucher.Amount__V_Amt * -1;
            }

            objVoucher.VoucherDate__V_Date = oPayment.VoucherDate__V_Date;
            objVoucher.ChqNum__V_chqNum = oPayment.ChqNum__V_chqNum ;
            objVoucher.ChqNo__V_ChqNo = oPayment.ChqNo__V_ChqNo ;
            objVoucher.ChqDate__V_ChqDate  = oPayment.ChqDate__V_ChqDate;
            objVoucher.Branch__V_Branch = oPayment.Branch__V_Branch;
            objVoucher.DrawnOn__V_DrawnOn = oPayment.DrawnOn__V_DrawnOn ;
            objVoucher.VchFlag__V_VchFlag = oPayment.VchFlag__V_VchFlag ;
            objVoucher.BankDate__V_BankDate = oPayment.BankDate__V_BankDate ;
            objVoucher.ReferenceFlag__V_ReferenceFlag = oPayment.ReferenceFlag__V_ReferenceFlag ;
            objVoucher.RefNo__V_RefNo = oPayment.RefNo__V_RefNo;


            // On edit every old row with this id and entry type is removed first, so the saves
            // below can all use New, and rows for accounts now set to zero disappear.
            if (SaveFlag == "Edit")
            {
                String strSqlStmt1 = "Delete from vouchers where V_Id=" + oPayment.ID__V_Id + " and V_EntryType = @EntryType"; 
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strSqlStmt1, cn);
                cmd.Parameters.AddWithValue("@EntryType", EntryType);
                cmd.ExecuteNonQuery();
            }

            // Supplier and cash or bank rows are written unconditionally; extra account rows are
            // written only when their amount is non-zero, so a zero line leaves no row and Read
            // leaves that account empty.
            oVDL.Save(objVoucher1, "New");
            oVDL.Save(objVoucher, "New");

            
            if (objVoucher2.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher2, "New");
            }
            if (objVoucher3.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher3, "New");
            }
            if (objVoucher4.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher4, "New");
            }

            if (objVoucher5.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher5, "New");
            }

            if (objVoucher6.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher6, "New");
            }

            if (objVoucher7.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher7, "New");
            }

            if (objVoucher8.Amount__V_Amt != 0)
            {
                oVDL.Save(objVoucher8, "New");
            }

            // Must run before the references are rewritten: it walks this voucher's existing
            // reference_transaction rows and recomputes each linked invoice without this voucher's
            // share, which releases invoices that the edited payment no longer settles.
            if (SaveFlag == "Edit")
            {
                Update_NetAmountIn_purchase_master_Edit(vid, SaveFlag, EntryType);
                 }

           // Replaces the reference rows for vid and entry type with the list's entries and sets
           // the clear flags on the referenced invoices.
           Save_Reference_Master_Transaction(ref ObjreferenceMLst,vid,recid,EntryType);

           // Recomputes charge and net amounts for each invoice now in the list, this time
           // including the rows just written.
           Update_NetAmountIn_purchase_master(ref ObjreferenceMLst, vid);

           // Runs last because the on-account figure is the supplier amount minus the reference
           // rows saved just above.
           Update_OnAccount(vid, EntryType);


            // vid is the id used for every row, so callers can pass it straight to Read or Delete.
            return vid;
        }
        catch (Exception err)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return 0;
        
        }
  
    }

   /// <summary>
   /// Stores on the voucher the part of the supplier amount not allocated to invoices. The query
   /// takes the serial 9 row's V_Amt and subtracts the sum of this voucher's reference amounts that
   /// point at an invoice (R_RefId above 0); HAVING keeps the result only when it is positive.
   /// </summary>
   public void Update_OnAccount(long VId,string strType)
   {
       try
       {
           string strSqlStmnt = "";

           strSqlStmnt = strSqlStmnt + " select  (A.V_Amt - (ifnull(B.RefAmt,0))  ) OnAccAmt ,V_Id,V_EntryType from ( " + Environment.NewLine;
           strSqlStmnt = strSqlStmnt + " select * from vouchers where V_SrNo =9  and V_EntryType = @strType and V_Id = " + VId + " group by V_Id)  A " + Environment.NewLine;
           strSqlStmnt = strSqlStmnt + " left join " + Environment.NewLine;
           strSqlStmnt = strSqlStmnt + " (select sum(R_Amt) RefAmt,R_Id from reference where R_Type = @strType  and R_Id = " +VId +" and R_RefId > 0  group by R_Id) B on A.V_Id = B.R_Id " + Environment.NewLine;
           // Supplier 1000 with references of 700 gives one row of 300; references of 1000 or more
           // give no row, so the reset below is the final state.
           strSqlStmnt = strSqlStmnt + " having (OnAccAmt > 0) " + Environment.NewLine;
           DataTable dt = new DataTable();
           cn = objCmp.ConnectForReader(0);
           MySqlDataAdapter da = new MySqlDataAdapter(strSqlStmnt, cn);
           da.SelectCommand.Parameters.AddWithValue("@strType", strType);
           da.Fill(dt);

           // Reset to 0 first so that a payment that is now fully allocated loses any earlier
           // on-account value; the loop then writes the new value when one exists.
           string strQry = " update vouchers set V_onAccAmt = 0 where V_EntryType = @strType  and V_Id= " + VId + "  ";

           cn = objCmp.ConnectForReader(0);
           MySqlCommand cmdd = new MySqlCommand(strQry, cn);
           cmdd.Parameters.AddWithValue("@strType", strType);
           cmdd.ExecuteNonQuery();

           for (int i = 0; i < dt.Rows.Count; i++)
           {
               string OnAccAmt = "";
               OnAccAmt = dt.Rows[i]["OnAccAmt"].ToString();
              
               // The amount is placed into the statement as the DataTable's text and written to
               // all rows of this voucher and entry type, not only the supplier row.
               strQry = " update vouchers set V_onAccAmt = " + OnAccAmt + " where V_EntryType = @strType ";
               strQry = strQry + " and V_Id= " + VId + " ";

               cn = objCmp.ConnectForReader(0);
               MySqlCommand cmd = new MySqlCommand(strQry, cn);
               cmd.Parameters.AddWithValue("@strType", strType);
               cmd.ExecuteNonQuery();

           }


       }
       catch (Exception err)
       {
           LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
           MessageBox.Show(LogMessage);
           oGlobal.objLog.WriteExceptionLog(LogMessage);
       }


   }

   /// <summary>
   /// For each referenced invoice in the list with a positive amount and a type other than PO,
   /// totals every payment-side reference_transaction row that points at it and writes the totals
   /// into invoice_master when the type is AC or purchase_master for any other type.
   /// </summary>
   public void Update_NetAmountIn_purchase_master(ref List<referenceM> ObjreferenceLst, long Id)
   {
       try
       {
           String strsqlstmt = "";

           for (int i = 0; i < ObjreferenceLst.Count; i++)
           {
               if (ObjreferenceLst[i].Amount__R_Amt > 0 && ObjreferenceLst[i].RefType__R_RefType != "PO")
               {
               // Buckets start at zero for each invoice; buckets 7, 8 and 21 receive no amounts in
               // this method, so their columns are written back as 0.
               double Chrg1Amt = 0, Chrg2Amt = 0, Chrg3Amt = 0, Chrg4Amt = 0, Chrg5Amt = 0, Chrg6Amt = 0, Chrg7Amt = 0, Chrg8Amt = 0,InvAmt=0;
               double Chrg21Amt = 0, Chrg29Amt = 0;
               // The receipt date falls back to the current time when no row lands in bucket 1.
               DateTime RcvdDate = System.DateTime.Now;
               long RefId = ObjreferenceLst[i].RefId__R_RefId;
               string VchNo = "";
             
               // The reader runs on index 1 and the update below on index 2, each fetched fresh
               // per invoice.
               cn = objCmp.ConnectForReader(1);

               // Joins each transaction row to its reference row on ref id, voucher id and type,
               // drops types PR and DN, keeps reference rows whose R_RefType is P, and groups by
               // account and type so each account yields one sum per voucher type; VchNo collects
               // that group's voucher numbers.
               strsqlstmt = " SELECT sum(RT.R_Amt) R_Amt,R.R_Date ,R.R_Type, Group_concat(R.R_No) VchNo,RT.R_AccId from reference_transaction RT ,reference R " +
                            " where  RT.R_RefId = R.R_RefId   and R.R_Id = RT.R_Id   and R.R_Type = RT.R_Type   " +
                            "   and R.R_Type not in ('PR','DN')  and RT.R_RefId =  " + ObjreferenceLst[i].RefId__R_RefId +
                            " and R.R_RefType = 'P'  Group by RT.R_AccId,RT.R_Type";
            


               MySqlCommand cmd = new MySqlCommand(strsqlstmt, cn);
               MySqlDataReader dr = cmd.ExecuteReader();

               while (dr.Read())
               {
                   // Rows without an account are skipped entirely and add nothing to the net
                   // amount.
                   if (dr["R_AccId"] != null && dr["R_AccId"].ToString() != "")
                   {
                   double Amount = 0;
                   long AccId = 0;
                   Amount = Convert.ToDouble(dr["R_Amt"].ToString());
                   AccId = Convert.ToInt64(dr["R_AccId"].ToString());

                   string RType = dr["R_Type"].ToString();
                 
                  
                               // Buckets are tried in this order: any JN row goes to bucket 29
                               // whatever its account, then the configured purchase-returned,
                               // purchase RD, payment discount, fifth and sixth payment accounts,
                               // and anything else counts as paid in bucket 1. 600 from a supplier
                               // account and 20 from the discount account give Chrg1 600, Chrg4 20
                               // and InvAmt 620.
                               if (RType == "JN")
                               {
                                   Chrg29Amt = Chrg29Amt + Amount;
                               }
                               else if (AccId == oGlobal.PurchaseReturnedAcc)
                               {
                                   Chrg2Amt = Chrg2Amt + Amount;
                               }
                               else if (AccId == oGlobal.PurchaseRDAcc)
                               {
                                   Chrg3Amt = Chrg3Amt + Amount;
                               }
                               else if (AccId == oGlobal.PaymentDiscAcc)
                               {
                                   Chrg4Amt = Chrg4Amt + Amount;
                               }
                               else if (AccId == oGlobal.PymtAcc5Id)
                               {
                                   Chrg5Amt = Chrg5Amt + Amount;
                               }

                               else if (AccId == oGlobal.PymtAcc6Id)
                               {
                                   Chrg6Amt = Chrg6Amt + Amount;
                               }
                               else
                               {
                                   // Only bucket 1 rows supply the voucher numbers and the receipt
                                   // date, and a later such row overwrites an earlier one, so the
                                   // last one read wins.
                                   Chrg1Amt = Chrg1Amt + Amount;
                                   if (dr["VchNo"] != null && dr["VchNo"].ToString() != "")
                                       VchNo = dr["VchNo"].ToString();

                                   if (dr["R_Date"] != null && dr["R_Date"].ToString() != "")
                                       RcvdDate = Convert.ToDateTime(dr["R_Date"].ToString());

                               }

                               // Every bucket, JN included, adds into the net amount.
                               InvAmt = InvAmt + Amount;

                   }

               }

               dr.Close();

               // Written into the statement as a quoted yyyy/MM/dd literal.
               string strrDate = RcvdDate.ToString("yyyy/MM/dd");

               cn = objCmp.ConnectForReader(2);
               // AC references update invoice_master and all others purchase_master with the same
               // column set; bucket 29 is stored in IM_Chrg12Amt and bucket 21 in IM_Chrg9Amt.
               if (ObjreferenceLst[i].RefType__R_RefType == "AC")
               {
                   strsqlstmt = "update invoice_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = " +
                         Chrg3Amt + "," + "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + "," +
                         "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg12Amt = " + Chrg29Amt + ",IM_Chrg9Amt = "+Chrg21Amt+",IM_RcvdDate = '" + strrDate + "'," +
                         " IM_VchNo = @VchNo," + "IM_NetAmt = " + InvAmt + " where IM_Id = " + RefId;
               }
               else
               {
                   strsqlstmt = "update purchase_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = " +
                        Chrg3Amt + "," + "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + "," +
                        "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg12Amt = " + Chrg29Amt + ",IM_Chrg9Amt = " + Chrg21Amt + ",IM_RcvdDate = '" + strrDate + "'," +
                        " IM_VchNo = @VchNo," + "IM_NetAmt = " + InvAmt + " where IM_Id = " + RefId;
               }

               MySqlCommand cmd1 = new MySqlCommand(strsqlstmt, cn);
               // Only the voucher-number list is a parameter; the amounts and ids are numeric text
               // inside the statement.
               cmd1.Parameters.AddWithValue("@VchNo", VchNo);
               cmd1.ExecuteNonQuery();
               dr.Close();

            }

           }


       }
       catch (Exception err)
       {

           LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
           MessageBox.Show(LogMessage);
           oGlobal.objLog.WriteExceptionLog(LogMessage);
       }

   }

    /// <summary>
    /// Sets R_Clear to the entry's clear value on the invoice's own reference row, found by the
    /// entry's RefId as R_Id together with its reference type and account. Returns 1 once the
    /// update has run, whether or not a row matched, and 0 on error.
    /// </summary>
    public long Update_InvoiceCleared_Flag(referenceM ObjreferenceM)
    {
        try
        {

            string strsqlstmt = "update reference Set R_Clear=@Clear" + " where R_Id=" + ObjreferenceM.RefId__R_RefId +
                  " and R_Type=@RefType and R_AccId=" + ObjreferenceM.AccId__R_AccId + "";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand(strsqlstmt, cn);
            cmd.Parameters.AddWithValue("@Clear", ObjreferenceM.Clear__R_Clear);
            cmd.Parameters.AddWithValue("@RefType", ObjreferenceM.RefType__R_RefType);
            cmd.ExecuteNonQuery();

            return 1;
        }
        catch (Exception err)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return 0;
        }
    }



    /// <summary>
    /// Replaces all reference links of voucher Id for EntryType with the given list. The steps run
    /// in a fixed order: reopen the invoices linked by the old rows, delete the old reference and
    /// reference_transaction rows, then set clear flags and save the new entries. Returns k, which
    /// holds the result of the most recent clear-flag update or save and starts at 0; 0 also comes
    /// back on error.
    /// </summary>
    public long Save_Reference_Master_Transaction(ref List<referenceM> ObjreferenceLst, long Id, long RecId,string EntryType)
    {
        try
        {

            long k=0;
            int Consize = ObjreferenceLst.Count;
            string strsqlstmt = "";
            AmiData ObjAmiData = new LorraTor.AmiData();
            cn = objCmp.ConnectForReader(0);
            // Reads the old links first; each row's R_RefId names the invoice reference row it
            // settled.
            MySqlCommand cmd = new MySqlCommand("Select * from reference where R_Id=" + Id.ToString() + " and R_Type=@EntryType ", cn);
            cmd.Parameters.AddWithValue("@EntryType", EntryType);
            MySqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                
                 string RefId = "";
                     string RefType = "";

                     // An empty R_RefId leaves RefId empty, and such a row is skipped in the
                     // reopen step.
                     if (dr["R_RefId"].ToString() != "" && dr["R_RefId"] != null)
                    {

                        RefId = dr["R_RefId"].ToString();
                
                 
                    }

                    RefType = dr["R_REfType"].ToString();

                    // Each old target goes back to R_Clear F so the invoice is open again until
                    // the new list marks it; the update uses ConnectForReader(1) while the reader
                    // from index 0 is still being read.
                    if (RefId != "")
                    {
                        strsqlstmt = " Update reference Set R_Clear='F' where R_Id = " + RefId + "  and R_Type = @RefType ";
                        cn = objCmp.ConnectForReader(1);
                        MySqlCommand cmd1 = new MySqlCommand(strsqlstmt, cn);
                        cmd1.Parameters.AddWithValue("@RefType", RefType);
                        cmd1.ExecuteNonQuery();
                    }

            }

            // Both tables are cleared for this voucher and type before re-inserting, so a line
            // removed from the list leaves no stale link behind.
            strsqlstmt = "Delete from reference where R_Id=" + Id.ToString() + " and R_Type=@EntryType";
            cn = objCmp.ConnectForReader(1);
            MySqlCommand cmd2 = new MySqlCommand(strsqlstmt, cn);
            cmd2.Parameters.AddWithValue("@EntryType", EntryType);
            cmd2.ExecuteNonQuery();

            strsqlstmt = "Delete from reference_transaction where R_Id=" + Id.ToString() + " and R_Type=@EntryType";
            cn = objCmp.ConnectForReader(1);
            MySqlCommand cmd3 = new MySqlCommand(strsqlstmt, cn);
            cmd3.Parameters.AddWithValue("@EntryType", EntryType);
            cmd3.ExecuteNonQuery();

            for (int i = 0; i < Consize; i++)
            {
                // Entries that point at an invoice get its clear flag set from the entry even when
                // the entry's own amount is zero or less and it is not saved.
                if (ObjreferenceLst[i].RefId__R_RefId > 0)
                {
                    k = Update_InvoiceCleared_Flag(ObjreferenceLst[i]);
                    }

                ObjreferenceLst[i].SaveFlag = "New";
                ObjreferenceLst[i].Id__R_Id = Id;
                // RecId is parsed into an int; a record id beyond the int range throws and the
                // method returns 0 from its handler.
                ObjreferenceLst[i].RecId__R_RecId = int.Parse(RecId.ToString());
                // Only positive amounts are saved, with the amount in words filled first.
                if (ObjreferenceLst[i].Amount__R_Amt > 0)
                {

                    ObjreferenceLst[i].AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceLst[i].Amount__R_Amt, "");
                    ObjAmiData = ObjreferenceLst[i];
                   k = Convert.ToInt64( ObjAmiDL.Save(ObjAmiData));
                    
                    // Item details are saved after their entry under the same voucher id, with
                    // SrNo numbered from 1 in list order.
                    for (int k1 = 0; k1 < ObjreferenceLst[i].ItemDetail.Count; k1++)
                  {

                    ObjreferenceLst[i].ItemDetail[k1].SaveFlag = "New";
                    ObjreferenceLst[i].ItemDetail[k1].Id__R_Id =  Convert.ToInt64(Id);
                    ObjreferenceLst[i].ItemDetail[k1].SrNo__R_SrNo  = k1 + 1;
                    ObjAmiData = ObjreferenceLst[i].ItemDetail[k1];
                    k = Convert.ToInt64( ObjAmiDL.Save(ObjAmiData));

                }

                }


            }

            return k ;
        }

        catch (Exception err)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return 0;
        
        }

    }
   
    /// <summary>
    /// Rebuilds a Payment from the stored rows of VoucherId and EntryType, PYMT when empty. When no
    /// row exists an empty Payment comes back; on error null.
    /// </summary>
    public Payment  Read(long VoucherId,string EntryType)
   {
       try 
       {
       if (EntryType == "")
       {
           EntryType = "PYMT";
       }
       Payment  objPayment = new Payment  (); 
       Voucher  objVoucher1 = new Voucher(); 
       Voucher  objVoucher2 = new Voucher(); 
       Voucher  objVoucher3 = new Voucher(); 
       Voucher  objVoucher4 = new Voucher(); 
       Voucher  objVoucher5 = new Voucher(); 
       Voucher  objVoucher6 = new Voucher();


           cn = objCmp.ConnectForReader(0);
           MySqlCommand cmd = new MySqlCommand("select * from vouchers where V_Id=" + VoucherId  + "  and V_EntryType=@EntryType", cn);
           cmd.Parameters.AddWithValue("@EntryType", EntryType);
           MySqlDataReader dr = cmd.ExecuteReader();
           
           // The existence check only decides whether to load; the rows themselves are fetched one
           // serial at a time through VoucherDL: 9 supplier, 1 cash or bank, and 2 to 6 for the
           // extra accounts.
           if (dr.HasRows)
           {
 
               objVoucher1 = oVDL.Read(VoucherId, 9, EntryType);
               objVoucher2 = oVDL.Read(VoucherId, 1, EntryType);
               objVoucher3 = oVDL.Read(VoucherId, 2, EntryType);
               objVoucher4 = oVDL.Read(VoucherId, 3, EntryType);
               objVoucher5 = oVDL.Read(VoucherId, 4, EntryType);
               objVoucher6 = oVDL.Read(VoucherId, 5, EntryType);
               Voucher objVoucher7 = oVDL.Read(VoucherId, 6, EntryType);


               // Header fields come from the supplier row; the payment's own account is left 0 and
               // its sign set to A, while its amount mirrors the supplier amount.
               objPayment.ID__V_Id = objVoucher1.ID__V_Id; 
               objPayment.MacId__V_MacId =objVoucher1.MacId__V_MacId ;
               objPayment.RecordId__V_RecId = objVoucher1.RecordId__V_RecId ;
               objPayment.SerialNumber__V_SrNo = 0;
               objPayment.VoucherDate__V_Date = objVoucher1.VoucherDate__V_Date;
               objPayment.VchFlag__V_VchFlag = objVoucher1.VchFlag__V_VchFlag;
               objPayment.AccountId__V_AccId = 0 ;
               objPayment.Amount__V_Amt = objVoucher1.Amount__V_Amt ;
               objPayment.AmountSign__V_Sign = "A"; ;
               objPayment.RefNo__V_RefNo = objVoucher1.RefNo__V_RefNo ;
               objPayment.RefType__V_RefType = objVoucher1.RefType__V_RefType;
               objPayment.Remarks__V_Remarks = objVoucher1.Remarks__V_Remarks;
               objPayment.VoucherType__V_Type = objVoucher1.VoucherType__V_Type;
               objPayment.Prefix__V_Prefix = objVoucher1.Prefix__V_Prefix;
               objPayment.Suffix__V_Suffix = objVoucher1.Suffix__V_Suffix;
               objPayment.VchNo__V_VchNo = objVoucher1.VchNo__V_VchNo;
               objPayment.VoucherNo__V_VoucherNo = objVoucher1.VoucherNo__V_VoucherNo;
               objPayment.VoucherType2__V_Type2 = objVoucher1.VoucherType2__V_Type2 ;
               objPayment.Prefix2__V_Prefix2 = objVoucher1.Prefix2__V_Prefix2 ;
               objPayment.Suffix2__V_Suffix2 = objVoucher1.Suffix2__V_Suffix2 ;
               objPayment.VchNo2__V_VchNo2 = objVoucher1.VchNo2__V_VchNo2 ;
               objPayment.VoucherNo2__V_VoucherNo2 = objVoucher1.VoucherNo2__V_VoucherNo2 ;
               objPayment.Flag__V_Flag = objVoucher1.Flag__V_Flag;
               objPayment.Extra1__V_Extra1 = objVoucher1.Extra1__V_Extra1;
               objPayment.Extra2__V_Extra2 = objVoucher1.Extra2__V_Extra2;
               objPayment.Extra3__V_Extra3 = objVoucher1.Extra3__V_Extra3;
               objPayment.BankDate__V_BankDate = objVoucher1.BankDate__V_BankDate;
               objPayment.ReferenceFlag__V_ReferenceFlag = objVoucher1.ReferenceFlag__V_ReferenceFlag;
               objPayment.ChqNum__V_chqNum =objVoucher1.ChqNum__V_chqNum;
               objPayment.SupplierAccountId = objVoucher1.AccountId__V_AccId;
               objPayment.SupplierAccountName= objVoucher1.AccountName;
               objPayment.SupplierAmount = objVoucher1.Amount__V_Amt;
               objPayment.CashBankAccountId = objVoucher2.AccountId__V_AccId ;
               objPayment.CashBankAccountName = objVoucher2.AccountName;
               objPayment.CashBankAmount = objVoucher2.Amount__V_Amt ;
               // refamt starts at 0 because GetAgainstInv adds to it; the call returns the comma
               // list of settled invoice numbers and the referenced total.
               double  refamt = 0;
               objPayment.Invno = GetAgainstInv( objPayment.ID__V_Id, objPayment.VoucherNo__V_VoucherNo, EntryType,"P",ref refamt);
              objPayment.RefAmt = refamt;
               // An extra account is copied only when its row has an account id above 0, so a
               // serial with no stored row leaves that account at the Payment defaults. Serial 2
               // maps to Account2, serial 3 to Account3 and so on up to serial 6.
               if (objVoucher3.AccountId__V_AccId > 0)
               {
                   objPayment.Account2Id = objVoucher3.AccountId__V_AccId;
                   objPayment.Account2Name = objVoucher3.AccountName;
                   objPayment.Account2Amt = objVoucher3.Amount__V_Amt ;
                   objPayment.Account2Sign = objVoucher3.AmountSign__V_Sign;
               }

               if (objVoucher4.AccountId__V_AccId > 0)
               {
                   objPayment.Account3Id = objVoucher4.AccountId__V_AccId;
                   objPayment.Account3Name = objVoucher4.AccountName;
                   objPayment.Account3Amt = objVoucher4.Amount__V_Amt;
                   objPayment.Account3Sign = objVoucher4.AmountSign__V_Sign;
               }
               if (objVoucher5.AccountId__V_AccId > 0)
               {
                   objPayment.Account4Id = objVoucher5.AccountId__V_AccId;
                   objPayment.Account4Name = objVoucher5.AccountName;
                   objPayment.Account4Amt = objVoucher5.Amount__V_Amt;
                   objPayment.Account4Sign = objVoucher5.AmountSign__V_Sign;
               }
               if (objVoucher6.AccountId__V_AccId > 0)
               {
                   objPayment.Account5Id = objVoucher6.AccountId__V_AccId;
                   objPayment.Account5Name = objVoucher6.AccountName;
                   objPayment.Account5Amt = objVoucher6.Amount__V_Amt ;
                   objPayment.Account5Sign = objVoucher6.AmountSign__V_Sign;
               }
               if (objVoucher7.AccountId__V_AccId > 0)
               {
                   objPayment.Account6Id = objVoucher7.AccountId__V_AccId;
                   objPayment.Account6Name = objVoucher7.AccountName;
                   objPayment.Account6Amt = objVoucher7.Amount__V_Amt;
                   objPayment.Account6Sign = objVoucher7.AmountSign__V_Sign;
               }

               // Cheque and bank details are taken from the cash or bank row rather than the
               // supplier row.
               objPayment.DrawnOn__V_DrawnOn= objVoucher2.DrawnOn__V_DrawnOn;
               objPayment.Branch__V_Branch = objVoucher2.Branch__V_Branch;

               objPayment.ChqDate__V_ChqDate = objVoucher2.ChqDate__V_ChqDate;
               objPayment.ChqNo__V_ChqNo = objVoucher2.ChqNo__V_ChqNo;


           }
           dr.Close();


           return objPayment;
       }
       catch (Exception err)
       {
           LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
           MessageBox.Show(LogMessage);
           oGlobal.objLog.WriteExceptionLog(LogMessage);
           return null;
       }
   }

   /// <summary>
   /// Lists the invoice numbers settled by voucher Id of type RcPTType and adds the referenced
   /// amounts to RefAmt. The self-join pairs each of the voucher's reference rows R1 with the
   /// invoice's own row R2, recognised by R2.R_RefId = 0, through R1.R_RefId = R2.R_Id with
   /// matching type; the left join adds an agent name column.
   /// </summary>
   public string GetAgainstInv( long Id,string VchNo,string RcPTType,string InvType,ref double RefAmt) 
    {

        try
        {
        cn = objCmp.ConnectForReader(2);
        string strSqlstmt = "select * from (";

        strSqlstmt = strSqlstmt + " select R1.*,R2.R_No  InvNo,R2.R_AgentId AgentId  from reference R1,reference R2   ";
        strSqlstmt = strSqlstmt + " where  R1.R_Type = @RcPTType and R1.R_Id = " + Id + "  and R2.R_RefId = 0 " +
   "   and R1.R_RefId = R2.R_Id   and R1.R_RefType = R2.R_Type ";

        strSqlstmt = strSqlstmt + " order By R2.R_NO  ) A left join ";
        strSqlstmt = strSqlstmt + " (select AM_AccName AgentName ,AM_AccId from account_master ) B on B.AM_AccId = A.AgentId";
                  
             
     
           MySqlCommand cmd = new MySqlCommand(strSqlstmt, cn);
           cmd.Parameters.AddWithValue("@RcPTType", RcPTType);
       MySqlDataReader dr = cmd.ExecuteReader();

       string  BillNo  = "";

        while (dr.Read())
        {
               
            // Numbers are joined with commas in R2.R_No order; settling invoices 101 and 105 for
            // 300 and 200 gives 101,105 and adds 500 to RefAmt.
            BillNo= BillNo + dr["InvNo"].ToString()+",";

                if (dr["R_Amt"] != null && dr["R_Amt"].ToString() != "")
                {

                // RefAmt is accumulated, not assigned, so callers pass a variable set to 0.
                RefAmt = RefAmt + Convert.ToDouble(dr["R_Amt"].ToString());

                }

            }
            dr.Close();

            // Drops the trailing comma; with no rows the result is the empty string.
            if (BillNo.Length > 0)
            {
                BillNo = BillNo.Substring(0, BillNo.Length - 1);
                }


        return BillNo;
        
        }
        catch (Exception err)
                {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
                }
    }



   /// <summary>
   /// Returns one Payment per stored payment of V_Type Payment, pairing the serial 9 supplier row
   /// with the serial 1 cash or bank row of the same V_Id and type and adding both account names.
   /// Each filter applies only when its argument is set: cash or bank account, cheque number,
   /// voucher number range, voucher flag, supplier, account group, user and date range.
   /// </summary>
   public List<Payment> ReadAll(string SDate, string EDate, int CashBankId,int SupplierId,string strStartNum,string strEndNum,int ChqNo,string VchFlag,long userid,string BillNo,long GrpId)
   {
      
       try
       {
                       
           List<Payment> objPaymntLst = new List<Payment>();
           cn = objCmp.ConnectForReader(0);
           string strSqlStmnt = "";
           strSqlStmnt = "Select A.*,B.BankId, B.BankAmt,B.BankSign,B.ChqNo,B.ChqDate,B.DrawnOn,B.Branch,  AM.AM_AccName CustName,AM2.AM_AccName BankName from";
           strSqlStmnt = strSqlStmnt + " (select * from vouchers where v_type='Payment' and v_srno=9) A, ";


            // The cash or bank filter sits inside the serial 1 subquery, so payments from other
            // accounts have no B row and drop out of the inner join.
            if (CashBankId == 0)
            {  
              strSqlStmnt = strSqlStmnt + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where v_type='Payment' and v_srno=1) B,";
            }
            else 
            {
                 strSqlStmnt = strSqlStmnt + " (select V_Id, V_AccId BankId, V_Amt BankAmt,V_Sign BankSign, V_Type,V_ChqNo ChqNo,V_ChqDate ChqDate,V_DrawnOn DrawnOn,V_Branch Branch from vouchers where v_type='Payment' and V_AccId = " + CashBankId + " and v_srno=1) B,";
            }


            // account_master is joined twice, once for the supplier name and once for the bank
            // name; a voucher whose account has no account_master row is left out.
            strSqlStmnt = strSqlStmnt + " account_master AM , ";
            strSqlStmnt = strSqlStmnt + " account_master AM2 ";
                       strSqlStmnt = strSqlStmnt + " where A.V_Id= B.V_Id and A.V_Type=B.V_Type";
            strSqlStmnt = strSqlStmnt + " And A.V_AccId=AM.AM_AccId";
            strSqlStmnt = strSqlStmnt + " ANd B.BankId=AM2.Am_AccId";
            if (ChqNo > 0)
            {
                strSqlStmnt = strSqlStmnt + " and A.V_ChqNo = " + ChqNo  +"  ";
                }

            // The number range applies only when both bounds are given.
            if (strStartNum != "" && strEndNum != "")
            {
                strSqlStmnt = strSqlStmnt + " and A.V_VchNo between  (@StartNum) and (@EndNum)  ";
            }


            // The literal string null selects rows whose flag is a single space; any other
            // non-empty value must match exactly. A null VchFlag throws at ToString and the method
            // returns null.
            if (VchFlag.ToString() != "")
            {
                if (VchFlag == "null")
                    strSqlStmnt = strSqlStmnt + " and A.V_VchFlag  = ' ' ";
                else
                   strSqlStmnt = strSqlStmnt + " and A.V_VchFlag = @VchFlag";
            }

            if (SupplierId > 0)
            {
                strSqlStmnt = strSqlStmnt + " and A.V_AccId = " + SupplierId;
            }

            // Restricts suppliers to accounts belonging to group GrpId.
            if (GrpId > 0)
            {


                strSqlStmnt = strSqlStmnt + " and A.V_AccId  in  (select AM_AccId  from account_master where AM_GrpNo in  (" + GrpId + ")) ";
            }
             if (userid > 0)
            {
                strSqlStmnt = strSqlStmnt + " and A.V_UserId = " + userid  + "  ";
                }

            // Ordering by date and number is added only together with the date filter; without
            // dates the order is whatever the server returns.
            if (SDate != null && EDate != null)
            {
                strSqlStmnt = strSqlStmnt + " and A.V_Date BETWEEN   (@SDate) AND  ( @EDate)  order by A.V_Date,A.V_VchNo";
            }

            
            MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
            // All parameters are added every time, whether or not the built statement uses them.
            cmd.Parameters.AddWithValue("@StartNum", strStartNum);
            cmd.Parameters.AddWithValue("@EndNum", strEndNum);
            cmd.Parameters.AddWithValue("@VchFlag", VchFlag);
            cmd.Parameters.AddWithValue("@SDate", SDate);
            cmd.Parameters.AddWithValue("@EDate", EDate);
            MySqlDataReader dr = cmd.ExecuteReader();
            
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    Payment  objPayment = new Payment  ();

                    objPayment.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                    objPayment.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                    objPayment.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                    objPayment.SerialNumber__V_SrNo = 0;

                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                    {
                        objPayment.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                    }

                    // Ids, user and voucher number go through Convert on their text, so a NULL in
                    // any of them throws and the whole call returns null.
                    objPayment.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                    objPayment.AccountId__V_AccId = 0;
                    objPayment.Amount__V_Amt = 0;
                    objPayment.AmountSign__V_Sign = "A";
                    objPayment.Year__V_Year = dr["V_Year"].ToString();
                    objPayment.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();
                    objPayment.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    objPayment.RefType__V_RefType = dr["V_RefType"].ToString();
                    objPayment.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    objPayment.VoucherType__V_Type = dr["V_Type"].ToString();
                    objPayment.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    objPayment.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                    objPayment.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                    objPayment.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    
                    objPayment.ReferenceFlag__V_ReferenceFlag = dr["V_ReferenceFlag"].ToString();
                    objPayment.SupplierAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                    objPayment.SupplierAccountName = dr["CustName"].ToString();
                    objPayment.CashBankAccountId = Convert.ToInt64(dr["BankId"].ToString());
                    objPayment.CashBankAccountName = dr["BankName"].ToString();
                    objPayment.CashBankAmount = Convert.ToDouble(dr["BankAmt"].ToString());
                    objPayment.SupplierAmount = Convert.ToDouble(dr["V_Amt"].ToString());

                  
                    if (dr["V_RefNo"] != null && dr["V_RefNo"].ToString() != "")
                    {

                        objPayment.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    }


                    
                   
                    objPayment.ChqNo__V_ChqNo = dr["ChqNo"].ToString();
                   
                    if (dr["ChqDate"] != null && dr["ChqDate"].ToString() != "")
                    {
                        objPayment.ChqDate__V_ChqDate = Convert .ToDateTime(dr["ChqDate"].ToString());
                    }

                    objPayment.DrawnOn__V_DrawnOn = dr["DrawnOn"].ToString();
                    objPayment.Branch__V_Branch = dr["Branch"].ToString();
                    // Zeroed per row because both helpers fill only what they find.
                    double Acc2Amt = 0, Acc3Amt = 0, Acc4Amt = 0, Acc7Amt = 0, Acc8Amt = 0,refamt=0;
                    // Each row issues two more queries fixed to entry type PYMT. GetDiscAmount
                    // returns serial 4, which becomes Account4Amt, while serials 2, 3, 5 and 6
                    // arrive through the ref arguments as Account2, Account3, Account5 and
                    // Account6.
                    objPayment.Invno = GetAgainstInv(objPayment.ID__V_Id, objPayment.VoucherNo__V_VoucherNo, "PYMT", "P",ref refamt);
                    Acc4Amt = GetDiscAmount(objPayment.ID__V_Id, ref  Acc2Amt, ref Acc3Amt, ref  Acc7Amt, ref Acc8Amt);
                     
                    objPayment.Account2Amt = Acc2Amt;
                    objPayment.Account3Amt = Acc3Amt;
                    objPayment.Account4Amt = Acc4Amt;
                    objPayment.RefAmt = refamt;
                    objPayment.Account5Amt = Acc7Amt;
                    objPayment.Account6Amt = Acc8Amt;

                 
                    objPaymntLst.Add(objPayment);


                }
            }
                dr.Close();
            
            return objPaymntLst;
        }
       catch (Exception err)
       {
           LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
           MessageBox.Show(LogMessage);
           oGlobal.objLog.WriteExceptionLog(LogMessage);
           return null;
       }
   }

   /// <summary>
   /// Fills dt with one row per Payment voucher in a single query: A is the serial 9 supplier row
   /// with customer name and V_extra2 exposed as RFlag, B the serial 1 cash or bank row, V2 to V6
   /// the rows for serials 2 to 6, and R the invoice references. Rows are added to whatever dt
   /// already holds.
   /// </summary>
   public void ReadAll_DataTable(ref DataTable dt, string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, long Userid, int AgentId, string BillNo, 
       long GrpId,long EditId)
   {

       try
       {

           cn = objCmp.ConnectForReader(0);
        string strSqlStmnt = "";
      
        strSqlStmnt = strSqlStmnt + " select A.*,B.* , " + Environment.NewLine; 
        // A missing extra row reads as amount 0 with sign C, and a voucher without references gets
        // RefAmt 0 and an empty invoice list.
        strSqlStmnt = strSqlStmnt + "  ifnull(V2.Charges2Amt,0) Charges2Amt,ifnull(V2.Charges2Sign,'C') Charges2Sign,ifnull(V3.Charges3Amt,0) Charges3Amt,ifnull(V3.Charges3Sign,'C') Charges3Sign, " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + "  ifnull(V4.Charges4Amt,0) Charges4Amt,ifnull(V4.Charges4Sign,'C') Charges4Sign,ifnull(V5.Charges5Amt,0) Charges5Amt,ifnull(V5.Charges5Sign,'C') Charges5Sign,  " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + "  ifnull(V6.Charges6Amt,0) Charges6Amt,ifnull(V6.Charges6Sign,'C') Charges6Sign , " + Environment.NewLine;
        // OnAmount is the supplier amount left after references: 1000 with 700 referenced gives
        // 300.
        strSqlStmnt = strSqlStmnt + "  ifnull(R.RefAmt,0) RefAmt,ifnull(R.InvNo,'') InvNo  ,ifnull(R.AgentName,'')AgentName ,(ifnull(A.V_Amt,0) -ifnull(R.RefAmt,0)) OnAmount   " + Environment.NewLine;


        strSqlStmnt = strSqlStmnt + " from ( " + Environment.NewLine;

        strSqlStmnt = strSqlStmnt + " select V.*,V_extra2 RFlag,AM.AM_AccName CustName ";
        strSqlStmnt = strSqlStmnt + " from vouchers V,account_master AM ";
        strSqlStmnt = strSqlStmnt + " where  V.V_type='Payment' and v_srno=9 and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
        // A positive EditId selects that single voucher and skips every other filter on A, the
        // date range included.
        if (EditId > 0)
        {
            strSqlStmnt = strSqlStmnt + " and V.V_Id = " + EditId;
        }
        else
        {

            if (CustomerId > 0)
            {
                strSqlStmnt = strSqlStmnt + " and V.V_AccId = " + CustomerId;
            }
            if (GrpId > 0)
            {


                strSqlStmnt = strSqlStmnt + " and V.V_AccId  in  (select AM_AccId  from account_master where AM_GrpNo in  (" + GrpId + ")) ";
            }
            if (Userid > 0)
            {
                strSqlStmnt = strSqlStmnt + " and V.V_UserId = " + Userid + "  ";
            }

            if (ChqNo > 0)
            {
                strSqlStmnt = strSqlStmnt + " and V.V_ChqNo = " + ChqNo + "  ";
            }
            if (strStartNum != "" && strEndNum != "")
            {
                strSqlStmnt = strSqlStmnt + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
            }


            if (VchFlag.ToString() != "")
            {
                if (VchFlag == "null")
                    strSqlStmnt = strSqlStmnt + " and V.V_VchFlag  = ' ' ";
                else
                    strSqlStmnt = strSqlStmnt + " and V.V_VchFlag = @VchFlag";
            }


            // date() drops the time part, so the end date covers the whole day.
            strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
        }
        strSqlStmnt = strSqlStmnt + "  ) A left join " + Environment.NewLine;

        // B, V2 to V6 and R are left joins, so a voucher keeps its row even when those parts are
        // absent.
        strSqlStmnt = strSqlStmnt + " (select V.V_Amt BankAmt,V_Sign  BankSign, AM.AM_AccName BankName ,V.V_AccId BankId,V_Id BID from vouchers V,account_master AM " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + " where  V.V_type='Payment' and v_srno=1 and V.V_AccId = AM.AM_AccId ) B on A.V_Id = B.BID " + Environment.NewLine;

         strSqlStmnt = strSqlStmnt + " left join  " + Environment.NewLine;
         strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges2Amt,V_Sign  Charges2Sign from vouchers where v_type='Payment' and v_srno=2) V2 on A.V_Id = V2.V_Id  " + Environment.NewLine;

        strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
         strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges3Amt,V_Sign  Charges3Sign from vouchers where v_type='Payment' and v_srno=3) V3 on A.V_Id = V3.V_Id  " + Environment.NewLine;

        strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
         strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges4Amt,V_Sign  Charges4Sign from vouchers where v_type='Payment' and v_srno=4) V4 on A.V_Id = V4.V_Id  " + Environment.NewLine;

        strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges5Amt,V_Sign  Charges5Sign from vouchers where v_type='Payment' and v_srno=5) V5 on A.V_Id = V5.V_Id  " + Environment.NewLine;

        strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges6Amt,V_Sign  Charges6Sign from vouchers where v_type='Payment' and v_srno=6) V6 on A.V_Id = V6.V_Id  " + Environment.NewLine;

        strSqlStmnt = strSqlStmnt + " left join   " + Environment.NewLine;
         // R sums this voucher's PYMT reference amounts and lists invoice numbers and an agent
         // name from the invoice rows (R_RefId = 0). Only references dated within SDate and EDate
         // are counted, also when EditId is set, and invoices whose agent id has no account_master
         // row are left out of R.
         strSqlStmnt = strSqlStmnt + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id,AM.AM_AccName AgentName ,R1.R_AgentId  " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + "  from  reference R ,reference R1,account_master AM  where  R.R_Type = 'PYMT' and R1.R_AgentId = AM.AM_AccId   " + Environment.NewLine ;
        strSqlStmnt = strSqlStmnt + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  ( @EDate)  group by R.R_Id   " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;
        strSqlStmnt = strSqlStmnt + " where A.V_Id > 0 " + Environment.NewLine;
         // These filters test left-joined columns in the outer WHERE, so a voucher without a
         // matching R or B row is dropped once the filter is set.
         if (AgentId > 0)
            {
                 strSqlStmnt = strSqlStmnt + "AND R.R_AgentId = " + AgentId + " " ;
                 }
        if (CashBankId > 0)
        {
                 strSqlStmnt = strSqlStmnt + " and  B.BankId = " + CashBankId + " ";
        }

        if (BillNo != null)
        {
            if (BillNo.Length > 0)
                strSqlStmnt = strSqlStmnt + " and  R.InvNo like @BillNo " ;
        }



        strSqlStmnt = strSqlStmnt + "  order by A.V_Date,A.V_VchNo  "+ Environment.NewLine;

            
        MySqlDataAdapter da = new MySqlDataAdapter(strSqlStmnt, cn);
        da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
        da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
        da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
        da.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
        da.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
        // BillNo becomes a contains pattern, so 10 also matches 110 and 210; the parameter is
        // always added but used only when BillNo is non-empty.
        da.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
        da.Fill(dt);
       
           
       }
       catch (Exception err)
       {
           LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
           MessageBox.Show(LogMessage);
           oGlobal.objLog.WriteExceptionLog(LogMessage);


       }

   }



    /// <summary>
    /// Same result layout as ReadAll_DataTable but for a chosen V_Type, with the joined subqueries
    /// also limited to the date range.
    /// </summary>
    public void ReadAll_DataTable_17122019(ref DataTable dt, string SDate, string EDate, int CashBankId, int CustomerId, string strStartNum, string strEndNum, int ChqNo, string VchFlag, long Userid, int AgentId, string BillNo,
                                          string VType, long GrpId,long EditId)
    {

        try
        {
            cn = objCmp.ConnectForReader(0);

            string EntryType = "PYMT";

            // VType PaymentA reads references of entry type PYMTA; any other value reads PYMT.
            if (VType == "PaymentA")
            {
                EntryType = "PYMTA";

            }

            string strSqlStmnt = "";

            strSqlStmnt = strSqlStmnt + " select A.*,B.* , " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  ifnull(V2.Charges2Amt,0) Charges2Amt,ifnull(V2.Charges2Sign,'C') Charges2Sign,ifnull(V3.Charges3Amt,0) Charges3Amt,ifnull(V3.Charges3Sign,'C') Charges3Sign, " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  ifnull(V4.Charges4Amt,0) Charges4Amt,ifnull(V4.Charges4Sign,'C') Charges4Sign ";
            // The fifth and sixth charge columns and joins appear only when those payment accounts
            // are configured, so callers reading Charges5Amt or Charges6Amt from dt must check
            // that the column exists.
            if (oGlobal.PymtAcc5Id > 0)
            {
                strSqlStmnt = strSqlStmnt + " ,ifnull(V5.Charges5Amt,0) Charges5Amt,ifnull(V5.Charges5Sign,'C') Charges5Sign  " + Environment.NewLine;
            }
            if (oGlobal.PymtAcc6Id > 0)
            {
                strSqlStmnt = strSqlStmnt + "  ,ifnull(V6.Charges6Amt,0) Charges6Amt,ifnull(V6.Charges6Sign,'C') Charges6Sign  " + Environment.NewLine;
            }
            strSqlStmnt = strSqlStmnt + "  ,ifnull(R.RefAmt,0) RefAmt,ifnull(R.InvNo,'') InvNo  ,ifnull(R.AgentName,'')AgentName ,(ifnull(A.V_Amt,0) -ifnull(R.RefAmt,0)) OnAmount   " + Environment.NewLine;

            strSqlStmnt = strSqlStmnt + " from ( " + Environment.NewLine;

            strSqlStmnt = strSqlStmnt + " select V.*,V_extra2 RFlag,AM.AM_AccName CustName ";
            strSqlStmnt = strSqlStmnt + " from vouchers V,account_master AM ";
            strSqlStmnt = strSqlStmnt + " where  V.V_type=@VType and v_srno=9 and V.V_AccId = AM.AM_AccId " + Environment.NewLine;
            if (EditId > 0)
            {
                strSqlStmnt = strSqlStmnt + " and V.V_Id = " + EditId;

            }
            else
            {
                if (CustomerId > 0)
                {
                    strSqlStmnt = strSqlStmnt + " and V.V_AccId = " + CustomerId;
                }

                if (GrpId > 0)
                {

                    strSqlStmnt = strSqlStmnt + " and V.V_AccId  in  (select AM_AccId  from account_master where AM_GrpNo in  (" + GrpId + ")) ";
                }

                if (Userid > 0)
                {
                    strSqlStmnt = strSqlStmnt + " and V.V_UserId = " + Userid + "  ";
                }

                if (ChqNo > 0)
                {
                    strSqlStmnt = strSqlStmnt + " and V.V_ChqNo = " + ChqNo + "  ";
                }
                if (strStartNum != "" && strEndNum != "")
                {
                    strSqlStmnt = strSqlStmnt + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
                }


                if (VchFlag.ToString() != "")
                {
                    if (VchFlag == "null")
                        strSqlStmnt = strSqlStmnt + " and V.V_VchFlag  = ' ' ";
                    else
                        strSqlStmnt = strSqlStmnt + " and V.V_VchFlag = @VchFlag";
                }

                // When both dates fall inside the company's FromDate to ToDate period, rows are
                // also limited to the current year. A SDate or EDate that cannot be converted
                // throws here and leaves dt unfilled.
                if (Company.FromDate <= Convert.ToDateTime(SDate) && Convert.ToDateTime(EDate) <= Company.ToDate)
                {
                    strSqlStmnt = strSqlStmnt + " And V.V_Year = @Year ";
                }

                strSqlStmnt = strSqlStmnt + " and date(V.V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
            }
            strSqlStmnt = strSqlStmnt + "  ) A left join " + Environment.NewLine;

            strSqlStmnt = strSqlStmnt + " (select V.V_Amt BankAmt,V_Sign  BankSign, AM.AM_AccName BankName ,V.V_AccId BankId,V_Id BID from vouchers V,account_master AM " + Environment.NewLine;
            // B and V2 to V6 repeat the date condition so joined rows come from the same window as
            // A; when EditId is set A has no date limit but these still do.
            strSqlStmnt = strSqlStmnt + " where  V.V_type=@VType and v_srno=1 and V.V_AccId = AM.AM_AccId ";
            strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  ) B on A.V_Id = B.BID " + Environment.NewLine;

            strSqlStmnt = strSqlStmnt + " left join  " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges2Amt,V_Sign  Charges2Sign from vouchers where v_type=@VType and v_srno=2 ";
            strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + " ) V2 on A.V_Id = V2.V_Id  " + Environment.NewLine;


            strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges3Amt,V_Sign  Charges3Sign from vouchers where v_type=@VType and v_srno=3 ";
            strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  ) V3 on A.V_Id = V3.V_Id  " + Environment.NewLine;

            strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges4Amt,V_Sign  Charges4Sign from vouchers where v_type=@VType and v_srno=4 ";
            strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + " ) V4 on A.V_Id = V4.V_Id  " + Environment.NewLine;
            if (oGlobal.PymtAcc5Id > 0)
            {

                strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
                strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges5Amt,V_Sign  Charges5Sign from vouchers where v_type=@VType and v_srno=5";
                strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                strSqlStmnt = strSqlStmnt + " ) V5 on A.V_Id = V5.V_Id  " + Environment.NewLine;
            }
            if (oGlobal.PymtAcc6Id > 0)
            {

                strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
                strSqlStmnt = strSqlStmnt + "  (select V_Id, V_Amt Charges6Amt,V_Sign  Charges6Sign from vouchers where v_type=@VType and v_srno=6 ";
                strSqlStmnt = strSqlStmnt + " and date(V_Date) BETWEEN    (@SDate) AND  ( @EDate)   " + Environment.NewLine;
                strSqlStmnt = strSqlStmnt + " ) V6 on A.V_Id = V6.V_Id  " + Environment.NewLine;

            }



            strSqlStmnt = strSqlStmnt + "  left join  " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  (select group_concat(R1.R_No) InvNo,sum(R.R_Amt) RefAmt,R.R_Id,AM.AM_AccName AgentName ,R1.R_AgentId  " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  from  reference R ,reference R1,account_master AM  where  R.R_Type = @EntryType and R1.R_AgentId = AM.AM_AccId   " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "   and R.R_RefId = R1.R_Id and R.R_RefType = R1.R_Type   and R1.R_RefId = 0 and R.R_Date BETWEEN     (@SDate) AND  ( @EDate)  group by R.R_Id   " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + "  ) R on A.V_Id = R.R_Id  " + Environment.NewLine;
            strSqlStmnt = strSqlStmnt + " where A.V_Id > 0 " + Environment.NewLine;
            if (AgentId > 0)
            {
                strSqlStmnt = strSqlStmnt + " and R.R_AgentId = " + AgentId + " ";
            }
            if (CashBankId > 0)
            {
                strSqlStmnt = strSqlStmnt + " and  B.BankId = " + CashBankId + " ";
            }

            if (BillNo != null)
            {
                if (BillNo.Length > 0)
                    strSqlStmnt = strSqlStmnt + " and  R.InvNo like @BillNo ";
            }



            strSqlStmnt = strSqlStmnt + "  order by A.V_Date,A.V_VchNo  " + Environment.NewLine;


            MySqlDataAdapter da = new MySqlDataAdapter(strSqlStmnt, cn);
            da.SelectCommand.Parameters.AddWithValue("@VType", VType);
            da.SelectCommand.Parameters.AddWithValue("@EntryType", EntryType);
            da.SelectCommand.Parameters.AddWithValue("@StartNum", strStartNum);
            da.SelectCommand.Parameters.AddWithValue("@EndNum", strEndNum);
            da.SelectCommand.Parameters.AddWithValue("@VchFlag", VchFlag);
            // @Year is referenced only when the period test above added the year condition.
            da.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
            da.SelectCommand.Parameters.AddWithValue("@SDate", SDate);
            da.SelectCommand.Parameters.AddWithValue("@EDate", EDate);
            da.SelectCommand.Parameters.AddWithValue("@BillNo", "%" + BillNo + "%");
            da.Fill(dt);


        }
        catch (Exception err)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);


        }

    }

    /// <summary>
    /// Reads the PYMT rows of voucher Id other than serials 1 and 9 and hands back amounts by
    /// serial: 2 into GRAmt, 3 into RDAmt, 5 into Acc5Amt, 6 into Acc6Amt, and serial 4 as the
    /// return value. Outputs for serials with no row keep the caller's value.
    /// </summary>
    public double GetDiscAmount(long Id,ref double GRAmt,ref double RDAmt,ref  double Acc5Amt ,ref  double Acc6Amt)
    {
        try
        {
            double ReturnAmt = 0;

            cn = objCmp.ConnectForReader(1);
            // Fixed to PYMT, so for a PYMTA voucher no row matches, the outputs stay as passed and
            // the result is 0.
            string strSqlStmnt = " select * from vouchers where V_Id = " + Id + " and V_EntryType = 'PYMT' and V_SrNo not in(1,9) ";


            MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
            MySqlDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                int CaseType = int.Parse(dr["V_srno"].ToString());
                if(CaseType == 2)
                {
                    GRAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                }

                if (CaseType == 3)
                {
                    RDAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                }


                // The sign column is not read, so a D row and a C row of 50 both give 50.
                if (CaseType == 4)
                {
                    ReturnAmt = Convert.ToDouble(dr["V_Amt"].ToString());
                }

                if (CaseType == 5)
                {
                    Acc5Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                }
                if (CaseType == 6)
                {
                    Acc6Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                }
                
            }
            dr.Close();

            return ReturnAmt;

        }
        catch (Exception err)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return 0;
        }
    }

    /// <summary>
    /// Returns true when voucher Id has at least one PYMT or PYMTA row whose V_RefType is CHQPYMT,
    /// and false when it has none or the count fails.
    /// </summary>
    public bool Validate_Delete(long Id)
    {
        try
        {

            string strSqlStmnt = "select count(*) from vouchers where V_Id=" + Id.ToString() + " and V_EntryType in ('PYMT','PYMTA') and V_RefType = 'CHQPYMT'";
            cn = objCmp.ConnectForReader(0);
            MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
            int RetVal = int.Parse(cmd.ExecuteScalar().ToString());

            if (RetVal == 0)
            {
                return false;

            }

            return true;

        }
        catch (Exception err)
        {
            LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
            MessageBox.Show(LogMessage);
            oGlobal.objLog.WriteExceptionLog(LogMessage);
            return false;
        }

    }
  
  /// <summary>
  /// Deletes voucher Id for EntryType (PYMT when empty), updates its cheque-detail record, unwinds
  /// its invoice links and then recalculates the balances of every account that appeared on the
  /// voucher. Returns 1 after all steps and 0 from the handler.
  /// </summary>
  public int Delete(long Id, string CancelFlag ,string EntryType) 
    {
        try
        {
            
            if (EntryType == "")
            {
                EntryType = "PYMT";
            }

            cn = objCmp.ConnectForReader(0);
            String strSqlStmt = "select *  from vouchers where V_Id=" + Id.ToString() + " and V_EntryType in (@EntryType)";
            MySqlCommand cmd = new MySqlCommand(strSqlStmt, cn);
            cmd.Parameters.AddWithValue("@EntryType", EntryType);

            // Room for ten rows; a voucher with more rows throws while reading, and the method
            // returns 0 before anything is deleted.
            string[] AccId = new string[10];
            MySqlDataReader dr = cmd.ExecuteReader();
            int index = 0;

            while (dr.Read())
            {
                long acid = Convert.ToInt64(dr["V_AccId"].ToString());
                AccId[index] = acid.ToString();
                index++;
            }

            // Every row of this id and entry type goes, whatever its serial.
            strSqlStmt = "Delete from vouchers where V_Id=" + Id.ToString() + " and V_EntryType=@EntryType";
           cn = objCmp.ConnectForReader(0);
          MySqlCommand cmd1 = new MySqlCommand(strSqlStmt, cn);
          cmd1.Parameters.AddWithValue("@EntryType", EntryType);
          cmd1.ExecuteNonQuery();

          // CancelFlag F blanks payee, amount and words on the cheque record and marks it
          // cancelled with T; any other value marks it Y and keeps payee and amount.
          if (CancelFlag == "F")
          {
              strSqlStmt = "update z_cheque_details set CD_PayToId = 0,CD_PayToName = '',CD_Amount = 0,CD_AmountInWords = '',CD_Cancelled = 'T',CD_Extra1 = '' where CD_VoucherId=" + Id.ToString() + " ";
              MySqlCommand cmd3 = new MySqlCommand(strSqlStmt, cn);
              cmd3.ExecuteNonQuery();
          }
          else
          {
              strSqlStmt = "update z_cheque_details set CD_Cancelled =  'Y'  where CD_VoucherId = " + Id + "  ";
              MySqlCommand cmd3 = new MySqlCommand(strSqlStmt, cn);
              cmd3.ExecuteNonQuery();
          }


            // Invoice totals are recomputed from this voucher's reference_transaction rows while
            // they still exist, leaving this voucher out because Delete is not New; only then are
            // the references removed and their invoices reopened.
            Update_NetAmountIn_purchase_master_Edit(Id, "Delete", EntryType);
            Delete_From_reference_Master_Transaction(Id, EntryType);

            index = 0;

            // Stops at the first empty slot, which follows the last account collected; an account
            // used on two rows is recalculated twice.
            while (index < AccId.Length)
            {
                if (AccId[index] != null)
                {
                    long AccountId = long.Parse(AccId[index].ToString());
                    UpdateOP.UpdateopeningClosing(AccountId,objCmp,oGlobal,ObjAmiDL);
                }
                else
                {
                    break;

                }
                
            index++;
            }

           return 1; 
       }
       catch (Exception err)
       {
           LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
           MessageBox.Show(LogMessage);
           oGlobal.objLog.WriteExceptionLog(LogMessage);
           return 0;
       }
   }

  /// <summary>
  /// Removes all reference links of voucher Id and type strType after reopening the invoice rows
  /// they pointed to. The type and invoice id pairs are collected and the reader closed first,
  /// because the updates reuse the same connection.
  /// </summary>
  public void Delete_From_reference_Master_Transaction(long Id,string strType)
  {
      try
      {

          string strSqlStmnt = "Select * from reference where R_Id=" + Id.ToString() + " and R_Type=@strType";

          cn = objCmp.ConnectForReader(0);
          MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
          cmd.Parameters.AddWithValue("@strType", strType);
          MySqlDataReader dr = cmd.ExecuteReader();
          List<Weldano.AmisysItem> WeldanoLst = new List<Weldano.AmisysItem>();
          if (dr.HasRows)
          {
              while (dr.Read())
              {
                  // Convert.ToInt64 on an empty R_RefId throws, and the handler then skips the
                  // reopen and delete steps.
                  long  RefId = Convert.ToInt64(dr["R_RefId"].ToString());
                  string RefType = dr["R_RefType"].ToString();
                  Weldano.AmisysItem obj = new Weldano.AmisysItem(RefType, RefId);
                  WeldanoLst.Add(obj);
              }
          }
          dr.Close();


          // Each linked invoice row goes back to R_Clear F, so it counts as open again.
          for (int i = 0; i < WeldanoLst.Count;i++)
              {

                  strSqlStmnt = "Update reference Set R_Clear='F' where R_Id=" + WeldanoLst[i].Value + " and R_Type=@RefType" ;
                  MySqlCommand cmd1 = new MySqlCommand(strSqlStmnt, cn);
                  cmd1.Parameters.AddWithValue("@RefType", WeldanoLst[i].Text);
                  cmd1.ExecuteNonQuery();

              }

          strSqlStmnt = "Delete from reference where R_Id=" + Id + " and R_Type=@strType";
          MySqlCommand cmd2 = new MySqlCommand(strSqlStmnt, cn);
          cmd2.Parameters.AddWithValue("@strType", strType);

          strSqlStmnt = "Delete from reference_transaction where R_Id=" + Id + " and R_Type=@strType";
          MySqlCommand cmd3 = new MySqlCommand(strSqlStmnt, cn);
          cmd3.Parameters.AddWithValue("@strType", strType);


          // Both delete commands are prepared first and then run back to back: reference rows,
          // then reference_transaction rows.
          cmd2.ExecuteNonQuery();
          cmd3.ExecuteNonQuery();
      }

      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);

      }

  }

  /// <summary>
  /// Returns true when no other voucher of type VType (Payment when empty) in the current year
  /// already uses number InvNo; the voucher being edited is excluded by its Id, so re-saving it
  /// with its own number passes. Optional day and month conditions are appended as in GetVchNo.
  /// </summary>
  public bool Validate_RcptNo(long InvNo, long Id,int Month,int Day,string VType)
  {

      try
      {

          if (VType == "")
          {
              VType = "Payment";
          }

          cn = objCmp.ConnectForReader(0);
          string strSqlStmnt = "select count(*) from vouchers where V_Type = @VType and V_Year = @Year and V_VchNo = " + InvNo + " and V_Id != " + Id;
          if (Month > 0)
          {
              strSqlStmnt = strSqlStmnt + "  and day(V_Date) = " + Day;

          }
          if (Day > 0)
          {
              strSqlStmnt = strSqlStmnt + " and month(V_Date) = " + Month;
          }
          MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
          cmd.Parameters.AddWithValue("@VType", VType);
          cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
          // The count covers every row of a voucher, so one existing voucher may count several
          // times, but any count above 0 returns false; an error also returns false.
          int RetVal = int.Parse(cmd.ExecuteScalar().ToString());

          if (RetVal == 0)
          {
              return true;

          }
          return false;


      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          return false;
      }

  }

  /// <summary>
  /// Lists vouchers of entry type C, one Payment per stored row rather than per voucher, with
  /// supplier name, the two extra fields and the row amount. Number range, supplier and date
  /// filters apply when given, and results are sorted by date and number.
  /// </summary>
  public List<Payment> ReadAll_PaymentOBDEZA(string SDate, string EDate,  int SupplierId, string strStartNum, string strEndNum, string VchNo)
  {

      try
      {

          List<Payment> objPaymntLst = new List<Payment>();
          cn = objCmp.ConnectForReader(0);
          string strSqlStmnt = "";

          strSqlStmnt = "";
          strSqlStmnt = strSqlStmnt + " select V.*, AM.AM_AccName SuppName " +

             "  from vouchers V,  account_master AM  ";
          // No V_Type or serial condition applies, so every row of a matching voucher becomes its
          // own entry.
          strSqlStmnt = strSqlStmnt + "  where  V.V_AccId=AM.AM_AccId AND V_ENTRYTYPE = 'C'";

          if (strStartNum != "" && strEndNum != "")
          {
              strSqlStmnt = strSqlStmnt + " and V.V_VchNo between  (@StartNum) and (@EndNum)  ";
          }

          if (SupplierId > 0)
          {
              strSqlStmnt = strSqlStmnt + " and V.V_AccId = " + SupplierId;
          }
          if (SDate != null && EDate != null)
          {
              strSqlStmnt = strSqlStmnt + " and date(V.V_Date) BETWEEN   (@SDate) AND  ( @EDate)  ";
          }
          strSqlStmnt = strSqlStmnt + " order by V.V_Date,V.V_VchNo ";
         
          MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
          cmd.Parameters.AddWithValue("@StartNum", strStartNum);
          cmd.Parameters.AddWithValue("@EndNum", strEndNum);
          cmd.Parameters.AddWithValue("@SDate", SDate);
          cmd.Parameters.AddWithValue("@EDate", EDate);
          MySqlDataReader dr = cmd.ExecuteReader();

          if (dr.HasRows)
          {
              while (dr.Read())
              {
                  Payment objPayment = new Payment();

                  objPayment.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                  objPayment.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                  objPayment.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                  objPayment.SerialNumber__V_SrNo = 0;

                  if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                  {
                      objPayment.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                      }


                  objPayment.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                  objPayment.AccountId__V_AccId = 0;
                  objPayment.Amount__V_Amt = 0;
                  objPayment.AmountSign__V_Sign = "A";
                  objPayment.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();
                  objPayment.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                  objPayment.RefType__V_RefType = dr["V_RefType"].ToString();
                  objPayment.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                  objPayment.VoucherType__V_Type = dr["V_Type"].ToString();
                  objPayment.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                  objPayment.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                  objPayment.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                  objPayment.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();

                  objPayment.SupplierAccountId = Convert.ToInt64(dr["V_AccId"].ToString());
                  objPayment.SupplierAccountName = dr["SuppName"].ToString();
                  objPayment.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                  objPayment.Extra2__V_Extra2 = dr["V_Extra2"].ToString();

                  // Amount is reset to 0 earlier and set here from the row, so the final value is
                  // the row's V_Amt.
                  objPayment.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
             
                  objPaymntLst.Add(objPayment);
                  
                  
                }
              }
          dr.Close();
          
          return objPaymntLst;
      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          return null;
      }

  }

  /// <summary>
  /// Recomputes the charge columns and net amount of every invoice that voucher Id currently
  /// references, counting all other vouchers' reference rows and this one's only when SaveFlag is
  /// New. Save calls it with Edit before rewriting references, and Delete and Delete_ChqueReturn
  /// call it with Delete before removing them, so the invoice ends up with totals that leave this
  /// voucher out.
  /// </summary>
  public void Update_NetAmountIn_purchase_master_Edit(long Id, string SaveFlag,string EntryType)
  {
      try
      {


          cn = objCmp.ConnectForReader(0);
          string strsqlstmt = "";
          strsqlstmt = "select * from reference_transaction where R_Id = " + Id + " and R_Type = @EntryType ";
          MySqlCommand cmd = new MySqlCommand(strsqlstmt, cn);
          cmd.Parameters.AddWithValue("@EntryType", EntryType);
          // The outer reader is on index 0, the inner reader on index 1 and the update on index 2,
          // so the outer reader stays open while the others run. An invoice referenced by several
          // rows of this voucher is recomputed once per row with the same result.
          MySqlDataReader dr = cmd.ExecuteReader();

          while (dr.Read())
          { 

              double Chrg1Amt = 0, Chrg2Amt = 0, Chrg3Amt = 0, Chrg4Amt = 0, Chrg5Amt = 0, Chrg6Amt = 0, Chrg7Amt = 0, Chrg8Amt = 0;
               double Chrg9Amt = 0, Chrg12Amt = 0, InvAmt = 0;
               DateTime RcvdDate = System.DateTime.Now;
               // A NULL or empty R_RefId throws here and stops the whole loop through the handler.
               long RefId =long.Parse(dr["R_RefId"].ToString());
               string VchNo = "";
               string RefType = dr["R_RefType"].ToString();
               // PO references are skipped and their target is left unchanged.
               if (RefType != "PO")
               {

                   cn = objCmp.ConnectForReader(1);
                  
                   // Groups by account only and takes the latest reference date per group; the
                   // type used for the JN test is the one the grouped row reports.
                   strsqlstmt = "  select sum(RT.R_Amt) Amount,max(R.R_Date) R_Date,RT.R_Type,RT.R_AccId,Group_concat(R_No) VchNo from reference_transaction RT ,reference R " +
               " where  RT.R_Id = R.R_Id and RT.R_RefId = R.R_RefId and RT.R_Type = R.R_Type and RT.R_RefType = 'P'" ;
                   strsqlstmt = strsqlstmt + " and RT.R_RefId = " + RefId + "   and RT.R_Type not in ('PR','DN') ";

                   // Leaving this voucher's rows out is what releases its share: an invoice paid
                   // 500 by this voucher and 200 by another is rewritten with net 200, and one
                   // paid only by this voucher drops to 0.
                   if (SaveFlag != "New")
                   {

                       strsqlstmt = strsqlstmt + " and RT.R_Id != " + Id + " ";
                       
                   }
                       
                   strsqlstmt = strsqlstmt + " Group By RT.R_AccId ";

                   MySqlCommand cmd1 = new MySqlCommand(strsqlstmt, cn);
                   MySqlDataReader dr1 = cmd1.ExecuteReader();

                   while (dr1.Read())
                   {
                       if (dr1["R_AccId"] != null && dr1["R_AccId"].ToString() != "")
                       {
                           double Amount = 0;
                           long AccId = 0;
                           
                           string RType = dr1["R_Type"].ToString();
                           Amount =  Convert.ToDouble(dr1["Amount"].ToString());
                           AccId = Convert.ToInt64(dr1["R_AccId"].ToString());

                           // Same bucket order as Update_NetAmountIn_purchase_master, with the JN
                           // bucket named Chrg12 here and written to the same IM_Chrg12Amt column.
                           if (RType == "JN")
                           {
                               Chrg12Amt = Chrg12Amt + Amount;
                           }
                           else if (AccId == oGlobal.PurchaseReturnedAcc)
                           {
                               Chrg2Amt = Chrg2Amt + Amount;
                           }
                           else if (AccId == oGlobal.PurchaseRDAcc)
                           {
                               Chrg3Amt = Chrg3Amt + Amount;
                           }
                           else if (AccId == oGlobal.PaymentDiscAcc)
                           {
                               Chrg4Amt =  Chrg4Amt + Amount;
                           }
                           else if (AccId == oGlobal.PymtAcc5Id)
                           {
                               Chrg5Amt =  Chrg5Amt + Amount;
                           }

                           else if (AccId == oGlobal.PymtAcc6Id)
                           {
                               Chrg6Amt =  Chrg6Amt + Amount;
                           }
                           else
                           {
                               Chrg1Amt = Chrg1Amt + Amount;

                               if (dr1["R_Date"] != null && dr1["R_Date"].ToString() != "")
                               {
                                   RcvdDate = Convert.ToDateTime(dr1["R_Date"].ToString());
                                   }

                               if (dr1["VchNo"] != null && dr1["VchNo"].ToString() != "")
                               {
                                   VchNo = dr1["VchNo"].ToString();}

        }

                           // Every bucket adds into the net amount, as in the non-edit version.
                           InvAmt = InvAmt + Amount;
                       
                       }

                   }

                   dr1.Close();
                   string strrDate = RcvdDate.ToString("yyyy/MM/dd");



                   cn = objCmp.ConnectForReader(2);
                   // AC references update invoice_master and all others purchase_master; buckets
                   // 7, 8 and 9 stay 0 and are written back as 0.
                   if (RefType == "AC")
                   {

                       strsqlstmt = "update invoice_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = " +
                             Chrg3Amt + "," + "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + "," +
                             "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg9Amt = " + Chrg9Amt + ",IM_Chrg12Amt = " + Chrg12Amt + "," +
                             " IM_VchNo = @VchNo ,";
                       // With nothing left the receipt date is set to NULL; otherwise the date
                       // from bucket 1 is written.
                       if (InvAmt == 0)
                       {
                           strsqlstmt = strsqlstmt + "IM_RcvdDate = null,  ";

                       }
                       else
                       {
                           strsqlstmt = strsqlstmt + " IM_RcvdDate = '" + strrDate + "', ";

                       }
                       strsqlstmt = strsqlstmt + "IM_NetAmt = " + InvAmt + " where IM_Id = " + RefId;
                   }
                   else
                   {
                       strsqlstmt = "update purchase_master  set IM_Chrg1Amt = " + Chrg1Amt + ", IM_Chrg2Amt = " + Chrg2Amt + ",IM_Chrg3Amt = " +
                          Chrg3Amt + "," + "IM_Chrg4Amt = " + Chrg4Amt + ",IM_Chrg5Amt = " + Chrg5Amt + ",IM_Chrg6Amt = " + Chrg6Amt + "," +
                          "IM_Chrg7Amt = " + Chrg7Amt + ",IM_Chrg8Amt = " + Chrg8Amt + ",IM_Chrg9Amt = " + Chrg9Amt + ",IM_Chrg12Amt = " + Chrg12Amt + ", " +
                          " IM_VchNo = @VchNo ,";
                       if (InvAmt == 0)
                       {
                           strsqlstmt = strsqlstmt + "IM_RcvdDate = null,  ";

                       }
                       else
                       {
                           strsqlstmt = strsqlstmt + " IM_RcvdDate = '" + strrDate + "', ";

                       }

                       strsqlstmt = strsqlstmt  + "IM_NetAmt = " + InvAmt + " where IM_Id = " + RefId;
                       
                       }

                   MySqlCommand cmd2 = new MySqlCommand(strsqlstmt, cn);
                   cmd2.Parameters.AddWithValue("@VchNo", VchNo);
                   cmd2.ExecuteNonQuery();

               }
          }





      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
      }
  }

  /// <summary>
  /// Returns true when no other voucher of type VType (Payment when empty) in the current year has
  /// cheque number InvNo on account BankId; Id excludes the voucher being edited.
  /// </summary>
  public bool Validate_ChqueNo(string InvNo, long Id, long BankId,string VType)
  {

      try
      {

          if (VType == "")
          {
              VType = "Payment";
          }

          cn = objCmp.ConnectForReader(0);
          // Save copies the cheque number onto every row, so the account condition is what ties a
          // match to the bank row.
          string strSqlStmnt = "select count(*) from vouchers where V_Type = @VType and V_Year = @Year and V_ChqNo = @ChqNo and V_AccId = " + BankId + " and V_Id != " + Id;

          MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
          cmd.Parameters.AddWithValue("@VType", VType);
          cmd.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
          cmd.Parameters.AddWithValue("@ChqNo", InvNo);
          int RetVal = int.Parse(cmd.ExecuteScalar().ToString());

          if (RetVal == 0)
          {
              return true;

          }
          return false;


      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          return false;
      }

  }

  /// <summary>
  /// Finds a supplier row (serial 9) of reference type CHQPYMT whose V_RefNo equals Id and whose
  /// V_ChqNum equals ChqNo, and returns its V_Id.
  /// </summary>
  public long Validate_ChqueNo_Edit(string Id, string ChqNo)
  {

      try
      {

          cn = objCmp.ConnectForReader(0);
          long PayId = 0;

          string strSqlStmnt = "select V_Id from vouchers where V_SrNo =9 and V_RefNo = @RefNo  and V_ChqNum = @ChqNum and V_REfType  = 'CHQPYMT' "; 

          MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
          cmd.Parameters.AddWithValue("@RefNo", Id);
          cmd.Parameters.AddWithValue("@ChqNum", ChqNo);
          MySqlDataReader dr = cmd.ExecuteReader();
          // With several matches the last one read is returned; 0 means none matched or an error
          // occurred.
          while (dr.Read())
          {
              PayId = long.Parse(dr["V_Id"].ToString());

          }

          return PayId;


      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          return 0;
      }

  }

  /// <summary>
  /// Returns true when any reference row not flagged deleted points at GvId with reference type
  /// strType.
  /// </summary>
  public bool IsValidate_DeletePayment(long GvId,string strType)
  {
      try
      {
          cn = objCmp.ConnectForReader(0);
          string strSqlStmnt = " ";
          strSqlStmnt = " select count(*) from  reference  where R_DeleteFlag = 'F' and  R_RefId = " + GvId +
              " and R_RefType = @strType"; 
          MySqlCommand cmd = new MySqlCommand(strSqlStmnt, cn);
          cmd.Parameters.AddWithValue("@strType", strType);
          int RetVal = int.Parse(cmd.ExecuteScalar().ToString());
          if (RetVal > 0)
          {
              return true;
          }
          return false;
      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          // An error also returns true, so a caller that blocks deletion on true stays blocked
          // when the check fails.
          return true;
      }
  }

  /// <summary>
  /// Clears the cheque-return mark by setting V_extra2 to F on every PYMT row of voucher id;
  /// Delete_ChqueReturn sets it to T and the DataTable readers expose it as RFlag. Only the flag
  /// changes. Returns 1 after the update and 0 on error.
  /// </summary>
  public int RetriveChqueReturn(long id)
  {
      try
      {

          String strSqlStmt = "update  vouchers set V_extra2 = 'F' where V_Id=" + id.ToString() + " and V_EntryType='PYMT' ";
          cn = objCmp.ConnectForReader(0);
          MySqlCommand cmd1 = new MySqlCommand(strSqlStmt, cn);
          cmd1.ExecuteNonQuery();

          return 1;

      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          return 0;
      }
  }

  /// <summary>
  /// Turns voucher id into a returned cheque: keeps only the supplier and cash or bank rows, sets
  /// both to the cash or bank amount and marks them V_extra2 T, then unwinds invoice links and
  /// recalculates account balances. Returns 1 after all steps and 0 on error.
  /// </summary>
  public int Delete_ChqueReturn(long id, string EntryType)
  {
      try
      {

          string strSqlStmt = "";

          cn = objCmp.ConnectForReader(0);
          strSqlStmt = "select *  from vouchers where V_Id=" + id.ToString() + " and V_EntryType in (@EntryType)";
          MySqlCommand cmd = new MySqlCommand(strSqlStmt, cn);
          cmd.Parameters.AddWithValue("@EntryType", EntryType);

          // Same ten-row limit as Delete: an eleventh row throws before any change is made.
          string[] AccId = new string[10];
          MySqlDataReader dr = cmd.ExecuteReader();
          int index = 0;
          double Amount = 0;

          while (dr.Read())
          {
              long acid = Convert.ToInt64(dr["V_AccId"].ToString());

              // Remembers the serial 1 amount, which both kept rows are set to below.
              if (dr["V_Srno"].ToString() == "1")
              {
                  Amount = Convert.ToDouble(dr["V_Amt"].ToString());
              }

              AccId[index] = acid.ToString();
              index++;
          }

          // Removes every extra-account row and keeps only the supplier and cash or bank rows.
          strSqlStmt = "Delete from vouchers where V_Id=" + id.ToString() + " and V_EntryType=@EntryType and V_SrNo Not in (1,9)";
          cn = objCmp.ConnectForReader(0);
          MySqlCommand cmd1 = new MySqlCommand(strSqlStmt, cn);
          cmd1.Parameters.AddWithValue("@EntryType", EntryType);
          cmd1.ExecuteNonQuery();
          


          // Supplier 1000, bank 980 and a discount row of 20 leave two rows of 980 each and no
          // discount row.
          strSqlStmt = "update  vouchers set V_Amt = " + Amount + " ,V_extra2 = 'T' where V_Id=" + id.ToString() + " and V_EntryType=@EntryType and V_SrNo  in (1,9)";
          cn = objCmp.ConnectForReader(0);
          cmd1 = new MySqlCommand(strSqlStmt, cn);
          cmd1.Parameters.AddWithValue("@EntryType", EntryType);
          cmd1.ExecuteNonQuery();


          // As in Delete, invoice totals are recomputed before the references are removed, and
          // each collected account then goes through the Transaction variant of the opening and
          // closing update.
          Update_NetAmountIn_purchase_master_Edit(id, "Delete", EntryType);
          Delete_From_reference_Master_Transaction(id, EntryType);

          index = 0;

          while (index < AccId.Length)
          {
              if (AccId[index] != null)
              {
                  long AccountId = long.Parse(AccId[index].ToString());
                  UpdateOP.UpdateopeningClosing_Transaction(AccountId, objCmp, oGlobal, ObjAmiDL);
              }
              else
              {
                  break;

              }

              
              index++;
          }


          return 1;
      }
      catch (Exception err)
      {
          LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
          MessageBox.Show(LogMessage);
          oGlobal.objLog.WriteExceptionLog(LogMessage);
          return 0;
      }
  }

  /// <summary>
  /// Returns every reference row that points at GvId with reference type strType, whether flagged
  /// deleted or not. Unlike the other methods it has no handler, so query errors reach the caller.
  /// </summary>
  public System.Data.DataTable GetRefDetails(long GvId, string strType)
  {
      DataTable objDataTable = new DataTable();
      cn = objCmp.ConnectForReader(0);
      string strSqlStmnt = " ";
      strSqlStmnt = " select * from  reference  where  R_RefId = " + GvId +
          " and R_RefType = @strType";
      cn = objCmp.ConnectForReader(0);
      MySqlDataAdapter MyDA = new MySqlDataAdapter(strSqlStmnt, cn);
      MyDA.SelectCommand.Parameters.AddWithValue("@strType", strType);
      MyDA.Fill(objDataTable);

      return objDataTable;
  }

}
}
