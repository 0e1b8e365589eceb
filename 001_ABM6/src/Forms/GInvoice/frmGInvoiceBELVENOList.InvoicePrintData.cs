/*
 * Handles the print, lookup and filter events of an invoice list form whose grid, dataGridView1,
 * keeps a tick column at index 0 and each invoice's id in the IM_Id column. The selection-based
 * print paths collect the ticked ids, empty the report staging table with Delete_rpt_invoice(0),
 * and refill it through Program.ObjInvoiceDL. Each then either sends a .rpt file straight to the
 * printer or opens a rptViewerCustomer window, depending on chkPrintPreview, with the machine id
 * from Program.oGlobal.MacId as the first report parameter. The handlers share form fields such as
 * intRow, GvId, Originaldup, itemType, ReportNameInvoice and LogMessage, and the selection-based
 * print handlers untick every row when they finish. The transport and city boxes open the shared
 * frmList lookup filled from a keyword list, and several combo and text changes refill the grid
 * through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Item;
using System.Reflection;
using System.Security.Cryptography;
using ABM6_Account.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELVENOList : Form
    {
        #region Form Events
        private void alstFilter_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Passes "Packing Slip" as the print flag to Read_InvoiceData_ToPrintNew and then unticks
        /// every row and the select-all box. If an exception reaches this handler, the reset loop
        /// is skipped and the ticks stay as the user left them.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int j = dataGridView1.Rows.Count;
                // Setting Checked in code raises CheckedChanged but not Click, so
                // chkSelectAll_Click does not run here. The loop that follows does the unticking
                // itself, and it covers every row, including the last.
                chkSelectAll.Checked = false;
                for (int i = 0; i < j; i++)
                {
                    // Clears every tick after printing so the next print starts with no selection.
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // Each handler logs and shows its errors in the same form: form name, method name,
                // message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log entry is written only after the user closes
                // it. The same order holds in every catch block of this form.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Follows the same flow as the packing slip button, with the print flag "Challan". The
        /// ticks are cleared only when the print call returns without throwing into this handler.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Runs on Click, and by then a CheckBox has already toggled its own Checked state, so
        /// Checked holds the new value the user just chose. The handler writes 1 or 0 into the tick
        /// column, and the print loops read those values as true or false through
        /// Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                int j;
                int i;
                if (chkSelectAll.Checked)
                {
                    j = dataGridView1.Rows.Count;

                    // This loop stops at Rows.Count - 1, so the last grid row is never ticked or
                    // unticked here. The reset loops after printing cover every row.
                    for (i = 0; i < j - 1; i++)
                    {
                        // The value stored is the int 1, not a bool. Convert.ToBoolean maps any
                        // nonzero number to true, so the print loops treat these rows as ticked.
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    j = dataGridView1.Rows.Count;

                    for (i = 0; i < j - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resolves a single invoice id into the GvId field, opens the LR number dialog for it, and
        /// then refreshes the grid. The value of Program.oGlobal.CurrentRowFlag decides how the id
        /// is found.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectRec starts at 0 and is passed by ref, so it holds whatever count the
                // helper leaves in it when the check below runs.
                int SelectRec = 0;
                int i;
                // With CurrentRowFlag "T", the invoice comes from the ticked rows. Otherwise it
                // comes from the row that has focus.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    // Both SelectRec and GvId are passed by ref. The dialog created further down
                    // reads GvId, so on this path that value has to come out of this call.
                    Get_Selected_Invoices(ref SelectRec, ref GvId);

                    // Only exactly one ticked invoice may go on. Zero or several ticks show a
                    // warning and clear every tick.
                    if (SelectRec > 1 || SelectRec == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the tick column of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }
                else
                {
                    // With no current row there is no index to read, so the method leaves before
                    // touching Rows or the dialog.
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last row's index is treated as having no invoice behind it, so the
                    // method returns without opening the LR number dialog.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The cell value is turned into a string and parsed. An empty cell or a
                        // non-numeric value throws here, and the handler's catch reports it, so
                        // the dialog never opens.
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // The dialog edits the invoice whose IM_Id was read into GvId above.
                ABM_6.Forms.Invoice.frmUpdateLRNo frmInvUpdLRNo = new Forms.Invoice.frmUpdateLRNo()
                {
                    SaveFlag = "Edit",
                    Flag = "N",
                    ItemId = Convert.ToInt64(GvId.ToString())
                };
                // ShowDialog blocks until the LR number dialog closes, which is why the refill on
                // the next lines runs after any edit made in it.
                frmInvUpdLRNo.ShowDialog();

                // The grid is refilled after the modal dialog closes so the new LR number shows.
                // Ticks are cleared after the refill, not before it.
                Update_FillGV();
                // As in the print handlers, setting Checked here does not raise
                // chkSelectAll_Click. The rows are unticked by the loop that follows instead.
                chkSelectAll.Checked = false;

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // (char)Keys.Enter is the carriage return character, which is what KeyPress
                // reports when the Enter key is pressed.
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    // Enter in the filter list acts as Tab.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every KeyDown in the transport box opens the modal transporter lookup, not only letters
        /// or Enter. A letter key also pre-fills the lookup's search text, and Enter sets
        /// EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strText = txtTransport.Text.ToString();
                AmisysItem SelItem;

                // A new frmList is created on each key press, so no selection or search text
                // carries over from an earlier lookup.
                ABM_6.MDI.frmList FormList = new ABM_6.MDI.frmList();
                FormList.strKeyCode = "Transport";
                FormList.Text = "Transport";

                // 12 is the keyword list number for transporters, used both here and in FillList
                // below.
                FormList.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. A letter key seeds the lookup's
                // search text with that letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    // For a letter key, KeyCode.ToString() gives the capital letter's name. For
                    // example, key value 65 gives "A".
                    FormList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> Mylist = new List<Keyword>();

                Mylist = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mylist.Count; i++)
                {
                    // Each keyword becomes an AmisysItem made from its key value and group number,
                    // kept in the order FillList returns them.
                    Myitems.Add(new AmisysItem(Mylist[i].KeyValue__Z_KeyValue, Mylist[i].GrpNo__Z_GrpNo));
                }

                FormList.Myitems = Myitems;
                // The popup is positioned relative to the gbWork group box: 425 pixels to the
                // right of its location and 5 pixels above it, at a fixed size of 300 by 350.
                FormList.X_Axis = gbWork.Location.X + 425;
                FormList.Y_Axis = gbWork.Location.Y - 5;
                FormList.W_Width = 300;
                FormList.H_Height = 350;

                // The lookup is told whether it was opened with Enter.
                if (e.KeyCode == Keys.Return)
                    FormList.EnterKeyPressed = true;
                else
                    FormList.EnterKeyPressed = false;

                FormList.ShowDialog();
                SelItem = FormList.SelItem;
                // Whatever was typed in the box is replaced by the text of the item picked in the
                // lookup.
                txtTransport.Text = SelItem.Text;
                // After the pick, focus moves on as if Tab were pressed.
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter is caught here for the form as a whole, so pressing it rebuilds the grid from the
        /// current filter controls.
        /// </summary>
        private void frmGInvoiceBELVENOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    // Enter on the form refills the invoice grid.
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unlike the other print buttons, this one calls Read_InvoiceData_ToPrint (without "New")
        /// and passes the flag "InvoiceList". It then unticks every row in the same way.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the ticked invoices with one call for the whole id list and prints or previews
        /// InvoiceListNew.rpt. It takes the selection through Get_Selected_Invoices rather than
        /// walking the grid itself.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            int rowcount;
            try
            {
                int count = dataGridView1.Rows.Count;
                string Reportname = "";

                List<long> Array = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                // CurrentRow is read before anything else. With no current row, Row.Index throws,
                // the catch reports it, and nothing is staged or printed.
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;

                string ids = "";
                int SelectRec = 0;
                // Returns the selected ids as one string and sets SelectRec to how many were
                // found.
                ids = Get_Selected_Invoices(ref SelectRec);
                if (SelectRec <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The staging rows are cleared and then refilled from the selected ids, in that
                // order. The report reads them with the machine id passed as its first parameter.
                rowcount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The id list goes to the data layer exactly as Get_Selected_Invoices returned it.
                // No trimming or reformatting happens here.
                rowcount = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(ids);

                ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrptViewerCustomer.ReportName = "InvoiceListNew.rpt";
                Reportname = "InvoiceListNew.rpt";

                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is set to 3, but only the first parameter, the machine id,
                // is filled in on either print path of this method.
                frmrptViewerCustomer.ParameterFieldCount = 3;

                // myar has ten slots. Only index 0 is set in this method, so the remaining entries
                // stay null.
                string[] myar = new string[10];

                // The direct-print path takes its parameters from myar. The preview path takes
                // them from the viewer's item array instead.
                myar[0] = Program.oGlobal.MacId.ToString();              
                // Together the two branches cover both states of chkPrintPreview. Unchecked sends
                // the report straight to the printer, and checked opens the viewer window.
                if (chkPrintPreview.Checked == false)
                {

                    // MyDirect_PrintToPrinter is called on the class, not on the viewer instance,
                    // so the ReportName and ReportPath set on frmrptViewerCustomer are not used on
                    // this path.
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, myar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();            
                    // Show is non-modal, so the code keeps running and the tick reset below
                    // happens while the preview window is still open.
                    frmrptViewerCustomer.Show();
                }



                // This reset runs after both the direct print and the preview, but not after the
                // early return for an empty selection.
                int j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Print_InvoiceList()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the id list itself instead of calling Get_Selected_Invoices, stages it, and then
        /// prints one of two reports chosen by cmbPrintList.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                int count = dataGridView1.Rows.Count;
                string Reportname = "";
                                
                List<long> Array = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                // As in the other print paths, a missing current row throws here before any
                // staging happens.
                intRow = Row.Index;
                // The staging table is emptied before the selection is checked. If nothing is
                // selected, it stays empty.
                int rowcount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string ids = "";
                long gvId = 0;
                int SelectRec1 = 0;

                // The loop walks every row, including the last one that chkSelectAll_Click leaves
                // untouched.
                for (i = 0; i < count; i++)
                {
                    // Convert.ToBoolean gives false for a null cell, so rows whose tick was never
                    // set count as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        gvId = 0;
                        // Ticked rows whose second cell has a LightYellow background are skipped,
                        // and so are hidden rows. The colours are compared by their ToString text.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            // Rows hidden by a filter stay out of the report even when they are
                            // ticked.
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // Each row that passes both checks adds its IM_Id followed by a
                                // comma. Two rows with ids 12 and 15 build "12,15," before the
                                // trim below.
                                gvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ids = ids + gvId.ToString() + ",";
                                SelectRec1++;
                            }
                        }
                    }
                }

                // Drops the trailing comma. For example, "12,15," becomes "12,15". Rows are
                // inserted only when at least one id was collected.
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                    rowcount = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(ids);
                }
                else
                {
                    ids = "";
                }



                // SelectRec1 goes up exactly once for each id added to ids, so this warning fires
                // only when ids was empty and no insert was made.
                if (SelectRec1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only the exact text "Cust Due List" picks InvoiceList.rpt. Any other selection
                // prints the customer-wise list.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    // Reportname and the viewer's ReportName must name the same file, because the
                    // direct print uses the first and the preview uses the second.
                    frmrptViewerCustomer.ReportName = "InvoiceList.rpt";
                    Reportname = "InvoiceList.rpt";
                }
                else
                {
                    frmrptViewerCustomer.ReportName = "CustWiseInvoiceList.rpt";
                    Reportname = "CustWiseInvoiceList.rpt";
                }
                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.ParameterFieldCount = 3;

                string[] myar = new string[10];
                myar[0] = Program.oGlobal.MacId.ToString();
                

                // Both the direct print and the preview pass only the machine id, in slot 0.
                if (chkPrintPreview.Checked == false)
                {

                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, myar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptViewerCustomer.Show();
                }


                int j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the ticked invoices and prints or previews SalesRegister.rpt with the machine id
        /// as the only parameter set.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int SelectRec = 0;
                int i = 0;
                int count = dataGridView1.Rows.Count;
                string invtype = "";
                string Reportname = "";
                List<long> Array = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();

                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;

                string ids = "";

                // The selection is checked before the staging table is cleared, so a warning for
                // an empty selection leaves the staging rows from any earlier print in place.
                ids = Get_Selected_Invoices(ref SelectRec);
                if (SelectRec <= 0)
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int rowcount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                invtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // The sales register always stages its rows with the "Original" copy label.
                Originaldup = "Original";
                // Only the id list goes to Insert_Data_In_RptInvoice. Originaldup is a form field,
                // and the value set just above stays in it for any later reader until something
                // else assigns it.
                rowcount = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(ids);

                ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrptViewerCustomer.ReportName = "SalesRegister.rpt";
                Reportname = "SalesRegister.rpt";

                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.ParameterFieldCount = 3;

                string[] myar = new string[10];

                myar[0] = Program.oGlobal.MacId.ToString();


                if (chkPrintPreview.Checked == false)
                {

                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, myar);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptViewerCustomer.Show();
                }



                int j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled on a change only while FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the due data for one customer or one agent over the chosen period and always
        /// opens the CustomerDueList.rpt viewer.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";

                long Id = 0;
                // The staging table is emptied first, so the report sees only the rows that the
                // insert two steps below adds.
                int rowcount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // With the filter set to "Customer", the due data is keyed by the customer list's
                // selection and flag "C". Any other filter uses the agent list and flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    // SelId is used exactly as the list control holds it. This method does not
                    // check whether anything was picked.
                    Id = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    Id = alstagent.SelId;
                }
                // The date range is whatever amPeriod holds at the moment of the click. Changing
                // the period later has no effect on the rows already staged.
                rowcount = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                // This report is only ever previewed. There is no direct-to-printer branch here.
                frmrptViewerCustomer.ReportName = "CustomerDueList.rpt";
                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.ParameterFieldCount = 3;
                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                frmrptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid when FilterFlag is "T". Unlike cmbSales_SelectedIndexChanged, this
        /// handler has no try/catch of its own, so an exception from Fill_InviceGridView is not
        /// logged here.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }
        /// <summary>
        /// Uses the same staging as btnDueList_Click, with the customer or agent chosen by
        /// cmbFilter and the same flags, but previews AgentDueList.rpt instead.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";
                long Id = 0;
                int rowcount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    Id = alstagent.SelId;
                }
                rowcount = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrptViewerCustomer.ReportName = "AgentDueList.rpt";
                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewerCustomer.ParameterFieldCount = 3;
                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                frmrptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every text change refills the grid, including the text set by the city lookup.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same lookup flow as txtTransport_KeyDown, but uses keyword list 2 and a
        /// different popup position, and it does not set EnterKeyPressed.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;

                ABM_6.MDI.frmList FormList = new ABM_6.MDI.frmList();
                FormList.strKeyCode = "City";
                FormList.Text = "City";

                // 2 is the keyword list number for cities, used both here and in FillList below.
                FormList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FormList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> Mylist = new List<Keyword>();

                // The list passed to FillList must match intKeyNo set above. Both use 2 here.
                Mylist = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < Mylist.Count; i++)
                {
                    Myitems.Add(new AmisysItem(Mylist[i].KeyValue__Z_KeyValue, Mylist[i].GrpNo__Z_GrpNo));
                }

                FormList.Myitems = Myitems;
                // The city popup sits 710 pixels to the right of gbWork's location and 30 pixels
                // above it, at the same 300 by 350 size as the transport lookup.
                FormList.X_Axis = gbWork.Location.X + 710;
                FormList.Y_Axis = gbWork.Location.Y - 30;
                FormList.W_Width = 300;
                FormList.H_Height = 350;

                // The lookup is modal, so the text box changes only after it closes.
                FormList.ShowDialog();
                SelItem = FormList.SelItem;
                // When the picked text differs from the current text, this assignment raises
                // txtCity_TextChanged, which refills the grid before the Tab moves focus on.
                txtCity.Text = SelItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Follows the same flow as the packing slip and challan buttons, with the print flag
        /// "Invoice".
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages each ticked invoice into the report table and then prints or previews the report
        /// for PrintFlag. PrintFlag can be "Invoice", "Challan", "Packing Slip" or "Transport". If
        /// no rows are ticked, the method warns and stops.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int SelectRec = 0;
                int count = dataGridView1.Rows.Count;
                string Reportname = "";
                string invtype = "";


                List<long> Array = new List<long>();
                DataGridViewRow Row = new DataGridViewRow();

                Row = dataGridView1.CurrentRow;
                // intRow is set from the current row before the selection is checked. If there is
                // no current row, the method throws here and the catch reports it.
                intRow = Row.Index;

                // Unlike btnInvoiceList1_Click, this loop skips neither hidden rows nor rows with
                // LightYellow cells. Every ticked row is staged, including the last.
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Array.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                // SelectRec is the number of ticked rows. It sets how many invoices the staging
                // loop below walks.
                SelectRec = Array.Count;

                if (SelectRec == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The staging table is cleared only once at least one row is known to be ticked,
                // so the empty-selection warning leaves it untouched.
                var rowcount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                // 'T' stays in place when neither address option is checked.
                char printPrev = 'T';

                // Only an INI value of exactly "T" opens the multi-type dialog. Any other value,
                // including the empty default, takes the combo path.
                invtype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                {

                    // With the company INI option "T", the user picks the copy types and report
                    // names in a dialog. An empty choice cancels the print.
                    if (invtype.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew MultiInv;
                        MultiInv = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        MultiInv.ShowDialog();
                        // itemType and ReportNameInvoice are form fields. The dialog's choices
                        // replace them here, and both are read again by the staging loop and the
                        // print loop further down.
                        itemType = MultiInv.item;
                        ReportNameInvoice = MultiInv.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the copy label comes from the invoice type combo's Text, and
                        // the report file name comes from its Text2.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // On the invoice path, this Reportname is overwritten before printing,
                        // because the last branch below builds every report name from
                        // ReportNameInvoice.
                        Reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        // Both arrays get exactly one entry, so the combo path stages each invoice
                        // once and prints one report with this copy label.
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }



                }

                else
                {
                    // Non-invoice prints stage with the "Original" label. itemType and
                    // ReportNameInvoice are not changed on this path.
                    Originaldup = "Original";
                }
                for (int i = 0; i < SelectRec; i++)
                {
                    string Withrate = "";
                    // The id comes from the list built above, so the loop order follows the grid's
                    // row order.
                    long Imid = long.Parse(Array[i].ToString());
                    // Withrate is "False" only for challans and packing slips printed without
                    // rates. In every other case it stays empty.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // chkwithRate is read only for challans and packing slips. Invoice and
                        // transport prints pass an empty Withrate whatever the box shows.
                        if (chkwithRate.Checked == false)
                        {
                            Withrate = "False";
                        }
                    }

                    // OptWithAddress is checked first, so it takes precedence. The radio states do
                    // not change during the loop, so every invoice gets the same printPrev.
                    if (OptWithAddress.Checked)
                    {
                        printPrev = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        printPrev = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each chosen copy type is staged once per invoice. For example, 3
                        // invoices with 2 types make 6 inserts.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();

                            // Each insert passes the invoice id, copy label, rate flag, print flag
                            // and address flag in that order. The copy label changes on each pass
                            // of the inner loop.
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Imid, Originaldup, Withrate, PrintFlag, printPrev);
                        }
                    }
                    else
                    {

                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Imid, Originaldup, Withrate, PrintFlag, printPrev);
                    }

                }


                // SelectRec is never zero at this point, because the zero case returned earlier.
                if (SelectRec != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                    frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    frmrptViewerCustomer.ParameterFieldCount = 3;

                    // On the challan, transport and packing slip paths, only slot 0 is filled.
                    // Slot 1 is set only in the invoice loop below.
                    string[] myar = new string[10];
                    myar[0] = Program.oGlobal.MacId.ToString();
                    {

                        // Challan and Packing Slip both use ChallanNew.rpt. They differ in the
                        // PrintFlag that was staged and, on direct print, in the parameter count.
                        if (PrintFlag == "Challan")
                        {
                            frmrptViewerCustomer.ReportName = "ChallanNew.rpt";
                            Reportname = "ChallanNew.rpt";
                            if (chkPrintPreview.Checked == false)
                            {

                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, myar);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                frmrptViewerCustomer.Show();
                            }
                        }
                        else if (PrintFlag == "Transport")
                        {
                            // Transport prints take the default path through the staging loop,
                            // with one insert per invoice under the "Original" label and an empty
                            // Withrate.
                            frmrptViewerCustomer.ReportName = "Transport.rpt";
                            Reportname = "Transport.rpt";
                            if (chkPrintPreview.Checked == false)
                            {

                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, myar);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                frmrptViewerCustomer.Show();
                            }
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            // The packing slip preview still sets ParameterFieldCount to 3 on the
                            // viewer. Only the direct-print call below uses 2.
                            frmrptViewerCustomer.ReportName = "ChallanNew.rpt";
                            Reportname = "ChallanNew.rpt";
                            if (chkPrintPreview.Checked == false)
                            {

                                // Packing slips are printed with a parameter count of 2, while the
                                // other reports here use 3.
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 2, myar);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                frmrptViewerCustomer.Show();
                            }
                        }


                        else
                        {
                            // One report is produced per entry in ReportNameInvoice. The entry at
                            // the same index in itemType is passed as the second parameter, so the
                            // two arrays are read pairwise.
                            for (int i = 0; ReportNameInvoice.Length > i; i++)
                            {
                                // A new viewer is created for each report so that every preview
                                // opens as its own window.
                                frmrptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                                // Each entry in ReportNameInvoice is a file name without its
                                // extension. ".rpt" is added here and again for the direct-print
                                // name.
                                frmrptViewerCustomer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                                Reportname = ReportNameInvoice[i].ToString() + ".rpt";
                                frmrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                                frmrptViewerCustomer.ParameterFieldCount = 3;
                                if (chkPrintPreview.Checked == false)
                                {

                                    myar[0] = Program.oGlobal.MacId.ToString();
                                    // myar is reused on every pass, and slot 1 is overwritten with
                                    // the matching copy label. With two entries, the first report
                                    // gets itemType[0] and the second gets itemType[1].
                                    myar[1] = itemType[i].ToString();
                                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportname, Program.oGlobal.RptPath, 3, myar);
                                }
                                else if (chkPrintPreview.Checked == true)
                                {

                                    frmrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                    frmrptViewerCustomer.item[1] = itemType[i].ToString();
                                    // Show is non-modal, so all the previews open one after
                                    // another without waiting for any of them to close.
                                    frmrptViewerCustomer.Show();
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
