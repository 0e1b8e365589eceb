/*
 * Data-access members of LedgerDL read and write ledger and bank-voucher data in MySQL and build
 * rows for ledger report output. Insert_InTo_RptLedger_FromGroupSummory walks a comma-terminated
 * list of account ids. For each account it builds an opening row, a blank row, one or more rows
 * per voucher with a running signed balance, and a closing record, then passes them to
 * SaveIntoRptLedger_GroupSummary. The bank-reconciliation region selects vouchers by bank date and
 * works out opening and closing balances with a "D" or "C" sign. Each method opens its connection
 * through objCmp.ConnectForReader into the shared cn field, and on exception shows and logs
 * LogMessage instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using MySql.Data.MySqlClient;
using LorraTor;
using ABM6_Reports.Defination;
using ABM6_Voucher;
using ABM6_Invoice;

namespace ABM6_Reports.DataLayer
{
    public partial class LedgerDL
    {
        /// <summary>
        /// Writes Amount into AM_Closing of the account_master row whose AM_AccId is Id. It returns
        /// 1 once the statement runs, even when no row matched, and 0 if anything threw.
        /// </summary>
        public int Update_Closing_Stock(long Id, double Amount)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("update account_master set AM_Closing = " + Amount + " where AM_AccId = " + Id + "", cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception errObj)
            {
                // The message has the form "Err ~ ClassName ~ MethodName() : message Source :
                // source". MessageBox.Show is modal, so the exception log is written only after
                // the user dismisses the box.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errObj.Message + " Source : " + errObj.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// StrId must end with a comma. For example, "12,15," is processed as account 12 and then
        /// account 15. With "12,15" only 12 is processed, because the loop stops once no comma is
        /// left. A StrId with no comma at all makes Substring throw, and that is caught and logged.
        /// Each account is saved before the next one is parsed, so an error partway through keeps
        /// the accounts already saved.
        /// </summary>
        public void Insert_InTo_RptLedger_FromGroupSummory(String StrId, DateTime FromDate, DateTime Todate, bool Details, String RemarksFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                bool MulFlag = true;
                int MulCounter = 0;
                // MulFlag is re-evaluated at the end of each pass from the text that is still left
                // in StrId.
                while (MulFlag == true)
                {
                    // A fresh list for each account means each SaveIntoRptLedger_GroupSummary call
                    // receives only that account's rows.
                    List<RptLedger> LdgrRpt = new List<RptLedger>();
                    int Indx = StrId.IndexOf(",");
                    String RptMasterID = StrId.Substring(0, Indx);
                    // This takes everything after the first comma. For "12,15,", length 6 minus id
                    // length 2 minus 1 gives 3 characters from index 3, which is "15,".
                    StrId = StrId.Substring(Indx + 1, StrId.Length - RptMasterID.Length - 1);

                    double OpeningBal = 0;
                    double ClosingBalAsOnClosingDate = 0;
                    string AddOpeningSign = "";

                    String Remarks2;

                    RptLedger OpeningRow = new RptLedger();
                    DateTime stdate;
                    DateTime edate;


                    String sDate = ""; String eDate = "";
                    stdate = FromDate;
                    sDate = stdate.ToString("yyyy-MM-dd");
                    edate = Todate;
                    eDate = edate.ToString("yyyy-MM-dd");
                    OpeningRow.MacId__L_MacId = oGlobal.MacId;
                    OpeningRow.Id__L_Id = 0;
                    // An item that is not numeric, including the empty item between ",,", makes
                    // Int64.Parse throw. Control then jumps to the catch block and the remaining
                    // ids are skipped.
                    long LdgrId = Int64.Parse(RptMasterID.ToString());
                    string pTypeName = "";
                    string pAccCode = ""; string pSalution = ""; string pRemarks = "";
                    // The ref arguments come back filled for use below. AddOpeningSign decides
                    // both the column for the opening amount and the direction in which the
                    // running balance moves for every voucher.
                    OpeningBal = GetOpeninBalance_Ledger_GrpName(LdgrId, stdate, ref AddOpeningSign, "", ref pTypeName, ref pAccCode, ref pSalution, ref pRemarks);
                    Remarks2 = pRemarks;
                    bool Flag = false;
                    OpeningRow.Date__L_Date = stdate;
                    OpeningBal = Math.Round(OpeningBal, 2);
                    OpeningRow.Particulars__L_Particulars = "--OpeningBalance";
                    OpeningRow.Extra3__L_Extra3 = "From : " + FromDate.ToShortDateString() + " - To : " + Todate.ToShortDateString() + "";
                    OpeningRow.Remarks2__L_Remarks2 = pRemarks;
                    // Only "D" or "C" places the opening amount. Any other sign leaves both amount
                    // columns and BalAmt unset on this row, and the voucher loop below then never
                    // changes OpeningBal.
                    Flag = AddOpeningSign == "D" ? true : false;
                    if (Flag == true)
                    {
                        OpeningRow.DebitAmt__L_DebitAmt = Math.Round(OpeningBal, 2);
                        OpeningRow.BalAmt__L_BalAmt = Math.Round(OpeningBal, 2) + "  " + AddOpeningSign + "";
                    }
                    Flag = AddOpeningSign == "C" ? true : false;
                    if (Flag == true)
                    {
                        OpeningRow.CreditAmt__L_CreditAmt = Math.Round(OpeningBal, 2);
                        OpeningRow.BalAmt__L_BalAmt = Math.Round(OpeningBal, 2) + "  " + AddOpeningSign + "";
                    }
                    // Extra2 = "Y" marks only the opening row. Extra1 = "Y" marks the blank row
                    // after it and the per-entry detail rows.
                    OpeningRow.Extra2__L_Extra2 = "Y";
                    OpeningRow.AccId__L_AccId = LdgrId;
                    LdgrRpt.Add(OpeningRow);
                    // This second row is an empty separator with zero amounts and no date. It
                    // carries the account id and machine id so that it stays with this account's
                    // rows.
                    OpeningRow = new RptLedger();
                    OpeningRow.Id__L_Id = 0;
                    OpeningRow.Particulars__L_Particulars = "";
                    OpeningRow.DebitAmt__L_DebitAmt = 0;
                    OpeningRow.CreditAmt__L_CreditAmt = 0;
                    OpeningRow.AccId__L_AccId = LdgrId;
                    OpeningRow.Extra1__L_Extra1 = "Y";
                    OpeningRow.Remarks2__L_Remarks2 = pRemarks;
                    OpeningRow.MacId__L_MacId = oGlobal.MacId;
                    LdgrRpt.Add(OpeningRow);

                    //////set opening balance//////////////////////////////////

                    double DrBal = LdgrRpt[0].DebitAmt__L_DebitAmt;
                    // At most one of DrBal and CrBal starts non-zero, depending on the opening
                    // sign. Both then accumulate voucher amounts and are used only to choose which
                    // closing field gets the balance.
                    double CrBal = LdgrRpt[0].CreditAmt__L_CreditAmt;
                    /////////////////////////////////////

                    int Cnt = 0;

                    List<Voucher> lstVoucher = new List<Voucher>();
                    // The dates are passed as yyyy-MM-dd strings. Each returned Voucher produces
                    // at least one report row, in the order of the list.
                    lstVoucher = ReadAllVoucherLdgrNew(LdgrId, sDate, eDate, "D", "L","");

                    int Loop = 0;
                    int j = 0;
                    while (j < lstVoucher.Count)
                    {
                        OpeningRow = new RptLedger();
                        string VchType = lstVoucher[j].VoucherType__V_Type;
                        Loop++;
                        // Voucher rows are numbered 1, 2, 3 and so on. Detail rows under a voucher
                        // reuse the same number, while the opening and blank rows keep 0.
                        OpeningRow.Id__L_Id = Loop;
                        OpeningRow.Date__L_Date = lstVoucher[j].VoucherDate__V_Date;
                        OpeningRow.AccId__L_AccId = LdgrId;
                        OpeningRow.Remarks__L_Remarks = lstVoucher[j].Remarks__V_Remarks;
                        OpeningRow.Flag1__L_Flag1 = RemarksFlag;
                        OpeningRow.MacId__L_MacId = oGlobal.MacId;
                        // TDS, Receipt and Payment vouchers show their voucher number. Other types
                        // show RefNo only when it is not empty, and otherwise leave VchNo unset.
                        if (VchType == "TDS" || VchType == "Receipt" || VchType == "Payment")
                        { OpeningRow.VchNo__L_VchNo = lstVoucher[j].VoucherNo__V_VoucherNo; }
                        else
                        {
                            if (lstVoucher[j].RefNo__V_RefNo != "")
                            {
                                OpeningRow.VchNo__L_VchNo = lstVoucher[j].RefNo__V_RefNo;
                            }
                        }

                        OpeningRow.Type__L_Type = lstVoucher[j].VoucherType__V_Type;
                        string ChqNo = "";
                        // The cheque text is built only when ChqNo is non-null. ChqDate is added
                        // only together with a non-empty ChqNo, but DrawnOn and Branch are added
                        // whenever they are non-empty, even if ChqNo is empty.
                        if (lstVoucher[j].ChqNo__V_ChqNo != null)
                        {
                            if (lstVoucher[j].ChqNo__V_ChqNo.ToString() != "")
                            {
                                ChqNo = "Chq No : " + lstVoucher[j].ChqNo__V_ChqNo.ToString() + "  ";
                                ChqNo = ChqNo + " ChqDate : " + lstVoucher[j].ChqDate__V_ChqDate.ToShortDateString() + "   ";
                            }
                            if (lstVoucher[j].DrawnOn__V_DrawnOn != null && lstVoucher[j].DrawnOn__V_DrawnOn.ToString() != "")
                            {
                                ChqNo = ChqNo + " DrawnOn : " + lstVoucher[j].DrawnOn__V_DrawnOn.ToString() + "   ";
                            }
                            if (lstVoucher[j].Branch__V_Branch != null && lstVoucher[j].Branch__V_Branch.ToString() != "")
                            {
                                ChqNo = ChqNo + " Branch : " + lstVoucher[j].Branch__V_Branch.ToString() + "   ";
                            }
                        }
                        OpeningRow.Extra__L_Extra = ChqNo.ToString();
                        double CrAmt = 0; double DAmt = 0;
                        // A sign other than "D" or "C" leaves both columns at zero, and the
                        // running balance and totals stay unchanged for that voucher.
                        if (lstVoucher[j].AmountSign__V_Sign == "D")
                        {
                            OpeningRow.DebitAmt__L_DebitAmt = lstVoucher[j].Amount__V_Amt;
                            DrBal = DrBal + lstVoucher[j].Amount__V_Amt;
                            DAmt = lstVoucher[j].Amount__V_Amt;
                        }
                        if (lstVoucher[j].AmountSign__V_Sign == "C")
                        {
                            CrBal = CrBal + lstVoucher[j].Amount__V_Amt;
                            CrAmt = lstVoucher[j].Amount__V_Amt;
                            OpeningRow.CreditAmt__L_CreditAmt = lstVoucher[j].Amount__V_Amt;
                        }

                        // OpeningBal is kept as a non-negative amount paired with a sign. On a "D"
                        // balance, debits add and credits subtract. On a "C" balance, the opposite
                        // holds. For example, 500 D followed by a credit of 800 gives -300.
                        if (AddOpeningSign == "D")
                        {
                            OpeningBal = Math.Round(OpeningBal, 2) - CrAmt;
                            OpeningBal = Math.Round(OpeningBal, 2) + DAmt;
                        }

                        if (AddOpeningSign == "C")
                        {
                            OpeningBal = Math.Round(OpeningBal, 2) + CrAmt;
                            OpeningBal = Math.Round(OpeningBal, 2) - DAmt;
                        }

                        // A negative result flips the sign and negates the amount, so -300 on D
                        // becomes 300 C. A later debit of 100 then gives 300 - 100 = 200 C.
                        if (AddOpeningSign == "D")
                        {
                            if (Math.Round(OpeningBal, 2) >= 0)
                            {
                            }
                            else
                            {
                                AddOpeningSign = "C";
                                OpeningBal = Math.Round(OpeningBal, 2) * -1;
                            }
                        }

                        // This check runs after the D check. A balance that has just flipped to C
                        // is already positive here, so it is not flipped back.
                        if (AddOpeningSign == "C")
                        {
                            if (Math.Round(OpeningBal, 2) >= 0)
                            {
                            }
                            else
                            {
                                AddOpeningSign = "D";
                                OpeningBal = Math.Round(OpeningBal, 2) * -1;
                            }
                        }
                        // The balance text is the rounded amount, two spaces and the sign, for
                        // example "200  C".
                        OpeningRow.BalAmt__L_BalAmt = Math.Round(OpeningBal, 2) + "  " + AddOpeningSign + "";

                        long VID = lstVoucher[j].ID__V_Id;
                        string EntryType = lstVoucher[j].EntryType__V_EntryType;
                        int SRNo = lstVoucher[j].SerialNumber__V_SrNo;
                        List<Voucher> lstRevers = new List<Voucher>();

                        string vtype = lstVoucher[j].VoucherType__V_Type;
                        // The entries returned here decide the Particulars text. When exactly one
                        // entry comes back, its AccountName is used directly, whatever Details is
                        // set to.
                        lstRevers = ReadReversAccName(VID, EntryType, vtype, SRNo, "D", "");

                        OpeningRow.Remarks2__L_Remarks2 = Remarks2;
                        if (lstRevers.Count == 1)
                        {
                            OpeningRow.Particulars__L_Particulars = lstRevers[0].AccountName;
                            LdgrRpt.Add(OpeningRow);
                        }
                        else
                        {
                            // With Details set, a header row "--- As Per Details ---" is added,
                            // followed by one row per entry. Each of those rows has the amount and
                            // sign in Narration and the same Id as its voucher row. An empty list
                            // gives only the header row.
                            if (Details)
                            {
                                OpeningRow.Particulars__L_Particulars = "--- As Per Details ---";
                                LdgrRpt.Add(OpeningRow);
                                for (int m = 0; m < lstRevers.Count; m++)
                                {
                                    OpeningRow = new RptLedger();
                                    OpeningRow.Particulars__L_Particulars = lstRevers[m].AccountName;
                                    OpeningRow.Remarks2__L_Remarks2 = Remarks2;
                                    OpeningRow.Narration__L_Narration = lstRevers[m].Amount__V_Amt + "   " + lstRevers[m].AmountSign__V_Sign;
                                    OpeningRow.Extra1__L_Extra1 = "Y";
                                    OpeningRow.Id__L_Id = Loop;
                                    OpeningRow.AccId__L_AccId = LdgrId;
                                    LdgrRpt.Add(OpeningRow);
                                }
                            }
                            else
                            {
                                // Without Details, one name is picked by serial number. For TDS
                                // entries, a voucher with SrNo 1 takes the entry with SrNo 9, and
                                // any other takes the entry with SrNo 1. When several entries
                                // match, the last one wins. When none match, Particulars stays
                                // unset, but the row is still added.
                                if (EntryType == "TDS")
                                {
                                    if (SRNo == 1)
                                    {
                                        for (int m = 0; m < lstRevers.Count; m++)
                                        {
                                            if (lstRevers[m].SerialNumber__V_SrNo == 9)
                                            {
                                                OpeningRow.Particulars__L_Particulars = lstRevers[m].AccountName;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int m = 0; m < lstRevers.Count; m++)
                                        {
                                            if (lstRevers[m].SerialNumber__V_SrNo == 1)
                                            {
                                                OpeningRow.Particulars__L_Particulars = lstRevers[m].AccountName;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (SRNo == 9)
                                    {
                                        // A voucher with SrNo 9 overwrites the name on every pass,
                                        // so the last entry in the list supplies Particulars.
                                        for (int m = 0; m < lstRevers.Count; m++)
                                            OpeningRow.Particulars__L_Particulars = lstRevers[m].AccountName;
                                    }
                                    else
                                    {
                                        // For non-TDS vouchers that are not SrNo 9, the rule
                                        // mirrors the TDS branch: SrNo 1 looks for entry 9, and
                                        // any other SrNo looks for entry 1.
                                        for (int m = 0; m < lstRevers.Count; m++)
                                        {
                                            if (SRNo == 1)
                                            {
                                                if (lstRevers[m].SerialNumber__V_SrNo == 9)
                                                {
                                                    OpeningRow.Particulars__L_Particulars = lstRevers[m].AccountName;
                                                }
                                            }
                                            else
                                            {
                                                if (lstRevers[m].SerialNumber__V_SrNo == 1)
                                                {
                                                    OpeningRow.Particulars__L_Particulars = lstRevers[m].AccountName;
                                                }

                                            }
                                        }
                                    }
                                }
                                LdgrRpt.Add(OpeningRow);
                            }
                        }
                        Cnt++;
                        j++;
                    }


                    RptLedger Closing = new RptLedger();
                    // The closing amount is the running OpeningBal, not DrBal minus CrBal. Higher
                    // debit totals put it in ClosingCrBal, and higher credit totals put it in
                    // ClosingDrBal. When the totals are equal, both blocks run and the second
                    // wins, leaving ClosingDrBal set and ClosingCrBal at 0.
                    if (CrBal <= DrBal)
                    {
                        ClosingBalAsOnClosingDate = Math.Round(OpeningBal, 2);
                        Closing.ClosingDate__L_ClosingDate = edate;
                        Closing.ClosingCrBal__L_ClosingCrBal = ClosingBalAsOnClosingDate;
                        Closing.ClosingDrBal__L_ClosingDrBal = 0;
                        Closing.GrandTotal__L_GrandTotal = ClosingBalAsOnClosingDate;
                        Closing.GrandTotal__L_GrandTotal = ClosingBalAsOnClosingDate;
                    }
                    if (CrBal >= DrBal)
                    {
                        ClosingBalAsOnClosingDate = Math.Round(OpeningBal, 2);
                        Closing.ClosingDate__L_ClosingDate = edate;
                        Closing.ClosingDrBal__L_ClosingDrBal = ClosingBalAsOnClosingDate;
                        Closing.ClosingCrBal__L_ClosingCrBal = 0;
                        Closing.GrandTotal__L_GrandTotal = ClosingBalAsOnClosingDate;
                        Closing.GrandTotal__L_GrandTotal = ClosingBalAsOnClosingDate;
                    }
                    // The closing record carries the type name and salutation returned by the
                    // opening-balance call together with the balance fields.
                    Closing.AccName__L_AccName = pTypeName;
                    Closing.Remarks3__L_Remarks3 = pSalution;
                    // Saving happens once per account, inside the loop, with that account's rows
                    // and its closing record.
                    SaveIntoRptLedger_GroupSummary(LdgrRpt, Closing);

                    MulFlag = StrId.Contains(",");
                    MulCounter++;
                }
            }
            catch (Exception errObj)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errObj.Message + " Source : " + errObj.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Report For bankRecipt
        /// <summary>
        /// ComboType chooses the query. "Bank Reconcilation Statement" returns vouchers dated on or
        /// before EndDate that have no V_BANKDATE on or before EndDate, limited to the current
        /// V_Year unless LastYearFlag is true. Any other value filters V_Date between StrDate and
        /// EndDate. "Current Month Records" also requires V_BankDate in EndDate's month and year.
        /// Only rows with V_Amt &gt; 0 are returned. On error the method returns null, so callers
        /// must check for it.
        /// </summary>
        public List<Voucher> ReadAllVoucherForBankReconcilation(long AccId, string StrDate, string EndDate, string ComboType, bool LastYearFlag)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string CurYear;
                CurYear = objCmp.Year1 + "-04-01";
                string LastYear;
                // Convert.ToDateTime(EndDate) runs before either query is built. An empty or
                // unparsable EndDate therefore throws here for every ComboType, and the method
                // returns null.
                LastYear = Convert.ToDateTime(EndDate).Year + "-" + Convert.ToDateTime(EndDate).Month + "-01";
                List<Voucher> ls = new List<Voucher>();
                String Req = "";
                if (ComboType == "Bank Reconcilation Statement")
                {
                    Req = Req + "  select * from ( " + Environment.NewLine;
                    Req = Req + "  select * from vouchers where V_AccId=" + AccId + " and V_Amt > 0 " + Environment.NewLine;
                    Req = Req + "  and  date(V_Date) <= @EndDate   " + Environment.NewLine;
                    // A NULL bank date fails any comparison in SQL, so the IS NULL test is what
                    // keeps vouchers that have no bank date.
                    Req = Req + "  and ( date(V_BANKDATE) IS NULL   or date(V_BANKDATE) >   @EndDate )  ) A   " + Environment.NewLine;
                    if (LastYearFlag == false)
                    {
                        // The year filter is applied to the derived table A, after the date
                        // conditions, and ordering is added after it.
                        Req = Req + "  where V_Year = @CurrentYear  ";
                    }
                    Req += "   order by V_Date,V_VchNo ";
                }

                else
                {
                    Req = " select * from (";
                    Req += "select * from vouchers where V_AccId=" + AccId + "  and V_Amt > 0 ";
                    // When StrDate is empty, no V_Date range is applied in this branch, so all
                    // positive vouchers of the account match, subject only to the month filter.
                    if (StrDate != "" && EndDate != "")
                    {
                        Req += " and  date(V_Date) BETWEEN   (@StrDate) AND  ( @EndDate) ";
                    }
                    if (ComboType == "Current Month Records")
                    {
                        Req += "and Month(V_BankDate) = " + Convert.ToDateTime(EndDate).Month + " AND YEAR(V_BankDate)  = " + Convert.ToDateTime(EndDate).Year + "";
                    }
                    Req += " order by V_Date,V_VchNo  ) A";
                }
                MySqlCommand cmd = new MySqlCommand(Req, cn);
                // The dates are bound as strings, so their text must be a date that MySQL can
                // compare with date(V_Date). All three parameters are added whichever query was
                // built.
                cmd.Parameters.AddWithValue("@EndDate", EndDate);
                cmd.Parameters.AddWithValue("@StrDate", StrDate);
                cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Voucher m = new Voucher();
                    // NULL columns read back as DBNull, whose text is empty. Convert then throws
                    // on V_Id, V_SrNo, V_MacId, V_RecId, V_UserId or V_Amt, and the whole call
                    // returns null.
                    m.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                    m.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    m.SerialNumber__V_SrNo = Convert.ToInt32(dr["V_SrNo"].ToString());
                    m.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                    m.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                    m.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                    // The indexer returns DBNull rather than null for a NULL column. The
                    // empty-string test is therefore what leaves NULL dates and cheque fields at
                    // their Voucher defaults.
                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                    {
                        m.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                    }
                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                    {
                        m.EntryDate__V_EntryDate = Convert.ToDateTime(dr["V_EntryDate"].ToString());
                    }
                    m.VoucherType__V_Type = dr["V_Type"].ToString();
                    if (dr["V_ChqNo"] != null && dr["V_ChqNo"].ToString() != "")
                    {
                        m.ChqNo__V_ChqNo = dr["V_ChqNo"].ToString();
                    }
                    if (dr["V_DrawnOn"] != null && dr["V_DrawnOn"].ToString() != "")
                    {
                        m.DrawnOn__V_DrawnOn = dr["V_DrawnOn"].ToString();
                    }
                    if (dr["V_Branch"] != null && dr["V_Branch"].ToString() != "")
                    {
                        m.Branch__V_Branch = dr["V_Branch"].ToString();
                    }
                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                    {
                        m.ChqDate__V_ChqDate = Convert.ToDateTime(dr["V_ChqDate"].ToString());
                    }
                    m.Amount__V_Amt = Convert.ToDouble(dr["V_Amt"].ToString());
                    m.AmountSign__V_Sign = dr["V_Sign"].ToString();
                    // These text columns are copied without a check, so a NULL becomes an empty
                    // string.
                    m.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    m.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    m.RefType__V_RefType = dr["V_RefType"].ToString();
                    m.BankName__V_BankName = dr["V_BankName"].ToString();
                    m.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    if (dr["V_BankDate"] != null && dr["V_BankDate"].ToString() != "")
                    {
                        m.BankDate__V_BankDate = Convert.ToDateTime(dr["V_BankDate"].ToString());
                    }
                    ls.Add(m);
                }
                dr.Close();
                return ls;
            }
            catch (Exception errObj)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errObj.Message + " Source : " + errObj.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Sums AM_Opening for the account, grouped by AM_OpeningSign. "C" totals go into DrBalance
        /// and all others into CrBlalance, and the larger side wins. So 1000 stored as C returns
        /// 1000 with sign "C", and 1000 stored as D returns 1000 with sign "D". With no rows or
        /// equal sides, the result is 0 with sign "D". sign is left untouched when an exception
        /// occurs.
        /// </summary>
        public double GetOpeningBalanceforBankReconcilation(ref string sign, long Accid)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                double OpeBalance = 0;
                string req = "";
                req = " select   AM_OpeningSign,sum(AM_Opening) Amount from account_master where am_accid = " + Accid + " group by AM_OPeningSign";
                MySqlCommand cmd = new MySqlCommand(req, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                double DrBalance = 0; double CrBlalance = 0;
                while (dr.Read())
                {
                    string FlagOpeningSign = "";
                    FlagOpeningSign = dr["AM_OpeningSign"].ToString();
                    if (FlagOpeningSign == "C")
                    {
                        // Each matching group overwrites rather than adds. If a "D" group and a
                        // blank-sign group both exist, only the last one read counts toward
                        // CrBlalance.
                        DrBalance = Convert.ToDouble(dr["Amount"].ToString());
                    }
                    else
                    {
                        CrBlalance = Convert.ToDouble(dr["Amount"].ToString());
                    }
                }
                if (CrBlalance >= DrBalance)
                {
                    OpeBalance = CrBlalance - DrBalance;
                    sign = "D";
                }
                else if (DrBalance >= CrBlalance)
                {
                    OpeBalance = DrBalance - CrBlalance;
                    sign = "C";
                }
                return OpeBalance;
            }
            catch (Exception errObj)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errObj.Message + " Source : " + errObj.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Starts from the account's account_balance opening for the current year. It then applies
        /// voucher totals from April 1 of the year given by CurrentYear's first four characters
        /// through EndDate. For example, 1000 D with debits of 300 and credits of 1500 gives -200,
        /// which is returned as 200 with OpeningSign "C". StrDate does not enter either query.
        /// </summary>
        public double Get_TotalClosingBal(long AccId, string StrDate, string EndDate, ref string OpeningSign)
        {
            double ClosingBal = 0;
            try
            {
                ClosingBal = 0;
                cn = objCmp.ConnectForReader(0);
                double CrBal = 0; double DrBal = 0; double ClosBal = 0;
                string CurYear = "select * from (";
                CurYear += " select * from account_master where AM_AccId = " + AccId + " and AM_DeleteFlag != 'T'";
                CurYear += " ) A left join  (select * from account_balance ) B on A.AM_AccId = B.AB_AccId and B.AB_Year = @CurrentYear order by A.AM_AccName ";
                MySqlCommand cmd = new MySqlCommand(CurYear, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                MySqlDataReader dr = cmd.ExecuteReader();
                // Only the first row is read. A deleted or missing account yields no row, so
                // ClosingBal stays 0 and OpeningSign keeps whatever the caller passed in.
                if (dr.HasRows)
                {
                    dr.Read();
                    if (dr["AB_Opening"] != null && dr["AB_Opening"].ToString() != "")
                    {
                        ClosingBal = Convert.ToDouble(dr["AB_Opening"].ToString());
                    }
                    else
                    {
                        ClosingBal = 0;
                    }
                    if (dr["AB_OpeningSign"] != null && dr["AB_OpeningSign"].ToString() != "")
                    {
                        OpeningSign = dr["AB_OpeningSign"].ToString();
                    }
                    else
                    {
                        OpeningSign = "";
                    }
                }
                dr.Close();
                string Req = "";

                // cn is replaced with a connection from slot 1 before the voucher totals are read.
                // The first reader has already been closed at this point.
                cn = objCmp.ConnectForReader(1);
                string StartDate = "";
                // CurrentYear must have at least four characters, or Substring throws and the
                // method returns 0. For a CurrentYear beginning with 2023, the range starts at
                // 2023-04-01.
                string nowyear = objCmp.CurrentYear.Substring(0, 4);
                StartDate = nowyear + "-04-01";
                Req = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + AccId + "";
                Req += " and  date(V_Date) BETWEEN   (@StartDate) AND  ( @EndDate) ";
                Req += "  group by V_Sign ";
                MySqlCommand cmd1 = new MySqlCommand(Req, cn);
                cmd1.Parameters.AddWithValue("@StartDate", StartDate);
                cmd1.Parameters.AddWithValue("@EndDate", EndDate);
                MySqlDataReader dr1 = cmd1.ExecuteReader();
                while (dr1.Read())
                {
                    string FlagSign = "";
                    FlagSign = dr1["V_Sign"].ToString();
                    // Any sign other than "C", including an empty one, is treated as debit. Each
                    // group overwrites DrBal rather than adding to it.
                    if (FlagSign == "C")
                    {
                        CrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                    }
                    else
                    {
                        DrBal = Convert.ToDouble(dr1["OpngBal"].ToString());
                    }
                }
                dr1.Close();
                // When no opening sign was stored, and the caller passed an empty one, the side
                // with the larger voucher total supplies it. Ties go to "D".
                if (OpeningSign == "")
                {
                    if (CrBal > DrBal)
                    {
                        OpeningSign = "C";
                    }
                    else
                    {
                        OpeningSign = "D";
                    }
                }
                // On "D", debits add and credits subtract. Any other sign, which after the step
                // above is "C", works the other way round.
                if (OpeningSign == "D")
                {
                    ClosingBal = ClosingBal + DrBal - CrBal;
                }
                else
                {
                    ClosingBal = ClosingBal - DrBal + CrBal;
                }
                // A negative result flips the sign and negates the amount, the same way as the
                // running balance in the ledger builder. The C check runs afterwards, so a value
                // that has just flipped is not flipped again.
                if (OpeningSign == "D")
                {
                    if (ClosingBal >= 0)
                    {
                    }
                    else
                    {
                        OpeningSign = "C";
                        ClosingBal *= -1;
                    }
                }
                if (OpeningSign == "C")
                {
                    if (ClosingBal >= 0)
                    {
                    }
                    else
                    {
                        OpeningSign = "D";
                        ClosingBal *= -1;
                    }
                }
                ClosBal = ClosingBal;
                return ClosBal;
            }
            catch (Exception errObj)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errObj.Message + " Source : " + errObj.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        #endregion

        /// <summary>
        /// Removes every rpt_invoice row whose IM_MacId matches this machine's oGlobal.MacId. The
        /// Id argument does not take part in the statement. The method returns 1 even when no rows
        /// were deleted, and 0 on error.
        /// </summary>
        public int Delete_rpt_invoice(long Id)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                int mcid = oGlobal.MacId;
                MySqlCommand cmd = new MySqlCommand("delete from rpt_invoice where IM_MacId=" + mcid + "", cn);
                cmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception errObj)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + errObj.Message + " Source : " + errObj.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
