/*
 * Reads purchase return lists and purchase-to-jobwork process lists into a caller's DataTable, and
 * rebuilds the tax and round-off rows of purchase vouchers. The two list readers follow the same
 * path: they open a reader connection into the shared cn field, append filter clauses from an
 * InvoiceFilter to a SQL string, bind text filters as parameters on a single MySqlCommand, fill
 * the table through a MySqlDataAdapter and close the connection. The voucher method reads each
 * purchase's serial 1 voucher row as a template, replaces its serial 2, 3 and 8 rows and updates
 * its serial 9 row. Each method catches every exception, shows it in a message box and writes it
 * to the exception log, so callers never receive an exception and may get a partly filled table.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using LorraTor;
using ABM6_Account;
using ABM6_Voucher;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Reference;
using Weldano;

namespace ABM6_Invoice.DataLayer
{
    public partial class PurchaseDL
    {
        #region Variable Declare


        #endregion Variable Declare


        #region Functions

        /// <summary>
        /// Fills dt with purchase return rows (prefix or suffix PR or JR), each carrying customer,
        /// agent, haste, city and sales account names, summed metres and pieces, and amounts
        /// received from reference rows. OnAccAmt is the bill amount minus the received amount: a
        /// bill of 1000 with 400 received gives 600. A purchase with no reference match gets
        /// RcvdAmt 0, an empty InvNo and an OnAccAmt equal to its bill.
        /// </summary>
        public void ReadAll_PurchaseReturnList_Dress_DataTable(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string StrSql;
            MySqlDataAdapter da;
            // A single command gathers every parameter as its clause is appended, so parameter
            // names must stay unique within the query. The command text is set only after the
            // whole string is built.
            MySqlCommand cmd = new MySqlCommand();
            try
            {
                // The connection goes into the shared cn field, which the other methods also
                // reassign.
                cn = objCmp.ConnectForReader();

                StrSql = Environment.NewLine;
                // These yyyy-MM-dd strings are embedded as literals in the date-range clauses
                // below, so only the date part of each filter value counts.
                string StartDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string EndDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The outer query wraps derived table A, which holds all purchase filters, and
                // left-joins the received totals R. Every filter clause appended below lands
                // inside A until it is closed further down.
                StrSql = " select A.*,ifnull(R.RcvdAmt,0) RcvdAmt ,ifnull(R.InvNo,'') InvNo,(A.IM_BillAmt - ifnull(R.RcvdAmt,0)) OnAccAmt from " + Environment.NewLine;
                StrSql += " (select M.*,Tb.*, A.Am_AccName CustName ,B.AM_AccName AgentName,H.AM_AccName HasteName, C.AD_City City,D.AM_AccName SalesAcc ,date(M.im_date) PurchaseDate ,date(M.im_challandate) ChallanDate" + Environment.NewLine;
                // These are implicit inner joins. A purchase that lacks a matching customer,
                // agent, haste, city detail or sales account row is dropped, and so is one with no
                // transaction rows. More than one detail row for a customer repeats the purchase.
                StrSql += "  from purchase_master M, account_master A, account_master B,account_detail C,account_master D ,account_master H , " + Environment.NewLine;
                // Tb is grouped by IT_Id, so each purchase joins to exactly one row of metre and
                // piece totals.
                StrSql += " (select sum(IT_Mtrs) Mtrs,sum(IT_Pcs) Pcs ,It_Id from purchase_transaction group by IT_Id ) Tb " + Environment.NewLine;
                StrSql += " where  M.IM_CustId=A.AM_AccId  and M.IM_AgentId= B.Am_AccId  and M.IM_HasteId= H.Am_AccId  and M.IM_CustId = C.AD_AccId  and M.IM_Id = Tb.It_Id   and M.IM_SalesAccId = D.AM_AccID " + Environment.NewLine;


                // When PurSuffixFlag holds text, returns are recognised by IM_Suffix. When it is
                // null or empty, they are recognised by IM_Prefix instead.
                if (ObjInvoiceFilter.PurSuffixFlag != null && ObjInvoiceFilter.PurSuffixFlag.ToString() != "")
                {
                    if (ObjInvoiceFilter.PurSuffixFlag.Length > 0)
                    {
                        StrSql = StrSql + " and M.IM_Suffix in ('PR','JR')" + Environment.NewLine;
                    }
                }
                else
                {
                    StrSql = StrSql + " and M.IM_Prefix   in ('PR','JR')" + Environment.NewLine;
                }

                // A zero id means no filter. CustId, AgentId and HasteId each apply for any
                // non-zero value.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    StrSql = StrSql + " and M.IM_CustId=" + ObjInvoiceFilter.CustId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AgentId != 0)
                {
                    StrSql = StrSql + " and M.IM_AgentId=" + ObjInvoiceFilter.AgentId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.HasteId != 0)
                {
                    StrSql = StrSql + " and M.IM_HasteId=" + ObjInvoiceFilter.HasteId + Environment.NewLine;
                }

                // A non-empty InvoiceNo only switches the range filter on. The bounds come from
                // strStartNum and strEndNum, and both ends are inclusive.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    StrSql = StrSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.CustRefNo != null && ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    // This is a prefix match: a CustRefNo of "AB" keeps "AB12" and "AB".
                    StrSql = StrSql + " and M.IM_CustRefNo like concat(@CustRefNo, '%')" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }

                if (ObjInvoiceFilter.TransportName != null && ObjInvoiceFilter.TransportName.ToString() != "")
                {
                    StrSql = StrSql + " and M.IM_Transport = @TransportName" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@TransportName", ObjInvoiceFilter.TransportName.ToString());
                }

                if (ObjInvoiceFilter.DeliveryAt != null && ObjInvoiceFilter.DeliveryAt.ToString() != "")
                {
                    // The literal text "null" is a sentinel that selects rows whose delivery place
                    // is stored as a single space, not SQL NULL.
                    if (ObjInvoiceFilter.DeliveryAt == "null")
                    {
                        StrSql = StrSql + " and M.IM_DeliveryAt   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        StrSql = StrSql + " and M.IM_DeliveryAt = @DeliveryAt" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@DeliveryAt", ObjInvoiceFilter.DeliveryAt);
                    }
                }

                // InvType narrows IM_Prefix further. When the prefix rule above is also active, a
                // type other than PR or JR yields no rows.
                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType.ToString() != "")
                {
                    StrSql = StrSql + " and M.IM_Prefix = @InvType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                }

                // -1 marks an unset bound. Both bounds are inclusive: AmountFrom 500 and AmountTo
                // 1000 keep bills from 500 to 1000.
                if (ObjInvoiceFilter.AmountFrom != -1.0000)
                {
                    StrSql = StrSql + " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom + Environment.NewLine;
                }

                if (ObjInvoiceFilter.AmountTo != -1.0000)
                {
                    StrSql = StrSql + " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo + Environment.NewLine;
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit != "")
                {
                    StrSql = StrSql + " and M.IM_CashCredit = @CashCredit" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@CashCredit", ObjInvoiceFilter.CashCredit);
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        StrSql = StrSql + " and C.AD_City   = ' ' " + Environment.NewLine;
                    }
                    else
                    {
                        StrSql = StrSql + " and C.AD_City = @City" + Environment.NewLine;
                        cmd.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                    }
                }

                // SalesId and UserId apply only when positive, while CustId above applies for any
                // non-zero value.
                if (ObjInvoiceFilter.SalesId > 0)
                {
                    StrSql = StrSql + "  and M.IM_SalesAccId =" + ObjInvoiceFilter.SalesId + Environment.NewLine;
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    StrSql = StrSql + " and M.IM_UserId =" + ObjInvoiceFilter.UserId + Environment.NewLine;
                }

                // The GST invoice type is matched exactly against the IM_Remarks3 column.
                if (ObjInvoiceFilter.GstInvoiceType != null && ObjInvoiceFilter.GstInvoiceType != "")
                {
                    StrSql = StrSql + " and M.IM_Remarks3 = @GstInvoiceType" + Environment.NewLine;
                    cmd.Parameters.AddWithValue("@GstInvoiceType", ObjInvoiceFilter.GstInvoiceType);
                }

                // "L" keeps rows whose IM_GIGST is 0, and "O" keeps rows whose IM_GIGST is above
                // 0. Any other value adds no clause.
                if (ObjInvoiceFilter.LocalOutStation != null && ObjInvoiceFilter.LocalOutStation != "")
                {
                    if (ObjInvoiceFilter.LocalOutStation == "L")
                    {
                        StrSql = StrSql + " and M.IM_GIGST = 0" + Environment.NewLine;
                    }
                    else
                    {
                        if (ObjInvoiceFilter.LocalOutStation == "O")
                        {
                            StrSql = StrSql + " and M.IM_GIGST > 0" + Environment.NewLine;
                        }
                    }
                }

                // Only "Due Bills" adds a clause: invoice date plus IM_PymtDays must fall on or
                // before DueDate. An invoice on day 10 with 15 payment days is due on day 25, so
                // it is kept when DueDate is day 25 or later.
                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        StrSql = StrSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + (ObjInvoiceFilter.DueDate).ToString("yyyy/MM/dd") + "' " + Environment.NewLine;
                    }
                }

                // With flag "T" there is no lower date bound and no year restriction. Only EndDate
                // caps the range, plus an optional month window when AmiMonthId is non-zero:
                // months 4 to 6 keep those months of every year up to EndDate.
                if (ObjInvoiceFilter.LastYearFlag != null)
                {
                    if (ObjInvoiceFilter.LastYearFlag == "T")
                    {
                        if (ObjInvoiceFilter.AmiMonthId == 0)
                        {
                            StrSql = StrSql + " And (M.IM_Date <= ('" + EndDate + "')) " + Environment.NewLine;
                        }
                        else
                        {
                            StrSql = StrSql + "  And ( month(M.IM_Date)  between ('" + ObjInvoiceFilter.FromDate.Month + "') and ('" + ObjInvoiceFilter.ToDate.Month + "') and  M.IM_Date <= ('" + EndDate + "')  ) " + Environment.NewLine;
                        }
                    }
                    else
                    {
                        // Any flag other than "T" is handled the same as a null flag below. The
                        // IM_Year restriction is added only when the whole range lies inside the
                        // company period. A range that crosses it is searched by date alone across
                        // all years.
                        if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                        {
                            StrSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                        }

                        StrSql = StrSql + "  and  date(M.IM_Date) BETWEEN  ('" + StartDate + "') and ('" + EndDate + "')" + Environment.NewLine;
                    }
                }
                else
                {
                    if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                    {
                        StrSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                    }

                    StrSql = StrSql + "  and  date(M.IM_Date) BETWEEN  ('" + StartDate + "') and ('" + EndDate + "')" + Environment.NewLine;
                }

                // This closes derived table A. Clauses appended after this point act on the joined
                // result.
                StrSql += ") A " + Environment.NewLine;
                // R sums R_Amt per R_Id over PR and JR reference rows, pairing each with the row
                // it refers to and comma-joining their R_No values. A reference row without a
                // matching referred row adds nothing to the sum.
                StrSql += "   left join ( select  sum(SR.R_Amt) RcvdAmt,SR.R_Id,group_Concat(I.R_No) InvNo from reference SR ,reference I " + Environment.NewLine;
                StrSql += " where SR.R_Type in ('PR','JR') and SR.R_RefType =  I.R_Type and SR.R_RefId = I.R_Id group by SR.R_Id ) R " + Environment.NewLine;
                StrSql += " on A.IM_Id = R.R_Id " + Environment.NewLine;
                StrSql += " Order by A.IM_Date " + Environment.NewLine;


                cmd.CommandText = StrSql;
                cmd.Connection = cn;
                da = new MySqlDataAdapter(cmd);
                // Fill adds the result rows to the table the caller passed in.
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                // The message holds the class name, the method name, the exception text and its
                // source.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Processes every purchase whose serial 1 'P' voucher row passes the optional sales and
        /// tax account filters. Tax1Id and Tax2Id serve both as filters and as the account ids
        /// written to the SGST and CGST rows, so passing 0 drops the filter and writes account 0.
        /// SType, TaxId and InvId take no part in the work.
        /// </summary>
        public void InsertInTo_Voucher_FromPurchase(string SType, long TaxId, long InvId, long SalesAccId, long Tax1Id, long Tax2Id)
        {
            try
            {
                // Vouchers join on V_Id = IM_Id, and the serial 1 row of each purchase supplies
                // the header fields copied into the new rows.
                string StrQry = " SELECT  * FROM purchase_master IM, vouchers V where V.V_Id = IM.IM_Id and V.V_SrNo = 1 and V.V_EntryType = 'P'  ";

                // Zero or negative account ids add no filter.
                if (SalesAccId > 0)
                {
                    StrQry = StrQry + "and  IM.IM_SalesAccId =" + SalesAccId;
                }

                if (Tax1Id > 0)
                {
                    StrQry = StrQry + " and  IM.IM_Tax1AccId = " + Tax1Id;
                }

                if (Tax2Id > 0)
                {
                    StrQry = StrQry + "  and  IM.IM_Tax2AccId = " + Tax2Id;
                }

                StrQry = StrQry + " order by  IM.IM_Date";

                // dr keeps reading from the command built on this connection, even after cn is
                // reassigned inside the loop.
                cn = objCmp.ConnectForReader();

                MySqlCommand cmd = new MySqlCommand(StrQry, cn);
                MySqlDataReader dr = cmd.ExecuteReader();

                // i counts the purchases processed, and the count is shown when the loop ends.
                Int32 i = 0;
                while (dr.Read())
                {
                    String JobNo = dr["IM_Id"].ToString();

                    double BillAmt = 0.0;
                    double SGST = 0.0;
                    double CGST = 0.0;
                    double RndOffAmt = 0.0;
                    double SalesAmt = 0.0;

                    BillAmt = System.Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    RndOffAmt = System.Convert.ToDouble(dr["IM_RndOff"].ToString());
                    SGST = System.Convert.ToDouble(dr["IM_Tax06Amt"].ToString());                   
                    CGST = System.Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    // The net amount is the bill minus both taxes and the round-off. A bill of
                    // 1180.40 with SGST 90, CGST 90 and round-off 0.40 gives 1000.
                    SalesAmt = BillAmt - SGST - CGST - RndOffAmt;

                    // These words describe the net amount and go into the serial 9 update at the
                    // end of the loop.
                    String strAmtInWords = AmiGridView.CurrencyToWord(SalesAmt, "");

                    // One Voucher serves every row saved for this purchase. The header fields are
                    // copied once, and the serial, account, sign and amount fields are overwritten
                    // before each save.
                    Voucher objVoucher = new Voucher();

                    objVoucher.ID__V_Id = System.Convert.ToInt64(dr["V_Id"].ToString());
                    objVoucher.MacId__V_MacId = System.Convert.ToInt32(dr["V_MacId"].ToString());
                    objVoucher.RecordId__V_RecId = System.Convert.ToInt32(dr["V_RecId"].ToString());
                    objVoucher.UserId__V_UserId = System.Convert.ToInt32(dr["V_UserId"].ToString());
                    objVoucher.Year__V_Year = dr["V_Year"].ToString();
                    objVoucher.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    // Date, flag and cheque fields are set only when the column holds text.
                    // Otherwise they keep whatever Voucher starts with.
                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                    {
                        objVoucher.VoucherDate__V_Date = System.Convert.ToDateTime(dr["V_Date"].ToString());
                    }
                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                    {
                        objVoucher.EntryDate__V_EntryDate = System.Convert.ToDateTime(dr["V_EntryDate"].ToString());
                    }

                    // The second account is always cleared for the generated rows instead of being
                    // copied.
                    objVoucher.Account2Id__V_Acc2Id = 0;
                    objVoucher.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    objVoucher.RefType__V_RefType = dr["V_RefType"].ToString();
                    objVoucher.BankName__V_BankName = dr["V_BankName"].ToString();
                    objVoucher.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    objVoucher.VoucherType__V_Type = dr["V_Type"].ToString();
                    objVoucher.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    objVoucher.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                    objVoucher.VchNo__V_VchNo = System.Convert.ToInt32(dr["V_VchNo"].ToString());
                    objVoucher.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    objVoucher.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                    objVoucher.Prefix2__V_Prefix2 = dr["V_Prefix2"].ToString();
                    objVoucher.Suffix2__V_Suffix2 = dr["V_Suffix2"].ToString();
                    objVoucher.VchNo2__V_VchNo2 = System.Convert.ToInt32(dr["V_VchNo2"].ToString());
                    objVoucher.VoucherNo2__V_VoucherNo2 = dr["V_VoucherNo2"].ToString();
                    if (dr["V_Flag"] != null && dr["V_Flag"].ToString() != "")
                    {
                        objVoucher.Flag__V_Flag = dr["V_Flag"].ToString();
                    }
                    objVoucher.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                    objVoucher.Extra2__V_Extra2 = dr["V_Extra2"].ToString();
                    objVoucher.Extra3__V_Extra3 = dr["V_Extra3"].ToString();
                    objVoucher.AgentId__V_AgentId = System.Convert.ToInt64(dr["V_AgentId"].ToString());
                    objVoucher.OrderId__V_OrderId = System.Convert.ToInt64(dr["V_OrderId"].ToString());
                    objVoucher.ChqNo__V_ChqNo = dr["V_ChqNo"].ToString();
                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                    {
                        objVoucher.ChqDate__V_ChqDate = System.Convert.ToDateTime(dr["V_ChqDate"].ToString());
                    }
                    objVoucher.DrawnOn__V_DrawnOn = dr["V_DrawnOn"].ToString();
                    objVoucher.Branch__V_Branch = dr["V_Branch"].ToString();
                    if (dr["V_chqNum"] != null && dr["V_chqNum"].ToString() != "")
                    {
                        objVoucher.ChqNum__V_chqNum = long.Parse(dr["V_chqNum"].ToString());
                    }
                    if (dr["V_BankDate"] != null && dr["V_BankDate"].ToString() != "")
                    {
                        objVoucher.BankDate__V_BankDate = System.Convert.ToDateTime(dr["V_BankDate"].ToString());
                    }
                    objVoucher.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();

                    // The voucher is marked New before being passed to each Save below.
                    objVoucher.SaveFlag = "New";

                    cn = objCmp.ConnectForReader(1);

                    // The earlier serial 2, 3 and 8 rows of this purchase are removed first, so
                    // running the method again does not leave duplicates. JobNo equals V_Id
                    // through the join.
                    String StrQry1 = " delete from vouchers  where V_SrNo in (2,3,8) and V_Id = " + JobNo + " and V_EntryType = 'P'";
                    MySqlCommand cmd1 = new MySqlCommand(StrQry1, cn);
                    cmd1.ExecuteNonQuery();

                    // A row is written only for a positive amount. A zero tax leaves that serial
                    // deleted and not recreated.
                    if (SGST > 0)
                    {
                        objVoucher.SerialNumber__V_SrNo = 2;
                        objVoucher.AccountId__V_AccId = Tax1Id;
                        objVoucher.AmountSign__V_Sign = "D";
                        objVoucher.Amount__V_Amt = SGST;
                        objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(SGST, "");

                        AmiData objAmiData2 = new AmiData();
                        objAmiData2.SaveFlag = "New";

                        // Save receives objVoucher itself, so each save uses the fields set just
                        // before it.
                        objAmiData2 = objVoucher;
                        ObjAmiDL.Save(objAmiData2);
                    }

                    if (CGST > 0)
                    {
                        objVoucher.SerialNumber__V_SrNo = 3;
                        objVoucher.AccountId__V_AccId = Tax2Id;
                        objVoucher.AmountSign__V_Sign = "D";
                        objVoucher.Amount__V_Amt = CGST;
                        objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(CGST, "");

                        AmiData objAmiData3 = new AmiData();
                        objAmiData3.SaveFlag = "New";

                        objAmiData3 = objVoucher;
                        ObjAmiDL.Save(objAmiData3);
                    }

                    // A positive round-off is saved as a debit. A negative one is saved as a
                    // credit of its magnitude, so -0.40 becomes "C" with 0.40. The account comes
                    // from oGlobal.RoundOffPurchase.
                    if (RndOffAmt != 0)
                    {
                        objVoucher.SerialNumber__V_SrNo = 8;
                        objVoucher.AccountId__V_AccId = oGlobal.RoundOffPurchase;

                        if (RndOffAmt > 0)
                        {
                            objVoucher.AmountSign__V_Sign = "D";
                        }
                        else
                        {
                            objVoucher.AmountSign__V_Sign = "C";
                            RndOffAmt = RndOffAmt * -1;
                        }
                        objVoucher.Amount__V_Amt = RndOffAmt;
                        objVoucher.AmtInWords__V_AmtInWords = AmiGridView.CurrencyToWord(RndOffAmt, "");

                        AmiData objAmiData4 = new AmiData();
                        objAmiData4.SaveFlag = "New";

                        objAmiData4 = objVoucher;
                        ObjAmiDL.Save(objAmiData4);
                    }


                    cn = objCmp.ConnectForReader(1);

                    // Only an existing serial 9 row of this purchase is updated. When no such row
                    // exists, the statement changes nothing.
                    StrQry1 = " update vouchers set V_Amt = " + SalesAmt + " ,V_AmtInWords = @AmtInWords   where V_SrNo = 9 and V_Id = " + JobNo + " ";
                    StrQry1 = StrQry1 + " and V_EntryType = 'P'  ";

                    cmd1 = new MySqlCommand(StrQry1, cn);
                    cmd1.Parameters.AddWithValue("@AmtInWords", strAmtInWords);
                    cmd1.ExecuteNonQuery();

                    i = i + 1;
                }

                // The count reports purchases processed, not voucher rows written.
                MessageBox.Show("Done..... " + Environment.NewLine + "  Record Count :" + i.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pairs purchase totals (A, one row per purchase) with jobwork program totals (B, one row
        /// per jobwork entry) wherever a jobwork transaction's IT_RefId points to the purchase id.
        /// It is an inner join, so purchases without jobwork are left out. Several jobwork columns
        /// are renamed, for example IM_Chrg5Amt to Shrinkage and IM_AgentCommPer to Ideally.
        /// </summary>
        public void ReadAll_PurchaseProcessList_DataTable(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            string StrSql;
            MySqlDataAdapter da;
            MySqlCommand cmd = new MySqlCommand();
            try
            {
                cn = objCmp.ConnectForReader();

                StrSql = "";

                StrSql += " select * from ( ";
                StrSql += " select IM.*,sum(TB.IT_MTRS) BillMtrs,TB.IT_Rate,AM_AccName CustName  ";
                StrSql += " from purchase_master IM,purchase_transaction TB,account_master AM ";
                StrSql += " where IM.IM_Id = TB.IT_Id  and IM.IM_CustId =AM.AM_AccId ";
                // CustId filters the purchase side. Cust2Id further down filters the jobwork side.
                if (ObjInvoiceFilter.CustId > 0)
                {
                    StrSql = StrSql + " and IM.IM_CustId = " + ObjInvoiceFilter.CustId + " ";
                }

                // Here the reference number must match exactly, unlike the prefix match in the
                // return list.
                if (ObjInvoiceFilter.CustRefNo.ToString() != "")
                {
                    StrSql = StrSql + " and IM.IM_CustRefNo = @CustRefNo ";
                    cmd.Parameters.AddWithValue("@CustRefNo", ObjInvoiceFilter.CustRefNo);
                }

                if (ObjInvoiceFilter.LRNo.ToString() != "")
                {
                    StrSql = StrSql + " and IM.IM_LRNo = @LRNo ";
                    cmd.Parameters.AddWithValue("@LRNo", ObjInvoiceFilter.LRNo);
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    StrSql = StrSql + " and IM.IM_UserId =" + ObjInvoiceFilter.UserId;
                }

                // Grouping by IT_Id gives one row per purchase, with BillMtrs summed over its
                // transaction rows.
                StrSql += " Group by IT_Id ) A  ";

                StrSql += " join (select Im.IM_InvoiceNo ProgramNo,IM.IM_date ProgramDate,IM.IM_Id CId,TB.IT_Id ,TB.IT_RefId ,SUM(TB.IT_Mtrs) GreyMtrs,TB.IT_Desc1,TB.IT_Desc2,TB.IT_SrNo SrNo,";
                StrSql += " TB.IT_Desc3,Im_NoofBale Pcs,IM_BaleNo Descr,IM_DiscPer Mtrs,IM_Chrg5Amt Shrinkage, IM_Chrg7Amt Access,IM_Chrg6Amt Aper,";
                StrSql += " IM_Chrg4Amt Shortage,IM_Chrg3Amt FinishedMtrs,IM_Chrg2Amt Total,AM.AM_AccName Worker,IM.IM_AgentCommPer Ideally,IM.IM_Cleared CFlag ";
                StrSql += " from jobwork_master IM,jobwork_transaction TB,account_master AM  ";
                StrSql += " where IM.IM_Id = TB.IT_Id  and IM.IM_CustId = AM.AM_AccId  ";

                // The year and date range apply only to the jobwork side. Matching purchases are
                // kept whatever their own dates are.
                if (Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= Company.ToDate)
                {
                    StrSql += " And IM.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                StrSql = StrSql + " and  date(IM.IM_Date) BETWEEN ('" + ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd") + "') ";

                // The invoice range is applied to the jobwork invoice number, which is returned as
                // ProgramNo.
                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    StrSql = StrSql + " and IM.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                    cmd.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                    cmd.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                }

                if (ObjInvoiceFilter.Cust2Id > 0)
                {
                    StrSql = StrSql + " and IM.IM_CustId= " + ObjInvoiceFilter.Cust2Id;
                }

                // The challan filter is a prefix match on the jobwork transaction's IT_Desc3.
                if (ObjInvoiceFilter.ChallanNo.ToString() != "")
                {
                    StrSql = StrSql + " and TB.IT_Desc3 like concat(@ChallanNo, '%') ";
                    cmd.Parameters.AddWithValue("@ChallanNo", ObjInvoiceFilter.ChallanNo);
                }


                // B is grouped per jobwork id and joined on its IT_RefId.
                StrSql += " GROUP BY IM_ID ) B on A.IM_Id = B.IT_RefId ";

                // "T" adds to the join condition, keeping only pairs whose Shrinkage exceeds
                // Ideally. Because the join is inner, this acts as a row filter.
                if (ObjInvoiceFilter.BillType == "T")
                {
                    StrSql += " and B.Shrinkage >  B.Ideally ";
                }
                // Rows are ordered by program date, then program number, then serial number.
                StrSql += " order by B.ProgramDate,B.ProgramNo,B.SrNo";

                cmd.CommandText = StrSql;
                cmd.Connection = cn;
                da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                cn.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Functions


    }

}
