/*
 * Handles the invoice list form's print, filter, input-check and SMS actions. Selected invoices
 * come from the grid, which has a check box in column 0 and the invoice number in column 2. Print
 * paths clear the report staging data with Delete_rpt_invoice(0), insert rows for each chosen
 * invoice and copy type, and then either preview the report in a rptViewerCustomer or send it
 * straight to the printer, with MacId as the first parameter. The form fields itemType,
 * ReportNameInvoice, Originaldup, intRow and FilterFlag are shared between handlers. Most handlers
 * catch every exception, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM_6.Reports.Master;
using System.IO;
using System.Reflection;
using CrystalDecisions.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceInventory : Form
    {
        /// <summary>
        /// Clears the staging data, inserts due rows for one account over the amPeriod range, and
        /// opens CustomerDueList.rpt in a preview window. The account type is "C" with alstFilter's
        /// selection only when cmbFilter reads exactly "Customer". Any other text, including empty,
        /// gives type "A" with alstagent's selection.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string AccType = "";
                long acNo = 0;
                // The clear must come before the insert so the report sees only the rows added for
                // this request.
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    AccType = "C";
                    acNo = alstFilter.SelId;

                }
                else
                {
                    AccType = "A";
                    acNo = alstagent.SelId;
                }

                // The account number, the account type letter and both period bounds go to one
                // call that fills the staging rows this report reads.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(acNo, AccType, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "CustomerDueList.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString();

                obj.Show();
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name found by reflection, the
                // exception message and its source. It is shown to the user and then written to
                // the exception log. The other handlers build their messages the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T". With any other value, changing the
        /// paid type leaves the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes the same steps as btnDueList_Click but opens AgentDueList.rpt. The account is
        /// still chosen from cmbFilter's text, so with "Customer" selected this report gets a
        /// customer account with type "C".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string AccType = "";
                long acNo = 0;

                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    AccType = "C";
                    acNo = alstFilter.SelId;
                }
                else
                {
                    AccType = "A";
                    acNo = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(acNo, AccType, amPeriod.FromDate, amPeriod.ToDate);


                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "AgentDueList.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                obj.item[0] = Program.oGlobal.MacId.ToString();

                obj.Show();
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

        /// <summary>
        /// Each text change refills the grid first and then calls Calculate_BillTotal, in that
        /// order, so typing a city filters on every keystroke.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a popup list of the keywords in group 2 so the user can pick a city. The chosen
        /// text is written into txtCity, which fires txtCity_TextChanged and refilters the grid.
        /// Focus then moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frm = new MDI.frmList();

                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z keys. For these, KeyCode.ToString() gives the
                // letter, so pressing C starts the list with "C". Other keys open the list with no
                // starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstPara = new List<ABM6_Item.Keyword>();
                // The group number 2 passed here is the same value set in intKeyNo above.
                lstPara = Program.ObjKeywordDL.FillList((long)2);

                List<Weldano.AmisysItem> li = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstPara.Count; i++)
                {
                    // Each keyword becomes an item that holds its key value text and its group
                    // number cast to long.
                    li.Add(new Weldano.AmisysItem(lstPara[i].KeyValue__Z_KeyValue, (long)lstPara[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = li;

                // The popup is placed relative to gbWork. For example, gbWork at (10, 100) puts
                // the popup at (720, 70) with a size of 300 by 350.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();

                // SelItem is read after the modal dialog closes. If it is null, reading .Text
                // throws and the catch below reports it.
                Weldano.AmisysItem SelItem = frm.SelItem;
                txtCity.Text = SelItem.Text;

                // Setting Text above has already refilled the grid, and the TAB keystroke then
                // moves focus to the next control.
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
        /// Prints the checked invoices and then clears the selection. The clearing loop also runs
        /// when printing returned early or caught its own exception, because
        /// Read_InvoiceData_ToPrintNew returns normally in both cases.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int n = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Sets every row's check cell to 0, so the next print starts with nothing
                // selected.
                for (int i = 0; i <= n - 1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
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
        /// Gathers the checked invoice numbers, stages one set of rows per invoice and copy type
        /// through InsertData_FromInvoice_ToRptInvoice, and prints or previews by PrintFlag. For
        /// invoices it produces one report per entry of ReportNameInvoice and passes the matching
        /// copy type as the second parameter. Unlike Read_InvoiceData_ToPrintNew, it does not skip
        /// hidden rows or check column 5.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string InvTypeName = "";
                string RptFileName = "";
                List<long> InvNo = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // Stores the current row's index in intRow before any print step runs.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                for (int i = 0; i <= n - 1; i++)
                {
                    // Convert.ToBoolean turns a null cell into false, so a check cell that was
                    // never set counts as unselected. A checked row's column 2 text is parsed as a
                    // long invoice number.
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        InvNo.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                    }
                }

                int c = InvNo.Count;

                // With nothing selected the method returns before the clear, so the staging data
                // from the last print is left as it was.
                if (c == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' remains the value sent for each invoice when neither address option is
                // checked.
                char PrintWithAdd = 'T';

                // Reads InvTypeOption from the company INI file under SalesInvoiceList. When the
                // key is missing the default "" applies, which takes the single-type branch.
                InvTypeName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // With "T", the multi-type dialog returns parallel arrays of copy types and
                    // report names. An empty selection returns here, after the staging data has
                    // already been cleared.
                    if (InvTypeName.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;

                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Single-type mode builds one-element arrays from the selected invoice
                        // type: Text is the copy label and Text2 is the report base name. The
                        // insert loop and report loop below then each run once.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        RptFileName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Prints other than invoices use the fixed copy label "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i <= c - 1; i++)
                {
                    // withRate stays "" except for Challan or Packing Slip prints with chkwithRate
                    // unchecked, when it becomes "False".
                    string withRate = "";
                    long InvoiceNo = long.Parse(InvNo[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            withRate = "False";
                        }
                    }

                    // The address choice is read again for each invoice but gives the same letter
                    // each time.
                    if (OptWithAddress.Checked)
                    {
                        PrintWithAdd = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        PrintWithAdd = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Makes one insert per copy type for each invoice. For example, 3 invoices
                        // with 2 copy types make 6 insert calls.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvoiceNo, Originaldup, withRate, PrintFlag, PrintWithAdd);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvoiceNo, Originaldup, withRate, PrintFlag, PrintWithAdd);
                    }
                }

                if (c != 0)
                {

                    rptViewerCustomer obj = new rptViewerCustomer();
                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;

                    string[] item;
                    // This ten-slot array is the parameter list for direct printing. Slot 0 always
                    // gets MacId, and the invoice branch also sets slot 1 to the copy type.
                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // Challan and Packing Slip both use ChallanNew.rpt. Packing Slip passes 2
                    // instead of 3 as the count to MyDirect_PrintToPrinter.
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        RptFileName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        RptFileName = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        RptFileName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else
                    {
                        // Creates a new viewer for each report name and pairs ReportNameInvoice[i]
                        // with itemType[i] by index, so both arrays must be the same length. With
                        // two entries, two previews open or two direct prints run.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            obj = new rptViewerCustomer();
                            obj.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            RptFileName = ReportNameInvoice[i].ToString() + ".rpt";
                            obj.ReportPath = Program.oGlobal.RptPath;
                            obj.ParameterFieldCount = 3;

                            if (!chkPrintPreview.Checked)
                            {
                                // The same item array is reused on each pass, and slot 1 is
                                // overwritten with the current copy type.
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                obj.item[0] = Program.oGlobal.MacId.ToString();
                                obj.item[1] = itemType[i].ToString();
                                obj.Show();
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
        /// Prints the checked, visible invoices and stages them through
        /// InsertData_FromInvoice_ToRptInvoice_Inventory. Unlike Read_InvoiceData_ToPrintNew1, it
        /// opens a single report for every PrintFlag. In multi-type mode all chosen copy types are
        /// staged, but only the first report name is used.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string InvTypeName = "";
                string RptFileName = "";
                List<long> InvNo = new List<long>();

                for (int i = 0; i <= n - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        // Hidden rows are skipped even when they are checked, so rows hidden by a
                        // filter are never printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A checked, visible row whose column 5 is null or reads "reference"
                            // stops the whole print with a message. This happens before the
                            // staging data is cleared, so none of the earlier rows are printed
                            // either.
                            if (this.dataGridView1[5, i].Value != null && this.dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                InvNo.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                        }
                    }
                }

                int c = InvNo.Count;

                if (c == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char PrintWithAdd = 'T';

                InvTypeName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (InvTypeName.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        // When the print list reads "Invoice1", the dialog is pointed at the
                        // SalesInvoiceListD section; otherwise it uses its own default.
                        if (cmbPrintList.Text == "Invoice1")
                        {
                            frm.SectionName = "SalesInvoiceListD";
                        }
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;

                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // When the multi-type option is off, the copy label comes from the
                        // selected invoice type; the report name for invoices comes from the
                        // same selected type.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // This branch does not reset itemType or ReportNameInvoice. The insert
                        // loop and report choice below test InvTypeName as well as PrintFlag, so
                        // those arrays are read only in "T" mode.
                        RptFileName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i <= c - 1; i++)
                {
                    string withRate = "";
                    long InvoiceNo = long.Parse(InvNo[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            withRate = "False";
                        }
                    }

                    if (OptWithAddress.Checked)
                    {
                        PrintWithAdd = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        PrintWithAdd = 'N';
                    }

                    // In "T" mode with itemType {"Original", "Duplicate"}, each invoice is
                    // inserted twice, once per label. Otherwise it is inserted once with
                    // Originaldup.
                    if (PrintFlag == "Invoice" && InvTypeName.ToString() == "T")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(InvoiceNo, Originaldup, withRate, PrintFlag, PrintWithAdd);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(InvoiceNo, Originaldup, withRate, PrintFlag, PrintWithAdd);
                    }
                }

                if (c != 0)
                {

                    rptViewerCustomer obj = new rptViewerCustomer();

                    // RptFileName is used for direct printing and obj.ReportName for preview, so
                    // each branch sets both, except the single-type invoice branch, where
                    // RptFileName was already set from Text2.
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        RptFileName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        RptFileName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        RptFileName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Invoice" && InvTypeName.ToString() != "T")
                    {
                        obj.ReportName = RptFileName;
                    }
                    else
                    {
                        // This final branch covers invoices in "T" mode. Only ReportNameInvoice[0]
                        // is used, even though rows for every chosen copy type were staged.
                        obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        RptFileName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // The export setting comes from the company INI file with "F" as the
                        // default and is set only for invoice prints.
                        obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }


                    string[] item;
                    item = new string[10];
                    // Direct printing here passes only MacId and a count of 3 for every PrintFlag,
                    // including Packing Slip.
                    item[0] = Program.oGlobal.MacId.ToString();


                    // chkPrintPreview decides between a direct print and a preview window; the two
                    // branches are exclusive.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(RptFileName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        obj.item[0] = Program.oGlobal.MacId.ToString();
                        obj.Show();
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
        /// Passes the box to the shared check so this field accepts only a decimal number.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtAmountFrom, e);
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
                this.KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace (char 8) and a '.' only while the text has none yet. In "12",
        /// pressing '.' is accepted; in "12.5" it is rejected. The check looks at the whole text,
        /// not the selection, so replacing a selected "." with a new one is also rejected. Setting
        /// Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Each text change refills the grid, but unlike the city box it does not call
        /// Calculate_BillTotal.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes the print by the exact text of cmbPrintList; text that matches no branch does
        /// nothing. "Cust Due List" and "CustWise Outstanding" go to the same handler, as do
        /// "AgentWise CustList" and "Agent Summary".
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // CurrentRow is read before anything else; the row index is kept only when the
                // grid has a current row.
                if (row != null)
                {
                    intRow = row.Index;
                }

                string _PrintType = cmbPrintList.Text.ToString();

                // "Invoice" and "Invoice1" both go to btnPrint_Click1.
                if (_PrintType == "Invoice" || _PrintType == "Invoice1")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (_PrintType == "InvoiceNew")
                {
                    button1_Click(sender, e);
                }
                else if (_PrintType == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (_PrintType == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (_PrintType == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (_PrintType == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (_PrintType == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (_PrintType == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (_PrintType == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (_PrintType == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (_PrintType == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (_PrintType == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (_PrintType == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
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
        /// Writes one CSV file per checked invoice into an SMS folder under the application folder.
        /// Each file holds one line: the customer's mobile number, a comma, and a message made from
        /// a template by replacing tokens that start with '@'.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                string InvNo = "";
                long CInv = 0;
                int RCNT = 0;

                for (int i = 0; i <= n - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        CInv = 0;
                        CInv = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        // Builds a comma-separated list and then removes the trailing comma. For
                        // example, invoices 101 and 205 give "101,205," and then "101,205".
                        InvNo = InvNo + CInv.ToString() + ",";
                        RCNT = RCNT + 1;
                    }
                }
                if (RCNT > 0)
                {
                    InvNo = InvNo.Substring(0, InvNo.Length - 1);
                }
                else
                {
                    InvNo = "";
                }
                List<ABM6_Account.Account> cAccObj = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> iObj = new List<ABM6_Invoice.Defination.Invoice>();

                if (InvNo != "")
                {
                    // cAccObj is filled through ref, and the same index i is used for both lists,
                    // so the i-th account is the customer for the i-th invoice.
                    iObj = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref cAccObj, InvNo);
                    for (int i = 0; i < iObj.Count; i++)
                    {
                        string SMSText = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The INI key SMS1 under the SMS section replaces the built-in template;
                        // the built-in one is used only when the key is missing.
                        SMSText = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSText);

                        string des = ((ABM6_Account.baseAccount)cAccObj[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool flag = SMSText.Contains("@");
                        // Each pass copies the text before the next '@' and then handles the token
                        // that starts there. For "Your bill no @Invno dated ...", the first pass
                        // copies "Your bill no ", finds the space at position 6, matches "@Invno",
                        // appends the invoice number and a space, and keeps " dated ..." for the
                        // next pass.
                        while (flag == true)
                        {
                            string SubStr = "";
                            int pos1 = SMSText.IndexOf("@");
                            SubStr = SMSText.Substring(0, pos1);
                            des = des + SubStr;
                            SMSText = SMSText.Substring(pos1);
                            int pos2 = SMSText.IndexOf(" ");
                            if (pos2 > 0)
                            {
                                SubStr = SMSText.Substring(0, pos2);
                                if (SubStr == "@Invno")
                                {
                                    des = des + ((ABM6_Invoice.BaseInvoice)iObj[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSText = SMSText.Substring(pos2);
                                }
                                else if (SubStr == "@Invdate")
                                {
                                    des = des + ((ABM6_Invoice.BaseInvoice)iObj[i]).Date__IM_Date.ToShortDateString() + " ";
                                    SMSText = SMSText.Substring(pos2);
                                }
                                else if (SubStr == "@invamt")
                                {
                                    des = des + ((ABM6_Invoice.BaseInvoice)iObj[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSText = SMSText.Substring(pos2);
                                }
                                // @Cmpname is replaced only when it is all the text that is left,
                                // so it takes effect only as the last token of the template.
                                // Anywhere else it falls through to the verbatim copy below.
                                if (SMSText == "@Cmpname")
                                {
                                    SMSText = "";
                                    des = des + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSText == "@Cmpname")
                                {
                                    SMSText = "";
                                    des = des + Program.CmpName.ToString();
                                }
                            }
                            // A token that matches none of the names above is copied as it stands.
                            if (SMSText.StartsWith("@"))
                            {
                                // pos2 was found before any replacement. A replaced token leaves
                                // text that starts with a space, so this step runs only for
                                // unmatched tokens, and it consumes at least the '@', so the loop
                                // always ends.
                                int TagEnd = pos2 > 0 ? pos2 : SMSText.Length;
                                des = des + SMSText.Substring(0, TagEnd);
                                SMSText = SMSText.Substring(TagEnd);
                            }
                            flag = SMSText.Contains("@");
                        }
                        // Text after the last token, such as trailing words, is added unchanged.
                        des = des + SMSText;
                        string AppFolder = System.AppDomain.CurrentDomain.BaseDirectory;

                        // Outbox is created only on the run that creates SMS itself, and the files
                        // below are written to SMS, not Outbox.
                        if (!Directory.Exists(AppFolder + "\\SMS"))
                        {
                            Directory.CreateDirectory(AppFolder + "\\SMS");
                            if (!Directory.Exists(AppFolder + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(AppFolder + "\\SMS\\Outbox");
                            }
                        }
                        // Zero padding gives a fixed-width stamp: a time of 9:05:07 becomes
                        // "_090507", and month 3 becomes "03".
                        object[] objArray1 = { DateTime.Now.Date.Year, DateTime.Now.Date.Month.ToString("00"), DateTime.Now.Date.Day.ToString("00"), "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") };
                        String sFileDt = String.Concat(objArray1);
                        // The invoice number keeps file names from clashing when several invoices
                        // are written in the same second. FileMode.Create overwrites a file that
                        // already has the same name.
                        string fileFullName = AppFolder + "SMS\\" + Program.CmpCode.ToString() + "_" + sFileDt + "_" + ((ABM6_Invoice.BaseInvoice)iObj[i]).InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fs = new FileStream(fileFullName, FileMode.Create, FileAccess.Write);
                        StreamWriter m_streamWriter = new StreamWriter(fs);
                        m_streamWriter.WriteLine(des);
                        m_streamWriter.Close();
                    }

                    // The success message appears once, after every file is written, and is
                    // skipped when nothing was checked.
                    MessageBox.Show("Success......");

                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only digits and backspace, so payment days cannot take a decimal point or a
        /// sign.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The try block is empty, so key presses in the grid trigger no extra handling here.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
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
        /// Like the paid-type filter, the grid is reloaded only while FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
