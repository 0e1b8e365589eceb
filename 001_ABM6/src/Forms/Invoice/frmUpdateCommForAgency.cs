/*
 * Sets the agent commission percentage of one agency invoice. The caller sets ItemId; Load reads
 * that invoice to fill the read-only number, customer and agent boxes, and Save parses the
 * percentage, writes it through Program.ObjInvoiceDL.Update_Comm and closes. An error in either
 * step is shown and logged, and the form stays open.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The agency invoice lists' commission dialog: shows invoice ItemId (number, customer,
    /// agent) and sets its agent commission percentage (IM_CommPer) through InvoiceDL.Update_Comm.
    /// </summary>
    public partial class frmUpdateCommForAgency : Form
    {
        public string SaveFlag = "Edit";
        public string Flag = "N";
        /// <summary>
        /// Invoice key; it must be set before the form is shown, because Load reads with it and
        /// Save writes back to it.
        /// </summary>
        public long ItemId;
        string LogMessage;

        public frmUpdateCommForAgency()
        {
            InitializeComponent();
        }

        private void frmUpdateCommForAgency_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // A null result leaves the three boxes blank, but the commission box stays
                // editable and Save still uses ItemId.
                ABM6_Invoice.Defination.Invoice ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_Agency(ItemId);
                if (ObjInvoice != null)
                {
                    txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    txtCustomer.Text = ObjInvoice.CustName;
                    txtAgent.Text = ObjInvoice.AgentName;
                }
                txtCommPer.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                double CommPer;
                // TryParse uses the current culture and accepts any number, including negatives or
                // values above 100; blank or non-numeric text keeps the dialog open.
                if (!double.TryParse(txtCommPer.Text, out CommPer))
                {
                    MessageBox.Show("Please Enter Commission %", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCommPer.Focus();
                    return;
                }
                // The key is passed as text, and Close runs only after the update returns, so a
                // failure leaves the dialog open with the value still entered.
                Program.ObjInvoiceDL.Update_Comm(ItemId.ToString(), CommPer);
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes without writing anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
