/*
 * Builds the displayed invoice number and handles grid data errors for the invoice form. The
 * number is made from a template read from the company INI file. Each placeholder in the template
 * is replaced with text from the prefix, invoice-number, inv-no and suffix boxes, and the result
 * is written to txtStrInvNo. Prefix edits rebuild the number right away.
 */
using System;

using System.Windows.Forms;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1New : Form
    {
        #region Datagrid MyRegion
        /// <summary>
        /// Suppresses a grid data error only when its message exactly matches one of three known
        /// texts and the offending cell's value is null; any other error keeps the grid's default
        /// handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                    e.ThrowException = false;
            }
            if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                { e.ThrowException = false; return; }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object cellValue = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                    e.ThrowException = false;
            }
        }

        

        #endregion
        #region textbox ch
        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }
        public void Set_strInvoiceNo()
        {
            try
            {
                // Falls back to "PFX-INVOICENO-SFX" when the INI key is absent, so prefix 'AB',
                // invoice 12 and suffix 'X' give 'AB-12-X'.
                string InvoiceFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                //Split Prefix
                InvoiceFormat = InvoiceFormat.Replace("PFX", txtPrefix.Text.ToString());

                //Split invoiceNo
                InvoiceFormat = InvoiceFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());

                //Split invoiceNo
                InvoiceFormat = InvoiceFormat.Replace("INVNO", txtInvNo.Text.ToString());

                //Split Sufix
                if (txtSuffix.Text.Length > 0)
                {
                    InvoiceFormat = InvoiceFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // With an empty suffix the dash is removed together with the token, so
                    // 'AB-12-SFX' becomes 'AB-12' rather than leaving a trailing dash.
                    InvoiceFormat = InvoiceFormat.Replace("-SFX", "");
                }


                txtStrInvNo.Text = InvoiceFormat;
            }
            catch (Exception ex)
            {

                // On failure the error is shown and logged, and txtStrInvNo keeps its previous
                // text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees designer-created components only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
