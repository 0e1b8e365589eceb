/*
 * Prints lists and reports for the invoices ticked in the grid, sends due-bill SMS text files, and
 * refreshes or filters the grid when its filter controls change. Most actions first collect the
 * "IM_Id" values of ticked rows (the tick is column 0) into a comma-separated string such as
 * "12,45". That string is then either handed to a report viewer as the "strIds1" parameter, or
 * written to a report table through Program.ObjInvoiceDL before a report is printed or previewed.
 * After a print, every tick and chkSelectAll are cleared. The filter handlers call
 * Fill_InviceGridView, and several of them do so only when FilterFlag is "T". The key handlers
 * limit what can be typed into the amount, payment-days and invoice-number boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AmisysPeriodL;

using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Weldano;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Account;
using MySql.Data.MySqlClient;
using ClassLibrary1;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHList : Form
    {
        /// <summary>
        /// Prints the customer due list for the ticked rows. It builds the id list from rows that
        /// are both ticked and visible, so a ticked row hidden by a filter is left out. The list
        /// goes to rptViewer as parameters together with the period header and display flags. For
        /// example, ticked visible rows with ids 12 and 45 produce strIds1 = "12,45".
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int Cnt = (dataGridView1.Rows.Count) - 1;
                DateTime FDt = this.amisysPeriodL1.FromDate;
                DateTime TDt = this.amisysPeriodL1.ToDate;

                int cnt = 0;
                long[] invno = new long[(Cnt)];
                string strId = "";

                // Visits every grid row, including the last one, and reads the tick through
                // Convert.ToBoolean, so a cell value of 0 or false counts as not ticked.
                for (int J = 0; J < dataGridView1.Rows.Count; J++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, J].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[J].Visible == true)
                        {
                            // long.Parse throws on an empty or non-numeric IM_Id. The exception
                            // jumps to the catch below, and no report is shown.
                            lngId = long.Parse(this.dataGridView1["IM_Id", J].Value.ToString());
                            invno[cnt] = lngId;
                            strId = strId + lngId.ToString() + ",";
                            cnt = cnt + 1;
                        }
                    }
                }
                // Only the else branch does anything. With no ticked visible row, the user gets a
                // warning and the method returns before any viewer is created.
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma. Because cnt > 0 here, the string holds at least one
                // "id," pair and is never empty at this point.
                strId = strId.Substring(0, strId.Length - 1);
                string strHeader = "Y";

                // ChkWithAddress becomes the "Y"/"N" value of the HeaderVisible report parameter.
                if (this.ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                // PymtDaysFlag is always sent as "N" from this method.
                string strDays = "N";
                ABM_6.Reports.Master.rptViewer ObjFrmrptViewer = new ABM_6.Reports.Master.rptViewer();
               

                // Picks the report file by exact combo text. Only "Cust Due List" selects
                // rptCustDueList.rpt; any other text, including an empty one, selects
                // rptCustDueListL.rpt.
                if (this.cmbPrintList.Text == "Cust Due List")
                {
                    ObjFrmrptViewer.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    ObjFrmrptViewer.ReportName = "rptCustDueListL.rpt";
                }

                // The header shows the period control's From and To dates in the current culture's
                // short date format.
                string Header = "From :  " + FDt.ToShortDateString() + "   To :  " + TDt.ToShortDateString();
                ObjFrmrptViewer.ReportPath = Program.oGlobal.RptPath;
                // Each AmisysItem carries a report parameter name and its string value. The viewer
                // receives all six entries built here.
                List<AmisysItem> lnew = new List<AmisysItem>();
                lnew.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lnew.Add(new AmisysItem("strIds1", 0, strId, 0));
                lnew.Add(new AmisysItem("PymtDaysFlag", 0, strDays, 0));
                lnew.Add(new AmisysItem("Header", 0, Header, 0));
                // The sort order is fixed to "D" for this list.
                lnew.Add(new AmisysItem("OrderBy", 0, "D", 0));
                string strReportHeaderName1 = "CUSTOMER DUE LIST";
                lnew.Add(new AmisysItem("HeaderName", 0, strReportHeaderName1, 0));

                ObjFrmrptViewer.ParameterList = lnew;
                ObjFrmrptViewer.Show();
                // Clears every tick once the viewer is open, so pressing print again without
                // re-ticking rows gives the "Please Select Any Record." warning.
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < dataGridView1.Rows.Count; J++)
                {
                    dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same catch. It builds "Err ~ form ~ method()
                // : message Source : source", shows it in a message box and writes it to the
                // exception log, so no exception leaves a handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the sales register for the ticked invoices. It uses Get_Selected_Invoices for the
        /// id list and count, clears the report table with Delete_rpt_invoice(0), and fills it with
        /// Insert_Data_In_RptInvoice(strId). It then prints SalesRegister.rpt directly or shows it
        /// in a preview, passing the machine id as the only filled item.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt = (dataGridView1.Rows.Count);
                string strParameter = "";
                string strFlag = "";
                List<long> IDs = new List<long>();

                DataGridViewRow objrow = new DataGridViewRow();
                // Stores the current row's index in intRow. When the grid has no current row,
                // CurrentRow is null and reading Index throws into the catch.
                objrow = dataGridView1.CurrentRow;
                this.intRow = objrow.Index;

                string strId = "";
                int cnt = 0;
                // Get_Selected_Invoices returns the id string and sets cnt through ref. The check
                // below depends on cnt, not on the string.
                strId = this.Get_Selected_Invoices(ref cnt);
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The old report rows are deleted before the new ones are inserted, so the report
                // shows only the current selection.
                int intRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                strParameter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                 intRet = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strId);

                 ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                 rptView.ReportName = "SalesRegister.rpt";
                 strFlag = "SalesRegister.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                // The report is told there are three parameter fields, but only Item[0] is set
                // here. The other entries of the ten-slot array stay null.
                rptView.ParameterFieldCount = 3;
                string[] Item = new string[10];
                Item[0] = Program.oGlobal.MacId.ToString();

                // When preview is off, the static MyDirect_PrintToPrinter prints without opening
                // the viewer, and rptView is never shown. When preview is on, the machine id goes
                // into the viewer's item[0] and the viewer opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFlag, Program.oGlobal.RptPath, 3, Item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                    rptView.Show();
                }
                // Ticks are cleared on both the print path and the preview path.
                int vc = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < vc; J++)
                {
                    dataGridView1[0, J].Value = 0;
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
        /// Refills the grid when the sales combo changes, but only while FilterFlag is "T".
        /// Otherwise the change is ignored.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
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
        /// Same FilterFlag "T" rule as the other combo handlers. The grid is reloaded with the new
        /// paid-type choice.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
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
        /// Reloads the grid on every text change, with no FilterFlag check. A city picked through
        /// the popup in txtCity_KeyDown therefore also triggers a reload.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {

                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key pressed in the city box opens the frmList popup. The popup lists the keywords
        /// that Program.ObjKeywordDL.FillList(2) returns, and the chosen item's text is copied into
        /// the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList lst = new ABM_6.MDI.frmList();
                lst.strKeyCode = "City";
                lst.Text = "City";
                lst.intKeyNo = 2;

                // Key values 65 to 90 are the letters A to Z. That letter is passed in as the
                // popup's starting input text, and other keys open the popup with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    lst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst1 = new List<ABM6_Item.Keyword>();
                lst1 = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lst2 = new List<AmisysItem>();
                for (int J = 0; J < lst1.Count; J++)
                {
                    // Each keyword becomes a popup item built from its key value and group number.
                    lst2.Add(new AmisysItem(lst1[J].KeyValue__Z_KeyValue, lst1[J].GrpNo__Z_GrpNo));
                }
                lst.Myitems = lst2;
                // The popup is placed 710 pixels right of and 30 pixels above the gbWork group
                // box, with a fixed size of 300 by 350.
                lst.X_Axis = this.gbWork.Location.X + 710;
                lst.Y_Axis = this.gbWork.Location.Y - 30;
                lst.W_Width = 300;
                lst.H_Height = 350;
                lst.ShowDialog();
                // If the popup leaves SelItem null, reading its Text throws and the catch reports
                // it.
                SelItem = lst.SelItem;
                this.txtCity.Text = SelItem.Text;
                // The sent Tab key moves focus off the city box once a value is chosen.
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
        /// Passes the amount-from box by ref to the shared decimal key filter.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same decimal key filter as the amount-from box, applied to the amount-to box.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters key presses for a decimal entry box. Digits (48 to 57) and backspace (8) are
        /// always accepted. A dot (46) is accepted only while the box has no dot yet, and every
        /// other key is rejected. For example, "12" accepts "." and becomes "12.", but a second "."
        /// is then blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The existing text decides whether another dot is allowed. This gives at most one
                // decimal point for typed input.
                if (t.Text.Contains("."))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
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

                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on every change to the transport text, with no FilterFlag check.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each ticked invoice, builds an SMS line (the customer's mobile number, a comma, then
        /// the message template filled with that invoice's values) and writes it to its own CSV
        /// file. Unlike the print methods, this loop does not check whether a row is visible.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt = (dataGridView1.Rows.Count);
                string SMS = "";
                int cnt = 0;
                // Collects the IM_Id of every ticked row into a comma-separated list and counts
                // them in cnt.
                for (int J = 0; J < Cnt; J++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, J].Value) == true)
                    {
                        long lngId = 0;
                        lngId = long.Parse(this.dataGridView1["IM_Id", J].Value.ToString());
                        SMS = SMS + lngId.ToString() + ",";
                        cnt = cnt + 1;
                    }
                }
                if (cnt > 0)
                {
                    SMS = SMS.Substring(0, SMS.Length - 1);
                }
                else
                {
                    // With nothing ticked the list stays empty. No query runs, no file is written
                    // and no success message appears.
                    SMS = "";
                }

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Lst = new List<ABM6_Invoice.Defination.Invoice>();
                if (SMS != "")
                {
                    // Returns the invoices for the listed ids and fills lstAcc through ref.
                    // lstAcc[J] is read for each Lst[J], so the accounts must come back in the
                    // same order and be at least as many as the invoices.
                    Lst = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, SMS);
                    for (int J = 0; J < Lst.Count; J++)
                    {
                        string strdefaultMsg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for each invoice from the SMS1 key of the SMS
                        // section in the company INI file. The built-in default is used when that
                        // key is absent.
                        string strOriginalMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", strdefaultMsg);
                        // The output line starts with the customer's first mobile number followed
                        // by a comma, which makes the number the first CSV field.
                        string strOriginalMsg1 = lstAcc[J].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        // Each pass of the loop below copies the text before the next "@" to the
                        // output, cuts the template at that "@", and takes the token up to the
                        // next space. Tokens are matched case-sensitively.
                        bool blnWord = strOriginalMsg.Contains("@");
                        int intWordSno = 0;
                        while (blnWord == true)
                        {
                            string strWord = "";
                            int pos1 = strOriginalMsg.IndexOf("@");
                            strWord = strOriginalMsg.Substring(0, pos1);
                            strOriginalMsg1 = strOriginalMsg1+ strWord;
                            strOriginalMsg = strOriginalMsg.Substring(pos1);
                            // A space after the token means more text follows. With no space, the
                            // token is the last word of the template and is handled in the else
                            // branch.
                            int pos = strOriginalMsg.IndexOf(" ");
                            if (pos > 0)
                            {
                                strWord = strOriginalMsg.Substring(0, pos);

                                // Known tokens are replaced by the invoice number, the invoice
                                // date, the bill amount or the company name, each followed by a
                                // space. An unknown token such as "@xyz" is copied as it is.
                                if (strWord == "@Invno")
                                {
                                    strOriginalMsg1 = strOriginalMsg1 + Lst[J].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    strOriginalMsg = strOriginalMsg.Substring(pos);
                                }
                                else if (strWord == "@Invdate")
                                {
                                    strOriginalMsg1 = strOriginalMsg1 + Lst[J].Date__IM_Date.ToShortDateString() + " ";
                                    strOriginalMsg = strOriginalMsg.Substring(pos);
                                }
                                else if (strWord == "@invamt")
                                {
                                    strOriginalMsg1 = strOriginalMsg1 + Lst[J].BillAmt__IM_BillAmt.ToString() + " ";
                                    strOriginalMsg = strOriginalMsg.Substring(pos);
                                }
                                else if (strWord == "@Cmpname")
                                {
                                    strOriginalMsg1 = strOriginalMsg1 + Program.CmpName.ToString() + " ";
                                    strOriginalMsg = strOriginalMsg.Substring(pos);
                                }
                                else
                                {
                                    strOriginalMsg1 = strOriginalMsg1 + strWord + " ";
                                    strOriginalMsg = strOriginalMsg.Substring(pos);
                                }

                                if (strOriginalMsg == "@Cmpname")
                                {
                                    strOriginalMsg = "";
                                    strOriginalMsg1 = strOriginalMsg1 + Program.CmpName.ToString() ;
                                }

                            }
                            else
                            {
                                // A final token that is exactly "@Cmpname" becomes the company
                                // name. Any other trailing text is copied as it is, and the
                                // template is then empty, which ends the loop. With the default
                                // template, the last pass gets " is Due " before the "@" and
                                // "@Cmpname" after it, so the company name ends the line.
                                if (strOriginalMsg == "@Cmpname")
                                {
                                    strOriginalMsg = "";
                                    strOriginalMsg1 = strOriginalMsg1 + Program.CmpName.ToString() ;
                                }
                                else
                                {
                                    strOriginalMsg1 = strOriginalMsg1 + strOriginalMsg;
                                    strOriginalMsg = "";
                                }
                            }
                            // The loop keeps going while the remaining template still holds an
                            // "@".
                            blnWord = strOriginalMsg.Contains("@");

                        }
                        // Appends any text left after the last token.
                        strOriginalMsg1 = strOriginalMsg1 + strOriginalMsg;
                        string strCurrFilePath = System.AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox subfolder is created only in the same pass that first creates
                        // the SMS folder.
                        if (Directory.Exists(strCurrFilePath + "\\SMS") == false)
                        {
                            Directory.CreateDirectory(strCurrFilePath + "\\SMS");

                            if (Directory.Exists(strCurrFilePath + "\\SMS\\Outbox") == false)
                            {
                                Directory.CreateDirectory(strCurrFilePath + "\\SMS\\Outbox");
                            }
                        }
                        // Builds a local-time stamp in the form yyyyMMdd_HHmmss. For example, a
                        // time of 9:07:03 gives the part "090703".
                        string strCurDateinFormat = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_"
                            + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name is the company code, the time stamp and the invoice
                        // number, so invoices written within the same second still get separate
                        // files. It is placed in the SMS folder under the application's base
                        // directory.
                        string strFileName = strCurrFilePath + "SMS\\" + Program.CmpCode.ToString() + "_" + strCurDateinFormat + "_" + Lst[J].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create replaces any existing file with the same name.
                        FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs);

                        sw.WriteLine(strOriginalMsg1);

                        // Closing the StreamWriter also closes the FileStream under it.
                        sw.Close();

                    }

                    // Shown once after all files are written.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The payment-days box accepts only digits and backspace, so no dot or minus can be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid when the cash/credit combo changes, but only while FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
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
        /// Filters keys for the invoice-number box. Digits and backspace are always accepted, and
        /// one "-" (45) is accepted while the text has none. For example, "12" accepts "-" and
        /// becomes "12-", after which only digits or backspace are accepted.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8)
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

                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && e.KeyChar != 8 && e.KeyChar != 45)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the detailed invoice list. The whole print is refused if any ticked visible row
        /// has "reference" in column 5. Otherwise the report table is cleared and refilled with
        /// Insert_Data_In_RptInvoice_Details. InvoiceListDetail.rpt is then printed or previewed
        /// with the machine id, as in the sales register.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int Cnt = (dataGridView1.Rows.Count);
                string strFlag = "";
                List<long> IDs = new List<long>();

                DataGridViewRow objrow = new DataGridViewRow();
                objrow = dataGridView1.CurrentRow;
                this.intRow = objrow.Index;

                string strId = "";
                int cnt = 0;
                // This check runs before any data is written. One "reference" row stops the print,
                // even when other ticked rows are valid.
                for (int J = 0; J < Cnt; J++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, J].Value) == true)
                    {
                        if (this.dataGridView1.Rows[J].Visible == true)
                        {
                            // The null check comes before ToString, so an empty cell is skipped
                            // instead of throwing. The match is exact and case-sensitive.
                            if ((this.dataGridView1[5, J].Value != null) && (this.dataGridView1[5, J].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                strId = this.Get_Selected_Invoices(ref cnt);
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intRet = 0;
                
                // Deletes the old report rows before inserting the details for the selected ids,
                // so earlier selections do not appear.
                intRet = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                intRet = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strId);

                ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                rptView.ReportName = "InvoiceListDetail.rpt";
                strFlag = "InvoiceListDetail.rpt";
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;

                string[] Item = new string[10];
                Item[0] = Program.oGlobal.MacId.ToString();

                // When preview is unchecked, the report goes straight to the printer through the
                // static call. When it is checked, the viewer opens.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFlag, Program.oGlobal.RptPath, 3, Item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                    rptView.Show();
                }
                // Clears all ticks and chkSelectAll after printing.
                int j = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < j; J++)
                {
                    dataGridView1[0, J].Value = 0;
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
        /// Prints the invoice details list through rptViewer parameters instead of the report
        /// table. It first applies the same "reference" check, then collects ticked visible ids
        /// like Print_CustDueList, and also sends the current year.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {

                string strId = "";
                int Cnt = (dataGridView1.Rows.Count) -1;

                // This check stops before the last row, because Cnt is the row count minus one.
                // The id collection below does cover every row.
                for (int J = 0; J < Cnt; J++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, J].Value) == true)
                    {
                        if (this.dataGridView1.Rows[J].Visible == true)
                        {
                            if ((this.dataGridView1[5, J].Value != null) && (this.dataGridView1[5, J].Value.ToString() == "reference"))
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                DateTime FDt = this.amisysPeriodL1.FromDate;
                DateTime TDt = this.amisysPeriodL1.ToDate;

                int cnt = 0;
                long[] invno = new long[(Cnt)];

                // Collects ticked visible rows into the comma-separated id list for the strIds1
                // parameter.
                for (int J = 0; J < dataGridView1.Rows.Count; J++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, J].Value) == true)
                    {
                        long lngId = 0;
                        if (dataGridView1.Rows[J].Visible == true)
                        {
                            lngId = long.Parse(this.dataGridView1["IM_Id", J].Value.ToString());
                            strId = strId + lngId.ToString() + ",";
                            invno[cnt] = lngId;
                            cnt = cnt + 1;
                        }
                    }
                }
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strId.Length > 0)
                {
                    strId = strId.Substring(0, strId.Length - 1);
                }

                string strHeader = "Y";

                if (this.ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                string strDays = "N";
                ABM_6.Reports.Master.rptViewer ObjFrmrptViewer = new ABM_6.Reports.Master.rptViewer();

                ObjFrmrptViewer.ReportName = "rptInvoiceDetailsList.rpt";
                string Header = "From :  " + FDt.ToShortDateString() + "   To :  " + TDt.ToShortDateString();
                ObjFrmrptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lnew = new List<AmisysItem>();
                lnew.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lnew.Add(new AmisysItem("strIds1", 0, strId, 0));
                lnew.Add(new AmisysItem("PymtDaysFlag", 0, strDays, 0));
                lnew.Add(new AmisysItem("OrderBy", 0, "D", 0));
                // CurrentYear is sent as the value of Program.CurrentYear.
                lnew.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lnew.Add(new AmisysItem("Header", 0, Header, 0));

                ObjFrmrptViewer.ParameterList = lnew;
                ObjFrmrptViewer.Show();
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < dataGridView1.Rows.Count; J++)
                {
                    dataGridView1[0, J].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// bound again to a full view of dt, which undoes any search result.
        /// Set_Color_CalculateTotal is then applied again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            if (txtSerch.Text.Length.Equals(0))
            {
                txtSerch.Text = "TYPE WHAT YOU LOOKING";
                DataView dview = new DataView(dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dview;
                Set_Color_CalculateTotal();
            }
        }

        /// <summary>
        /// Runs the grid search on dt with the box text, unless the text is exactly the lowercase
        /// string tested below. The comparison is case-sensitive.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }


        }

        /// <summary>
        /// Makes the grid editable only while the current cell is the tick column and not in the
        /// last row. Every other cell, and the last row's tick, stays read-only, so ticking rows is
        /// the only edit the grid allows.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // If the grid has no current cell, reading ColumnIndex throws and the catch
                // reports it.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;

                int Col = cell.ColumnIndex;
                int row = cell.RowIndex;

                if (Col == 0 && row != rc - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refills the grid when the user combo changes, but only while FilterFlag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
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
        /// Prints the agent-wise due list for ticked, visible rows. Rows whose column 1 background
        /// is LightYellow are left out. Only the id list and the HeaderVisible flag go to
        /// rptAgentWiseDueList.rpt.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                DateTime FDt = this.amisysPeriodL1.FromDate;
                DateTime TDt = this.amisysPeriodL1.ToDate;

                int Cnt = (dataGridView1.Rows.Count) - 1;

                int cnt = 0;
                long[] invno = new long[(Cnt)];
                string strId = "";

                for (int J = 0; J < dataGridView1.Rows.Count; J++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, J].Value) == true)
                    {
                        long lngId = 0;
                        // Compares the string forms of the two colours, so only a cell styled with
                        // Color.LightYellow is excluded. A ticked row with that colour is skipped
                        // silently and does not count toward cnt.
                        if (dataGridView1[1, J].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[J].Visible == true)
                            {
                                lngId = long.Parse(this.dataGridView1["IM_Id", J].Value.ToString());
                                invno[cnt] = lngId;
                                strId = strId + lngId.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }
                    }
                }
                if (cnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Because cnt > 0 here, the string ends with a comma, which is removed before it
                // is sent as strIds1.
                strId = strId.Substring(0, strId.Length - 1);
                string strHeader = "Y";

                if (this.ChkWithAddress.Checked == true)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                ABM_6.Reports.Master.rptViewer ObjFrmrptViewer = new ABM_6.Reports.Master.rptViewer();
                ObjFrmrptViewer.ReportName = "rptAgentWiseDueList.rpt";
                string Header = "From :  " + FDt.ToShortDateString() + "   To :  " + TDt.ToShortDateString();
                ObjFrmrptViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lnew = new List<AmisysItem>();
                lnew.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                lnew.Add(new AmisysItem("strIds1", 0, strId, 0));

                ObjFrmrptViewer.ParameterList = lnew;
                ObjFrmrptViewer.Show();
                // Clears every tick after the viewer opens, so the next print needs a fresh
                // selection.
                this.chkSelectAll.Checked = false;
                for (int J = 0; J < dataGridView1.Rows.Count; J++)
                {
                    dataGridView1[0, J].Value = 0;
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
