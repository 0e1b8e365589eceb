/*
 * Sends ticked invoices over WhatsApp and handles the invoice list form's filter and lookup
 * events. sendSMS_WhatsApp builds one text from the ticked grid rows of a single customer and
 * opens a WhatsApp Web link for each flagged contact number on objAcc. sendWhatsup collects the
 * ticked invoice ids, loads those invoices and their accounts through the data layer, and sends
 * one message per invoice through an API call. Every filter handler except txtState_TextChanged
 * reloads the grid through Fill_InviceGridView only while FilterFlag is "T". The KeyDown handlers
 * open a modal keyword picker and copy the chosen text back into the text box.
 */
#pragma warning disable 168
#pragma warning disable 108

namespace ABM_6.Forms.GInvoice
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Reflection;
    using System.Windows.Forms;
    using Weldano;
    using ABM_6.MDI;
    using ABM6_Account;
    using ABM6_Invoice;
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using ClassLibrary1;
    using Microsoft.VisualBasic;


    public partial class frmGInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Builds a single message from every ticked row, with column 0 of dataGridView1 as the
        /// tick box, and opens one browser link per qualifying contact. SMSDescription[0] must
        /// exist and SMSDescription[1] is optional. itemType[0] becomes the heading. Contact
        /// numbers come from objAcc and not from the rows. It returns false after sending or after
        /// a customer mismatch, and true when nothing is ticked or an exception is caught.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string strbody = "";
                string Custbody = "";
                bool blnResult = false;
                int intRowCount = dataGridView1.Rows.Count;
                int CustCount = 0;
                string CustId = "";
                for (int intRow = 0; intRow < intRowCount; intRow += 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        // The first ticked row fixes CustId. Any later ticked row with a different
                        // IM_CustId stops the method with an error before any link opens, so one
                        // message never mixes customers.
                        if (CustId == "")
                        {
                            CustId = dataGridView1["IM_CustId", intRow].Value.ToString();
                        }
                        if (CustId != dataGridView1["IM_CustId", intRow].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return blnResult;
                        }

                        var MsgVariables = new SmsVariable();

                        // Invoice number, customer reference and the three name columns are read
                        // only when the grid has them. The date, LR, amount and transport columns
                        // are read unconditionally, so a grid without them throws and ends in the
                        // catch block.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo") == true)
                        {
                            MsgVariables.InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo") == true)
                        {
                            MsgVariables.CustRefNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                        }
                        // Dates and the amount are parsed from the cell text, so an empty or
                        // malformed cell fails the conversion and lands in the catch block.
                        MsgVariables.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());

                        MsgVariables.LrNo = dataGridView1["IM_LRNo", intRow].Value.ToString();
                        MsgVariables.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", intRow].Value.ToString());
                        MsgVariables.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString());
                        MsgVariables.TransportName = dataGridView1["IM_Transport", intRow].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName") == true)
                        {
                            MsgVariables.CustName = dataGridView1["CustName", intRow].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("SuppName") == true)
                        {
                            MsgVariables.SuppName = dataGridView1["SuppName", intRow].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName") == true)
                        {
                            MsgVariables.AgentName = dataGridView1["AgentName", intRow].Value.ToString();
                        }


                        // Each ticked row appends its rendered template plus a blank line to
                        // Custbody. For example, two rows and two templates give four blocks,
                        // ordered row 1 template 0, row 1 template 1, row 2 template 0, row 2
                        // template 1.
                        strbody = SMSDescription[0];
                        Custbody += Weldano.sms.Create_Message_Invoice_Whatsapp(strbody, Program.CmpName, MsgVariables);
                        Custbody = Custbody + Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            strbody = SMSDescription[1];
                            Custbody += Weldano.sms.Create_Message_Invoice_Whatsapp(strbody, Program.CmpName, MsgVariables);
                            Custbody = Custbody + Environment.NewLine + Environment.NewLine;
                        }
                        CustCount++;
                    }
                }
                // CustCount counts ticked rows, not distinct customers; the check above already
                // limits them to one customer.
                if (CustCount > 0)
                {
                    string email_body = "";



                    // Text between asterisks shows as bold in WhatsApp, so the heading and footer
                    // appear bold.
                    string tmpStr1 = "*" + itemType[0] + "*";
                    email_body = tmpStr1 + Environment.NewLine + Environment.NewLine + Custbody;


                    string SmsFooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    // After wrapping, "F" becomes "*F*", which turns the footer off; "T" gives the
                    // company name; any other stored text is the footer itself.
                    SmsFooter = "*" + SmsFooter + "*"; 
                    if (SmsFooter != "*F*")
                    {
                        email_body = email_body + (SmsFooter == "*T*" ? "*" + Program.CmpName + "*" : SmsFooter);
                    }


                    // CRLF pairs become %0a so the line breaks survive inside the link's text
                    // parameter.
                    email_body = email_body.Replace("\r\n", "%0a");


                    string url1 = "";
                    int i = 0;
                    // Each of the three contacts opens its own link when its check flag is 'T' and
                    // its mobile is not empty. The stored number is prefixed with 91, and i counts
                    // the links opened.
                    if ((objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T') && (objAcc.AccDetails.CtMob1__AD_CtMob1 != ""))
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + email_body;
                        Process.Start(url1);
                        i++;
                    }

                    if ((objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T') && (objAcc.AccDetails.CtMob2__AD_CtMob2 != ""))
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + email_body;
                        Process.Start(url1);
                        i++;
                    }

                    if ((objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T') && (objAcc.AccDetails.CtMob3__AD_CtMob3 != ""))
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + email_body;
                        Process.Start(url1);
                        i++;
                    }

                    // If no contact qualified, the link is opened with no phone parameter, so no
                    // recipient is set.
                    if (i == 0)
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&text=" + email_body;
                        Process.Start(url1);
                    }

                }
                else
                {
                    // Nothing ticked: a notice is shown and the method returns true, the same
                    // value the catch block returns.
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;

                }

                return blnResult;
            }
            catch (Exception ex)
            {
                // The message carries the form name, the method name, the exception text and its
                // source; it is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; ;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        private void cmbItemCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbFilterByInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void button2_Click(object sender, EventArgs e)
        {


        }
        private void cmbinvoicetype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbCustomerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }

        private void gbWork1_Enter(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
            sendWhatsup();
        }
        /// <summary>
        /// Sends one message per ticked invoice to the WhatsApp number of that invoice's account.
        /// It uses a fixed template rather than configured descriptions, and there is no
        /// single-customer restriction. It returns false after the loop, and true when nothing is
        /// ticked or an exception is caught.
        /// </summary>
        public bool sendWhatsup()
        {
            try
            {
                bool result = false;
                int rowCount = dataGridView1.Rows.Count;
                string InvIds = "";
                int invCount = 0;
                int rowNo = 0;
                for (rowNo = 0; rowNo < rowCount; rowNo += 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, rowNo].Value))
                    {
                        long invId = 0;
                        invId = long.Parse(dataGridView1["IM_Id", rowNo].Value.ToString());
                        // Ids are joined with a trailing comma. For example, ticked ids 12 and 40
                        // give "12,40,", which the branch below trims to "12,40".
                        InvIds = InvIds + invId.ToString() + ",";
                        invCount++;
                    }
                }

                if (invCount > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    // Nothing ticked: the method reports it and leaves before any database call.
                    InvIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                List<Account> lstAcnct = new List<Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvIds != "")
                {
                    // The method fills lstAcnct through ref and returns the invoices. The loop
                    // reads lstAcnct with the invoice index, so the two lists must match one to
                    // one in the same order; a shorter account list throws inside the loop.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcnct, InvIds);

                    for (rowNo = 0; rowNo < lstInvoice.Count; rowNo += 1)
                    {
                        var MsgVariables = new SmsVariable();
                        MsgVariables.Prefix = lstInvoice[rowNo].Prefix__IM_Prefix;
                        MsgVariables.InvNo = lstInvoice[rowNo].InvNo__IM_InvNo;
                        MsgVariables.InvoiceNo = lstInvoice[rowNo].InvoiceNumber__IM_InvoiceNo;
                        MsgVariables.InvDate = lstInvoice[rowNo].Date__IM_Date;
                        MsgVariables.LrNo = lstInvoice[rowNo].LRNo__IM_LRNo;
                        MsgVariables.LrDate = lstInvoice[rowNo].LRDate__IM_LRDate;
                        MsgVariables.Amount = lstInvoice[rowNo].BillAmt__IM_BillAmt;
                        MsgVariables.TransportName = lstInvoice[rowNo].TransportName__IM_Transport;
                        MsgVariables.CustName = lstInvoice[rowNo].CustName;
                        MsgVariables.AgentName = lstInvoice[rowNo].AgentName;




                        // Invoices whose account has no WhatsApp number are skipped without any
                        // notice.
                        if (lstAcnct[rowNo].WhatsappNo__AM_WhatsappNo != null && lstAcnct[rowNo].WhatsappNo__AM_WhatsappNo.ToString() != "")
                        {
                            // The @ tokens are handed to Create_Message_Invoice together with
                            // MsgVariables, which holds the values read from this invoice.
                            string Smstype = "Dear @CustName ,Your material is dispatched by @trana transport on @LRDate. The L.R.No is @L.R.No. Your bill no @Invno.";
                            string MobileNo = lstAcnct[rowNo].WhatsappNo__AM_WhatsappNo.ToString();
                            string MsgNew= Weldano.sms.Create_Message_Invoice(Smstype, Program.CmpName, MsgVariables);
                            // Each message is sent immediately inside the loop, so an exception on
                            // one invoice stops the ones after it, but earlier sends stay done.
                            Program.ObjAccountDL.callWhatsAPP_api(MobileNo, MsgNew, "", "");
                        }
                      

                    }
                }



                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; ;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        private void cmbMSME_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void txtSalesType_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Opens a modal sale-type keyword picker, seeded with the pressed letter, and writes the
        /// chosen item into txtSalesType.
        /// </summary>
        private void txtSalesType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem alItem;
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "SaleType";
                objfrmList.Text = "SaleType";

                objfrmList.intKeyNo = 68;
                /*To show only values*/
                if (e.KeyValue >= (char)Keys.A)
                    if (e.KeyValue <= (char)Keys.Z)
                        objfrmList.InputText = e.KeyCode.ToString();
                // This check runs after the nested one and decides InputText. A key from A to Z
                // passes its name, so pressing S gives "S"; any other key, Return included, sets
                // it to "".
                if ((Convert.ToInt32(e.KeyCode) >= (char)Keys.A) && (Convert.ToInt32(e.KeyCode) <= (char)Keys.Z))
                {
                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }

                /*fill in keyword list*/
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<AmisysItem> itemList = new List<AmisysItem>();
                // Each keyword becomes a picker item built from its KeyValue text and its GrpNo.
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    itemList.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue,
                                                        lstKeyword[i].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = itemList;
                // The picker is placed relative to gbWork and txtTransport, with a fixed size of
                // 320 by 350.
                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                // Only Return sets EnterKeyPressed to true; any other key sets it to false.
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();

                // SelItem is read after the dialog closes and before Dispose. If it is null,
                // reading Text throws and the catch block reports it.
                alItem = objfrmList.SelItem;
                objfrmList.Dispose();

                // Setting Text fires txtSalesType_TextChanged, which reloads the grid when
                // FilterFlag is "T".
                txtSalesType.Text = alItem.Text;


                // Moves focus to the next control, as a Tab press would.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; ;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Same picker flow for states. Here InputText is set only when a letter key is pressed,
        /// and the picker is placed from gbWork with a width of 300.
        /// </summary>
        private void txtState_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem alItem;
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "State";
                objfrmList.Text = "State";

                objfrmList.intKeyNo = 1;
                /*To show only values*/
                if (e.KeyValue >= (char)Keys.A)
                    if (e.KeyValue <= (char)Keys.Z)
                        objfrmList.InputText = e.KeyCode.ToString();

                /*fill in keyword list*/
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<AmisysItem> itemList = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    itemList.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue,
                                                        lstKeyword[i].GrpNo__Z_GrpNo));
                }

                objfrmList.Myitems = itemList;
                objfrmList.X_Axis = gbWork.Location.X + 710;
                objfrmList.Y_Axis = gbWork.Location.Y - 30;
                objfrmList.W_Width = 300;
                objfrmList.H_Height = 350;


                objfrmList.ShowDialog();

                alItem = objfrmList.SelItem;

                // Assigning the text fires txtState_TextChanged, which reloads the grid.
                txtState.Text = alItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; ;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Unlike the other filter handlers, this one reloads the grid regardless of FilterFlag,
        /// including when txtState_KeyDown assigns a picked state.
        /// </summary>
        private void txtState_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// The button caption follows the checkbox: "WhatsApp" when checked and "&amp;Print"
        /// otherwise, where &amp; makes P the access key.
        /// </summary>
        private void chkwhatsappnew_CheckedChanged(object sender, EventArgs e)
        {
            btnPrintNew.Text = "&Print";
            if (chkwhatsappnew.Checked)
            {
                btnPrintNew.Text = "WhatsApp";
            }
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
