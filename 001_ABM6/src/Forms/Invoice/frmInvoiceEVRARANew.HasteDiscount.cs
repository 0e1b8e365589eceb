/*
 * Fills invoice form fields from account records. The discount button reads the selected
 * customer's account and writes its discount into column 34 of a grid row counted twenty from the
 * end. A selection in alstHaste loads that account as a DataTable and copies AD_Transport into
 * txtTransport.
 */
using System;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using System.Data;
using System.Data.SqlClient;
using IxveRix;
using ObbeNix;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        private void btnGrtdiscount_Click(object sender, EventArgs e)
        {
            long id = alstcustomerNew.SelId;

            // Ids of zero or less skip the read and leave the grid unchanged.
            if (id > 0)
            {
                ABM6_Account.Account obj = new ABM6_Account.Account();
                obj = Program.ObjAccountDL.ReadAccountNew(id);

                double discount = obj.AccDetails.Discount__AD_Discount;
                // With 25 rows, the value lands in row 5.
                dataGridView1[34, dataGridView1.Rows.Count - 20].Value = discount;
            }
        }

        private void alstHaste_SelIndexChanged()
        {
            try
            {
                if (alstHaste.SelId > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();

                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstHaste.SelId, ref dt);

                    // Only the first row is used; an empty result leaves txtTransport unchanged.
                    if (dt.Rows.Count > 0)
                    {

                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks2_Validated(object sender, EventArgs e)
        {
           
        }
       

        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
