using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    // The manual-clear dialog that the purchase challan lists open for the highlighted challan
    // (btnManualClear_Click): they hand it the challan id (Id), its number (InvoiceNum), date
    // (InvDate), party (AccName) and amount (Amt), show it modally and refresh the row afterwards.
    // Clear marks the challan cleared by hand, UnClear takes the mark off, through
    // PChallanDL.ManualClear_Bill (IM_RMClear of the challan and the clear flags of its stock
    // rows), the flag the lists colour cleared rows by.
    public partial class frmManualClear : Form
    {
        public long Id;
        public string InvoiceNum = "";
        public DateTime InvDate;
        public string AccName = "";
        public string Amt = "";
        private string LogMessage;
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmManualClear()
        {
            InitializeComponent();
        }

        private void frmManualClear_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                txtInvoiceNo.Text = InvoiceNum;
                txtDate.Text = InvDate.ToString("dd/MM/yyyy");
                txtAccName.Text = AccName;
                txtAmt.Text = Amt;
                this.CancelButton = this.btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Set_Clear("T");
        }

        private void btnUnClear_Click(object sender, EventArgs e)
        {
            Set_Clear("F");
        }

        private void Set_Clear(string Flag)
        {
            try
            {
                ObjChallanPDL.ManualClear_Bill(Id, Flag);
                Program.oGlobal.objLog.WriteLog("Manual clear of " + InvoiceNum + " (Id " + Id + ") set to " + Flag + ".");
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
