/*
 * Edits the C-form details of one invoice, identified by GvId. Load applies the theme, sets the
 * date to today, reads the invoice's stored form flag, and fills the controls only when that flag
 * is "T". Save writes the checkbox as "T" or "F", along with the number and date, under the same
 * id, then closes the form. A failure in either handler is shown and logged, and the form stays
 * open.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The C-form of one invoice (the ZENVATEC invoice lists open it on the chosen bill, GvId = its
    /// IM_Id): whether the form was received, its number and date, read and saved through the
    /// invoice data layer's Get_FormRvcdFlag / UpdateFlag_FormRcvd.
    /// </summary>
    public partial class FrmCFormZENVATEC : Form
    {
        public string GvId = "";
        private string LogMessage;

        public FrmCFormZENVATEC()
        {
            InitializeComponent();
        }

        private void FrmCFormZENVATEC_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Today's date is kept when there is no record or the form was not received.
                dtpFormDate.Value = DateTime.Now;
                // GvId must parse as a long. With the default "" Convert.ToInt64 throws, the catch
                // below reports the error, and the controls keep their defaults.
                BaseInvoice ObjInvoice = Program.ObjInvoiceDL.Get_FormRvcdFlag(Convert.ToInt64(GvId));
                // A null result or any flag other than "T" leaves the box unchecked and the number
                // empty.
                if (ObjInvoice != null && ObjInvoice.RcvdForm__IM_RcvdForm == "T")
                {
                    chkRcvdForm.Checked = true;
                    txtFormNo.Text = ObjInvoice.FormNo__IM_FormNo;
                    dtpFormDate.Value = ObjInvoice.FormDate__IM_FormDate;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInvoice ObjInvoice = new BaseInvoice();
                ObjInvoice.Id__IM_Id = Convert.ToInt64(GvId);
                // The checkbox is stored as "T" for checked and "F" otherwise. This matches the
                // "T" test made on load.
                ObjInvoice.RcvdForm__IM_RcvdForm = chkRcvdForm.Checked ? "T" : "F";
                ObjInvoice.FormNo__IM_FormNo = txtFormNo.Text;
                ObjInvoice.FormDate__IM_FormDate = dtpFormDate.Value;
                Program.ObjInvoiceDL.UpdateFlag_FormRcvd(ObjInvoice);
                // Close runs only after the update returns. If the update throws, the form stays
                // open with its entries so the user can try again.
                this.Close();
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
            this.Close();
        }
    }
}
