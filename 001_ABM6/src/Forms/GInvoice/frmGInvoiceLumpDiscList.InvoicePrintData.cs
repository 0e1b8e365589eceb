/*
 * Prints and lists sales invoices that the user ticks in a grid. In each grid row, column 0 holds
 * the tick, column 5 holds a type code where "IO" marks records handled apart, and the "IM_Id"
 * column holds the invoice id. Read_InvoiceData_ToPrint collects the ticked ids, clears the report
 * staging data, passes each invoice to the invoice data layer, and then prints or previews a
 * report file chosen by a flag. Print_InvoiceListNew instead splits the ticked rows into two id
 * strings, passes them as report parameters, and shows the report or sends it by email or
 * WhatsApp. The button handlers call these methods and then untick every row, and the filter
 * events refill the grid. All of this relies on form fields shared across the class: intRow, GvId,
 * Originaldup, LogMessage, MailId and WhatsAppNo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM_6.MDI;

using ABM6_Item;
using AmisysPeriodL;
using LorraTor;
using ABM6_Account;
using System.Linq;
using ABM6_Reports;
using ABM_6.Reports.Master;
using Microsoft.VisualBasic;
using System.Data.Common;
using ABM6_Invoice;
using ABM_6.Reports;
using System.Drawing;
using Microsoft.Office.Interop.Excel;
using Clipboard = System.Windows.Forms.Clipboard;
using System.Data.SqlClient;
using System.Resources;
using ABM_6.Forms.Invoice;
using ABM6_Item.Defination;
using System.Windows.Forms.DataVisualization.Charting;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        #region Print Functions
        /// <summary>
        /// Builds report data for each ticked invoice, then prints or previews one report.
        /// PrintFlag chooses the path: "InvoiceList" goes through Print_InvoiceList, "Invoice" may
        /// ask the user for a copy type and report, and "Challan", "Transport" and "Packing Slip"
        /// use fixed report files. Any exception is caught at the end, shown to the user and
        /// written to the exception log, as in every method here.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int iCount = dataGridView1.Rows.Count;
                string InvType = "";
                string ReportName = "";
                List<long> IM_Ids = new List<long>();

                // CurrentRow replaces the freshly built row at once. If the grid has no current
                // row, selRow is null and reading Index throws, which sends control to the catch
                // block before any printing starts.
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = this.dataGridView1.CurrentRow;
                intRow = selRow.Index;

                // Every row is visited. A ticked row must not have type "IO", and the first such
                // row ends the method before any staging data is deleted or written.
                for (int a = 0; a < iCount; a++)
                {
                    // Convert.ToBoolean reads the tick cell, which other handlers set to 1 or 0.
                    // Both a null cell and 0 count as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, a].Value))
                    {
                        if (dataGridView1[5, a].Value.ToString() != "IO")
                        {
                            // Only the id is kept here. Each invoice is loaded again by id in the
                            // print loop further down.
                            IM_Ids.Add(long.Parse(dataGridView1["IM_Id", a].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                    {
                        // For every unticked row, GvId is set to the id of the current row, so it
                        // ends up holding that row's id. This method does not read GvId again
                        // after the loop.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", selRow.Index].Value.ToString());
                    }
                }

                int lstCount = IM_Ids.Count;

                // The staging table is cleared before the empty-selection check further down. As a
                // result, it is emptied even when nothing is ticked and the method only shows a
                // warning.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice SalesInvoice = new ABM6_Invoice.Defination.Invoice(); // SalesInvoice object

                // The initial 'T' is never used. WDA is always set to 'Y' or 'N' from
                // chkWithAddress before each call to the data layer.
                char WDA = 'T';

                // Reads the InvTypeOption key from the company INI section. If the key is missing,
                // the empty default means the copy-type dialog is not offered.
                InvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // The dialog appears only when the option is "T" and the flag is "Invoice".
                    // frmInvoiceType leaves the chosen copy type and report name in
                    // Program.oGlobal. If both come back empty, the method stops; if only one is
                    // empty, it goes on. When the dialog is skipped, Originaldup keeps its
                    // previous form value and ReportName stays "".
                    if (InvType.ToString() == "T")
                    {
                        frmInvoiceType frm = new frmInvoiceType();
                        frm.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        if (Originaldup == ""  && ReportName == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as the "Original" copy.
                    Originaldup = "Original";
                }
                for (int ii = 0; ii < lstCount; ii++)
                {
                    long IM_Id = Convert.ToInt64(IM_Ids[ii].ToString());

                    // Each invoice is read in full from the data layer and then handed to Print or
                    // Print_InvoiceList. Only the return code of the last call is kept in i.
                    SalesInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(IM_Id);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challans and packing slips printed without rates, Remarks3 on the
                        // loaded invoice object is overwritten with "False". This is how the rate
                        // choice reaches the data layer's Print call.
                        if (chkwithRate.Checked == false)
                        {
                            SalesInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    if (chkWithAddress.Checked)
                    {
                        WDA = 'Y';
                    }
                    else
                    {
                        WDA = 'N';
                    }

                    // Only the "InvoiceList" flag uses the list variant. All other flags,
                    // including "Transport", go through Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        i = Program.ObjInvoiceDL.Print_InvoiceList(SalesInvoice, Originaldup, WDA, PrintFlag);
                    }
                    else
                    {

                        i = Program.ObjInvoiceDL.Print(SalesInvoice, Originaldup, WDA, PrintFlag);

                    }
                }
                // This check comes after the loop, which does nothing for an empty list. So with
                // no ticked rows, only the staging delete above has run by the time the warning
                // appears.
                if (lstCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This is always true here, because the zero case returned just above.
                if (lstCount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    // "Packing Slip" uses the same ChallanNew.rpt file as "Challan". The two
                    // differ only through the PrintFlag passed to Print. The final else covers
                    // "Invoice" and uses the report name from the dialog, or "" if the dialog was
                    // not shown.
                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rpt.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";

                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                    }

                    else
                    {
                        rpt.ReportName = ReportName.ToString();
                    }
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    // The parameter count is 3, but only the first slot of the ten-element array
                    // is filled, with this machine's id. The same id is given to the viewer
                    // through item[0].
                    rpt.ParameterFieldCount = 3;
                    string[] rptParam = new string[10];
                    rptParam[0] = Program.oGlobal.MacId.ToString();

                    // Exactly one branch runs. An unticked preview box prints straight to the
                    // printer through the static helper, and a ticked one opens the viewer window.
                    if (chkPrintPreview.Checked == false)
                    {
                       
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, rptParam);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the ids of ticked, visible rows as a comma-separated string and puts their count
        /// in intSelRecs, which is reset to 0 first. For example, ticked rows with ids 101 and 107
        /// give "101,107" and a count of 2. Ticked rows hidden by filtering are skipped. The method
        /// returns "" when nothing qualifies and null after an exception.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int iCount = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int a = 0; a < iCount; a++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, a].Value))
                    {
                        long IM_Id = 0;
                        // The visibility test keeps rows hidden by a filter out of both the string
                        // and the count, even when they are still ticked.
                        if (dataGridView1.Rows[a].Visible == true)
                        {
                            IM_Id = long.Parse(dataGridView1["IM_Id", a].Value.ToString());
                            strIds = strIds + IM_Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }
                }
                if (intSelRecs > 0)
                {
                    // Every id added here ends with a comma, so a positive count guarantees one
                    // trailing comma to remove.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices, but every ticked row counts, hidden or not. It also
        /// sets Result to true when any ticked row still has a non-zero PendingAmt, or has its
        /// AgentName cell coloured Green or YellowGreen. Result is only ever set to true here, so
        /// the caller's starting value is kept when no row matches. For example, ids 10 (pending 0,
        /// no colour) and 11 (pending 250) give "10,11", a count of 2 and Result true.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int iCount = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int a = 0; a < iCount; a++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, a].Value))
                    {
                        long IM_Id = 0;
                        if (Convert.ToDouble(dataGridView1["PendingAmt", a].Value.ToString()) != 0 || dataGridView1.Rows[a].Cells["AgentName"].Style.BackColor == System.Drawing.Color.Green || dataGridView1.Rows[a].Cells["AgentName"].Style.BackColor == System.Drawing.Color.YellowGreen)
                        {
                            Result = true;
                        }
                        IM_Id = long.Parse(dataGridView1["IM_Id", a].Value.ToString());
                        strIds = strIds + IM_Id.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region Button Events
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                // The print method catches its own exceptions and may return early, so the
                // unticking below still runs after a warning or an abort.
                Read_InvoiceData_ToPrint("Transport");
                int iCount = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise the Click event, so chkSelectAll_Click
                // does not run. The loop that follows unticks every row, including the last one.
                chkSelectAll.Checked = false;
                for (int a = 0; a < iCount; a++)
                {
                    this.dataGridView1[0, a].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is rebuilt from the current filter settings. Any ticks are lost when it
                // is refilled.
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Fills the user combo with a placeholder item "User" with id 0, then one item per entry
        /// in Program.lstUser. It then selects the placeholder by matching its text.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching the filter type clears the list's selected id and text. This keeps an
                // earlier pick from being applied under the new filter kind.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Places the filter list popup at fixed offsets from the gbWork group box. It points the
        /// list at the second company object, the "UserAccountList12" section and the customer
        /// account group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;

                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Choosing an entry in the filter list refreshes the grid at once, with no need to
                // press the filter button.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_PeriodChanged()
        {
            // The try block is empty, so a period change has no effect until the grid is refilled
            // some other way.
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Packing slips go through Read_InvoiceData_ToPrintNew, not
                // Read_InvoiceData_ToPrint. The unticking afterwards is the same as in the other
                // print buttons.
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int iCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int a = 0; a < iCount; a++)
                {
                    this.dataGridView1[0, a].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Challans also use the ToPrintNew variant, with the "Challan" flag.
                Read_InvoiceData_ToPrintNew("Challan");
                int iCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int a = 0; a < iCount; a++)
                {
                    this.dataGridView1[0, a].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks rows to match the select-all box. Both loops stop at Count - 1, so the
        /// last grid row is left as it is. For example, with 5 rows only rows 0 to 3 change. The
        /// values 1 and 0 are what the print methods read back through Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Icount;
                if (chkSelectAll.Checked)
                {
                    Icount = dataGridView1.Rows.Count;
                    for (int ii = 0; ii < Icount - 1; ii++)
                    {
                        dataGridView1[0, ii].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    Icount = dataGridView1.Rows.Count;
                    for (int ii = 0; ii < Icount - 1; ii++)
                    {
                        dataGridView1[0, ii].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR-number editor for a single invoice, then refreshes the grid. When
        /// CurrentRowFlag is "T", the ticks decide which invoice is used, and exactly one ticked
        /// row is required. Otherwise the current row is used.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {

                int i = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // i is then treated as the number of ticked rows. Zero or more than one
                    // triggers the warning.
                    Get_Selected_Invoices(ref i, ref GvId);
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // After the warning, all ticks are cleared and focus returns to the tick
                        // cell of the current row. The user can then choose again.
                        for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                        {
                            dataGridView1[0, ii].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last row is never taken as a record, which matches the select-all loops
                    // stopping one row early.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                ABM_6.Forms.Invoice.frmUpdateLRNo frmUpdate = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                frmUpdate.SaveFlag = "Edit";
                frmUpdate.Flag = "N";
                frmUpdate.ItemId = Convert.ToInt64(GvId.ToString());
                // The dialog is modal, so the grid is refilled only after the user closes the
                // editor. This makes the saved LR number visible in the grid.
                frmUpdate.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                {
                    dataGridView1[0, ii].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter. It is turned into a Tab keystroke so that Enter moves
                // focus to the next control.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal pick list of keyword group 12 values.
        /// The chosen text is written back to the box, and focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str;
                AmisysItem SelItem;
                str = this.txtTransport.Text.ToString();
                ABM_6.MDI.frmList ofrmList;

                ofrmList = new ABM_6.MDI.frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.Text = "Transport";
                ofrmList.intKeyNo = 12;


                // Key values 65 to 90 are the letter keys A to Z. The key's name, such as "K", is
                // passed in as the list's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> KeyWordList = new List<Keyword>();
                // Each keyword becomes a list item made of its value text and its group number.
                KeyWordList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> KeyWordItemsList = new List<AmisysItem>();
                for (int i = 0; i < KeyWordList.Count; i++)
                {
                    KeyWordItemsList.Add(new AmisysItem(KeyWordList[i].KeyValue__Z_KeyValue, KeyWordList[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = KeyWordItemsList;

                ofrmList.X_Axis = gbWork.Location.X + 225;
                ofrmList.Y_Axis = gbWork.Location.Y - 5;

                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;

                // The list is told whether Enter opened it, so it can act differently from the way
                // it acts when a letter key opened it.
                if (e.KeyCode == Keys.Enter)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;

                ofrmList.ShowDialog();
                // If the list returns no item, reading Text throws and the catch block reports it.
                // The transport box then keeps its old text.
                SelItem = ofrmList.SelItem;
                this.txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void frmGInvoiceLumpDiscList_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // At form level, Enter (13) refills the grid and Escape (27) closes the form.
                if (e.KeyChar == 13)
                {
                    this.Fill_InviceGridView();
                }
                if (e.KeyChar == 27)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try

            {
                // The "InvoiceList" flag makes Read_InvoiceData_ToPrint use Print_InvoiceList and
                // InvoiceList.rpt.
                Read_InvoiceData_ToPrint("InvoiceList");
                int iCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int a = 0; a < iCount; a++)
                {
                    this.dataGridView1[0, a].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for the ticked, visible rows. Instead of loading each invoice,
        /// it clears the staging table and then inserts all selected ids with one data-layer call.
        /// Unlike Read_InvoiceData_ToPrint, it does not reject rows of type "IO".
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {


                int iCount = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> IM_Ids = new List<long>();

                DataGridViewRow selRow = new DataGridViewRow();
                // A grid without a current row makes selRow null. Reading Index then throws before
                // any staging data is touched.
                selRow = this.dataGridView1.CurrentRow;
                intRow = selRow.Index;
                string strInvoiceIds = "";
                int intSelRecs = 0;
                strInvoiceIds = Get_Selected_Invoices(ref intSelRecs);
                // With nothing selected, the method stops before the staging table is cleared.
                if (intSelRecs <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete runs before the insert, so the staging table holds only this
                // selection when the report reads it.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                i = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoiceIds);


                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                rpt.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                string[] rptParam = new string[10];
                rptParam[0] = Program.oGlobal.MacId.ToString();
                // Works like the print-or-preview branch of Read_InvoiceData_ToPrint, passing the
                // machine id as the only filled parameter.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, rptParam);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                // The ticks are cleared only on the success path. The early return above leaves
                // them in place.
                int Icount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int a = 0; a < Icount1; a++)
                {
                    this.dataGridView1[0, a].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sorts the ticked, visible rows by their column-5 code. "IO" rows go to an outstanding id
        /// string and all others to a print id string. Each non-empty string then drives its own
        /// report, whose file names come from the cmbPrintList choice. Each report is emailed,
        /// saved as a PDF for WhatsApp, or shown in the viewer.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string PrnStrIds = "";
                string OutStandingStrIds = "";

                DateTime StartDate = amPeriod.FromDate;
                DateTime EndDate = amPeriod.ToDate;

                int Icount = dataGridView1.Rows.Count - 1;
                int m = 0;
                int k = 0;

                long[] PrnInvoiceIds = new long[Icount];
                long[] OutStandingInvoiceIds = new long[Icount];

                // m and k count the print and outstanding ids. The comma-separated strings built
                // here are what the reports actually receive.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long IM_Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value.ToString() == "IO")
                            {
                                IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                OutStandingStrIds = OutStandingStrIds + IM_Id.ToString() + ",";
                                OutStandingInvoiceIds[k] = IM_Id;
                                k++;
                            }
                            else
                            {
                                IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                PrnStrIds = PrnStrIds + IM_Id.ToString() + ",";
                                PrnInvoiceIds[m] = IM_Id;
                                m++;
                            }
                        }
                    }
                }
                // The empty branch means the method goes on only when at least one id landed in
                // either list. Otherwise it warns and returns without touching the ticks.
                if (m > 0 || k > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each string gets its trailing comma removed only when it has content. For
                // example, "12,15," becomes "12,15".
                if (PrnStrIds.Length > 0)
                {
                    PrnStrIds = PrnStrIds.Substring(0, PrnStrIds.Length - 1);
                }
                if (OutStandingStrIds.Length > 0)
                {
                    OutStandingStrIds = OutStandingStrIds.Substring(0, OutStandingStrIds.Length - 1);
                }


                // HeaderFlag follows chkWithAddress and PymtDaysFlag follows chkWithPymtDays. The
                // starting values are always overwritten.
                string HeaderFlag = "Y";

                if (chkWithAddress.Checked)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }
                string PymtDaysFlag = "N";

                if (chkWithPymtDays.Checked)
                {
                    PymtDaysFlag = "Y";
                }
                else
                {
                    PymtDaysFlag = "N";
                }

                string ReportName = "";
                string ReportNameOP = "";

                // These defaults apply when the combo text matches none of the names below.
                // Choices that set only ReportName keep the default outstanding report. For
                // example, "Cust Bill Paid List" prints rptCustPaidList.rpt for normal ids and
                // OPReferenceList1.rpt for "IO" ids.
                ReportName = "rptInvoiceList.rpt";
                ReportNameOP = "OPReferenceList1.rpt";


                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportNameOP = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportNameOP = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportNameOP = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    ReportName = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentDueList")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportNameOP = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportNameOP = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportNameOP = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportNameOP = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    ReportName = "GSTCommissionBillList.rpt";
                    ReportNameOP = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName = "GSTCommissionBillSummary.rpt";
                    ReportNameOP = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    ReportName = "rptSalesBillWiseInterest.rpt";
                }

                // The header uses ToShortDateString, so its format follows the machine's culture.
                // The Todate parameter further down is always formatted as yyyy-MM-dd.
                string Header = "From :  " + StartDate.ToShortDateString() + "   To :  " + EndDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> Multi_Param = new List<AmisysItem>();

                #region PrnIds

                if (PrnStrIds.Length > 0)
                {
                    rpt.ReportName = ReportName;
                    rpt.ReportPath = Program.oGlobal.RptPath;


                    // The main report receives the full parameter set. It includes the account ids
                    // for bank, cash, receipt discount, goods return, rate difference and
                    // commission, plus a fixed "D" ordering and a fixed due-list heading.
                    Multi_Param.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                    Multi_Param.Add(new AmisysItem("strIds1", 0, PrnStrIds, 0));
                    Multi_Param.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag, 0));
                    Multi_Param.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    Multi_Param.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    Multi_Param.Add(new AmisysItem("Header", 0, Header, 0));
                    Multi_Param.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    Multi_Param.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    Multi_Param.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    Multi_Param.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    Multi_Param.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    string toDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    Multi_Param.Add(new AmisysItem("Todate", 0, toDate.ToString(), 0));
                    string DueListHeader = "CUSTOMER DUE LIST";
                    Multi_Param.Add(new AmisysItem("HeaderName", 0, DueListHeader, 0));
                    string strBankIds = "";

                    // The bank and cash group numbers are joined with a comma and turned into a
                    // list of account ids by the account data layer. That list is passed as
                    // BankAccIds.
                    strBankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    Multi_Param.Add(new AmisysItem("BankAccIds", 0, strBankIds, 0));
                    Multi_Param.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    rpt.ParameterList = Multi_Param;

                    // Email takes priority when both email and WhatsApp are ticked. When neither
                    // is ticked, the report opens in the viewer.
                    if (chkEmail.Checked)
                    {
                        rpt.blnmail = true;
                        rpt.ToEmail = MailId;
                        rpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {

                        string Paths = "";

                        var fileDialog = new SaveFileDialog();
                        fileDialog.Title = "Save PDF Files";
                        // If the save dialog is cancelled, Paths stays empty and the viewer is
                        // not loaded.
                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is always added to the name that was entered, whether or not
                            // it already ends in that extension.
                            Paths = fileDialog.FileName + ".pdf";
                        }
                        rpt.FileName = Paths;
                        rpt.blnwhatapp = true;
                        rpt.ToNumber = WhatsAppNo;
                        if (Paths.Length > 0) rpt.Load_Function();

                    }
                    else
                    {
                        rpt.Show();
                    }
                }
                #endregion
                #region OutStandingIds
                if (OutStandingStrIds.Length > 0)
                {
                    // A new viewer and a new parameter list are used, so the outstanding report
                    // receives only its three parameters. When both id strings are present, two
                    // reports are produced in one click.
                    rpt = new ABM_6.Reports.Master.rptViewer();
                    rpt.ReportName = ReportNameOP;
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    Multi_Param = new List<AmisysItem>();

                    Multi_Param.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                    Multi_Param.Add(new AmisysItem("strIds1", 0, OutStandingStrIds, 0));
                    Multi_Param.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    rpt.ParameterList = Multi_Param;
                    if (chkEmail.Checked)
                    {
                        rpt.blnmail = true;
                        rpt.ToEmail = MailId;
                        rpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {

                        string Paths = "";

                        var fileDialog = new SaveFileDialog();
                        fileDialog.Title = "Save PDF Files";
                        // As in the first block, cancelling the save dialog leaves Paths empty,
                        // and this report is then neither loaded nor sent.
                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            Paths = fileDialog.FileName + ".pdf";
                        }
                        rpt.FileName = Paths;
                        rpt.blnwhatapp = true;
                        rpt.ToNumber = WhatsAppNo;
                        if (Paths.Length > 0) rpt.Load_Function();

                    }
                    else
                    {
                        rpt.Show();
                    }
                }
                #endregion

                // This runs after both reports have been handled. It unticks every row, including
                // the last one, which the select-all handler leaves alone.
                int Icount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int a = 0; a < Icount1; a++)
                {
                    this.dataGridView1[0, a].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
