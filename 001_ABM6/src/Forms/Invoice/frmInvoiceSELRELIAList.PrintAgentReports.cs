/*
 * Prints reports for the invoice rows ticked in dataGridView1 and opens a single chosen invoice
 * for viewing. The grid is read by column position: column 0 is the tick box, column 1's back
 * colour (LightYellow) marks rows to leave out, column 2 holds the numeric id, column 3 the
 * invoice number and column 11 can be coloured Green to block editing. The print methods pass the
 * ids to a rptViewer either as a comma-joined string parameter or as an array.
 * Get_Selected_Invoices and btnView_Click share the form fields intRow and GvId, so the row and id
 * found by the first are used by the second. Errors are caught, shown, and written to the
 * exception log through LogMessage in the same format everywhere.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using Weldano;
using Microsoft.Office.Interop.Excel;
using ExpandableGridView;

using System.Web;
using Newtonsoft.Json;
using System.Security.Cryptography;
using AmisysPeriodL;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sends the ticked rows to rptAgentWiseDueList.rpt as one comma-separated id string, for
        /// example ids 12 and 40 become "12,40". Only ticked rows that are visible and whose column
        /// 1 is not LightYellow are used. Afterwards it clears every tick box, so the next print
        /// starts with nothing selected.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int x;
                int iRecs = dataGridView1.Rows.Count - 1;

                int intSelRecs = 0;
                // The array has one slot fewer than the grid has rows. Only the string longIds1
                // reaches the report.
                long[] longIds = new long[iRecs];
                string longIds1 = "";

                for (x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long longId = 0;

                        // Colours are compared by their ToString text, so a row is left out only
                        // when column 1's back colour prints the same as Color.LightYellow.
                        if (dataGridView1[1, x].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                longId = long.Parse(dataGridView1[2, x].Value.ToString());
                                longIds[intSelRecs] = longId;
                                longIds1 = longIds1 + longId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                    }
                }

                // If nothing qualifies, it warns and returns before the viewer is built.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma. The return above guarantees at least one id, so the
                // string is never empty here.
                longIds1 = longIds1.Substring(0, longIds1.Length - 1);

                // Defaults to "Y" when neither address option is checked. If both are checked,
                // optWithoutAdd is tested last and wins with "N".
                string PrintHeaders = "Y";
                if (OptWithAddress.Checked == true)
                {
                    PrintHeaders = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    PrintHeaders = "N";
                }

                // The payment-days tick box becomes the PymtDaysFlag parameter, "Y" or "N".
                String withDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    withDays = "Y";
                }
                else
                {
                    withDays = "N";
                }

                ABM_6.Reports.Master.rptViewer oview = new ABM_6.Reports.Master.rptViewer();
                oview.ReportName = "rptAgentWiseDueList.rpt";
                oview.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> arp = new List<AmisysItem>();
                arp.Add(new AmisysItem("HeaderVisible", 0, PrintHeaders, 0));
                arp.Add(new AmisysItem("strIds1", 0, longIds1, 0));
                arp.Add(new AmisysItem("PymtDaysFlag", 0, withDays, 0));

                oview.ParameterList = arp;

                oview.Show();

                // Writing 0 makes Convert.ToBoolean read the cell as false on the next pass.
                chkSelectAll.Checked = false;
                for (x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    dataGridView1[0, x].Value = 0;
                }
            }

            catch (Exception ex)
            {
                // The message format is "Err ~ form ~ method() : message Source : source". It is
                // shown to the user and also logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same row selection and id string as the outstanding report but adds no
        /// payment-days flag. The report file depends on cmbPrintList's text: exactly "Agent
        /// Summary" picks AgentSummary1.rpt, and any other text picks AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string cmbTxt = cmbPrintList.Text.ToString();

                int x;
                int iRecs = dataGridView1.Rows.Count - 1;

                int intSelRecs = 0;
                long[] longIds = new long[iRecs];
                string longIds1 = "";

                for (x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long longId = 0;

                        if (dataGridView1[1, x].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                longId = long.Parse(dataGridView1[2, x].Value.ToString());
                                longIds[intSelRecs] = longId;
                                longIds1 = longIds1 + longId.ToString() + ",";
                                intSelRecs++;
                            }
                        }
                    }
                }

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                longIds1 = longIds1.Substring(0, longIds1.Length - 1);

                string PrintHeaders = "Y";
                if (OptWithAddress.Checked == true)
                {
                    PrintHeaders = "Y";
                }
                if (optWithoutAdd.Checked == true)
                {
                    PrintHeaders = "N";
                }

                ABM_6.Reports.Master.rptViewer oview = new ABM_6.Reports.Master.rptViewer();
                // The match is exact and case-sensitive.
                if (cmbTxt == "Agent Summary")
                {
                    oview.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oview.ReportName = "AgentCustSummary1.rpt";
                }
                oview.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> arp = new List<AmisysItem>();
                arp.Add(new AmisysItem("HeaderVisible", 0, PrintHeaders, 0));
                arp.Add(new AmisysItem("strIds1", 0, longIds1, 0));

                oview.ParameterList = arp;

                oview.Show();

                chkSelectAll.Checked = false;
                for (x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    dataGridView1[0, x].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceD1Report.rpt for ticked rows, passing the ids as the array oview.intid
        /// instead of a string. Unlike the agent reports, it ignores row visibility and the
        /// LightYellow mark, leaves the tick boxes set, and has no try/catch, so a parse failure
        /// reaches the caller.
        /// </summary>
        public void Print_DelivaryChallan1()
        {
            int iRecs = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            // The loop stops before the last grid row, which is never examined. Slots after the
            // selected count keep the value 0 and are passed to the viewer as part of the array.
            long[] longIds = new long[iRecs];

            for (int x = 0; x < iRecs; x++)
            {
                long longId = 0;
                if (Convert.ToBoolean(dataGridView1[0, x].Value))
                {
                    longId = long.Parse(dataGridView1[2, x].Value.ToString());
                    longIds[intSelRecs] = longId;
                    intSelRecs++;
                }
            }

            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            long[] Rptid = new long[1];
            // Here the default is "N", so with no address option checked the header is hidden.
            string print_HeaderDtl_a4bill = "N";

            if (OptWithAddress.Checked == true)
            {

                print_HeaderDtl_a4bill = "Y";
            }

            else if (optWithoutAdd.Checked == true)
            {

                print_HeaderDtl_a4bill = "N";

            }


            ABM_6.Reports.Master.rptViewer oview = new ABM_6.Reports.Master.rptViewer();

            oview.ReportName = "InvoiceD1Report.rpt";
            oview.ReportPath = Program.oGlobal.RptPath;

            // With preview unchecked, DirectPrint "T" is set. When preview is checked the property
            // is left untouched.
            if (chkPrintPreview.Checked == false)
            {
                oview.DirectPrint = "T";
            }

            Rptid[0] = 1;

            // DMFactor comes from the MaxCounter1 key of the SalesInvoiceList section in the
            // company INI file, and falls back to "20" when the key is absent.
            string iCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> arp = new List<AmisysItem>();
            arp.Add(new AmisysItem("HeaderVisible", 0, print_HeaderDtl_a4bill, 0));
            arp.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            arp.Add(new AmisysItem("DMFactor", 0, iCounter, 0));
            oview.ParameterList = arp;
            oview.intid = longIds;
            oview.Rptid = Rptid;
            oview.Show();
        }

        /// <summary>
        /// Clears the four global selection ids so other forms don't inherit this form's choices.
        /// It then stores a new instance in Program.frmZInvoiceList so that a later open does not
        /// reach the closed form.
        /// </summary>
        private void frmInvoiceSELRELIAList_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZInvoiceList = new frmInvoiceSELRELIAList();
        }

        /// <summary>
        /// Reloads the invoice grid each time the agent selection changes.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list at an offset of (430, 96) from the gbWork group box and sizes it
        /// 420 by 350. It ties the list to the UserAccountList12 section and to the agent group
        /// number held in Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = this.gbWork.Location.X + 430;
                alstagent.Y_Axis = this.gbWork.Location.Y + 96;

                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";

                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counts ticked rows except the last one and returns as soon as a second is found, so
        /// intSelRecs ends as 0, 1 or 2. intID and the field intRow hold the last ticked row seen.
        /// For example, with rows 3 and 7 ticked it returns with count 2, intRow 7 and row 7's id.
        /// When nothing is ticked, intID keeps the value it had on entry.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int iRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int x = 0; x < iRecs - 1; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        intID = long.Parse(dataGridView1[2, x].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = x;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling payment days refreshes the grid so it matches the new setting.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Opens the chosen invoice in frmInvoiceSELRELIANew in "View" mode. When CurrentRowFlag is
        /// "T", exactly one ticked row is required. Otherwise the current row is used. The row is
        /// then refused if it is LightYellow or its column 11 is Green. If Validate_InvoiceEdit
        /// returns true, the user must confirm before the form opens.
        /// </summary>
        private void btnView_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRows = 0;
                int iRecs;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Passes the field GvId by reference, so the selected id is written straight
                    // into the form state used further down.
                    Get_Selected_Invoices(ref intSelRows, ref GvId);
                    if ((intSelRows > 1) || (intSelRows == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                        // On a wrong count, every tick is cleared and focus returns to column 0 of
                        // the current row. That line expects CurrentRow to be non-null.
                        for (iRecs = 0; iRecs < dataGridView1.Rows.Count; iRecs++)
                        {
                            dataGridView1[0, iRecs].Value = 0;
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }

                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is treated as having no invoice and is ignored.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // intRow was set either by Get_Selected_Invoices or by the current-row branch, so
                // both modes reach these checks with the same row.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {

                    MessageBox.Show("You can not edit this Record.");
                    return;

                }

                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == System.Drawing.Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                bool a;
                a = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                // A true result triggers the "Amount Received" question. Answering No stops here
                // and opens no form.
                if (a == true)
                {
                    DialogResult dialogResult = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }

                frmInvoiceSELRELIANew frm = new frmInvoiceSELRELIANew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                // The same id is given both as ItemId and as GvId.
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.GvId = Convert.ToInt64(GvId.ToString());
                string stringVal = dataGridView1[3, intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + stringVal);

                // The view form opens inside the same MDI parent as this list.
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // The controls are filled after Show, with the id that passed the checks above.
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
