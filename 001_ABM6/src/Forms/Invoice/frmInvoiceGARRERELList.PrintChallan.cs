/*
 * Prints the invoices checked in the grid as challan or invoice reports and lets the user manually
 * clear or unclear the bill in the current row. The print methods each gather the IM_Id values of
 * chosen rows into one comma-separated string and pass it, with address, footer, page-count and
 * header settings, to a new rptViewer. Manual clearing writes through Program.ObjInvoiceDL and
 * then calls Update_FillGV, which reloads just that invoice into the shared table dt, re-sorts it
 * and rebinds the grid. The fields GvId and intRow carry the chosen invoice and row between these
 * steps, and GvId must be set before Update_FillGV runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Prints rptInvoiceChallan.Rpt for each row that is both checked and visible; checked rows
        /// hidden by a filter are skipped without notice. If any such row has a null or "reference"
        /// value in column 5, a message is shown and nothing prints, even when other chosen rows
        /// are valid.
        /// </summary>
        public void Print_Challan()
        {
            // The last grid row is left out; in a grid that allows adding rows it is the blank
            // new-row entry, which holds no invoice.
            int Count = dataGridView1.Rows.Count - 1;
            int j = 0;

            List<long> lst_Included_IDs = new List<long>();
            string print_Ids = "";
            for (int i = 0; i < Count; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {

                         if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            // Each id is followed by a comma, so ids 12 and 15 build "12,15,", and
                            // the final comma is trimmed below.
                            print_Ids += Id.ToString() + ",";

                            j++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Removing the last character is only reached when j is above zero, so the string
                // holds at least one id and its comma.
                print_Ids = print_Ids.Substring(0, print_Ids.Length - 1);

                // The Y/N flag goes to the report as HeaderVisible, showing or hiding the address
                // header.
                string WithAdd = "N";
                if (ChkWithAddress.Checked)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }
                rptViewer rptViewer = new rptViewer();

                rptViewer.ReportName = "rptInvoiceChallan.Rpt";

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint is set to "T" only when preview is unchecked; otherwise rptViewer
                // keeps its own default and the report is previewed.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewer.DirectPrint = "T";
                }
                // Reads MaxCounter from the ChallanList section of the company INI file, falling
                // back to "20", and passes it to the report as the DMFactor string.
                string NoOfRec = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> lst_Param = new List<AmisysItem>();
                lst_Param.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                lst_Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lst_Param.Add(new AmisysItem("DMFactor", 0, NoOfRec, 0));
                // The report header is whatever text cmbPrintList currently shows.
                lst_Param.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                lst_Param.Add(new AmisysItem("strIds1", 0, print_Ids, 0));

                rptViewer.ParameterList = lst_Param;
                rptViewer.Show();
            }

        }

        /// <summary>
        /// On closing, the four global selection ids are reset to 0 and Program.frmZInvoiceList is
        /// replaced with a new instance, so the next opening starts from a form that has not been
        /// closed.
        /// </summary>
        private void frmInvoiceGARRERELList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceGARRERELList();
        }

        /// <summary>
        /// Counts checked rows and returns early once a second one is found, so intSelRecs ends as
        /// 0, 1 or 2. intID and intRow keep the last checked row seen: with one checked row that
        /// row, with two the second; with none they stay as they were. Row visibility is not
        /// checked here. Errors are shown, written to the exception log and swallowed, leaving the
        /// ref values as last set.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {

            try
            {
                int Count = dataGridView1.Rows.Count;

                intSelRecs = 0;

                // Count - 1 leaves out the trailing new-row entry, as in the print methods.
                for (int i = 0; i < Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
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
        /// Prints InvoiceHDReport.rpt for every checked row, whether visible or not, and without
        /// the column 5 test used for challans.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int j = 0;

            // The array is sized to the loop count, so j, which rises at most once per row, always
            // stays within it.
            Int64[] arrIds = new Int64[Count];
            List<long> lst_Included_IDs = new List<long>();
            string print_Ids = "";
            string print_Flags = "";


            for (int i = 0; i < Count; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    arrIds[j] = Id;
                    print_Ids += Id.ToString() + ",";
                    
                    j++;

                }
            }
            // With no checked row a message is shown and nothing is printed.
            if (j <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                print_Ids = print_Ids.Substring(0, print_Ids.Length - 1);

                int j_1 = 1;
                long[] arrFlags = new Int64[j_1];
                arrFlags[0] = 1;
              
                    // The strIds2 parameter is always the single flag "1".
                    print_Flags = "1";
               
                string WithAdd = "N";
                if (ChkWithAddress.Checked)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }

                rptViewer rptViewer = new rptViewer();

                rptViewer.ReportName = "InvoiceHDReport.rpt";
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    rptViewer.DirectPrint = "T";
                }
                // This report's page-count value comes from key MaxCounter1 in section
                // DBSalesInvoiceList, again defaulting to "20".
                string NoOfRec = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lst_Param = new List<AmisysItem>();
                lst_Param.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                lst_Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lst_Param.Add(new AmisysItem("DMFactor", 0, NoOfRec, 0));
                lst_Param.Add(new AmisysItem("strIds1", 0, print_Ids, 0));
                lst_Param.Add(new AmisysItem("strIds2", 0, print_Flags, 0));
               
               
                rptViewer.ParameterList = lst_Param;
                
                rptViewer.Show();

            }

        }

        /// <summary>
        /// Clicking the payment-days checkbox reloads the whole grid so the list reflects the new
        /// setting.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();

        }
        /// <summary>
        /// Toggles the manual clear state of the invoice in the current row after a Yes/No
        /// confirmation. Errors are shown, logged and swallowed.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                
                // The current row is used only when it is not the last grid row, the blank new-row
                // entry; that row leaves without action.
                if(dataGridView1.Rows.Count-1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // Rows whose column 3 background is LightYellow cannot be cleared. The test
                // compares Color.ToString text, so it matches a colour assigned as the named
                // LightYellow.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string flag = "F";
                // IM_RMClear defaults to "F" when null or empty; "T" means the bill is already
                // manually cleared.
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    flag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string flag1 = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    flag1 = dataGridView1["Flag", intRow].Value.ToString();
                }

                // A row with Flag "C" that is not manually cleared counts as already clear by
                // other means, so no manual change is offered.
                if (flag1 == "C" && flag == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // A "T" state offers to unclear, writing "F"; any other state offers to clear,
                // writing "T".
                if (flag == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // GvId above 0 guards against an id that failed to load; with 0
                            // nothing is written and no success message appears.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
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
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                   
                }
                
                // The refresh runs after both Yes and No. GvId is then reset so later calls do not
                // target this invoice.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The period selector is shown only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }

        }

        /// <summary>
        /// Reloads the single invoice GvId with the current ObjInvoiceFilter and swaps it into dt
        /// in place of its old row. When the reload returns no rows, dt keeps its rows and is only
        /// re-sorted. Only the first returned row is used. The sorted table is then rebound and
        /// colours and totals recalculated.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtGV = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_211116(ref dtGV, ObjInvoiceFilter, GvId);

            if (dtGV.Rows.Count > 0)
            {
                // For GvId 12 the filter reads IM_Id='12'.
                DataRow[] rows = dt.Select("IM_Id='" + GvId + "'",""); //sets an array holding the rows with the autoid value of selected row
                int i = dt.Rows.IndexOf(rows[0]);//Gets the index where the oldrow Value is
                dt.Rows.RemoveAt(i); //remove the item at the found index


                // ImportRow adds the fresh row at the end of dt, so the sort below puts it back in
                // date order.
                dt.ImportRow(dtGV.Rows[0]);
            }

            DataView view = new DataView(dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable builds a new sorted table and dt is pointed at it, so dt's row order matches
            // the grid's from here on.
            dt = view.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dataGridView1.DataSource = dt;
             
            // The grid is rebound to a new table just above, so colours and totals are computed
            // again for the new rows.
            Set_Color_CalculateTotal();

        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                    // The list is reloaded only while FilterFlag is "T"; other values leave the
                    // grid as it is.
                    if (FilterFlag == "T")
                    {
                        Fill_InviceGridView();
                    }
               
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking a column header re-sorts the grid, so row colours and totals are recalculated
        /// for the new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Uses the same selection rules as Print_Challan: checked visible rows only, and any
        /// chosen row with a null or "reference" column 5 stops the print. The header is a fixed
        /// spaced-out title instead of the combo text.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int j = 0;

            List<long> lst_Included_IDs = new List<long>();
            string print_Ids = "";
            for (int i = 0; i < Count; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {

                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            print_Ids += Id.ToString() + ",";

                            j++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }

            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                print_Ids = print_Ids.Substring(0, print_Ids.Length - 1);
                string WithAdd = "N";
                if (ChkWithAddress.Checked)
                {
                    WithAdd = "Y";
                }
                else
                {
                    WithAdd = "N";
                }

                string str_header = "D E L I V E R Y  C H A L L A N";
                rptViewer rptViewer = new rptViewer();
               
                // The report name is set only when the print list shows exactly "Delivery
                // Challan-Double"; for any other text rptViewer keeps its default name.
                if (cmbPrintList.Text == "Delivery Challan-Double")
                {
                    rptViewer.ReportName = "rptDeliveryChallanDouble.Rpt";
                }
                
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    rptViewer.DirectPrint = "T";
                }
                // The page-count value comes from key MaxCounter1 in ChallanList, not the
                // MaxCounter key used by Print_Challan, defaulting to "20".
                string NoOfRec = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> lst_Param = new List<AmisysItem>();
                lst_Param.Add(new AmisysItem("HeaderVisible", 0, WithAdd, 0));
                lst_Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lst_Param.Add(new AmisysItem("DMFactor", 0, NoOfRec, 0));
                lst_Param.Add(new AmisysItem("Header", 0, str_header, 0));
                lst_Param.Add(new AmisysItem("strIds1", 0, print_Ids, 0));

                rptViewer.ParameterList = lst_Param;
                rptViewer.Show();
            }

        }

    }
}
