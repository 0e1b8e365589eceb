/*
 * Handles the print, report, SMS and filter events of the invoice list grid. Most print actions
 * take the invoices whose first grid column is checked, call Program.ObjInvoiceDL to delete and
 * then insert report rows, and then either open a rptViewerCustomer preview or print straight to
 * the printer, depending on chkPrintPreview. btnPrint_Click dispatches on the text of cmbPrintList
 * to these routines and to other print routines of the form. Fields of the partial class carry
 * state between calls: itemType and ReportNameInvoice hold the last choices made in
 * frmInvoiceMultiTypeNew, Originaldup holds the copy label, and LogMessage holds the last error
 * text. Filter text boxes and combos refill the grid through Fill_InviceGridView, and
 * btnSendSMS_Click writes one CSV file for each selected invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Reports;
using ABM_6.MDI;
using Weldano;
using IxveRix;
using ClassLibrary1;
using System.IO;
using ABM6_Account;
using ABM6_Item;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Prints the sales register for the invoices picked through Get_Selected_Invoices. That
        /// call returns the id string passed to Insert_Data_In_RptInvoice and reports the count
        /// through Selectedrecord. With a count of zero or less, it shows a message and stops
        /// before any data call. After printing or opening the preview, it clears the check column
        /// and chkSelectAll so the next action starts with no rows selected.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int trowCount = dataGridView1.Rows.Count;
                string strMax_MinInv = "";
                string MultiPrintflag_Temp = "";
                List<long> InvId = new List<long>();

                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                // intRow is a form field, and it is set from the current row here before the
                // selection is read.
                intRow = dgr.Index;

                string strIvoiceId = "";
                int Selectedrecord = 0;

                strIvoiceId = Get_Selected_Invoices(ref Selectedrecord);

                if (Selectedrecord <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int iReturnValue = 0;
                // Delete_rpt_invoice(0) runs before the insert call in every print path of this
                // file; keep it ahead of the insert when changing the flow.
                iReturnValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice bInv = new ABM6_Invoice.Defination.Invoice();

                strMax_MinInv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                // Originaldup is a shared field, and the sales register sets it to "Original"
                // before the insert.
                Originaldup = "Original";

                iReturnValue = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIvoiceId);

                // The viewer is created in both branches, but only the preview branch shows it.
                // The direct print path goes through the static MyDirect_PrintToPrinter with the
                // items array instead.
                rptViewerCustomer rptV = new rptViewerCustomer();
                rptV.ReportName = "SalesRegister.rpt";
                MultiPrintflag_Temp = "SalesRegister.rpt";

                rptV.ReportPath = Program.oGlobal.RptPath;
                rptV.ParameterFieldCount = 3;
                // Only slot 0 of this ten-slot array is filled, with the machine id; the preview
                // path sets the same value on rptV.item[0].
                string[] items = new string[10];
                items[0] = Program.oGlobal.MacId.ToString();

                // With chkPrintPreview unchecked the report prints with no viewer window; with it
                // checked the viewer opens. The two tests cover both states of the box.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(MultiPrintflag_Temp, Program.oGlobal.RptPath, 3, items);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptV.item[0] = Program.oGlobal.MacId.ToString();                    
                    rptV.Show();
                }

                int rowCount = dataGridView1.Rows.Count;
                // Clearing chkSelectAll and then writing 0 into column 0 of every row leaves no
                // row checked for the next print.
                chkSelectAll.Checked = false;

                for (int i = 0; i < rowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // The error text has the form "Err ~ formName ~  method()  :   message Source :
                // source". It is shown to the user and written to the exception log, and the
                // exception goes no further, so callers such as btnPrint_Click carry on normally.
                // The same pattern repeats in every handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the grid only when FilterFlag holds "T"; with any other value, changing the
        /// sales combo leaves the grid as it is.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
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
        /// Opens the customer due list for the period in amPeriod. No grid selection is needed,
        /// because the party comes from the filter controls. This path always opens the viewer and
        /// does not look at chkPrintPreview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                long RefNo = 0;

                int iReturnValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" selects type "C" with alstFilter's id. Any other
                // text, including an empty combo, selects type "A" with alstagent's id.
                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    RefNo = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    RefNo = alstagent.SelId;
                }

                // The period bounds go straight from amPeriod to the data call, and the returned
                // value is not checked.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(RefNo, strType, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer rptV = new rptViewerCustomer();
                rptV.ReportName = "CustomerDueList.rpt";
                rptV.ReportPath = Program.oGlobal.RptPath;
                rptV.ParameterFieldCount = 3;
                rptV.item[0] = Program.oGlobal.MacId.ToString();
                rptV.Show();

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
        /// Follows the same steps as btnDueList_Click and differs only in the report file
        /// AgentDueList.rpt. The party type still follows cmbFilter, so with "Customer" selected
        /// this report is built from the customer's id and type "C".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {

            try
            {
                string strType = "";
                long RefNo = 0;

                int iReturnValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    RefNo = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    RefNo = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(RefNo, strType, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer rptV = new rptViewerCustomer();
                rptV.ReportName = "AgentDueList.rpt";
                rptV.ReportPath = Program.oGlobal.RptPath;
                rptV.ParameterFieldCount = 3;
                rptV.item[0] = Program.oGlobal.MacId.ToString();
                rptV.Show();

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
        /// Refills the grid on every text change with no FilterFlag check. This includes the text
        /// set by txtCity_KeyDown after a pick from the list.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
        /// Any key pressed in txtCity opens a modal pick list of keyword group 2 entries. The
        /// chosen item's text is put in the box, and focus then moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem bInvoke;
                frmList FInvoke = new frmList();

                FInvoke.strKeyCode = "City";
                FInvoke.Text = "City";
                FInvoke.intKeyNo = 2;

                // Key values 65 to 90 are the letter keys A to Z. For these keys the key name, for
                // example "K", is passed as InputText so the list opens with that letter; other
                // keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FInvoke.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keyword = new List<ABM6_Item.Keyword>();
                keyword = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> items = new List<AmisysItem>();

                for (int i = 0; i < keyword.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number.
                    items.Add(new AmisysItem(keyword[i].KeyValue__Z_KeyValue, keyword[i].GrpNo__Z_GrpNo));
                }

                FInvoke.Myitems = items;
                // The list is placed 710 pixels right of gbWork's left edge and 30 pixels above
                // its top, at a size of 300 by 350 pixels.
                FInvoke.X_Axis = this.gbWork.Location.X + 710;
                FInvoke.Y_Axis = this.gbWork.Location.Y - 30;
                FInvoke.W_Width = 300;
                FInvoke.H_Height = 350;
                FInvoke.ShowDialog();

                bInvoke = FInvoke.SelItem;

                // Setting Text here raises txtCity_TextChanged, which refills the grid with the
                // chosen city.
                txtCity.Text = bInvoke.Text;
                // The simulated Tab moves focus to the next control in tab order once a value is
                // chosen.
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
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew with the "Invoice" flag.
        /// That method handles its own errors and early returns, so the check column is cleared
        /// afterwards in every case, including when nothing was selected.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < rowCount; i++)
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
        /// Builds and prints report data for the checked invoices, like
        /// Read_InvoiceData_ToPrintNew, with two differences. It takes checked rows whether they
        /// are visible or not. For invoices, it prints one report per layout chosen in
        /// frmInvoiceMultiTypeNew and passes the matching copy type as the second report parameter.
        /// PrintFlag picks both the data written for each invoice and the report file.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;

                string strMax_MinInv = "";
                string ReportName = "";
                List<long> InvId = new List<long>();

                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;

                for (int i = 0; i < rowCount; i++)
                {
                    // Column 0 holds the check box, and its value is converted to bool. The
                    // invoice id is read from the IM_Id column of each checked row.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        InvId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int RecCount = InvId.Count;

                // With nothing checked, the method returns before any data call.
                if (RecCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                int iReturnValue = 0;
                iReturnValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice bInv = new ABM6_Invoice.Defination.Invoice();

                // The initial 'T' is replaced with 'Y' or 'N' on each pass of the invoice loop, so
                // it never reaches the insert call.
                char Print_SignStampFlag = 'T';

                // InvTypeOption in the company INI file decides how invoice types are chosen. "T"
                // shows the multi-type dialog; any other value, including "" for a missing key,
                // takes the single type from cmbInvoiceType.
                strMax_MinInv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strMax_MinInv.ToString() == "T")
                    {
                        // The dialog results are kept in the fields itemType and
                        // ReportNameInvoice, so later calls can still use them until the dialog
                        // runs again.
                        frmInvoiceMultiTypeNew fType = new frmInvoiceMultiTypeNew();
                        fType.ShowDialog();
                        itemType = fType.item;
                        ReportNameInvoice = fType.ReportNameInvoice;

                        // An empty type list from the dialog ends the method, after
                        // Delete_rpt_invoice has already run.
                        if (itemType.Length == 0) { return; }
                    }
                    else
                    {
                        // The combo item's Text is the copy label sent to the insert call, and its
                        // Text2 is the report file name without the .rpt suffix.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < RecCount; i++)
                {
                    string withRate = "";
                    long InvIdIdvidual = long.Parse(InvId[i].ToString());

                    // withRate is "False" only for Challan and Packing Slip with chkwithRate
                    // cleared; in every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withRate = "False";

                        }
                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        Print_SignStampFlag = 'Y';
                    }
                    else
                    {
                        Print_SignStampFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each entry of itemType adds one insert per invoice, with that entry as
                        // the copy label. With three invoices checked and two types chosen, six
                        // inserts are made.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvIdIdvidual, Originaldup, withRate, PrintFlag, Print_SignStampFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvIdIdvidual, Originaldup, withRate, PrintFlag, Print_SignStampFlag);
                    }
                }

                if (RecCount != 0)
                {

                    rptViewerCustomer rptV = new rptViewerCustomer();

                    rptV.ReportPath = Program.oGlobal.RptPath;
                    rptV.ParameterFieldCount = 3;

                    string[] items = new string[10];
                    items[0] = Program.oGlobal.MacId.ToString();

                    // Challan and Packing Slip both use ChallanNew.rpt, but Packing Slip passes 2
                    // instead of 3 as the parameter count to the direct print call.
                    if (PrintFlag == "Challan")
                    {
                        rptV.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == true)
                        {
                            rptV.item[0] = Program.oGlobal.MacId.ToString();
                            rptV.Show();
                        }
                        else if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, items);
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {

                        rptV.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                        if (chkPrintPreview.Checked == true)
                        {
                            rptV.item[0] = Program.oGlobal.MacId.ToString();
                            rptV.Show();
                        }
                        else if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, items);
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                       
                            rptV.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";


                            if (chkPrintPreview.Checked == false)
                            {
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, items);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptV.item[0] = Program.oGlobal.MacId.ToString();
                                rptV.Show();
                            }
                    }


                    else
                    {
                        // Any other PrintFlag, including "Invoice", prints one report per entry of
                        // ReportNameInvoice, each in its own viewer. itemType is read at the same
                        // index, so it must have at least as many entries as ReportNameInvoice.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            rptV = new rptViewerCustomer();
                            rptV.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";

                            rptV.ReportPath = Program.oGlobal.RptPath;
                            rptV.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                // The items array is reused across passes, and slot 1 is
                                // overwritten with the current copy type before each direct print.
                                items[0] = Program.oGlobal.MacId.ToString();
                                items[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, items);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptV.item[0] = Program.oGlobal.MacId.ToString();
                                rptV.item[1] = itemType[i].ToString();
                                rptV.Show();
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
        /// Collects the invoices whose check box is set and whose row is visible, and rebuilds the
        /// report rows for them through ObjInvoiceDL. It then prints or previews a single report
        /// chosen by PrintFlag. For invoices, InvTypeOption in the company INI file decides between
        /// the multi-type dialog and the cmbInvoiceType selection.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;

                string strMax_MinInv = "";
                string ReportName = "";
                List<long> InvId = new List<long>();

               

                for (int i = 0; i < rowCount; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Checked rows that the grid hides are skipped, so only rows the user can
                        // see are printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            InvId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }

                int RecCount = InvId.Count;

                if (RecCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                int iReturnValue = 0;
                iReturnValue = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice bInv = new ABM6_Invoice.Defination.Invoice();

                char Print_SignStampFlag = 'T';

                // The option is read again on each call, so a change in the INI file applies from
                // the next print on.
                strMax_MinInv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strMax_MinInv.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew fType = new frmInvoiceMultiTypeNew();
                        fType.ShowDialog();
                        itemType = fType.item;
                        ReportNameInvoice = fType.ReportNameInvoice;

                        if (itemType.Length == 0) { return; }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < RecCount; i++)
                {
                    string withRate = "";
                    long InvIdIdvidual = long.Parse(InvId[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withRate = "False";

                        }
                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        Print_SignStampFlag = 'Y';
                    }
                    else
                    {
                        Print_SignStampFlag = 'N';
                    }

                    // Several inserts per invoice happen only when printing invoices with
                    // InvTypeOption "T". In every other case, one insert is made with Originaldup
                    // as set above.
                    if (PrintFlag == "Invoice" && strMax_MinInv.ToString() == "T")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvIdIdvidual, Originaldup, withRate, PrintFlag, Print_SignStampFlag);
                        }
                    }
                    else
                    {
                        // For Challan, Transport or Packing Slip the copy label is "Original". For
                        // an invoice printed without the dialog, it is the Text of the selected
                        // cmbInvoiceType item.
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvIdIdvidual, Originaldup, withRate, PrintFlag, Print_SignStampFlag);
                    }
                }


                if (RecCount != 0)
                {

                    rptViewerCustomer rptV = new rptViewerCustomer();


                    // The report file follows PrintFlag. Challan and Packing Slip use
                    // ChallanNew.rpt and Transport uses Transport.rpt. Invoices without the dialog
                    // use the cmbInvoiceType Text2 name, and everything else takes the first name
                    // in ReportNameInvoice.
                    if (PrintFlag == "Challan")
                    {
                        rptV.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptV.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptV.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

            
                    }
                    else if (PrintFlag == "Invoice" && strMax_MinInv.ToString() != "T")
                    {
                        // ReportName already holds Text2 plus ".rpt" from above, so the viewer and
                        // the direct print call use the same file.
                        rptV.ReportName = ReportName;
                    }
                    else
                    {
                        // Only the first chosen report layout is used here, as left in
                        // ReportNameInvoice by the last dialog run.
                        rptV.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    rptV.ReportPath = Program.oGlobal.RptPath;
                    rptV.ParameterFieldCount = 3;

                    // Only invoices read ExportFlag from the company INI file, with "F" when the
                    // key is missing; other flags leave the viewer's ExportFlag unset here.
                    if (PrintFlag == "Invoice") {rptV.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");}

                    string[] items = new string[10];
                    items[0] = Program.oGlobal.MacId.ToString();

                    // Unlike Read_InvoiceData_ToPrintNew1, only the machine id is passed and no
                    // copy type goes in slot 1. A single report is printed, however many types
                    // were chosen.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, items);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptV.item[0] = Program.oGlobal.MacId.ToString();
                        rptV.Show();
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
        /// Filters each key through KeyPressValidation, so the lower amount bound accepts only a
        /// decimal number typed from the keyboard.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// Lets through digits 0 to 9 (48 to 57) and backspace (8). The decimal point (46) passes
        /// only while the box text has no point yet. For a box holding "12", typing '.' is
        /// accepted; for "12.5", a second '.' is rejected by setting Handled. Minus signs and
        /// letters are always rejected. t is only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
        /// Refills the grid on every change of the transport text, with no FilterFlag check.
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

        /// <summary>
        /// Choosing an invoice type does nothing at once; Read_InvoiceData_ToPrintNew reads the
        /// selected item when printing.
        /// </summary>
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Dispatches the Print button on the exact, case-sensitive text of cmbPrintList, and
        /// several texts share one handler. InvoiceList, CustomerWiseSummary and AgentWiseSummary
        /// reach an empty branch and print nothing. Any text not matched, including an empty one,
        /// goes to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                // intRow is updated from the current row before any print routine runs.
                intRow = dgr.Index;

                string printFlag = cmbPrintList.Text.ToString();

                if (printFlag == "Invoice")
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

                else if (printFlag == "InvoiceList" || printFlag == "CustomerWiseSummary" || printFlag == "AgentWiseSummary")
                {
                }

                else if (printFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (printFlag == "Cust Due List")
                {
                    // Cust Due List and CustWise Outstanding both run btnInvoiceList1_Click.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (printFlag == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }

                else if (printFlag == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (printFlag == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (printFlag == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (printFlag == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }

                else if (printFlag == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (printFlag == "AgentWise CustList")
                {
                    // AgentWise CustList and Agent Summary both run Print_AgentWiseCustSumary.
                    Print_AgentWiseCustSumary();
                }
                else if (printFlag == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (printFlag == "Delivery Challan New" || printFlag == "Packing Slip New")
                {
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

        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            int rowCount; string Inv_ids; int j; int i; long InvId; List<ABM6_Account.Account> account__List; List<ABM6_Invoice.Defination.Invoice> binvoice_List;
            string Msg; string CompleteSms; bool CheckFlag; int searchFlag;
            string BaseAppPath; string SMSDayFolder; string Filename;
            string Str="";
            try
            {
                rowCount = dataGridView1.Rows.Count;
                Inv_ids = "";
                j = 0;
                for (i = 0; i < rowCount; i++)
                {
                    // Checked rows are used whether visible or not. For example, ids 5 and 9 build
                    // "5,9,", and the trailing comma is cut below to give "5,9".
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        InvId = 0;
                        InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Inv_ids = Inv_ids + InvId.ToString() + ",";
                        j++;
                    }
                }
                
                if (j > 0)
                {
                    Inv_ids = Inv_ids.Substring(0, Inv_ids.Length - 1);
                }
                else
                {
                    Inv_ids = "";
                }

                account__List = new List<ABM6_Account.Account>();
                binvoice_List = new List<ABM6_Invoice.Defination.Invoice>();

                // With no row checked, no file is written and no message is shown.
                if (Inv_ids != "")
                {
                    // The account list is filled through the ref parameter and read at the same
                    // index as the returned invoices, so entry i of each list must belong to the
                    // same invoice.
                    binvoice_List = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref account__List, Inv_ids);
                    for (i = 0; i < binvoice_List.Count; i++)
                    {
                        Msg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The default string is used only when the INI key is absent, and the key
                        // is read again for every invoice.
                        Msg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", Msg);

                        CompleteSms = account__List[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        CheckFlag = Msg.Contains("@");

                        // Each pass appends the text before the next '@', then takes the token
                        // from '@' up to the next space. A known token is replaced by its value
                        // plus a space, and Msg carries on from that space; an unknown token is
                        // dropped. With "no @Invno dated" and invoice number 123, the pieces
                        // appended are "no ", "123 " and then " dated".
                        while (CheckFlag)
                        {
                            Str = "";
                            searchFlag = Msg.IndexOf("@");
                            Str = Msg.Substring(0, searchFlag); //Add without @ String 

                            CompleteSms += Str;
                            Msg = Msg.Substring(searchFlag); // From @

                            searchFlag = Msg.IndexOf(" ");

                            // A token is matched here only when a space follows it, and names are
                            // compared exactly, so "@Invno," or "@InvNo" count as unknown.
                            if (searchFlag > 0)
                            {
                                Str = Msg.Substring(0, searchFlag); // after @ match first space for Add

                                if (Str == "@Invno")
                                {
                                    CompleteSms += binvoice_List[i].InvoiceNumber__IM_InvoiceNo.ToString() + " "; // Add With Original Value
                                    Msg = Msg.Substring(searchFlag); // Delete @Add and remain Sentence                               
                                }

                                else if (Str == "@Invdate")
                                {
                                    CompleteSms += binvoice_List[i].Date__IM_Date.ToShortDateString() + " "; // Add With Original Value
                                    Msg = Msg.Substring(searchFlag); // Delete @Add and remain Sentence   
                                }
                                else if (Str == "@invamt")
                                {
                                    CompleteSms += binvoice_List[i].BillAmt__IM_BillAmt.ToString() + " "; // Add With Original Value
                                    Msg = Msg.Substring(searchFlag); // Delete @Add and remain Sentence   
                                }
                                else
                                {
                                    Msg = Msg.Substring(searchFlag);
                                }


                                // Step..2 check Company name and Add
                                if (Msg == "@Cmpname")
                                {
                                    Msg = ""; CompleteSms += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // If the last token is not "@Cmpname", it is dropped like other
                                // unknown placeholders.
                                if (Msg == "@Cmpname")
                                {
                                    // With the default template, the last token "@Cmpname" has no
                                    // space after it, so it is handled here and the company name
                                    // ends the message.
                                    Msg = ""; CompleteSms += Program.CmpName.ToString();
                                }
                                else
                                {
                                    Msg = "";
                                }
                            }
                            CheckFlag = Msg.Contains("@");
                        }
                        // The text after the last placeholder is kept.
                        CompleteSms += Msg;

                        BaseAppPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only when the SMS folder itself was
                        // missing, and the message file goes into the SMS folder, not Outbox.
                        if (!Directory.Exists(BaseAppPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(BaseAppPath + "\\SMS");

                            if (!Directory.Exists(BaseAppPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(BaseAppPath + "\\SMS\\Outbox");
                            }
                        }

                        // The stamp is the year, two-digit month and two-digit day, an underscore,
                        // then two-digit hour, minute and second. It is taken anew for each
                        // invoice.
                        SMSDayFolder = (DateTime.Now.Date.Year).ToString() + (DateTime.Now.Date.Month).ToString("00") + (DateTime.Now.Date.Day).ToString("00") + "_" + (DateTime.Now.Hour).ToString("00") + (DateTime.Now.Minute).ToString("00") + (DateTime.Now.Second).ToString("00");
                        // The file name is CmpCode_stamp_InvNo.csv. FileMode.Create replaces an
                        // existing file of the same name, so two invoices with the same InvNo in
                        // the same second leave only the last file.
                        Filename = BaseAppPath + "SMS\\" + Program.CmpCode.ToString() + "_" + SMSDayFolder + "_" + binvoice_List[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream fs = new FileStream(Filename, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine(CompleteSms);
                        sw.Close();
                    }
                    // This message is shown once, after all files are written. If an exception
                    // stops the loop, files already written stay on disk and the catch reports the
                    // error instead.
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

        /// <summary>
        /// The chosen print option is read by btnPrint_Click when the button is pressed.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Allows only digits and backspace, so the payment days box takes whole non-negative
        /// numbers typed from the keyboard.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
    }
}
