/*
 * Drives the printing, delivery-name update, SMS and WhatsApp actions of an invoice order list
 * form. Each action reads the check box in column 0 of dataGridView1 and collects the IM_Id values
 * of the ticked rows into a comma-separated string. Printing hands that string and a set of named
 * parameters to a report viewer. SMS sending hands it to the invoice data layer, which returns
 * invoices and matching accounts whose mobile numbers each get a gateway message. The WhatsApp
 * path builds one text from the ticked rows' own cells and opens a web link for each flagged
 * mobile of the account held in objAcc, so btnSMSSeviceNew_Click must set objAcc from its dialog
 * first; the SMS methods return true to tell their caller to stop sending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using ABM6_Reference;
using ABM6_Voucher;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderList : Form
    {
        #region "Printing Functions"
        /// <summary>
        /// Prints or e-mails the report chosen in cmbPrintList for the ticked, visible rows. A
        /// ticked row whose column 5 is null or holds "reference" stops the whole print with a
        /// message, even when other ticked rows are fine. The ids go to the report as one string,
        /// so rows with ids 12 and 15 give "12,15,", which is trimmed to "12,15".
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The loop stops one short of Rows.Count, so the last grid row is never examined.
            int val = dataGridView1.Rows.Count - 1;
            int count = 0;
            List<long> Idlist = new List<long>();

            string str = "";
            for (int int_Index = 0; int_Index < val; int_Index++)
            {
                long invoiceid = 0;
                if (Convert.ToBoolean(dataGridView1[0, int_Index].Value))
                {
                    if (dataGridView1.Rows[int_Index].Visible == true)
                    {
                        if (dataGridView1[5, int_Index].Value != null && dataGridView1[5, int_Index].Value.ToString() != "reference")
                        {
                            // IM_Id must hold a whole number; anything else makes long.Parse
                            // throw, and nothing in this method catches it.
                            invoiceid = long.Parse(dataGridView1["IM_Id", int_Index].Value.ToString());
                            str = str + invoiceid.ToString() + ",";
                            count = count + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                }
            }

            // count only includes rows that passed both checks; when it is zero the user is told
            // and nothing is printed.
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Removes the trailing comma left by the loop; count > 0 means at least one "id,"
                // piece was added, so the string is never empty here.
                str = str.Substring(0, str.Length - 1);
                string PrintAddress = "N";

                // PrintAddress becomes the HeaderVisible report parameter: "Y" when ChkWithAddress
                // is ticked, otherwise "N".
                if (ChkWithAddress.Checked)
                {
                    PrintAddress = "Y";

                }
                else
                {
                    PrintAddress = "N";
                }

                // Defaults set before the choice below: the plain delivery challan report and
                // header, which "Challan" keeps unchanged.
                string Header = "D E L I V E R Y  C H A L L A N";
                Reports.Master.rptViewer obj = new Reports.Master.rptViewer();
                obj.ReportName = "DeliveryChallanReport.Rpt";

                // Each print type picks a report file and a header; any text not listed keeps
                // DeliveryChallanReport.Rpt but takes the packing slip header from the final else.
                if (cmbPrintList.Text == "Challan")
                {
                    Header = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    obj.ReportName = "DeliveryChallanReportDouble.Rpt";
                    Header = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    obj.ReportName = "rptHasteChallan.Rpt";
                    Header = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    obj.ReportName = "rptPackingSlipDouble.Rpt";
                    Header = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    obj.ReportName = "rptPackingSlipTriplicate.Rpt";
                    Header = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    obj.ReportName = "rptInvoiceChallan.Rpt";
                    Header = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    obj.ReportName = "rptTransportEwaybill.Rpt";
                    Header = "T R A N S P O R T  S L I P";
                }
                else
                {
                    Header = "P A C K I N G   S L I P";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                // "Transport" is tested after the chain above, so it first falls to the final else
                // and gets the packing slip header, and then only its report name is replaced with
                // rptTransportCopy.Rpt.
                if (cmbPrintList.Text == "Transport")
                {
                    obj.ReportName = "rptTransportCopy.Rpt";
                }
                // With preview off, DirectPrint is set to "T"; with preview on, the property keeps
                // whatever value the viewer starts with.
                if (chkPrintPreview.Checked == false)
                {
                    obj.DirectPrint = "T";
                }

                // Reads MaxCounter1 from the ChallanList section of the company INI file, falling
                // back to "20" when it is missing, and passes it to the report as DMFactor.
                String stmax1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // Place is city, comma, state, hyphen, pincode; for example city A, state B and
                // pincode 123 give "A,B-123".
                string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                // The report receives these values by name; strIds1 carries the trimmed id list
                // and HeaderVisible carries the Y/N flag from above.
                List<AmisysItem> myparameter = new List<AmisysItem>
                {
                    new AmisysItem("HeaderVisible", 0, PrintAddress, 0),
                    new AmisysItem("FooterName", 0, Program.CmpName, 0),
                    new AmisysItem("DMFactor", 0, stmax1, 0),
                    new AmisysItem("Header", 0, Header, 0),
                    new AmisysItem("strIds1", 0, (str), 0),
                   new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0),
                   new AmisysItem("strGSTNo", 0,Program.oGlobal.GSTNo,0),
                   new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0),
                   new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0),
                   new AmisysItem("Place", 0, Place, 0),
                   new AmisysItem("State", 0, "Gujarat", 0),
                   new AmisysItem("StateCode", 0, "24", 0)
                };
                obj.ParameterList = myparameter;
                // With e-mail ticked, the viewer is given MailId and run through Load_Function
                // without being shown; otherwise it opens as a window.
                if (chkEmail.Checked == true)
                {
                    obj.blnmail = true;
                    obj.ToEmail = MailId;
                    obj.Load_Function();
                }
                else
                {
                    obj.Show();
                }


            }
        }
        #endregion


        #region "sms functions"

        /// <summary>
        /// Sends one SMS template to the mobile numbers of the accounts behind the ticked rows.
        /// strFlag "C" looks up accounts by customer; any other value, including "S", uses the
        /// agent lookup. Returns true when the caller should stop: nothing ticked, an account with
        /// no mobile, or an exception. Returns false after every returned invoice has been
        /// processed.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnSMSServicenotactive = false;
                // Unlike the print loop, this one covers every row and ignores Visible, so ticked
                // rows hidden by a filter are included.
                int val = dataGridView1.Rows.Count;
                string str = "";
                int count = 0;
                for (int int_Index = 0; int_Index < val; int_Index++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, int_Index].Value))
                    {
                        long invoiceid = 0;
                        invoiceid = long.Parse(dataGridView1["IM_Id", int_Index].Value.ToString());
                        str = str + invoiceid.ToString() + ",";
                        count = count + 1;
                    }
                }
                if (count > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning true makes btnSMSSeviceNew_Click skip its remaining templates.
                    return true;
                }

                List<ABM6_Account.Account> ac = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> ai = new List<ABM6_Invoice.Defination.Invoice>();
                // Always true at this point, because an empty selection has already returned.
                if (str != "")
                {
                    if (strFlag == "C")
                    {
                        // The lookup fills ac through ref and returns the invoices. The loop below
                        // reads ac[Row] with the same index as ai[Row], so both lists must line up
                        // entry for entry and ac must have at least ai.Count entries.
                        ai = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref ac, str);
                    }
                    else
                    {
                        ai = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref ac, str);
                    }

                    for (int Row = 0; Row < ai.Count; Row++)
                    {
                        // The five mobile fields are joined only to test whether any of them is
                        // filled; the joined text is never sent.
                        string PhoneNumber = "";
                        if (ac[Row].AccDetails.CtMob1__AD_CtMob1 != null && ac[Row].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            PhoneNumber = ac[Row].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (ac[Row].AccDetails.CtMob2__AD_CtMob2 != null && ac[Row].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            PhoneNumber = PhoneNumber + ac[Row].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (ac[Row].AccDetails.CtMob3__AD_CtMob3 != null && ac[Row].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            PhoneNumber = PhoneNumber + ac[Row].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (ac[Row].AccDetails.CtMob4__AD_CtMob4 != null && ac[Row].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            PhoneNumber = PhoneNumber + ac[Row].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (ac[Row].AccDetails.CtMob5__AD_CtMob5 != null && ac[Row].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            PhoneNumber = PhoneNumber + ac[Row].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One account with no mobile stops sending for this invoice and every
                        // later one, while messages already sent for earlier invoices stay sent.
                        if (PhoneNumber == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            blnSMSServicenotactive = true;
                            return true;
                        }


                        // The template variables are filled once per invoice and reused for each
                        // of its numbers.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = ai[Row].Prefix__IM_Prefix;
                        clsVariable.InvNo = ai[Row].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = ai[Row].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = ai[Row].Date__IM_Date;
                        clsVariable.LrNo = ai[Row].LRNo__IM_LRNo;
                        clsVariable.LrDate = ai[Row].LRDate__IM_LRDate;
                        clsVariable.Amount = ai[Row].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = ai[Row].TransportName__IM_Transport;
                        clsVariable.CustName = ai[Row].CustName;
                        clsVariable.AgentName = ai[Row].AgentName;

                        // Each filled mobile field gets its own message, so an account with three
                        // numbers gets three sends and up to three outbox files.
                        if (ac[Row].AccDetails.CtMob1__AD_CtMob1 != null && ac[Row].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            PhoneNumber = ac[Row].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, PhoneNumber, ai[Row].InvNo__IM_InvNo.ToString(), clsVariable);
                        }

                        if (ac[Row].AccDetails.CtMob2__AD_CtMob2 != null && ac[Row].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            PhoneNumber = ac[Row].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, PhoneNumber, ai[Row].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ac[Row].AccDetails.CtMob3__AD_CtMob3 != null && ac[Row].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            PhoneNumber = ac[Row].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, PhoneNumber, ai[Row].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ac[Row].AccDetails.CtMob4__AD_CtMob4 != null && ac[Row].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            PhoneNumber = ac[Row].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, PhoneNumber, ai[Row].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (ac[Row].AccDetails.CtMob5__AD_CtMob5 != null && ac[Row].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            PhoneNumber = ac[Row].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, PhoneNumber, ai[Row].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }


                }
                // Reaching here means every invoice was handled, and the flag is still false.
                return blnSMSServicenotactive;
            }
            catch (Exception Ex)
            {
                // The error text joins the form name, method name, message and source; it is shown
                // and written to the exception log, and returning true stops the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        /// <summary>
        /// Builds the message text from the template, company name and invoice variables and sends
        /// it through the gateway with the stored SMS credentials. An outbox record is written only
        /// when the gateway answers exactly "OK"; any other reply leaves no trace here.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            string str = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string retVal = "";
            retVal = sms.SendSMS_GateWay_New(Number, str, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (retVal == "OK")
            {
                string strfile;
                string strFolderPath = AppDomain.CurrentDomain.BaseDirectory;

                // Creates the SMS and SMS\Outbox folders under the application base directory the
                // first time they are needed.
                if (!System.IO.Directory.Exists((strFolderPath + "\\SMS")))
                {
                    System.IO.Directory.CreateDirectory(strFolderPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists((strFolderPath + "\\SMS\\Outbox")))
                {
                    System.IO.Directory.CreateDirectory(strFolderPath + "\\SMS\\Outbox");
                }

                // The timestamp has the form yyyyMMdd_HHmmss, with month, day, hour, minute and
                // second padded to two digits.
                strfile = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // File names combine company code, timestamp and invoice number. Two sends for the
                // same invoice in the same second therefore produce the same name, and
                // FileMode.Create replaces the earlier file.
                string strpath = strFolderPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strfile + "_" + InvNo + ".csv";

                System.IO.FileStream fs = new System.IO.FileStream(strpath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                // The record holds the number and the template description, not the expanded
                // message text.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                // Closing the writer flushes the line and also closes the underlying FileStream.
                m_streamWriter.Close();
            }
        }




        #endregion

        #region"Button/chk/Cmb Events"
        /// <summary>
        /// Sends SMS or WhatsApp messages for the ticked rows, using templates picked in frmsmsNew.
        /// The dialog is given the customer of the first ticked row and returns an account in
        /// ObjAcc, which is stored in objAcc for sendSMS_WhatsApp.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow drv = new DataGridViewRow();
                drv = dataGridView1.CurrentRow;
                // Nothing happens unless the current row has an IM_Id. With no current row, drv is
                // null, and the resulting exception is caught and logged below.
                intRow = drv.Index;

                if (dataGridView1["IM_Id", intRow].Value == null)
                { return; }

                long Customerid = 0;

                // Only the first ticked row's IM_CustId is taken, and break leaves the loop as
                // soon as it is found; Customerid stays 0 when nothing is ticked.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (Customerid == 0)
                        {
                            Customerid = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                Invoice.frmsmsNew frmsms = new Invoice.frmsmsNew();
                bool blnBack = false;

                frmsms.CustId = Customerid;
                frmsms.ShowDialog();

                objAcc = frmsms.ObjAcc;

                // ReturnSMSType 1 means gateway SMS; any other value goes to the WhatsApp branch.
                if (1 == frmsms.ReturnSMSType)
                {
                    string[] stritemc = frmsms.Item;
                    string[] stritems = frmsms.ItemS;
                    string[] stritema = frmsms.ItemA;
                    string[] strdes = frmsms.SMSDescription;
                    string[] strdess = frmsms.SMSDescriptionSelf;
                    string[] strdesa = frmsms.SMSAgentDescriptionAgent;

                    // Customer templates are sent first, then agent, then the S set. Each Item
                    // array sets the count, so the matching description array must be at least as
                    // long or indexing throws.
                    if (stritemc != null && stritemc.Length > 0)
                    {
                        for (int j = 0; j < stritemc.Length; j++)
                        {
                            blnBack = sendSMS(strdes[j], "C");
                            // Any true result, such as a missing mobile, stops all remaining sends
                            // and skips the final "OK".
                            if (blnBack)
                            {
                                return;
                            }
                        }
                    }

                    if (stritema != null && stritema.Length > 0)
                    {
                        for (int j = 0; j < stritema.Length; j++)
                        {
                            blnBack = sendSMS(strdesa[j], "A");
                            if (blnBack)
                            {
                                return;
                            }
                        }

                    }

                    if (stritems != null && stritems.Length > 0)
                    {
                        for (int j = 0; j < stritems.Length; j++)
                        {
                            blnBack = sendSMS(strdess[j], "S");
                            if (blnBack)
                            {

                                return;
                            }
                        }
                    }

                    // Shown only when every loop ran to its end.
                    MessageBox.Show("OK");
                }
                else
                {
                    // For WhatsApp, all selected customer descriptions go in one call; that method
                    // uses only the first two descriptions, and the first Item becomes the
                    // heading.
                    string[] stritemc = frmsms.Item;
                    string[] strdes = frmsms.SMSDescription;
                    if (strdes != null && strdes.Length > 0)
                    {
                        // This call needs the objAcc set from the dialog above to find the
                        // numbers.
                        blnBack = sendSMS_WhatsApp(strdes, stritemc, "C");
                        if (blnBack)
                        {
                            return;
                        }
                    }
                }



            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on a filter change, but only while FilterFlag is "T".
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")//user from Invoice list User Control....
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Follows the same rule as the local/outstation filter: the grid is refilled only while
        /// FilterFlag is "T".
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")//user from Invoice list User Control....
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// The print button's caption follows this box, matching the e-mail choice that
        /// Print_DelivaryChallan_Double reads from chkEmail.
        /// </summary>
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked == true)
            {
                btnPrintNew.Text = "E-Mail";
            }
            else
            { btnPrintNew.Text = "&Print"; }
        }

        /// <summary>
        /// Any key in the field opens a pick list filled from keyword list 101 and writes the
        /// chosen item into the field.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList objfrmList = new MDI.frmList();
                objfrmList.strKeyCode = "DeliveryBy";
                objfrmList.Text = "DeliveryBy";
                objfrmList.intKeyNo = 101;


                // Key values 65 to 90 are Keys.A to Keys.Z, so a letter key seeds the list's
                // search text with that letter. The next statement repeats the test and also
                // clears the text for any other key, so it decides the final value.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) objfrmList.InputText = e.KeyCode.ToString();

                if ((Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90))
                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                else objfrmList.InputText = "";

                //*************** Now Fill List **********
                List<ABM6_Item.Keyword> Keyword = new List<ABM6_Item.Keyword>();
                Keyword = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<AmisysItem> strItem = new List<AmisysItem>();

                for (int i = 0; i < Keyword.Count; i++)
                {
                    strItem.Add(new AmisysItem(Keyword[i].KeyValue__Z_KeyValue, Keyword[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = strItem;
                // Places and sizes the popup relative to gbWork and txtTransport.
                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                // Enter is flagged so the list can react to it as soon as it opens.
                if (e.KeyCode == Keys.Return) objfrmList.EnterKeyPressed = true;
                else objfrmList.EnterKeyPressed = false;
                objfrmList.ShowDialog();
                AmisysItem obj;
                obj = objfrmList.SelItem;
                // SelItem must not be null; reading Text from null throws, and that lands in the
                // catch below.
                txtDeliveryBy.Text = obj.Text;
                // Tab moves focus on to the next control once a choice is made.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Collects the ticked, visible rows across the whole grid and opens frmUpdateDeliveryName
        /// with their ids as a comma list, such as "7,9".
        /// </summary>
        private void btndelivery_Click(object sender, EventArgs e)
        {
            string str = "";
            int count = 0;
            for (int int_Index = 0; int_Index < dataGridView1.Rows.Count; int_Index++)
            {
                if (Convert.ToBoolean(dataGridView1[0, int_Index].Value))
                {
                    long invoiceid = 0;
                    if (dataGridView1.Rows[int_Index].Visible == true)
                    {
                        invoiceid = long.Parse(dataGridView1["IM_Id", int_Index].Value.ToString());
                        str = str + invoiceid.ToString() + ",";
                        count = count + 1;
                    }
                }
            }
            if (count > 0)
            {
                str = str.Substring(0, str.Length - 1);
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }



            Invoice.frmUpdateDeliveryName frm = new Invoice.frmUpdateDeliveryName();
            frm.ItemId = str.ToString();
            // The dialog is modal, so the grid refresh and GvId reset below run only after it
            // closes.
            frm.ShowDialog();

            Fill_InviceGridView();
            // GvId is cleared after the refill, so no earlier grid row id carries over.
            GvId = 0;

        }

        /// <summary>
        /// Builds one WhatsApp text for the ticked rows of a single customer and opens it in the
        /// WhatsApp web page for each flagged mobile of objAcc. Values come straight from the grid
        /// cells, so IM_Date, IM_LRNo, IM_LRDate, IM_BillAmt and IM_Transport must exist and hold
        /// convertible values on every ticked row. Returns true when nothing is ticked or on an
        /// exception, and false otherwise, including when customers are mixed.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string valSMS = "";
                string msg = "";
                bool blnBack = false;

                int val = dataGridView1.Rows.Count;
                int countSelected = 0; string CustomerId = "";
                for (int int_Index = 0; int_Index < val; int_Index++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, int_Index].Value))
                    {
                        // The first ticked row fixes CustomerId; a later ticked row with a
                        // different customer stops with an error before any link is opened.
                        if (CustomerId == "") { CustomerId = dataGridView1["IM_CustId", int_Index].Value.ToString(); }
                        if (CustomerId != dataGridView1["IM_CustId", int_Index].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // blnBack is still false here, so the caller does not treat this as a
                            // stop.
                            return blnBack;
                        }


                        SmsVariable clsVariable = new SmsVariable();

                        // Optional columns are copied only when the grid has them, so the same
                        // code serves grids with customer, supplier or agent columns.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        { clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", int_Index].Value.ToString(); }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        { clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", int_Index].Value.ToString(); }    
                       
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", int_Index].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", int_Index].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", int_Index].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", int_Index].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", int_Index].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        { clsVariable.CustName = dataGridView1["CustName", int_Index].Value.ToString(); }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        { clsVariable.SuppName = dataGridView1["SuppName", int_Index].Value.ToString(); }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        { clsVariable.AgentName = dataGridView1["AgentName", int_Index].Value.ToString(); }
                                              
                        // Each ticked row adds the first template, and the second one when given,
                        // each followed by a blank line; for example, two rows and two templates
                        // give four blocks.
                        valSMS = SMSDescription[0];
                        msg += sms.Create_Message_Invoice_Whatsapp(valSMS, Program.CmpName, clsVariable);
                        msg = msg + System.Environment.NewLine + System.Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            valSMS = SMSDescription[1];
                            msg += sms.Create_Message_Invoice_Whatsapp(valSMS, Program.CmpName, clsVariable);
                            msg = msg + System.Environment.NewLine + System.Environment.NewLine;
                        }
                        countSelected += 1;
                    }
                }

                if (countSelected > 0)
                {
                    string str = "";
                    // The first item type, wrapped in asterisks so WhatsApp shows it in bold,
                    // heads the text.
                    string sitemType = "*" + itemType[0] + "*";
                    str = sitemType + System.Environment.NewLine + System.Environment.NewLine + msg;

                    //for checking amicompanyfooter from Ini
                    string strCompanyFooter = "";

                    // When the key is missing the result is "T", which appends the company name.
                    // Only the value "F" turns the footer off.
                    strCompanyFooter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");

                    if (strCompanyFooter != "F")
                    {
                        // A footer value other than "T" or "F" is used as written; for example
                        // "Thanks" appends "*Thanks*".
                        str = str + "*" + (strCompanyFooter == "T" ? Program.CmpName : strCompanyFooter) + "*";
                    }
                    // URL-encodes the text and turns each CR/LF line break into %0a, so the text
                    // and its line breaks survive inside the URL's text parameter.
                    str = Uri.EscapeDataString(str).Replace("%0D%0A", "%0a");

                    string sUrl = "";

                    int intcountNumber = 0;

                    // Up to three mobiles are used, each only when its check flag is 'T' and its
                    // number is filled; each one opens a separate link through the shell.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        // The number follows a fixed prefix in the phone parameter, and the
                        // encoded text goes in the text parameter.
                        sUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + str;
                        System.Diagnostics.Process.Start(sUrl);
                        intcountNumber += 1;
                    }

                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        sUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + str;
                        System.Diagnostics.Process.Start(sUrl);
                        intcountNumber += 1;
                    }

                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        sUrl = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + str;
                        System.Diagnostics.Process.Start(sUrl);
                        intcountNumber += 1;
                    }

                    // With no usable number, the link opens without a phone parameter.
                    if (intcountNumber == 0)
                    {
                        sUrl = "https://web.whatsapp.com/send/?app_absent=1&text=" + str;
                        System.Diagnostics.Process.Start(sUrl);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }


                // false here means the text was opened.
                return blnBack;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets the base Form
        /// clean up.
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
