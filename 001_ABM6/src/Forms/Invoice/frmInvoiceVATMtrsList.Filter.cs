/*
 * Prints and filters the rows of an invoice list grid, where column 0 holds the tick, column 2 the
 * invoice id and column 29 a status letter. Read_InvoiceData_ToPrint, Print_InvoiceList,
 * btnInvoiceList1_Click, btnsalesRegister_Click and btnDueList_Click each call
 * Delete_rpt_invoice(0) before filling report data. The report data is filled either one invoice
 * at a time through the Print methods or all at once from a comma-separated id list. A named .rpt
 * file under Program.oGlobal.RptPath is then printed directly or previewed, depending on
 * chkPrintPreview. Filter events re-run Fill_InviceGridView, and the shared fields Originaldup,
 * intRow, GvId and LogMessage carry state between the steps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using ClassLibrary1;
using Weldano;
using ObbeNix;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// Prints the ticked, visible rows for one PrintFlag value ("Invoice", "Challan", "Packing
        /// Slip", "Transport" or "InvoiceList"). It collects the ids first, then settles the copy
        /// label and report name, calls the data layer once per invoice, and finally opens or
        /// prints a single report for the whole batch.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strSelected = "";
                string strReportName = "";

                List<long> InvoiceIds = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                // intRow is taken from the grid's current row before anything else, so a current
                // row must exist for the rest of the method to run.
                dr = dataGridView1.CurrentRow; intRow = dr.Index;

                for (int i = 0; i < intRows; i++)
                {
                    // A row counts only if its tick converts to true and it is still visible, so
                    // ticked rows hidden by a filter are left out of the print.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) && dataGridView1.Rows[i].Visible)
                    {
                        InvoiceIds.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int Count = InvoiceIds.Count;

                // With no ticked visible row the method stops before the report data is touched.
                if (InvoiceIds.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report data is cleared before the per-invoice Print calls below add to it,
                // so this call has to stay ahead of the loop.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice PrintInvoice = new ABM6_Invoice.Defination.Invoice();

                // 'T' is kept as the address flag only when neither OptWithAddress nor
                // optWithoutAdd is checked.
                char flagWithAdd = 'T';

                // An InvTypeOption of "T" in the company INI file makes the user choose the
                // invoice type in a dialog; any other value takes the type from cmbInvoiceType.
                strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strSelected.ToString() == "T")
                    {
                        // frmInvoiceType reports its choice through Program.oGlobal.InvoiceType
                        // and Program.oGlobal.ReportName, which are read after ShowDialog returns.
                        frmInvoiceType frm = new frmInvoiceType(); frm.ShowDialog(); Originaldup = Program.oGlobal.InvoiceType; strReportName = Program.oGlobal.ReportName;
                        // The method quits only when both the type and the report name are empty,
                        // so a dialog that sets just one of them still lets printing go on.
                        if (Originaldup == "" && strReportName == "") { return; }
                    }
                    else
                    {
                        // The combo item's Text becomes the copy label and its Text2 plus ".rpt"
                        // the report file; for example, a Text2 of "TaxInv" gives "TaxInv.rpt".
                        Originaldup = (((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text).ToString();
                        strReportName = (((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2).ToString() + ".rpt";
                    }

                }
                else
                {
                    // Every flag other than "Invoice" prints with the fixed label "Original", and
                    // its report name is set further down by the flag.
                    Originaldup = "Original";
                }


                for (int i = 0; i < Count; i++)
                {
                    Int64 ItemId = Convert.ToInt64(InvoiceIds[i].ToString());
                    // Each invoice is read again from the data layer by id, so the values printed
                    // are the stored ones, not the grid's cell values.
                    PrintInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(ItemId);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    { if (chkwithRate.Checked == false) { ((BaseInvoice)PrintInvoice).Remarks3__IM_Remarks3 = "False"; } }

                    if (OptWithAddress.Checked)
                    { flagWithAdd = 'Y'; }
                    else if (optWithoutAdd.Checked)
                    { flagWithAdd = 'N'; }

                    // Only "InvoiceList" goes through Print_InvoiceList; every other flag uses
                    // Print with the same label, address flag and PrintFlag.
                    if (PrintFlag == "InvoiceList")
                    { Result = Program.ObjInvoiceDL.Print_InvoiceList(PrintInvoice, Originaldup, flagWithAdd, PrintFlag); }
                    else
                    {
                        Result = Program.ObjInvoiceDL.Print(PrintInvoice, Originaldup, flagWithAdd, PrintFlag);
                    }
                }
                if (Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Count != 0)
                {
                    rptViewerCustomer MyReport = new rptViewerCustomer();
                    // Challan, Transport, InvoiceList and Packing Slip have fixed report files,
                    // and Challan and Packing Slip share "ChallanNew.rpt". Only "Invoice" uses the
                    // name chosen earlier from the dialog or the combo box.
                    if (PrintFlag == "Challan")
                    {
                        MyReport.ReportName = "ChallanNew.rpt";
                        // strReportName is kept equal to MyReport.ReportName because the
                        // direct-print branch passes the name string and not the viewer.
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        MyReport.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        MyReport.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        MyReport.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        MyReport.ReportName = strReportName.ToString();
                    }
                    
                    MyReport.ReportPath = Program.oGlobal.RptPath;
                    MyReport.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    // Only the first of the ten parameter slots is filled, with the machine id,
                    // while three parameter fields are declared.
                    item[0] = Program.oGlobal.MacId.ToString();
                    // With preview unticked the report goes straight to the printer through the
                    // static call and the viewer built above is never shown; with preview ticked
                    // the viewer's own item array gets the machine id and the viewer is opened.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        MyReport.item[0] = Program.oGlobal.MacId.ToString();
                        MyReport.Show();
                    }
                    
                }

            }
            catch (Exception err)
            {
                // Errors are reported as "Err ~ form ~ method() : message Source : source", with
                // the method name taken by reflection. The text is shown to the user and written
                // to the exception log, and the same pattern is used by every handler here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of ticked, visible rows as a comma-separated string and sets intSelRecs
        /// to their count. For example, ticked visible rows with ids 101 and 205 give "101,205" and
        /// a count of 2. No selection gives "" and 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strEntries = "";
                // The count is reset at the start, so whatever the caller passed in is discarded.
                intSelRecs = 0;


                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 ItemId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            ItemId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            strEntries += ItemId.ToString() + ",";
                            intSelRecs += 1;


                        }

                    }
                }


                if (intSelRecs > 0)
                {
                    // The trailing comma added after each id is removed once at the end, which
                    // needs at least one id to be present.
                    strEntries = strEntries.Substring(0, strEntries.Length - 1);
                }
                else
                {
                    strEntries = "";
                }


                return strEntries;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers tell a failure apart from an empty selection by the null return.
                return null;
            }
        }

        /// <summary>
        /// Builds the same comma-separated id list and count as Get_Selected_Invoices, and also
        /// raises Result for some of the chosen rows.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strEntries = "";
                intSelRecs = 0;


                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 ItemId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Result becomes true when a selected row's column 29 is anything but
                            // "C", or when its cell 11 is painted green. It is never set back to
                            // false here, so the caller's starting value stands when no row
                            // matches.
                            if (dataGridView1[29, i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }

                            ItemId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            strEntries += ItemId.ToString() + ",";
                            intSelRecs += 1;


                        }

                    }
                }


                if (intSelRecs > 0)
                {
                    strEntries = strEntries.Substring(0, strEntries.Length - 1);
                }
                else
                {
                    strEntries = "";
                }


                return strEntries;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// The try block is empty, so a cell click does nothing beyond the grid's own handling.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {



            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intRows = dataGridView1.Rows.Count;
                // Setting Checked in code does not raise the check box's Click event, so the rows
                // are unticked by the loop below rather than by chkSelectAll_Click.
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    // Writing 0 into column 0 clears every row's tick, including rows that are
                    // hidden and the last row.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is rebuilt by Fill_InviceGridView from the current filter controls.
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with a leading "User" entry with id 0 and then one entry per user in
        /// Program.lstUser, in list order. The box always shows that first entry afterwards, even
        /// when the list is empty.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (ABM_6.Program.lstUser.Count > 0)
                {

                    for (int i = 0; i < ABM_6.Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(ABM_6.Program.lstUser[i].User__UM_User.ToString(), ABM_6.Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new filter type clears the previous pick, so an id chosen for one group is
                // never applied to the other.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
                
             
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Places the filter popup relative to gbWork and sizes it at 420 by 350.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 435; alstFilter.Y_Axis = gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420; alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // Only "Customer" and "Haste" set a group number; any other filter text leaves
                // GrpNo as it was.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Each new pick in the filter list refreshes the grid at once.
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }


        private void amPeriod_PeriodChanged()
        {
            // While chkshowLastyer is ticked, any period change is turned back into "MONTHWISE".
            if (chkshowLastyer.Checked == true)
            {
                amPeriod.Period = "MONTHWISE";
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike btnChalln_Click, this handler has no try block of its own. The unticking loop
        /// runs only when the print call returns normally.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            Read_InvoiceData_ToPrintNew("Packing Slip");
            int intRows = dataGridView1.Rows.Count;
            chkSelectAll.Checked = false;
            for (int i = 0; i < intRows; i++)
            {
                dataGridView1[0, i].Value = 0;
            }
        }

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Ticks or unticks column 0 to match chkSelectAll. It runs only on a user click, not when
        /// Checked is set in code.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    {
                        int intRows = dataGridView1.Rows.Count;
                        // The loop stops at intRows - 1, so the last grid row keeps its tick state
                        // in both branches.
                        for (int i = 0; i < intRows - 1; i++)
                        {
                            dataGridView1[0, i].Value = 1;
                        }
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    {
                        int intRows = dataGridView1.Rows.Count;
                        for (int i = 0; i < intRows - 1; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // The LR number is edited for the current row only, whatever rows are ticked.
                dr = dataGridView1.CurrentRow; intRow = dr.Index;

                // An empty or missing id cell means nothing happens, which guards the parse below.
                if (dataGridView1[2, intRow].Value != null && dataGridView1[2, intRow].Value.ToString() != "")
                {
                    GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    // The dialog is modal, so the row is refreshed only after the user closes it.
                    // The refresh uses the same id and row index read before the dialog opened.
                    frmUpdateLRNo objItem = new frmUpdateLRNo(); objItem.SaveFlag = "Edit"; objItem.Flag = "N"; objItem.ItemId = Convert.ToInt64(GvId.ToString()); objItem.ShowDialog();
                    Update_Fill_GridView(GvId, intRow);

                    // Always all record not select
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into Tab so that it moves focus to the next
                // control.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a picker over keyword group 12, placed
        /// relative to gbWork. The chosen item's Text goes into the box and focus moves on with
        /// Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string key = txtTransport.Text.ToString();
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z; a letter key seeds the picker's
                // search text with that key's name.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) { frm.InputText = e.KeyCode.ToString(); }
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> searchList = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    searchList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = searchList;
                frm.X_Axis = gbWork.Location.X + 225; frm.Y_Axis = gbWork.Location.Y - 5;
                frm.W_Width = 300; frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true; else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                SelItem = frm.SelItem;
                // SelItem is read straight after the dialog closes, so the picker must set it
                // before this line can run.
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceVATMtrsList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter on the form refreshes the grid from the filters.
                if (e.KeyChar == (char)13)
                {

                    Fill_InviceGridView();

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints through the "InvoiceList" path of Read_InvoiceData_ToPrint, then clears
                // every tick.
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible invoices as one "InvoiceListNew.rpt" report. The whole id
        /// list goes to the data layer in a single call instead of one invoice at a time.
        /// </summary>
        public void Print_InvoiceList()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strReportName = "";

                List<long> InvoiceIds = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow; intRow = dr.Index;

                string strEntries = "";
                int intSelRecs = 0;
                strEntries = Get_Selected_Invoices(ref intSelRecs);

                // A failed Get_Selected_Invoices has already shown its error and returns null,
                // whatever count it had reached, so nothing is printed.
                if (strEntries == null) return;
                // Zero selected rows stops the print before the report data is cleared.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    // The clear must come before the insert of the comma-separated ids, or rows
                    // from an earlier print would stay in the report data.
                    Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strEntries);

                    rptViewerCustomer MyReport = new rptViewerCustomer();
                    MyReport.ReportName = "InvoiceListNew.rpt";
                    strReportName = "InvoiceListNew.rpt";

                    MyReport.ReportPath = Program.oGlobal.RptPath;
                    MyReport.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        MyReport.item[0] = Program.oGlobal.MacId.ToString();
                        MyReport.Show();
                    }

                    int intRows1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < intRows1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the same ticked-id report data as Print_InvoiceList, but picks the report file
        /// from cmbPrintList.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strReportName = "";

                List<long> InvoiceIds = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow; intRow = dr.Index;
                string strEntries = "";
                int intSelRecs = 0;
                strEntries = Get_Selected_Invoices(ref intSelRecs);

                if (strEntries == null) return;
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strEntries);

                    rptViewerCustomer MyReport = new rptViewerCustomer();
                    // Only the exact text "Cust Due List" chooses "InvoiceList.rpt"; any other
                    // text, including an empty one, gives "CustWiseInvoiceList.rpt".
                    if (cmbPrintList.Text == "Cust Due List")
                    {
                        MyReport.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else
                    {
                        MyReport.ReportName = "CustWiseInvoiceList.rpt";
                        strReportName = "CustWiseInvoiceList.rpt";
                    }
                    MyReport.ReportPath = Program.oGlobal.RptPath;
                    MyReport.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        MyReport.item[0] = Program.oGlobal.MacId.ToString();
                        MyReport.Show();
                    }
                    int intRows1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < intRows1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints "SalesRegister.rpt" for the ticked, visible invoices. It loads them through the
        /// comma-separated list and, like the invoice list prints, clears every tick afterwards.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string strSelected = "";
                string strReportName = "";

                List<long> InvoiceIds = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow; intRow = dr.Index;
                string strEntries = "";
                int intSelRecs = 0;

                strEntries = Get_Selected_Invoices(ref intSelRecs);

                if (strEntries == null) return;
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                    ABM6_Invoice.Defination.Invoice PrintInvoice = new ABM6_Invoice.Defination.Invoice();

                    strSelected = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                    // Originaldup is a shared field, so this sets the label other print paths will
                    // see until they set their own.
                    Originaldup = "Original";

                    Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strEntries);


                    rptViewerCustomer MyReport = new rptViewerCustomer();
                    MyReport.ReportName = "SalesRegister.rpt";
                    strReportName = "SalesRegister.rpt";
                    MyReport.ReportPath = Program.oGlobal.RptPath;
                    MyReport.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        MyReport.item[0] = Program.oGlobal.MacId.ToString();

                        MyReport.Show();
                    }


                    int intRows1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < intRows1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refreshed only while FilterFlag is "T"; otherwise a new selection
                // leaves the rows as they are.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the due list for one customer or agent over the dates in amPeriod and always
        /// opens it in preview, ignoring chkPrintPreview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string cusAg = "";
                long CusAg=0;
                // The report data is cleared first; the result is not checked before the insert.
                int MaxNo = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // "Customer" sends "C" with the id picked in alstFilter; any other filter text
                // sends "A" with the id from alstagent.
                if(cmbFilter.Text == "Customer") 
                {
                    cusAg = "C";
                    CusAg = alstFilter.SelId;
                }
                else
                {
                    cusAg = "A";
                    CusAg = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(CusAg, cusAg,amPeriod.FromDate,amPeriod.ToDate);
                rptViewerCustomer MyReport = new rptViewerCustomer();
                MyReport.ReportName = "CustomerDueList.rpt";
                MyReport.ReportPath = Program.oGlobal.RptPath;
                MyReport.ParameterFieldCount = 3;
                MyReport.item[0] = Program.oGlobal.MacId.ToString();
                MyReport.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The same FilterFlag gate as cmbSales_SelectedIndexChanged applies.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows or hides grid rows by the status letter in column 29 and the text of cmbPaidType,
        /// leaving the last row out of the loop.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // A row hidden at the start of the pass is made visible again without being
                    // tested. A visible row hidden in one call therefore shows again on the next
                    // call with the same choice.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // "----All Bills----" leaves every visible row as it is.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // A null value in column 29 makes ToString throw, and the catch
                                // ends the pass at that row, so rows below it keep their old
                                // visibility.
                                if (dataGridView1[29, i].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                // "Paid Bills" hides rows marked "I" and keeps every other letter
                                // visible.
                                if (dataGridView1[29, i].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                            else
                            {
                                // Any choice other than the three named texts is handled like
                                // "UnPaid Bills" and hides rows marked "C".
                                if (dataGridView1[29, i].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }

                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }


            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
