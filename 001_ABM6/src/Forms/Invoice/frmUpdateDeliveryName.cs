/*
 * A dialog that writes one delivered-by name onto a set of invoices. The caller puts the ids in
 * ItemId before showing it. Save trims the typed name and refuses it when blank. It then passes
 * ItemId and the name to Program.ObjInvoiceDL.UPdate_Deliveredby_Invoice and closes.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The GST invoice lists' delivery dialog: sets the delivered-by name (IM_DeliverdBy) on the
    /// ticked invoices ItemId (their ids, comma-separated) through InvoiceDL.UPdate_Deliveredby_Invoice.
    /// </summary>
    public partial class frmUpdateDeliveryName : Form
    {
        /// <summary>
        /// ItemId is not checked here, so whatever string the caller sets reaches the data layer
        /// unchanged.
        /// </summary>
        public string ItemId = "";
        string LogMessage;

        public frmUpdateDeliveryName()
        {
            InitializeComponent();
        }

        private void frmUpdateDeliveryName_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                txtDeliveryBy.Focus();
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
                // The check and the saved value both use the trimmed text. A name typed with
                // spaces around it is saved without them, and spaces alone count as blank.
                if (txtDeliveryBy.Text.Trim() == "")
                {
                    MessageBox.Show("Please Enter Delivery Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDeliveryBy.Focus();
                    return;
                }
                Program.ObjInvoiceDL.UPdate_Deliveredby_Invoice(ItemId, txtDeliveryBy.Text.Trim());
                // The dialog closes only after the update returns. An exception leaves it open
                // with the typed name kept.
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
