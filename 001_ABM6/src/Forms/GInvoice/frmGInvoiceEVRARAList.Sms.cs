/*
 * Event handlers of the invoice list form cover four jobs: building the due-list report, filtering
 * the invoice grid, restricting keys typed into the filter boxes, and sending SMS or WhatsApp
 * messages for the invoices ticked in the grid. The grid is the shared input: column 0 holds the
 * tick and the "IM_Id", "IM_CustId" and "IM_RcvdChallan" columns supply keys for the data-layer
 * calls. The SMS path runs from btnSMSSeviceNew_Click, which asks frmsmsNew for templates, through
 * sendSMS, which turns ticked rows into invoice and account lists, to Send_Message, which sends
 * one text and logs it to a CSV file. btnSendSMS_Click is a separate path that fills an INI
 * template itself and only writes CSV files. The fields LogMessage, FilterFlag, GvId, intRow and
 * objAcc are shared with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.IO;
using ABM_6.MDI;
using System.Reflection;
using System.Linq;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceEVRARAList : Form
    {
        /// <summary>
        /// Builds the agent or customer due-list report: it first calls the report-table delete,
        /// then inserts due data for the chosen account and period, then opens the Crystal viewer
        /// on that data.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string filter = "";
                long Id = 0;
                int a;
                // The delete with argument 0 runs before the insert below, so each click rebuilds
                // the report data in this order.
                a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" selects the customer filter "C" with the customer
                // picker's SelId; any other text, including an empty combo, uses "A" with the
                // agent picker's SelId.
                if (cmbFilter.Text == "Customer")
                {
                    filter = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    filter = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, filter, amPeriod.FromDate, amPeriod.ToDate);

                // The viewer opens "AgentDueList.rpt" from the global report folder; only the
                // first parameter slot is filled, with the machine id as a string.
                ABM_6.Reports.Master.rptViewerCustomer rc = new ABM_6.Reports.Master.rptViewerCustomer();
                rc.ReportName = "AgentDueList.rpt";
                rc.ReportPath = Program.oGlobal.RptPath; ;
                rc.ParameterFieldCount = 3;
                rc.item[0] = Program.oGlobal.MacId.ToString();
                rc.Show();
                

            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it in a message
                // box and writes it to the exception log; most handlers below end with this same
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text reloads the grid, including the change made by the city
        /// picker in txtCity_KeyDown.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Any key pressed in the city box opens a modal city list filled from the keyword table,
        /// then copies the chosen item's text into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmsItem;
                frmList objList = new frmList();
                objList.strKeyCode = "City";
                objList.Text = "City";
                objList.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z key codes, so pressing "C" opens the list
                // with "C" as its start text; digits, arrows and other keys open it with no start
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstAMItem = new List<ABM6_Item.Keyword>();
                // Keyword group 2 matches intKeyNo 2 set above; each keyword becomes an AmisysItem
                // built from its key value and group number.
                lstAMItem = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstAMItem.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstAMItem[i].KeyValue__Z_KeyValue, lstAMItem[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstItem;
                // The list is placed 710 pixels right of and 30 pixels above the gbWork group box,
                // at 300 by 350 pixels.
                objList.X_Axis = this.gbWork.Location.X + 710;
                objList.Y_Axis = this.gbWork.Location.Y - 30;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();
                // Setting txtCity.Text raises txtCity_TextChanged, which refreshes the grid; the
                // TAB sent afterwards moves focus to the next control.
                objAmsItem = objList.SelItem;
                txtCity.Text = objAmsItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount boxes share KeyPressValidation, so they accept the same keys.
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
        /// Lets through only digits 0 to 9 (codes 48 to 57), backspace (code 8) and a single
        /// decimal point; any other key is marked handled so it never reaches the text box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the text already in the box: with "12" a "." is accepted, but
                // with "12.5" a second "." is rejected.
                if (t.Text.Contains("."))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change to the transport text reloads the grid.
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

        /// <summary>
        /// Writes one CSV file per ticked invoice containing the mobile number and an SMS text
        /// filled from the company INI template; nothing is sent from here.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int c = dataGridView1.Rows.Count;
                string strIm_idList = "";
                int intCnt = 0;
                // Collects the IM_Id of every ticked row into a comma list; ticking rows with ids
                // 5 and 9 gives "5,9," before the trim below.
                for (int i = 0; i < c; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ImId = 0;
                        ImId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIm_idList += ImId.ToString() + ",";
                        intCnt++;
                    }
                }
                if (intCnt > 0)
                {
                    // Removes the trailing comma, turning "5,9," into "5,9"; with nothing ticked
                    // the list stays empty and the method ends with no message.
                    strIm_idList = strIm_idList.Substring(0, strIm_idList.Length - 1);
                }
                else
                {
                    strIm_idList = "";
                }
                List<ABM6_Account.Account> ACCList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InmstList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIm_idList != "")
                {
                    // The invoice list is returned and ACCList is filled through ref; the loop
                    // indexes both with the same i, so it relies on them having equal length and
                    // matching order.
                    InmstList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ACCList, strIm_idList);

                    for (int i = 0; i < InmstList.Count; i++)
                    {
                        // This built-in text is used when the SMS1 key of the SMS section is
                        // absent from the company INI file.
                        string Desc = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string StrDesc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", Desc);
                        // The line starts with the account's first mobile number and a comma, so
                        // the file holds "number,text".
                        string str1 = ACCList[i].AccDetails.Mobile1__AD_Mobile1 + ",";
                        bool flag = StrDesc.Contains("@");

                        // Each pass appends the literal text up to the next '@', then one token;
                        // the loop ends when no '@' is left, and the text after the last token is
                        // added below. A template with no '@' is written as it stands.
                        for (int j = 0; flag; j++)
                        {
                            string s_frst;
                            int ss;
                            int sss;
                            s_frst = "";
                            // Example with "Bill @Invno is Due @Cmpname": the first pass appends
                            // "Bill " and leaves "@Invno is Due @Cmpname"; the token "@Invno"
                            // appends the invoice number and a space, leaving " is Due @Cmpname".
                            ss = StrDesc.IndexOf("@");
                            s_frst = StrDesc.Substring(0, ss);
                            str1 += s_frst;
                            StrDesc = StrDesc.Substring(ss);

                            // A token is read up to the next space or to the end of the template.
                            // Only "@Cmpname" is matched when it is the very last text of the
                            // template; any other unknown token is copied as it stands.
                            sss = StrDesc.IndexOf(" ");
                            // With no space left, the token runs to the end of the template, so a
                            // final "@Cmpname" becomes the whole remaining text.
                            if (sss < 0) sss = StrDesc.Length;
                            if (sss > 0)
                            {
                                s_frst = StrDesc.Substring(0, sss);
                                if (s_frst == "@Invno")
                                {
                                    str1 += InmstList[i].InvoiceNumber__IM_InvoiceNo + " ";
                                    StrDesc = StrDesc.Substring(sss);
                                }
                                else if (s_frst == "@Invdate")
                                {
                                    str1 += InmstList[i].Date__IM_Date.ToShortDateString() + " ";
                                    StrDesc = StrDesc.Substring(sss);
                                }
                                else if (s_frst == "@invamt")
                                {
                                    str1 += InmstList[i].BillAmt__IM_BillAmt + " ";
                                    StrDesc = StrDesc.Substring(sss);
                                }
                                else if (StrDesc != "@Cmpname")
                                {
                                    str1 += s_frst;
                                    StrDesc = StrDesc.Substring(sss);
                                }
                                // Continuing the example, the second pass appends " is Due " and
                                // leaves "@Cmpname", which adds the company name and empties the
                                // text, so the loop stops. The result is "number,Bill 123  is Due
                                // name", where the space added after the invoice number and the
                                // template's own space both remain.
                                if (StrDesc == "@Cmpname")
                                {
                                    StrDesc = "";
                                    str1 += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (StrDesc == "@Cmpname")
                                {
                                    StrDesc = "";
                                    str1 += Program.CmpName.ToString();
                                }
                            }
                            flag = StrDesc.Contains("@");
                        }
                        // Appends whatever literal text follows the last token, or the whole
                        // template when it had no "@".
                        str1 += StrDesc;

                        string strDir;

                        strDir = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is only checked when the SMS folder itself was
                        // missing.
                        if (!Directory.Exists(strDir + "\\SMS"))
                        {
                            Directory.CreateDirectory(strDir + "\\SMS");
                            if (!Directory.Exists(strDir + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(strDir + "\\SMS\\Outbox");
                            }
                        }

                        string strCsvDate;
                        string strCsvPassFileName;
                        FileStream objFs;
                        StreamWriter objSw;

                        // The timestamp has the form yyyyMMdd_HHmmss, built from separate reads of
                        // DateTime.Now.
                        strCsvDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                                 DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The file name joins the company code, the timestamp and the invoice
                        // number; FileMode.Create replaces an existing file of the same name, so
                        // writing the same invoice twice within one second keeps only the last
                        // text.
                        strCsvPassFileName = strDir + "SMS\\" + Program.CmpCode + "_" + strCsvDate + "_" + InmstList[i].InvNo__IM_InvNo + ".csv";
                        objFs = new FileStream(strCsvPassFileName, FileMode.Create, FileAccess.Write);
                        objSw = new StreamWriter(objFs);

                        objSw.WriteLine(str1);
                        objSw.Close();

                    }
                    // Shown once after every ticked invoice has been written, and only when at
                    // least one row was ticked.
                    MessageBox.Show("Success......");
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
        /// Sets the print options for the chosen print type: "Without rate" is always ticked, "With
        /// address" is cleared for Challan, Transport and Packing Slip and ticked for
        /// acknowledgements and any other type.
        /// </summary>
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkWithOutrate.Checked = true;

            if (cmbPrintList.Text == "Challan")
            {
                ChkWithAddress.Checked = false;
                
                // Challan and Packing Slip make the "Without rate" box visible; no branch here
                // hides it again.
                chkWithOutrate.Visible = true;
            }
            else if (cmbPrintList.Text == "Transport")
            {
                ChkWithAddress.Checked = false;
                
            }
            else if (cmbPrintList.Text == "Ackn.Receipt" || cmbPrintList.Text == "Aknowledgement")
            {
                ChkWithAddress.Checked = true;
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                ChkWithAddress.Checked = false;
                
                chkWithOutrate.Visible = true;
            }
            else if (cmbPrintList.Text == "Transport")
            {
                ChkWithAddress.Checked = false;
                
            }
            else
            {
                ChkWithAddress.Checked = true;
            }
        }

        /// <summary>
        /// The payment-days box accepts only digits and backspace, with no decimal point.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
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
        /// The grid reloads only while FilterFlag holds "T"; with any other value the selection
        /// change is ignored.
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

        /// <summary>
        /// Sends the template SMSDesc for every ticked invoice: strFlag "A" reads agent accounts,
        /// any other flag reads customer accounts, and "S" sends only to the firm's own mobile
        /// number. Returns true when the caller should stop (no row ticked, no number, or an
        /// exception) and false otherwise.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {

                bool Retsms = false;

                int c = dataGridView1.Rows.Count;
                string strIm_idList = "";
                int intCnt = 0;
                for (int i = 0; i < c; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ImId = 0;
                        ImId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIm_idList += ImId.ToString() + ",";
                        intCnt++;
                    }
                }
                // With nothing ticked, a prompt is shown and true is returned, so
                // btnSMSSeviceNew_Click stops sending the remaining templates.
                if (intCnt > 0)
                {
                    strIm_idList = strIm_idList.Substring(0, strIm_idList.Length - 1);
                }
                else
                {
                    strIm_idList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                List<ABM6_Account.Account> ACCList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InmstList = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIm_idList != "")
                {
                    if (strFlag == "A")
                    {
                        InmstList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ACCList, strIm_idList);
                    }
                    else
                    {
                        InmstList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ACCList, strIm_idList);
                    }

                    for (int i = 0; i < InmstList.Count; i++)
                    {


                        // str1 only decides whether a number exists. It starts as the firm's own
                        // number, is replaced by contact mobile 1 when present and has mobiles 2
                        // to 5 appended, so the test passes whenever the own number is set; the
                        // real numbers are read again below.
                        string str1 = Program.oGlobal.SelfMobileNo;
                        if (strFlag != "S")
                        {
                            if (ACCList[i].AccDetails.CtMob1__AD_CtMob1 != null && ACCList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                str1 = ACCList[i].AccDetails.CtMob1__AD_CtMob1.ToString() ;
                            }
                            if (ACCList[i].AccDetails.CtMob2__AD_CtMob2 != null && ACCList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                str1 +=  ACCList[i].AccDetails.CtMob2__AD_CtMob2.ToString() ;
                            }
                            if (ACCList[i].AccDetails.CtMob3__AD_CtMob3 != null && ACCList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                str1 +=  ACCList[i].AccDetails.CtMob3__AD_CtMob3.ToString() ;
                            }
                            if (ACCList[i].AccDetails.CtMob4__AD_CtMob4 != null && ACCList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                str1 +=  ACCList[i].AccDetails.CtMob4__AD_CtMob4.ToString() ;
                            }
                            if (ACCList[i].AccDetails.CtMob5__AD_CtMob5 != null && ACCList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                str1 +=  ACCList[i].AccDetails.CtMob5__AD_CtMob5.ToString() ;
                            }
                        }
                        // An empty result stops the whole run at this invoice, and the invoices
                        // after it get no message.
                        if (str1 == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter Number First");
                            Retsms = true;
                            return true;
                        }

                        // The invoice fields the message template can draw on are copied into one
                        // SmsVariable, which is shared by every number sent for this invoice.
                        SmsVariable clsVariable = new SmsVariable();


                        clsVariable.Prefix = InmstList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = InmstList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = InmstList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = InmstList[i].Date__IM_Date;
                        clsVariable.LrNo = InmstList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = InmstList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = InmstList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = InmstList[i].TransportName__IM_Transport;
                        clsVariable.CustName = InmstList[i].CustName;
                        clsVariable.AgentName = InmstList[i].AgentName;

                        // For customer and agent runs, one message goes to each non-empty contact
                        // mobile, up to five per invoice; for "S" one message goes to the own
                        // number.
                        if (strFlag != "S")
                        {
                            if (ACCList[i].AccDetails.CtMob1__AD_CtMob1 != null && ACCList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                str1 = ACCList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, str1, InmstList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (ACCList[i].AccDetails.CtMob2__AD_CtMob2 != null && ACCList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                str1 = ACCList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, str1, InmstList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (ACCList[i].AccDetails.CtMob3__AD_CtMob3 != null && ACCList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                str1 = ACCList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, str1, InmstList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (ACCList[i].AccDetails.CtMob4__AD_CtMob4 != null && ACCList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                str1 = ACCList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, str1, InmstList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (ACCList[i].AccDetails.CtMob5__AD_CtMob5 != null && ACCList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                str1 = ACCList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, str1, InmstList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        else
                            Send_Message(SMSDesc, str1, InmstList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                }
                return Retsms;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }
        /// <summary>
        /// Fills the template through sms.Create_Message_Invoice with the company name and the
        /// invoice fields, sends it through the gateway with the stored SMS user id and password,
        /// and logs it only when the gateway answers exactly "OK".
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string str = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string outMessage = "";
            outMessage = sms.SendSMS_GateWay_New(Number, str, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // For any other gateway answer nothing is written and nothing is shown to the user.
            if (outMessage == "OK")
            {
                string strDir;

                strDir = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strDir + "\\SMS"))
                {
                    Directory.CreateDirectory(strDir + "\\SMS");
                }
                if (!Directory.Exists(strDir + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strDir + "\\SMS\\Outbox");
                }

                string strCsvDate;
                string strCsvPassFileName;
                FileStream objFs;
                StreamWriter objSw;

                strCsvDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" +
                                 DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The log file name holds the company code, the timestamp and the invoice number
                // but not the phone number, so with FileMode.Create two numbers logged for one
                // invoice within the same second leave only the last line.
                strCsvPassFileName = strDir + "SMS\\Outbox\\" + Program.CmpCode + "_" + strCsvDate + "_" + InvNo + ".csv";
                objFs = new FileStream(strCsvPassFileName, FileMode.Create, FileAccess.Write);
                objSw = new StreamWriter(objFs);

                // Each log file holds one line of the form "number,message".
                str = Number + "," + str;

                objSw.WriteLine(str);
                objSw.Close();
            }
        }

        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked row, then sends each customer,
        /// agent and self template it returns through sendSMS, or hands the templates to the
        /// WhatsApp path when the chosen type is not 1.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                // A current row without an IM_Id ends the click before the dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                Invoice.frmsmsNew frmsms = new Invoice.frmsmsNew();
                bool Retsms = false;
                long CustMstId = 0;
                

                // The scan stops before the last grid row and breaks at the first ticked row, so
                // only that row's customer id goes to the dialog; with nothing ticked CustMstId
                // stays 0.
                for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (CustMstId==0)
                        {
                            CustMstId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString()) ;
                            break;
                        }
                    }
                  
                }

                frmsms.CustId=CustMstId;
                frmsms.ShowDialog();
                objAcc = frmsms.ObjAcc;
                // Each id array is paired by index with its template array (Item with
                // SMSDescription, ItemA with the agent texts, ItemS with the self texts); the
                // first sendSMS that returns true ends the click, and "OK" appears only after
                // every template was sent.
                if (1 == frmsms.ReturnSMSType)
                {
                    string[] Id = frmsms.Item;
                    string[] IdS = frmsms.ItemS;
                    string[] IdA = frmsms.ItemA;
                    string[] str = frmsms.SMSDescription;
                    string[] strSelf = frmsms.SMSDescriptionSelf;
                    string[] strAgent = frmsms.SMSAgentDescriptionAgent;

                    if (Id != null && Id.Length > 0)
                    {
                        for (int i = 0; i < Id.Length; i++)
                        {
                            Retsms = sendSMS(str[i], "C");
                            if (Retsms == true)
                                return;
                        }
                    }
                    if (IdA != null && IdA.Length > 0)
                    {
                        for (int i = 0; i < IdA.Length; i++)
                        {
                            Retsms = sendSMS(strAgent[i], "A");
                            if (Retsms == true)
                                return;
                        }
                    }
                    if (IdS != null && IdS.Length > 0)
                    {
                        for (int i = 0; i < IdS.Length; i++)
                        {
                            Retsms = sendSMS(strSelf[i], "S");
                            if (Retsms == true)
                                return;
                        }
                    }
                    MessageBox.Show("OK");
                }
                else
                {
                    // Any return type other than 1 passes the whole template and id arrays to
                    // sendSMS_WhatsApp in one call, for customers only.
                    string[] Id = frmsms.Item;
                    string[] str = frmsms.SMSDescription;
                    if (str != null && str.Length > 0)
                    {
                        Retsms = sendSMS_WhatsApp(str, Id, "C");
                        if (Retsms == true)
                            return;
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
        /// Like the cash/credit combo, this reloads the grid only while FilterFlag holds "T".
        /// </summary>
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
        /// Saves the received-challan value of one invoice, then refreshes the grid and resets GvId
        /// to 0.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int i, cntRec = 0;

                // When CurrentRowFlag is "T" the invoice comes from the ticked rows, and exactly
                // one must be ticked; zero or several clear every tick, show a warning and return
                // focus to the grid.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cntRec, ref GvId);
                    if (cntRec > 1 || cntRec == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {

                    if (dataGridView1.CurrentRow == null) return;

                    // Otherwise the current row is used, except the grid's last row, which ends
                    // the click without saving.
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

                // The challan value is read from the IM_RcvdChallan cell of the row held in
                // intRow.
                string strChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();


                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strChallan);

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
        /// The invoice-number box accepts digits, backspace and one "-", which is refused once the
        /// text already contains a "-".
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the tooltip text each time the mouse hovers over the agent commission button.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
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
