/*
 * Fills a report table with invoice sales summaries. Each report method builds a MySQL query over
 * invoice vouchers (entry type 'I', serial 9), joined to account master and detail rows, and
 * narrows it by date range, party, agent and location filters. Each result row becomes an
 * rpt_invoice. Helper calls add payment and sales-return amounts into its Rate, then SubTotal =
 * BillAmt - Rate decides whether the row fits the requested BillType. Fitting rows are passed to
 * ObjAmiDL.Save as AmiData and counted. Every method reassigns the shared cn field, and
 * comma-separated filter lists become numbered parameters through AddListParameters.
 */
using System;
using System.Linq;
using ABM6_Challan.Defination;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using Weldano;
using ABM6_Quote.Defination;

namespace ABM6_Invoice.DataLayer
{
    public partial class InvoiceDL
    {
        // Report
        public int InsertInTo_RptInvoice_RptSalesSummary_New(InvoiceFilter ObjRPTInvFilter, string DateType, string RFlag)
        {
            // Builds one summary row per account (grouped by V_AccId) from invoice vouchers in the
            // date range. It saves the rows that fit BillType and returns how many it passed to
            // Save. On any exception it returns 0, but rows saved before the failure are not
            // undone.
            try
            {
                int EntryCnt = 0; string Fromdate, ToDate, strQry;
                MySqlCommand cmd; MySqlDataReader dt;
                rpt_invoice Obj;
                cn = objCmp.ConnectForReader(0);
                cmd = new MySqlCommand();
                // Dates are formatted yyyy-MM-dd for SQL. date(V.V_Date) drops the time of day, so
                // BETWEEN includes every voucher on both the first and the last day.
                Fromdate = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = (ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd"));
                strQry = " select Sum(V_Amt) InvAmt ,AM_AccName PartyName,AD.AD_City City,AM_AccId,V_Id from vouchers V,account_master AM,account_detail AD ";
                strQry += "  where V_EntryType = 'I' and V_SrNo =9 and AM.AM_AccId = AD.AD_AccId and AM.AM_AccId = V.V_AccId  ";

                strQry = strQry + " and date(V.V_Date) BETWEEN ('" + Fromdate + "') and ('" + ToDate + "')";

                // A zero id means no supplier filter, and the customer filter below works the same
                // way.
                if (ObjRPTInvFilter.SuppId != 0)
                    strQry = strQry + " and V.V_AccId=" + ObjRPTInvFilter.SuppId + "";

                if (ObjRPTInvFilter.CustId != 0)
                    strQry = strQry + " and V.V_Acc2Id=" + ObjRPTInvFilter.CustId + "";

                // AgentIds is a comma-separated list, and empty or "0" means all agents. For
                // example "3,7" becomes "@AgentId0,@AgentId1", and both values are bound on cmd.
                if (ObjRPTInvFilter.AgentIds.Length > 0 && ObjRPTInvFilter.AgentIds != "0")
                    strQry = strQry + " and V.V_AgentId  in (" + AddListParameters(cmd, "@AgentId", ObjRPTInvFilter.AgentIds) + ")";

                if (ObjRPTInvFilter.City != null && ObjRPTInvFilter.City != "")
                {
                    // The literal text "null" selects accounts whose city is stored blank. Any
                    // other value is matched through @City. Area and State below follow the same
                    // rule.
                    if (ObjRPTInvFilter.City.ToString() == "null")
                        strQry = strQry + " and AD.AD_City  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_City  = @City";
                }

                if (ObjRPTInvFilter.Area != null && ObjRPTInvFilter.Area != "")
                {
                    if (ObjRPTInvFilter.Area.ToString() == "null")
                        strQry = strQry + " and AD.AD_Area  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_Area  = @Area";
                }
                if (ObjRPTInvFilter.State != null && ObjRPTInvFilter.State != "")
                {
                    if (ObjRPTInvFilter.State.ToString() == "null")
                        strQry = strQry + " and AD.AD_State  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_State  = @State";
                }

                strQry = strQry + " Group by V_AccId ";
                cmd.CommandText = strQry;
                cmd.Connection = cn;
                // @City, @Area and @State are bound every time, but only the filters added above
                // refer to them.
                cmd.Parameters.AddWithValue("@City", ObjRPTInvFilter.City);
                cmd.Parameters.AddWithValue("@Area", ObjRPTInvFilter.Area);
                cmd.Parameters.AddWithValue("@State", ObjRPTInvFilter.State);
                using (dt = cmd.ExecuteReader())
                while (dt.Read())
                {
                    // Each grouped row becomes one report record, with the range stored as
                    // dd/MM/yyyy display text in Remarks3 and Note3.
                    Obj = new rpt_invoice();
                    Obj.Id__IM_Id = Convert.ToInt64(dt["V_Id"].ToString());
                    Obj.MacId__IM_MacId = oGlobal.MacId;
                    Obj.Remarks3__IM_Remarks3 = ObjRPTInvFilter.FromDate.ToString("dd/MM/yyyy");
                    Obj.Note3__IM_Note3 = (ObjRPTInvFilter.ToDate.ToString("dd/MM/yyyy"));
                    Obj.SuppId__IM_SuppId = Convert.ToInt32(dt["AM_AccId"].ToString());
                    Obj.SuppName__IM_SuppName = dt["PartyName"].ToString();
                    Obj.City__IM_City = dt["City"].ToString();
                    Obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt["InvAmt"].ToString());

                    // Only rows with a positive billed amount get payment and sales-return totals
                    // added into Rate. For other rows Rate stays as constructed.
                    if (Obj.BillAmt__IM_BillAmt > 0)
                    {
                        Get_Amount_New(Obj.SuppId__IM_SuppId, 0, ref Obj);
                        Get_Amount_SR(Obj.SuppId__IM_SuppId, 0, ref Obj);
                    }

                    // SubTotal is the unsettled balance. For example, BillAmt 10000 with Rate 7500
                    // gives 2500.
                    Obj.SubTotal__IT_SubTotal = Obj.BillAmt__IM_BillAmt - Obj.Rate__IT_Rate;

                    Obj.Visible__IM_Visible = 'Y';

                    // BillType picks the rows to keep. "Paid Bills" keeps a balance of exactly 0,
                    // "G.R.Bills" keeps a positive MRP, "UnPaid Bills" keeps a positive balance,
                    // and any other text keeps every row. A negative balance fits neither the paid
                    // nor the unpaid choice. The 2500 example is kept only by "UnPaid Bills" or a
                    // catch-all type.
                    string flg = "F"; ;
                    if (ObjRPTInvFilter.BillType == "Paid Bills")
                    {
                        if (Obj.SubTotal__IT_SubTotal == 0)
                            flg = "T"; ;
                    }
                    else if (ObjRPTInvFilter.BillType == "G.R.Bills")
                    {
                        if (Obj.MRP__IT_MRP > 0)
                            flg = "T";
                    }
                    else if (ObjRPTInvFilter.BillType == "UnPaid Bills")
                    {
                        if (Obj.SubTotal__IT_SubTotal > 0)
                            flg = "T";
                    }
                    else
                        flg = "T"; ;

                    if (flg == "T")
                    {
                        long SaveStatus = 0;
                        ((LorraTor.AmiData)Obj).SaveFlag = "New";
                        LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                        objAmiData = (LorraTor.AmiData)Obj;
                        SaveStatus = Convert.ToInt64(ObjAmiDL.Save(objAmiData));

                        // EntryCnt counts rows handed to Save, so it becomes the method's return
                        // value.
                        EntryCnt++;
                    }
                }
                return EntryCnt;
            }
            catch (Exception ex)
            {
                // The error is shown to the user and logged with the class and method name. The
                // caller then sees 0.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }


        // Report
        public int InsertInTo_RptInvoice_RptSummaryRegister_GPA(InvoiceFilter ObjRPTInvFilter, string DateType, string RFlag)
        {
            // Builds month-wise summary rows: one per year and month, or one per month per
            // customer or supplier when Flag asks for it. It saves the rows that fit BillType and
            // returns the count, or 0 on any exception.
            try
            {
                int EntryCnt = 0; string Fromdate, ToDate, strQry;
                MySqlDataAdapter da;
                MySqlCommand cmd = new MySqlCommand();
                DataTable dt;
                rpt_invoice Obj;

                Fromdate = ObjRPTInvFilter.FromDate.ToString("yyyy-MM-dd");
                ToDate = (ObjRPTInvFilter.ToDate.ToString("yyyy-MM-dd"));

                strQry = " select Sum(V.V_Amt) InvAmt ,AM.AM_AccName PartyName,AM1.AM_AccName CustName,AD.AD_City City,AD.AD_CtMob1 Mobile1,AD.AD_Phone_O1 OfficeNo,AM.AM_AccId,V.V_Id,IM.IM_CustId,IM.IM_SuppId,IM.IM_AgentId,MonthName(V.V_Date) MName ,Year(V.V_Date) MYear,Month(V.V_Date) MonthNo ";
                strQry += "  from vouchers V,account_master AM,account_master AM1,account_detail AD,invoice_master IM ";
                strQry += "  where V.V_EntryType = 'I' and V.V_SrNo =9 ";

                // Flag chooses whose account_detail row supplies the city, phone and location
                // filters: the invoice's customer or its supplier.
                if (ObjRPTInvFilter.Flag == "Customer")
                    strQry = strQry + " and IM.IM_CustId =  AD.AD_AccId";
                else if (ObjRPTInvFilter.Flag == "Supplier")
                    strQry = strQry + " and IM.IM_SuppId = AD.AD_AccId";

                // AM is the voucher's account and AM1 the invoice's customer. V.V_Id = IM.IM_Id
                // ties each voucher to its invoice master row.
                strQry += " and AM.AM_AccId = V.V_AccId and AM1.AM_AccId = IM.IM_CustId and V.V_Id  = IM.IM_Id  ";
                strQry = strQry + " and date(V.V_Date) BETWEEN ('" + Fromdate + "') and ('" + ToDate + "')";

                // Supplier and customer id lists go through AddListParameters, and an empty string
                // means no filter.
                if (ObjRPTInvFilter.SuppIds.Length != 0)
                    strQry = strQry + " and IM.IM_SuppId in (" + AddListParameters(cmd, "@SuppId", ObjRPTInvFilter.SuppIds) + ")";

                if (ObjRPTInvFilter.CustIds.Length != 0)
                    strQry = strQry + " and IM.IM_CustId in (" + AddListParameters(cmd, "@CustId", ObjRPTInvFilter.CustIds) + ")";

                if (ObjRPTInvFilter.AgentIds.Length > 0 && ObjRPTInvFilter.AgentIds != "0")
                    strQry = strQry + " and IM.IM_AgentId  in (" + AddListParameters(cmd, "@AgentId", ObjRPTInvFilter.AgentIds) + ")";

                // The two-quote text '' counts as no filter, and "null" matches a blank stored
                // value. Otherwise the value is a list, so "'Pune','Nashik'" becomes AD_City in
                // (@City0,@City1). Area, State and Brand below work the same way.
                if (ObjRPTInvFilter.City != null && ObjRPTInvFilter.City != "" && ObjRPTInvFilter.City != "''")
                {
                    if (ObjRPTInvFilter.City.ToString() == "null")
                        strQry = strQry + " and AD.AD_City  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_City  in (" + AddListParameters(cmd, "@City", ObjRPTInvFilter.City) + ")";
                }

                if (ObjRPTInvFilter.Area != null && ObjRPTInvFilter.Area != "" && ObjRPTInvFilter.Area != "''")
                {
                    if (ObjRPTInvFilter.Area.ToString() == "null")
                        strQry = strQry + " and AD.AD_Area  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_Area  in (" + AddListParameters(cmd, "@Area", ObjRPTInvFilter.Area) + ")";
                }
                if (ObjRPTInvFilter.State != null && ObjRPTInvFilter.State != "" && ObjRPTInvFilter.State != "''")
                {
                    if (ObjRPTInvFilter.State.ToString() == "null")
                        strQry = strQry + " and AD.AD_State  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_State  in (" + AddListParameters(cmd, "@State", ObjRPTInvFilter.State) + ")";
                }

                if (ObjRPTInvFilter.Brand != null && ObjRPTInvFilter.Brand != "" && ObjRPTInvFilter.Brand != "''")
                {
                    if (ObjRPTInvFilter.Brand.ToString() == "null")
                        strQry = strQry + " and AD.AD_Brand  = ' ' ";
                    else
                        strQry = strQry + " and AD.AD_Brand  in (" + AddListParameters(cmd, "@Brand", ObjRPTInvFilter.Brand) + ")";
                }

                // The grouping follows Flag. "Customer" gives each customer its own row per month
                // and "Supplier" does the same per supplier. Any other Flag sums all parties of a
                // month into one row.
                strQry = strQry + " Group by Year(V.V_Date) ,Month(V.V_Date)";

                if (ObjRPTInvFilter.Flag == "Customer")
                    strQry = strQry + " ,IM.IM_CustId";
                else if (ObjRPTInvFilter.Flag == "Supplier")
                    strQry = strQry + " ,IM.IM_SuppId";


                // Rows come out in calendar order, then by party id inside each month.
                strQry = strQry + " Order By Year(V.V_Date),Month(V.V_Date) ";

                if (ObjRPTInvFilter.Flag == "Customer")
                    strQry = strQry + " ,IM.IM_CustId";
                else if (ObjRPTInvFilter.Flag == "Supplier")
                    strQry = strQry + " ,IM.IM_SuppId";

                cn = objCmp.ConnectForReader(0);
                cmd.CommandText = strQry;
                cmd.Connection = cn;
                // The whole result is loaded into a DataTable before the loop. The helper queries
                // inside the loop therefore run while no reader from this query is open.
                da = new MySqlDataAdapter(cmd);
                dt = new DataTable();
                da.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Obj = new rpt_invoice();
                    Obj.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["V_Id"].ToString());
                    Obj.MacId__IM_MacId = oGlobal.MacId;
                    // FromDate and ToDate are stored as dd/MM/yyyy display text in Remarks3 and
                    // Remarks2.
                    Obj.Remarks3__IM_Remarks3 = ObjRPTInvFilter.FromDate.ToString("dd/MM/yyyy");
                    Obj.Remarks2__IM_Remarks2 = (ObjRPTInvFilter.ToDate.ToString("dd/MM/yyyy"));
                    Obj.AgentId__IM_AgentId = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
                    Obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dt.Rows[i]["IM_SuppId"].ToString());
                    Obj.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["IM_CustId"].ToString());
                    Obj.SuppName__IM_SuppName = dt.Rows[i]["PartyName"].ToString();
                    Obj.SuppPartyName__IM_SPartyName = dt.Rows[i]["CustName"].ToString();
                    Obj.City__IM_City = dt.Rows[i]["City"].ToString();
                    Obj.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["InvAmt"].ToString());
                    // Note3 and Note2 hold "T" when a supplier or customer filter was given, and
                    // "F" otherwise.
                    Obj.Note3__IM_Note3 = "F";
                    Obj.Note2__IM_Note2 = "F";

