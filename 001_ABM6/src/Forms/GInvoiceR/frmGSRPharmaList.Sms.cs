/*
 * Adds the invoice list form's actions on checked grid rows: counting the selection, printing
 * invoice and challan reports, clearing or unclearing a bill, and sending SMS. Most actions walk
 * dataGridView1, read the check box in column 0 and the IM_Id cell, and join the ids into a
 * comma-separated list such as "12,15". Report prints pass that list, with other named values, to
 * rptViewer, and read a DMFactor setting from the company INI file. SMS runs from a template
 * dialog through sendSMS, which loads invoices and accounts for the checked ids and calls
 * Send_Message once per mobile number. The intRow and GvId form fields carry the chosen row and id
 * between methods.
 */
#region "NameSpace"

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;



using ABM6_Invoice.Defination;


using Weldano;
using ClassLibrary1;
using System.IO;
using ABM6_Account;



#endregion "NameSpace"
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList : Form
    {
        /// <summary>
        /// Counts the checked rows and fetches the id of the last checked row.
        /// </summary>
        /// <param name="intSelRecs">Number of checked rows found (stops after two)</param>
        /// <param name="intID">Id of the last checked row</param>
        public void Get_Selected_Invoices(ref Int32 intSelRecs, ref Int64 intID)
        {
            try
            {
                // The loop stops at rows - 1, so the grid's final row is never examined.
                int rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rows - 1; i++)
                {
                    // Column 0 holds the row's check box, and Convert.ToBoolean treats a null cell
                    // as false.
                    if (Convert.ToBoolean((dataGridView1)[0, i].Value) == true)
                    {
                        // intID and the form field intRow are overwritten on each checked row. If
                        // no row is checked, intID keeps whatever value the caller passed in.
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // The count stops at two, which is enough to tell one selection from many.
                        // With three checked rows this returns after the second, with intSelRecs =
                        // 2 and intID set to the second row's id.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an IM_Id cell that long.Parse cannot read, is shown to the
                // user and written to the exception log. Partial results stay in the ref
                // arguments.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice report for every checked row. It has no try/catch, so a parse failure
        /// on an IM_Id cell reaches the caller.
        /// </summary>
        public void Print_HasteInvoice()
        {

            // As in Get_Selected_Invoices, the last grid row is left out of the scan.
            int rows = dataGridView1.Rows.Count - 1;
            int j = 0;

            string strIds = "";
            string strAdd = "";


            for (int i = 0; i < rows; i++)
            {
                long thisID = 0;
                if (Convert.ToBoolean((dataGridView1)[0, i].Value) == true)
                {
                    thisID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Ids are joined with a trailing comma, for example 12 and 15 give "12,15,".
                    // The comma is trimmed after the loop.
                    strIds = strIds + thisID.ToString() + ",";
                    j = j + 1;
                }
            }
            // This guard must come before the Substring below, which would fail on an empty string
            // because its length would be -1.
            if (j <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);
            // strAdd is a fixed "1" that reaches the report as the strIds2 parameter.
            strAdd = "1";
            var address = "N";
            // HeaderVisible is "Y" or "N" depending on the With Address check box.
            if (ChkWithAddress.Checked)
            {
                address = "Y";
            }
            else
            {
                address = "N";
            }


            Reports.Master.rptViewer oReport = new Reports.Master.rptViewer();
            oReport.ReportName = "rptGInvoiceHDReport.rpt";
            oReport.ReportPath = Program.oGlobal.RptPath;
            // When preview is off, DirectPrint "T" sends the report straight to the default
            // printer instead of showing it.
            if (!chkPrintPreview.Checked)
            {
                //To Print Directly to Default Printer
                oReport.DirectPrint = "T";
            }
            // Reads MaxCounter1 from the DBSalesRGInvoiceList section of the company INI file,
            // with "20" as the default when the key is missing. The text is passed unchanged as
            // DMFactor.
            string strDM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

            // Each AmisysItem pairs a report parameter name with its string value. The names must
            // match the parameters expected by rptGInvoiceHDReport.rpt.
            List<Weldano.AmisysItem> oAmisysItemList = new List<Weldano.AmisysItem>();
            oAmisysItemList.Add(new Weldano.AmisysItem("HeaderVisible", 0, address, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("DMFactor", 0, strDM, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("strIds2", 0, strAdd, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));







            oReport.ParameterList = oAmisysItemList;

            oReport.Show();
        }



        /// <summary>
        /// Reloads the grid on every click. Unlike the combo-box handlers, this one does not check
        /// FilterFlag first.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                // A grid with no current row has nothing to clear.
                if (dataGridView1.CurrentRow == null) return;
                // The last grid row is refused here, matching the scans above that skip it. For
                // other rows, intRow and GvId are taken from the current row.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;


                // Rows whose column 3 is painted LightYellow cannot be cleared. The check compares
                // the colours' string forms, so the cell's colour must print the same way as
                // Color.LightYellow.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }



                // Empty or null IM_RMClear and Flag cells both count as "F".
                string strIMClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    strIMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string strflag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    strflag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag "T" with IM_RMClear "F" means the bill is already cleared by some other
                // means, so a manual clear is refused. When IM_RMClear is "T", the bill was
                // cleared manually and the user is offered an unclear instead.
                if ((strflag == "T") && (strIMClear == "F"))
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (strIMClear == "T")
                {
                    //unclear record....
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {

                                // Passing "F" marks the bill as not manually cleared. The clear
                                // branch below passes "T".
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); Program.oGlobal.objLog.WriteLog(LogMessage);

                            }

                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                else
                {
                    //clear record....
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); Program.oGlobal.objLog.WriteLog(LogMessage);

                            }

                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                // The grid is refreshed after every path that reaches this point, including the
                // user answering No. GvId is then reset to 0, so the GvId > 0 check needs a fresh
                // selection next time.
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

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FilterFlag "T" allows a filter change to reload the grid. With any other value,
                // the combo change is ignored.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (System.Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Every column header click recolours the grid and recalculates the totals through
            // Set_Color_CalculateTotal.
            Set_Color_CalculateTotal();
        }



 

        /// <summary>
        /// Prints a challan, packing slip or transport copy for the checked and visible rows. The
        /// layout depends on cmbPrintList.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {

            int rows = dataGridView1.Rows.Count - 1;
            int j = 0;
            string strIds = "";

            for (int i = 0; i < rows; i++)
            {
                long thisID = 0;
                if (Convert.ToBoolean((dataGridView1)[0, i].Value) == true)
                {
                    // Checked rows hidden by a filter are left out of the print.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A checked, visible row whose column 5 is null or holds "reference" stops
                        // the whole print, even if other rows were already collected.
                        if (((dataGridView1)[5, i].Value != null) && ((dataGridView1)[5, i].Value.ToString() != "reference"))
                        {
                            thisID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + thisID.ToString() + ",";
                            j = j + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Trims the trailing comma, for example "7,9," becomes "7,9". The j == 0 check above
            // keeps this from running on an empty string.
            strIds = strIds.Substring(0, strIds.Length - 1);
            var Address = "N";
            if (ChkWithAddress.Checked)
            {
                Address = "Y";
            }
            else
            {
                Address = "N";
            }
            // Defaults used when no branch changes them: the delivery challan header and
            // DeliveryChallanReport.Rpt.
            string Header = "D E L I V E R Y  C H A L L A N";
            Reports.Master.rptViewer oReport = new Reports.Master.rptViewer();
            oReport.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                Header = "D E L I V E R Y  C H A L L A N";
                oReport.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                oReport.ReportName = "DeliveryChallanReport.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                oReport.ReportName = "rptPackingSlipDouble.Rpt";
                Header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                oReport.ReportName = "rptPackingSlipTriplicate.Rpt";
                Header = "P A C K I N G   S L I P";

            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                oReport.ReportName = "rptInvoiceChallan.Rpt";
                Header = "P A C K I N G   S L I P";
            }
            else if(cmbPrintList.Text == "Challan Trasport")
            {
                oReport.ReportName = "rptHasteChallan.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                // Any other choice keeps DeliveryChallanReport.Rpt but gets the packing slip
                // header. "Transport" lands here too, so it prints rptTransportCopy.Rpt below with
                // the "P A C K I N G   S L I P" header.
                Header = "P A C K I N G   S L I P";
            }
            oReport.ReportPath = Program.oGlobal.RptPath;
            // This check comes after the chain above, so "Transport" overrides the report name
            // picked there.
            if (cmbPrintList.Text == "Transport")
            {
                oReport.ReportName = "rptTransportCopy.Rpt";
            }
            
            if (!chkPrintPreview.Checked)
            {
                oReport.DirectPrint = "T";
            }
            // Same setting key as the invoice print, but read from the ChallanList section, again
            // with "20" as the default.
            string strDM = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> oAmisysItemList = new List<Weldano.AmisysItem>();
            oAmisysItemList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Address, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("DMFactor", 0, strDM, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
            oAmisysItemList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));

            oReport.ParameterList = oAmisysItemList;

            oReport.Show();
        }

        #region SMS SEND.... 

        /// <summary>
        /// Sends the given template to the customer ("C") or agent (any other flag) contacts of
        /// every checked invoice. It returns true when the caller should stop: nothing checked, an
        /// account with no mobile number, or an exception. It returns false after a normal run.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool boolCancel = false;
                // Unlike the print methods, this scan includes the grid's last row.
                int rows = this.dataGridView1.Rows.Count;
                string strIds = "";
                int j = 0;
                for (int k = 0; k < rows; k++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, k].Value) == true)
                    {                        
                        long thisID = 0;
                        thisID = long.Parse(this.dataGridView1["IM_Id", k].Value.ToString());
                        strIds = strIds + thisID.ToString() + ",";                        
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true so that btnSMSSeviceNew_Click stops before trying any further
                    // templates.
                    return true;
                }


                List<ABM6_Account.Account> slistClient = new List<ABM6_Account.Account>();                
                List<ABM6_Invoice.Defination.Invoice> listInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    if (strFlag == "C")
                    {
                        // The data layer fills slistClient alongside the returned invoices. The
                        // loop below reads slistClient[i] with the same index as listInv[i], so
                        // both lists must line up one to one.
                        listInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref slistClient, strIds);
                    }
                    else
                    {
                        listInv = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref slistClient, strIds);
                    }
                    for  (int i =0; i < listInv.Count; i++)
                    {
                        // strNumbers joins all five mobile fields only to check whether any
                        // exists. The actual sends below use each number on its own.
                        string strNumbers = "";
                        if (slistClient[i].AccDetails.CtMob1__AD_CtMob1 != null && slistClient[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumbers =slistClient[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (slistClient[i].AccDetails.CtMob2__AD_CtMob2 != null && slistClient[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumbers = strNumbers + slistClient[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (slistClient[i].AccDetails.CtMob3__AD_CtMob3 != null && slistClient[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumbers = strNumbers + slistClient[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (slistClient[i].AccDetails.CtMob4__AD_CtMob4 != null && slistClient[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumbers = strNumbers + slistClient[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (slistClient[i].AccDetails.CtMob5__AD_CtMob5 != null && slistClient[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumbers = strNumbers + slistClient[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // One account with no mobile number aborts the whole run and returns true.
                        // Messages already sent to earlier invoices are not undone.
                        if (strNumbers == "")
                        {
                            System.Windows.Forms.MessageBox.Show("Enter  Number First");
                            boolCancel = true;
                            return true;                            
                        }

                        //SMS Variable set

                        SmsVariable smsVariable = new SmsVariable();
                        smsVariable.Prefix = listInv[i].Prefix__IM_Prefix;
                        smsVariable.InvNo = listInv[i].InvNo__IM_InvNo;
                        smsVariable.InvoiceNo = listInv[i].InvoiceNumber__IM_InvoiceNo;
                        smsVariable.InvDate = listInv[i].Date__IM_Date;
                        smsVariable.LrNo = listInv[i].LRNo__IM_LRNo;
                        smsVariable.LrDate = listInv[i].LRDate__IM_LRDate;
                        smsVariable.Amount = listInv[i].BillAmt__IM_BillAmt;
                        smsVariable.TransportName = listInv[i].TransportName__IM_Transport;
                        smsVariable.CustName = listInv[i].CustName;
                     
                        smsVariable.AgentName = listInv[i].AgentName;

                        // Each non-empty mobile field, checked in order from 1 to 5, gets its own
                        // Send_Message call. An account with two numbers therefore gets two
                        // messages and two CSV lines.
                        if (slistClient[i].AccDetails.CtMob1__AD_CtMob1 != null && slistClient[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            strNumbers = slistClient[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, strNumbers, listInv[i].InvNo__IM_InvNo.ToString(), smsVariable);
                        }
                        if (slistClient[i].AccDetails.CtMob2__AD_CtMob2 != null && slistClient[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            strNumbers = slistClient[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, strNumbers, listInv[i].InvNo__IM_InvNo.ToString(), smsVariable);
                        }
                        if (slistClient[i].AccDetails.CtMob3__AD_CtMob3 != null && slistClient[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            strNumbers = slistClient[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, strNumbers, listInv[i].InvNo__IM_InvNo.ToString(), smsVariable);
                        }
                        if (slistClient[i].AccDetails.CtMob4__AD_CtMob4 != null && slistClient[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            strNumbers = slistClient[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, strNumbers, listInv[i].InvNo__IM_InvNo.ToString(), smsVariable);
                        }
                        if (slistClient[i].AccDetails.CtMob5__AD_CtMob5 != null && slistClient[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            strNumbers = slistClient[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, strNumbers, listInv[i].InvNo__IM_InvNo.ToString(), smsVariable);
                        }

                    }
                }
                // boolCancel is set to true only just before returning true, so reaching this line
                // always returns false.
                return boolCancel;                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the message from the template description, company name and invoice fields, then
        /// sends it through the gateway with the stored SMS credentials. A CSV line is written to
        /// the SMS Outbox folder only when the gateway returns exactly "OK".
        /// </summary>
        public void Send_Message(string Desc, string Number, String InvNo, SmsVariable clsVariable)
        {
            string strMsg = "";
            strMsg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string strStatus = "";

            strStatus = sms.SendSMS_GateWay_New(Number, strMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            // Any status other than "OK" leaves no trace in the Outbox and raises nothing.
            if (strStatus == "OK")
            {
                //Write in File In Marge;
                string strPath = AppDomain.CurrentDomain.BaseDirectory;


                // Creates the SMS folder and then its Outbox folder under the application base
                // directory, so the FileStream below can open its path.
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }

                // The file name is stamped to the second, as yyyyMMdd_HHmmss, for example
                // 20240105_093007. Two sends for the same invoice within one second, such as a
                // second mobile number, give the same name, and FileMode.Append adds each send's
                // line to that file.
                string strFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The file name is the company code, the time stamp and the invoice number joined
                // by underscores, with a .csv extension.
                string strCustomFile = strPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strFileName + "_" + InvNo + ".csv";

                // FileMode.Append creates the file when it is missing and otherwise adds to it.
                // Closing the writer also closes this stream.
                FileStream mActStream = new FileStream(strCustomFile, FileMode.Append, FileAccess.Write);
                StreamWriter objStreamWriter = new StreamWriter(mActStream);

                // Each CSV line is "number,description", one line per send. It holds the message
                // description passed in, not the built message text.
                Desc = Number + "," + Desc;
                objStreamWriter.WriteLine(Desc);

                objStreamWriter.Close();
            }
        }


        /// <summary>
        /// Opens the SMS template dialog, then sends each chosen customer template and each chosen
        /// agent template to the checked rows. It shows "OK" only when at least one template was
        /// chosen and no send run asked to stop.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow thisrow = new DataGridViewRow();
                // With no current row, thisrow is null and reading Index throws, which ends in the
                // catch below. The current row is only checked for an IM_Id value, since sendSMS
                // works on the checked rows, not the current one.
                thisrow = dataGridView1.CurrentRow;
                intRow = thisrow.Index;

                if (dataGridView1["IM_Id", intRow].Value == null) return;

                ABM_6.Forms.Invoice.frmsms Smsfrom = new ABM_6.Forms.Invoice.frmsms();

                bool blnFlag = false; // IF TRUE THEN CANCEL

                // The dialog is modal, so its arrays are read only after the user closes it.
                Smsfrom.ShowDialog();


                // The code and description arrays are read as parallel arrays.
                // arrCustDescription[i] goes with arrCustCode[i], and likewise for the agent
                // arrays, so each description array needs at least as many entries as its code
                // array.
                string[] arrCustCode = Smsfrom.Item;
                string[] arrCustDescription = Smsfrom.SMSDescription;
                string[] arrAgentCode = Smsfrom.ItemA;
                string[] arrAgentDesc = Smsfrom.SMSAgentDescriptionAgent;

                if ((arrCustCode != null) && (arrCustCode.Length > 0))
                {
                    for (int i = 0; i < arrCustCode.Length; i++)
                    {
                        // Each customer template triggers a full pass over the checked rows. A
                        // true result ends the handler at once, so no agent messages and no "OK"
                        // follow.
                        blnFlag = sendSMS(arrCustDescription[i], "C");
                        if (blnFlag)
                        {
                            return;
                        }
                    }
                }

                if ((arrAgentCode != null) && (arrAgentCode.Length > 0))
                {
                    for (int i = 0; i < arrAgentCode.Length; i++)
                    {
                        // Agent templates always run after every customer template has gone
                        // through without cancelling.
                        blnFlag = sendSMS(arrAgentDesc[i], "A");
                        if (blnFlag)
                        {
                            return;
                        }
                    }
                }

                // With no template chosen nothing was sent, so no "OK" is shown.
                if (((arrCustCode == null) || (arrCustCode.Length == 0)) && ((arrAgentCode == null) || (arrAgentCode.Length == 0)))
                {
                    return;
                }

                MessageBox.Show("OK");
                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the grid only while FilterFlag is "T", as the commission filter does.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same FilterFlag gate as the other filter combo boxes.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not when called
            // from a finalizer, before the base Form cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
