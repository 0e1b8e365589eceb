/*
 * Reads and adjusts invoice accounting data in MySQL as one part of the InvoiceDL class. One
 * method walks the first voucher row of each invoice and rebuilds its tax and round-off rows from
 * that row. It then rewrites the sale row with the net amount. Two methods take a comma-separated
 * list of invoice ids and turn it into numbered command parameters through a shared helper; one
 * sets the agent on those invoices and the other builds a text summary grouped by account code.
 * Two report methods compose a filtered invoice query, join it to summed receipts from the
 * reference table and fill a caller's DataTable with pending amounts. All of them open connections
 * through objCmp into the shared cn field, and all but the summary method log errors and show them
 * in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorraTor;
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using System.Data;
using Weldano;



namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        /// <summary>
        /// Works through each invoice whose serial number 1 voucher row matches the optional
        /// account filters. For each one it recomputes the net sale amount and rebuilds the serial
        /// number 2, 3 and 8 rows from the serial number 1 row.
        /// </summary>
        public void InsertInTo_Voucher_FromInvoice(string SType, long TaxId, long InvId, long SalesAccId, long Tax1Id, long Tax2Id)
        {
            try
            {
                // The serial number 1 row of each invoice entry supplies the header fields, such
                // as numbers, dates, remarks and agent, that are copied onto every rebuilt row.
                string strSql = " SELECT  * FROM invoice_master IM, vouchers V where V.V_Id = IM.IM_Id and V.V_SrNo = 1 and V.V_EntryType = 'I'  ";
                // Each account filter is added only for a positive id, so passing 0 for an id
                // leaves that account unrestricted.
                if (SalesAccId > 0)
                {
                    strSql += "and  IM.IM_SalesAccId =" + SalesAccId;
                }
                if (Tax1Id > 0)
                {
                    strSql += " and  IM.IM_Tax1AccId = " + Tax1Id;
                }
                if (Tax2Id > 0)
                {
                    strSql += "  and  IM.IM_Tax2AccId = " + Tax2Id;
                }
                strSql += " order by  IM.IM_Date";
                // Connection 0 stays busy with this open reader for the whole loop, so the
                // deletes, saves and updates inside the loop go through connection 1.
                cn = objCmp.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(strSql, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                int iRecCount = 0;

                while (dr.Read())
                {
                    string strInvId = dr["IM_Id"].ToString();
                    double BillAmt = 0;
                    double Tax1Amt = 0;
                    double Tax2Amt = 0;
                    double Charges = 0;
                    double dblSaleAmt = 0;
                    BillAmt = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                    Charges = Convert.ToDouble(dr["IM_RndOff"].ToString());
                    Tax1Amt = Convert.ToDouble(dr["IM_Tax06Amt"].ToString());
                    Tax2Amt = Convert.ToDouble(dr["IM_Tax07Amt"].ToString());
                    // The net sale amount is the bill less both taxes and the round-off: a bill of
                    // 1180 with taxes of 90 and 90 and a round-off of 0.4 gives 999.6.
                    dblSaleAmt = BillAmt - Tax1Amt - Tax2Amt - Charges;

                    // The words for the net amount are worked out here and are used only by the
                    // serial number 9 update at the end of this iteration.
                    string strASCCSdasd = Weldano.AmiGridView.CurrencyToWord(dblSaleAmt, "");
                    //Voucher
                    Voucher obj = new Voucher();
                    // One Voucher object takes every field of the serial number 1 row. It is then
                    // reused for each rebuilt row, with only the serial number, account, sign,
                    // amount and words changed.
                    obj.ID__V_Id = Convert.ToInt64(dr["V_Id"].ToString());
                    obj.MacId__V_MacId = Convert.ToInt32(dr["V_MacId"].ToString());
                    obj.RecordId__V_RecId = Convert.ToInt32(dr["V_RecId"].ToString());
                    obj.UserId__V_UserId = Convert.ToInt32(dr["V_UserId"].ToString());
                    obj.Year__V_Year = dr["V_Year"].ToString();
                    obj.EntryType__V_EntryType = dr["V_EntryType"].ToString();
                    // Dates, the flag and the cheque number are set only when the column is
                    // non-empty, so NULL values leave the object's defaults in place.
                    if (dr["V_Date"] != null && dr["V_Date"].ToString() != "")
                    {
                        obj.VoucherDate__V_Date = Convert.ToDateTime(dr["V_Date"].ToString());
                    }
                    if (dr["V_EntryDate"] != null && dr["V_EntryDate"].ToString() != "")
                    {
                        obj.EntryDate__V_EntryDate = Convert.ToDateTime(dr["V_EntryDate"].ToString());
                    }
                    // The second account is set to 0 rather than copied from the serial number 1
                    // row.
                    obj.Account2Id__V_Acc2Id = 0;
                    obj.RefNo__V_RefNo = dr["V_RefNo"].ToString();
                    obj.RefType__V_RefType = dr["V_RefType"].ToString();
                    obj.BankName__V_BankName = dr["V_BankName"].ToString();
                    obj.Remarks__V_Remarks = dr["V_Remarks"].ToString();
                    obj.VoucherType__V_Type = dr["V_Type"].ToString();
                    obj.Prefix__V_Prefix = dr["V_Prefix"].ToString();
                    obj.Suffix__V_Suffix = dr["V_Suffix"].ToString();
                    obj.VchNo__V_VchNo = Convert.ToInt32(dr["V_VchNo"].ToString());
                    obj.VoucherNo__V_VoucherNo = dr["V_VoucherNo"].ToString();
                    obj.VoucherType2__V_Type2 = dr["V_Type2"].ToString();
                    obj.Prefix2__V_Prefix2 = dr["V_Prefix2"].ToString();
                    obj.Suffix2__V_Suffix2 = dr["V_Suffix2"].ToString();
                    obj.VchNo2__V_VchNo2 = Convert.ToInt32(dr["V_VchNo2"].ToString());
                    obj.VoucherNo2__V_VoucherNo2 = dr["V_VoucherNo2"].ToString();
                    if (dr["V_Flag"] != null && dr["V_Flag"].ToString() != "")
                    {
                        obj.Flag__V_Flag = dr["V_Flag"].ToString();
                    }
                    obj.Extra1__V_Extra1 = dr["V_Extra1"].ToString();
                    obj.Extra2__V_Extra2 = dr["V_Extra2"].ToString();
                    obj.Extra3__V_Extra3 = dr["V_Extra3"].ToString();
                    obj.AgentId__V_AgentId = Convert.ToInt64(dr["V_AgentId"].ToString());
                    obj.OrderId__V_OrderId = Convert.ToInt64(dr["V_OrderId"].ToString());
                    obj.ChqNo__V_ChqNo = dr["V_ChqNo"].ToString();
                    if (dr["V_ChqDate"] != null && dr["V_ChqDate"].ToString() != "")
                    {
                        obj.ChqDate__V_ChqDate = Convert.ToDateTime(dr["V_ChqDate"].ToString());
                    }
                    obj.DrawnOn__V_DrawnOn = dr["V_DrawnOn"].ToString();
                    obj.Branch__V_Branch = dr["V_Branch"].ToString();
                    if (dr["V_chqNum"] != null && dr["V_chqNum"].ToString() != "")
                    {
                        obj.ChqNum__V_chqNum = long.Parse(dr["V_chqNum"].ToString());
                    }

                    if (dr["V_BankDate"] != null && dr["V_BankDate"].ToString() != "")
                    {
                        obj.BankDate__V_BankDate = Convert.ToDateTime(dr["V_BankDate"].ToString());
                    }
                    obj.VchFlag__V_VchFlag = dr["V_VchFlag"].ToString();

                    // The flag is set once on the shared object, so every save below goes out as a
                    // new record.
                    obj.SaveFlag = "New";
                    cn = objCmp.ConnectForReader(1);
                    // Serial numbers 2, 3 and 8 are deleted before anything is saved. Rerunning
                    // therefore does not duplicate rows, and an invoice whose tax or round-off is
                    // now zero is left with no row for it.
                    strSql = " delete from vouchers  where V_SrNo in (2,3,8) and V_Id = " + strInvId + " and V_EntryType = 'I'";
                    MySqlCommand cmdInsert = new MySqlCommand(strSql, cn);
                    cmdInsert.ExecuteNonQuery();
                    // Each tax row is a credit on the tax account id passed in and is written only
                    // when that tax amount is positive.
                    if (Tax1Amt > 0)
                    {
                        obj.SerialNumber__V_SrNo = 2;
                        obj.AccountId__V_AccId = Tax1Id;
                        obj.AmountSign__V_Sign = "C";
                        obj.Amount__V_Amt = Tax1Amt;
                        obj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Tax1Amt, "");
                        AmiData objAmiData1 = new AmiData();
                        objAmiData1.SaveFlag = "New";
                        // The fresh AmiData is replaced by obj itself, so Save receives the shared
                        // Voucher with its current serial number, account and amount.
                        objAmiData1 = obj;
                        ObjAmiDL.Save(objAmiData1);
                    }
                    if (Tax2Amt > 0)
                    {
                        obj.SerialNumber__V_SrNo = 3;
                        obj.AccountId__V_AccId = Tax2Id;
                        obj.AmountSign__V_Sign = "C";
                        obj.Amount__V_Amt = Tax2Amt;
                        obj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Tax2Amt, "");
                        AmiData objAmiData1 = new AmiData();
                        objAmiData1.SaveFlag = "New";
                        objAmiData1 = obj;
                        ObjAmiDL.Save(objAmiData1);
                    }
                    // Round-off goes to the global RoundOffSales account. Its sign picks the side
                    // and the stored amount is positive: -0.4 is saved as a debit of 0.4, and 0.4
                    // as a credit of 0.4.
                    if (Charges != 0)
                    {
                        obj.SerialNumber__V_SrNo = 8;
                        obj.AccountId__V_AccId = oGlobal.RoundOffSales;
                        if (Charges > 0)
                        {
                            obj.AmountSign__V_Sign = "C";
                        }
                        else
                        {
                            obj.AmountSign__V_Sign = "D";
                            Charges *= -1;
                        }
                        obj.Amount__V_Amt = Charges;
                        obj.AmtInWords__V_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Charges, "");

                        AmiData objAmiData1 = new AmiData();
                        objAmiData1.SaveFlag = "New";
                        objAmiData1 = obj;
                        ObjAmiDL.Save(objAmiData1);
                    }
                    // The serial number 9 row gets the net sale amount, which together with the
                    // two taxes and the round-off makes up the bill amount. In the example, 999.6
                    // + 90 + 90 + 0.4 = 1180.
                    cn = objCmp.ConnectForReader(1);
                    strSql = " update vouchers set V_Amt = " + dblSaleAmt + " ,V_AmtInWords = @AmtInWords   where V_SrNo = 9 and V_Id = " + strInvId + " ";
                    strSql += " and V_EntryType = 'I'  ";
                    MySqlCommand cmdUpdate = new MySqlCommand(strSql, cn);
                    cmdUpdate.Parameters.AddWithValue("@AmtInWords", strASCCSdasd);
                    cmdUpdate.ExecuteNonQuery();
                    // The count rises only after every write for the invoice has gone through.
                    iRecCount++;
                }
                // Nothing here wraps the writes in a transaction. An exception partway leaves the
                // invoices already handled rewritten, and this count message is then not shown.
                System.Windows.Forms.MessageBox.Show("Done..... " + Environment.NewLine + "  Record Count :" + iRecCount.ToString());

            }
            catch (Exception ex)
            {
                // LogMessage is built from the class name, method name, message and source. It is
                // shown to the user and written to the exception log, and the method then returns
                // normally.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static string AddIdListParameters(MySqlCommand cmd, string StrIdList)
        {
            List<string> ParamNames = new List<string>();
            // A null or all-blank list adds nothing and returns an empty string. Callers are then
            // left with an empty IN list, which MySQL rejects as a syntax error.
            if (StrIdList != null)
            {
                foreach (string StrId in StrIdList.Split(','))
                {
                    if (StrId.Trim() == "")
                    {
                        continue;
                    }
                    // Names come from the running count of added parameters, so they stay unique
                    // and gap-free even when blank entries are skipped.
                    string StrName = "@Id" + ParamNames.Count;
                    cmd.Parameters.AddWithValue(StrName, StrId.Trim());
                    ParamNames.Add(StrName);
                }
            }
            return string.Join(",", ParamNames);
        }

        /// <summary>
        /// Sets the agent on every listed invoice and on its reference rows of type I. It returns 1
        /// on success and 0 after an error has been logged and shown.
        /// </summary>
        public int Update_AgentInBill(string StrInvoiceId, Int64 AgentId)
        {
            try
            {
                string strSql;
                cn = objCmp.ConnectForReader(0);
                // The command is created empty so the helper can attach the id parameters before
                // the text exists; parameter values are bound only when the command executes.
                MySqlCommand cmd = new MySqlCommand("", cn);
                string strIdList = AddIdListParameters(cmd, StrInvoiceId);
                // Both statements share the one set of @Id parameters and run in a single
                // ExecuteNonQuery call. AgentId is numeric and is concatenated directly.
                strSql = "  update invoice_master set IM_AgentId = " + AgentId + " where IM_Id in (" + strIdList + ") ; ";

                strSql += " update reference set R_AgentId = " + AgentId + " where  R_Type = 'I' and R_Id in( " + strIdList + ") ;";

                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();

                return 1;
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
        /// Builds a plain-text summary of the listed invoices grouped by customer account code,
        /// with each code on its own line followed by one line per invoice. Rows for A01, A01 and
        /// B02 give "A01", inv1, inv2, "B02", inv3, joined by newlines. No rows gives an empty
        /// string, and exceptions are not caught here.
        /// </summary>
        public string Read_AllBill_SMS(string StrInvoiceId)
        {
            string StrMessage = "";

            cn = this.objCmp.ConnectForReader(0L);
            MySqlCommand cmd = new MySqlCommand("", cn);
            string strIdList = AddIdListParameters(cmd, StrInvoiceId);

            // Each invoice line holds the invoice number, the date as dd.mm.yy and the bill
            // amount, separated by " - ".
            string strsql = "select AM_AccCode,concat(IM.IM_InvNo,' - ',DATE_FORMAT(IM.IM_Date,'%d.%m.%y'),' - ',IM_BillAmt) StrMessage ";
            strsql = strsql + " from invoice_master IM ,account_master AM where IM.IM_CustId = AM.AM_AccId ";
            strsql = strsql + " and IM_Id in (" + strIdList + ")" ;
            // Sorting by account code keeps each account's invoices together, which the grouping
            // loop relies on; without it a code would repeat once for every separate run of its
            // rows.
            strsql = strsql + " order by AM.AM_AccCode,IM.IM_Date;";

            cmd.CommandText = strsql;
            MySqlDataReader dr = cmd.ExecuteReader();
            int StrCount = 0;
            string StrAm_AccCodeTemp = "";
            while (dr.Read())
            {
                // The first row opens the message with its code and no leading newline. Later rows
                // add a code line only when the code differs from the previous row's code.
                if (StrCount == 0)
                {
                    StrAm_AccCodeTemp = dr["AM_AccCode"].ToString();
                    StrMessage = StrAm_AccCodeTemp;
                }
                else
                {
                    string StrAm_AccCode = dr["AM_AccCode"].ToString();
                    if (StrAm_AccCodeTemp != StrAm_AccCode)
                    {
                        StrMessage = StrMessage + Environment.NewLine + dr["AM_AccCode"].ToString();
                    }
                    StrAm_AccCodeTemp = dr["AM_AccCode"].ToString();
                }
                StrMessage = StrMessage + Environment.NewLine + dr["StrMessage"].ToString();
                StrCount++;
            }

            return StrMessage;
        }

        /// <summary>
        /// Fills the caller's table with invoices that have a reference row of type AC, each with
        /// its summed AC receipts and its pending amount. Rows are added to dt as it stands, and
        /// the table is not cleared here.
        /// </summary>
        public void ReadAll_AgentCommList_DataTable(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {


                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                // Dates are formatted as yyyy-MM-dd and compared with date(IM_Date), so the whole
                // last day of the range is included.
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Receipts are the AC reference rows summed per R_RefId. PendingAmt is the bill
                // less that sum, with no receipts counting as 0: a bill of 1000 with receipts of
                // 300 and 200 leaves 500, and a bill with no receipts leaves 1000.
                strSql = " select * , (A.IM_BillAmt- ifnull(b.RcvdAmount,0)) PendingAmt from ";
                strSql += " (select M.*, A.Am_AccName CustName , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc,  ";
                // TdsPer drops the last four characters of IM_Charges05Perc and keeps the text
                // after the last remaining comma, so "1,2.50,0.0" becomes "1,2.50" and then
                // "2.50".
                strSql += " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer ";
                strSql += "  from invoice_master M , account_master A,account_detail C,account_master D ,account_master E ,reference R ";
                // The inner join to reference with R_Type AC limits the report to invoices that
                // have such a row. The customer, city, sales and TDSAcc names come from the
                // account tables joined by id.
                strSql += " where  M.IM_CustId=A.AM_AccId   and M.IM_CustId = C.AD_AccId  and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  and M.IM_Id =R.R_Id and R_Type = 'AC'  ";


                // When the requested range lies inside the company's period, rows are also limited
                // to the current year; a range reaching outside that period searches all years.
                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";


                // A CustId of 0 means any customer.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql += " and M.IM_CustId=" + ObjInvoiceFilter.CustId;
                }


                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                }

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    strSql = strSql + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }

                // -1 marks an open bound on either side, so 0 still works as a real lower or upper
                // limit.
                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    // The literal text "null" selects customers whose city is stored as a single
                    // space.
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City";
                    }
                }

                // T keeps cleared reference rows and P keeps every row not marked T; any other
                // value applies no clearing filter.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSql += " and R.R_Clear  = 'T' ";
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSql += " and R.R_Clear  != 'T' ";
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                // The server may drop this inner ordering, so the outer query orders the bills by
                // date and then invoice number again after the receipts are joined on.
                strSql += " Order by M.IM_date, M.IM_InvoiceNo ) A left join";


                //Receipt - Payment
                strSql += " (Select sum(R_Amt) RcvdAmount,R_Clear,R_Date RcvdDate,group_concat(R_No) VchNo,R_REfId from reference where  R_RefType = 'AC' group by R_RefId) b on A.IM_Id = b.R_REfId Order by A.IM_date, A.IM_InvoiceNo; ";
                // All four parameters are added on every call, whether or not their placeholders
                // were appended above.
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                da.Fill(dt);

                Object bb = cn.Clone();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Lists AC-prefixed invoices by supplier with their received and pending amounts. It can
        /// narrow them to due bills, to receipts inside a date window, or to cleared or pending
        /// status, and adds the rows to the caller's table.
        /// </summary>
        public void ReadAll_AgentCommList_Agency_DataTable(ref System.Data.DataTable dt, InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                string strSql = "";
                string strFromDate = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string strToDate = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // Cash invoices count as fully received whatever the reference rows hold; other
                // invoices use the summed receipts. A credit bill of 1000 with 400 received shows
                // 400 received and 600 pending, and a cash bill shows 0 pending.
                strSql = " select * , if(im_CashCredit='Cash',IM_BillAmt,ifnull(b.RcvdAmount1,0)) RcvdAmount , (A.IM_BillAmt - if(im_CashCredit='Cash',IM_BillAmt,ifnull(b.RcvdAmount1,0))) PendingAmt  from    ";
                strSql += " (select M.*, A.Am_AccName CustName ,P.Am_AccName SuppMain , C.AD_City City,D.AM_AccName SalesAcc,E.AM_AccName TDSAcc , ";
                strSql += " right (MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4), instr(REVERSE(MID(M.IM_Charges05Perc, 1,Length (M.IM_Charges05Perc)-4)),',') -1) TdsPer ";
                strSql += "  from invoice_master M , account_master A , account_master P,account_detail C,account_master D ,account_master E";
                // In this report the invoice's supplier supplies CustName and the city, and the
                // party linked through account_detail supplies SuppMain; no reference row is
                // needed at this stage.
                strSql += " where  M.IM_suppId=A.AM_AccId AND C.AD_PartyId = P.am_AccId  and M.IM_suppId = C.AD_AccId ";
                strSql += " and M.IM_SalesAccId = D.AM_AccID and M.IM_OrderId = E.AM_AccID  ";

                if (LorraTor.Company.FromDate <= ObjInvoiceFilter.FromDate && ObjInvoiceFilter.ToDate <= LorraTor.Company.ToDate)
                {
                    strSql += " And M.IM_Year = '" + objCmp.CurrentYear + "' ";
                }

                if (ObjInvoiceFilter.BillType != null && ObjInvoiceFilter.BillType != "")
                {
                    if (ObjInvoiceFilter.BillType == "Due Bills")
                    {
                        // Due Bills keeps invoices whose date plus IM_PymtDays falls on or before
                        // DueDate. An invoice with 30 payment days appears once DueDate is at
                        // least 30 days after the invoice date.
                        strSql = strSql + " and date_Add(M.IM_Date,interval M.IM_PymtDays day) <= '" + ObjInvoiceFilter.DueDate.ToString("yyyy-MM-dd") + "' " + Environment.NewLine;
                    }
                }

                strSql = strSql + " and date(M.IM_Date) BETWEEN ('" + strFromDate + "') and ('" + strToDate + "')";
                // The AC prefix is fixed here, so an InvType filter other than AC returns no rows.
                strSql += " and IM_Prefix = 'AC'  ";

                // In this report CustId filters on the supplier column.
                if (ObjInvoiceFilter.CustId != 0)
                {
                    strSql += " and M.IM_SuppId=" + ObjInvoiceFilter.CustId;
                }

                if (ObjInvoiceFilter.InvType != null && ObjInvoiceFilter.InvType != "")
                {
                    strSql = strSql + " and M.IM_Prefix = @InvType";
                }

                if (ObjInvoiceFilter.TDSStatus != null && ObjInvoiceFilter.TDSStatus != "")
                {
                    // Y keeps invoices whose challan is marked Y, and N keeps those whose challan
                    // holds some other value.
                    if (ObjInvoiceFilter.TDSStatus == "Y")
                    {
                        strSql = strSql + " and M.IM_RcvdChallan = '" + ObjInvoiceFilter.TDSStatus + "'";
                    }
                    else if (ObjInvoiceFilter.TDSStatus == "N")
                    {
                        strSql += " and M.IM_RcvdChallan != 'Y'";
                    }
                }

                if (ObjInvoiceFilter.InvoiceNo.ToString() != "")
                {
                    strSql = strSql + " and M.IM_InvoiceNo between  (@StartNum) and (@EndNum)";
                }
                if (ObjInvoiceFilter.TDSAccId > 0)
                {
                    strSql = strSql + " and IM_OrderId = '" + ObjInvoiceFilter.TDSAccId + "'";
                }

                if (ObjInvoiceFilter.AmountFrom != -1)
                {
                    strSql += " and M.IM_BillAmt >= " + ObjInvoiceFilter.AmountFrom;
                }
                if (ObjInvoiceFilter.AmountTo != -1)
                {
                    strSql += " and M.IM_BillAmt <= " + ObjInvoiceFilter.AmountTo;
                }

                if (ObjInvoiceFilter.City != null && ObjInvoiceFilter.City.ToString() != "")
                {
                    if (ObjInvoiceFilter.City == "null")
                    {
                        strSql += " and C.AD_City  = ' ' ";
                    }
                    else
                    {
                        strSql = strSql + " and C.AD_City = @City";
                    }
                }

                if (ObjInvoiceFilter.CashCredit != null && ObjInvoiceFilter.CashCredit.ToString() != "")
                {
                    strSql = strSql + " and M.IM_CashCredit = @CashCredit";
                }

                if (ObjInvoiceFilter.SalesId > 0)
                {
                    strSql = strSql + " and M.IM_SalesAccId = '" + ObjInvoiceFilter.SalesId + "'";
                }

                if (ObjInvoiceFilter.UserId > 0)
                {
                    strSql = strSql + " and M.IM_UserId = '" + ObjInvoiceFilter.UserId + "'";
                }

                strSql += " Order by M.IM_date, M.IM_InvoiceNo ) A ";

                // With Receiveddtflag set, the join becomes inner and the receipt sum covers only
                // receipts dated from RFromDate to RToDate. Only invoices with a receipt in that
                // window remain, and their received amount counts just those receipts.
                if (ObjInvoiceFilter.Receiveddtflag == true)
                {
                    strSql += "   join";
                }
                else
                {
                    strSql += "  left join";
                }

                //Receipt - Payment
                strSql += " (Select sum(R_Amt) RcvdAmount1,R_Clear,R_Date,R_REfId from reference ";
                strSql += " where  R_refType = 'AC' ";
                if (ObjInvoiceFilter.Receiveddtflag == true)
                {
                    strSql = strSql + " and date(R_Date) BETWEEN ('" + ObjInvoiceFilter.RFromDate.ToString("yyyy-MM-dd") + "') and ('" + ObjInvoiceFilter.RToDate.ToString("yyyy-MM-dd") + "')";
                }
                strSql += " group by R_RefId) b on A.IM_Id = b.R_REfId ";

                // Clearing is decided on the joined totals. T keeps invoices whose receipts reach
                // the bill amount or that are Cash; P keeps non-cash invoices that have no
                // receipts or less received than billed.
                if (ObjInvoiceFilter.Cleared == 'T')
                {
                    strSql += " where IM_BillAmt  <= RcvdAmount1 or IM_CashCredit = 'Cash' ";
                }
                else if (ObjInvoiceFilter.Cleared == 'P')
                {
                    strSql += " where  (isnull(RcvdAmount1) or IM_BillAmt > RcvdAmount1  ) and IM_CashCredit != 'Cash'  ";
                }
                strSql += " Order by A.IM_date, A.IM_InvoiceNo ";


                // All five parameters are added on every call, whether or not their placeholders
                // were appended above.
                MySqlDataAdapter da = new MySqlDataAdapter(strSql, cn);
                da.SelectCommand.Parameters.AddWithValue("@InvType", ObjInvoiceFilter.InvType);
                da.SelectCommand.Parameters.AddWithValue("@StartNum", ObjInvoiceFilter.strStartNum);
                da.SelectCommand.Parameters.AddWithValue("@EndNum", ObjInvoiceFilter.strEndNum);
                da.SelectCommand.Parameters.AddWithValue("@City", ObjInvoiceFilter.City);
                da.SelectCommand.Parameters.AddWithValue("@CashCredit", Convert.ToString(ObjInvoiceFilter.CashCredit));
                da.Fill(dt);

                Object bb = cn.Clone();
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