                    if (ObjRPTInvFilter.SuppIds != "")
                        Obj.Note3__IM_Note3 = "T";
                    if (ObjRPTInvFilter.CustIds != "")
                        Obj.Note2__IM_Note2 = "T";

                    // Each phone number is stored with a trailing comma.
                    Obj.MobileNo1__IM_Mobile1 = dt.Rows[i]["Mobile1"].ToString() + ",";
                    Obj.MobileNo2__IM_Mobile2 = dt.Rows[i]["OfficeNo"].ToString() + ",";
                    // Some fields carry the period. SuppId holds the month number (1 to 12),
                    // PartyName the month name plus a comma, and CustomerName the year. The helper
                    // calls below read SuppId as the month and CustomerName as the year.
                    Obj.SuppId__IM_SuppId = int.Parse(dt.Rows[i]["MonthNo"].ToString());
                    Obj.PartyName__IM_CPartyName = dt.Rows[i]["MName"].ToString() + ",";
                    Obj.CustomerName__IM_CustName = dt.Rows[i]["MYear"].ToString();

                    if (Obj.BillAmt__IM_BillAmt > 0)
                    {
                        // The payment total is added first and the sales-return total second. Both
                        // land in Rate before SubTotal is computed.
                        Get_AmountNew_MonthWise_GPA(Obj.SuppId__IM_SuppId, Obj.CustomerName__IM_CustName, ref Obj, ObjRPTInvFilter);
                        Get_Amount_SR_MonthWise_GPA(Obj.SuppId__IM_SuppId, Obj.CustomerName__IM_CustName, ref Obj, ObjRPTInvFilter);
                    }

