/*
 * Event handlers and helpers for an invoice list form that turn the checked rows of dataGridView1
 * into print jobs, comma-separated id lists and e-invoice requests. Column 0 of the grid holds
 * each row's check state, and the "IM_Id" column holds the id passed to Program.ObjInvoiceDL. The
 * print paths first clear the report data through that data layer, then either print a .rpt file
 * straight to the printer or open a rptViewerCustomer preview, depending on chkPrintPreview; in
 * both cases the machine id (Program.oGlobal.MacId) is the first parameter. The filter controls
 * (the filter button, alstFilter, the form's Enter key) reload the grid through
 * Fill_InviceGridView. Most methods wrap their work in a try block that shows and logs a message
 * built from the form name, the method name and the exception text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using ABM_6.Reports.Master;
using ABM_6.Reports;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        /// <summary>
        /// Prints the checked invoices for PrintFlag ("Invoice", "Challan", "Packing Slip",
        /// "Transport" or "InvoiceList" are the values handled here). It collects the ids of
        /// checked rows and clears the report data. It works out the original/duplicate label,
        /// reads each invoice and passes it to the data layer's print routine. Last, it picks the
        /// report file and prints it directly or shows a preview.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string InvTypeOption = "";
                string RptName = "";
                List<long> ItemId = new List<long>();

                DataGridViewRow oDataGridViewRow1 = new DataGridViewRow();
                oDataGridViewRow1 = dataGridView1.CurrentRow;
                // If the grid has no current row, reading Index throws, and the catch block below
                // shows and logs the error.
                intRow = oDataGridViewRow1.Index;
                for (int intRecCounter = 0; intRecCounter < RecCount; intRecCounter++)
                {
                    // Convert.ToBoolean accepts both the bool a user's click stores and the 1/0
                    // ints written by chkSelectAll_Click and the print buttons; a null cell counts
                    // as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, intRecCounter].Value) == true)
                    {
                        // A single checked row whose column 5 is empty or equals "reference" stops
                        // the whole method with a warning before anything is cleared or printed,
                        // so a mixed selection prints nothing.
                        if (dataGridView1[5, intRecCounter].Value != null && dataGridView1[5, intRecCounter].Value.ToString() != "reference")
                        {
                            // The id is parsed from text, so an empty or non-numeric IM_Id cell
                            // throws and lands in the catch block.
                            ItemId.Add(long.Parse(dataGridView1["IM_Id", intRecCounter].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (ItemId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int i = ItemId.Count;
                // Clears the report data once, before any invoice is read or printed below.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // The 'T' start value never reaches a print call: ItemId has at least one entry
                // here, so the loop always runs and sets the flag to 'Y' or 'N' first.
                char CfgWithAddress = 'T';
                // Reads key InvTypeOption from section DBSalesGInvoiceList of the company INI
                // file, with "" as the default; only the value "T" turns on the invoice-type
                // dialog.
                InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                Forms.Invoice.frmInvoiceType oInvoiceType;
                // Only an "Invoice" print with the INI option "T" asks the user for a type; the
                // modal frmInvoiceType passes its choice back through Program.oGlobal.InvoiceType
                // and ReportName.
                if (PrintFlag == "Invoice")
                {
                    if (InvTypeOption.ToString() == "T")
                    {
                        oInvoiceType = new Forms.Invoice.frmInvoiceType();
                        oInvoiceType.ShowDialog();

                        Originaldup = Program.oGlobal.InvoiceType;
                        RptName = Program.oGlobal.ReportName;

                        // The method stops only when both values are empty; if either one is set,
                        // printing goes on.
                        if (Originaldup == "" && RptName == "")
                            return;
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }

                for (int intRecCounter = 0; intRecCounter < i; intRecCounter++)
                {
                    // Converts each collected id back into an Int64 and loads that invoice's full
                    // record through the data layer.
                    Int64 _ItemId = Convert.ToInt64(ItemId[intRecCounter].ToString());
                    oInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(_ItemId);

                    // Without chkwithRate, challans and packing slips get Remarks3 set to "False"
                    // on the loaded invoice object before it is handed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            oInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address choice is mapped to 'Y' or 'N' on every pass; the check box is
                    // the same for each invoice in one run.
                    if (ChkWithAddress.Checked)
                    {
                        CfgWithAddress = 'Y';
                    }
                    else
                    {
                        CfgWithAddress = 'N';
                    }
                    // "InvoiceList" goes through Print_InvoiceList and every other flag through
                    // Print; Result is overwritten on each pass and not checked.
                    if (PrintFlag == "InvoiceList")
                    {
                        Result = Program.ObjInvoiceDL.Print_InvoiceList(oInvoice, Originaldup, CfgWithAddress, PrintFlag);
                    }
                    else
                    {
                        Result = Program.ObjInvoiceDL.Print(oInvoice, Originaldup, CfgWithAddress, PrintFlag);
                    }
                }

                if (i == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (i != 0)
                {
                    rptViewerCustomer oReport = new rptViewerCustomer();

                    // Chooses the report file. "Challan" and "Packing Slip" share ChallanNew.rpt,
                    // "Transport" uses Transport.rpt and "InvoiceList" uses InvoiceList.rpt; any
                    // other flag uses the RptName chosen in the invoice-type dialog. For example,
                    // btnTransport_Click passes "Transport", so Transport.rpt is printed from
                    // Program.oGlobal.RptPath.
                    if (PrintFlag == "Challan")
                    {
                        oReport.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        oReport.ReportName = "Transport.rpt";
                        RptName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        oReport.ReportName = "InvoiceList.rpt";
                        RptName = "InvoiceList.rpt";
                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        oReport.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        oReport.ReportName = RptName.ToString();
                    }
                    oReport.ReportPath = Program.oGlobal.RptPath;

                    // Three parameter fields are declared, but only slot 0 of the ten-slot array
                    // is filled, with the machine id. The direct-print call receives the same
                    // count and array.
                    oReport.ParameterFieldCount = 3;
                    string[] _data = new string[10];
                    _data[0] = Program.oGlobal.MacId.ToString();
                    // The two branches test opposite values of one check box, so exactly one of
                    // them runs. The direct path is a static call that takes the file name and
                    // path as arguments, which is why RptName is kept alongside
                    // oReport.ReportName.
                    if ((chkPrintPreview.Checked == false))
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, _data);
                    }
                    else if ((chkPrintPreview.Checked == true))
                    {
                        oReport.item[0] = Program.oGlobal.MacId.ToString();
                        oReport.Show();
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
        /// Builds a comma-separated list of IM_Id values from rows that are both checked and
        /// visible, and returns the count of those rows through intSelRecs. For example, visible
        /// checked rows with ids 12 and 40 give "12,40" and intSelRecs = 2; a checked row hidden by
        /// filtering is left out. It returns "" when nothing qualifies and null if an exception is
        /// caught.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string Ids = "";
                // The count is reset at the start, so the caller's value is overwritten even when
                // no row qualifies.
                intSelRecs = 0;

                for (int intRecCounter = 0; intRecCounter < RecCount; intRecCounter++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRecCounter].Value) == true)
                    {
                        Int64 _ItemId = 0;
                        if (dataGridView1.Rows[intRecCounter].Visible == true)
                        {
                            _ItemId = long.Parse(dataGridView1["IM_Id", intRecCounter].Value.ToString());
                            Ids = Ids + _ItemId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop; this runs only when at least one
                    // id was appended, so Length - 1 is never negative.
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                }
                
                return Ids;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Same selection rule and output format as Get_Selected_Invoices. It also sets Result to
        /// true when any selected visible row has a Flag other than "C" or an AgentName cell
        /// painted YellowGreen. Result is only ever set to true here, never to false, so the
        /// caller's starting value stands when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string Ids = "";
                intSelRecs = 0;

                for (int intRecCounter = 0; intRecCounter < RecCount; intRecCounter++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRecCounter].Value) == true)
                    {
                        Int64 _ItemId = 0;
                        if (dataGridView1.Rows[intRecCounter].Visible == true)
                        {
                            // Calling ToString on the Flag cell's value throws if that cell is
                            // null, and the method then returns null through the catch block.
                            if ((dataGridView1["Flag", intRecCounter]).Value.ToString() != "C" || dataGridView1["AgentName", intRecCounter].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            _ItemId = long.Parse(dataGridView1["IM_Id", intRecCounter].Value.ToString());
                            Ids = Ids + _ItemId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    Ids = "";
                }
                return Ids;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows as "Transport", then unchecks every row. Setting
        /// chkSelectAll.Checked in code does not raise its Click event, so chkSelectAll_Click does
        /// not run here.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int Rows_Cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int x = 0; x < Rows_Cnt; x++)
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
        /// Reloads the grid with the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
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
        /// Refills CmbUser with a placeholder entry "User" with id 0, followed by one entry per
        /// user in Program.lstUser carrying that user's name and id. Setting Text to the first item
        /// makes the combo start on the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {
            
        }

        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears alstFilter's selected id and text whenever the filter type changes, so a pick
        /// made under one group (such as Customer) is not carried over to another.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Places the alstFilter popup at an offset of (430, 96) from gbWork and points it at
        /// Program.MyCmp2 and the "UserAccountList12" section. It then picks the account group from
        /// cmbFilter's text: "Customer", "Agent" or "Haste". Any other text leaves GrpNo at its
        /// previous value.
        /// </summary>
        void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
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
        /// Picking an entry in alstFilter reloads the grid straight away, using that selection as a
        /// filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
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
        /// While chkshowLastyer is checked, every period change is set back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints the checked rows as a packing slip through Read_InvoiceData_ToPrintNew, then
        /// unchecks every row and chkSelectAll.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int Rows_Cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int x = 0; x < Rows_Cnt; x++)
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
        /// Prints the checked rows as a challan through Read_InvoiceData_ToPrintNew, then unchecks
        /// every row and chkSelectAll.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int Rows_Cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int x = 0; x < Rows_Cnt; x++)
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

        #region Invoice No filter Events

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes 1 or 0 into column 0 of every row except the last one. The last row is also the
        /// one btnUpdateLRNo_Click will not read an id from. The values are ints rather than bools,
        /// which is why the readers go through Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int RowsCount = dataGridView1.Rows.Count;
                    for (int x = 0; x < RowsCount - 1; x++)
                    {
                        dataGridView1[0, x].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int RowsCount = dataGridView1.Rows.Count;
                    for (int x = 0; x < RowsCount - 1; x++)
                    {
                        dataGridView1[0, x].Value = 0;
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
        /// Opens frmUpdateLRNo as a modal dialog in "Edit" mode with Flag "N" for the current row's
        /// invoice, then refreshes the grid through Update_FillGV.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oDataGridViewRow1 = new DataGridViewRow();
                oDataGridViewRow1 = dataGridView1.CurrentRow;
                intRow = oDataGridViewRow1.Index;
                // The last row is skipped here. When it is current, GvId keeps its value, which is
                // the 0 written at the end of the previous run unless other code has set it.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                Forms.Invoice.frmUpdateLRNo fUpdateLRNo = new Forms.Invoice.frmUpdateLRNo();
                fUpdateLRNo.SaveFlag = "Edit";
                fUpdateLRNo.Flag = "N";
                fUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                fUpdateLRNo.ShowDialog();
                Update_FillGV();
                // Resets GvId so the next click starts from 0 instead of reusing this invoice's
                // id.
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
        /// Pressing Enter in alstFilter sends a Tab, moving focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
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
        /// Any key pressed in txtTransport opens an frmList picker built from keyword group 12.
        /// Each entry carries the keyword's KeyValue as its text and its GrpNo as its id. The
        /// chosen item's text is written into the box, and a Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String str = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;
                MDI.frmList oList = new MDI.frmList();
                oList.strKeyCode = "Transport";
                oList.Text = "Transport";
                oList.intKeyNo = 12;
                // KeyValue 65 to 90 are the A to Z keys, so a letter key seeds the picker's search
                // text with that key's name; pressing T, for example, gives InputText "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstAmitem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstAmitem.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = lstAmitem;

                oList.X_Axis = gbWork.Location.X + 225;
                oList.Y_Axis = gbWork.Location.Y - 5;
                oList.W_Width = 300;
                oList.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by a letter or
                // another key.
                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;
                oList.ShowDialog();
                SelItem = oList.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter anywhere on the form that delivers this event reloads the grid.
        /// </summary>
        private void frmGInvoiceDressDiscList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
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
        /// Prints the checked rows through the per-invoice "InvoiceList" path, then unchecks every
        /// row and chkSelectAll.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int Rows_Cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int x = 0; x < Rows_Cnt; x++)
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
        /// Prints a list of checked, visible invoices in a single pass, without a per-invoice loop.
        /// It clears the report data, inserts all selected ids at once from the comma-separated
        /// string, and prints or previews InvoiceListNew.rpt. Afterwards it unchecks every row.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int RecCount = dataGridView1.Rows.Count;
                string RptName = "";
                List<long> ItemId = new List<long>();

                DataGridViewRow oDataGridViewRow1 = new DataGridViewRow();
                oDataGridViewRow1 = dataGridView1.CurrentRow;
                intRow = oDataGridViewRow1.Index;
                
                String Ids = "";
                int intSelRecs = 0;
                // The visible-rows rule of Get_Selected_Invoices applies here, so checked rows
                // hidden by a filter are not printed.
                Ids = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // The delete has to come before the insert, so that the report reads only the ids
                // inserted in this call.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);

                rptViewerCustomer oReport = new rptViewerCustomer();
                oReport.ReportName = "InvoiceListNew.rpt";
                RptName = "InvoiceListNew.rpt";
                oReport.ReportPath = Program.oGlobal.RptPath;

                oReport.ParameterFieldCount = 3;
                string[] _data = new string[10];
                _data[0] = Program.oGlobal.MacId.ToString();
                if ((chkPrintPreview.Checked == false))
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, _data);
                }
                else if ((chkPrintPreview.Checked == true))
                {
                    oReport.item[0] = Program.oGlobal.MacId.ToString();
                    oReport.Show();
                }

                int Rows_Cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int x = 0; x < Rows_Cnt; x++)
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
        /// Sends checked, visible rows to e-invoice generation, cancellation or printing, chosen by
        /// cmbPrintList's text. Unlike the other methods here, it has no try block, so exceptions
        /// reach the caller. Mode rules: "E-Invoice-Gen" skips rows that already have an IRN;
        /// "E-Invoice-Cancel" needs an IRN on every selected row and accepts only one row;
        /// "E-Invoice-Print" silently skips rows without an IRN.
        /// </summary>
        public void Generate_EInvoice()
        {
            int Result= 0;
            // A null or empty GSTId stops the method before any row is read.
            if (Convert.ToString(Program.oGlobal.GSTId) == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string PdfFilePath = Program.oGlobal.EwayPath;
            int SelCount = 0;
            string Ids = "";
            string Irn = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                PdfFilePath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Int64 _ItemId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Calling ToString on these cells throws if a value is null, and with no
                        // try block that exception goes to the caller.
                        string InvNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        Irn = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        String PdfName = InvNo + "_" + Irn;
                        PdfFilePath = PdfFilePath + PdfName + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // In generate mode, a row that already has an IRN is unchecked with a
                            // warning and skipped, while the other rows still go through. For
                            // example, checked rows with ids 7 (no IRN) and 9 (IRN set) end with
                            // row 9 unchecked and Ids = "7,".
                            if (Irn != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            _ItemId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + _ItemId.ToString() + ",";
                            SelCount = SelCount + 1;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // In cancel mode, one selected row without an IRN unchecks that row
                            // and ends the method, so nothing is cancelled.
                            if (Irn == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + InvNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            _ItemId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + _ItemId.ToString() + ",";
                            SelCount = SelCount + 1;
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // In print mode, rows without an IRN are unchecked and skipped without
                            // a message.
                            if (Irn == "")
                            {
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            _ItemId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            Ids = Ids + _ItemId.ToString() + ",";
                            SelCount = SelCount + 1;
                        }
                    }
                }

            }
            // The trailing comma is removed only when something was collected; an empty list shows
            // a warning and no request is sent.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Result = Program.ObjInvoiceDL.Generate_EInvoice_Http(Ids);
                // The grid is reloaded with ObjInvoiceFilter whatever the result, so IRN values
                // written by the request show up; the completion message appears only when Result
                // is positive.
                FillGV(ObjInvoiceFilter);
                if (Result > 0)
                    MessageBox.Show("E-Invoice Generation Process Completed");
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {

                // The user must confirm the cancellation before the single-row and empty-list
                // checks run.
                DialogResult dialogResult = MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    // SelCount counts every row accepted in cancel mode, so two or more accepted
                    // rows stop the cancellation with a warning.
                    if (SelCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (Ids.Length > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Sends the single id with type "I", then reloads the grid and shows the
                    // message only for a positive Result.
                    Result = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(Ids, "I");
                    FillGV(ObjInvoiceFilter);
                    if (Result > 0)
                        MessageBox.Show("E-Invoice Generation Process Completed");
                }
                else if (dialogResult == DialogResult.No)
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {

                // An empty selection in print mode returns silently; otherwise the ids are passed
                // to Print_EwayBill_Einvoice with "0" as its second argument.
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                else
                {
                    return;
                }
                Print_EwayBill_Einvoice(Ids, "0");
            }
        }
    }
}
