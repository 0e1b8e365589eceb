/*
 * Reads accounting data from MySQL for a dashboard, for one invoice's transport details and for an
 * agent-wise customer summary report. Every query runs on the shared `cn` field, which is
 * reassigned from `objCmp.ConnectForReader` before most queries, and every date filter uses the
 * filter's dates formatted as yyyy-MM-dd and compared inclusively on the day. The report method
 * builds one row per customer, calls the two receipt helpers for each customer, and saves each row
 * to the `rpt_invoice` table through `ObjAmiDL`. Each method catches its own exceptions, shows the
 * message in a message box, logs it and returns a default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        #region Dashboard

        /// <summary>
        /// Fills four caller-owned tables with per-day totals for the date range: sales, purchases,
        /// receipts and payments. The tables are replaced before any query runs, so after an error
        /// the caller gets fresh tables, possibly only some of them filled, and the exception never
        /// reaches the caller.
        /// </summary>
        public void Readall_Invoice_dashboardDress(ref DataTable dtSales, ref DataTable dtPurchase, ref DataTable dtReceipt, ref DataTable dtPayment, Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                dtSales = new DataTable();
                dtPurchase = new DataTable();
                dtReceipt = new DataTable();
                dtPayment = new DataTable();

                cn = objCmp.ConnectForReader(0);

                string FromDateString = ObjInvoiceFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDateString = ObjInvoiceFilter.ToDate.ToString("yyyy-MM-dd");

                // The inner query makes one row per invoice, holding its bill amount and its
                // summed pieces, and the outer query adds these up per date. Without the inner
                // grouping, an invoice with three lines (5, 3 and 2 pieces, bill 1000) would count
                // its 1000 three times. With it, the invoice adds 1000 and 10 pieces to its date.
                string sql = " select  A.IM_Date Date, sum(A.IM_BillAmt) TotalAmt,ROUND(sum(A.TotalQty)) TotalQty from ( ";
                sql += " SELECT M.IM_Date,M.IM_BillAmt ,Sum(IT.IT_Pcs) TotalQty ";
                sql += " FROM invoice_master M,invoice_transaction IT ";
                // Invoices whose prefix is AC or SR are left out of the sales totals.
                sql += " WHERE M.IM_ID = IT.IT_ID  and IM_Prefix Not in ('AC','SR') ";
                sql += "  and date(M.IM_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += " group by M.IM_Id ) A  ";
                sql += " group by A.IM_Date order by A.IM_Date desc ";

                var Cmd = new MySqlDataAdapter(sql, cn);
                Cmd.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd.Fill(dtSales);

                cn = objCmp.ConnectForReader(1);

                // Same per-invoice-then-per-date shape as the sales query, but over the purchase
                // tables and leaving out prefix PR.
                sql = " select  A.IM_Date Date, sum(A.IM_BillAmt) TotalAmt, ROUND(sum(A.TotalQty)) TotalQty from ( ";
                sql += " SELECT M.IM_Date,M.IM_BillAmt ,Sum(IT.IT_Pcs) TotalQty ";
                sql += " FROM purchase_master M,purchase_transaction IT ";
                sql += " WHERE M.IM_ID = IT.IT_ID  AND IM_Prefix Not in ('PR') ";
                sql += "  and date(M.IM_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += " group by M.IM_Id ) A  ";
                sql += " group by A.IM_Date order by A.IM_Date desc ";

                var Cmd1 = new MySqlDataAdapter(sql, cn);
                Cmd1.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd1.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd1.Fill(dtPurchase);

                // A gives the non-cash ("Bank") total of receipt vouchers per date and B the total
                // for the cash account, using only the first line of each voucher. Because A is
                // the left side of the join, a date with cash receipts but no bank receipts does
                // not appear, and Cash is NULL on dates without cash receipts.
                sql = " select * from ( ";
                sql += "  select V_Date,sum(V_Amt) Bank from vouchers V ";
                sql += "  where  V_EntryType = 'RCPT'  and V_SrNo = 1  ";
                sql += "  AND date(V_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += "  and V_AccId != @CashAcc  ";
                sql += "  group  by V_Date  order by V_Date desc ) A  left join ";
                sql += "  ( select V_Date,sum(V_Amt) Cash from vouchers V ";
                sql += "  where  V_EntryType = 'RCPT'  and V_SrNo = 1  ";
                sql += "  AND date(V_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += "  and V_AccId = @CashAcc ";
                sql += "  group  by V_Date order by V_Date desc) B on A.V_Date = B.V_Date  ";
                cn = objCmp.ConnectForReader(0);

                var Cmd2 = new MySqlDataAdapter(sql, cn);
                Cmd2.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd2.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd2.SelectCommand.Parameters.AddWithValue("@CashAcc", oGlobal.cashAcc);
                Cmd2.Fill(dtReceipt);

                // The same bank/cash split as the receipt query, applied to payment vouchers.
                sql = " select * from ( ";
                sql += "  select V_Date,sum(V_Amt) Bank from vouchers V ";
                sql += "  where  V_EntryType = 'PYMT'  and V_SrNo = 1  ";
                sql += "  AND date(V_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += "  and V_AccId != @CashAcc  ";
                sql += "  group  by V_Date  order by V_Date desc ) A  left join ";
                sql += "  ( select V_Date,sum(V_Amt) Cash from vouchers V ";
                sql += "  where  V_EntryType = 'PYMT'  and V_SrNo = 1  ";
                sql += "  AND date(V_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += "  and V_AccId = @CashAcc  ";
                sql += "  group  by V_Date order by V_Date desc) B on A.V_Date = B.V_Date  ";
                cn = objCmp.ConnectForReader(2);

                var Cmd3 = new MySqlDataAdapter(sql, cn);
                Cmd3.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd3.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd3.SelectCommand.Parameters.AddWithValue("@CashAcc", oGlobal.cashAcc);
                Cmd3.Fill(dtPayment);


                cn.Close();
           


            }
             catch (Exception Ex)
            {
                // Message format: "Err ~ <class> ~ <method>() : <message> Source : <source>". It
                // is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion  

        /// <summary>
        /// Loads the invoice with the given number together with its customer's account name. If
        /// several rows match, the last one read fills the object. If none match, an empty Invoice
        /// is returned, and on any error the result is null.
        /// </summary>
        public ABM6_Invoice.Defination.Invoice Read_Invoice_Update_LR_Tempo(string InvNo)
        {
            try
            {

                 cn = objCmp.ConnectForReader(0);

	             ABM6_Invoice.Defination.Invoice IM = new ABM6_Invoice.Defination.Invoice();

                 string sql = "";
                   // The join to account_master means an invoice whose customer id has no account
                   // row is not found.
                   sql = "select  IM.*, C.AM_AccName CustName ";
                   sql += "  from invoice_master IM , account_master C";
                   sql += " where  IM.IM_CustId = C.AM_AccId ";
                   sql += " and  IM.IM_InvoiceNo=@InvNo";
                     
            MySqlCommand cmd = new MySqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@InvNo", InvNo);
            MySqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
            IM.Id__IM_Id  = Convert.ToInt64(dr["IM_Id"].ToString());
            // A database NULL is not a .NET null, but its ToString() is an empty string, so the
            // second test skips NULL dates and leaves the default date in place.
            if (( dr["IM_Date"] != null )&& (dr["IM_Date"].ToString() !="" ))
            IM.Date__IM_Date  = Convert.ToDateTime( dr["IM_Date"].ToString());
            IM.LRNo__IM_LRNo  = dr["IM_LRNo"].ToString();
            if (( dr["IM_LRDate"] != null )&& (dr["IM_LRDate"].ToString() !="" ))
            IM.LRDate__IM_LRDate  = Convert.ToDateTime( dr["IM_LRDate"].ToString());
            IM.OtherRef__IM_OtherRef  = dr["IM_OtherRef"].ToString();
            IM.BaleNo__IM_BaleNo  = dr["IM_BaleNo"].ToString();
            // This field and the other numeric fields have no NULL guard, so a NULL here makes the
            // conversion throw and the method returns null.
            IM.NoOFBale__IM_NoOfBale  = Convert.ToInt32(dr["IM_NoOfBale"].ToString());
            IM.CustomerId__IM_CustId  = Convert.ToInt32(dr["IM_CustId"].ToString());
            IM.CustName = dr["CustName"].ToString();
            IM.TransportName__IM_Transport  = dr["IM_Transport"].ToString();
            IM.Weight__IM_Weight  = dr["IM_Weight"].ToString();
            IM.Note1__IM_Note1  = dr["IM_Note1"].ToString();
            IM.BillAmt__IM_BillAmt  = Convert.ToDouble(dr["IM_BillAmt"].ToString());
                   
            }
            dr.Close();

            return IM;
        }
        catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds one report row per customer of the filter's agent and writes the rows to
        /// rpt_invoice. Each row holds the current-year opening and closing balances, the invoiced,
        /// received and journal amounts in the date range, and a net balance with a D/C sign.
        /// </summary>
        public void ReadALL_Print_AgentWiseCustListDetail_VALRALIN(Weldano.InvoiceFilter ObjFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                List<ABM6_Quote.Defination.rpt_invoice> List = new List<ABM6_Quote.Defination.rpt_invoice>();

                string FromDateString = ObjFilter.FromDate.ToString("yyyy-MM-dd");
                string ToDateString = ObjFilter.ToDate.ToString("yyyy-MM-dd");
                DataTable dt = new DataTable();
                // The ifnull wrappers turn the outer-joined sums into 0 for customers with no
                // matching vouchers, so the double.Parse calls below get a number.
                string sql = "  select *,ifnull(BillAmt1,0)BillAmt ,   ifnull(CreditJVAmt1,0)CreditJVAmt,ifnull(DebitJVAmt1,0)DebitJVAmt   from ";
                // Subquery A joins each customer to its detail row, its balance row for @Year and
                // its agent account, and keeps only customers whose first agent is @AgentId.
                sql += "(select AM.AM_AccName,AM.AM_AccId,AB.AB_Opening,AB.AB_OpeningSign,AB.AB_Closing,AB.AB_ClosingSign, A.AM_AccName AgentName from account_master AM,account_detail AD,account_master A,account_balance AB ";
                sql += "  WHERE AM.AM_AccId = AD.AD_AccId  AND AM.AM_AccId = AB.AB_AccId  and AD_AgentId1 = A.AM_AccId";
                sql += "  AND  AB.AB_Year = @Year and " ;
                sql += "  AD.AD_AgentId1 = @AgentId ) A  ";
                sql += "  Left Join (SELECT V_AccId ,sum(V_Amt)BillAmt1 FROM vouchers ";
                sql += "  WHERE V_EntryType  in ('I') AND  date(V_Date) BETWEEN (@FromDate) and (@ToDate) ";
                sql += "  group By V_AccId) B ON A.AM_AccId = B.V_AccId ";
                sql += "     Left Join (SELECT V_AccId ,sum(V_Amt)CreditJVAmt1 FROM vouchers ";
                sql += "  WHERE V_EntryType  in ('SR','CN','DN','JN','PYMT') AND date(V_Date) BETWEEN (@FromDate) and (@ToDate) AND V_Sign= 'C' ";
                sql += "  group By V_AccId) C ON A.AM_AccId = C.V_AccId  ";
                sql += "  Left Join (SELECT V_AccId ,sum(V_Amt)DebitJVAmt1 FROM vouchers ";
                sql += "  WHERE V_EntryType  in ('SR','CN','DN','JN','PYMT') AND date(V_Date) BETWEEN (@FromDate) and (@ToDate) AND V_Sign= 'D' ";
                sql += "  group By V_AccId) E ON A.AM_AccId = E.V_AccId  ";


                var Cmd = new MySqlDataAdapter(sql, cn);
                Cmd.SelectCommand.Parameters.AddWithValue("@Year", objCmp.CurrentYear);
                Cmd.SelectCommand.Parameters.AddWithValue("@AgentId", ObjFilter.AgentId);
                Cmd.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd.Fill(dt);
                 cn = objCmp.ConnectForReader(1);
                
               
                for (int i = 0; i < dt.Rows.Count ; i++)
                {
                   
                    ABM6_Quote.Defination.rpt_invoice objCust = new ABM6_Quote.Defination.rpt_invoice();

                    objCust.MacId__IM_MacId = oGlobal.MacId;
                    // The report row reuses invoice fields: PTR holds the opening balance, PTS the
                    // closing balance, Chrg1 the received amount, Chrg2 the receipt journal
                    // amount, Chrg3 the credit total and Chrg4 the debit total.
                    objCust.Id__IM_Id = long.Parse(dt.Rows[i]["AM_AccId"].ToString());
                    objCust.CustomerName__IM_CustName = dt.Rows[i]["AM_AccName"].ToString();
                    objCust.AgentName__IM_AgentName  = dt.Rows[i]["AgentName"].ToString();
                    objCust.PTR__IT_PTR  = double.Parse(dt.Rows[i]["AB_Opening"].ToString());
                    objCust.PTS__IT_PTS  = double.Parse(dt.Rows[i]["AB_Closing"].ToString());
                    objCust.BillAmt__IM_BillAmt = double.Parse(dt.Rows[i]["BillAmt"].ToString());
                    // Each helper call runs its own queries per customer, so the report makes at
                    // least two extra round trips for every customer.
                    objCust.Chrg1Amt__IM_Chrg1Amt = Get_RcvdAmt_VALRALIN(objCust.Id__IM_Id,FromDateString, ToDateString); 
                    objCust.Chrg2Amt__IM_Chrg2Amt = Get_ReceiptJVAmt_VALRALIN(objCust.Id__IM_Id, FromDateString, ToDateString);
                    objCust.Chrg3Amt__IM_Chrg3Amt = double.Parse(dt.Rows[i]["CreditJVAmt"].ToString());
                    objCust.Chrg4Amt__IM_Chrg4Amt = double.Parse(dt.Rows[i]["DebitJVAmt"].ToString());

                    double BalAmt = 0;
                    // Net balance = receipt journal + debit − credit. For example, 100 + 50 − 200
                    // = −50, which the lines below store as 50 with sign C. A result of zero or
                    // more keeps sign D.
                    BalAmt = objCust.Chrg2Amt__IM_Chrg2Amt + objCust.Chrg4Amt__IM_Chrg4Amt;
                    BalAmt = BalAmt - objCust.Chrg3Amt__IM_Chrg3Amt;

                    // The opening and closing sign columns are copied as stored into Note2 and
                    // Note3.
                    objCust.Note2__IM_Note2 = dt.Rows[i]["AB_OpeningSign"].ToString();
                    objCust.Note3__IM_Note3 = dt.Rows[i]["AB_ClosingSign"].ToString();
                    objCust.Note1__IM_Note1 = "D";

                    if (BalAmt < 0)
                    {
                        BalAmt = BalAmt * -1 ;
                        objCust.Note1__IM_Note1 = "C";
                    }

                    objCust.Chrg5Amt__IM_Chrg5Amt = BalAmt;

                    List.Add(objCust);
                 }
                LorraTor.AmiData soDL = new LorraTor.AmiData();
                for (int i = 0; i < List.Count ; i++)
                {
                    // With flag "F", a row is saved only if at least one of billed, opening,
                    // closing, received or net balance is non-zero. With any other flag, every row
                    // is saved.
                    if (ObjFilter.Flag == "F")
                    {
                        if (List[i].BillAmt__IM_BillAmt != 0 || List[i].PTR__IT_PTR != 0 || List[i].PTS__IT_PTS != 0 ||  List[i].Chrg1Amt__IM_Chrg1Amt != 0 || List[i].Chrg5Amt__IM_Chrg5Amt != 0)
                        {
                            soDL.SaveFlag = "New";
                            soDL.TableName = "rpt_invoice";
                            // The variable is pointed at the report row itself, so the SaveFlag
                            // set next is the one the save sees.
                            soDL = List[i];
                            soDL.SaveFlag = "New";
                            ObjAmiDL.Save(soDL);
                         }
                    }
                    else
                    {
                        soDL.SaveFlag = "New";
                        soDL.TableName = "rpt_invoice";
                        soDL = List[i];
                        soDL.SaveFlag = "New";
                        ObjAmiDL.Save(soDL);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the total received on receipt vouchers that post to the customer within the
        /// range. It first collects the distinct voucher ids that have a line on the customer's
        /// account, then adds up the first line (serial 1) of each voucher, whatever account that
        /// line is on. Returns 0 when nothing matches or on error.
        /// </summary>
        public double Get_RcvdAmt_VALRALIN(long CustId, string FromDateString, string ToDateString)
        {
            try
            {
                double Amt = 0;

                 cn = objCmp.ConnectForReader(2);
                DataTable dt = new DataTable();
                string sql = "  SELECT DISTINCT V_Id from vouchers where V_EntryType = 'RCPT' and date(V_Date) BETWEEN (@FromDate) and (@ToDate)" ;
                sql+= "  AND V_AccId = @CustId ";

                var Cmd = new MySqlDataAdapter(sql, cn);
                Cmd.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd.SelectCommand.Parameters.AddWithValue("@CustId", CustId);
                Cmd.Fill(dt);
                
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cn = objCmp.ConnectForReader(0);
                    // Because the query groups by V_Id, a voucher with no serial-1 line in the
                    // range gives no row at all rather than a NULL sum.
                    sql = " SELECT Sum(V_Amt) Amount FROM vouchers where V_Id = @VId";
                    sql += " and V_EntryType = 'RCPT'  ";
                    sql += "  and date(V_Date) BETWEEN (@FromDate) and (@ToDate) and V_SrNo = 1 group by V_Id " ;
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@VId", dt.Rows[i]["V_Id"].ToString());
                    cmd.Parameters.AddWithValue("@FromDate", FromDateString);
                    cmd.Parameters.AddWithValue("@ToDate", ToDateString);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {

                        // Guards against a NULL or empty amount before parsing. Only non-empty
                        // sums are added.
                        if (dr["Amount"] !=null  && dr["Amount"].ToString() != "")
                        {
                            Amt += double.Parse(  dr["Amount"].ToString());
                        }
                    }
                }

                return Amt;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Like Get_RcvdAmt_VALRALIN, but sums each voucher's lines other than serial 1 and 9,
        /// giving the receipt's journal part. Returns 0 on error.
        /// </summary>
        public double Get_ReceiptJVAmt_VALRALIN(long CustId, string FromDateString, string ToDateString)
        {
            try
            {
                double Amt = 0;

                cn = objCmp.ConnectForReader(2);
                DataTable dt = new DataTable();
                string sql = "  SELECT DISTINCT V_Id from vouchers where V_EntryType = 'RCPT' and date(V_Date) BETWEEN (@FromDate) and (@ToDate)";
                sql += "  AND V_AccId = @CustId ";

                var Cmd = new MySqlDataAdapter(sql, cn);
                Cmd.SelectCommand.Parameters.AddWithValue("@FromDate", FromDateString);
                Cmd.SelectCommand.Parameters.AddWithValue("@ToDate", ToDateString);
                Cmd.SelectCommand.Parameters.AddWithValue("@CustId", CustId);
                Cmd.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cn = objCmp.ConnectForReader(0);
                    sql = " SELECT Sum(V_Amt) Amount FROM vouchers where V_Id = @VId";
                    sql += " and V_EntryType = 'RCPT'  ";
                    sql += "  and date(V_Date) BETWEEN (@FromDate) and (@ToDate) and V_SrNo not in ( 1,9) group by V_Id ";
                    MySqlCommand cmd = new MySqlCommand(sql, cn);
                    cmd.Parameters.AddWithValue("@VId", dt.Rows[i]["V_Id"].ToString());
                    cmd.Parameters.AddWithValue("@FromDate", FromDateString);
                    cmd.Parameters.AddWithValue("@ToDate", ToDateString);
                    MySqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {

                        Amt += double.Parse(dr["Amount"].ToString());
                        
                    }
                }

                return Amt;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
    }
}