                    // With BillAmt 10000, payments 6000 and sales returns 1500, Rate is 7500 and
                    // SubTotal is 2500.
                    Obj.SubTotal__IT_SubTotal = Obj.BillAmt__IM_BillAmt - Obj.Rate__IT_Rate;

                    Obj.Visible__IM_Visible = 'Y';

                    string flg = "F"; ;
                    if (ObjRPTInvFilter.BillType == "Paid Bills")
                    {
                        if (Obj.SubTotal__IT_SubTotal == 0)
                            flg = "T"; ;
                    }
                    else if (ObjRPTInvFilter.BillType == "G.R.Bills")
                    {
                        if (Obj.MRP__IT_MRP > 0)
                            flg = "T";
                    }
                    else if (ObjRPTInvFilter.BillType == "UnPaid Bills")
                    {
                        if (Obj.SubTotal__IT_SubTotal > 0)
                            flg = "T";
                    }
                    else
                        flg = "T"; ;

                    if (flg == "T")
                    {
                        long SaveStatus = 0;
                        ((LorraTor.AmiData)Obj).SaveFlag = "New";
                        LorraTor.AmiData objAmiData = new LorraTor.AmiData();
                        objAmiData = (LorraTor.AmiData)Obj;
                        SaveStatus = Convert.ToInt64(ObjAmiDL.Save(objAmiData));

                        EntryCnt++;
                    }
                }
                return EntryCnt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private static string AddListParameters(MySqlCommand cmd, string prefix, string list)
        {
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            int i = 0;
            while (i < list.Length)
            {
                char c = list[i];
                // Commas and whitespace between items are skipped.
                if (c == ',' || char.IsWhiteSpace(c)) { i++; continue; }
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string value;
                // A quoted item runs to the next single quote, and a doubled quote inside it
                // stands for one quote character. Text after the closing quote up to the next
                // comma is dropped. If the closing quote is missing, the rest of the string
                // becomes the value.
                if (c == '\'')
                {
                    i++;
                    while (i < list.Length)
                    {
                        if (list[i] == '\'')
                        {
                            if (i + 1 < list.Length && list[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(list[i]);
                        i++;
                    }
                    while (i < list.Length && list[i] != ',') i++;
                    value = sb.ToString();
                }
                else
                {
                    // An unquoted item runs to the next comma and is trimmed, so " 12" binds as
                    // "12".
                    while (i < list.Length && list[i] != ',') { sb.Append(list[i]); i++; }
                    value = sb.ToString().Trim();
                }
                // The index is the count of values so far, so names run 0, 1, 2 in list order.
                string name = prefix + names.Count;
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Adds one month's payment totals into ObjInvoice, where Month is a month number and Year
        /// the year text taken from the summary row. Each payment voucher has a serial-9 line that
        /// names the parties, plus other serial lines that hold the amounts. The self-join on V_Id
        /// pairs them, and the query sums amounts per serial number.
        /// </summary>
        public void Get_AmountNew_MonthWise_GPA(Int64 Month, string Year, ref rpt_invoice ObjInvoice, InvoiceFilter ObjRPTInvFilter)
        {
            try
            {
                // Uses reader connection 1 and overwrites the shared cn field.
                cn = objCmp.ConnectForReader(1);
                string qry = "";
                qry += "   select sum(V.V_Amt) PaymentAmt,V.V_SrNo from vouchers V,vouchers V1 ";
                qry += " where V.V_EntryType = 'PYMT' and V1.V_EntryType = 'PYMT' and V.V_Id = V1.V_Id";
                qry += " and V.V_SrNo not in (9) and V1.V_SrNo  in (9)";

                // The customer or supplier is filtered only when the row has a positive id. A zero
                // id means payments of all parties are included. A customer-wise row holds only one
                // of the customer's suppliers, so its payments are not filtered by supplier.
                if (ObjInvoice.CustomerId__IM_CustId > 0)
                    qry += " and V1.V_Acc2ID  in  (" + ObjInvoice.CustomerId__IM_CustId + ")";

                if (ObjInvoice.SuppPartyId__IM_SPartyId > 0 && ObjRPTInvFilter.Flag != "Customer")
                    qry += " and V1.V_AccID  in  (" + ObjInvoice.SuppPartyId__IM_SPartyId + ")";

                // Month is a number written into the query text, while Year is bound as a
                // parameter.
                qry += " and Month(V.V_date) = " + Month + "  and Year(V.V_date) = @Year ";
                qry += " Group by V.V_SrNo ;";

                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Year", Year);
                using (MySqlDataReader dt = cmd.ExecuteReader())
                while (dt.Read())
                {
                    double PymtAmt = 0;
                    Int64 V_SrNo = 0;

                    PymtAmt = Convert.ToDouble(dt["PaymentAmt"].ToString());
                    V_SrNo = Convert.ToInt64(dt["V_SrNo"].ToString());

                    // Every serial's sum is added to Rate. Serials 1, 2, 3, 4, 5 and 8 also fill
                    // the charge field of the same number, serial 10 fills Chrg9, and any other
                    // serial counts only toward Rate. For example, rows (2, 4000) and (3, 2000)
                    // set Chrg2 to 4000 and Chrg3 to 2000 and raise Rate by 6000.
                    ObjInvoice.Rate__IT_Rate = ObjInvoice.Rate__IT_Rate + PymtAmt;
                    if (V_SrNo == 2)
                        ObjInvoice.Chrg2Amt__IM_Chrg2Amt = PymtAmt;
                    else if (V_SrNo == 3)
                        ObjInvoice.Chrg3Amt__IM_Chrg3Amt = PymtAmt;
                    else if (V_SrNo == 4)
                        ObjInvoice.Chrg4Amt__IM_Chrg4Amt = PymtAmt;
                    else if (V_SrNo == 5)
                        ObjInvoice.Chrg5Amt__IM_Chrg5Amt = PymtAmt;
                    else if (V_SrNo == 10)
                        ObjInvoice.Chrg9Amt__IM_Chrg9Amt = PymtAmt;
                    else if (V_SrNo == 8)
                        ObjInvoice.Chrg8Amt__IM_Chrg8Amt = PymtAmt;
                    else if (V_SrNo == 1)
                        ObjInvoice.Chrg1Amt__IM_Chrg1Amt = PymtAmt;
                }
            }
            catch (Exception ex)
            {
                // The failure is shown and logged but not rethrown. The caller goes on with
                // whatever Rate held at that point.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds one month's total of 'SR' reference rows into ObjInvoice. RefId carries the month
        /// number. Customer and supplier are filtered the same way as in the payment query.
        /// </summary>
        public void Get_Amount_SR_MonthWise_GPA(Int64 RefId, string Year, ref rpt_invoice ObjInvoice, InvoiceFilter ObjRPTInvFilter)
        {
            try
            {
                cn = objCmp.ConnectForReader(1);
                string qry = "";

                qry = qry + " select Sum(R_Amt) SrAmt  from reference where R_Type = 'SR' and Month(R_Date) = " + RefId + " and Year(R_Date) = @Year";


                if (ObjInvoice.CustomerId__IM_CustId > 0)
                    qry = qry + " and R_Acc2Id = " + ObjInvoice.CustomerId__IM_CustId + "";

                if (ObjInvoice.SuppPartyId__IM_SPartyId > 0 && ObjRPTInvFilter.Flag != "Customer")
                    qry = qry + " and R_AccId = " + ObjInvoice.SuppPartyId__IM_SPartyId + "";

                // With the month fixed, grouping by month yields at most one row. When nothing
                // matches there is no row, and MRP and Rate keep their values.
                qry = qry + "  Group By Month(R_Date) ";

                MySqlCommand cmd = new MySqlCommand(qry, cn);
                cmd.Parameters.AddWithValue("@Year", Year);
                using (MySqlDataReader dt = cmd.ExecuteReader())
                while (dt.Read())
                {
                    // MRP is replaced only when the sum has a value, and Rate then grows by MRP
                    // either way. MRP is the figure the "G.R.Bills" choice tests.
                    if (dt["SrAmt"] != null && dt["SrAmt"].ToString() != "")
                        ObjInvoice.MRP__IT_MRP = Convert.ToDouble(dt["SrAmt"].ToString());

                    ObjInvoice.Rate__IT_Rate = ObjInvoice.Rate__IT_Rate + ObjInvoice.MRP__IT_MRP;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reports whether another invoice line in the current year already uses the same case
        /// number, cut number and godown for this item. Lines of invoice Id are excluded, so an
        /// invoice being edited does not match itself. Returns true for a count above zero. Returns
        /// false when none is found and also when the query fails.
        /// </summary>
        public bool IsDuplicateCaseNo_VALRALIN(string CaseNo, Int64 ItemId, string CutNo, string Godown, Int64 Id)
        {
            string Qry;
            MySqlCommand cmd;
            int DupCnt;
            try
            {
                cn = objCmp.ConnectForReader(0);
                Qry = "";
                Qry = " select Count(*) from invoice_transaction IT,invoice_master IM ";
                Qry = Qry + " where IM.IM_Id = IT.IT_Id and IM.IM_Year = @CurrentYear ";

                // Case, cut and godown are stored in IT_Desc3, IT_Desc1 and IT_Desc2 and bound as
                // parameters. The item and invoice ids are numbers written into the query text.
                Qry = Qry + " and IT_Desc3 = @CaseNo and IT_Desc1 = @CutNo and IT_Desc2 = @Godown";

                Qry = Qry + " and IT_ItemId = " + ItemId + " and IT_Id != " + Id + " ";

                cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@CurrentYear", objCmp.CurrentYear);
                cmd.Parameters.AddWithValue("@CaseNo", CaseNo);
                cmd.Parameters.AddWithValue("@CutNo", CutNo);
                cmd.Parameters.AddWithValue("@Godown", Godown);
                DupCnt = int.Parse(cmd.ExecuteScalar().ToString());
                if (DupCnt == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }
}
