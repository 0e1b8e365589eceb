/*
 * Prints, messages and updates the invoices ticked in dataGridView1, and refreshes that grid when
 * its filter controls change. Each print, SMS and delivery action scans the grid for rows whose
 * first cell is ticked and joins their IM_Id values into a comma list, such as "12,15". The print
 * methods pass that list to an rptViewer as the strIds1 parameter and then email it, send it by
 * WhatsApp, or show or print it. The form fields intRow, GvId, LogMessage and FilterFlag are
 * shared with the rest of the form; GvId is set for one action and reset to 0 after the grid is
 * reloaded. Errors caught in handlers are shown to the user and written to the exception log with
 * the form and method name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Forms.Order;
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Complaint;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Builds the report for the ticked invoices. Here, unlike in Print_DelivaryChallan_Double,
        /// hidden rows are included when they are ticked.
        /// </summary>
        public void Print_HasteInvoice()
        {
            // The scan leaves out the grid's last row, so a tick in that row is ignored.
            int totalRow = dataGridView1.RowCount - 1;
            int count = 0;
            var flagselect = new long[totalRow];
            var texts = new List<long>();
            string intIds = "";
            string flag = "";
            string rprt = "";
            string strMobile = "";
            // The loop only gathers ids. Ticked rows with ids 12 and 15 leave count at 2 and
            // intIds at "12,15,".
            for (int i = 0; i < totalRow; i++)
            {
                long id = 0;
                // Convert.ToBoolean turns a null cell into false, so a cell that was never ticked
                // counts as unticked.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // long.Parse throws when IM_Id is empty or not numeric. There is no try block
                    // here, so the exception goes to the caller.
                    id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    flagselect[count] = id;
                    intIds = intIds + id + ",";
                    count++;
                }
            }
            // Returning when nothing is ticked keeps the Substring below from getting a length of
            // -1 on an empty string.
            if (!(count > 0))
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            // Drops the trailing comma, so "12,15," becomes "12,15".
            intIds = intIds.Substring(0, intIds.Length - 1);
            // The number is fetched before the output route is known, but only the WhatsApp branch
            // uses it.
            strMobile = Program.ObjAccountDL.Get_WhatsAppNumber(flag);
            int len1 = 1;
            long[] intIds1 = new long[len1];
            intIds1[0] = 1;
            // The second id parameter is always "1" for this report.
            rprt = "1";
            var strHeaderV = "N";
            // The address checkbox becomes the HeaderVisible parameter: "Y" when ticked, "N"
            // otherwise.
            if (ChkWithAddress.Checked)
            {
                strHeaderV = "Y";
            }
            else
            {
                strHeaderV = "N";
            }
            rptViewer objRpt = new rptViewer();
            objRpt.ReportName = "rptGInvoiceHDReport.rpt";
            objRpt.ReportPath = Program.oGlobal.RptPath;

            // With preview off, DirectPrint is "T". The viewer gets this flag on every route,
            // including email and WhatsApp.
            if (!chkPrintPreview.Checked)
                objRpt.DirectPrint = "T";

            // Reads MaxCounter1 from the DBSalesGInvoiceList section of the company INI file and
            // passes "20" as the default value. The string is sent as DMFactor without any change.
            string MaxItemData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            var objValue = new List<Weldano.AmisysItem>();
            // Each parameter goes in as a name and a string value. The two numeric arguments are 0
            // for every parameter in this file.
            objValue.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderV, 0));
            objValue.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            objValue.Add(new Weldano.AmisysItem("DMFactor", 0, MaxItemData, 0));
            objValue.Add(new Weldano.AmisysItem("strIds1", 0, intIds, 0));
            objValue.Add(new Weldano.AmisysItem("strIds2", 0, rprt, 0));
            objValue.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            objRpt.ParameterList = objValue;
            // Only one route runs. Email wins when both boxes are ticked, WhatsApp comes next, and
            // the viewer window is the fallback.
            if (chkEmail.Checked)
            {
                objRpt.blnmail = true;
                objRpt.ToEmail = MailId;
                objRpt.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                string filenm = "";
                var savefile = new SaveFileDialog();
                savefile.Title = "Save PDF Files";

                // Cancelling the save dialog returns before anything is loaded or sent. For
                // example, a name of "bill" becomes "bill.pdf", while "Bill.PDF" is kept as it is.
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    // ".pdf" is appended only when the chosen name does not already end in it.
                    filenm = savefile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefile.FileName : savefile.FileName + ".pdf";
                }
                else
                    return;
                // The viewer takes the chosen PDF path and the WhatsApp number, and Load_Function
                // does the send.
                objRpt.FileName = filenm;
                objRpt.blnwhatapp = true;
                objRpt.ToNumber = strMobile;

                objRpt.Load_Function();
            }
            else
            {
                objRpt.Show();
            }
        }
        /// <summary>
        /// Reloads the grid as soon as the payment-days option is clicked.
        /// </summary>
        private void chkWithPymtDays_Click ( object sender , EventArgs e )
        {
            Fill_InviceGridView();
        }
        /// <summary>
        /// Switches the manual-clear state of the bill in the current row. The confirmation
        /// question depends on whether IM_RMClear is already "T".
        /// </summary>
        private void btnManualClear_Click ( object sender , EventArgs e )
        {
            try
            {
                // Nothing happens when no row is current or when the current row is the grid's
                // last row.
                if (dataGridView1.CurrentRow == null)
                    return;
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    return;
                intRow = dataGridView1.CurrentRow.Index;
                // GvId holds the bill id until the end of the handler. It is only used when it is
                // above 0.
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                // Rows whose column 3 is painted LightYellow are blocked. The check compares
                // Color.ToString() text, so a colour built from the same ARGB values gives
                // different text and does not match.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // An empty or null IM_RMClear counts as "F" (not manually cleared). Flag gets the
                // same "F" default on the next lines.
                string Clear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    Clear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                string flg = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                    flg = dataGridView1["Flag", intRow].Value.ToString();
                // A bill whose Flag is "C" but whose IM_RMClear is not "T" is reported as already
                // clear and left alone. Only bills marked "T" by hand can be uncleared here.
                if (flg == "C" && Clear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                // A manually cleared bill gets "F" written back after confirmation. Otherwise the
                // else branch writes "T".
                if (Clear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                    LogMessage = "Bill UnClear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                            }
                            break;

                        // Answering No only writes a log line. The grid is still reloaded below.
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " +
                                                  MethodBase.GetCurrentMethod().Name +
                                                  "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                if (GvId > 0)
                                {
                                    Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                    LogMessage = "Bill  Clear Successfully.";
                                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);
                                }
                            }
                            break;

                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " +
                                                  MethodBase.GetCurrentMethod().Name +
                                                  "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // The reload runs after either answer so the row shows the stored state, and then
                // GvId goes back to 0.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                             ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The period picker is visible only while checkBox1 is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged ( object sender , EventArgs e )
        {
            if (checkBox1.Checked)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }
        /// <summary>
        /// The grid is refilled only when FilterFlag is "T". Any other value leaves the grid as it
        /// is while the combo changes.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                             ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every header click recolours the rows and recalculates the totals.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Prints the layout chosen in cmbPrintList for the ticked rows that are visible. Ticked
        /// rows that are hidden are skipped without a message.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int totalRow = dataGridView1.RowCount - 1;
            int count = 0;
            var texts = new List<long>();
            string intIds = "";
            string flag = "";
            string strMobile = "";
            for (int i = 0; i < totalRow; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // If any visible ticked row has a null column 5 or the text "reference"
                        // there, the whole print is cancelled, even when other rows are valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            intIds = intIds + id + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            // With no printable row the method stops here, so the Substring below always has a
            // trailing comma to remove.
            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            intIds = intIds.Substring(0, intIds.Length - 1);
            strMobile = Program.ObjAccountDL.Get_WhatsAppNumber(flag);
            var strHeaderV = "N";
            if (ChkWithAddress.Checked)
            {
                strHeaderV = "Y";
            }
            else
            {
                strHeaderV = "N";

            }
            // The header text and DeliveryChallanReport.Rpt are defaults. The combo text picks the
            // report file and the header. For example, "Packing Slip-Double" gives
            // rptPackingSlipDouble.Rpt with the packing slip header.
            var Headername = "D E L I V E R Y  C H A L L A N";
            rptViewer objRpt = new rptViewer();
            objRpt.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                Headername = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                objRpt.ReportName = "DeliveryChallanReportDouble.Rpt";
                Headername = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan-Double_Order")
            {
                objRpt.ReportName = "DeliveryChallanReportDouble_Order.Rpt";
                Headername = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                objRpt.ReportName = "rptHasteChallan.Rpt";
                Headername = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                objRpt.ReportName = "rptPackingSlipDouble.Rpt";
                Headername = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                objRpt.ReportName = "rptPackingSlipTriplicate.Rpt";
                Headername = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                objRpt.ReportName = "rptInvoiceChallan.Rpt";
                Headername = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                objRpt.ReportName = "rptTransportEwaybill.Rpt";
                Headername = "T R A N S P O R T  S L I P";
            }   
            else if (cmbPrintList.Text == "Challan-Image")
            {
                // For "Challan-Image", rows for the same id list are inserted through the invoice
                // data layer before the viewer is set up.
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptItemImages(intIds);
                objRpt.ReportName = "rptInvoiceChallanReportImages.Rpt";
                Headername = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Transport Sticker")
            {
                objRpt.ReportName = "rptTransportSticker.Rpt";
                Headername = "T R A N S P O R T  S L I P";
            }
            else if (cmbPrintList.Text == "Transport")
            {
                // "Transport" changes only the report file, so the header stays as the delivery
                // challan text.
                objRpt.ReportName = "rptTransportCopy.Rpt";
            }
            
            else
            {
                // Text that matches no option keeps DeliveryChallanReport.Rpt but switches the
                // header to packing slip.
                Headername = "P A C K I N G   S L I P";
            }
            objRpt.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
                objRpt.DirectPrint = "T";

            // Reads the item limit from the ChallanList section, not from the invoice list
            // section, with the same "20" default.
            string MaxItemData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            // Place joins city, state and pincode, so "A", "B" and "123" give "A,B-123".
            string Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
            var objValue = new List<Weldano.AmisysItem>();
            objValue.Add(new Weldano.AmisysItem("HeaderVisible" , 0 , strHeaderV , 0));
            objValue.Add(new Weldano.AmisysItem("FooterName" , 0 , Program.CmpName , 0));
            objValue.Add(new Weldano.AmisysItem("DMFactor" , 0 , MaxItemData , 0));
            objValue.Add(new Weldano.AmisysItem("Header" , 0 , Headername , 0));
            objValue.Add(new Weldano.AmisysItem("strIds1" , 0 , intIds , 0));
            objValue.Add(new Weldano.AmisysItem("ChargesGroup" , 0 , Program.oGlobal.GSTChargesGroup.ToString() , 0));
            // The GST number goes in twice, under strGSTNo and under GSTNo.
            objValue.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            objValue.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            objValue.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            objValue.Add(new Weldano.AmisysItem("Place" , 0 , Place , 0));
            // State and StateCode are fixed strings and are not read from the global settings.
            objValue.Add(new Weldano.AmisysItem("State" , 0 , "Gujarat" , 0));
            objValue.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
            objRpt.ParameterList = objValue;

            // The output routing is the same as in Print_HasteInvoice. Email comes first, then
            // WhatsApp with a saved PDF, then the viewer.
            if (chkEmail.Checked)
            {
                objRpt.blnmail = true;
                objRpt.ToEmail = MailId;
                objRpt.Load_Function();
            }
            else if (chkWhatsapp.Checked)
            {
                string filenm = "";
                var savefile = new SaveFileDialog();
                savefile.Title = "Save PDF Files";

                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    filenm = savefile.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? savefile.FileName : savefile.FileName + ".pdf";
                }
                else
                    return;
                objRpt.FileName = filenm;
                objRpt.blnwhatapp = true;
                objRpt.ToNumber = strMobile;

                objRpt.Load_Function();
            }
            else
            {
                objRpt.Show();
            }
        }
        /// <summary>
        /// Sends one SMS template to the customers ("C") or agents ("A") of the ticked invoices, or
        /// ("S") to the firm's own number once per invoice. It returns true when the caller should
        /// stop: on no selection, a missing number or an error.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool ReturnValue = false;
                // This scan counts every grid row, including the last one that the print methods
                // leave out.
                int TotalRow = dataGridView1.Rows.Count;
                string intIds = "";
                int Count = 0;
                for (int i = 0; i < TotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intIds = intIds + Id + ",";
                        Count++;
                    }
                }
                // With no ticked row the method returns true, which tells the caller to stop
                // sending any further templates.
                if (Count > 0)
                    intIds = intIds.Substring(0, intIds.Length - 1);
                else
                {
                    intIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return true;
                }
                var AcList = new List<ABM6_Account.Account>();
                var InList = new List<ABM6_Invoice.Defination.Invoice>();
                if (intIds != "")
                {
                    // Both "C" and "S" read customer accounts. Only "A" reads agent accounts. The
                    // call fills AcList through ref and returns the invoice list.
                    if (strFlag != "A")
                    {
                        InList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AcList, intIds);
                    }
                    else
                    {
                        InList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AcList, intIds);
                    }
                    // The loop reads AcList[i] next to InList[i], so the code relies on both lists
                    // having one entry per invoice in the same order.
                    for (int i = 0; i < InList.Count; i++)
                    {
                        // Number joins every non-empty mobile only to find out whether any exists.
                        // Mobiles "111" and "222" give "111222", a value that is never sent.
                        string Number = "";
                        if (AcList[i].AccDetails.CtMob1__AD_CtMob1 != null && AcList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = AcList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (AcList[i].AccDetails.CtMob2__AD_CtMob2 != null && AcList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = Number + AcList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        }
                        if (AcList[i].AccDetails.CtMob3__AD_CtMob3 != null && AcList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = Number + AcList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        }
                        if (AcList[i].AccDetails.CtMob4__AD_CtMob4 != null && AcList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = Number + AcList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        }
                        if (AcList[i].AccDetails.CtMob5__AD_CtMob5 != null && AcList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = Number + AcList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // For "S" the firm's own number replaces the joined value, so the
                        // account's mobiles do not matter in that mode.
                        if (strFlag == "S")
                            Number = Program.oGlobal.SelfMobileNo;
                        // The first invoice with no number ends the whole run with true. Messages
                        // already sent for earlier invoices stay sent.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            ReturnValue = true;
                            return true;
                        }
                        // The template variables are built fresh for each invoice from its prefix,
                        // numbers, dates, amount, transport and names.
                        var clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = InList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = InList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = InList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = InList[i].Date__IM_Date;
                        clsVariable.LrNo = InList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = InList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = InList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = InList[i].TransportName__IM_Transport;
                        clsVariable.CustName = InList[i].CustName;
                        clsVariable.AgentName = InList[i].AgentName;
                        // In self mode one message goes out per invoice, and continue skips the
                        // per-mobile sends.
                        if (strFlag == "S")
                        {
                            Send_Message(SMSDesc, Number, InList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                            continue;
                        }

                        // Each non-empty mobile slot gets its own message, so one invoice can
                        // cause up to five sends.
                        if (AcList[i].AccDetails.CtMob1__AD_CtMob1 != null && AcList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = AcList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, InList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AcList[i].AccDetails.CtMob2__AD_CtMob2 != null && AcList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = AcList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, InList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AcList[i].AccDetails.CtMob3__AD_CtMob3 != null && AcList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = AcList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, InList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AcList[i].AccDetails.CtMob4__AD_CtMob4 != null && AcList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = AcList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, InList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (AcList[i].AccDetails.CtMob5__AD_CtMob5 != null && AcList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = AcList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, InList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                // Code that reaches this line returns false, because ReturnValue is only set to
                // true just before an early return.
                return ReturnValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                             ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception also returns true, so the calling loop stops.
                return true;
            }
        }

        /// <summary>
        /// Fills the invoice template, sends it through the SMS gateway with the stored
        /// credentials, and logs a CSV line when the gateway reply is exactly "OK". Any other reply
        /// is dropped without a message.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string strMsg = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string ApiResult = "";

            ApiResult = Weldano.sms.SendSMS_GateWay_New(Number, strMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (ApiResult == "OK")
            {
                string Time2 = AppDomain.CurrentDomain.BaseDirectory;

                // The SMS and SMS\Outbox folders are created when missing, so the file open below
                // has a folder to write into.
                if (!Directory.Exists(Time2 + "\\SMS"))
                {
                    Directory.CreateDirectory(Time2 + "\\SMS");
                }
                if (!Directory.Exists(Time2 + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(Time2 + "\\SMS\\Outbox");
                }

                // The stamp has the form yyyyMMdd_HHmmss, so a send at 9:05:07 ends with
                // "_090507".
                string Date1 = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00")
                    + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // Two sends for the same invoice within the same second share this name;
                // FileMode.Append then adds each send's line to the same file.
                string strFileName = Time2 + "SMS\\Outbox\\" + Program.CmpCode + "_" + Date1 + "_" + InvNo + ".csv";

                var fs = new FileStream(strFileName, FileMode.Append, FileAccess.Write);

                var sWriter = new StreamWriter(fs);

                // The logged line is the number followed by the template description, not the
                // filled message text in strMsg.
                Desc = Number + "," + Desc;
                sWriter.WriteLine(Desc);
                
                // Closing the writer also closes the FileStream underneath it.
                sWriter.Close();
            }
        }

        /// <summary>
        /// Opens the SMS picker for the customer of the first ticked row, then sends the chosen
        /// templates by SMS or by WhatsApp.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                var row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // A current row with no IM_Id cancels the action. When there is no current row at
                // all, row is null and the handler ends in the catch.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                     return;
                }

                var ofrm = new Invoice.frmsmsNew();
                bool Error = false;
                long Gid = 0;
                // Only the first ticked row's customer id is passed on. When no row is ticked,
                // CustId stays 0.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) )
                    {
                        if (Gid == 0)
                        {
                            Gid = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                ofrm.CustId =  Gid;
                ofrm.ShowDialog();
                objAcc = ofrm.ObjAcc;
                // A type of 1 means SMS. Customer templates go first, then agent, then self, and
                // each sendSMS call scans the ticked rows again.
                if (ofrm.ReturnSMSType == 1)
                {
                    string[] Item = ofrm.Item;
                    string[] ItemS = ofrm.ItemS;
                    string[] ItemA = ofrm.ItemA;

                    string[] SMSDescription = ofrm.SMSDescription;
                    string[] SMSDescriptionSelf = ofrm.SMSDescriptionSelf;
                    string[] SMSAgentDescriptionAgent = ofrm.SMSAgentDescriptionAgent;

                    if (Item != null)
                        if (Item.Length > 0)
                        {
                            for (int i = 0; i < Item.Length; i++)
                            {
                                // Each description is read at the same index as its Item entry, so
                                // the two arrays are expected to have matching lengths.
                                Error = sendSMS(SMSDescription[i], "C");
                                if (Error)
                                    return;
                            }
                        }
                    if (ItemA != null)
                        if (ItemA.Length > 0)
                        {
                            for (int i = 0; i < ItemA.Length; i++)
                            {
                                Error = sendSMS(SMSAgentDescriptionAgent[i], "A");
                                if (Error)
                                    return;
                            }
                        }

                    if (ItemS != null)
                        if (ItemS.Length > 0)
                        {
                            for (int i = 0; i < ItemS.Length; i++)
                            {
                                Error = sendSMS(SMSDescriptionSelf[i], "S");
                                if (Error)
                                    return;
                            }
                        }

                    // "OK" appears only when every template call has returned false.
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] Item = ofrm.Item;
                    string[] SMSDescription = ofrm.SMSDescription;

                    
                    if (SMSDescription != null)
                        if (SMSDescription.Length > 0)
                        {
                            // Any other type hands the whole description and item arrays to the
                            // WhatsApp sender in a single call for customers.
                            Error = sendSMS_WhatsApp(SMSDescription, Item, "C");
                            if (Error)
                                return;
                        }
                }
            }
            catch (Exception ex )
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                             ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);                
            }
        }
        private void cmbLocalOutStation_SelectedIndexChanged ( object sender , EventArgs e )
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void cmbRegisterd_SelectedIndexChanged ( object sender , EventArgs e )
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Every key press in the box opens the DeliveryBy keyword list, and the selected text goes
        /// back into the box.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmAdhocInput = new MDI.frmList();
                frmAdhocInput.strKeyCode = "DeliveryBy";
                frmAdhocInput.Text = "DeliveryBy";
                frmAdhocInput.intKeyNo = 101;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmAdhocInput.InputText = e.KeyCode.ToString();
                }

                // This check replaces whatever the first check set. Key codes 65 to 90 (A to Z)
                // send the letter as the starting text, and any other key sends "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmAdhocInput.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmAdhocInput.InputText = "";
                }

                var ObjList = new List<Keyword>();
                // The list items come from keyword group 101, which matches intKeyNo.
                ObjList = Program.ObjKeywordDL.FillList(frmAdhocInput.intKeyNo);

                var items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].GrpNo__Z_GrpNo));
                }

                frmAdhocInput.Myitems = items;
                // The popup is placed from the work group box and the transport box positions,
                // with a fixed size of 320 by 350.
                frmAdhocInput.X_Axis = gbWork.Location.X + 115;
                frmAdhocInput.Y_Axis = (txtTransport.Location.Y -5);
                frmAdhocInput.W_Width = 320;
                frmAdhocInput.H_Height = 350;
                // Return is reported to the popup so it can act on an Enter key press.
                if (e.KeyCode == Keys.Return)
                    frmAdhocInput.EnterKeyPressed = true;
                else
                    frmAdhocInput.EnterKeyPressed = false;

                frmAdhocInput.ShowDialog();
                var objksearch = frmAdhocInput.SelItem;
                txtDeliveryBy.Text = objksearch.Text;
                // A TAB is sent after the text is copied so focus moves on from the box.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " +
                             ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Collects the visible ticked rows from every grid row and opens the delivery-name form
        /// for their id list.
        /// </summary>
        private void btndelivery_Click(object sender, EventArgs e)
        {
            string intIds = "";
            int count = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long id = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        id = long.Parse(dataGridView1["IM_Id" , i].Value.ToString());
                        intIds = intIds + id + ",";
                        count++;
                    }
                }
            }
            if (count > 0)
            {
                // As in the print methods, the trailing comma is removed only when at least one id
                // was collected.
                intIds = intIds.Substring(0 , intIds.Length - 1);
            }
            else
            {
                MessageBox.Show("Please Select Any Record." , "Message" , MessageBoxButtons.OK , MessageBoxIcon.Warning);
                return;
            }
            var frmClosingBal = new Invoice.frmUpdateDeliveryName();
            frmClosingBal.ItemId = intIds.ToString();
         
            frmClosingBal.ShowDialog();
            // The grid is reloaded after the dialog closes, whatever the result, and then GvId
            // goes back to 0.
            Fill_InviceGridView();
            GvId = 0;
        }

        /// <summary>
        /// Refreshes on a TCS filter change under the same FilterFlag "T" rule as the other
        /// filters.
        /// </summary>
        private void cmbtcs_SelectedIndexChanged ( object sender , EventArgs e )
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
