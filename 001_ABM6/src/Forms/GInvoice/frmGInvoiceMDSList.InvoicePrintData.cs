/*
 * Handles the events of an invoice list form: filter controls re-query the grid through
 * Fill_InviceGridView, print buttons stage invoice rows into a report table and then preview or
 * print a report, and the SMS button writes one CSV file per ticked invoice. Every print path
 * keeps the same order: Delete_rpt_invoice(0) clears the staging table, the Insert calls on
 * Program.ObjInvoiceDL fill it, and only then is the report opened with the machine id (MacId) as
 * its first parameter. Several methods read or write form-level fields shared with the rest of the
 * class, chiefly FilterFlag, intRow, GvId, itemType, ReportNameInvoice, Originaldup and
 * LogMessage. Each non-empty method wraps its body in the same catch, which shows the error text
 * and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ClassLibrary1;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using IxveRix;
using ABM_6.Reports.Master;
using SyncModels;
using ObbeNix;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {
        /// <summary>
        /// Re-queries the grid only while FilterFlag is "T". With any other value, changing the
        /// selection leaves the grid as it is. cmbPaidType, cmbCashCredit and cmbyesno use the same
        /// gate.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the running method's name (read through
                // reflection), the exception message and its source, separated by "~". The same
                // text is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the customer due list. It clears the staging table, picks customer or agent mode
        /// from cmbFilter, inserts due rows for the chosen id and the amPeriod date range, and
        /// opens CustomerDueList.rpt in a viewer window.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string AgCust = "";
                long AgCustId = 0;
                int delRec;

                // The clear comes before the insert, so the report reads only the rows this click
                // stages. The returned count in delRec is not read again.
                delRec = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Any filter text other than exactly "Customer" counts as agent mode, so the id
                // then comes from alstagent instead of alstFilter. For example, the text "Agent"
                // gives AgCust "A" and alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    AgCust = "C";
                    AgCustId = alstFilter.SelId;
                }
                else
                {
                    AgCust = "A";
                    AgCustId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AgCustId, AgCust,amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "CustomerDueList.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but this handler fills only slot 0.
                obj.ParameterFieldCount = 3;

                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    
                    Fill_InviceGridView();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same steps as btnDueList_Click and differs only in the report file,
        /// AgentDueList.rpt. It still takes customer or agent mode from cmbFilter, so it can list
        /// customer dues when the filter says "Customer".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string AgCust = "";
                long AgCustId = 0;
                int delRec;

                delRec = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    AgCust = "C";
                    AgCustId = alstFilter.SelId;
                }
                else
                {
                    AgCust = "A";
                    AgCustId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AgCustId, AgCust, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer obj = new rptViewerCustomer();
                obj.ReportName = "AgentDueList.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;

                obj.ParameterFieldCount = 3;

                obj.item[0] = Program.oGlobal.MacId.ToString();
                obj.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label14_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Unlike the combo handlers, this one has no FilterFlag gate. Every change to the city
        /// text re-queries the grid, including the change made by txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {

                Fill_InviceGridView();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the City keyword picker on any key press in txtCity. It puts the chosen keyword's
        /// text into the box and then sends TAB to move focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objekeyword = null;
                ABM_6.MDI.frmList objfrmKeywordList = new ABM_6.MDI.frmList();
                objfrmKeywordList.strKeyCode = "City";
                objfrmKeywordList.Text = "City";
                objfrmKeywordList.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z, so e.KeyCode.ToString() is one
                // letter. For example, pressing C starts the list with InputText "C". Other keys
                // open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmKeywordList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> listKeyword = new List<ABM6_Item.Keyword>();
                // Loads keyword group 2, the same number given as intKeyNo above. Each keyword
                // becomes an AmisysItem made from its value text and its group number.
                listKeyword = Program.ObjKeywordDL.FillList(Convert.ToInt64(2));
                List<AmisysItem> myItems = new List<AmisysItem>();
                int i;
                for (i = 0; i < listKeyword.Count; i++)
                {
                    myItems.Add(new AmisysItem(listKeyword[i].KeyValue__Z_KeyValue, Convert.ToInt64(listKeyword[i].GrpNo__Z_GrpNo)));
                }
                objfrmKeywordList.Myitems = myItems;

                // Places the picker 710 px right of and 30 px above the gbWork group box's
                // location, at a size of 300 by 350.
                objfrmKeywordList.X_Axis = this.gbWork.Location.X + 710;
                objfrmKeywordList.Y_Axis = this.gbWork.Location.Y - 30;
                objfrmKeywordList.W_Width = 300;
                objfrmKeywordList.H_Height = 350;
                objfrmKeywordList.ShowDialog();
                // If SelItem is null after the dialog closes, reading Text on the next line
                // throws, and the catch below shows and logs the error.
                objekeyword = (Weldano.AmisysItem)objfrmKeywordList.SelItem;
                // When the text changes, setting it raises txtCity_TextChanged, which re-fills the
                // grid before focus moves on.
                txtCity.Text = objekeyword.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Prints the ticked invoices as "Invoice". It then clears the select-all box and sets the
        /// tick cell of every row to 0, so the next print starts with no rows ticked.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rowNo = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowNo; i++)
                {
                    // The print methods read this cell through Convert.ToBoolean, and the value 0
                    // converts to false.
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
        /// Works like Read_InvoiceData_ToPrintNew, with three differences. It collects ticked rows
        /// whether or not they are visible. It stores the current row's index in the shared intRow
        /// field. For invoices, it outputs one report for each entry of ReportNameInvoice and
        /// passes the matching itemType entry as the second parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string SelSpecialBarcode = "";
                string ReportName = "";
                long TotSelItems = 0;
                List<Int64> selInvList = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();

                // CurrentRow is read before any selection check. The intRow field set here is the
                // same field that btnRCVD_Click reads.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                int i;
                for (i = 0; i < rows; i++)
                {
                    // Column 0 holds the tick box. A ticked row adds its IM_Id, parsed as a 64-bit
                    // integer, to the print list.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        selInvList.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int selectedInvoices = selInvList.Count;
                // With nothing ticked, the method warns and returns before the staging table is
                // cleared, so rows staged by an earlier print remain in the table.
                if (selectedInvoices == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int delRec;
                delRec = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                List<ABM6_Invoice.Defination.Invoice> ReportFrom = new List<ABM6_Invoice.Defination.Invoice>();
                // The starting value 'T' is replaced by 'Y' or 'N' inside the loop before any
                // insert. That loop runs only when at least one invoice is ticked.
                char ChkWithAdd = 'T';

                // The InvTypeOption key in the DBSalesGInvoiceList section of the company INI
                // chooses the mode. "T" asks the user for copy types through a dialog. Any other
                // value, including the empty default, takes the type and report name from
                // cmbInvoiceType.
                SelSpecialBarcode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {

                    if (SelSpecialBarcode.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objFrmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        objFrmInvoiceMultiType.ShowDialog();
                        // The dialog fills the shared fields itemType and ReportNameInvoice. An
                        // empty itemType stops the print, but only after the staging table has
                        // already been cleared.
                        itemType = objFrmInvoiceMultiType.item;
                        ReportNameInvoice = objFrmInvoiceMultiType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                    else
                    {
                        // Without the dialog, the combo item's Text becomes the copy label and its
                        // Text2 plus ".rpt" becomes the report file name.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }

                }
                else
                {
                    // Non-invoice prints stage every invoice with the copy label "Original".
                    Originaldup = "Original";
                }
                for (i = 0; i < selectedInvoices; i++)
                {
                    string ISAfterCash = "";
                    // TotSelItems holds the current invoice's IM_Id. Parsing the number's own
                    // string gives back the same value.
                    TotSelItems = long.Parse(selInvList[i].ToString());
                    // ISAfterCash becomes "False" only for Challan or Packing Slip when the rate
                    // box is unticked. In every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ISAfterCash = "False";
                        }
                    }

                    // The address flag is read once per invoice, so all invoices in one print
                    // share the same value.
                    if (ChkWithAddress.Checked == true)
                    {
                        ChkWithAdd = 'Y';
                    }
                    else
                    {
                        ChkWithAdd = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Invoices are staged once for each copy type. For example, 2 ticked
                        // invoices and 3 entries in itemType give 6 insert calls, each carrying
                        // its own type as Originaldup.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(TotSelItems, Originaldup, ISAfterCash, PrintFlag, ChkWithAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(TotSelItems, Originaldup, ISAfterCash, PrintFlag, ChkWithAdd);
                    }
                }

                // The earlier return ensures selectedInvoices is at least 1 here.
                if (selectedInvoices != 0)
                {
                    rptViewerCustomer obj = new rptViewerCustomer();

                    obj.ReportPath = Program.oGlobal.RptPath;


                    obj.ParameterFieldCount = 3;
                    string[] item;
                    // This ten-slot array is used only for direct printing. Slot 0 holds the
                    // machine id, and the invoice loop also sets slot 1.
                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Challan and Packing Slip both use ChallanNew.rpt. For direct printing,
                    // Packing Slip passes a parameter count of 2, where Challan and Transport pass
                    // 3.
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        // With preview unticked, the report goes straight to the printer and no
                        // window opens. With preview ticked, the viewer window is shown instead.
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();

                            obj.Show();
                        }

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }

                    }
                    else
                    {
                        // Pairs ReportNameInvoice and itemType by index, so itemType needs at
                        // least as many entries as ReportNameInvoice. For example, report names
                        // {"A","B"} print A.rpt with itemType[0] and B.rpt with itemType[1]. The
                        // loop reuses i from the selection loop.
                        for (i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer is created for each report, so in preview mode each
                            // report opens in its own window.
                            obj = new rptViewerCustomer();
                            obj.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            obj.ReportPath = Program.oGlobal.RptPath;

                            obj.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {

                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);

                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                obj.item[0] = Program.oGlobal.MacId.ToString();
                                obj.item[1] = itemType[i].ToString();
                                obj.Show();
                            }
                        }

                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Main print path, called by btnInvoiceNew_Click. It stages each ticked, visible invoice
        /// into the report table and then prints or previews one report. For invoices, all copy
        /// types are staged, but only the first report name is used.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string SelSpecialBarcode = "";
                string ReportName = "";
                long TotSelItems = 0;
                List<Int64> selInvList = new List<Int64>();
                

                int i;
                for (i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // A row counts only when it is both ticked and visible. A ticked row that
                        // the current filter hides is left out of the print.
                        if (dataGridView1.Rows[i].Visible)
                        {

                            selInvList.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int selectedInvoices = selInvList.Count;
                if (selectedInvoices == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int delRec;
                delRec = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                List<ABM6_Invoice.Defination.Invoice> ReportFrom = new List<ABM6_Invoice.Defination.Invoice>();
                char ChkWithAdd = 'T';

                SelSpecialBarcode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {

                    if (SelSpecialBarcode.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objFrmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        objFrmInvoiceMultiType.ShowDialog();
                        itemType = objFrmInvoiceMultiType.item;
                        ReportNameInvoice = objFrmInvoiceMultiType.ReportNameInvoice;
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
                for (i = 0; i < selectedInvoices; i++)
                {
                    string ISAfterCash = "";
                    TotSelItems = long.Parse(selInvList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ISAfterCash = "False";
                        }
                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        ChkWithAdd = 'Y';
                    }
                    else
                    {
                        ChkWithAdd = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(TotSelItems, Originaldup, ISAfterCash, PrintFlag, ChkWithAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(TotSelItems, Originaldup, ISAfterCash, PrintFlag, ChkWithAdd);
                    }
                }

                // A single viewer serves every print kind. Its report name is chosen in the
                // branches below.
                rptViewerCustomer obj = new rptViewerCustomer();
                string[] item;

                if (selectedInvoices != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                       
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                       
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                       
                    }
                    else
                    {
                        // Invoice prints use only ReportNameInvoice[0], which must exist. The rows
                        // staged for all copy types go into that one report.
                        obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }


                    obj.ReportPath = Program.oGlobal.RptPath;

                    obj.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // The ExportFlag key in the company INI, defaulting to "F", is passed to
                        // the viewer for invoice prints only.
                        obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    
                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Direct printing passes the machine id in item[0]. Preview sets the same
                    // value in the viewer's own item array and then shows the window.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        
                        obj.item[0] = Program.oGlobal.MacId.ToString();
                        obj.Show();
                    }
                    
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The amount boxes share KeyPressValidation, so both accept the same characters.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts a key press only if it is a digit, backspace (char 8), or the first '.' in the
        /// box. For example, with "12" a '.' is accepted, and with "12." a second '.' is rejected.
        /// The check looks at the current text only, and t is only read, even though it is passed
        /// by ref.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        // Setting Handled to true drops the character. This also blocks control
                        // characters other than backspace.
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the transport text re-queries the grid, with no FilterFlag gate.
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Writes one SMS file per ticked invoice, whether or not its row is visible. The ticked
        /// IM_Ids are joined into a comma list. Invoices and customers are read for that list, each
        /// message template is filled, and each result is saved as a CSV line under the
        /// application's SMS folder.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string selInvList = "";
                int selectedInvoices = 0;
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long SelINV = 0;
                        SelINV = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        selInvList = selInvList + SelINV.ToString() + ",";
                        selectedInvoices++;
                    }
                }
                if (selectedInvoices > 0)
                {
                    // Removes the trailing comma. For example, ids 5 and 9 build "5,9," and become
                    // "5,9".
                    selInvList = selInvList.Substring(0, selInvList.Length - 1);
                }
                else
                {
                    selInvList = "";
                }
                List<ABM6_Account.Account> CustList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ObjInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (selInvList != "")
                {
                    // CustList is filled through the ref parameter. Below, CustList[j] is read for
                    // ObjInv[j], so the two lists are matched by position.
                    ObjInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref CustList, selInvList);
                    for (int j = 0; j < ObjInv.Count; j++)
                    {
                        string OrigSMS = @"Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The SMS1 key in the SMS section of the company INI replaces the built-in
                        // template. The template is re-read for each invoice because the loop
                        // below consumes SMS.
                        string SMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", OrigSMS);

                        // The output line starts with the customer's first mobile number and a
                        // comma, so each file holds a line of the form "number,message".
                        string strSMS = CustList[j].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool ChkCond = SMS.Contains("@");

                        int intXT = 0;

                        // Walks the template token by token. Each pass copies the literal text up
                        // to the next '@' into strSMS, then replaces one recognised token with its
                        // invoice value. The loop stops once no '@' is left in the remaining
                        // template, and the text after the last token is kept.
                        while (ChkCond == true)
                        {

                            string TempStr = "";

                            // The loop only runs while SMS contains '@', so intPosOr is never -1
                            // here.
                            int intPosOr = SMS.IndexOf("@");

                            TempStr = SMS.Substring(0, intPosOr);

                            strSMS = strSMS + TempStr;

                            SMS = SMS.Substring(intPosOr);

                            // SMS starts with '@' at this point, so intPosSp is either the
                            // position of the space ending the token or -1 when the token runs to
                            // the end.
                            int intPosSp = SMS.IndexOf(" ");

                            if (intPosSp > 0)
                            {

                                TempStr = SMS.Substring(0, intPosSp);

                                // Token names must match case exactly: "@Invno", "@Invdate" and
                                // "@invamt". For example, with "bill @Invno dated", the text "bill
                                // " is copied, the token is replaced by the invoice number and a
                                // space, and SMS resumes at " dated".
                                if (TempStr == "@Invno")
                                {
                                    strSMS = strSMS + ObjInv[j].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS = SMS.Substring(intPosSp);
                                }

                                else if (TempStr == "@Invdate")
                                {
                                    strSMS = strSMS + ObjInv[j].Date__IM_Date.ToShortDateString() + " ";
                                    SMS = SMS.Substring(intPosSp);
                                }

                                else if (TempStr == "@invamt")
                                {
                                    strSMS = strSMS + ObjInv[j].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS = SMS.Substring(intPosSp);
                                }

                                // "@Cmpname" is replaced only when it is the whole remaining
                                // template, that is, the last word with nothing after it. Emptying
                                // SMS then ends the loop.
                                if (SMS == @"@Cmpname")
                                {
                                    SMS = "";
                                    strSMS = strSMS + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS == @"@Cmpname")
                                {
                                    SMS = "";
                                    strSMS = strSMS + Program.CmpName.ToString();
                                }
                            }
                            // An unknown '@' token is copied as it stands, up to its space or the
                            // end, so every pass moves on. intXT only counts the passes.
                            if (SMS.StartsWith("@"))
                            {
                                int TagEnd = intPosSp > 0 ? intPosSp : SMS.Length;
                                strSMS = strSMS + SMS.Substring(0, TagEnd);
                                SMS = SMS.Substring(TagEnd);
                            }
                            ChkCond = SMS.Contains("@");
                            intXT++;
                        }
                        // Appends the literal text that follows the last token, or the entire
                        // template when it had no '@'.
                        strSMS = strSMS + SMS;

                        string CurDir = AppDomain.CurrentDomain.BaseDirectory;

                        // Outbox is created only in the same call that creates the SMS folder.
                        if (!Directory.Exists(CurDir + @"\SMS"))
                        {
                            Directory.CreateDirectory(CurDir + @"\SMS");
                            if (!Directory.Exists(CurDir + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(CurDir + @"\SMS\Outbox");
                            }
                        }

                        var dt = DateTime.Now;

                        // Joins the parts into the form yyyyMMdd_HHmmss. Month, day, hour, minute
                        // and second are zero-padded to two digits, and the year is used as it is.
                        object[] args = { dt.Date.Year, dt.Date.Month.ToString("00"), dt.Date.Day.ToString("00"), "_", dt.Hour.ToString("00"), dt.Minute.ToString("00"), dt.Second.ToString("00") };

                        string Fyear = string.Concat(args);

                        // The file name is the company code, the timestamp and the invoice number.
                        // Two files with the same invoice number in the same second get the same
                        // name.
                        string path = CurDir + @"SMS\" + Program.CmpCode.ToString() + "_" + Fyear + "_" + ObjInv[j].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create truncates any existing file of that name, so a repeat
                        // within the same second replaces the earlier message.
                        FileStream SourceStream = new FileStream(path, FileMode.Create, FileAccess.Write);

                        StreamWriter objStreamWriter = new StreamWriter(SourceStream);

                        objStreamWriter.WriteLine(strSMS);

                        // Closing the writer flushes the line and also closes the FileStream under
                        // it.
                        objStreamWriter.Close();
                    }

                    // The success message appears once, after all files are written. Nothing is
                    // shown when no invoice was ticked.
                    MessageBox.Show("Success......");

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace, with no decimal point.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                
                    Fill_InviceGridView();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    
                    Fill_InviceGridView();


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the received-challan flag for a single invoice. If CurrentRowFlag is "T", the
        /// invoice comes from the ticked rows and exactly one must be ticked. Otherwise it is the
        /// grid's current row. The IM_RcvdChallan value of row intRow is then passed to
        /// Update_challan_RcvdFlag, and the grid is refreshed.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedInvoices = 0;
                int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selectedInvoices, ref GvId);
                    // Zero ticks or more than one tick gives a warning. All ticks are cleared and
                    // focus returns to the tick cell of the current row.
                    if (selectedInvoices > 1 || selectedInvoices == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        // This branch does not assign intRow itself. The flag read below comes
                        // from the row held in the shared intRow field.
                        dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // When the current row is the grid's last row, the method returns without
                    // updating anything.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The row's current flag value is passed as it stands, and Update_challan_RcvdFlag
                // decides what to store from it.
                string rcvdflag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, rcvdflag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is reset after the refresh, so a later call cannot reuse this invoice's id.
                GvId = 0;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Invoice numbers accept digits, backspace and one '-'. For example, with "12-" a
                // second '-' is rejected.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on each hover over BtnUpAComm.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
