/*
 * Handles the manual clear button on the invoice list grid. It reads the selected row's IM_Id into
 * the shared GvId and intRow fields and blocks rows shaded light yellow or bills already flagged
 * clear. Otherwise it asks for confirmation and toggles the manual clear flag through
 * Program.ObjInvoiceDL.ManualClear_Bill. After that it refreshes the grid with Update_FillGV and
 * resets GvId to 0. Any exception is shown to the user and written to the exception log.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVOList : Form
    {
        #region Events & Methods

        #region ManualClear

        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }

                #region Get ID into Grid.

                // The last grid row is excluded: with 5 rows, selecting index 4 returns without
                // doing anything.
                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    // A null or non-numeric IM_Id throws here, and the catch block below reports
                    // it.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                #endregion

                #region Back to Check

                // Colours are compared by their string forms, so a row is blocked only when its
                // fourth cell's back colour is exactly LightYellow.
                if ((dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()))
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                #endregion



                #region " Challan"
                // A null or empty IM_RMClear cell defaults to "F", and the same default applies to
                // Flag below.
                String CHStatus = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    CHStatus = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                String BilStatus = "F";

                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    BilStatus = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Example: Flag "C" with an empty IM_RMClear (so "F") stops here, but Flag "C"
                // with IM_RMClear "T" falls through to the unclear prompt.
                if (BilStatus=="C" && CHStatus=="F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                // Only "T" counts as already cleared and leads to sending "F". Any other value,
                // including "F", takes the clear path and sends "T".
                if (CHStatus == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {

                        case DialogResult.Yes:
                            // A GvId of zero or less skips the update and the success message
                            // without any notice to the user.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            // Answering No only writes a log line, and the flag is left unchanged.
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {

                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // The grid is refreshed whatever the answer was, and GvId is zeroed afterwards so
                // that the next click must read a fresh id.
                Update_FillGV();
                GvId = 0;
                #endregion
            }
            catch (Exception ex)
            {
                // The message combines the form name, this method's name, the exception text and
                // its source, and the same text goes to both the dialog and the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Disposes the designer components container when disposing is requested, then lets the
        /// base Form release its own resources.
        /// </summary>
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
