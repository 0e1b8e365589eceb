/*
 * Turns the rows ticked in dataGridView1's first column into printed or previewed reports, and
 * re-queries the grid when filter controls change. Invoice ids are read from the IM_Id column of
 * ticked rows. They are either passed straight to rptViewer as a comma-joined parameter, or staged
 * through Program.ObjInvoiceDL: Delete_rpt_invoice(0) first, then an insert call, then a
 * rptViewerCustomer report from Program.oGlobal.RptPath with the machine id as its first item.
 * chkPrintPreview decides between a preview form and MyDirect_PrintToPrinter. btnPrint_Click picks
 * the routine from cmbPrintList.Text, and several routines untick the selection column when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Weldano;

using ABM6_Invoice;
using ABM_6.Reports.Master;
using ABM6_Item;
using ABM_6.MDI;
using System.Reflection;
using ClassLibrary1;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFList : Form
    {
        #region Events

        /// <summary>
        /// Prints the customer due list without staging rows. It collects the ids of ticked,
        /// visible rows into one comma-separated string and hands it to rptViewer as the strIds1
        /// parameter, along with the address and payment-days flags and a period header.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int intCount = 0;
                long[] intSupplierId = new long[intRows];
                // Each id is appended with a trailing comma, so ids 12 and 15 build "12,15,",
                // which is trimmed to "12,15" once the loop ends.
                string Strguid = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the selection checkbox, and Convert.ToBoolean turns a null cell
                    // into false. A ticked row still counts only while it is visible, so rows
                    // hidden by filtering are left out.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long IntInvId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IntInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            intSupplierId[intCount] = IntInvId;
                            Strguid = Strguid + IntInvId.ToString() + ",";
                            intCount = intCount + 1;
                        }
                    }
                }
                // This check runs before the trim below, so Substring is never called on an empty
                // string, where a length of -1 would throw.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Strguid = Strguid.Substring(0, Strguid.Length - 1);

                // Both option flags reach the report as the strings "Y" or "N", taken straight
                // from their checkboxes.
                string strwithAddress = "Y";
                if (ChkWithAddress.Checked)
                {
                    strwithAddress = "Y";
                }
                else
                {
                    strwithAddress = "N";
                }

                string StrPymtDays = "N";
                if (chkWithPymtDays.Checked)
                {
                    StrPymtDays = "Y";
                }
                else
                {
                    StrPymtDays = "N";
                }

                rptViewer frm = new rptViewer();
                // Only the exact text "Cust Due List" selects rptCustDueList.rpt; any other
                // print-list text gets the rptCustDueListL.rpt layout.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frm.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    frm.ReportName = "rptCustDueListL.rpt";
                }
                // Both dates use the current culture's short date format, so the header text
                // changes with regional settings.
                string StrHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> oItems = new List<Weldano.AmisysItem>();        
                // Each AmisysItem pairs a parameter name with a string value. OrderBy is fixed to
                // "D" and HeaderName to "CUSTOMER DUE LIST", so only the ids, flags and period
                // header vary between runs.
                oItems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strwithAddress, 0));
                oItems.Add(new Weldano.AmisysItem("strIds1", 0, Strguid, 0));
                oItems.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, StrPymtDays, 0));
                oItems.Add(new Weldano.AmisysItem("Header", 0, StrHeader, 0));
                oItems.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                string StrReportheader = "CUSTOMER DUE LIST";
                oItems.Add(new Weldano.AmisysItem("HeaderName", 0, StrReportheader, 0));
                frm.ParameterList = oItems;
                frm.Show();
                // Resetting Select All and every checkbox cell to 0 means the next print starts
                // from an empty selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Every non-empty method here ends in this same pattern: the message names the
                // form and the method, and it is shown to the user and written to the exception
                // log. Nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the sales register for the ticked invoices. Get_Selected_Invoices returns the id
        /// string and reports the count through the ref argument. The ids are staged with
        /// Insert_Data_In_RptInvoice, and SalesRegister.rpt is then printed or previewed.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int intRows = dataGridView1.Rows.Count;
                string Iniopt = "", ReportName = "";
                List<long> intInvoiceId = new List<long>();
                DataGridViewRow oCurrRow = new DataGridViewRow();
                oCurrRow = dataGridView1.CurrentRow;
                // The index of the grid's current row is kept in the form field intRow before any
                // printing.
                intRow = oCurrRow.Index;
                string stIDs = "";
                int intinvCount = 0;
                stIDs = Get_Selected_Invoices(ref intinvCount);
                if (intinvCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The staging table is cleared before this run's rows are inserted at the
                // Insert_Data_In_RptInvoice call, so the report does not pick up rows left from an
                // earlier print.
                int intDeleteRptInvoice = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                Iniopt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field, set here to "Original" for the register.
                Originaldup = "Original";
               

                int intRpt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(stIDs);
                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "SalesRegister.rpt";
                ReportName = "SalesRegister.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // Only slot 0 of the ten-slot array is filled, with the machine id. The
                // direct-print path receives this array, while the preview path sets the same
                // value on the viewer's own item[0].
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // The checkbox is either unchecked or checked, so exactly one branch runs:
                // unchecked sends the report straight to the printer through the static call, and
                // checked opens the viewer form.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }




               
                // The row count is read again after printing, and every checkbox cell is cleared
                // so the selection does not carry over.
                int intRows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // The grid is re-filled only while FilterFlag is "T"; with any other value a
                // change of selection does nothing.
                if (FilterFlag == "T")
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
        /// Builds the due list from the chosen customer or agent and the period, not from the
        /// ticked rows. When cmbFilter reads "Customer" it passes "C" with alstFilter.SelId, and
        /// otherwise "A" with alstagent.SelId. Insert_DueData_In_RptInvoiceNew stages the rows and
        /// CustomerDueList.rpt opens in preview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {


                string Skey = "";
                long GId = 0;
                int intDeleteRptInvoice = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Skey = "C";
                    GId = alstFilter.SelId;
                }
                else
                {
                    Skey = "A";
                    GId = alstagent.SelId;
                }
                // The period bounds come from amPeriod, the same control Print_CustDueList uses
                // for its header.
                int intRpt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(GId, Skey, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;

                frm.item[0] = Program.oGlobal.MacId.ToString();
                // This report always opens in the viewer; chkPrintPreview is not consulted here.
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same guard as cmbSales_SelectedIndexChanged: the grid is only re-queried while
                // FilterFlag is "T".
                if (FilterFlag == "T")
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
        /// Stages the due data exactly as btnDueList_Click does, choosing the key and id from
        /// cmbFilter the same way, but opens AgentDueList.rpt. Like that handler it always
        /// previews.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {



                string Skey = "";
                long GId = 0;
                int intDeleteRptInvoice = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Skey = "C";
                    GId = alstFilter.SelId;
                }
                else
                {
                    Skey = "A";
                    GId = alstagent.SelId;
                }

                int intrpt = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(GId, Skey, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "AgentDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;

                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label14_Click(object sender, EventArgs e)
        {

        }
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This runs on every change to the text, so typing a city re-queries the grid once
                // per keystroke. Assigning txtCity.Text from the picker below also lands here.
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
        /// Opens a modal picker of keyword type 2 entries and copies the chosen entry's text into
        /// txtCity. That assignment triggers txtCity_TextChanged and so a grid refresh, and a TAB
        /// is then sent to move focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oAI;
                frmList show_frmList = new frmList();
                show_frmList.strKeyCode = "City";
                show_frmList.Text = "City";
                show_frmList.intKeyNo = 2;
                // KeyValue 65 to 90 are the letter keys A to Z. Pressing one, such as M, seeds the
                // picker's input with "M" so the typed letter is not lost when the dialog opens.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    show_frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keywordlist = new List<ABM6_Item.Keyword>();
                Keywordlist = Program.ObjKeywordDL.FillList(2);  //it is Passer Intergar for Calling Keyword type id

                List<Weldano.AmisysItem> oItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Keywordlist.Count; i++)
                {
                    // Each keyword becomes a picker entry holding its KeyValue text and its GrpNo
                    // as a long.
                    oItems.Add(new Weldano.AmisysItem(Keywordlist[i].KeyValue__Z_KeyValue, (long)Keywordlist[i].GrpNo__Z_GrpNo));
                }
                show_frmList.Myitems = oItems;
                // The picker is placed relative to gbWork's location, 710 pixels right and 30 up,
                // with a size of 300 by 350.
                show_frmList.X_Axis = gbWork.Location.X + 710;
                show_frmList.Y_Axis = gbWork.Location.Y - 30;
                show_frmList.W_Width = 300;
                show_frmList.H_Height = 350;
                show_frmList.ShowDialog();
                oAI = show_frmList.SelItem;
                txtCity.Text = oAI.Text;

                // SendKeys puts a TAB on the input queue once the dialog has closed, so focus
                // moves past txtCity to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints with the "Invoice" flag through Read_InvoiceData_ToPrintNew, then clears
                // the selection the same way the other print buttons do.
                Read_InvoiceData_ToPrintNew("Invoice");
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Stages and prints invoices, challans, transport slips or packing slips for the ticked
        /// rows. Unlike Read_InvoiceData_ToPrintNew, it counts ticked rows whether they are visible
        /// or not. For invoices it opens one viewer, or sends one print job, per layout chosen in
        /// the type dialog.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string Iniopt = "", ReportName = "";
                List<long> intInvoiceId = new List<long>();
                DataGridViewRow oCurrRow = new DataGridViewRow();
                oCurrRow = dataGridView1.CurrentRow;
                // CurrentRow.Index is stored in intRow before the selection is read.
                intRow = oCurrRow.Index;
                for (int i = 0; i < intRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intInvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int intInvCount = intInvoiceId.Count;
                if (intInvCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The staging table is cleared before the type dialog opens, so cancelling that
                // dialog still leaves the table empty.
                int intDeleteRptInvoice = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // The initial 'T' is overwritten with 'Y' or 'N' for each invoice before it is
                // ever passed on.
                char intwithAddress = 'T';
                Iniopt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // When the company INI's DBSalesInvoiceList/InvTypeOption value is "T",
                    // frmInvoiceMultiTypeNew supplies the copy types (item) and layout names
                    // (ReportNameInvoice). An empty type array ends the method with nothing
                    // staged.
                    if (Iniopt.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm2 = new frmInvoiceMultiTypeNew();
                       
                        frm2.ShowDialog();
                        itemType = frm2.item;
                        ReportNameInvoice = frm2.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the INI option, cmbInvoiceType's selected entry supplies both
                        // values: the copy label from Text, and the report file name from Text2
                        // plus ".rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < intInvCount; i++)
                {
                    string strwithrate = "";

                    long IntInvId = long.Parse(intInvoiceId[i].ToString());
                    // strwithrate is "False" only for Challan or Packing Slip with chkwithRate
                    // unticked; in every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strwithrate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked)
                    {
                        intwithAddress = 'Y';
                    }
                    else
                    {
                        intwithAddress = 'N';
                    }
                    // For invoices each id is inserted once per chosen type, so 2 invoices with 3
                    // types give 6 staged inserts, each carrying its own Originaldup label.
                    if (PrintFlag == "Invoice")
                    {
                        for (int v = 0; v < itemType.Length; v++)
                        {
                            Originaldup = itemType[v].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IntInvId, Originaldup, strwithrate, PrintFlag, intwithAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IntInvId, Originaldup, strwithrate, PrintFlag, intwithAddress);
                    }
                }
                // intInvCount is known to be non-zero here, because the zero case returned
                // earlier.
                if (intInvCount != 0)
                {
                    rptViewerCustomer frm = new rptViewerCustomer();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip passes 2 as the parameter count to the direct-print
                            // call, while Challan and Transport pass 3, although all three use the
                            // same item array.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else
                    {
                        // ReportNameInvoice and itemType are read by the same index t. With
                        // layouts {A, B} and types {Original, Duplicate}, A.rpt gets item[1]
                        // "Original" and B.rpt gets "Duplicate".
                        for (int t = 0; ReportNameInvoice.Length > t; t++)
                        {
                            // A new viewer is created for each layout, so every preview opens as
                            // its own window.
                            frm = new rptViewerCustomer();
                            frm.ReportName = ReportNameInvoice[t].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[t].ToString() + ".rpt";
                            frm.ReportPath = Program.oGlobal.RptPath;
                            frm.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                // On the direct-print path the one shared array is reused, and
                                // item[1] is overwritten on each pass before that job is sent.
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[t].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frm.item[0] = Program.oGlobal.MacId.ToString();
                                frm.item[1] = itemType[t].ToString();
                                frm.Show();
                            }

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
        /// Stages the ticked, visible invoices and prints or previews a single report chosen by
        /// PrintFlag. For invoices with the INI type option, every chosen type is staged, but only
        /// the first chosen layout is opened.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string Iniopt = "", ReportName = "";
                List<long> intInvoiceId = new List<long>();
                // Only rows that are both ticked and visible are collected, so rows hidden by the
                // current filter are never printed.
                for (int i = 0; i < intRows; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intInvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int intInvCount = intInvoiceId.Count;
                if (intInvCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intDeleteRptInvoice = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char intwithAddress = 'T';
                Iniopt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (Iniopt.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm2 = new frmInvoiceMultiTypeNew();
                        // For "Invoice-M" the dialog is given StrFlag "M" and the
                        // DBSalesInvoiceList section name before it is shown; other print texts
                        // show it with its default settings.
                        if (cmbPrintList.Text == "Invoice-M")
                        {
                            frm2.StrFlag = "M";
                            frm2.SectionName = "DBSalesInvoiceList";
                        }
                        frm2.ShowDialog();
                        itemType = frm2.item;
                        ReportNameInvoice = frm2.ReportNameInvoice;
                        // The dialog is disposed only after its item and ReportNameInvoice arrays
                        // have been copied into the form fields.
                        frm2.Dispose();
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < intInvCount; i++)
                {
                    string strwithrate = "";

                    long IntInvId = long.Parse(intInvoiceId[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strwithrate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked)
                    {
                        intwithAddress = 'Y';
                    }
                    else
                    {
                        intwithAddress = 'N';
                    }
                    // The INI check here sends invoices without the type option down the
                    // single-insert branch, using the Originaldup label read from cmbInvoiceType.
                    if (PrintFlag == "Invoice" && Iniopt.ToString() == "T")
                    {
                        // Stages one set per type chosen in the dialog for each invoice, as in
                        // Read_InvoiceData_ToPrintNew1.
                        for (int v = 0; v < itemType.Length; v++)
                        {
                            Originaldup = itemType[v].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IntInvId, Originaldup, strwithrate, PrintFlag, intwithAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IntInvId, Originaldup, strwithrate, PrintFlag, intwithAddress);
                    }
                }

                // A single viewer serves every print type in this method, and its report name is
                // set by the chain of branches below.
                rptViewerCustomer frm = new rptViewerCustomer();
                if (intInvCount != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Invoice" && Iniopt.ToString() != "T")
                    {
                        // When the INI option is not "T" the layout is the one set from
                        // cmbInvoiceType above.
                        frm.ReportName = ReportName;
                    }
                    else
                    {
                        // Only the first layout chosen in the dialog is used.
                        frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read from the INI with "F" as the default, and only for
                        // invoice printing.
                        frm.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new string[10];
                    // Only the machine id is placed in the item array. This method sets no copy
                    // type in item[1], unlike Read_InvoiceData_ToPrintNew1.
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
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
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation, which limits them to digits,
                // Backspace and a single decimal point.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decides each keystroke by setting e.Handled: true rejects the character and false lets
        /// it through. Digits and Backspace are always accepted, and '.' only while the text has no
        /// point yet. For example, "12" accepts '.' to give "12.", but a second '.' is rejected.
        /// Letters, '-' and control characters other than Backspace are rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                // The check looks at the whole current text, so once any '.' is present only
                // digits and Backspace get through.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Like the city box, every change here re-fills the grid.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        { }
        /// <summary>
        /// Routes the Print button to a routine by the exact text of cmbPrintList. "Cust Due List"
        /// and "CustWise Outstanding" both go to btnInvoiceList1_Click, and "AgentWise CustList"
        /// and "Agent Summary" both go to Print_AgentWiseCustSumary. InvoiceList,
        /// CustomerWiseSummary and AgentWiseSummary do nothing, and any text that matches no branch
        /// falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oCurrRow = new DataGridViewRow();
                oCurrRow = dataGridView1.CurrentRow;
                // intRow is set from the current row before any branch runs, so every routine it
                // calls sees the same value.
                intRow = oCurrRow.Index;
                string PrintFlag = cmbPrintList.Text.ToString();
                if (PrintFlag == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "Haste Invoice")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (PrintFlag == "InvoiceList" || PrintFlag == "CustomerWiseSummary" || PrintFlag == "AgentWiseSummary")
                {
                }
                else if (PrintFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintFlag == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintFlag == "Transport")
                {
                    // Transport is the one case that passes the print type as a string argument
                    // instead of the event's sender and arguments.
                    btnTransport_Click("Transport");
                }
                else if (PrintFlag == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintFlag == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintFlag == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrintFlag == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintFlag == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintFlag == "Delivery Challan New" || PrintFlag=="Packing Slip New")
                {
                    // Both "Delivery Challan New" and "Packing Slip New" share
                    // Print_DelivaryChallan.
                    Print_DelivaryChallan();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Events
    }
}
