/*
 * Button handlers on a maintenance form run one-off repairs against the MySQL invoice, voucher,
 * reference, jobwork and account tables of the current company. Most handlers follow one path:
 * take a connection from Program.MyCmp2.ConnectForReader into the shared cn field, fill a
 * DataTable with rows that fail a consistency check, then loop over those rows running
 * parameterised updates or passing IDs to the invoice data layer to rebuild vouchers and
 * references. The party handlers work in pairs: a listing handler fills dataGridView3 and toggles
 * btnCustomer1 or btnSupplier1, and the apply handlers read that grid by column name.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using System.Data.SqlClient;
using ObbeNix;
using MySql.Data.MySqlClient;
using ABM6_Account.DataLayer;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
using CrystalDecisions.CrystalReports.Engine;
using ExpandableGridView;
using System.Net.Mail;
using CrystalDecisions.Shared;
using ABM6_Reference.DataLayer;
using ABM6_Account;
namespace ABM_6.MDI
{
    public partial class frmBugList : Form
    {
        /// <summary>
        /// For each month 1 to 12 of Program.CurrentYear, finds invoice vouchers (V_EntryType 'I')
        /// whose credit total differs from their debit total and passes their IDs, comma-separated,
        /// to TransferGST_Invoice_Voucher_Temp. An exception stops the loop and is shown in a
        /// message box, so months already processed stay changed.
        /// </summary>
        private void button30_Click_1(object sender, EventArgs e)
        {
            try
            {
                for (int Count = 1; Count <= 12; Count++)
                {
                    // A connection is taken for every month and stored in the shared cn field.
                    cn = Program.MyCmp2.ConnectForReader();
                    string Id = "";
                    string Qry = "";
                    // Subquery A yields one row per voucher key (V_Id, V_EntryType, V_Type); B and
                    // C sum V_Amt for credit and debit lines on the same key. With left joins and
                    // ifnull a missing side counts as 0, so a voucher with debits of 500 and no
                    // credit lines gives Credit 0 and Debit 500 and is listed.
                    Qry += "  select A.*,ifnull(B.CAmt,0) Credit,ifnull(C.DAmt,0) Debit from (  " + System.Environment.NewLine;
                    // Only the month is concatenated into the text, and it comes from the loop
                    // counter; the year is bound as @Year.
                    Qry += "  select V_Id,V_ENtryType,V_Type,V_Date,V_VchNo,V_VoucherNo from vouchers where V_EntryType = 'I' and  V_Year = @Year and month(V_Date) = " + Count + " group by V_Id,V_EntryType,V_Type order by V_Id,V_Type,V_EntryType)  " + System.Environment.NewLine;

                    Qry += "   A left join  " + System.Environment.NewLine;
                    Qry += "   (select sum(V_Amt) CAmt,V_Sign,V_Id,V_Type,V_EntryType  from vouchers where V_Sign ='C' and V_EntryType = 'I' and V_Year = @Year  and month(V_Date) = " + Count + " group by V_Id,V_EntryType,V_Type order by V_Id,V_Type,V_EntryType)  " + System.Environment.NewLine;
                    Qry += "   B on A.V_Id =B.V_Id and A.V_Type = B.V_Type and A.V_EntryType = B.V_EntryType  " + System.Environment.NewLine;
                    Qry += "   left join  " + System.Environment.NewLine;
                    Qry += "   (select sum(V_Amt) DAmt,V_Sign,V_Id,V_Type,V_EntryType  from vouchers where V_Sign ='D' and V_EntryType = 'I' and V_Year = @Year  and month(V_Date) = " + Count + "  group by V_Id,V_EntryType,V_Type order by V_Id,V_Type,V_EntryType)  " + System.Environment.NewLine;
                    Qry += "   C on A.V_Id =C.V_Id and A.V_Type = C.V_Type and A.V_EntryType = C.V_EntryType  " + System.Environment.NewLine;
                    // Keeps only unbalanced vouchers; the filter uses the select aliases Credit
                    // and Debit, which MySQL accepts in HAVING but not in WHERE.
                    Qry += "   having  Credit != Debit  " + System.Environment.NewLine;

                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
                    da.Fill(dt);
                    // Builds a list such as "12,15," whose trailing comma is trimmed below to
                    // "12,15".
                    for (int i = 0; i < dt.Rows.Count; i++) Id += dt.Rows[i]["V_Id"] + ",";
                    // A month with no unbalanced vouchers leaves Id empty and skips the transfer
                    // call.
                    if (Id.Length > 0)
                    {
                        Id = Id.Substring(0, Id.Length - 1);
                        Program.ObjInvoiceDL.TransferGST_Invoice_Voucher_Temp(Id);
                    }
                }
                MessageBox.Show("Done");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the agent of each invoice whose prefix is not 'AC' onto that invoice's 'I'
        /// voucher rows and its 'IS'/'IC' reference rows, one command per invoice.
        /// </summary>
        private void button39_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader();
            string Qry = "";
            DataTable dt = new DataTable();
            Qry = "select IM_AgentId,IM_Id from invoice_master  where IM_Prefix != 'AC'";
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string Agentid = "";
                string InId = "";
                Agentid = dt.Rows[i]["IM_AgentId"].ToString();
                InId = dt.Rows[i]["IM_Id"].ToString();
                // The two statements share one command and its parameters, and run in order when
                // executed; @InId carries a single invoice ID.
                Qry = "update vouchers  set V_AgentId = @AgentId where  V_EntryType = 'I' and V_Id in ( @InId) ;";
                Qry += "update Reference  set R_AgentId = @AgentId where  R_Type in ('IS','IC') and R_Id in ( @InId) ;";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@AgentId", Agentid);
                cmd.Parameters.AddWithValue("@InId", InId);
                // There is no try/catch here, so a failing update ends the loop with earlier
                // invoices already changed.
                cmd.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }

        /// <summary>
        /// For each payment voucher carrying an on-account amount, recomputes how much of each line
        /// is still unadjusted, splits the total between serial numbers 1 and 8 and all other
        /// lines, and stores the two totals in V_OnAccAmt1 and V_OnAccAmt2.
        /// </summary>
        private void button40_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader();
            string Qry = "";
            DataTable dt = new DataTable();
            Qry = "select V_Id from vouchers  where V_OnAccAmt > 0 and V_EntryType = 'PYMT' group by V_Id ";

            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string Id = "";
                Id = dt.Rows[i]["V_Id"].ToString();
                DataTable dt1 = new DataTable();
                Qry = " select A.V_SrNo,A.V_Amt,A.V_AccId,A.V_Id,A.V_EntryType,(A.V_Amt - ifnull(B.Amt,0)) OnAccAmt from ( " + System.Environment.NewLine;
                Qry += " select * from vouchers  where V_OnAccAmt > 0  and V_Id = @Id " + System.Environment.NewLine;
                Qry += " and  V_EntryType = 'PYMT' and V_SrNo != 9) A " + System.Environment.NewLine;
                Qry += " left join " + System.Environment.NewLine;
                Qry += " (select sum(R_Amt) Amt,R_AccId,R_Id ,R_Type " + System.Environment.NewLine;
                Qry += " from reference_transaction  where R_Type = 'PYMT'  and R_Id = @Id group by R_AccId,R_Id )  " + System.Environment.NewLine;
                Qry += " B on A.V_Id = B.R_Id and A.V_AccId = B.R_AccId and A.V_EntryType = B.R_Type " + System.Environment.NewLine;
                MySqlDataAdapter da1 = new MySqlDataAdapter(Qry, cn);
                da1.SelectCommand.Parameters.AddWithValue("@Id", Id);
                da1.Fill(dt1);
                double BillAdjsutedAmount = 0;
                double TDS_Amount = 0;
                for (int j = 0; j < dt1.Rows.Count; j++)
                {
                    // V_SrNo is compared as text, so lines "1" and "8" go to TDS_Amount and every
                    // other line goes to BillAdjsutedAmount.
                    if (dt1.Rows[j]["V_SrNo"].ToString() == "1" || dt1.Rows[j]["V_SrNo"].ToString() == "8") TDS_Amount += Convert.ToDouble(dt1.Rows[j]["OnAccAmt"].ToString());
                    else BillAdjsutedAmount += Convert.ToDouble(dt1.Rows[j]["OnAccAmt"].ToString());
                }
                // The same two totals are written to every PYMT and RCPT row sharing this V_Id,
                // not to individual lines.
                Qry = "update vouchers  set V_OnAccAmt1 = @TdsAmount,V_OnAccAmt2 = @BillAdjustedAmount where  V_EntryType in ('PYMT','RCPT') and V_Id in ( @Id) ;";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@TdsAmount", TDS_Amount);
                cmd.Parameters.AddWithValue("@BillAdjustedAmount", BillAdjsutedAmount);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Clears the GR amount, date and number on invoices that have IM_GrAmt above zero but no
        /// 'SR' reference rows of R_RefType 'I' pointing at them.
        /// </summary>
        private void btnGRUpdat_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader();
            string Qry = "";
            DataTable dt = new DataTable();
            Qry += " select IM_GrAmt,IM_GrDate,IM_GrNo,AMount,IM_Id from ( " + System.Environment.NewLine;
            Qry += " select * from invoice_master  where IM_GRAMT > 0 ) A " + System.Environment.NewLine;
            Qry += " left join( " + System.Environment.NewLine;
            Qry += " select Sum(R_Amt) AMount,R_RefId from reference where R_Type = 'SR' and R_RefType = 'I'group by R_RefId) " + System.Environment.NewLine;
            Qry += " B on A.IM_Id = B.R_RefId  " + System.Environment.NewLine;
            // isnull(AMount) is true only where the left join found no matching reference group,
            // because a sum over matched rows is not null.
            Qry += " where  isnull(AMount); " + System.Environment.NewLine;
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string Id = "";

                Id = dt.Rows[i]["IM_Id"].ToString();
                // The date becomes NULL while the GR number becomes an empty string.
                Qry = "update invoice_master  set IM_GrAmt =0,IM_GrDate =null ,IM_GrNo = '' where  IM_Id in (@Id) ";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        /// <summary>
        /// Writes one fixed R30_Name value under the SalesGInvoiceNew section into the INI of each
        /// company in dtCmpName and of the current company, then posts vouchers and reference rows
        /// for current-year credit invoices (prefix not 'AC' or 'SR') that have no 'I' reference
        /// row.
        /// </summary>
        private void btnJune_Click(object sender, EventArgs e)
        {
            // The loop runs one pass more than the company table has rows; that extra last pass
            // targets Program.oGlobal.CompanyIni.
            for (int c = 0; c < Program.MyCmp2.dtCmpName.Rows.Count + 1; c++)
            {
                string CmpINI = "";
                if (c < Program.MyCmp2.dtCmpName.Rows.Count) CmpINI = Program.MyCmp2.dtCmpName.Rows[c]["CmpINI"].ToString();
                else CmpINI = Program.oGlobal.CompanyIni;
                INIAccess.INIWrite(CmpINI, "SalesGInvoiceNew", "R30_Name", "C_15,M.RndOff,T,+,T-05,=,0");
            }

            cn = Program.MyCmp2.ConnectForReader();
            string Qry = "";
            DataTable dt = new DataTable();
            Qry += " select * from ( " + System.Environment.NewLine;
            Qry += " select * from invoice_master where IM_Year = @Year and IM_Prefix not in ('AC','SR') and IM_CashCredit = 'Credit') " + System.Environment.NewLine;
            Qry += " A left join " + System.Environment.NewLine;
            Qry += " (select R_Id from reference where R_Year = @Year and R_Type = 'I') B " + System.Environment.NewLine;
            Qry += " on A.IM_Id = B.R_Id " + System.Environment.NewLine;
            // isnull(R_Id) keeps only invoices the left join could not match to a reference row.
            Qry += " where isnull(R_Id) " + System.Environment.NewLine;
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
            da.Fill(dt);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var InvoiceM = new BaseInvoice();
                // Each column goes through ToString and a Convert or Parse call, so a NULL numeric
                // column turns into an empty string and throws; with no try/catch that stops the
                // loop after the invoices already saved.
                InvoiceM.Id__IM_Id = Convert.ToInt64(dt.Rows[i]["IM_Id"].ToString());
                InvoiceM.MacId__IM_MacId = Convert.ToInt32(dt.Rows[i]["IM_MacId"].ToString());
                InvoiceM.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[i]["IM_RecId"].ToString());
                InvoiceM.UserId__IM_UserId = Convert.ToInt32(dt.Rows[i]["IM_UserId"].ToString());
                InvoiceM.Year__IM_Year = dt.Rows[i]["IM_Year"].ToString();
                InvoiceM.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                InvoiceM.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString());
                InvoiceM.CustomerId__IM_CustId = Convert.ToInt32(dt.Rows[i]["IM_CustId"].ToString());
                InvoiceM.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());
                InvoiceM.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                InvoiceM.Type__IM_Type = dt.Rows[i]["IM_Type"].ToString();
                InvoiceM.Prefix__IM_Prefix = dt.Rows[i]["IM_Prefix"].ToString();
                InvoiceM.Suffix__IM_Suffix = dt.Rows[i]["IM_Suffix"].ToString();
                InvoiceM.StrInvNo__IM_StrInvNo = dt.Rows[i]["IM_StrInvNo"].ToString();
                InvoiceM.InvNo__IM_InvNo = int.Parse(dt.Rows[i]["IM_InvNo"].ToString());
                InvoiceM.InvoiceNumber__IM_InvoiceNo = dt.Rows[i]["IM_InvoiceNo"].ToString();
                InvoiceM.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks1"].ToString();
                InvoiceM.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Remarks3"].ToString();
                InvoiceM.ReverseCharge__IM_ReverseCharge = dt.Rows[i]["IM_ReverseCharge"].ToString();
                InvoiceM.TaxTypeId__IM_TaxTypeId = Convert.ToInt32(dt.Rows[i]["IM_TaxTypeId"].ToString());
                InvoiceM.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[i]["IM_GCGST"].ToString());
                InvoiceM.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax08AccId"].ToString());
                InvoiceM.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[i]["IM_GSGST"].ToString());
                InvoiceM.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax09AccId"].ToString());
                InvoiceM.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[i]["IM_GIGST"].ToString());
                InvoiceM.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax10AccId"].ToString());
                InvoiceM.CessAmt__IM_CessAmt = Convert.ToDouble(dt.Rows[i]["IM_CessAmt"].ToString());
                InvoiceM.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dt.Rows[i]["IM_Tax07AccId"].ToString());
                InvoiceM.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                InvoiceM.RndOffAccId__IM_RndOffAccId = Convert.ToInt32(dt.Rows[i]["IM_RndOffAccId"].ToString());
                InvoiceM.SalesAccId__IM_SalesAccId = Convert.ToInt32(dt.Rows[i]["IM_SalesAccId"].ToString());
                InvoiceM.AgentId__IM_AgentId = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
                InvoiceM.CashCredit__IM_CashCredit = dt.Rows[i]["IM_CashCredit"].ToString();
                // Tax and round-off account IDs stored as 0 are replaced by the company defaults
                // from Program.oGlobal before posting.
                if (InvoiceM.Tax07AccId__IM_Tax07AccId == 0) InvoiceM.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                if (InvoiceM.Tax08AccId__IM_Tax08AccId == 0) InvoiceM.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                if (InvoiceM.Tax09AccId__IM_Tax09AccId == 0) InvoiceM.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                if (InvoiceM.Tax10AccId__IM_Tax10AccId == 0) InvoiceM.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                if (InvoiceM.RndOffAccId__IM_RndOffAccId == 0) InvoiceM.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
                // Uses the form's own ObjInvoiceDL rather than Program.ObjInvoiceDL; vouchers are
                // posted before reference rows, and the invoice is passed by ref, so either call
                // may change it before the next one reads it.
                ObjInvoiceDL.Save_InvoiceToVoucher_2019(ref InvoiceM, "Save", false, "Sales");
                ObjInvoiceDL.Save_InvoiceToreference(ref InvoiceM, "New");
            }
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Sets CustomerSave to "T" under PaymentAgencyNew in the current company INI, then for
        /// each payment voucher copies R_Acc2Id from its 'PYMT' reference rows onto the voucher's
        /// PYMT and RCPT rows.
        /// </summary>
        private void btnvouchers_Click(object sender, EventArgs e)
        {
            INIAccess.INIWrite(Program.oGlobal.CompanyIni, "PaymentAgencyNew", "CustomerSave", "T");
            cn = Program.MyCmp2.ConnectForReader();
            string Qry = "";
            DataTable dt = new DataTable();
            Qry += " select V_Id from vouchers where V_EntryType = 'PYMT' group by V_Id " + System.Environment.NewLine;
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            da.Fill(dt);
            for (int a = 0; a < dt.Rows.Count; a++)
            {
                DataTable dt1 = new DataTable();
                string Id = "";
                Id = dt.Rows[a]["V_Id"].ToString();
                Qry = " select R_Acc2Id from reference where R_Type = 'PYMT' and R_Id = @Id  group by R_Acc2Id ";
                MySqlDataAdapter da1 = new MySqlDataAdapter(Qry, cn);
                da1.SelectCommand.Parameters.AddWithValue("@Id", Id);
                da1.Fill(dt1);
                // Only a voucher whose reference rows hold exactly one distinct R_Acc2Id is
                // updated; zero or several distinct values leave it unchanged.
                if (dt1.Rows.Count == 1)
                {
                    string Acc2Id = dt1.Rows[0]["R_Acc2Id"].ToString();
                    Qry = " update vouchers set  V_Acc2Id = @Acc2Id where V_EntryType in ('RCPT','PYMT') and V_Id = @Id ";
                    MySqlCommand cmd = new MySqlCommand(Qry, cn);
                    cmd.Parameters.AddWithValue("@Acc2Id", Acc2Id);
                    cmd.Parameters.AddWithValue("@Id", Id);
                    cmd.ExecuteNonQuery();
                }
            }
            // The count shown is the number of payment vouchers examined, including those left
            // unchanged.
            MessageBox.Show("Success... Count is " + dt.Rows.Count);
        }

        /// <summary>
        /// Resets every jobwork_master row to IM_Cleared 'F', then sets 'T' on each ID listed in a
        /// non-empty V_Extra1 of any voucher.
        /// </summary>
        private void button41_Click(object sender, EventArgs e)
        {
            try
            {
                cn = Program.MyCmp2.ConnectForReader();
                String Qry = " update jobwork_master set IM_Cleared = 'F' ;";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                // cn is reassigned after cmd was built; the command keeps the connection object it
                // was created with.
                cn = Program.MyCmp2.ConnectForReader();
                // The reset runs before the marking loop, so jobwork rows no longer named by any
                // voucher end up 'F'.
                cmd.ExecuteNonQuery();
                MySqlDataAdapter da = new MySqlDataAdapter("select V_Extra1 from vouchers where V_Extra1 != '' ", cn);
                DataTable dt = new DataTable();
                da.Fill(dt);
                string Id = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Id = dt.Rows[i]["V_Extra1"].ToString();
                    // V_Extra1 is placed as text inside the IN list, so it must read as a
                    // comma-separated list of IDs such as "4,9" for the statement to parse.
                    Qry = " update jobwork_master set IM_Cleared = 'T' where IM_Id in (" + Id + ") ;";
                    cmd = new MySqlCommand(Qry, cn);
                    cn = Program.MyCmp2.ConnectForReader();
                    cmd.ExecuteNonQuery();
                }
                MessageBox.Show("Done");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// For each month of the current year, finds invoices (prefix not 'SR' or 'AC') that lack
        /// an 'I' voucher row with V_SrNo 1 in the same month and passes their IDs to
        /// TransferGST_Invoice_Voucher_Temp.
        /// </summary>
        private void button42_Click(object sender, EventArgs e)
        {
            try
            {
                for (int Count = 1; Count <= 12; Count++)
                {
                    cn = Program.MyCmp2.ConnectForReader();
                    string Id = "";
                    string Qry = "";
                    Qry += " select A.*,v_id from (   " + System.Environment.NewLine;
                    Qry += "    select im_Id,im_invNo from invoice_master where im_prefix not in ('SR','AC')  " + System.Environment.NewLine;
                    Qry += "    and  im_Year = @Year and month(im_Date) = " + Count + " )    " + System.Environment.NewLine;
                    Qry += "    A left join   " + System.Environment.NewLine;
                    Qry += "    (select V_ID " + System.Environment.NewLine;
                    Qry += "    from vouchers where  V_EntryType = 'I' and V_Year = @Year  " + System.Environment.NewLine;
                    // Both sides are limited to the same month number, so an invoice whose voucher
                    // row carries a date in a different month is treated as missing and
                    // transferred.
                    Qry += "    and month(V_Date) = " + Count + " and V_SrNo =1)   " + System.Environment.NewLine;
                    Qry += "    B on A.im_Id =B.V_Id    " + System.Environment.NewLine;
                    // isnull(v_id) keeps only invoices the left join could not match.
                    Qry += "   where isnull(v_id) " + System.Environment.NewLine;


                    DataTable dt = new DataTable();
                    MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
                    da.SelectCommand.Parameters.AddWithValue("@Year", Program.CurrentYear);
                    da.Fill(dt);
                    for (int i = 0; i < dt.Rows.Count; i++) Id += dt.Rows[i]["im_Id"] + ",";
                    if (Id.Length > 0)
                    {
                        Id = Id.Substring(0, Id.Length - 1);
                        Program.ObjInvoiceDL.TransferGST_Invoice_Voucher_Temp(Id);
                    }
                }
                MessageBox.Show("Done");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This handler and the next four differ only in the code passed to Set_Value: RCPT, PYMT,
        /// SR, PR and RCPTC.
        /// </summary>
        private void btnPatch5_Click(object sender, EventArgs e)
        {
            Set_Value("RCPT");
            MessageBox.Show("Done");
        }

        private void button45_Click(object sender, EventArgs e)
        {
            Set_Value("PYMT");
            MessageBox.Show("Done");
        }

        private void button43_Click(object sender, EventArgs e)
        {
            Set_Value("SR");
            MessageBox.Show("Done");
        }

        private void button44_Click(object sender, EventArgs e)
        {
            Set_Value("PR");
            MessageBox.Show("Done");
        }

        private void button46_Click(object sender, EventArgs e)
        {
            Set_Value("RCPTC");
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Sums reference amounts per account and type for 'IO' and 'PO' and writes each sum into
        /// account_master as AM_Opening, flagging AM_OpeningFlag 'T'.
        /// </summary>
        private void button47_Click(object sender, EventArgs e)
        {
            cn = Program.MyCmp2.ConnectForReader();
            // Grouping by both account and type gives an account holding both types two rows, and
            // the row read last sets its opening.
            string Qry = "   select R_AccId,sum(R_AMt) R_AMt,R_Type from reference where R_Type in ('IO','PO') group by R_AccId,R_Type  ";
            MySqlCommand cmd = new MySqlCommand(Qry, cn);
            MySqlDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                string R_AMt = dr["R_AMt"].ToString();
                string R_AccId = dr["R_AccId"].ToString();
                // The updates run on the connection from ConnectForReader(1), now held in cn; the
                // open reader keeps using the connection cmd was built with.
                cn = Program.MyCmp2.ConnectForReader(1);
                Qry = "update account_master set AM_Opening = @Opening, AM_OpeningFlag = 'T' where AM_AccId = @AccId;";
                MySqlCommand cmd1 = new MySqlCommand(Qry, cn);
                cmd1.Parameters.AddWithValue("@Opening", R_AMt);
                cmd1.Parameters.AddWithValue("@AccId", R_AccId);
                cmd1.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }
        /// <summary>
        /// Marks each account_detail row that is its own party as main party, then lists invoices
        /// whose IM_CPartyId points at a non-main detail row, with the bill customer name, the
        /// party named in the bill and its main party, in dataGridView3.
        /// </summary>
        private void btnCustomerMainParty_Click(object sender, EventArgs e)
        {
            btnSupplier1.Visible = false;
            btnCustomer1.Visible = true;
            cn = Program.MyCmp2.ConnectForReader();
            String Qry = "";
            // Running this update before the listing means rows with AD_AccId equal to AD_PartyId
            // no longer match AD_mainParty 'N' and are left out.
            Qry = " update account_detail set AD_mainParty='Y'  where AD_mainParty = 'N' and AD_AccId = AD_PartyId; ";
            MySqlCommand cmd = new MySqlCommand(Qry, cn);
            cmd.ExecuteNonQuery();
            dataGridView3.AutoGenerateColumns = true;
            Qry = "";
            Qry += " select IM_CPartyId,IM_CustId,C.AD_mainParty CP,AD_PartyId,AM.AM_AccName MaintPartyInBill,AM2.AM_AccName BillName,AM1.AM_AccName MaintParty " + System.Environment.NewLine;
            Qry += " from invoice_master IM,account_detail C,account_master AM,account_master AM1,account_master AM2 " + System.Environment.NewLine;
            Qry += " where IM.IM_CPartyId = C.AD_AccId and IM.IM_CPartyId = AM.AM_AccId and IM.IM_CustId = AM2.AM_AccId and C.AD_PartyId = AM1.AM_AccId  and IM_Prefix != 'AC' " + System.Environment.NewLine;
            Qry += " and C.AD_mainParty = 'N' " + System.Environment.NewLine;
            // Grouping collapses the result to one row per party and customer pair.
            Qry += " group by IM_CPartyId,IM_CustId; " + System.Environment.NewLine;
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            DataTable dt = new DataTable();
            da.Fill(dt);
            dataGridView3.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView3.DataSource = dt;
        }

        /// <summary>
        /// Supplier counterpart of the customer listing: same main-party update, but joins on
        /// IM_SPartyId and IM_SuppId and shows btnSupplier1 instead of btnCustomer1.
        /// </summary>
        private void button48_Click(object sender, EventArgs e)
        {
            btnSupplier1.Visible = true;
            btnCustomer1.Visible = false;
            cn = Program.MyCmp2.ConnectForReader();
            String Qry = "";
            Qry = " update account_detail set AD_mainParty='Y'  where AD_mainParty = 'N' and AD_AccId = AD_PartyId; ";
            MySqlCommand cmd = new MySqlCommand(Qry, cn);
            cmd.ExecuteNonQuery();
            dataGridView3.AutoGenerateColumns = true;
            Qry = "";
            Qry += " select IM_SPartyId,IM_SuppId ,C.AD_mainParty CP,AD_PartyId,AM.AM_AccName MaintPartyInBill,AM2.AM_AccName BillName,AM1.AM_AccName MaintParty " + System.Environment.NewLine;
            Qry += " from invoice_master IM,account_detail C,account_master AM,account_master AM1,account_master AM2 " + System.Environment.NewLine;
            Qry += " where IM.IM_SPartyId = C.AD_AccId and IM.IM_SPartyId = AM.AM_AccId and IM.IM_suppId = AM2.AM_AccId and C.AD_PartyId = AM1.AM_AccId  and IM_Prefix != 'AC' " + System.Environment.NewLine;
            Qry += " and C.AD_mainParty = 'N' " + System.Environment.NewLine;
            Qry += " group by IM_SPartyId,IM_SuppId; " + System.Environment.NewLine;
            MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
            DataTable dt = new DataTable();
            da.Fill(dt);

            dataGridView3.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView3.DataSource = dt;
        }

        /// <summary>
        /// For each grid row, moves every invoice from the listed IM_CPartyId to its main party
        /// AD_PartyId; the grid must hold the customer listing's columns, since the indexer looks
        /// up IM_CPartyId by name.
        /// </summary>
        private void button49_Click(object sender, EventArgs e)
        {
            // Stops before the last row, which in a DataGridView allowing user-added rows is the
            // empty new row.
            for (int i = 0; i < dataGridView3.Rows.Count - 1; i++)
            {
                String Id = dataGridView3["AD_PartyId", i].Value.ToString();
                String OldId = dataGridView3["IM_CPartyId", i].Value.ToString();
                cn = Program.MyCmp2.ConnectForReader();
                String Qry = "";
                // Several grid rows can share one old party; the first update moves all its
                // invoices, so later rows with the same OldId match nothing.
                Qry = " update invoice_master set IM_CPartyId = @Id where  IM_CPartyId =@OldId";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@OldId", OldId);
                cmd.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }

        /// <summary>
        /// Supplier counterpart of the customer apply loop: it needs the supplier listing's
        /// IM_SPartyId column in dataGridView3 and moves IM_SPartyId on every matching invoice to
        /// AD_PartyId.
        /// </summary>
        private void btnSupplier1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView3.Rows.Count - 1; i++)
            {
                String Id = dataGridView3["AD_PartyId", i].Value.ToString();
                String OldId = dataGridView3["IM_SPartyId", i].Value.ToString();
                cn = Program.MyCmp2.ConnectForReader();
                String Qry = "";
                Qry = " update invoice_master set IM_SPartyId = @Id where  IM_SPartyId =@OldId";
                MySqlCommand cmd = new MySqlCommand(Qry, cn);
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@OldId", OldId);
                cmd.ExecuteNonQuery();
            }
            MessageBox.Show("Done");
        }

    }
}
