/*
 * Acts on the invoices ticked in the first column of dataGridView1: it counts the selection,
 * prints the ticked invoices through rptViewer reports, toggles a bill's manual clear state and
 * texts invoice details to account mobile numbers. Each action reads ids from the IM_Id column and
 * joins them into a comma-separated list. That list goes either to a report as the strIds1
 * parameter or to a Program.ObjInvoiceDL read. The fields intRow, GvId, LogMessage and FilterFlag
 * are shared with the rest of the class, and FilterFlag decides whether a combo change refills the
 * grid. Most handlers catch errors, show them and write them to the exception log. The two print
 * methods and Send_Message have no catch of their own.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.Sql;



using Excel = Microsoft.Office.Interop.Excel;


using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using MySql.Data;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaList1 : Form
    {
        #region "Procedure"
        /// <summary>
        /// Counts ticked rows through ref parameters. intSelRecs ends at 0, 1 or 2, because the
        /// loop returns as soon as a second tick is found, so a caller can only tell none, one or
        /// more than one. intID and the field intRow hold the id and index of the last ticked row
        /// read. For example, ticks on rows 1 and 4 leave intSelRecs 2 and intRow 4. With no tick,
        /// intID keeps the value passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRecs, intCntr;
                intRecs = dataGridView1.Rows.Count;

                intSelRecs = 0;

                // The bound is one short of Rows.Count, so the grid's last row is never read.
                for (intCntr = 0; intCntr < intRecs - 1; intCntr++)
                {
                    // Convert.ToBoolean turns a null cell into false, so an untouched checkbox
                    // counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, intCntr].Value) == true)
                    {
                        // A ticked row whose IM_Id is empty or not numeric throws here and lands
                        // in the catch, with the counts left as far as they got.
                        intID = long.Parse(dataGridView1["IM_Id", intCntr].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = intCntr;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }

            }
            catch (Exception Exc)
            {
                // The log text names the form and the running method, read by reflection, then the
                // exception message and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gathers the ticked rows' ids into one list and opens rptGInvoiceHDReport.rpt for them,
        /// either as a preview or straight to the printer. The scan skips the grid's last row, as
        /// in Get_Selected_Invoices.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intRecs, intCntr, intPrint;
            intRecs = dataGridView1.Rows.Count - 1;
            intPrint = 0;
            // Sized to the number of scanned rows, which bounds the number of ticks, so intPrint
            // never indexes past its end.
            long[] lngIds = new long[intRecs];
            List<long> LngDispatchIds = new List<long>();
            string lngIdList = "";
            string lngIdList2 = "";


            for (intCntr = 0; intCntr < intRecs; intCntr++)
            {
                long LngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, intCntr].Value) == true)
                {

                    LngId = long.Parse(dataGridView1["IM_Id", intCntr].Value.ToString());
                    lngIds[intPrint] = LngId;
                    // Each id is followed by a comma, so ids 12 and 40 build "12,40,".
                    lngIdList = lngIdList + LngId.ToString() + ",";
                    intPrint = intPrint + 1;
                }
            }

            // Leaving here before the Substring below matters, because trimming an empty list
            // would pass a length of -1 and throw.
            if (intPrint <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            #region "Haste Copy"

            // Drops the trailing comma, turning "12,40," into "12,40".
            lngIdList = lngIdList.Substring(0, lngIdList.Length - 1);
            int intNoOfCopies = 1;
            long[] lngNoOfCopies = new long[intNoOfCopies];
            lngNoOfCopies[0] = 1;
            // strIds2 is always sent as "1" for this report.
            lngIdList2 = "1";
            string CopyType = "N";
            // HeaderVisible is "Y" when the with-address box is ticked and "N" otherwise.
            if (ChkWithAddress.Checked == true)
            {
                CopyType = "Y";
            }
            else
            {
                CopyType = "N";
            }
            ABM_6.Reports.Master.rptViewer email = new Reports.Master.rptViewer();
            email.ReportName = "rptGInvoiceHDReport.rpt";
            email.ReportPath = Program.oGlobal.RptPath;
            // With preview unticked, DirectPrint is set to "T". Otherwise the property is not set
            // here.
            if (chkPrintPreview.Checked == false)
            {
                email.DirectPrint = "T";
            }

            // DMFactor is read from the company INI, section DBSalesRGInvoiceList, key
            // MaxCounter1, with "20" passed as the default.
            string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");

            // Each entry pairs a report parameter name with a string value, and the two zeros are
            // the same for every entry.
            List<AmisysItem> strParameters = new List<AmisysItem>();
            strParameters.Add(new AmisysItem("HeaderVisible", 0, CopyType, 0));
            strParameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            strParameters.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
            strParameters.Add(new AmisysItem("strIds1", 0, lngIdList, 0));
            strParameters.Add(new AmisysItem("strIds2", 0, lngIdList2, 0));
            strParameters.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
           

            email.ParameterList = strParameters;
            email.Show();
            #endregion
        }

        #endregion


        /// <summary>
        /// Refills the grid on every click, without the FilterFlag check that the combo handlers
        /// make.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Toggles the manual clear state of the current row's bill. It refuses the grid's last
        /// row, rows whose fourth cell is painted light yellow, and bills whose Flag is "T" while
        /// IM_RMClear is "F". Otherwise it asks for confirmation. It calls ManualClear_Bill with
        /// "F" to unclear a row whose IM_RMClear is "T", and with "T" to clear any other row. After
        /// either answer the grid is refreshed and GvId is reset to 0, but this does not happen
        /// after an early return.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                    return;
                // The last row index is treated as holding no bill, so the handler leaves without
                // setting intRow or GvId.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }

                // The lock is read from the fourth cell's back colour, compared by the text the
                // two Color values give.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                // A null or empty cell counts as "F" for both flags.
                string RMClear = "F";

                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    RMClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string ClearedFlag = "F";

                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    ClearedFlag = dataGridView1["Flag", intRow].Value.ToString();
                }

                // Of the four flag pairs, only Flag "T" with IM_RMClear "F" is refused here.
                // IM_RMClear "T" always leads to the unclear prompt, whatever Flag holds.
                if (ClearedFlag == "T" && RMClear == "F")
                {
                    MessageBox.Show("This bill is already Clear"); return;
                }
                

                if (RMClear == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes: //Yes.
                            // An id of 0 or less skips the data call and the success message, but
                            // the grid is still refreshed below.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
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
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes: //Yes.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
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
                // Runs after a Yes or a No, so declining still refreshes the grid.
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The refill runs only while FilterFlag is "T". Any other value leaves the grid as
                // it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A header click is where a DataGridView sorts by default, so Set_Color_CalculateTotal
        /// runs again on the new row order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Prints the ticked, visible rows with a report chosen by the text of cmbPrintList. Hidden
        /// ticked rows are passed over. A ticked visible row whose sixth cell is null or reads
        /// "reference" stops the whole print with a warning, even when other rows were already
        /// gathered.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int intRecs, intCntr, intPrint;
            intRecs = dataGridView1.Rows.Count - 1;
            intPrint = 0;
            List<long> LngDispatchIds = new List<long>();
            string lngIdList = "";

            for (intCntr = 0; intCntr < intRecs; intCntr++)
            {
                long LngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, intCntr].Value) == true)
                {
                    if (dataGridView1.Rows[intCntr].Visible == true)
                    {
                        if (dataGridView1[5, intCntr].Value != null && dataGridView1[5, intCntr].Value.ToString() != "reference")
                        {
                            LngId = long.Parse(dataGridView1["IM_Id", intCntr].Value.ToString());
                            lngIdList = lngIdList + LngId.ToString() + ",";
                            intPrint = intPrint + 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            // Checked before the Substring below, which would throw on an empty list.
            if (intPrint == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            lngIdList = lngIdList.Substring(0, lngIdList.Length - 1);
            string CopyType = "N";
            if (ChkWithAddress.Checked == true)
            {
                CopyType = "Y";
            }
            else
            {
                CopyType = "N";
            }
            // The defaults are the delivery challan title and DeliveryChallanReport.Rpt, and the
            // chain below swaps both by list text. For example, "Packing Slip-Triplicate" picks
            // rptPackingSlipTriplicate.Rpt with the packing slip title. Text that matches no
            // branch keeps DeliveryChallanReport.Rpt but takes the packing slip title.
            string Header = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer email = new Reports.Master.rptViewer();
            email.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                Header = "D E L I V E R Y  C H A L L A N";
                email.ReportName = "rptInvoiceChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                email.ReportName = "DeliveryChallanReport.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else if (cmbPrintList.Text == "Packing Slip-Double")
            {
                email.ReportName = "rptPackingSlipDouble.Rpt";
                Header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                email.ReportName = "rptPackingSlipTriplicate.Rpt";
                Header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Packing Slip")
            {
                email.ReportName = "rptInvoiceChallan.Rpt";
                Header = "P A C K I N G   S L I P";
            }
            else if (cmbPrintList.Text == "Challan Trasport")
            {
                email.ReportName = "rptHasteChallan.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                Header = "P A C K I N G   S L I P";
            }

            email.ReportPath = Program.oGlobal.RptPath;
            // This test comes after the chain, so "Transport" first falls into the else branch and
            // then ends with rptTransportCopy.Rpt and the packing slip title.
            if (cmbPrintList.Text == "Transport")
            {
                email.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                email.DirectPrint = "T";
            }

            // Reads MaxCounter1 from the ChallanList section rather than the haste report's
            // section, again with "20" as the default.
            string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> strParameters = new List<AmisysItem>();
            strParameters.Add(new AmisysItem("HeaderVisible", 0, CopyType, 0));
            strParameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            strParameters.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
            // Unlike the haste report, this report is given a Header parameter and no strIds2.
            strParameters.Add(new AmisysItem("Header", 0, Header, 0));
            strParameters.Add(new AmisysItem("strIds1", 0, lngIdList, 0));

            email.ParameterList = strParameters;
            email.Show();
        }

        /// <summary>
        /// Texts every ticked invoice, using the SMSDesc template, to the mobiles of its customer
        /// when strFlag is "C" and of its agent for any other flag. A true return tells the caller
        /// to stop. That happens when nothing is ticked, when an account has no mobile number, or
        /// after an error. False means every invoice was handled.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool flag = false;
                // Unlike the print methods, this scan covers every row, including the last one.
                int intRecs = dataGridView1.Rows.Count;

                string lngIdList = "";
                int intPrint = 0;
                for (int intCntr = 0; intCntr < intRecs; intCntr++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intCntr].Value) == true)
                    {

                        long LngId = 0;
                        LngId = long.Parse(dataGridView1["IM_Id", intCntr].Value.ToString());
                        lngIdList = lngIdList + LngId.ToString() + ",";
                        intPrint = intPrint + 1;
                    }
                }

                if (intPrint == 0)
                {
                    lngIdList = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    lngIdList = lngIdList.Substring(0, lngIdList.Length - 1);
                }
                // The read fills al through ref alongside the InvList it returns. The loop below
                // indexes both with one counter, so it relies on entry i of al being the account
                // for invoice i.
                List<ABM6_Account.Account> al = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvList = new List<ABM6_Invoice.Defination.Invoice>();

                if (lngIdList != "")
                {
                    if (strFlag == "C")
                    {
                        InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref al, lngIdList);
                    }
                    else
                    {
                        InvList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref al, lngIdList);
                    }


                    for (int intCntr = 0; intCntr < InvList.Count; intCntr++)
                    {
                        // Number first joins all five mobile fields only to test that at least one
                        // is set. It is then reused for each single number that is sent.
                        string Number = "";
                        if (al[intCntr].AccDetails.CtMob1__AD_CtMob1 != null && al[intCntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { Number = al[intCntr].AccDetails.CtMob1__AD_CtMob1.ToString(); };
                        if (al[intCntr].AccDetails.CtMob2__AD_CtMob2 != null && al[intCntr].AccDetails.CtMob2__AD_CtMob2.ToString() != "") { Number = Number + al[intCntr].AccDetails.CtMob2__AD_CtMob2.ToString(); };
                        if (al[intCntr].AccDetails.CtMob3__AD_CtMob3 != null && al[intCntr].AccDetails.CtMob3__AD_CtMob3.ToString() != "") { Number = Number + al[intCntr].AccDetails.CtMob3__AD_CtMob3.ToString(); };
                        if (al[intCntr].AccDetails.CtMob4__AD_CtMob4 != null && al[intCntr].AccDetails.CtMob4__AD_CtMob4.ToString() != "") { Number = Number + al[intCntr].AccDetails.CtMob4__AD_CtMob4.ToString(); };
                        if (al[intCntr].AccDetails.CtMob5__AD_CtMob5 != null && al[intCntr].AccDetails.CtMob5__AD_CtMob5.ToString() != "") { Number = Number + al[intCntr].AccDetails.CtMob5__AD_CtMob5.ToString(); };

                        // An account with no mobile ends the whole run, so invoices after it are
                        // not texted while earlier ones already were.
                        if (Number == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            flag = true;
                            return true;
                        }

                        #region "SMS"

                        // One SmsVariable is filled per invoice and shared by every number of that
                        // account.
                        SmsVariable SMSData = new SmsVariable();
                        SMSData.Prefix = InvList[intCntr].Prefix__IM_Prefix;
                        SMSData.InvNo = InvList[intCntr].InvNo__IM_InvNo;
                        SMSData.InvoiceNo = InvList[intCntr].InvoiceNumber__IM_InvoiceNo;
                        SMSData.InvDate = InvList[intCntr].Date__IM_Date;
                        SMSData.LrNo = InvList[intCntr].LRNo__IM_LRNo;
                        SMSData.LrDate = InvList[intCntr].LRDate__IM_LRDate;
                        SMSData.Amount = InvList[intCntr].BillAmt__IM_BillAmt;
                        SMSData.TransportName = InvList[intCntr].TransportName__IM_Transport;
                        SMSData.CustName = InvList[intCntr].CustName;
                        SMSData.AgentName = InvList[intCntr].AgentName;
                        // Each non-empty mobile field gets its own Send_Message call, so an
                        // account with three numbers receives three texts for the same invoice.
                        if (al[intCntr].AccDetails.CtMob1__AD_CtMob1 != null
                           && al[intCntr].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Number = al[intCntr].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, Number, InvList[intCntr].InvNo__IM_InvNo.ToString(), SMSData);
                        }

                        if (al[intCntr].AccDetails.CtMob2__AD_CtMob2 != null
                           && al[intCntr].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            Number = al[intCntr].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, Number, InvList[intCntr].InvNo__IM_InvNo.ToString(), SMSData);
                        }

                        if (al[intCntr].AccDetails.CtMob3__AD_CtMob3 != null
                           && al[intCntr].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            Number = al[intCntr].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, Number, InvList[intCntr].InvNo__IM_InvNo.ToString(), SMSData);
                        }

                        if (al[intCntr].AccDetails.CtMob4__AD_CtMob4 != null
                           && al[intCntr].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            Number = al[intCntr].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, Number, InvList[intCntr].InvNo__IM_InvNo.ToString(), SMSData);
                        }

                        if (al[intCntr].AccDetails.CtMob5__AD_CtMob5 != null
                           && al[intCntr].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            Number = al[intCntr].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, Number, InvList[intCntr].InvNo__IM_InvNo.ToString(), SMSData);
                        }

                        #endregion


                    }

                }



                return flag;
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }

        }

        /// <summary>
        /// Builds the message from the template, the company name and the invoice fields, and sends
        /// it to one number through Weldano.sms. Only when the gateway returns "OK" does it append
        /// a record line to a CSV under SMS\Outbox in the application folder. Any other reply
        /// leaves no record and shows nothing here.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            
            string SMSText = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);

            string ret = "";
            ret = Weldano.sms.SendSMS_GateWay_New(Number, SMSText, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (ret == "OK")
            {
                string dir = System.AppDomain.CurrentDomain.BaseDirectory;

                // Creates SMS and then SMS\Outbox when they are absent, so the FileStream below
                // has a folder to write into.
                if (System.IO.Directory.Exists(dir + "\\SMS") == false)
                {
                    System.IO.Directory.CreateDirectory(dir + "\\SMS");
                }
                if (System.IO.Directory.Exists(dir + "\\SMS\\Outbox") == false)
                {
                    System.IO.Directory.CreateDirectory(dir + "\\SMS\\Outbox");
                }

                string str2 = "";
                // Month, day, hour, minute and second are padded to two digits. The stamp is the
                // year, the four-digit month and day, an underscore and a six-digit time, taken
                // from the local clock.
                str2 = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") +
                    DateTime.Now.Date.Day.ToString("00")+ "_" +
                     DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") +
                               DateTime.Now.Second.ToString("00");

                // The file name is company code, stamp and invoice number. FileMode.Append adds
                // to the file when the same invoice is texted twice within one second, such as to
                // a second mobile number.
                string str1 = dir + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" +
                    str2 +"_"+InvNo+ ".csv";
                FileStream fs;
                StreamWriter sw;
                fs = new FileStream(str1, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                sw = new StreamWriter(fs);

                // The CSV line is the number, a comma and then the template text as passed in, not
                // the built SMSText.
                Desc = Number + "," + Desc;
                sw.WriteLine(Desc);
                // Closing the writer also closes the underlying FileStream.
                sw.Close();
            }
        }

        #region "Form Controls"


        /// <summary>
        /// Opens frmsms modally. It then runs sendSMS once for each entry of the customer list
        /// Item, with the description at the same position, and then once for each entry of the
        /// agent list ItemA. A true return from any run ends the handler at once and skips the
        /// remaining runs.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentrow = new DataGridViewRow();

                // With no current row, reading Index throws and the catch below shows and logs it.
                currentrow = dataGridView1.CurrentRow;
                intRow = currentrow.Index;

                // Only the current row's IM_Id is tested here, while the invoices actually texted
                // are the ticked rows that sendSMS reads.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
               

                ABM_6.Forms.Invoice.frmsms smsinfo = new Forms.Invoice.frmsms();
                string[] strNumber, strNumberA;
                string[] SMSDescription, SMSDescriptionAgent;
                bool flag = false;

                smsinfo.ShowDialog();

                strNumber = smsinfo.Item;
                SMSDescription = smsinfo.SMSDescription;

                strNumberA = smsinfo.ItemA;
                SMSDescriptionAgent = smsinfo.SMSAgentDescriptionAgent;

                if (strNumber != null && strNumber.Length > 0)
                {


                    // Each run rescans the ticked rows and texts all of them. With two Item
                    // entries, every ticked customer invoice is sent twice, once with each
                    // description.
                    for (int intd = 0; intd < strNumber.Length; intd++)
                    {
                        flag = sendSMS(SMSDescription[intd], "C");
                        if (flag == true)
                        {
                            return;
                        }
                    }

                }

                if (strNumberA != null && strNumberA.Length > 0)
                {


                    for (int intd = 0; intd < strNumberA.Length; intd++)
                    {
                        // Agent runs come after every customer run, and each takes the
                        // SMSDescriptionAgent entry at the same position as its ItemA entry.
                        flag = sendSMS(SMSDescriptionAgent[intd], "A");
                        if (flag == true)
                        {
                            return;
                        }
                    }

                }

                // Leaves without the closing message when the dialog returned neither list.
                if ((strNumber == null || strNumber.Length == 0) && (strNumberA == null || strNumberA.Length == 0))
                {
                    return;
                }

                // Shown only when at least one run took place and every run returned false.
                MessageBox.Show("OK");

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills only while FilterFlag is "T", as the commission combo does.
            if (FilterFlag == "T")
            {
               
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same FilterFlag test as the other combo handlers before the grid is refilled.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
    }
}
