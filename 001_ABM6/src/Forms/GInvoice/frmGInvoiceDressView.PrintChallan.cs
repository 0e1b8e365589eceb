/*
 * Prints, messages, clears and exports the invoices listed in this form's grid, and reloads the
 * grid when a filter combo changes while FilterFlag is "T". Most actions read the checkbox in grid
 * column 0 and join the chosen rows' IM_Id values into a comma-separated string for the invoice
 * data layer. The email and WhatsApp checkboxes clear each other and relabel the print button, and
 * Print_DelivaryChallan_Double reads them to choose how a report is delivered. The SMS button
 * opens a dialog and calls sendSMS once per chosen template; sendSMS calls Send_Message for each
 * mobile number, and Send_Message records each accepted send as a CSV file in an outbox folder.
 * Errors in most handlers are shown to the user and written to the exception log in one shared
 * message format.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using Weldano;
using System.Data.Odbc;
using System.IO;
using System.Web;
using ABM_6.Properties;
using ClassLibrary1;
using System.Reflection;
using ABM6_Account;
using LorraTor;
using ABM6_Reports;

using System.Drawing;
using System.Data;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Microsoft.Office.Interop.Excel;
using System.Web.Script.Serialization;

using ABM6_Reference;
using ABM6_Item;

using System.Data.OleDb;


using ABM6_Utilites;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // The grid reloads only while FilterFlag is "T"; with any other value the combo
                // change is ignored.
                if (FilterFlag == "T") {
                    Fill_InviceGridView();
                }
                return;
            } catch (Exception exc) {
                // The log text has the form "Err ~ form name ~ method name() : exception message
                // Source : exception source".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row colours and totals are applied again after a header click, which can reorder the
            // rows.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Collects the checked, visible rows and picks a report file and heading from
        /// cmbPrintList. It then passes the ids and company settings as report parameters and
        /// emails the report, sends it by WhatsApp, or shows it in the viewer.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // The last grid row is left out of the scan.
            int RowCount = dataGridView1.Rows.Count - 1;
            int SelCount = 0;

            List<long> VrIds = new List<long>();

            string TempIds = "";

            for (int i = 0; i < RowCount; i++) {

                long VMId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                    if (dataGridView1.Rows[i].Visible) {

                        // A checked row whose column 5 is null or holds "reference" stops the
                        // whole print with a warning, so nothing is printed even if other checked
                        // rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference") {

                            VMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            // Each id is followed by a comma, so ids 12 and 15 build "12,15,", and
                            // the trailing comma is removed below to give "12,15".
                            TempIds = TempIds + VMId + ",";

                            SelCount++;
                        }
                        else {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (SelCount == 0) {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This cannot fail on an empty string, because SelCount is above zero only when at
            // least one id and comma were added.
            TempIds = TempIds.Substring(0, TempIds.Length - 1);
            // "Y" or "N" is passed to the report as the HeaderVisible parameter.
            string AddressVisible = "N";
            if (ChkWithAddress.Checked) {
                AddressVisible = "Y";
            }
            else {
                AddressVisible = "N";
            }

            string tmpHeader = "D E L I V E R Y  C H A L L A N";

            Reports.Master.rptViewer MyPreview = new Reports.Master.rptViewer();
            // This default report stays in place when no branch below matches. An unrecognised
            // list text therefore prints DeliveryChallanReport.Rpt with the packing slip heading
            // set in the final else.
            MyPreview.ReportName = "DeliveryChallanReport.Rpt";

            if (cmbPrintList.Text == "Challan") {
                tmpHeader = "D E L I V E R Y  C H A L L A N";
                MyPreview.ReportName = "rptInvoiceChallan.Rpt";

            }
            else if (cmbPrintList.Text == "Challan-Image") {
                // The id list is handed to the data layer here, before the viewer loads the image
                // report.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(TempIds);
                tmpHeader = "D E L I V E R Y  C H A L L A N";
                MyPreview.ReportName = "rptInvoiceChallanReportImages.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double") {
                MyPreview.ReportName = "DeliveryChallanReport.Rpt";
                tmpHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double") {
                MyPreview.ReportName = "rptPackingSlipDouble.Rpt";
                tmpHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate") {
                MyPreview.ReportName = "rptPackingSlipTriplicate.Rpt";
                tmpHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip") {
                MyPreview.ReportName = "rptInvoiceChallan.Rpt";
                tmpHeader = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Haste Challan Trasport") {
                MyPreview.ReportName = "rptHasteChallan.Rpt";
                tmpHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Transport" || cmbPrintList.Text == "Transport") {
                MyPreview.ReportName = "rptTransportCopy.Rpt";
                tmpHeader = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "Transport Sticker") {
                MyPreview.ReportName = "rptTransportSticker.Rpt";
                tmpHeader = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport") {
                MyPreview.ReportName = "rptTransportEwaybill.Rpt";
                tmpHeader = "T R A N S P O R T  S L I P";
            }
            else { tmpHeader = "P A C K I N G   S L I P"; }

            MyPreview.ReportPath = ABM_6.Program.oGlobal.RptPath;
            // When preview is checked, DirectPrint is not set here and keeps the viewer's own
            // value.
            if (!chkPrintPreview.Checked) {
                MyPreview.DirectPrint = "T";
            }

            // Read from the ChallanList section, key MaxCounter1, of the company INI file, with
            // "20" as the fallback, and passed as the DMFactor parameter.
            string DMF = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            // Builds a text of the form "City,State-Pincode" from the form's stored address
            // fields.
            string Loc = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

            // Each parameter has a name and a string value. State and StateCode are fixed
            // literals, not read from settings.
            List<AmisysItem> MyList = new List<AmisysItem>();
            MyList.Add(new AmisysItem("HeaderVisible", 0, AddressVisible, 0));
            MyList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            MyList.Add(new AmisysItem("DMFactor", 0, DMF, 0));
            MyList.Add(new AmisysItem("Header", 0, tmpHeader, 0));
            MyList.Add(new AmisysItem("strIds1", 0, TempIds, 0));

            MyList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            MyList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            MyList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            MyList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            MyList.Add(new AmisysItem("Place", 0, Loc, 0));
            MyList.Add(new AmisysItem("State", 0, "Gujarat", 0));
            MyList.Add(new AmisysItem("StateCode", 0, "24", 0));

            MyPreview.ParameterList = MyList;


            // Email takes priority over WhatsApp. Both send through Load_Function, and only when
            // neither box is checked is the viewer shown on screen.
            if (chkEmail.Checked) {
                MyPreview.blnmail = true;
                MyPreview.ToEmail = MailId;
                MyPreview.Load_Function();
            }
            else if (chkWhatsapp.Checked) {
                string wSaveFile = "";
                SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                SaveFileDialog1.Title = "Save PDF Files";
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK) {
                    // ".pdf" is added when the name the user types lacks it, so "bill" becomes
                    // "bill.pdf". If the dialog is cancelled, nothing is sent.
                    wSaveFile = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                }
                else {
                    return;
                }

                // The WhatsApp route needs a target file, so the chosen path is given to the
                // viewer before loading.
                MyPreview.FileName = wSaveFile;
                MyPreview.blnwhatapp = true;
                MyPreview.ToNumber = WhatsAppNo;
                MyPreview.Load_Function();
            }
            else {
                MyPreview.Show();
            }
        }
    

    

        /// <summary>
        /// Sends the given SMS template to every checked invoice and returns true when the caller
        /// should stop: nothing selected, a party with no mobile number, or an exception. It
        /// returns false after normal sending. strFlag "C" reads customer accounts, and any other
        /// value, including "A" and "S", reads agent accounts.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {

           
            bool blnresult = false;
            // Here every grid row is scanned, including the last one.
            int RowCount = dataGridView1.Rows.Count;
            string TempIds = "";
            int SelcountSM = 0;
            long VMId = 0;
            for (int i = 0; i < RowCount; i++) {
                if (Convert.ToBoolean(dataGridView1[0, i].Value)) {

                    VMId = 0;

                    VMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    TempIds = TempIds + VMId + ",";
                    SelcountSM++;
                }
            }

            if (SelcountSM > 0) {
                TempIds = TempIds.Substring(0, TempIds.Length - 1);
            } else {
                TempIds = "";
                MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }


            List<ABM6_Account.Account> objacc = new List<ABM6_Account.Account>();
            List<ABM6_Invoice.Defination.Invoice> tmpOM = new List<ABM6_Invoice.Defination.Invoice>();

         
            if (TempIds != "") {
                if (strFlag == "C")
                {
                    // objacc is filled through ref and read by the same index as the returned
                    // invoices, so entry i of each list must belong to the same invoice.
                    tmpOM = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objacc, TempIds);
                }
                else
                {
                    tmpOM = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objacc, TempIds);
                }

                     
                        
                // Number collects up to five mobile fields only to check that at least one exists.
                // For example, two filled fields "a" and "b" build "a,b," and then "a,b".
                for (int i = 0; i < tmpOM.Count; i++) {
                    string Number = "";
                    if (objacc[i].AccDetails.CtMob1__AD_CtMob1 != null && objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "") {
                        Number = objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString() + ",";
                    }
                    if (objacc[i].AccDetails.CtMob2__AD_CtMob2 != null && objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "") {
                        Number = Number + objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString() + ",";
                    }
                    if (objacc[i].AccDetails.CtMob3__AD_CtMob3 != null && objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "") {
                        Number = Number + objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString() + ",";
                    }
                    if (objacc[i].AccDetails.CtMob4__AD_CtMob4 != null && objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "") {
                        Number = Number + objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString() + ",";
                    }
                    if (objacc[i].AccDetails.CtMob5__AD_CtMob5 != null && objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "") {
                        Number = Number + objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString() + ",";
                    }

                    // A party with no mobile number ends the whole run and returns true. Invoices
                    // earlier in the loop have already been messaged.
                    if (Number == "") {
                        MessageBox.Show("Enter  Number First");
                        blnresult = true;
                        return true;
                    }

                    Number = Number.Substring(0, Number.Length - 1);

                    // Carries the invoice fields that the message builder uses to fill the
                    // template.
                    SmsVariable itmsms = new SmsVariable();

                    itmsms.Prefix = tmpOM[i].Prefix__IM_Prefix;
                    itmsms.InvNo = tmpOM[i].InvNo__IM_InvNo;
                    itmsms.InvoiceNo = tmpOM[i].InvoiceNumber__IM_InvoiceNo;
                    itmsms.InvDate = tmpOM[i].Date__IM_Date;
                    itmsms.LrNo = tmpOM[i].LRNo__IM_LRNo;
                    itmsms.LrDate = tmpOM[i].LRDate__IM_LRDate;
                    itmsms.Amount = tmpOM[i].BillAmt__IM_BillAmt;
                    itmsms.TransportName = tmpOM[i].TransportName__IM_Transport;
                    itmsms.CustName = tmpOM[i].CustName;
                    itmsms.AgentName = tmpOM[i].AgentName;
                    // Each non-empty mobile field gets its own send, so one invoice can produce up
                    // to five messages. Number is overwritten with the single number each time.
                    if (objacc[i].AccDetails.CtMob1__AD_CtMob1 != null && objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "") {
                        Number = objacc[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        Send_Message(SMSDesc, Number, tmpOM[i].InvNo__IM_InvNo.ToString(), itmsms);
                    }
                    if (objacc[i].AccDetails.CtMob2__AD_CtMob2 != null && objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "") {
                        Number = objacc[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        Send_Message(SMSDesc, Number, tmpOM[i].InvNo__IM_InvNo.ToString(), itmsms);
                    }
                    if (objacc[i].AccDetails.CtMob3__AD_CtMob3 != null && objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "") {
                        Number = objacc[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        Send_Message(SMSDesc, Number, tmpOM[i].InvNo__IM_InvNo.ToString(), itmsms);
                    }
                    if (objacc[i].AccDetails.CtMob4__AD_CtMob4 != null && objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "") {
                        Number = objacc[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        Send_Message(SMSDesc, Number, tmpOM[i].InvNo__IM_InvNo.ToString(), itmsms);
                    }
                    if (objacc[i].AccDetails.CtMob5__AD_CtMob5 != null && objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "") {
                        Number = objacc[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        Send_Message(SMSDesc, Number, tmpOM[i].InvNo__IM_InvNo.ToString(), itmsms);
                    }

                }
                
            }
            
            return blnresult;

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


        /// <summary>
        /// Fills the template from the company name and invoice variables, then sends it through
        /// the gateway with the stored SMS credentials. Only when the gateway returns exactly "OK"
        /// is a one-line CSV written. That line is the number followed by the Desc template passed
        /// in, not the filled-in text.
        /// </summary>
        public void Send_Message(String Desc, String Number, String InvNo, SmsVariable clsVariable)
        {

            string SMSDesc1 = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string Result = "";

            Result = Weldano.sms.SendSMS_GateWay_New(Number, SMSDesc1, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (Result == "OK") {

                //Write message to outbox..
                string SMSPath;
                SMSPath = System.AppDomain.CurrentDomain.BaseDirectory;

                //If Folder Not found then create new
                if (!System.IO.Directory.Exists(SMSPath + "\\SMS")) {
                    System.IO.Directory.CreateDirectory(SMSPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(SMSPath + "\\SMS\\Outbox")) {
                    System.IO.Directory.CreateDirectory(SMSPath + "\\SMS\\Outbox");
                }

                string newDateTime, newFileName;
                // Builds the year, two-digit month and day, an underscore, then two-digit hour,
                // minute and second. The clock is read separately for each part.
                newDateTime = (System.DateTime.Now.Date.Year +
                                    System.DateTime.Now.Date.Month.ToString("00") +
                                    System.DateTime.Now.Date.Day.ToString("00") + "_" +
                                    System.DateTime.Now.Hour.ToString("00") +
                                    System.DateTime.Now.Minute.ToString("00") +
                                    System.DateTime.Now.Second.ToString("00"));

                // The file name is the company code, the timestamp and the invoice number.
                // FileMode.Create replaces an existing file of that name, so several numbers sent
                // for one invoice within the same second leave one file holding the last line.
                newFileName = SMSPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + newDateTime + "_" + InvNo + ".csv";

                System.IO.FileStream fs;
                System.IO.StreamWriter sw;

                fs = new System.IO.FileStream(newFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                sw = new System.IO.StreamWriter(fs);
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                sw.Close();
            }
        }


        /// <summary>
        /// Opens the SMS dialog for the first checked row's customer and sends what the user chose.
        /// Return type 1 sends SMS templates in this order: customer ("C"), agent ("A"), then self
        /// ("S"). Each template goes through sendSMS over all checked rows, and any true result
        /// stops the rest. Any other return type goes to sendSMS_WhatsApp.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try {


                DataGridViewRow intRow = new DataGridViewRow();
                intRow = dataGridView1.CurrentRow;
                // With no current row (nothing listed), or one without an invoice id, nothing happens.
                if (intRow == null) {
                    return;
                }
                // The current row index is kept in the form field intRow, which other handlers
                // also use.
                this.intRow = intRow.Index;

                if (dataGridView1["IM_Id", this.intRow].Value == null) {
                    return;
                }
                string[] tmpItem;
                string[] tmpItemS;
                string[] tmpItemA;
                string[] tmpDescription;
                string[] tmpDescriptionS;
                string[] tmpDescriptionA;


                Forms.Invoice.frmsmsNew itmfrmsms = new Forms.Invoice.frmsmsNew();
                
                bool blnResult = false;

                long tmpId = 0;


                // Only the first checked row's IM_Customer id is taken; if no row is checked, the
                // dialog gets 0. The last grid row is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))  
                    {
                        if (tmpId == 0) {
                            tmpId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }

                itmfrmsms.CustId = tmpId;

                itmfrmsms.ShowDialog();
                // The account chosen in the dialog is kept in the form field objAcc.
                objAcc = itmfrmsms.ObjAcc;

                if (1 == itmfrmsms.ReturnSMSType) {
                    tmpItem = itmfrmsms.Item;
                    tmpItemS = itmfrmsms.ItemS;
                    tmpItemA = itmfrmsms.ItemA;

                    tmpDescription = itmfrmsms.SMSDescription;
                    tmpDescriptionS = itmfrmsms.SMSDescriptionSelf;
                    tmpDescriptionA = itmfrmsms.SMSAgentDescriptionAgent;

                    if (tmpItem != null && tmpItem.Length > 0) {

                        // Each entry of an item array is paired by index with the description
                        // array, so each description array must be at least as long as its item
                        // array.
                        for (int i = 0; i < tmpItem.Length; i++) {
                            blnResult = sendSMS(tmpDescription[i], "C");
                            if (blnResult) {
                                return;
                            }
                        }
                    }

                    if (tmpItemA != null && tmpItemA.Length > 0) {
                        for (int i = 0; i < tmpItemA.Length; i++)
                        {
                            blnResult = sendSMS(tmpDescriptionA[i], "A");

                            

                            if (blnResult)
                            {
                                return;
                            }
                        }
                    }

                    if (tmpItemS != null && tmpItemS.Length > 0) {
                        for (int i = 0; i < tmpItemS.Length; i++)
                        {
                            blnResult = sendSMS(tmpDescriptionS[i], "S");
                            if (blnResult)
                            {
                                return;
                            }
                        }
                    }

                    // "OK" appears only when no sendSMS call returned true.
                    MessageBox.Show("OK");
                }
                else
                {
                    tmpItem = itmfrmsms.Item;
                    tmpDescription = itmfrmsms.SMSDescription;

                    // The WhatsApp path checks that the description array is not empty and passes
                    // both arrays with the customer flag.
                    if (tmpDescription != null && tmpDescription.Length > 0) {
                        blnResult = sendSMS_WhatsApp(tmpDescription, tmpItem, "C");
                        if (blnResult) {
                            return;
                        }
                    }

                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                // As with the other filter combos, reloading depends on FilterFlag being "T".
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Switches the manual clear state of the current invoice. AgentCommId 1 is treated as
        /// cleared and offers to unclear with ManualClear_GenerateComm(id, 0). A value above 1,
        /// such as 2, is refused. 0, a missing value or anything lower offers to clear with
        /// ManualClear_GenerateComm(id, 1).
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try {
                if (dataGridView1.CurrentRow == null) {
                    return;
                }
                // The last grid row is never acted on.
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) {
                    return;
                }
                else {
                    intRow = dataGridView1.CurrentRow.Index;
                    
                    // GvId is a form field. long.Parse throws on an empty id, and the catch below
                    // reports it.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }



                // The cell colours are compared as strings. A row whose column 3 is shaded
                // LightYellow cannot be cleared or uncleared.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString()) {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                int AgentCommId = 0;
                if ((dataGridView1["AgentCommId", intRow].Value != null) && (dataGridView1["AgentCommId", intRow].Value.ToString() != "")) {
                    AgentCommId = Convert.ToInt32(dataGridView1["AgentCommId", intRow].Value.ToString());
                }
                if (AgentCommId > 1) {

                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (AgentCommId == 1) {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0) {
                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 0);


                                LogMessage = "Bill UnClear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            
                            if (GvId > 0) {

                                Program.ObjInvoiceDL.ManualClear_GenerateComm(GvId, 1);

                                LogMessage = "Bill  Clear Successfully.";

                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                // The grid is refreshed whatever the answer was. GvId is reset to 0 so that later
                // GvId > 0 checks do not act on this invoice.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception exc) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the net amount of each checked invoice with one data layer call per row,
        /// then reloads the grid if any row was checked. Every row, including the last, is scanned.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int SelCount = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                if (Convert.ToBoolean(dataGridView1[0, i].Value)) {

                    long Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                    Program.ObjInvoiceDL.Update_NetAmountIn_invoice_master(Id);
                    SelCount++;
                }
            }

            if (SelCount <= 0) {

                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else {
                MessageBox.Show("Done");
                Fill_InviceGridView();
            }

        }

        private void cmbDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }


     
        /// <summary>
        /// Exports the checked invoices as JSON for the selected agent. It requires an agent (SelId
        /// not 0), reads the GST list for the id string, converts it to JSON, and writes it to
        /// Bills\&lt;company code&gt;\Json\ under the application folder. When email is checked,
        /// the file is also mailed to AgentEmail.
        /// </summary>
        public void Read_DataforUpload() {
            try {
                if (alstagent.SelId == 0) {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                ABM6_Invoice.Defination.Invoice tmpOM = new ABM6_Invoice.Defination.Invoice();
             
                int RowCount = dataGridView1.Rows.Count - 1;
                int SelCount = 0;
                string TempIds = "";

                long VMId = 0;

                for (int i = 0; i < RowCount; i++) {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value)) {
                        VMId = 0;

                        VMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        TempIds = TempIds + VMId + ",";
                        SelCount++;
                    }
                }

                if (SelCount == 0) {
                    MessageBox.Show("Select Record To Upload", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Safe to trim because the SelCount check above ensures the string ends with a
                // comma.
                TempIds = TempIds.Substring(0, TempIds.Length - 1);

                string FilePath = System.AppDomain.CurrentDomain.BaseDirectory + "Bills";

                FilePath = FilePath + "\\" + Program.oGlobal.CmpCode + "\\Json\\";


                // CreateDirectory also builds any missing parent folders, such as Bills and the
                // company folder.
                if (!System.IO.Directory.Exists(FilePath)) {
                    System.IO.Directory.CreateDirectory(FilePath);
                }

                System.Data.DataTable dtGInvoice = new System.Data.DataTable();

                dtGInvoice = Program.ObjInvoiceDL.ReadAll_InvoiceList_GST_CSV(TempIds);

                string jsonString = Program.ObjInvoiceDL.DataTableToJSONWithStringBuilder(dtGInvoice);

                string tmpDate = "";

                // 24-hour time to the second followed by the AM/PM designator. The file is named
                // with the agent's display text directly before this stamp.
                tmpDate = DateTime.Now.ToString("yyyyMMddHHmmsstt");
                string TargetPath = FilePath + alstagent.SelText + tmpDate + ".json";
                File.WriteAllText(TargetPath, jsonString);



                string message = "Dear Sir/Madam," + Environment.NewLine + Environment.NewLine;
                message += "Please find the attachment. "  + Environment.NewLine + Environment.NewLine;

                if (chkEmail.Checked) {
                    // The JSON file is already on disk when this check runs. A missing agent email
                    // returns without the success message, but the file stays.
                    if (AgentEmail == "")
                    {
                        MessageBox.Show("Add Agent Email ");
                        return;
                    }
                    Program.ObjInvoiceDL.Send_Email (TargetPath, AgentEmail, "Invoice Bill", message);
                }

                MessageBox.Show("Success....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception exc) {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbTCS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T") {
                // Reloads only while FilterFlag is "T".
                Fill_InviceGridView();
            }
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEmail.Checked)
            {
                // Unchecking WhatsApp fires its handler, which sets the button to "&Print". The
                // label is set afterwards, so "E-Mail" is what remains.
                chkWhatsapp.Checked = false;
                Validate_Mail();
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                // The ampersand makes P the button's Alt-key mnemonic.
                btnPrintNew.Text = "&Print";
            }
        }

        private void chkWhatsapp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWhatsapp.Checked)
            {
                // This fires the email handler, which sets "&Print" if email was checked. The next
                // line then sets the WhatsApp label.
                chkEmail.Checked = false;
                btnPrintNew.Text = "&Whatsapp";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }


     
    }
}
