/*
 * Handles actions on the retail invoice list grid: toggling a bill's manual-clear flag, re-reading
 * one changed invoice into the bound table, printing challans or packing slips for the checked
 * rows, and sending invoice texts by SMS gateway or through WhatsApp Web links. Most actions start
 * from the checked first column of dataGridView1, collect IM_Id or IM_CustId values from those
 * rows, and hand them to Program.ObjInvoiceDL, the sms helper or rptViewer. Form fields carry
 * state between methods: GvId and intRow name the row being changed for Update_FillGV, dt is the
 * bound table, and objAcc holds the account picked in frmsmsNew. btnSMSSeviceNew_Click must assign
 * objAcc before sendSMS_WhatsApp runs, because that method reads its phone numbers and check
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM_6.MDI;
using CrystalDecisions.CrystalReports.Engine;
using Excel=Microsoft.Office.Interop.Excel;
using ABM_6.Reports.Master;
using ClassLibrary1;
using ABM_6.Forms.Invoice;
using ABM6_Account;
using ABM6_Item;
using System.Diagnostics;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList1 : Form
    {
        /// <summary>
        /// Switches the current row's IM_RMClear between "T" and "F" after a Yes/No prompt, then
        /// refreshes only that invoice in the grid.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                // The last grid row is ignored here, as it is in the print loop and the SMS dialog
                // loop, which both stop one row short.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }

                intRow = dataGridView1.CurrentRow.Index;
                // GvId stays set until after Update_FillGV so that the refresh can fetch and
                // replace just this invoice.
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());


                // Colours are compared as Color.ToString text, so only the named LightYellow
                // matches. A colour built from the same ARGB values gives different text and is
                // not blocked.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // A null or empty cell counts as "F" for both IM_RMClear and Flag.
                string _RMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    _RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string _Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    _Flag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // A row already flagged "C" without the manual flag is refused. A row with
                // IM_RMClear "T" always goes to the unclear branch, whatever its Flag is.
                if (_Flag == "C" && _RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                // Any IM_RMClear value other than "T" takes the clear branch below.
                if (_RMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // With an id of zero or less, nothing is written and no message
                            // appears, but the grid is still refreshed at the end.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            // Answering No only writes a log line; the refresh after the switch
                            // still runs.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }

                }
                else
                {

                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }

                // Runs after either answer, so even a refused change re-reads the row. If an
                // exception is thrown first, GvId keeps the current id.
                Update_FillGV();
                GvId = 0;
                return;
            }
            catch (Exception err)
            {
                // Each handler in this form reports an error the same way: it shows the method
                // name, message and source, and writes the same text to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// The period picker is visible only while checkBox1 is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }

        /// <summary>
        /// Re-reads the invoice named by GvId under the current ObjInvoiceFilter, swaps it into dt
        /// in place of the old row, re-sorts dt, rebinds the grid and recolours it.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            // If the read returns no row, dt is left as it is and only the sort, rebind and
            // recolour run.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_Retail(ref dt1, ObjInvoiceFilter, GvId);

            if (dt1.Rows.Count > 0)
            {
                DataRow[] dtRow;
                // IM_Id is matched as quoted text, and only the first match is removed.
                dtRow = this.dt.Select("IM_Id='" + GvId + "'");

                int i = dt.Rows.IndexOf(dtRow[0]);
                this.dt.Rows.RemoveAt(i);

                // ImportRow adds the fresh row at the end of dt, which is why the sort below is
                // needed to put it back in date order.
                this.dt.ImportRow(dt1.Rows[0]);
            }

            // DataView.ToTable builds a new table, so this.dt becomes a new instance sorted by
            // IM_date and then IM_InvoiceNo, and the grid is bound to that new table.
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            this.dt = dv.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Row colours and totals are applied again after rebinding, because the grid rebuilds
            // its rows from the new DataSource.
            this.Set_Color_CalculateTotal();
        }

      
        /// <summary>
        /// The filter combo reloads the list only while FilterFlag is "T"; changes made while it
        /// holds any other value do nothing.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

      
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }       

        
     

        /// <summary>
        /// The handler only runs Set_Color_CalculateTotal again after the user clicks a column
        /// header.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {


            this.Set_Color_CalculateTotal();
        }


        #region    "PRINT THROUGH SERVER REPORT"

      

        /// <summary>
        /// Collects the ids of the checked, visible rows, excluding the last row, and chooses a
        /// report file and caption from cmbPrintList. It then opens rptViewer with the ids and
        /// header settings as named parameters.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int cnt = dataGridView1.Rows.Count - 1;
            int cntI = 0;
            List<long> li = new List<long>();
            string strIds1="";
            for (int i = 0; i < cnt; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A checked row whose column 5 is null or holds "reference" stops the
                        // whole print with a warning, even if other checked rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds1 = strIds1 + Id.ToString() + ",";
                            cntI = cntI + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

            }
            if (cntI == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Example: ids 12 and 15 give "12,15," and then "12,15". This is reached only when
            // cntI is above zero, so the string is never empty here.
            strIds1 = strIds1.Substring(0, strIds1.Length - 1);

            string strwithaddress = "N";
            if (ChkWithAddress.Checked == true)
                strwithaddress = "Y";
            else
                strwithaddress = "N";
            string strCap = "D E L I V E R Y  C H A L L A N";

            rptViewer obj = new rptViewer();
            obj.ReportName = "DeliveryChallanReport.Rpt";
            // "Challan" keeps DeliveryChallanReport, "Challan-Double" and "Challan Trasport"
            // switch the report file, and any other text keeps the default report with the
            // packing-slip caption.
            if (cmbPrintList.Text == "Challan")
                strCap = "D E L I V E R Y  C H A L L A N";
            else if (cmbPrintList.Text == "Challan-Double")
            {
                obj.ReportName = "DeliveryChallanReportDouble.Rpt";
                strCap = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                obj.ReportName = "rptHasteChallan.Rpt";
                strCap = "D E L I V E R Y  C H A L L A N";
            }
            else
                strCap = "P A C K I N G   S L I P";

            obj.ReportPath = Program.oGlobal.RptPath;
            // This check comes after the chain above, so "Transport" switches to rptTransportCopy
            // while keeping the packing-slip caption set in the final else.
            if (cmbPrintList.Text == "Transport")
            {
                obj.ReportName = "rptTransportCopy.Rpt";
            }
            // DirectPrint is set to "T" only when preview is off; otherwise rptViewer keeps its
            // own default.
            if (!chkPrintPreview.Checked)
            {
                obj.DirectPrint = "T";
            }

            
            // MaxCounter1 is read from the ChallanList section of the company INI, with "20" when
            // it is absent, and is passed as the DMFactor parameter.
            string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ad = new List<AmisysItem>();
            // HeaderVisible carries "Y" or "N" from ChkWithAddress, and strIds1 carries the
            // comma-separated id list.
            ad.Add(new AmisysItem("HeaderVisible",0,strwithaddress , 0));
            ad.Add(new AmisysItem("FooterName" , 0 , Program.CmpName , 0));
            ad.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));          
            ad.Add(new AmisysItem("Header" , 0 , strCap , 0));
            ad.Add(new AmisysItem("strIds1",0,strIds1,0));           
            obj.ParameterList = ad;
            obj.Show();
        }

        #endregion

        #region====SMS=================
       
        /// <summary>
        /// Returns true to tell the caller to stop: nothing is checked, an account has no mobile
        /// number, or an exception occurred. It returns false after sending. It collects the
        /// checked IM_Id values, loads the invoices with their customer or agent accounts, and
        /// sends one SMS for each filled mobile slot.
        /// </summary>
        public bool  sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool _return = false;
                int cnt = dataGridView1.Rows.Count;
                string SelItems = "";
                int z = 0;
                // Unlike the print loop, this one includes the last grid row and does not check
                // row visibility.
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        SelItems = SelItems + Id.ToString() + ",";
                        z++;
                    }
                }
                if (z > 0)
                { SelItems = SelItems.Substring(0, SelItems.Length - 1); }
                else
                {
                    SelItems = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }



                List<ABM6_Account.Account> oAL = new List<ABM6_Account.Account>();

                List<ABM6_Invoice.Defination.Invoice> oIL = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelItems != "")
                {
                    // Only "C" uses the customer lookup; every other flag, including "S" from the
                    // SMS button, uses the agent lookup.
                    if (strFlag == "C")  //send to customer
                        oIL = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAL, SelItems);
                    else   //send to agents
                        oIL = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref oAL, SelItems);

                    // oIL[i] is paired with oAL[i], so the account list must follow the invoice
                    // list's order and be at least as long.
                    for (int i = 0; i < oIL.Count; i++)
                    {
                        string MoniliNo = "";
                        // This first pass joins all five slots only to test whether any number
                        // exists; the joined text is never sent.
                        if (oAL[i].AccDetails.CtMob1__AD_CtMob1 != null && oAL[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MoniliNo = oAL[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (oAL[i].AccDetails.CtMob2__AD_CtMob2 != null && oAL[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            MoniliNo = MoniliNo + oAL[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (oAL[i].AccDetails.CtMob3__AD_CtMob3 != null && oAL[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            MoniliNo = MoniliNo + oAL[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (oAL[i].AccDetails.CtMob4__AD_CtMob4 != null && oAL[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            MoniliNo = MoniliNo + oAL[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (oAL[i].AccDetails.CtMob5__AD_CtMob5 != null && oAL[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            MoniliNo = MoniliNo + oAL[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One account with no number stops the whole run, while invoices earlier
                        // in the list have already been sent.
                        if (MoniliNo == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            _return = true;
                            return true;
                        }


                        // SmsVariable carries the invoice fields that sms.Create_Message_Invoice
                        // places into the template.
                        SmsVariable ObjSms = new SmsVariable();
                        ObjSms.Prefix = oIL[i].Prefix__IM_Prefix;
                        ObjSms.InvNo = oIL[i].InvNo__IM_InvNo;
                        ObjSms.InvoiceNo = oIL[i].InvoiceNumber__IM_InvoiceNo;
                        ObjSms.InvDate = oIL[i].Date__IM_Date;
                        ObjSms.LrNo = oIL[i].LRNo__IM_LRNo;
                        ObjSms.LrDate = oIL[i].LRDate__IM_LRDate;
                        ObjSms.Amount = oIL[i].BillAmt__IM_BillAmt;
                        ObjSms.TransportName = oIL[i].TransportName__IM_Transport;
                        ObjSms.CustName = oIL[i].CustName;
                        ObjSms.AgentName = oIL[i].AgentName;

                        // This second pass sends to each filled slot separately, so an account
                        // with three numbers gets three texts and three outbox lines.
                        if (oAL[i].AccDetails.CtMob1__AD_CtMob1 != null && oAL[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            MoniliNo = oAL[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, MoniliNo, oIL[i].InvNo__IM_InvNo.ToString(), ObjSms);
                        }
                        if (oAL[i].AccDetails.CtMob2__AD_CtMob2 != null && oAL[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            MoniliNo = oAL[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, MoniliNo, oIL[i].InvNo__IM_InvNo.ToString(), ObjSms);
                        }
                        if (oAL[i].AccDetails.CtMob3__AD_CtMob3 != null && oAL[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            MoniliNo = oAL[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, MoniliNo, oIL[i].InvNo__IM_InvNo.ToString(), ObjSms);
                        }
                        if (oAL[i].AccDetails.CtMob4__AD_CtMob4 != null && oAL[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            MoniliNo = oAL[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, MoniliNo, oIL[i].InvNo__IM_InvNo.ToString(), ObjSms);
                        }
                        if (oAL[i].AccDetails.CtMob5__AD_CtMob5 != null && oAL[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            MoniliNo = oAL[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, MoniliNo, oIL[i].InvNo__IM_InvNo.ToString(), ObjSms);
                        }
                    }
                }
                // Reaching this point means every invoice was processed, so this returns false and
                // the caller goes on to its next template.
                return _return;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An error also returns true, which makes the caller's loops stop.
                return true;
            }
        }

        
        /// <summary>
        /// Builds the message from the template, company name and invoice fields, then sends it
        /// through the gateway with the global SMS user id and password. Only an "OK" reply is
        /// recorded, as a line in a CSV file under SMS\Outbox in the application base directory;
        /// any other reply is dropped with no message or log.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {

            string MSG = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strErr = "";
            strErr = sms.SendSMS_GateWay_New(Number, MSG, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (strErr == "OK")
            {
                string _BasePath = AppDomain.CurrentDomain.BaseDirectory;
                // The SMS and Outbox folders are created on first use and checked again on every
                // send.
                if (!System.IO.Directory.Exists(_BasePath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(_BasePath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(_BasePath + "\\SMS\\Outbox"))
                { System.IO.Directory.CreateDirectory(_BasePath + "\\SMS\\Outbox"); }
                string _FileDat1, fullpath;
                // The timestamp is to the second, e.g. 20240105_143207. Two texts for the same
                // invoice sent within one second, such as to two numbers, share a file name, and
                // FileMode.Append adds the later line to that file.
                _FileDat1 = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is the company code, the timestamp and InvNo joined by
                // underscores, with a .csv extension.
                fullpath = _BasePath + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + _FileDat1 + "_" + InvNo + ".csv";

                // FileMode.Append creates the file if it does not exist, or adds to the end of an
                // existing one.
                System.IO.FileStream fs = new System.IO.FileStream(fullpath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.StreamWriter m_streamWriter = new System.IO.StreamWriter(fs);
                // One CSV line per send: the number, then the template text as passed in, not the
                // expanded message.
                Desc = Number + "," + Desc;
                m_streamWriter.WriteLine(Desc);
                // Closing the StreamWriter also closes the FileStream beneath it.
                m_streamWriter.Close();
            }
           
        }


        #endregion


        /// <summary>
        /// Opens frmsmsNew for the customer of the first checked row. It then sends SMS texts per
        /// chosen template to customers, agents and self, or builds one WhatsApp message, depending
        /// on ReturnSMSType.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;
                intRow = Row.Index;
                // The current row must carry an IM_Id; otherwise the button does nothing.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }

                string[] ItemT;
                string[] Items;
                string[] ItemsA;
                string[] SMSDesc;
                string[] SMSDescSelf;
                string[] SMSAgentDesc;
                frmsmsNew obj = new frmsmsNew();
                bool returnValue = false;
                long lcustId = 0;
                // The break keeps only the first checked row's IM_CustId. If no row is checked,
                // the dialog gets CustId 0.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if(lcustId==0)
                        {
                            lcustId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                obj.CustId = lcustId;
                obj.ShowDialog();
                // objAcc is kept in a form field because sendSMS_WhatsApp reads its numbers and
                // check flags, so this assignment must happen before that call.
                objAcc = obj.ObjAcc;
                // A ReturnSMSType of 1 takes the SMS path; any other value takes the WhatsApp
                // branch.
                if (1 == obj.ReturnSMSType)
                {
                    Items = obj.Item;
                    ItemT = obj.ItemS;
                    ItemsA = obj.ItemA;
                    SMSDesc = obj.SMSDescription;
                    SMSDescSelf = obj.SMSDescriptionSelf;
                    SMSAgentDesc = obj.SMSAgentDescriptionAgent;
                    if (Items != null && Items.Length > 0)
                    {
                        // Each selected template sends again to all checked invoices. SMSDesc is
                        // indexed in step with Items, so it must be at least as long. The first
                        // true result ends the handler and skips the agent and self sends.
                        for (int k = 0; k < Items.Length; k++)
                        {
                            returnValue = sendSMS(SMSDesc[k], "C");
                            if (returnValue == true)
                            {
                                return;
                            }
                        }
                    }

                    if (ItemsA != null && ItemsA.Length > 0)
                    {
                        for (int k = 0; k < ItemsA.Length; k++)
                        {
                            returnValue = sendSMS(SMSAgentDesc[k], "A");
                            if (returnValue == true)
                            {
                                return;
                            }
                        }
                    }
                    // Self texts pass "S", which sendSMS sends through the agent lookup.
                    if (ItemT != null && ItemT.Length > 0)
                    {
                        for (int k = 0; k < ItemT.Length; k++)
                        {
                            returnValue = sendSMS(SMSDescSelf[k], "S");
                            if (returnValue == true)
                            {
                                return;
                            }
                        }
                    }

                    // "OK" appears only when every sendSMS call returned false.
                    MessageBox.Show("OK");
                }
                else
                {
                    Items = obj.Item;
                    SMSDesc = obj.SMSDescription;
                    if (SMSDesc != null && SMSDesc.Length > 0)
                    {
                        // WhatsApp uses the whole description array in one call, and Items
                        // supplies the heading.
                        returnValue = sendSMS_WhatsApp(SMSDesc, Items, "C");
                        if (returnValue == true)
                        {
                            return;
                        }
                    }
                }
                       
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key in the payment-type box opens keyword list 25 ("PaymentType") and puts the
        /// chosen item's text into the box, then moves focus with a Tab.
        /// </summary>
        private void txtpymtType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem ai;
                frmList obj = new frmList();
                obj.strKeyCode = "PaymentType";
                obj.intKeyNo = 25;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    // A letter key seeds the list's search text, so pressing C passes "C". Other
                    // keys open the list with no seed.
                    obj.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oKL = new List<ABM6_Item.Keyword>();
                oKL = Program.ObjKeywordDL.FillList(obj.intKeyNo);
                List<AmisysItem> ai1 = new List<AmisysItem>();
                for (int i = 0; i < oKL.Count; i++)
                {
                    ai1.Add(new AmisysItem(oKL[i].KeyValue__Z_KeyValue, oKL[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = ai1;


                // The list window is placed relative to gbWork and given a fixed size of 330 by
                // 350.
                obj.X_Axis = gbWork.Location.X + 160;
                obj.Y_Axis = gbWork.Location.Y - 95;
                obj.W_Width = 330;
                obj.H_Height = 350;

                obj.ShowDialog();
                ai = obj.SelItem;
                // Setting Text fires txtpymtType_TextChanged, which reloads the grid.
                txtpymtType.Text = ai.Text;
                SendKeys.Send("{TAB}");
                return;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the combo handlers, this reloads the list whatever FilterFlag holds.
        /// </summary>
        private void txtpymtType_TextChanged(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }


        /// <summary>
        /// Builds one text covering every checked row of a single customer from the grid's own
        /// cells, adds a bold heading and an optional footer, and URL-encodes it. It then opens a
        /// WhatsApp Web link for each checked number on objAcc, or a link with no phone if none
        /// qualifies.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string SMSDescription1 = "";
                string strMsg = "";
                bool _return = false;
                int cnt = dataGridView1.Rows.Count;
                int z = 0;
                string CustId = "";
                for (int i = 0; i < cnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The first checked row fixes the customer. A row for another customer
                        // aborts with a warning and returns false before any link is opened.
                        if (CustId == "")
                            CustId = dataGridView1["IM_CustId", i].Value.ToString();
                        if(CustId!= dataGridView1["IM_CustId", i].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return _return;
                        }
                        SmsVariable ObjSms = new SmsVariable();
                        // InvoiceNo, CustRefNo, CustName, SuppName and AgentName are read only
                        // when their columns exist; the date, LR, amount and transport columns
                        // must be present.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            ObjSms.InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            ObjSms.CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                        }
                        // Dates and the amount are parsed from cell text, so an empty IM_LRDate
                        // makes Convert.ToDateTime throw, and the method ends in the catch with
                        // true.
                        ObjSms.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        ObjSms.LrNo= dataGridView1["IM_LRNo", i].Value.ToString();
                        ObjSms.LrDate =Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                        ObjSms.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        ObjSms.TransportName = dataGridView1["IM_Transport", i].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            ObjSms.CustName = dataGridView1["CustName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            ObjSms.SuppName = dataGridView1["SuppName", i].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            ObjSms.AgentName = dataGridView1["AgentName", i].Value.ToString();
                        }
                        // Only the first two templates are used. Each invoice adds one or two
                        // expanded blocks, each followed by a blank line.
                        SMSDescription1 = SMSDescription[0];
                        strMsg = strMsg + sms.Create_Message_Invoice_Whatsapp(SMSDescription1, Program.CmpName, ObjSms);
                        strMsg = strMsg + Environment.NewLine+Environment.NewLine;
                        if (SMSDescription.Length > 1)
                        {
                            SMSDescription1 = SMSDescription[1];
                            strMsg = strMsg + sms.Create_Message_Invoice_Whatsapp(SMSDescription1, Program.CmpName, ObjSms);
                            strMsg = strMsg + Environment.NewLine + Environment.NewLine;
                        }
                        z = z + 1;
                    }
                }
                if (z > 0)
                {
                    string strMsg2 = "";
                    // The heading is itemType[0] wrapped in asterisks, which WhatsApp shows in
                    // bold.
                    string strMsg1 = "*" + itemType[0] + "*";
                    strMsg2 = strMsg1 + Environment.NewLine + Environment.NewLine + strMsg;
                    // Footer setting in the SMS section: "F" adds nothing, "T" (the default) adds
                    // the company name in asterisks, and any other text is added as it is in
                    // asterisks, for example "Thanks" becomes "*Thanks*".
                    string amicompanyfooter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    amicompanyfooter = "*" + amicompanyfooter + "*";
                    if (amicompanyfooter != "*F*")
                    {
                        strMsg2 += (amicompanyfooter == "*T*" ? "*" + Program.CmpName + "*" : amicompanyfooter);
                    }
                    // CRLF becomes an encoded line feed so the line breaks survive inside the URL,
                    // and the whole text is encoded as a URL parameter value.
                    strMsg2 = Uri.EscapeDataString(strMsg2.Replace("\r\n", "\n"));
                    string strSMSWhatAspp = "";
                    int cntm = 0;
                    // Only mobile slots 1 to 3 are used. A slot needs its check flag set to 'T'
                    // and a non-empty number, and each one that qualifies opens its own link
                    // through Process.Start.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        strSMSWhatAspp = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + strMsg2;
                        System.Diagnostics.Process.Start(strSMSWhatAspp);
                        cntm++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        strSMSWhatAspp = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + strMsg2;
                        System.Diagnostics.Process.Start(strSMSWhatAspp);
                        cntm++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        strSMSWhatAspp = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + strMsg2;
                        System.Diagnostics.Process.Start(strSMSWhatAspp);
                        cntm++;
                    }
                    // If no number qualifies, the link is opened without a phone, so the recipient
                    // is chosen inside WhatsApp.
                    if (cntm == 0)
                    {
                        strSMSWhatAspp = "https://web.whatsapp.com/send/?app_absent=1&text=" + strMsg2;
                        System.Diagnostics.Process.Start(strSMSWhatAspp);
                    }

                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
                // Returns false after the links are opened, so the caller does not treat the send
                // as a stop.
                return _return;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


    }
}
