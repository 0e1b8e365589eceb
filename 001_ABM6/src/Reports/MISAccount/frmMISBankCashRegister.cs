/*
 * Lets the user choose the bank or cash register, a date period and, optionally, one account, then
 * opens the shared register report with a SQL query built from those choices. Print leads to
 * Print_InvoiceList, which calls Set_Query_InvoicelistDetail; that method reads amPeriod and the
 * account picker's SelId into ObjFilter and builds the query text. The same radio button,
 * rdInvoice, picks the picker's account group, the report header, the report flag and the group
 * used in the query, so these four always agree. Each activation resets the period to today and
 * selects the bank option again. Closing clears global selection ids and puts a fresh instance in
 * the program-wide form slot.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Reports.MISAccount
{
    public partial class frmMISBankCashRegister : Form
    {
        #region ==========================================  VARIABLES ====================================

        string LogMessage;
        #endregion
        #region=========================================   OBJECT ============================================


        /// <summary>
        /// Set_Query_InvoicelistDetail overwrites CustId, FromDate and ToDate here on every print,
        /// so no earlier filter carries over.
        /// </summary>
        Weldano.InvoiceFilter ObjFilter = new Weldano.InvoiceFilter();
        #endregion

        public frmMISBankCashRegister()
        {
            InitializeComponent();
        }


        private void frmMISBankCashRegister_Load(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmMISBankCashRegister_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;


                // Activated fires each time the form regains focus, so any period the user set is
                // replaced by a single day, today, on return.
                amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.Period = "DATEWISE";

                // Clearing and then setting the option makes CheckedChanged fire even when bank
                // was already selected, and it switches the choice back from cash.
                rdInvoice.Checked = false;
                rdInvoice.Checked = true;






                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstCustParty_ShowList()
        {
            try
            {
                // The list pops up relative to gbWork; with gbWork at (6,44) it opens at (406,134)
                // with a size of 400 by 350.
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                alstCustParty.objCmp = Program.MyCmp2;

                // This runs as the list is shown, so it is scoped to the bank or cash group chosen
                // at that moment; if neither option is checked, GrpNo keeps its previous value.
                if (rdInvoice.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpBank.ToString();
                }
                else if (rdPurchase.Checked)
                {
                    alstCustParty.GrpNo = Program.oGlobal.GrpCash.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The bank option prints the bank register, the cash option the cash register.
            Print_InvoiceList();

        }

        public void Print_InvoiceList()
        {
            try
            {
                String reportPath = "";

                // Both registers use one report file; the Header and Flag parameters ("B" for
                // bank, "C" for cash) tell it which one it is printing.
                reportPath = "rptMISBankRegister.rpt";

                String strHeader = rdInvoice.Checked ? "BANK REGISTER" : "CASH REGISTER";
                String Flag = rdInvoice.Checked ? "B" : "C";


                String StrQuery = Set_Query_InvoicelistDetail();


                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                ObjrptViewer.ReportName = reportPath;
                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> Para = new List<Weldano.AmisysItem>();
                Para.Add(new Weldano.AmisysItem("HeaderVisible", 0, "Y", 0));
                // The dates are passed in the same yyyy-MM-dd form that the query uses, so the
                // report's printed range matches the rows.
                Para.Add(new Weldano.AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                Para.Add(new Weldano.AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                Para.Add(new Weldano.AmisysItem("StrQuery", 0, StrQuery, 0));
                Para.Add(new Weldano.AmisysItem("Header", 0, strHeader, 0));
                Para.Add(new Weldano.AmisysItem("Flag", 0, Flag, 0));






                Para.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ObjrptViewer.ParameterList = Para;

                ObjrptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public String Set_Query_InvoicelistDetail()
        {

            DateTime fromdt = amPeriod.FromDate;
            DateTime Todt = amPeriod.ToDate;
            String BillFrom = Program.oGlobal.CmpCode;
            String cmpname = Program.oGlobal.CmpName;


            // SelId is 0 when no account has been picked, which is the designer default, and the
            // query then covers the whole group.
            ObjFilter.CustId = alstCustParty.SelId;
            ObjFilter.FromDate = fromdt;
            ObjFilter.ToDate = Todt;

            // The vouchers of the account picked, or of every account of the bank (cash) group,
            // in the period, with their amounts on the debit and credit side.
            String StrQuery = "";
            // IF splits V_Amt by V_Sign: a 'D' voucher of 500 gives Debit 500 and Credit 0, and a
            // 'C' voucher gives the reverse.
            StrQuery += " select AM.AM_AccName CustName, V.*, if(V.V_Sign='D', V.V_Amt, 0) Debit, if(V.V_Sign='C', V.V_Amt, 0) Credit " + System.Environment.NewLine;
            StrQuery += "  from vouchers V, account_master AM " + System.Environment.NewLine;
            StrQuery += " where AM.AM_AccId = V.V_AccId " + System.Environment.NewLine;
            // A picked account takes priority over the group, whichever register option is
            // checked.
            if (ObjFilter.CustId > 0)
                StrQuery += " AND V.V_AccId = " + ObjFilter.CustId + " " + System.Environment.NewLine;
            else
                StrQuery += " AND AM.AM_GrpNo = " + (rdInvoice.Checked ? Program.oGlobal.GrpBank : Program.oGlobal.GrpCash) + " " + System.Environment.NewLine;
            // date() drops the time of day, so when from and to are both today every voucher of
            // today is included, not only those at midnight.
            StrQuery += " and  date(V.V_Date) BETWEEN ('" + fromdt.ToString("yyyy-MM-dd") + "') and ('" + Todt.ToString("yyyy-MM-dd") + "')  ";
            // Sorting by V_Id after the date keeps vouchers from the same day in a fixed order.
            StrQuery += "  order by V.V_Date, V.V_Id " + System.Environment.NewLine;
            return StrQuery;
        }


        public void Print_PurchaseList()
        {
            try
            {


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }










        private void frmMISBankCashRegister_FormClosed(object sender, FormClosedEventArgs e)
        {

            // These program-wide selection ids are reset so that a later form does not pick up a
            // stale choice after this one closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // The program-wide slot gets a new, unshown instance, so the next opening uses it
            // rather than the closed form.
            Program.frmZMISbankcashregisters = new frmMISBankCashRegister();

        }


        private void rdInvoice_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdPurchase_CheckedChanged(object sender, EventArgs e)
        {

        }



    }
}
