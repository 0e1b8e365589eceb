/*
 * A dialog that moves one bill to a different customer. The caller fills the public fields before
 * showing it. Load copies them into the labels and prepares the customer picker. Save checks the
 * pick, sends the new id, ItemId and the old CustId to Program.ObjInvoiceDL.Update_Customer, and
 * then closes. An error in any handler is shown, written to the exception log, and leaves the
 * dialog open.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The GST invoice lists' change-customer dialog: shows the bill ItemId (its number, date,
    /// amount and customer CustId) and moves it to the customer picked, with its stock,
    /// reference and sales voucher rows, through InvoiceDL.Update_Customer.
    /// </summary>
    public partial class frmUpdateCustomer : Form
    {
        /// <summary>
        /// These fields must be set before Show, because Load reads them only once. Changing them
        /// afterwards does not redraw the labels.
        /// </summary>
        public long ItemId;
        public int CustId;
        public string CustName = "";
        public string InvNo = "";
        public DateTime InvDate;
        public double BillAmt;
        string LogMessage;

        public frmUpdateCustomer()
        {
            InitializeComponent();
        }

        private void frmUpdateCustomer_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // InvDate is shown as dd/MM/yyyy and BillAmt with two decimals, so an amount of
                // 1234.5 reads as "1234.50".
                lblBill.Text = "Bill No : " + InvNo + "   Date : " + InvDate.ToString("dd/MM/yyyy") + "   Amount : " + BillAmt.ToString("0.00");
                lblOldCustomer.Text = "Customer : " + CustName;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.Focus();
            }
            catch (Exception ex)
            {
                // The logged text joins the form and method names, for example "Err ~
                // frmUpdateCustomer ~  frmUpdateCustomer_Load()  :   <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A pick needs both a non-zero SelId and a non-empty SelText. If either is
                // missing, the warning shows and the dialog stays open.
                if (alstCustomer.SelId == 0 || alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                // Picking the bill's current customer is refused, so Update_Customer never
                // receives the same id as both new and old customer.
                if (alstCustomer.SelId == CustId)
                {
                    MessageBox.Show("Please Select Another Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                // The arguments go in the order new customer id, bill id, old customer id. Close
                // runs only after the call returns, so a thrown error keeps the dialog open for
                // another try.
                Program.ObjInvoiceDL.Update_Customer(alstCustomer.SelId, ItemId, CustId);
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
