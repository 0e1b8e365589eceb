/*
 * Handles actions on an invoice list grid: reading which rows are ticked, printing the ticked
 * invoices or challans through rptViewer, texting customers, and marking a bill cleared. Every
 * loop reads column 0 as the tick box and the IM_Id column as the invoice key, and leaves out the
 * grid's last row. Filter controls refill the grid through Fill_InviceGridView, and most of them
 * do so only when FilterFlag is "T". btnsms_Click resets the shared strSMSError field, calls
 * Send_Message for each mobile number, and reads the field back at the end to choose between a
 * warning and "Done". Report settings such as DMFactor come from the company INI file and default
 * to 20.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.IO;
using ClassLibrary1;
using System.Collections.Generic;
using ABM_6.Reports.Master;
using ABM6_Account;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRInvoiceRESList : Form
    {
        /// <summary>
        /// Counts ticked rows but stops as soon as it finds a second one, so intSelRecs ends as 0,
        /// 1 or 2, meaning none, exactly one, or more than one. intID and the intRow field hold the
        /// key and index of the last ticked row visited. With ticks on rows 2, 5 and 7, the loop
        /// breaks at row 5 with intSelRecs 2 and intID taken from row 5. When nothing is ticked,
        /// intID keeps the value the caller passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;

                intSelRecs = 0;

                // The bound rowCount - 1 leaves the grid's last row out of the scan, as every loop
                // in this form does.
                for (int iRow = 0; iRow < rowCount - 1; iRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = iRow;
                        if (intSelRecs > 1) break;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, the text "Err ~ form ~ method() : message Source : source" is
                // shown and written to the exception log. The ref values keep whatever was set
                // before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of every ticked row, whether visible or not, into a comma list and
        /// opens rptGInvoiceHDReport.rpt with it. With ticks on invoices 12 and 15, the list builds
        /// as "12,15," and the trailing comma is cut to give "12,15" before it is passed as
        /// strIds1.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int rows; int count;

            rows = dataGridView1.Rows.Count - 1;
            count = 0;

            // The array is sized to the row count, and each row adds at most one id, so count
            // never runs past its end.
            long[] ids = new long[rows];
            List<long> lids = new List<long>();

            string strIds = "";
            string strPages = "";

            for (var i = 0; i < rows; i++)
            {
                long Id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                    ids[count] = Id;
                    strIds = strIds + Id.ToString() + ",";
                    count++;
                }
            }

            // Returning here also keeps the Substring below from running on an empty string, where
            // a length of -1 would throw.
            if (count <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);
            int pageCnt = 1;
            long[] tPages = new long[pageCnt];
            tPages[0] = 1;
            // strIds2 always gets the fixed page list "1".
            strPages = "1";

            string WithAddr = "N";
            // HeaderVisible receives "Y" when the address box is ticked and "N" otherwise.
            if (ChkWithAddress.Checked == true) WithAddr = "Y";
            else WithAddr = "N";

            rptViewer rptLf = new rptViewer();
            rptLf.ReportName = "rptGInvoiceHDReport.rpt";

            rptLf.ReportPath = Program.oGlobal.RptPath;
            // DirectPrint is set to "T" only when preview is off. Otherwise rptViewer keeps its
            // own default.
            if (chkPrintPreview.Checked == false)
            {
                rptLf.DirectPrint = "T";
            }

            // Reads key MaxCounter1 from section DBSalesRGInvoiceList of the company INI, with
            // "20" when the key is absent. The value is passed to the report as text without being
            // parsed.
            string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "MaxCounter1", "20");
            
            List<AmisysItem> rptParam = new List<AmisysItem>();
            rptParam.Add(new AmisysItem("HeaderVisible", 0, WithAddr, 0));
            rptParam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            rptParam.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));            
            rptParam.Add(new AmisysItem("strIds1", 0, strIds, 0));
            rptParam.Add(new AmisysItem("strIds2", 0, strPages, 0));
            // ChargesGroup passes the global GST charges group as a string.
            rptParam.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

            rptLf.ParameterList = rptParam;
            rptLf.Show();
        }

        /// <summary>
        /// Refills on every click, unlike the combo handlers, which wait for FilterFlag "T".
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any FilterFlag value other than "T" leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Unlike Print_HasteInvoice, prints only rows that are both ticked and visible, and takes
        /// the report file and header title from the text of cmbPrintList.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int count = 0;

            List<long> ids = new List<long>();
            string strIds = "";

            for (int i = 0; i < rows; i++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A ticked, visible row whose column 5 is null or reads "reference" stops
                        // the whole print, even when other ticked rows are valid, so nothing is
                        // printed.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + Id.ToString() + ",";
                            count++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // Drops the trailing comma, so ids 7 and 9 give "7,9".
                strIds = strIds.Substring(0, strIds.Length - 1);

                string WithAddr = "N";
                if (ChkWithAddress.Checked == true) WithAddr = "Y";
                else WithAddr = "N";

                string strheader = "D E L I V E R Y  C H A L L A N";
                rptViewer rptLf = new rptViewer();
                rptLf.ReportName = "DeliveryChallanReport.Rpt";
                // Each known list text picks a report file and title. Any unmatched text falls to
                // the last branch, which keeps DeliveryChallanReport.Rpt but uses the packing slip
                // title.
                if (cmbPrintList.Text == "Challan")
                {
                    strheader = "D E L I V E R Y  C H A L L A N";
                    rptLf.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    rptLf.ReportName = "DeliveryChallanReport.Rpt";
                    strheader = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    rptLf.ReportName = "rptPackingSlipDouble.Rpt";
                    strheader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    rptLf.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strheader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    rptLf.ReportName = "rptInvoiceChallan.Rpt";
                    strheader = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    rptLf.ReportName = "rptHasteChallan.Rpt";
                    strheader = "D E L I V E R Y  C H A L L A N";
                }
                else
                {
                    strheader = "P A C K I N G   S L I P";
                }

                rptLf.ReportPath = Program.oGlobal.RptPath;
                // "Transport" is checked after the chain. It first takes the final else branch, so
                // its header stays "P A C K I N G   S L I P" while its report becomes
                // rptTransportCopy.Rpt.
                if (cmbPrintList.Text == "Transport")
                {
                    rptLf.ReportName = "rptTransportCopy.Rpt";
                }
                if (chkPrintPreview.Checked == false)
                {
                    rptLf.DirectPrint = "T";
                }

 
                // Reads the same key as the invoice print but from section ChallanList. This
                // report receives no strIds2 or ChargesGroup.
                string MaxCount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> rptParam = new List<AmisysItem>();
                rptParam.Add(new AmisysItem("HeaderVisible", 0, WithAddr, 0));
                rptParam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                rptParam.Add(new AmisysItem("DMFactor", 0, MaxCount, 0));
                rptParam.Add(new AmisysItem("Header", 0, strheader, 0));
                rptParam.Add(new AmisysItem("strIds1", 0, strIds, 0));

                rptLf.ParameterList = rptParam;
                rptLf.Show();
            }
        }


        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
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
        /// For each ticked row, sends the credit-note text to every customer mobile slot (1–5) that
        /// is flagged 'T' and not blank, so one customer can get up to five messages for one
        /// invoice. The account is reloaded for every row. A message the gateway refused is shown
        /// once at the end instead of "Done".
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared on each click, so a refusal left from an earlier click does not replace
                // "Done".
                strSMSError = "";
                ABM6_Account.Account objCustDetail = new ABM6_Account.Account();
                for (int iRow = 0; iRow < dataGridView1.Rows.Count - 1; iRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                    {
                        string smsdesc = "";
                        // IM_CustId must hold a number. A blank or null cell throws, and the catch
                        // ends the whole run, so later ticked rows are not sent.
                        long  AccId = Convert.ToInt64(dataGridView1["IM_CustId", iRow].Value.ToString());                        
                        objCustDetail = Program.ObjAccountDL.ReadAccountNew(AccId);


                        // The template is read again for each row. The default text applies only
                        // when the SMS/SRSMS1 key is absent.
                        smsdesc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SRSMS1", "Your Credit note of bill no: @AgainBillNo amount @amt is acccepted and your credit note no is @invno. Thank You  ~ @Company Name");
                        SmsVariable objsms = new SmsVariable();
                        objsms.InvoiceNo = dataGridView1["IM_InvoiceNo", iRow].Value.ToString();
                        objsms.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", iRow].Value.ToString());
                        objsms.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", iRow].Value.ToString());
                        objsms.CustName = dataGridView1["CustName", iRow].Value.ToString();
                        objsms.AgainNo = dataGridView1["InvNo", iRow].Value.ToString();
                        // When ShowRefNo is "T", the bill number in the message comes from
                        // IM_OtherRef instead of InvNo.
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                        {
                            objsms.AgainNo = dataGridView1["IM_OtherRef", iRow].Value.ToString();
                        }

                        // IM_Note3 may be null, so DocNo falls back to an empty string instead of
                        // throwing.
                        if (dataGridView1["IM_Note3", iRow].Value != null)
                        {
                            objsms.DocNo = dataGridView1["IM_Note3", iRow].Value.ToString();
                        }
                        else
                        {
                            objsms.DocNo = "";
                        }
                        string CustNumber = "";
                        // Each slot is checked on its own, so the same number stored in two
                        // flagged slots gets two messages.
                        if (objCustDetail.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            CustNumber = objCustDetail.AccDetails.CtMob1__AD_CtMob1;
                            if (CustNumber != "")
                            {
                                Send_Message(smsdesc, CustNumber, objsms.InvoiceNo, objsms);
                            }
                        }
                        if (objCustDetail.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            CustNumber = objCustDetail.AccDetails.CtMob2__AD_CtMob2;
                            if (CustNumber != "")
                            {
                                Send_Message(smsdesc, CustNumber, objsms.InvoiceNo, objsms);
                            }
                        }
                        if (objCustDetail.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            CustNumber = objCustDetail.AccDetails.CtMob3__AD_CtMob3;
                            if (CustNumber != "")
                            {
                                Send_Message(smsdesc, CustNumber, objsms.InvoiceNo, objsms);
                            }
                        }

                        if (objCustDetail.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        {
                            CustNumber = objCustDetail.AccDetails.CtMob4__AD_CtMob4;
                            if (CustNumber != "")
                            {
                                Send_Message(smsdesc, CustNumber, objsms.InvoiceNo, objsms);
                            }
                        }
                        if (objCustDetail.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        {
                            CustNumber = objCustDetail.AccDetails.CtMob5__AD_CtMob5;
                            if (CustNumber != "")
                            {
                                Send_Message(smsdesc, CustNumber, objsms.InvoiceNo, objsms);
                            }
                        }
                        // The warning appears only when no flagged slot has a number, so nothing
                        // was sent.
                        if (!((objCustDetail.AccDetails.CtChk1__AD_CtChk1 == 'T' && objCustDetail.AccDetails.CtMob1__AD_CtMob1 != "")
                            || (objCustDetail.AccDetails.CtChk2__AD_CtChk2 == 'T' && objCustDetail.AccDetails.CtMob2__AD_CtMob2 != "")
                            || (objCustDetail.AccDetails.CtChk3__AD_CtChk3 == 'T' && objCustDetail.AccDetails.CtMob3__AD_CtMob3 != "")
                            || (objCustDetail.AccDetails.CtChk4__AD_CtChk4 == 'T' && objCustDetail.AccDetails.CtMob4__AD_CtMob4 != "")
                            || (objCustDetail.AccDetails.CtChk5__AD_CtChk5 == 'T' && objCustDetail.AccDetails.CtMob5__AD_CtMob5 != "")))
                        {
                            MessageBox.Show("Mobile No Not Found in " + objsms.InvoiceNo);
                        }
                    }
                }
                // Send_Message overwrites strSMSError on each refusal, so this warning names only
                // the latest refused number and invoice.
                if (strSMSError != "")
                {
                    MessageBox.Show(strSMSError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Done");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private string strSMSError = "";
        /// <summary>
        /// Only a gateway reply of exactly "OK" writes a record to the outbox. Any other reply is
        /// logged and kept for btnsms_Click, which shows it once, with no retry.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            // Create_Message_Receipt receives the template, the company name and the row's values.
            // Its result is both sent to the gateway and written to the outbox.
            string strDesc = Weldano.sms.Create_Message_Receipt(Desc, Program.CmpName, clsVariable);
            string returnValue = "";
            // The gateway user id and password come from the global settings.
            returnValue = Weldano.sms.SendSMS_GateWay_New(Number, strDesc, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (returnValue == "OK")
            {
                // The outbox sits under the application base directory, and its folders are
                // created on the first accepted send.
                string appPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(appPath + "\\SMS"))
                {
                    Directory.CreateDirectory(appPath + "\\SMS");
                }
                if (!Directory.Exists(appPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(appPath + "\\SMS\\Outbox");
                }
                string s;
                string filename;
                // Builds a timestamp of the form yyyyMMdd_HHmmss, for example 20240305_091502. Two
                // sends for the same invoice within the same second get the same file name, and
                // FileMode.Append adds each send's line to that file.
                s = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + "" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + "" + (DateTime.Now).Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");
                filename = appPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + s + "_" + InvNo + ".csv";
                //Now open file here...
                FileStream objFS = new FileStream(filename, FileMode.Append, FileAccess.Write);
                StreamWriter objSW = new StreamWriter(objFS);
                // Each send adds a single CSV line: the number, then the message text,
                // with no quoting. A comma inside the message therefore splits it into extra
                // fields.
                strDesc = Number + "," + strDesc;
                objSW.WriteLine(strDesc);
                // Closing the writer flushes the line and also closes the underlying FileStream.
                objSW.Close();
            }
            else
            {
                // A refused send writes no outbox file, only this log line.
                strSMSError = "SMS Not Sent to " + Number + " for " + InvNo + " : " + returnValue;
                Program.oGlobal.objLog.WriteLog(strSMSError);
            }
        }


        /// <summary>
        /// Toggles the manual clear state of the bill in the current row through
        /// ManualClear_From_OnAccAmt, after asking the user to confirm.
        /// </summary>
        private void btnOnAccountClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) return;
                // The grid's last row is ignored here, matching the loops elsewhere in the form.
                if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else return;

                // Compares colours by their string form, so the block applies only when column 3
                // was painted with the named Color.LightYellow.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }

                string rmClr = "F";
                // A null or empty IM_RMClear counts as "F", so such a bill is offered for
                // clearing.
                if (dataGridView1["IM_RMClear", intRow].Value != null) if (dataGridView1["IM_RMClear", intRow].Value.ToString() != "") rmClr = dataGridView1["IM_RMClear", intRow].Value.ToString();

                // A bill already marked "T" is set back to "F". Any other value is set to "T".
                if (rmClr == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:

                            // An id of 0 skips the update, but the success message is also
                            // skipped.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_From_OnAccAmt(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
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
                                Program.ObjInvoiceDL.ManualClear_From_OnAccAmt(GvId, "T");
                                
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                // Update_FillGV runs whether the user answered Yes or No, and then GvId is reset
                // to 0 for the next click.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}
