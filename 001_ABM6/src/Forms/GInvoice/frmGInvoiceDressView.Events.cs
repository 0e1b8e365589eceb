/*
 * Runs the button, filter and key handlers of the invoice view form, with dataGridView1 as the
 * shared source of selected invoices. Print handlers first clear the report work table through
 * Program.ObjInvoiceDL, then fill it with the ids of the checked rows, then either send a Crystal
 * report straight to the printer or open it in rptViewerCustomer with the machine id as its first
 * value. Filter combos and text boxes reload the grid through Fill_InviceGridView, and the combos
 * only do so while FilterFlag is "T". Other handlers build SMS text files, mark challans received,
 * and update or generate agent commission for the checked rows. Errors in each handler are caught,
 * shown and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using AmisysPeriodL;
using ABM6_Reference.Defination;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Challan.Defination;
using ClassLibrary1;
using System.IO;
using System.Reflection;
using ABM6_Account;
using ABM6_Item.Defination;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Data.OleDb;
using ExpandableGridView;
using ABM6_Invoice.Defination;
using ABM_6.MDI;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        #region Button event
        /// <summary>
        /// Prints the invoice list for the checked, visible rows. Rows whose column 1 back colour
        /// is LightYellow are loaded by Insert_DataFromReference_In_RptInvoice, and only when
        /// chkShowreference is ticked. All other checked rows go through Insert_Data_In_RptInvoice.
        /// Both passes add to the same counter y, so the report runs when either pass found a row.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int y, i;
                i = dataGridView1.Rows.Count;
                string a = "";
                List<long> rlist = new List<long>();
                DataGridViewRow k = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell, and intRow then keeps its
                // earlier value.
                k = dataGridView1.CurrentRow;
                if (k != null)
                    intRow = k.Index;

                // The work table is cleared before the selection check, so pressing the button
                // with nothing checked still empties it before the "select" message appears.
                int IsDeleted = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strInvno = "";
                long InvId;
                y = 0;

                if (chkShowreference.Checked)
                {
                    for (int x = 0; x < i; x++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, x].Value))
                        {
                            InvId = 0;
                            // The colour is compared through ToString(), so only a cell style
                            // whose BackColor renders exactly as Color.LightYellow counts as a
                            // reference row. A colour with the same ARGB value but a different
                            // name would fall into the second pass.
                            if (dataGridView1[1, x].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[x].Visible == true)
                                {
                                    // The id comes from the IM_Id column by name, while the check
                                    // box is read from column index 0. Moving column 0 in the
                                    // designer would change which value is treated as the tick.
                                    InvId = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    strInvno = strInvno + InvId.ToString() + ",";
                                    y++;
                                }
                            }
                        }
                    }

                    // The ids are joined with a trailing comma, which is cut off here. For
                    // example, rows 12 and 15 give "12,15," and then "12,15".
                    if (y > 0)
                    {
                        strInvno = strInvno.Substring(0, strInvno.Length - 1);
                        IsDeleted = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strInvno);
                    }
                    else
                    {
                        strInvno = "";
                    }
                }

                // strInvno is reset for the second pass, but y is not, so y ends as the total of
                // reference and non-reference rows.
                strInvno = "";
                for (int x = 0; x < i; x++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        InvId = 0;
                        if (dataGridView1[1, x].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[x].Visible == true)
                            {
                                InvId = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                strInvno = strInvno + InvId.ToString() + ",";
                                y++;
                            }
                        }
                    }
                }

                // Here the length of the string is tested rather than y, because y may already be
                // above zero from the reference pass while this pass found nothing.
                if (strInvno.Length > 0)
                {
                    strInvno = strInvno.Substring(0, strInvno.Length - 1);
                    IsDeleted = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvno);
                }
                else
                {
                    strInvno = "";
                }

                // This check comes after both inserts, so a report is only shown when at least one
                // checked, visible row was found in either pass.
                if (y <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                rptViewerCustomer myReport = new rptViewerCustomer();

                // The report file is chosen by the exact display text of cmbPrintList. Any text
                // other than "Cust Due List", including an empty one, selects
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    myReport.ReportName = "InvoiceList.rpt";
                    a = "InvoiceList.rpt";
                }
                else
                {
                    myReport.ReportName = "CustWiseInvoiceList.rpt";
                    a = "CustWiseInvoiceList.rpt";
                }
                myReport.ReportPath = Program.oGlobal.RptPath;
                myReport.ParameterFieldCount = 3;
                // Only par[0] is filled, with the machine id. The count of 3 is passed to the
                // report helper, and the array has room for 10 values.
                string[] par = new string[10];
                par[0] = Program.oGlobal.MacId.ToString();
                
                // With preview off, the static direct-print helper runs and the rptViewerCustomer
                // instance made above is never shown. With preview on, the machine id goes into
                // item[0] and the viewer opens.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(a, Program.oGlobal.RptPath, 3, par);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    myReport.item[0] = Program.oGlobal.MacId.ToString();
                    myReport.Show();
                }

                // After printing, every row's check box in column 0 is set to 0 and select-all is
                // cleared, so the next print starts with no selection.
                int days = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int b1 = 0; b1 < days; b1++)
                {
                    dataGridView1[0, b1].Value = 0;
                }
                
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form name ~ method name() : message Source :
                // source". It is shown to the user and then written through objLog; every handler
                // below uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  Button event

        /// <summary>
        /// Prints SalesRegister.rpt for the rows returned by Get_Selected_Invoices. Unlike the
        /// invoice list, the selection is checked before the work table is cleared, so an empty
        /// selection leaves the table as it was.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int i, x, y;
                string strInvno;
                i = dataGridView1.Rows.Count;
                string a = "";               
                string b = "";
                List<long> rlist = new List<long>();
                DataGridViewRow k = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell; intRow then stays as it
                // is and the selection check below asks for a record.
                k = dataGridView1.CurrentRow;
                if (k != null)
                    intRow = k.Index;
                strInvno = "";
                y = 0;

                // Get_Selected_Invoices returns the id string and sets y to the number of rows it
                // collected. The message below depends on that count, not on the string.
                strInvno = Get_Selected_Invoices(ref y);

                if (y <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The work table is cleared with argument 0 and refilled from strInvno right
                // after, so the report sees only the current selection.
                x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice o = new ABM6_Invoice.Defination.Invoice();

              a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
              Originaldup = "Original";

                // strInvno goes to Insert_Data_In_RptInvoice as returned, with no split into
                // reference and non-reference rows as in the invoice list.
                x = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvno);

                rptViewerCustomer myReport = new rptViewerCustomer();

               myReport.ReportName = "SalesRegister.rpt";
               b = "SalesRegister.rpt";
              
                myReport.ReportPath = Program.oGlobal.RptPath;
                myReport.ParameterFieldCount = 3;
                string[] par = new string[10];
                par[0] = Program.oGlobal.MacId.ToString();

                // The direct-print and preview paths work the same way as in the invoice list.
                // Only the report name differs, and it is fixed here.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(b, Program.oGlobal.RptPath, 3, par);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    myReport.item[0] = Program.oGlobal.MacId.ToString();
                    myReport.Show();
                }

                // The check boxes are cleared after printing, as in the invoice list handler.
                int days = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int bb = 0; bb < days; bb++)
                {
                    dataGridView1[0, bb].Value = 0;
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
        /// While FilterFlag is not "T", a change of this combo does not reload the grid. The same
        /// gate is used by the paid-type, cash/credit and yes/no combos.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds CustomerDueList.rpt from due data instead of checked rows. The filter type and id
        /// come from cmbFilter and one of the two list controls, and the dates come from amPeriod.
        /// This report always opens in the viewer and ignores chkPrintPreview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFilter = "";
                long filterid = 0;

                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" picks the customer list. Any other text,
                // including an empty one, sends "A" with the agent list's SelId.
                if (cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    filterid = alstFilter.SelId;
                }
                else
                {
                    strFilter = "A";
                    filterid = alstagent.SelId;
                }

                // The return value of this insert is not checked. If no due rows match, the report
                // still opens, on whatever the table then holds.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(filterid, strFilter, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer myReport = new rptViewerCustomer();
                myReport.ReportName = "CustomerDueList.rpt";
                myReport.ReportPath = Program.oGlobal.RptPath;
                myReport.ParameterFieldCount = 3;
                myReport.item[0] = Program.oGlobal.MacId.ToString();
                myReport.Show();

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
                if (this.FilterFlag == "T")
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
        /// Fills the work table exactly as the customer due list does and differs only in opening
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
               
                string strFilter = "";
                long filterid = 0;

                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    strFilter = "C";
                    filterid = alstFilter.SelId;
                }
                else
                {
                    strFilter = "A";
                    filterid = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(filterid, strFilter, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer myReport = new rptViewerCustomer();
                myReport.ReportName = "AgentDueList.rpt";
                myReport.ReportPath = Program.oGlobal.RptPath;
                myReport.ParameterFieldCount = 3;
                myReport.item[0] = Program.oGlobal.MacId.ToString();
                myReport.Show();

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
        /// Unlike the combos, this reload is not gated by FilterFlag, so every change to the city
        /// text, including one made in code, reloads the grid.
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
        /// Any key pressed in the city box opens the city picker as a modal dialog, listing keyword
        /// group 2. The chosen text is written back into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem selcity;
                MDI.frmList frmList1 = new MDI.frmList();
                frmList1.strKeyCode = "City";
                frmList1.Text = "City";
                frmList1.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. For example, pressing C passes
                // "C" as the picker's starting text, while a digit or arrow key opens it with no
                // starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KeywordList = new List<ABM6_Item.Keyword>();
                // Each keyword becomes one picker item built from its key value and group number.
                KeywordList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();

                for (int i = 0; i < KeywordList.Count; i++)
                {
                    items.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));

                }
                frmList1.Myitems = items;
                // The picker is placed relative to the gbWork group box, offset 710 to the right
                // and 30 up, with a fixed 300 by 350 size.
                frmList1.X_Axis = gbWork.Location.X + 710;
                frmList1.Y_Axis = gbWork.Location.Y - 30;
                frmList1.W_Width = 300;
                frmList1.H_Height = 350;
                frmList1.ShowDialog();
                selcity = frmList1.SelItem;
                // Setting the text raises txtCity_TextChanged, which reloads the grid with the new
                // city.
                txtCity.Text = selcity.Text;

                // The TAB key is sent so that focus leaves the city box once a value has been
                // picked.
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
        /// Amount boxes share KeyPressValidation, so each accepts digits, backspace and at most one
        /// decimal point.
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
        /// Blocks any key that is not a digit or backspace, and allows '.' only while the box has
        /// no '.' yet. For example, with "12" typed, '.' is accepted; with "12.5" typed, a second
        /// '.' is blocked. The check looks only at the current text, so a pasted value is not
        /// filtered here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test runs on the text before the key is added, which is why the first '.' is
                // still allowed through the else branch.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && ((e.KeyChar != (char)8)))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && ((e.KeyChar != (char)8) && (e.KeyChar != (char)46)))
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
        /// Like the city box, the transport box reloads the grid on every change without the
        /// FilterFlag gate.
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
        /// Writes one SMS text file for each invoice returned for the checked rows. The file holds
        /// the customer's first mobile number, a comma, and the message template with its tokens
        /// filled in. Unlike the print handlers, row visibility and back colour are not checked
        /// here.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int x;
                string str;
                long MemoId;
                int j, k;
                x = dataGridView1.Rows.Count;
                str = "";
                j = 0;
                k = 0;
                // Every checked row is taken, hidden ones included, and j counts them.
                for (k = 0; k < x; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        MemoId = 0;
                        MemoId = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                        str = str + MemoId.ToString() + ",";
                        j++;
                    }
                }

                // When nothing is checked, str stays empty and the method ends without a message
                // and without writing any file.
                if (j > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }
                List<ABM6_Account.Account> mylist;
                List<ABM6_Invoice.Defination.Invoice> mylistB;
                mylist = new List<ABM6_Account.Account>();
                mylistB = new List<ABM6_Invoice.Defination.Invoice>();
                if (str != "")
                {
                    // The call fills mylist through ref and returns mylistB. The loop reads
                    // mylist[k] and mylistB[k] by the same index, so each account must sit at the
                    // same position as its invoice.
                    mylistB = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref mylist, str);

                    for (k = 0; k < mylistB.Count; k++)
                    {
                        String SMSMessage = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read from the SMS1 key of the SMS section in the company
                        // INI file, with the built-in text passed as the fourth argument. It is
                        // read again for each invoice, because the loop below uses up
                        // DefaultMessage.
                        String DefaultMessage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSMessage);

                        // Each file starts with the mobile number and a comma, and the filled-in
                        // message follows it on the same line.
                        string Outboxstring = mylist[k].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool IsSuccessful = DefaultMessage.Contains("@");
                        int index = 0;

                        #region Here i am making the Outbox msg string.
                        // Template rules. Each @Invno, @Invdate and @invamt must be followed by a
                        // space. @Cmpname is replaced only when it is the very last text. Any other
                        // @token is copied as it stands, and the text after the last token is kept.
                        // For example, "Bill @Invno is due @Cmpname" becomes "Bill 105 is due "
                        // followed by the company name.
                        while (IsSuccessful)
                        {
                            String str1 = "";
                            // Text before the next '@' is copied unchanged, and DefaultMessage is
                            // then cut so that it starts at the token.
                            int pos = DefaultMessage.IndexOf("@");
                            str1 = DefaultMessage.Substring(0, pos);
                            Outboxstring += str1;
                            DefaultMessage = DefaultMessage.Substring(pos);
                            // pos1 is the length of the token when a space follows it. It is -1
                            // when the token runs to the end of the text, which sends control to
                            // the else branch.
                            int pos1 = DefaultMessage.IndexOf(" ");
                            if (pos1 > 0)
                            {
                                str1 = DefaultMessage.Substring(0, pos1);
                                if (str1 == "@Invno")
                                {
                                    Outboxstring += mylistB[k].InvoiceNumber__IM_InvoiceNo+ " ";
                                    DefaultMessage = DefaultMessage.Substring(pos1);
                                }
                                else if (str1 == "@Invdate")
                                {
                                    Outboxstring += mylistB[k].Date__IM_Date.ToShortDateString() + " ";
                                    DefaultMessage = DefaultMessage.Substring(pos1);
                                }
                                else if (str1 == "@invamt")
                                {
                                    Outboxstring += mylistB[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    DefaultMessage = DefaultMessage.Substring(pos1);
                                }

                                // After a replacement, this test only matches when the rest of the
                                // template is exactly "@Cmpname", which is why the company name is
                                // only filled in at the very end.
                                if (DefaultMessage == "@Cmpname")
                                {
                                    DefaultMessage = "";
                                    Outboxstring += Program.CmpName.ToString();
                                }
                               
                            }
                            else
                            {
                               
                                    if (DefaultMessage == "@Cmpname")
                                    {
                                        DefaultMessage = "";
                                        Outboxstring += Program.CmpName.ToString();
                                    }
                                
                            }
                            // Any token still at the front is copied literally so the loop always
                            // moves forward. For example, "@Name rest" copies "@Name" and leaves "
                            // rest", and a trailing "@Invno," with no space copies "@Invno,"
                            // whole. Without this step, DefaultMessage would keep starting with
                            // '@' and the loop would never end.
                            if (DefaultMessage.StartsWith("@"))
                            {
                                int TagEnd = pos1 > 0 ? pos1 : DefaultMessage.Length;
                                Outboxstring += DefaultMessage.Substring(0, TagEnd);
                                DefaultMessage = DefaultMessage.Substring(TagEnd);
                            }
                            IsSuccessful = DefaultMessage.Contains("@");
                            index++;
                        }
                        // The text after the last token, or the whole template when it holds no
                        // '@', is appended here.
                        Outboxstring += DefaultMessage;
                        #endregion

                        #region Here i am Saving the Outbox SMS msg to a .csv file in the SMS folder.
                        // The Outbox subfolder is only created in the same run that creates the
                        // SMS folder. The file itself is written to the SMS folder, not to Outbox.
                        string Path = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(Path + "\\SMS"))
                        {
                            Directory.CreateDirectory(Path + "\\SMS");
                            if (!Directory.Exists(Path + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(Path + "\\SMS\\Outbox");
                            }
                        }

                        // The timestamp is built as year, month, day, an underscore, then hour,
                        // minute and second, each padded to two digits. For example, 5 March at
                        // 9:07:02 gives "…0305_090702".
                        string strTime = DateTime.Now.Year + "" + DateTime.Now.Month.ToString("00") + "" + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "" + DateTime.Now.Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");
                        // The file name joins the company code, the timestamp and the invoice
                        // number. Two invoices with the same number in the same second get the
                        // same name.
                        string FilePath = Path + "SMS\\" + Program.CmpCode.ToString() + "_" + strTime + "_" + mylistB[k].InvNo__IM_InvNo + ".csv";
                        // FileMode.Create replaces any existing file of the same name, so a
                        // repeated name overwrites the earlier message.
                        FileStream fw = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fw);
                        sw.WriteLine(Outboxstring);
                        sw.Close();

                        #endregion
                    }
                    // The success message appears once, after all files are written. It does not
                    // appear when str was empty.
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
        /// Payment days accept only digits and backspace, with no decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && ((e.KeyChar != (char)8)))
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
        /// Gated by FilterFlag like the other filter combos.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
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
        /// Same FilterFlag gate as the other filter combos.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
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
        /// Toggles the received state of one invoice's challan, using the IM_RcvdChallan value of
        /// intRow, then refreshes the grid. When CurrentRowFlag is "T", exactly one row must be
        /// checked; otherwise the current row is used.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int x = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload returns the checked-row count in x and the selected id in GvId
                    // through ref.
                    Get_Selected_Invoices(ref x, ref GvId);

                    // Zero or several checked rows are both refused. All check boxes are then
                    // cleared so the user starts over.
                    if (x > 1 || x == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Resetting CurrentCell to column 0 of the same row returns the grid's
                        // focus to the row that was current.
                        if (dataGridView1.CurrentRow != null) dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The last grid row is never acted on. Choosing it, or having no current row,
                    // ends the method without a message.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                string strRcvdChallan;
                // The value is read from row intRow, which the current-row path sets just above,
                // and it is passed unchanged to the data layer with the invoice id.
                strRcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strRcvdChallan);
                

                MessageBox.Show("Record Update Successfully");

                // The grid is refreshed after the update and GvId is reset to 0, so a later click
                // does not reuse the old id.
                Update_FillGV();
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
        /// Invoice numbers accept digits, backspace and one '-', which is allowed only while the
        /// text has no '-' yet. This follows the same pattern as the '.' rule in
        /// KeyPressValidation.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && ((e.KeyChar != (char)8)))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && ((e.KeyChar != (char)8) && (e.KeyChar != (char)45)))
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
        /// The tooltip text is set on each hover instead of once at load.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one commission percent to every invoice returned by Get_Selected_Invoices, after
        /// a Yes on the confirmation. The grid cells are then updated in place instead of
        /// reloading.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow c = new DataGridViewRow();
                c = dataGridView1.CurrentRow;
                if (c != null)
                    intRow = c.Index;
                
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string strHistoryNo = "";
                int intCount = 0;
                strHistoryNo = Get_Selected_Invoices(ref intCount);
                if (intCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    double Per;
                    // The percent is parsed before the data call, so text that does not parse
                    // stops the update before anything is saved.
                    Per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                    Program.ObjInvoiceDL.Update_AgentComm(strHistoryNo, Per);
                    MessageBox.Show("Update Record Saved Successfully .");

                    // The loop stops one row short of Rows.Count, so the last grid row is never
                    // updated, and only checked, visible rows get the new percent.
                    for (int i1 = 0; i1 < dataGridView1.Rows.Count - 1; i1++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                        {
                            if (dataGridView1.Rows[i1].Visible == true)
                            {
                                dataGridView1["IM_AgentCommPer", i1].Value = txtAgnetCommPer.Text.ToString();
                            }
                        }
                    }
                    // The box is set to "0" rather than cleared, so a second click passes the
                    // empty check and would apply 0 percent.
                    txtAgnetCommPer.Text = "0";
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
        /// The commission box accepts digits, backspace and '.', with no limit on how many points
        /// are typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && ((e.KeyChar != (char)8)) && ((e.KeyChar != (char)46)))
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

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmAgentcommNew for the checked invoices of one agent. It requires an agent
        /// filter, at least one checked row, and only paid rows among them.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow c = new DataGridViewRow();
                c = dataGridView1.CurrentRow;
                if (c != null)
                    intRow = c.Index;
                // SelId 0 means no agent is chosen in alstagent, so the agent filter must be set
                // before commission can be generated.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstagent.Focus();
                    return;
                }
                string strHistoryNo = "";
                int intCount = 0;
                bool isNotpaid = false;
                // Get_Selected_PaidInvoices returns the id string, sets intCount to the rows
                // found, and sets isNotpaid when any of them is not paid.
                strHistoryNo = Get_Selected_PaidInvoices(ref intCount,ref isNotpaid);
                int l = strHistoryNo.Length;
                if (intCount <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The count is checked first, so an empty selection gets the select message, not
                // the paid-only message.
                if (isNotpaid == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // UpdateAFlag is set to "F" before the commission form opens, and the form is
                    // shown modeless, so this view stays usable while it is open.
                    UpdateAFlag = "F";
                    // The form gets the id string through strChallanId, the agent through AgentId,
                    // and DirectFlag "T". It becomes a child of the same MDI parent as this view.
                    Forms.Invoice.frmAgentcommNew f = new Forms.Invoice.frmAgentcommNew();
                    f.DirectFlag = "T";
                    f.strChallanId = strHistoryNo;
                    f.AgentId = alstagent.SelId;
                    f.MdiParent = this.MdiParent;
                    f.Show();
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
