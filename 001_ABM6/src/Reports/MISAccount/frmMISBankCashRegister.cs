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

                // Applies the signed-in user's rights to this form's controls on every activation.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Escape then acts like the Cancel button and closes the form.
                this.CancelButton = btnCancel;


                // Activated runs every time the form regains focus, so the period goes back to
                // today and the mode to day-wise on each return to this screen.
                amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                amPeriod.Period = "DATEWISE";

                // Clearing then setting Checked forces CheckedChanged to fire even when the
                // designer already left the bank option checked, and puts the choice back on the
                // bank register each time.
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
                // Places the drop-down list relative to the work area, not to the list control
                // itself.
                alstCustParty.X_Axis = gbWork.Location.X + 400;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 400;
                alstCustParty.H_Height = 350;
                alstCustParty.objCmp = Program.MyCmp2;

                // The account list offers bank-group accounts for the bank register and cash-group
                // accounts for the cash register.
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
            // Only the bank option opens a report. With the cash option selected, Print does
            // nothing.
            if (rdInvoice.Checked)
            {
                Print_InvoiceList();
            }
            else
            {
            }

        }

        public void Print_InvoiceList()
        {
            try
            {
                String reportPath = "";

                reportPath = "rptMISBankRegister.rpt";

                String strHeader = "SALES REGISTER";
                String Flag = "I";


                String StrQuery = Set_Query_InvoicelistDetail();


                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                ObjrptViewer.ReportName = reportPath;
                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> Para = new List<Weldano.AmisysItem>();
                Para.Add(new Weldano.AmisysItem("HeaderVisible", 0, "Y", 0));
                // Uses the same yyyy-MM-dd form as the query, so the dates shown in the report
                // match the rows that were selected.
                Para.Add(new Weldano.AmisysItem("FromDate", 0, amPeriod.FromDate.ToString("yyyy-MM-dd"), 0));
                Para.Add(new Weldano.AmisysItem("Todate", 0, amPeriod.ToDate.ToString("yyyy-MM-dd"), 0));
                // The viewer gets the finished SQL text as a parameter rather than a filter
                // object.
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


            // A SelId of 0 means no account was picked, and the customer filter is then left out.
            ObjFilter.CustId = alstCustParty.SelId;
            ObjFilter.FromDate = fromdt;
            ObjFilter.ToDate = Todt;

            String StrQuery = "";
            // A suffix of 'SR' marks the row as a sales return, and every other suffix as a sale.
            StrQuery += " select AM.AM_AccName CustName ,sum(IT_Pcs) Pcs,sum(IT_Mtrs) Mtrs,IM.*,if(IM_Suffix='SR','Sales Return','Sales') VType " + System.Environment.NewLine;
            StrQuery += "  from invoice_master IM ,invoice_transaction  IT,account_master AM  " + System.Environment.NewLine;
            // Rows whose prefix is 'AC' are always left out of the register.
            StrQuery += " where IM.IM_Id = IT.IT_Id and AM.AM_AccId = IM.IM_CustId and IM.IM_Prefix != 'AC' " + System.Environment.NewLine;


            // Only a positive id narrows the query, so 0 or a negative id returns every account.
            if (ObjFilter.CustId > 0)
                StrQuery += " AND IM.IM_CustId = " + ObjFilter.CustId + " " + System.Environment.NewLine;

            if (ObjFilter.AgentId > 0)
                StrQuery += "  AND IM.IM_AgentId = " + ObjFilter.AgentId + "  " + System.Environment.NewLine;

            // The city is escaped because it is placed inside single quotes in the SQL text. This
            // screen has no city box, so the city is unset and the filter stays out.
            if (!string.IsNullOrEmpty(ObjFilter.City))
                StrQuery += " and  AD.AD_City ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(ObjFilter.City ?? "") + "' " + System.Environment.NewLine;




            // date() drops the time part, so entries made at any time on the last day still fall
            // inside the range.
            StrQuery += " and  date(IM.IM_Date) BETWEEN ('" + fromdt.ToString("yyyy-MM-dd") + "') and ('" + Todt.ToString("yyyy-MM-dd") + "')  ";
            // Grouping by invoice id gives one row per invoice, with pieces and metres summed over
            // its transaction lines.
            StrQuery += "  group by IT.IT_Id order by IM_Date " + System.Environment.NewLine;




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

            // Clears the shared selection ids so that other screens do not pick up a choice made
            // here.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // The closed form is disposed, so the global reference gets a fresh instance for the
            // next time it is opened.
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
