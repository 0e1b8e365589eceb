/*
 * Prints delivery challans for the invoices checked in the grid, and tracks which invoices are
 * selected. Print_DelivaryChallan collects the IDs from column 2 of checked, visible rows. It
 * builds report parameters from the address option, the company name, an INI setting and the print
 * list text, then passes them to a report viewer that either previews or prints directly.
 * Get_Selected_Invoices counts checked rows, stopping at two, and records the ID and row index of
 * the last one seen. Closing the form clears the shared selection IDs and replaces the global form
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Net.Mail;
using MySql.Data.MySqlClient;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : Form
    {
        #region Event Procedure


        public void Print_DelivaryChallan()
        {

            // The last grid row is never scanned; iRows also sizes both arrays, so slots beyond
            // the selected count stay zero when the arrays reach the viewer.
            int iRows = dataGridView1.Rows.Count - 1;
            int j = 0;
            long[] alngSelectedRowsIndex = new long[iRows]; // ceate array for selected record index
            List<long> SelectedIndex = new List<long>();

            long[] rptNoArray = new long[iRows]; ; // create array for global report no 

            for (int i = 0; i < iRows; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A checked, visible row whose column 5 is empty or reads "reference"
                        // cancels the whole print with a warning, even if other checked rows were
                        // valid.
                        if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                        {

                            // Column 2 must parse as a whole number; IDs fill the array in grid
                            // order, so checked rows 1 and 4 put their IDs in slots 0 and 1.
                            lngId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            alngSelectedRowsIndex[j] = lngId;
                            j = j + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // If neither address option is checked, the header stays hidden.
            string HeaderVisible = "N";

            if (OptWithAddress.Checked == true)
            { HeaderVisible = "Y"; }
            else if (optWithoutAdd.Checked == true)
            { HeaderVisible = "N"; }

            // Only the first report number is set; the remaining slots stay zero.
            rptNoArray[0] = 1;

            ABM_6.Reports.Master.rptViewer oView = new ABM_6.Reports.Master.rptViewer();
            oView.ReportName = "DeliveryChallanReport.Rpt";
            oView.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                // "T" sends the report straight to the printer instead of previewing it.
                oView.DirectPrint = "T";
            }
            // Falls back to "20" when the company INI has no MaxCounter1 entry under ChallanList.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> oParams = new List<AmisysItem>();
            oParams.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            oParams.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            oParams.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            oParams.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            oView.ParameterList = oParams;
            oView.intid = alngSelectedRowsIndex;
            oView.Rptid = rptNoArray;
            oView.Show();
        }



        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void frmInvoiceListVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // The global form reference is replaced with a new instance, so later code using it
            // gets an unopened form rather than this closed one.
            Program.frmZInvoiceList = new frmInvoiceListVALRALIN();

        }
        #endregion

        #region Function Procedure
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                // intID is not reset, so with no checked rows it keeps the caller's value.
                intSelRecs = 0;
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        
                        // Returns on the second checked row, so a count of 2 means two or more,
                        // and intID and intRow then refer to that second row.
                        if (intSelRecs > 1)
                        {

                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and written to the exception log rather than
                // rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #endregion

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Toggling the payment-days option reloads the grid.
            Fill_InviceGridView();
        }
    }
}
