/*
 * Backs the invoice list form: when it closes it clears the global selection ids and replaces the
 * shared form instance with a new one, it reads checked rows from the invoice grid, it prints the
 * checked invoices through the report viewer, and it switches the manual-clear flag of the current
 * invoice on or off. Each grid method reads the checkbox from column 0 and the invoice id from
 * column 2, and skips the grid's final row. The fields intRow and GvId hold the row and id being
 * worked on, and LogMessage holds the text shown to the user and written to the log.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ABM_6.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM_6.Forms.Order;
using ABM_6.Reports.Master;
using System.Collections.Generic;
using ABM6_Quote;
using ABM_6;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {
        private void frmListInvoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the global customer, item, supplier and agent selections to 0 so that the
            // next screen does not inherit this form's choices.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Stores a new instance in the shared field so that a later open gets a fresh form and
            // not this closed one.
            Program.frmZInvoiceList = new frmListInvoice();
        }

        /// <summary>
        /// Get selected voucher id and row nos for edit vouchrs
        /// </summary>
        /// <param name="intSelRecs"></param>
        /// <param name="intID"></param>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // The loop stops one row short of Count, so the final grid row is never examined.
                int intTotRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intTotRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // intID is overwritten on each checked row, so it ends as the id of the
                        // last checked row that was examined.
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Stops at the second checked row, so intSelRecs ends as 0, 1 or 2 and
                        // callers can only tell "none", "one" or "more than one".
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function print the Invoice Report.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRows, intsrID;
            intRows = dataGridView1.Rows.Count - 1;
            intsrID = 0;
            // Sized to the number of examined rows, so every checked row fits; intsrID is the
            // count of checked rows.
            long[] intArr = new long[intRows];
            List<long> SelVchList = new List<long>();
            string strIds = "";
            string strIds2 = "";
            for (int i = 0; i < intRows; i++)
            {
                long intId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    intId = long.Parse(dataGridView1[2, i].Value.ToString());
                    intArr[intsrID] = intId;
                    // Builds a comma-separated id list; ids 5 and 9 give "5,9," here and "5,9"
                    // after the trailing comma is trimmed below.
                    strIds = strIds + intId.ToString() + ",";
                    intsrID = intsrID + 1;
                }
            }
            // With nothing checked, the user is warned and no report opens; this also keeps the
            // Substring below from running on an empty string.
            if (intsrID <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);
            int arrCount = 1;
            long[] arrPrintNo = new long[arrCount];

            arrPrintNo[0] = (long)1;
            // The second id parameter is always the fixed value "1", matching arrPrintNo[0].
            strIds2 = "1";

            string strHeaderVisible = "N";

            // The header and address block prints only when ChkWithAddress is ticked and is passed
            // to the report as "Y" or "N".
            if (ChkWithAddress.Checked == true)
            {
                strHeaderVisible = "Y";
            }
            else
            {
                strHeaderVisible = "N";
            }

            rptViewer rp = new rptViewer();
            rp.ReportName = "InvoiceHDReport.rpt";
            rp.ReportPath = Program.oGlobal.RptPath;

            // With preview unticked, the viewer is told to print directly instead of only
            // displaying.
            if (chkPrintPreview.Checked == false)    //Direct Print
            {
                rp.DirectPrint = "T";
            }

            // Reads MaxCounter1 from the SalesInvoiceList section of the company INI file, or "20"
            // if it is missing, and passes it to the report as DMFactor.
            string strMaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

            List<AmisysItem> parameterValues = new List<AmisysItem>()
                                {
                                    new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0),
                                    new AmisysItem("FooterName", 0, Program.CmpName, 0),
                                    new AmisysItem("DMFactor", 0, strMaxCounter, 0),
                                    new AmisysItem("strIds1", 0, strIds, 0),
                                    new AmisysItem("strIds2", 0, strIds2, 0)
                                };
            rp.ParameterList = parameterValues;
            rp.Show();
        }
        
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            // Reloads the grid each time the payment-days option is clicked.
            Fill_InviceGridView();
        }
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The period picker is shown only while checkBox1 is ticked.
            if (checkBox1.Checked == true)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }
        private void weldanoPeriod1_PeriodChanged()
        {
        }
        private void weldanoPeriod1_Load(object sender, EventArgs e)
        {

        }

        private void btnManualClearBill_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // Acts only when the current row is not the final grid row; on that row the
                // handler returns without doing anything.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // Rows whose column 1 cell is LightYellow are refused. The colors are compared by
                // their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not ManualClear this Record.");
                    return;
                }
                // A count above 0 means the invoice (type "I") is already manually cleared, so the
                // prompt offers to unclear it with "F"; otherwise it offers to clear it with "T".
                int cnt = Program.ObjInvoiceDL.Get_ManuallyClearBillCount(GvId, "I");
                if(cnt>0)
                {
                    switch (MessageBox.Show("Record is Already Manually Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // GvId comes from the grid row; an id of 0 or less skips the data call
                            // even when the user answers Yes.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill Manualy Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to ManualClear this Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill Manualy Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The row is refreshed whether the user answered Yes or No. GvId is then reset to
                // 0 so that a stale id does not carry over to the next click.
                Update_Fill_GridView(GvId, intRow);
                GvId = 0;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
