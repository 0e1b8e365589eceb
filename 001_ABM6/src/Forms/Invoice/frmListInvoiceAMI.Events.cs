/*
 * Event handlers for an invoice list form: filter controls rebuild the invoice grid through
 * Fill_InviceGridView, and print buttons turn the rows ticked in the grid into reports. Report
 * handlers share one sequence: read the ticked invoices, clear the report rows with
 * Delete_rpt_invoice(0), insert the new rows, then either print directly or open a
 * rptViewerCustomer with Program.oGlobal.MacId as its first parameter. After printing, most
 * handlers untick the select-all box and zero column 0 of every row, so the next print starts with
 * no selection. The handlers share the form fields LogMessage, intRow, FilterFlag and Originaldup
 * and the alstFilter selection. Every non-empty handler catches its own exceptions, then shows and
 * logs them.
 */
using System;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Item;
using Weldano;
using ObbeNix;
using System.Collections.Generic;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.Data.Odbc;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceAMI : Form
    {
        #region Control Events
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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
        #endregion Control Events

        #region Utility Functions

        /// <summary>
        /// Prints the "Transport" document through Read_InvoiceData_ToPrint, the older reader; most
        /// other print buttons use Read_InvoiceData_ToPrintNew.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrint("Transport");



                int cnt = dataGridView1.Rows.Count;
                // Setting Checked from code does not raise the Click event, so chkSelectAll_Click
                // does not run here and only the loop below changes the grid.
                chkSelectAll.Checked = false;
                // Unlike chkSelectAll_Click, which stops one row short, this loop writes 0 into
                // column 0 of all Rows.Count rows.
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                 // The log line has the form "Err ~ <form name> ~  <method>()  :   <message>
                 // Source : <source>". GetCurrentMethod() is called inside the catch, so it names
                 // this handler, for example btnTransport_Click.
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid on demand from the current filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo from Program.lstUser. Index 0 is always a placeholder, so an
        /// empty user list leaves only that entry.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The placeholder carries id 0, which marks "no particular user", against the real
                // ids that follow.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        // Each user adds one item that pairs the display name User__UM_User with
                        // its numeric id ID__UM_Id. The order follows Program.lstUser.
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Shows the placeholder's text so the combo starts on "User" rather than blank.
                CmbUser.Text = (CmbUser.Items[0]).ToString();
            }
            catch (Exception ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the filter type clears the account picked in alstFilter. Without this, a
        /// customer id could be read as an agent id by btnDueList_Click and btnAgenDuelist_Click,
        /// which both read alstFilter.SelId.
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
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the account popup before it opens: 420 by 350, placed 435 right of and 96 below
        /// the gbContainer origin, with its account group chosen from cmbFilter.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbContainer.Location.X + 435;
                alstFilter.Y_Axis = gbContainer.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // Only the exact texts "Customer", "Agent" and "Haste" set GrpNo; any other text
                // keeps whatever group was set last.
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
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account in the popup filters the grid again at once.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// While chkshowLastyer is ticked, any period the user picks is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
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

        /// <summary>
        /// Prints the "Packing Slip" document through Read_InvoiceData_ToPrintNew, then clears the
        /// selection the same way as the other print buttons.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");




                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Same flow as btnPackingSlip_Click, but for the "Challan" document.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Ticks or unticks every row's column 0, writing 1 or 0 to match the select-all box.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int cnt = dataGridView1.Rows.Count;
                    // The bound cnt - 1 leaves the last row alone. With 5 rows, rows 0 to 3 get 1
                    // and row 4 keeps its value.
                    for (int i = 0; i < cnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int cnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < cnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        /// Enter in the account popup moves focus to the next control by sending a simulated Tab
        /// key.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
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
        /// Any key that reaches this handler opens a modal frmList picker filled with keyword group
        /// 12. The picked text is written into txtTransport, then focus moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string StrBuilder = txtTransport.Text.ToString();
                AmisysItem SelItem;
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();

                ObjfrmList.strKeyCode = "Transport";
                ObjfrmList.Text = "Transport";
                ObjfrmList.intKeyNo = 12;

                // KeyValue 65 to 90 are the A to Z keys. Pressing D gives KeyCode 68, so the
                // picker opens with "D" already typed. Other keys open it with no starting text.
                if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = ((Char)e.KeyCode).ToString();
                }
                List<Keyword> ltsKeyword = new List<Keyword>();
                ltsKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                // Each keyword becomes one picker item, with KeyValue__Z_KeyValue as its text and
                // GrpNo__Z_GrpNo as its id, in the order FillList returns them.
                for (int cgrp = 0; cgrp < ltsKeyword.Count; cgrp++)
                {
                    myitems.Add(new AmisysItem(ltsKeyword[cgrp].KeyValue__Z_KeyValue, ltsKeyword[cgrp].GrpNo__Z_GrpNo));
                }
                ObjfrmList.Myitems = myitems;

                ObjfrmList.X_Axis = this.gbContainer.Location.X + 225;
                ObjfrmList.Y_Axis = this.gbContainer.Location.Y - 5;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                // Tells the picker whether Enter opened it. txtCity_KeyDown does not set this
                // flag.
                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else ObjfrmList.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem holds the user's choice
                // when the next line reads it.
                ObjfrmList.ShowDialog();
                SelItem = ObjfrmList.SelItem;
                 txtTransport.Text = SelItem.Text;
                // Moves focus off the text box once a value is chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere on the form re-runs the grid filter. WinForms sends keys typed in child
        /// controls to this form-level handler only when the form's KeyPreview is true.
        /// </summary>
        private void frmListInvoiceAMI_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    Fill_InviceGridView();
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
        /// Prints the "InvoiceList" document through Read_InvoiceData_ToPrint. It does not use
        /// Print_InvoiceList below.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {          
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints InvoiceListNew.rpt for the invoices ticked in the grid. It prints straight to the
        /// printer when chkPrintPreview is unticked and opens a viewer when it is ticked, then
        /// clears the selection.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int j = dataGridView1.Rows.Count;
                string FilePath = "";
                List<long> arr = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // Precondition: the grid must have a current row. When there is none, CurrentRow
                // is null, reading its Index throws, and the catch below reports it.
                row = this.dataGridView1.CurrentRow;

                intRow = row.Index;
                 
                String InvNo1 = "";
                int cnt1 = 0;
                // Get_Selected_Invoices returns the ticked invoices as one string and sets cnt1 to
                // how many there are.
                InvNo1 = Get_Selected_Invoices(ref cnt1);
                // With nothing ticked, the method warns and returns before any report rows are
                // touched.
                if (cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The report rows are cleared before the ticked invoices are inserted. Doing it in
                // the other order would wipe the rows just added.
                int count = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                count = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvNo1);
                
                ABM_6.Reports.Master.rptViewerCustomer ReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                ReportViewer.ReportName = "InvoiceListNew.rpt";
                FilePath = "InvoiceListNew.rpt";
                ReportViewer.ReportPath = Program.oGlobal.RptPath;
                // Only the first of the ten paramdet entries is filled, with MacId. The count 3 is
                // passed both to the viewer and to the direct-print call.
                ReportViewer.ParameterFieldCount = 3;
                string[] paramdet = new string[10];
                paramdet[0] = Program.oGlobal.MacId.ToString() ;

                // The preview box picks one of two outputs. Unticked sends the report straight to
                // the printer through the static MyDirect_PrintToPrinter. Ticked opens the viewer,
                // which gets the same MacId through item[0].
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FilePath, Program.oGlobal.RptPath, 3, paramdet);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    ReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                    ReportViewer.Show();
                }

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Uses the same select, clear, insert and print flow as Print_InvoiceList, but
        /// cmbPrintList chooses the report file.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {

                int j = dataGridView1.Rows.Count;
                string FilePath = "";
                List<long> arr = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;

                intRow = row.Index;
                String InvNo1 = "";
                int cnt1 = 0;
                InvNo1 = Get_Selected_Invoices(ref cnt1);
                if (cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int count = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                count = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvNo1);
                ABM_6.Reports.Master.rptViewerCustomer ReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                // Only the exact text "Cust Due List" selects InvoiceList.rpt. Any other text,
                // including an empty combo, gives CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    ReportViewer.ReportName = "InvoiceList.rpt";
                    FilePath = "InvoiceList.rpt";
                }
                else
                {
                    ReportViewer.ReportName = "CustWiseInvoiceList.rpt";
                    FilePath = "CustWiseInvoiceList.rpt";
                }
                ReportViewer.ReportPath = Program.oGlobal.RptPath;

                ReportViewer.ParameterFieldCount = 3;
                string[] paramdet = new string[10];
                
                paramdet[0] = Program.oGlobal.MacId.ToString();


                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FilePath, Program.oGlobal.RptPath, 3, paramdet);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    ReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                    ReportViewer.Show();
                }

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Prints SalesRegister.rpt for the ticked invoices, using the same clear, insert and
        /// print-or-preview sequence as Print_InvoiceList.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            
            try
            {
                int j = dataGridView1.Rows.Count;
                string Invsreg = "";
                string FilePath = "";
                List<long> arr = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;

                intRow = row.Index;
                String InvNo1 = "";
                int cnt1 = 0;
                InvNo1 = Get_Selected_Invoices(ref cnt1);
                if (cnt1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The report rows are cleared here, before the INI read. The insert happens only
                // after Originaldup is set.
                int count = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Obj1 = new ABM6_Invoice.Defination.Invoice();

               // Reads the InvTypeOption key from the SalesInvoiceList section of the company INI
               // file. It falls back to an empty string when the key is absent.
               Invsreg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
               // Originaldup is a form field, so "Original" stays set after this handler returns.
               Originaldup = "Original";

                count = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvNo1);
                ABM_6.Reports.Master.rptViewerCustomer ReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                ReportViewer.ReportName = "SalesRegister.rpt";
                FilePath = "SalesRegister.rpt";
                ReportViewer.ReportPath = Program.oGlobal.RptPath;

                ReportViewer.ParameterFieldCount = 3;
                string[] paramdet = new string[10];
                paramdet[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(FilePath, Program.oGlobal.RptPath, 3, paramdet);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    ReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                    ReportViewer.Show();
                }
                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Refills the grid only while FilterFlag is "T". Any other value, including null, skips
        /// the reload, so index changes at those times run no query.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Builds the customer due list for the chosen period. It does not use the grid selection
        /// and always opens the viewer, whatever chkPrintPreview says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Type = "";
                long Subid = 0;
                int count = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // "Customer" maps to type "C" and "Agent" to type "A", both with the account
                // picked in alstFilter. For any other filter, such as "Haste", Type stays "" and
                // Subid stays 0.
                if (cmbFilter.Text == "Customer")
                {
                    Type = "C";
                    Subid = this.alstFilter.SelId;
                }
                if (cmbFilter.Text == "Agent")
                {
                    Type = "A";
                    Subid = this.alstFilter.SelId;
                }
                // The due rows are built from amPeriod's FromDate and ToDate after the report rows
                // were cleared above, so the report shows only this run.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Subid, Type, amPeriod.FromDate, amPeriod.ToDate);
              
                ABM_6.Reports.Master.rptViewerCustomer ReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                ReportViewer.ReportName = "CustomerDueList.rpt";
                ReportViewer.ReportPath = Program.oGlobal.RptPath;


                ReportViewer.ParameterFieldCount = 3;
                ReportViewer.item[0] = Program.oGlobal.MacId.ToString();
                ReportViewer.Show();
            }
            catch (Exception ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same guard as cmbSales_SelectedIndexChanged: the paid-type combo reloads the grid only
        /// while FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Shows or hides grid rows by the paid status in column 29, based on cmbPaidType. The loop
        /// stops before the last row.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int k = 0;
                k = 0;
                for (; k < dataGridView1.Rows.Count - 1; k++)
                {

                    // A row that is hidden on entry is made visible again (the else branch below)
                    // and is not tested in this pass. Only rows visible on entry are filtered.
                    if (dataGridView1.Rows[k].Visible == true)
                    {
                        // "----All Bills----" leaves visible rows as they are.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            // "UnPaid Bills" hides rows whose status is "C". For example, a row
                            // with "C" is hidden and a row with "I" stays visible.
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                if (dataGridView1[29, k].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[k].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[k].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                if (dataGridView1[29, k].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[k].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[k].Visible = true;
                                }
                            }
                            else
                            {
                                if (dataGridView1[29, k].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[k].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[k].Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[k].Visible = true;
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
        /// Same due-data steps as btnDueList_Click, including the "C" and "A" type mapping and the
        /// period range, but it opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Type = "";
                long SubId = 0;

                int count = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Type = "C";
                    SubId = this.alstFilter.SelId;
                }
                if (cmbFilter.Text == "Agent")
                {
                    Type = "A";
                     SubId = this.alstFilter.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(SubId, Type, amPeriod.FromDate, amPeriod.ToDate);
              
                ABM_6.Reports.Master.rptViewerCustomer ReportViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                ReportViewer.ReportName = "AgentDueList.rpt";
                ReportViewer.ReportPath = Program.oGlobal.RptPath;


                ReportViewer.ParameterFieldCount = 3;
                ReportViewer.item[0] = Program.oGlobal.MacId.ToString();

                ReportViewer.Show();
            }
            catch (Exception ex)
            {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text reloads the grid and then recalculates the totals. Totals
        /// come second so they sum the newly loaded rows.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal picker filled with keyword group 2, placed 710 right of and 30 above the
        /// gbContainer origin. The choice is written into txtCity.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList ObjfrmList = new ABM_6.MDI.frmList();

                ObjfrmList.strKeyCode = "City";
                ObjfrmList.Text = "City";
                ObjfrmList.intKeyNo = 2;

                // As in txtTransport_KeyDown, a letter key from A to Z (KeyValue 65 to 90) becomes
                // the picker's starting text.
                if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = ((Char)e.KeyCode).ToString();
                }
                List<Keyword> ltsKeyword = new List<Keyword>();
                ltsKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int cgrp = 0; cgrp < ltsKeyword.Count; cgrp++)
                {
                    myitems.Add(new AmisysItem(ltsKeyword[cgrp].KeyValue__Z_KeyValue, (long)ltsKeyword[cgrp].GrpNo__Z_GrpNo));
                }
                ObjfrmList.Myitems = myitems;

                ObjfrmList.X_Axis = this.gbContainer.Location.X + 710;
                ObjfrmList.Y_Axis = this.gbContainer.Location.Y - 30;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();
                SelItem = ObjfrmList.SelItem;
                // Assigning Text raises txtCity_TextChanged, so the grid is reloaded for the new
                // city before focus moves on.
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the "Invoice" document through Read_InvoiceData_ToPrintNew, then unticks the
        /// select-all box and zeroes column 0 of every row.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int cnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < cnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Utility Functions



    }
}
