/*
 * Builds summary figures for a stock statement report and keeps bill clearance flags in step with
 * the payments recorded against bills, all through SQL run on the shared connection field cn,
 * which each method reassigns from objCmp.ConnectForReader.
 * Insert_Data_InToRptInvoice_StockStatement_0102019 runs a series of aggregate queries, copies
 * each total into one rpt_invoice object, calls GetOpeninBalance_Ledger_StockStatement for the
 * customer group's opening balance, and saves that object as a new record with Id 1. Clear_Bill
 * and UnClear_Bill compare each reference row's amount with the sum of the rows that point back to
 * it, then set R_Clear to 'T' or 'F' to match. Get_Amount_SR_MonthWise adds one month's SR total
 * to a running figure held in the object the caller passes in.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data ;
using LorraTor;
using ABM6_Item.Defination;
using ABM6_Challan;
using ABM6_Account;using System.Windows.Forms;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {

        #region Variabal
        #endregion Variabal

        #region User Define Function
        //Get Amount Of SR
        public void Get_Amount_SR_MonthWise(Int64 RefId,string Year, ref rpt_invoice ObjInvoice)
        {
            // The month is matched against RefId, so the caller passes a month number, for example
            // 3 for March, while the year is bound as a parameter.
            try
            {
                cn = objCmp.ConnectForReader(1);
                string SQL = "";
                SQL = SQL + " select Sum(R_Amt) SrAmt " ;
                // Grouping by month while filtering on a single month and year yields at most one
                // row, so the loop below runs once or not at all.
                SQL = SQL + " from reference where R_Type = 'SR' and Month(R_Date) = " + RefId + " and Year(R_Date) = @Year Group By Month(R_Date) ";

                MySqlCommand MyCmd = new MySqlCommand(SQL, cn);
                MyCmd.Parameters.AddWithValue("@Year", Year);
                MySqlDataReader dr;
                dr = MyCmd.ExecuteReader();
                // MRP__IT_MRP holds this month's SR total and Rate__IT_Rate accumulates it, so
                // calling the method once per month with the same object builds a running total
                // across months.
                while (dr.Read())
                {
                    if (dr["SrAmt"] != null && dr["SrAmt"].ToString() != "")
                        ObjInvoice.MRP__IT_MRP = Convert.ToDouble(dr["SrAmt"].ToString());

                    ObjInvoice.Rate__IT_Rate = ObjInvoice.Rate__IT_Rate + ObjInvoice.MRP__IT_MRP;

                }
            }
            catch (Exception ex)
            {
                // On any failure the message is shown to the user and written to the exception
                // log, and the method then returns normally, so callers get no signal beyond an
                // unchanged or partly filled object.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        // This Fuction For fill InvoiceRec_StateMenet
        public void Insert_Data_InToRptInvoice_StockStatement_0102019(DateTime Fromdate,DateTime ToDate)
        {
            try
            {
                #region Declarations

                // Every total below lands in a separate field of this single object, which is
                // saved as one report row at the end.
                rpt_invoice clrpt_invoice = new rpt_invoice();
                clrpt_invoice.SaveFlag = "New";

                clrpt_invoice.MacId__IM_MacId = oGlobal.MacId; 

                int TempCnt = 0;
                // ToFY is April 1 of objCmp.Year1 and is the start date for every year-to-date
                // total below; Fromdate is used only for the period totals (sales, purchases and
                // receipts).
                string ToFY = objCmp.Year1 + "-04-01";
                #endregion Declarations

                cn = objCmp.ConnectForReader(0);
                string SQL = ""; TempCnt = 0;

                /*Current Amt */
                SQL = "";
                // Chrg1Amt gets purchases from ToFY through ToDate, excluding prefixes PR and JR;
                // dates are formatted yyyy-MM-dd so they compare as dates against date(IM_Date),
                // and BETWEEN includes both ends.
                SQL = SQL + " select SUM(IM_BillAmt) TotalPurchase,IM_Prefix from purchase_master where IM_Prefix not in ('PR','JR') " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + ToFY + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                MySqlDataAdapter MyCurrentAmt = new MySqlDataAdapter(SQL, cn);
                DataTable DtCurrentAmt = new DataTable();
                MyCurrentAmt.Fill(DtCurrentAmt);
                TempCnt = 0;
                // An aggregate with no GROUP BY returns one row, and its SUM is NULL when nothing
                // matches; NULL reads back as an empty string, so the field keeps its default. The
                // same pattern repeats in each loop below.
                while (TempCnt < DtCurrentAmt.Rows.Count)
                {
                    if (DtCurrentAmt.Rows[TempCnt]["TotalPurchase"] != null && DtCurrentAmt.Rows[TempCnt]["TotalPurchase"].ToString() != "")
                        clrpt_invoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(DtCurrentAmt.Rows[TempCnt]["TotalPurchase"].ToString());

                    TempCnt++;
                }
                /*OutStadning */
                SQL = "select sum(PendingAmt) OutStanding  from (select IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo " + Environment.NewLine;
                SQL = SQL + " from invoice_master  where IM_Prefix Not in ('SR','AC') " + Environment.NewLine;
                SQL = SQL + " and (IM_BillAmt-IM_NetAmt-IM_GrAmt) > 0  " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + ToFY + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + " ) A";

                MySqlDataAdapter MyOutStanding = new MySqlDataAdapter(SQL, cn);
                DataTable DtOutStanding = new DataTable();
                MyOutStanding.Fill(DtOutStanding);
                TempCnt = 0;
                while (TempCnt < DtOutStanding.Rows.Count)
                {
                    if (DtOutStanding.Rows[TempCnt]["OutStanding"] != null && DtOutStanding.Rows[TempCnt]["OutStanding"].ToString() != "")
                        clrpt_invoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(DtOutStanding.Rows[TempCnt]["OutStanding"].ToString());

                    TempCnt++;
                }
                /*OutStadning  90 days */
                SQL = " select sum(PendingAmt) OutStanding  from (  select IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo " + Environment.NewLine;
                SQL = SQL + " from invoice_master  where IM_Prefix Not in ('SR','AC') " + Environment.NewLine;
                SQL = SQL + " and (IM_BillAmt-IM_NetAmt-IM_GrAmt) > 0   and datediff('" + ToDate.ToString("yyyy-MM-dd") + "', IM_Date) >= 90  " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + ToFY + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + " ) A ";

                MySqlDataAdapter MyOutStanding90Days = new MySqlDataAdapter(SQL, cn);
                DataTable DtOutStanding90Days = new DataTable();
                MyOutStanding90Days.Fill(DtOutStanding90Days);
                TempCnt = 0;
                while (TempCnt < DtOutStanding90Days.Rows.Count)
                {
                    if (DtOutStanding90Days.Rows[TempCnt]["OutStanding"] != null && DtOutStanding90Days.Rows[TempCnt]["OutStanding"].ToString() != "")
                        clrpt_invoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(DtOutStanding90Days.Rows[TempCnt]["OutStanding"].ToString());

                    TempCnt++;
                }
                /* Sales */
                SQL = " select sum(IM_BillAmt) BillAmt  from  " + Environment.NewLine;
                SQL = SQL + " (select IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo  " + Environment.NewLine;
                SQL = SQL + "  from invoice_master  where IM_Prefix Not in ('SR','AC')   " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + "  ) A; " + Environment.NewLine;
                MySqlDataAdapter MyDailyBillAmt = new MySqlDataAdapter(SQL, cn);
                DataTable DtDailyBillAmt = new DataTable();
                MyDailyBillAmt.Fill(DtDailyBillAmt);
                TempCnt = 0;
                while (TempCnt < DtDailyBillAmt.Rows.Count)
                {
                    if (DtDailyBillAmt.Rows[TempCnt]["BillAmt"] != null && DtDailyBillAmt.Rows[TempCnt]["BillAmt"].ToString() != "")
                        clrpt_invoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(DtDailyBillAmt.Rows[TempCnt]["BillAmt"].ToString());

                    TempCnt++;
                }

                // Chrg5Amt uses the same sales filter as Chrg4Amt but starts at ToFY, giving the
                // year-to-date figure.
                SQL = " select sum(IM_BillAmt) BillAmt  from  " + Environment.NewLine;
                SQL = SQL + " (select IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo  " + Environment.NewLine;
                SQL = SQL + "  from invoice_master  where IM_Prefix Not in ('SR','AC')   " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + ToFY + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + "  ) A; " + Environment.NewLine;
                MySqlDataAdapter MyCurrentSalesAmt = new MySqlDataAdapter(SQL, cn);
                DataTable DtCurrentSalesAmt = new DataTable();
                MyCurrentSalesAmt.Fill(DtCurrentSalesAmt);
                TempCnt = 0;
                while (TempCnt < DtCurrentSalesAmt.Rows.Count)
                {
                    if (DtCurrentSalesAmt.Rows[TempCnt]["BillAmt"] != null && DtCurrentSalesAmt.Rows[TempCnt]["BillAmt"].ToString() != "")
                        clrpt_invoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(DtCurrentSalesAmt.Rows[TempCnt]["BillAmt"].ToString());

                    TempCnt++;
                }

                // Chrg6Amt is the purchase bill total for Fromdate through ToDate, excluding the
                // JR and PC prefixes.
                SQL = " select sum(IM_BillAmt) BillAmt  from  " + Environment.NewLine;
                SQL = SQL + " (select IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo  " + Environment.NewLine;
                SQL = SQL + "  from purchase_master  where IM_Prefix Not in ('JR','PC')   " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + "  ) A; " + Environment.NewLine;
                MySqlDataAdapter MyDailyPurchase = new MySqlDataAdapter(SQL, cn);
                DataTable DtDailyPurchase = new DataTable();
                MyDailyPurchase.Fill(DtDailyPurchase);
                TempCnt = 0;
                while (TempCnt < DtDailyPurchase.Rows.Count)
                {
                    if (DtDailyPurchase.Rows[TempCnt]["BillAmt"] != null && DtDailyPurchase.Rows[TempCnt]["BillAmt"].ToString() != "")
                        clrpt_invoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(DtDailyPurchase.Rows[TempCnt]["BillAmt"].ToString());

                    TempCnt++;
                }

                // Chrg7Amt is the year-to-date purchase bill total, excluding JR and PR.
                SQL = " select sum(IM_BillAmt) BillAmt  from  " + Environment.NewLine;
                SQL = SQL + " (select IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo  " + Environment.NewLine;
                SQL = SQL + "  from purchase_master  where IM_Prefix Not in ('JR','PR')   " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + ToFY + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + "  ) A; " + Environment.NewLine;
                MySqlDataAdapter MyCurrentPurchase = new MySqlDataAdapter(SQL, cn);
                DataTable DtCurrentPurchase = new DataTable();
                MyCurrentPurchase.Fill(DtCurrentPurchase);
                TempCnt = 0;
                while (TempCnt < DtCurrentPurchase.Rows.Count)
                {
                    if (DtCurrentPurchase.Rows[TempCnt]["BillAmt"] != null && DtCurrentPurchase.Rows[TempCnt]["BillAmt"].ToString() != "")
                        clrpt_invoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(DtCurrentPurchase.Rows[TempCnt]["BillAmt"].ToString());

                    TempCnt++;
                }

                /* Receipt */
                SQL = " select sum(V_Amt) RCPTAmt from vouchers V where V_SrNo = 9 and  V_EntryType = 'RCPT'  " + Environment.NewLine;
                SQL = SQL + " and date(V_Date) between ('" + Fromdate.ToString("yyyy-MM-dd") + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
              
                MySqlDataAdapter MyRECT = new MySqlDataAdapter(SQL, cn);
                DataTable DtRECT = new DataTable();
                MyRECT.Fill(DtRECT);
                TempCnt = 0;
                while (TempCnt < DtRECT.Rows.Count)
                {
                    if (DtRECT.Rows[TempCnt]["RCPTAmt"] != null && DtRECT.Rows[TempCnt]["RCPTAmt"].ToString() != "")
                        clrpt_invoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(DtRECT.Rows[TempCnt]["RCPTAmt"].ToString());

                    TempCnt++;
                }

                /* As Per Tally outStanding */
                SQL = "select sum(PendingAmt) OutStanding,IM_Prefix  from (select IM_Prefix,IM_BillAmt,IM_NetAmt,IM_GrAmt,IM_Date, (IM_BillAmt-IM_NetAmt-IM_GrAmt)  PendingAmt,IM_InvNo " + Environment.NewLine;
                SQL = SQL + " from purchase_master  where IM_Prefix Not in ('PR','AC','SC') " + Environment.NewLine;
                SQL = SQL + " and (IM_BillAmt-IM_NetAmt-IM_GrAmt) > 0  " + Environment.NewLine;
                SQL = SQL + " and date(IM_Date) between ('" + ToFY + "') and ('" + ToDate.ToString("yyyy-MM-dd") + "') " + Environment.NewLine;
                SQL = SQL + " group by IM_Prefix) A group by IM_Prefix";

                MySqlDataAdapter MyTalyAmt = new MySqlDataAdapter(SQL, cn);
                DataTable DtTalyAmt = new DataTable();
                MyTalyAmt.Fill(DtTalyAmt);
                TempCnt = 0;
                // If several prefixes fall into the final else branch, each overwrites
                // CommDue__IM_CommDue, so only the last row read is kept.
                while (TempCnt < DtTalyAmt.Rows.Count)
                {
                    if (DtTalyAmt.Rows[TempCnt]["IM_Prefix"].ToString() == "AC")
                    {
                        if (DtTalyAmt.Rows[TempCnt]["OutStanding"] != null && DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString() != "")
                            clrpt_invoice.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString());
                    }
                    else if (DtTalyAmt.Rows[TempCnt]["IM_Prefix"].ToString() == "E")
                    {
                        if (DtTalyAmt.Rows[TempCnt]["OutStanding"] != null && DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString() != "")
                            clrpt_invoice.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString());
                    }
                    else if (DtTalyAmt.Rows[TempCnt]["IM_Prefix"].ToString() == "JP")
                    {
                        if (DtTalyAmt.Rows[TempCnt]["OutStanding"] != null && DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString() != "")
                            clrpt_invoice.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString());
                    }
                    else
                    {
                        if (DtTalyAmt.Rows[TempCnt]["OutStanding"] != null && DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString() != "")
                            clrpt_invoice.CommDue__IM_CommDue = Convert.ToDouble(DtTalyAmt.Rows[TempCnt]["OutStanding"].ToString());
                    }

                    TempCnt++;
                }
                /* As Per Tally outStanding */

                /* OpningBalance */
                clrpt_invoice.Chrg8Amt__IM_Chrg8Amt = GetOpeninBalance_Ledger_StockStatement(Fromdate, oGlobal.GrpCustomer.ToString());
                /* OpningBalance */


                clrpt_invoice.Id__IM_Id = 1;

                Int64 retRefId = 0;
                AmiData ObjAmidata = new AmiData();
                ObjAmidata = clrpt_invoice;
                // The report object is saved as the base type AmiData through ObjAmiDL, and
                // SaveFlag "New" is set before this call.
                retRefId = Convert.ToInt64(ObjAmiDL.Save(ObjAmidata));

            }
            catch (Exception ex)
            {
                // Failures from any query or from the save are caught here, so fields already set
                // on clrpt_invoice are dropped and nothing is saved.
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        // Opening balance of the accounts in the given groups before the given date
        public double GetOpeninBalance_Ledger_StockStatement(DateTime SDate, string GrpNo)
        {
            // Adds up, for every non-deleted account in the groups named by GrpNo, the master
            // opening balance plus the vouchers dated before SDate, and returns one signed total
            // with debits positive and credits negative.
            try
            {
                cn = objCmp.ConnectForReader(1);

                double TotalBal = 0;
                string sign = "";
                string SQL = "";
                string AccId = "";

                #region Aceess Data

                
                SQL += " select AM_AccName,AM_AccId, AM_Opening,AM_OpeningSign,AM_AccType,AM_UpOpening ";

                // GrpNo passes through ToIdList before being placed in the IN list; rows with
                // AM_DeleteFlag 'T' are skipped.
                SQL = SQL + "  from account_master AM where AM_GrpNo in (" + ToIdList(GrpNo) + ") ";
                SQL += "  and  AM_DeleteFlag != 'T'";

                MySqlDataAdapter MyAccName = new MySqlDataAdapter(SQL, cn);
                DataTable DtAccName = new DataTable();
                MyAccName.Fill(DtAccName);

                #endregion

                #region OpningBalance - From Accinfo

                for (int cnt = 0; cnt < DtAccName.Rows.Count; cnt++)
                {
                    double OpnBal = 0;

                    AccId = DtAccName.Rows[cnt]["AM_AccId"].ToString();

                    // A missing opening amount counts as 0, and a missing sign is left empty so
                    // the voucher totals can decide it below.
                    if (DtAccName.Rows[cnt]["AM_Opening"] != null && DtAccName.Rows[cnt]["AM_Opening"].ToString() != "")
                        OpnBal = Convert.ToDouble(DtAccName.Rows[cnt]["AM_Opening"].ToString());
                    else
                        OpnBal = 0;

                    if (DtAccName.Rows[cnt]["AM_OpeningSign"] != null && DtAccName.Rows[cnt]["AM_OpeningSign"].ToString() != "")
                        sign = DtAccName.Rows[cnt]["AM_OpeningSign"].ToString();
                    else
                        sign = "";

                    // Groups this account's vouchers dated strictly before SDate by sign, giving
                    // at most one credit row and one debit row; any sign other than "C" is treated
                    // as debit.
                    SQL = "select sum(V_Amt)OpngBal, V_Sign from vouchers where V_AccID = " + AccId;
                    SQL = SQL + " and  date(V_Date) < '" + SDate.ToString("yyyy-MM-dd") + "' ";
                           SQL +="  group by V_Sign ";
                    
                    double CrAmt = 0, DrAmt = 0;
                    MySqlCommand MyCmd4 = new MySqlCommand(SQL, cn);
                    MySqlDataReader dr4;
                    dr4 = MyCmd4.ExecuteReader();
                    while (dr4.Read())
                    {
                        string vVoucherSign = "";
                        vVoucherSign = dr4["V_Sign"].ToString();

                        if (vVoucherSign == "C")
                        {
                            CrAmt = Convert.ToDouble(dr4["OpngBal"].ToString());
                        }
                        else
                        {
                            DrAmt = Convert.ToDouble(dr4["OpngBal"].ToString());
                        }
                    }
                    dr4.Close();

                    // With no stored sign, the account takes the side of the larger voucher total,
                    // and a tie counts as debit.
                    if (sign == "")
                    {
                        if (CrAmt > DrAmt)
                        {
                            sign = "C";
                        }
                        else
                        {
                            sign = "D";
                        }
                    }

                    // The vouchers are applied on the side of the sign. Example: opening 500
                    // debit, debits 200, credits 900 gives 500 + 200 - 900 = -200; the next block
                    // flips this to 200 credit, and the total drops by 200.
                    if (sign == "D")
                    {
                        OpnBal = OpnBal + DrAmt - CrAmt;
                    }
                    else
                    {
                        OpnBal = OpnBal - DrAmt + CrAmt;
                    }


                    // Normalises the balance so it is never negative by moving it to the other
                    // side; after a flip to C, the C check below sees a non-negative value and
                    // leaves it.
                    if (sign == "D")
                    {
                        if (OpnBal >= 0) // i.e. if DR then balance + + '' mins
                        {
                            //keep it as is
                        }
                        else // i.e. if Dr then balance - - '' minus
                        {
                            sign = "C";
                            OpnBal = OpnBal * -1;
                        }
                    }
                    if (sign == "C")
                    {
                        if (OpnBal >= 0)
                        {
                            //keep as it is
                        }
                        else
                        {
                            sign = "D";
                            OpnBal = OpnBal * -1;
                        }
                    }

                    // Debit balances add to the total and everything else subtracts, so a sign
                    // value other than D or C is handled as credit.
                    if (sign == "D")
                    {
                        // sum step
                        TotalBal = TotalBal + OpnBal;
                    }
                    else
                    {
                        TotalBal = TotalBal - OpnBal;
                    }

                }

                #endregion OpningBalance - From Accinfo

                return TotalBal;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the caller gets 0, which cannot be told apart from a genuine zero
                // balance.
                return 0;
            }

        }

        // Update Remarks
        public void Temp_update_remarks()
        {
            try
            {

                cn = objCmp.ConnectForReader(1);

                string SQL = "";

                // Both updates go in one command text separated by semicolons, so any remark
                // containing RETURN is rewritten to exactly CHEQUE RETURN in invoice_master and in
                // IC and IS reference rows.
                SQL = SQL + " update  invoice_master set IM_Remarks1 = 'CHEQUE RETURN' where IM_Remarks1 like '%RETURN%'; " + Environment.NewLine;
                SQL = SQL + " update Reference set R_Remarks = 'CHEQUE RETURN'  where R_Remarks like '%RETURN%'and R_Type in ('IC','IS'); " + Environment.NewLine;

                MySqlCommand cmd = new MySqlCommand(SQL, cn);
                cmd.ExecuteNonQuery();

                // Errors are logged and shown as in the other methods, and "Done" is shown only if
                // both updates ran.
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source ;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        //SR ManualClear 
        public void ManualClear_From_OnAccAmt(long Id,string Flag)
        {

            // There is no exception handling here, so database errors reach the caller; the same
            // holds for UnClear_Bill and Clear_Bill.
            cn = objCmp.ConnectForReader(1);

            string SQL;
            // The same Id is applied to both tables, as invoice_master IM_Id and as vouchers V_Id,
            // but only voucher rows with entry type SR change; the flag value is bound as a
            // parameter.
            SQL = "  update invoice_master SET IM_RMClear = @Flag   where IM_Id=" + Id + "  ; " + Environment.NewLine;
            SQL = SQL + "  update vouchers SET V_extra2 = @Flag   where V_Id=" + Id + " and V_EntryType = 'SR' ; ";

            MySqlCommand cmd4 = new MySqlCommand(SQL, cn);
            cmd4.Parameters.AddWithValue("@Flag", Flag);
            cmd4.ExecuteNonQuery();
        }

        //Void Clearance 
        public void UnClear_Bill(string Prefix, string Ids)
        {

            // Resets to 'F' those cleared references of type Prefix, among Ids, that are no longer
            // fully covered by the references pointing back at them.
            cn = objCmp.ConnectForReader(1);

            string SQL = "";
            DataTable Dt = new DataTable();
            // Part A is the cleared bills; part B sums the amounts of the rows whose R_RefType and
            // R_RefId point at each bill; the left join keeps bills that nothing points at.
            SQL = SQL + "  select * from( ";
            SQL = SQL + "  select R_Id,R_Type,R_Amt from reference where R_Clear = 'T' ";
            SQL = SQL + "  and R_Type = @Prefix  and R_Id in (" + ToIdList(Ids) + ")) A ";
            SQL = SQL + "  left join ";
            SQL = SQL + "  (select sum(R_Amt) RcvdAMt,R_RefType RefType,R_RefId RefId ";
            SQL = SQL + "  from reference where R_RefType = @Prefix  and R_RefId in (" + ToIdList(Ids) + ") group by R_RefId,R_RefType ) B ";
            SQL = SQL + "  on A.R_Id = B.RefId  and A.R_Type = B.RefType  ";
            // A bill is reopened when nothing points at it (B.RcvdAMt is NULL) or when it is
            // underpaid, for example R_Amt 1000 against 600 received.
            SQL = SQL + " where  isnull(B.RcvdAMt ) or A.R_Amt > B.RcvdAMt  ";

            MySqlDataAdapter MyLoad = new MySqlDataAdapter(SQL, cn);
            MyLoad.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
            MyLoad.Fill(Dt);
            // Runs one UPDATE per selected row, each restricted by R_Id and Prefix, so a bill id
            // that also exists under another type is not touched.
            for (int cnt = 0; cnt < Dt.Rows.Count; cnt++)
            {
                SQL = "  UPDATE reference SET R_Clear = 'F' where R_Id in(" + Dt.Rows[cnt]["R_Id"].ToString() + ")   and R_Type = @Prefix ; ";

                MySqlCommand cmd4 = new MySqlCommand(SQL, cn);
                cmd4.Parameters.AddWithValue("@Prefix", Prefix);
                cmd4.ExecuteNonQuery();
            }
        }

        //Void Clearance 
        public void Clear_Bill(string Prefix, string Ids)
        {
            // Marks as cleared the open references of type Prefix, among Ids, whose amount the
            // referencing rows now fully cover.
            cn = objCmp.ConnectForReader(1);

            string SQL = "";
            DataTable Dt = new DataTable();
            SQL = SQL + "  select * from( " + Environment.NewLine;
            SQL = SQL + "  select R_Id,R_Type,R_Amt,R_Clear from reference where R_Clear = 'F'" + Environment.NewLine;
            SQL = SQL + "  and R_Type = @Prefix and R_Id in (" + ToIdList(Ids) + ") ) A" + Environment.NewLine;
            SQL = SQL + "  left join" + Environment.NewLine;
            SQL = SQL + "  (select sum(R_Amt) RcvdAMt,R_RefType RefType,R_RefId RefId" + Environment.NewLine;
            SQL = SQL + "  from reference where R_RefType = @Prefix  and R_RefId in (" + ToIdList(Ids) + ") group by R_RefId,R_RefType ) B" + Environment.NewLine;
            SQL = SQL + "  on A.R_Id = B.RefId  and A.R_Type = B.RefType " + Environment.NewLine;
            // A bill qualifies when received amounts meet or exceed it, for example R_Amt 1000
            // against receipts of 600 and 400; a bill nothing points at gets a NULL sum, fails the
            // comparison and stays open.
            SQL = SQL + "  where A.R_Amt <= B.RcvdAMt " + Environment.NewLine;

            MySqlDataAdapter MyLoad = new MySqlDataAdapter(SQL, cn);
            MyLoad.SelectCommand.Parameters.AddWithValue("@Prefix", Prefix);
            MyLoad.Fill(Dt);
            // Each qualifying bill is flagged with its own UPDATE, filtered by R_Id and Prefix as
            // in UnClear_Bill, so running the method twice changes nothing the second time.
            for (int cnt = 0; cnt < Dt.Rows.Count; cnt++)
            {
                SQL = "  UPDATE reference SET R_Clear = 'T' where R_Id in(" + Dt.Rows[cnt]["R_Id"].ToString() + ")   and R_Type = @Prefix ;";
               

                MySqlCommand cmd4 = new MySqlCommand(SQL, cn);
                cmd4.Parameters.AddWithValue("@Prefix", Prefix);
                cmd4.ExecuteNonQuery();
            }

        }


        #endregion User Define Function 
    }
}
