/*
 * Event handlers for an invoice list form built around dataGridView1, whose column 0 is a check
 * box and whose IM_Id column holds each invoice's id. The handlers cover a city pick list,
 * printing the checked invoices as invoices, challans, transport or packing slips, SMS text files
 * for the checked invoices, marking a challan as received, and bulk agent commission updates. Each
 * print first calls Delete_rpt_invoice(0), then inserts one report row per invoice (and per chosen
 * copy type), then prints or previews a report with the machine id as its first parameter. The
 * handlers share form fields such as intRow, GvId, itemType, ReportNameInvoice, Originaldup,
 * FilterFlag and LogMessage. Every handler catches its own exceptions, then shows and logs the
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM_6.Forms.Account;
using ABM6_Account;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using Weldano;
using ABM6_Reference.Defination;
using System.Data.OleDb;
using IxveRix.Defination;
using System.IO;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList1 : Form
    {
        #region Event Handler Events

        #region EventHandler2
        /// <summary>
        /// Opens the modal frmList pick list filled with city keywords and copies the chosen
        /// entry's text into txtCity. The list opens on any key down, not only on letters.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem s = null;

                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                // intKeyNo is set to 2, the same group number that FillList is called with below.
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. For these keys,
                // KeyCode.ToString() gives the bare letter, so pressing C starts the list with
                // "C". Other keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }


                List<Keyword> AcclList = new List<Keyword>();
                // Keyword group 2 holds the city entries; each becomes a AmisysItem of its key
                // value and group number for the pick list.
                AcclList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> FillList = new List<AmisysItem>();


                // Each keyword gives one item, so the list shows as many entries as FillList(2)
                // returns, in the same order.
                for (int i = 0; i < AcclList.Count; i++)
                {
                    FillList.Add(new AmisysItem(AcclList[i].KeyValue__Z_KeyValue, AcclList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = FillList;

                // The list is placed relative to gbWork rather than the text box. With gbWork at
                // (12, 100), the list opens at (722, 70), 300 wide and 350 high.
                frm.X_Axis = this.gbWork.Location.X + 710;
                frm.Y_Axis = this.gbWork.Location.Y - 30;

                frm.W_Width = 300;
                frm.H_Height = 350;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has picked or left.
                frm.ShowDialog();
                s = frm.SelItem;
                txtCity.Text = s.Text;
                // The TAB key press moves focus to the next control in tab order once the city is
                // filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {

                // Message layout used by every catch block in this form: "Err ~ <form name> ~
                // <method>()  :   <message> Source : <source>". It is shown in a message box and
                // then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region EventHandler3
        /// <summary>
        /// Prints the checked, visible rows as invoices, then clears chkSelectAll and sets every
        /// row's check cell to 0. The clearing also runs when printing stopped early, because
        /// Read_InvoiceData_ToPrintNew handles its own errors and returns nothing.
        /// </summary>
        private void btnInvoiceNew_Click(Object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rcnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rcnt; i++)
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
        /// Print variant that takes every checked row, hidden or not. For invoices it opens one
        /// report per chosen report name, passing the matching copy type as the second report
        /// parameter. It needs dataGridView1.CurrentRow to be set, because it stores that row's
        /// index in intRow before doing anything else.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rcnt = dataGridView1.Rows.Count;
                string strFilt = "";
                string strReport = "";
                List<Int64> strInvList = new List<Int64>();
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;

                for (int i = 0; i < rcnt; i++)
                {
                    // Convert.ToBoolean reads the check cell, so 1 or true counts as checked, and
                    // 0, false or a null cell counts as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        strInvList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int cnt = strInvList.Count;
                // With nothing checked, the method warns and returns before the report table or
                // any INI setting is touched.
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This call comes before any InsertData_FromInvoice_ToRptInvoice call in this run,
                // so everything inserted below follows it.
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvPageFlag = new ABM6_Invoice.Defination.Invoice();
                char AddFlag = 'T';
                // InvTypeOption is read from section DBSalesGInvoiceList of the company INI file
                // and defaults to "" when missing. Only "T" together with an Invoice print opens
                // the copy-type dialog. Otherwise itemType and ReportNameInvoice keep whatever
                // values the form fields already hold.
                strFilt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strFilt.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew IF = new Forms.Invoice.frmInvoiceMultiTypeNew();

                        IF.ShowDialog();

                        itemType = IF.item;
                        ReportNameInvoice = IF.ReportNameInvoice;
                        // If the dialog returns no copy types, printing stops here, after
                        // Delete_rpt_invoice has already run.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Every non-invoice print inserts its rows with the single copy label
                    // "Original".
                    Originaldup = "Original";
                }


                for (int i = 0; i < cnt; i++)
                {
                    // ChkWithRate stays "" except for Challan or Packing Slip prints with
                    // chkwithRate unchecked, where it becomes "False".
                    string ChkWithRate = "";

                    long invId = long.Parse(strInvList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ChkWithRate = "False";
                        }
                    }

                    // AddFlag starts as 'T' but is always overwritten here, because this loop runs
                    // at least once. Its value is 'Y' or 'N', following ChkWithAddress.
                    if (ChkWithAddress.Checked == true)
                    {
                        AddFlag = 'Y';
                    }
                    else
                    {
                        AddFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once per chosen copy type. For example, 3
                        // checked invoices and 2 types give 6 insert calls, and Originaldup ends
                        // up holding the last type.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, ChkWithRate, PrintFlag, AddFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, ChkWithRate, PrintFlag, AddFlag);
                    }
                }
                // cnt is at least 1 here because of the early return above, so this block runs
                // whenever rows were inserted.
                if (cnt != 0)
                {
                    rptViewerCustomer rptr = new rptViewerCustomer();
                    rptr.ReportPath = Program.oGlobal.RptPath;
                    rptr.ParameterFieldCount = 3;
                    // objitem carries up to 10 report parameter values. Slot 0 is the machine id,
                    // which is passed to every report. Slot 1 is used only for invoice copies.
                    String[] objitem = new string[10];
                    objitem[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        rptr.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                        // With preview unchecked, the report goes straight to the printer through
                        // the static MyDirect_PrintToPrinter. With preview checked, the viewer
                        // instance is shown with its own item array.
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, objitem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptr.item[0] = Program.oGlobal.MacId.ToString();
                            rptr.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptr.ReportName = "Transport.rpt";
                        strReport = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, objitem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptr.item[0] = Program.oGlobal.MacId.ToString();
                            rptr.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptr.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip uses the same ChallanNew.rpt as Challan, but passes 2
                            // instead of 3 as the count argument to the direct print.
                            rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 2, objitem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptr.item[0] = Program.oGlobal.MacId.ToString();
                            rptr.Show();
                        }
                    }
                    else
                    {
                        // One report per entry of ReportNameInvoice, paired by index with
                        // itemType. Names {"A","B"} with types {t1,t2} print A.rpt with t1 and
                        // B.rpt with t2. itemType must therefore have at least as many entries as
                        // ReportNameInvoice.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                            // Each pass builds a fresh viewer and sets its name, path and
                            // parameter count, so previews do not share settings.
                            rptr = new rptViewerCustomer();

                            rptr.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            strReport = ReportNameInvoice[j].ToString() + ".rpt";
                            rptr.ReportPath = Program.oGlobal.RptPath;
                            rptr.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                // objitem is reused across passes, so slot 1 is overwritten with
                                // the current copy type each time before printing.
                                objitem[0] = Program.oGlobal.MacId.ToString();
                                objitem[1] = itemType[j].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, objitem);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptr.item[0] = Program.oGlobal.MacId.ToString();
                                rptr.item[1] = itemType[j].ToString();
                                rptr.Show();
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

        /// <summary>
        /// Print routine used by btnInvoiceNew_Click. It takes only rows that are both checked and
        /// visible, and prints a single report for all inserted rows. For invoices, that report is
        /// the first name in ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rcnt = dataGridView1.Rows.Count;
                string strFilt = "";
                string strReport = "";

                List<long> strInvList = new List<long>();

                for (int i = 0; i < rcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by filtering are skipped even when their check box is still
                        // set.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            strInvList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int cnt = strInvList.Count;
                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This call comes before any insert for this print run, and the early returns
                // above skip it.
                int i1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvPageFlag = new ABM6_Invoice.Defination.Invoice();
                char AddFlag = 'T';
                strFilt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strFilt.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew IF = new Forms.Invoice.frmInvoiceMultiTypeNew();

                        IF.ShowDialog();

                        itemType = IF.item;
                        ReportNameInvoice = IF.ReportNameInvoice;
                        // An empty copy-type choice cancels the print after the Delete_rpt_invoice
                        // call.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    Originaldup = "Original";
                }


                for (int i = 0; i < cnt; i++)
                {
                    string ChkWithRate = "";

                    long invId = long.Parse(strInvList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ChkWithRate = "False";
                        }
                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        AddFlag = 'Y';
                    }
                    else
                    {
                        AddFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Every checked invoice is inserted once per chosen copy type, each time
                        // with Originaldup set to that type.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, ChkWithRate, PrintFlag, AddFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, ChkWithRate, PrintFlag, AddFlag);
                    }
                }
                if (cnt != 0)
                {
                    rptViewerCustomer rptr = new rptViewerCustomer();
                    // Report selection: Challan and Packing Slip share ChallanNew.rpt, Transport
                    // uses Transport.rpt, and any other flag uses the first invoice report name
                    // plus ".rpt".
                    if (PrintFlag == "Challan")
                    {
                        rptr.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptr.ReportName = "Transport.rpt";
                        strReport = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptr.ReportName = "ChallanNew.rpt";
                        strReport = "ChallanNew.rpt";
                    }
                    else
                    {
                        // This needs ReportNameInvoice to hold at least one name, either from the
                        // dialog above or from an earlier value of the field.
                        rptr.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strReport = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    // The path and parameter count are set after the name, for every flag, before
                    // the viewer is shown.
                    rptr.ReportPath = Program.oGlobal.RptPath;
                    rptr.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoice prints, from the same INI section,
                        // and defaults to "F".
                        rptr.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    String[] item;
                    item = new string[10];
                    // Only slot 0, the machine id, is filled. Unlike the variant above, every flag
                    // here, Packing Slip included, passes 3 to the direct print.
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReport, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptr.item[0] = Program.oGlobal.MacId.ToString();
                        rptr.Show();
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

        #endregion
        /// <summary>
        /// Amount filters accept only digits, backspace and a single decimal point, through
        /// KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets digits (48 to 57) and backspace (8) through. A '.' is let through only while the
        /// box has none yet. With "12", a '.' is accepted; with "12.5", a second '.' is rejected.
        /// Setting e.Handled to true drops the character before it reaches the text box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;//if the character entered is of bad format, this prevents it from appearing in the textbox
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {

                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;//if the character entered is of bad format, this prevents it from appearing in the textbox
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Every text change refills the grid at once, without the FilterFlag check that the combo
        /// box handlers use.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #region EventHandler1
        /// <summary>
        /// Builds one CSV file per checked invoice holding the customer's first mobile number and a
        /// message made from an INI template. The files are written under an SMS folder beside the
        /// executable, and a single "Success" message follows. Unlike printing, this does not check
        /// whether a row is visible.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rcnt = dataGridView1.Rows.Count;
                string comma_seprated_num = "";

                int cnts = 0;
                for (int r = 0; r < rcnt; r++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, r].Value))
                    {
                        long GeneratedMessageId = 0;
                        GeneratedMessageId = long.Parse(dataGridView1["IM_Id", r].Value.ToString());
                        // Ids are gathered as "id," pieces. Checked ids 5 and 9 give "5,9,", which
                        // the trim below turns into "5,9".
                        comma_seprated_num = comma_seprated_num + GeneratedMessageId.ToString() + ",";
                        cnts = cnts + 1;
                    }
                }


                if (cnts > 0)
                {
                    comma_seprated_num = comma_seprated_num.Substring(0, comma_seprated_num.Length - 1); //ADDED ON 16/09, BECAUSE WE WAS NOT GETTING LAST RECORD.
                }
                else
                {
                    comma_seprated_num = "";
                }


                List<ABM6_Account.Account> L_ObjAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> dtl = new List<ABM6_Invoice.Defination.Invoice>();

                #region SMS With Acc Mobile No And Invoice
                // With no row checked, the string stays empty and the handler ends with no
                // message.
                if (comma_seprated_num != "")
                {
                    // The call fills L_ObjAcc through ref and returns the invoices. The two lists
                    // are read side by side by index, so L_ObjAcc[i] must be the account of
                    // dtl[i].
                    dtl = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref L_ObjAcc, comma_seprated_num);

                    #region For Selected Customers.
                    for (int i = 0; i < dtl.Count; i++)
                    {
                        string SMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from key SMS1 in section SMS of the company INI file,
                        // with the literal above as its default. It is read again for each
                        // invoice, because the loop below consumes SMS1.
                        string SMS1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS);

                        // The CSV line starts with the mobile number and a comma, and the filled
                        // message text follows.
                        string csv = L_ObjAcc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";


                        #region
                        bool IsVariable = true; //WHILE FLAG LOOP
                        int c = 0;
                        // The loop walks the template from '@' to '@'. It appends the text before
                        // each '@', then swaps the word up to the next space for invoice data,
                        // leaving that space in SMS1. With the default template, the first pass
                        // appends "Your bill no ", then the invoice number and a space, and SMS1
                        // resumes at " dated @Invdate ...".
                        while (IsVariable == true)
                        {
                            string SMS_Name = "";
                            // A template with no '@' is copied whole and the loop stops.
                            int StrLeft = SMS1.IndexOf("@"); //FIND WHERE (@) SIGN OCCURS
                            if (StrLeft < 0)
                            {
                                csv = csv + SMS1;
                                break;
                            }
                            SMS_Name = SMS1.Substring(0, StrLeft); //SUBSTRING WITH THE WORDS LEFT OF THE (@) SIGN
                            csv = csv + SMS_Name; //CONCATS SELEECTED FROM SMS1 STRING.
                            SMS1 = SMS1.Substring(StrLeft); //PASSING STRING FROM THE LAST FINDS (@) UNTILL END SPACE.
                            int SpaceIndex = SMS1.IndexOf(" ");
                            // A variable at the very end, with no space after it, runs to the end
                            // of the string. For example, "@Cmpname" gives a SpaceIndex of 8, and
                            // SMS1 becomes "".
                            if (SpaceIndex < 0) SpaceIndex = SMS1.Length;
                            if (SpaceIndex > 0)
                            {
                                SMS_Name = SMS1.Substring(0, SpaceIndex); //FIND VARIABLE AFTER (@) SIGN UNTIL NEXT SPACE.

                                // Variable names are matched case-sensitively: "@Invno",
                                // "@Invdate", "@invamt" and "@Cmpname". Any other '@' word, such
                                // as "@Due", is copied as written.
                                if (SMS_Name == "@Invno")
                                {
                                    csv = csv + dtl[i].InvoiceNumber__IM_InvoiceNo.ToString() + " "; //CONCATS COLLECTED_VARAIBALE WITH LEFT AND RIGHT VARIABLE.
                                    SMS1 = SMS1.Substring(SpaceIndex); //FORWARD VARIABLE POINTER
                                }
                                else if (SMS_Name == "@Invdate")
                                {
                                    // The date is written with the current culture's short date
                                    // format.
                                    csv = csv + dtl[i].Date__IM_Date.ToShortDateString() + " "; //CONCATS THE COLLECTED VARIABLE
                                    SMS1 = SMS1.Substring(SpaceIndex); //FORWARD VARIABLE POINTER
                                }
                                else if (SMS_Name == "@invamt")
                                {
                                    csv = csv + dtl[i].BillAmt__IM_BillAmt.ToString() + " "; //CONCATS THE COLLECTED VARIABLE
                                    SMS1 = SMS1.Substring(SpaceIndex); //FORWARD VARIABLE POINTER
                                }
                                else if (SMS_Name == "@Cmpname")
                                {
                                    // Unlike the other variables, the company name is appended
                                    // without a trailing space.
                                    csv += Program.CmpName.ToString(); //CONCATS COMPANY NAME WITH VARIABLES.
                                    SMS1 = SMS1.Substring(SpaceIndex); //FORWARD VARIABLE POINTER
                                }
                                else
                                {
                                    csv = csv + SMS_Name; //UNKNOWN WORD IS COPIED AS IT IS.
                                    SMS1 = SMS1.Substring(SpaceIndex); //FORWARD VARIABLE POINTER
                                }
                                // A template that is only @Cmpname at this point is filled
                                // with the company name here.
                                if (SMS1 == "@Cmpname") //IF PERONSALIZE.
                                {
                                    SMS1 = "";//MAKE CLEAR TO END WHILE LOOP.
                                    csv += Program.CmpName.ToString(); //CONCATS COMPANY NAME WITH VARIABLES.
                                }
                            }
                            else
                            {
                                if (SMS1 == "@Cmpname") //IF PERONSALIZE.
                                {
                                    SMS1 = "";//MAKE CLEAR TO END WHILE LOOP.
                                    csv += Program.CmpName.ToString(); //CONCATS COMPANY NAME WITH VARIABLES.
                                }
                            }
                            // The loop repeats while the remaining template still contains an '@'.
                            IsVariable = SMS1.Contains("@"); //SEARCHING NEXT VARIABLE
                        }
                        #endregion

                        #region GENERATION OF CSV FILE


                        // The SMS folder sits beside the executable, under the application base
                        // directory. Outbox is created only in the same step that first creates
                        // the SMS folder.
                        string Dir = AppDomain.CurrentDomain.BaseDirectory; //GET PATH WHERE EXE FILE LOCATED.
                        if (!Directory.Exists(Dir + "\\SMS"))
                        {
                            Directory.CreateDirectory(Dir + "\\SMS");

                            if (!Directory.Exists(Dir + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(Dir + "\\SMS\\Outbox");
                            }
                        }

                        // The timestamp has the form yyyyMMdd_HHmmss, built from separate
                        // DateTime.Now reads, each padded to two digits except the year.
                        string DateTimeStamp = DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name is company code, timestamp and invoice number, such as
                        // "<code>_<stamp>_<invno>.csv". FileMode.Create replaces any file that
                        // already has the same name.
                        String FilePath = Dir + "SMS\\" + Program.CmpCode + "_" + DateTimeStamp + "_" + dtl[i].InvNo__IM_InvNo + ".csv";
                        FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                        StreamWriter stw = new StreamWriter(fs);
                        // Each file holds a single line: mobile number, comma, message.
                        stw.WriteLine(csv);
                        stw.Close();
                        #endregion

                    }
                    #endregion

                    MessageBox.Show("Success......");
                    #endregion
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Payment days accept only digits and backspace, so no decimal point or sign can be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;   //if the character entered is of bad format, this prevents it from appearing in the textbox
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// The grid is refilled only while FilterFlag is "T". Changes made at other times leave the
        /// grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the IM_RcvdChallan value of one invoice row to Update_challan_RcvdFlag, then
        /// reloads the grid and resets GvId to 0. The row comes from the check boxes when
        /// CurrentRowFlag is "T", and from the current row otherwise.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int c = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices reports the count through c and fills GvId by ref.
                    // Anything but exactly one checked row clears all check boxes and returns to
                    // the grid.
                    Get_Selected_Invoices(ref c, ref GvId);
                    if (c > 1 || c == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the check cell of the row that was current.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;

                    }
                }
                else
                {
                    // In current-row mode, nothing happens when there is no current row or the
                    // current row is the grid's last row.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The value sent is the text currently in the row's IM_RcvdChallan cell, read at
                // intRow. In check-box mode, this method does not itself assign intRow.
                string Beautyrcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, Beautyrcvd);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The invoice number filter accepts digits, backspace and one '-', which is allowed only
        /// while the box has none.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;//if the character entered is of bad format, this prevents it from appearing in the textbox
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;//if the character entered is of bad format, this prevents it from appearing in the textbox
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Sets the agent commission percentage on every checked invoice, after a confirmation. It
        /// then mirrors the new value in the grid and resets the percentage box to "0". It needs a
        /// current row, a non-empty percentage and at least one checked row, and checks them in
        /// that order.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;
                intRow = r.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string chkIDs = "";
                int cnt = 0;
                // The overload with one ref argument returns the checked ids as a string and sets
                // cnt to how many there are.
                chkIDs = Get_Selected_Invoices(ref cnt);
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        double Agentper = 0;
                        // The text is parsed with the current culture. Input such as "." or "1.2"
                        // followed by another '.' fails to parse and goes to the catch block
                        // before any update.
                        Agentper = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(chkIDs, Agentper);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // The grid update stops before the last row, and touches only checked rows
                        // that are visible.
                        for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }



                        txtAgnetCommPer.Text = "0";

                        break;
                    case DialogResult.No:
                        break;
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
        /// Commission percentage accepts digits, backspace and '.', with no limit on how many
        /// points are typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;//if the character entered is of bad format, this prevents it from appearing in the textbox
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion  

    }

}
