/*
 * Builds report-viewer jobs from the invoices ticked in the grid and routes them to a preview, a
 * direct print, an e-mail or WhatsApp. btnPrintNew_Click is the entry point. It ignores the
 * separator entry and hands e-way bill and e-invoice items to their generators. For e-mail or
 * WhatsApp sends it checks that the ticked rows belong to one customer and looks up the address or
 * number, then calls a print method chosen by the combo text. Each print method joins the IM_Id
 * values of the ticked rows into a comma-separated list and passes it, with other named
 * parameters, to a new rptViewer. It then picks a delivery route from the e-mail, WhatsApp and
 * preview check boxes, using the MailId and WhatsAppNo fields set beforehand. The remaining
 * handlers reload the grid when filters change, open an invoice's transactions on double-click,
 * set up the popup lists, and reset global selections on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using ABM_6.Forms;
using Weldano;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpDiscList : Form
    {
        /// <summary>
        /// Opens an agent summary report for the ticked, visible grid rows whose column 1 is not
        /// light yellow, then clears every tick. The combo text picks the layout, and
        /// chkWithAddress decides the HeaderVisible parameter. Any exception is caught, shown and
        /// logged rather than thrown.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strSummary = cmbPrintList.Text.ToString();
                int iRecCount = dataGridView1.Rows.Count - 1;
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                int iSelRecs = 0;
                long[] lInvIds = new long[iRecCount];
                string strIds = "";
                // Walks every grid row, including the last. A row counts only when its column 0
                // value converts to true, it is visible, and column 1 is not light yellow. Rows
                // that are filtered out or highlighted never reach the report, even if they are
                // ticked.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lInvId = 0;
                        // The colour test compares the string forms of the two colours, so a row
                        // is skipped only when its back colour's ToString matches that of
                        // Color.LightYellow.
                        if (dataGridView1[1, i].Style.BackColor.ToString() == Color.LightYellow.ToString()) continue;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            // IM_Id is parsed with long.Parse, so a null or non-numeric value in a
                            // ticked visible row throws, ends in the catch below, and opens no
                            // viewer.
                            lInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            lInvIds[iSelRecs] = lInvId;
                            strIds = strIds + lInvId.ToString() + ",";
                            iSelRecs = iSelRecs + 1;
                        }
                    }
                }
                if (iSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma. The check above guarantees at least one id, so the
                // string is never empty here. For ids 12 and 15 the loop builds "12,15," and this
                // line yields "12,15".
                strIds = strIds.Substring(0, strIds.Length - 1);

                string strShowHeaderFooter = "Y";
                if (chkWithAddress.Checked) { strShowHeaderFooter = "Y"; } else { strShowHeaderFooter = "N"; }
                //-----
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // Only the exact text "Agent Summary" selects AgentSummary1.rpt; every other combo
                // text that reaches here selects AgentCustSummary1.rpt.
                if (strSummary == "Agent Summary") { frm.ReportName = "AgentSummary1.rpt"; } else { frm.ReportName = "AgentCustSummary1.rpt"; }
                //---
                string strSelectionFormula = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                //-----
                frm.ReportPath = Program.oGlobal.RptPath;
                // The report receives just two named parameters: HeaderVisible as "Y" or "N" from
                // chkWithAddress, and strIds1 as the comma-separated invoice id list.
                List<AmisysItem> myList = new List<AmisysItem>();
                myList.Add(new AmisysItem("HeaderVisible", 0, strShowHeaderFooter, 0));
                myList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                frm.ParameterList = myList;
                //-----
                frm.Show();
                //-----
                chkSelectAll.Checked = false;
                // After the viewer is shown, the ticks on all rows are cleared, hidden rows
                // included, so the next print starts from an empty selection.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception pEx)
            {
                // Shared error pattern used throughout: the message joins the form name, the
                // running method's name, the exception message and its source, and is shown to the
                // user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid whenever the box toggles. Ticking it first switches amPeriod to
        /// "MONTHWISE"; unticking leaves the period as it was and only reloads.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change of this box reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Opens the transaction dialog for the current row's invoice, filled from the row's IM_Id,
        /// IM_StrInvNo, IM_Date, CustName and IM_BillAmt cells.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmTrans = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int index = row.Index;

                // A row with no IM_Id value opens nothing. The other cells are read with ToString
                // and no null test, so a null in one of them throws and is caught below.
                if (dataGridView1["IM_Id", index].Value != null && dataGridView1["IM_Id", index].Value.ToString() != "")
                {
                    long InvId = Convert.ToInt64(dataGridView1["IM_Id", index].Value.ToString());
                    frmTrans.Id = InvId;
                    frmTrans.InvoiceNum = dataGridView1["IM_StrInvNo", index].Value.ToString();
                    // The date is converted from its string form, so parsing follows the current
                    // culture's date format.
                    frmTrans.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", index].Value.ToString());
                    frmTrans.AccName = dataGridView1["CustName", index].Value.ToString();
                    frmTrans.Amt = dataGridView1["IM_BillAmt", index].Value.ToString();
                    frmTrans.TableName = "invoice_transaction";
                    frmTrans.SectionName = "SalesGInvoiceTransactionList";
                    frmTrans.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    // ShowDialog is modal, so this handler waits until the transaction dialog
                    // closes.
                    frmTrans.ShowDialog();
                }
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Choosing an agent in the popup list reloads the grid.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the agent popup before it opens. It is placed 430 and 96 pixels from gbWork's
        /// top-left corner and given the company object, the section name and the group number from
        /// Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();    
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Print for Normal Invoice
        public  void Print_Invoice1(string strFlag)
        {
            // Prints the ticked invoices with the layouts chosen in frmInvoiceMultiTypeNew.
            // strFlag is the combo text, "Invoice" through "Invoice4". Unlike the summary methods
            // it has no try/catch, so failures reach the caller's handler, and it leaves the ticks
            // in place afterwards.
            int iRecCount = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            string strIds = "";
            string strPrintId = "";
            List<long> lInvIds = new List<long>();
            // The loop stops one row before the end, so the last grid row is never read.
            // Visibility is not tested, so a ticked row hidden by a filter is still printed.
            for (int i = 0; i < iRecCount; i++)
            {
                long lInvId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    lInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + lInvId.ToString() + ",";
                    intSelRecs = intSelRecs + 1;
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Removes the trailing comma; at least one id is present because of the check above.
            strIds = strIds.Substring(0,strIds.Length - 1);

            string InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm = new Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            // "Invoice" sends flag "0"; any other text sends its last character, so "Invoice3"
            // sends "3".
            if (strFlag == "Invoice") { frm.InvoiceFlag = "0"; } else { frm.InvoiceFlag = strFlag.Substring(strFlag.Length - 1); }
            // The dialog is modal. Its item types, extra id list and report names are read only
            // after it closes and are kept in the form's itemType and ReportNameInvoice.
            frm.ShowDialog();

            itemType = frm.item;
            strPrintId = frm.Ids;
            ReportNameInvoice = frm.ReportNameInvoice;

            // When the dialog returns no item types, the method ends without creating a viewer.
            if (itemType.Length == 0) return;

            int count = itemType.Length;
            string strShowHeaderFooter = "N";
            if (chkWithAddress.Checked) { strShowHeaderFooter = "Y"; } else { strShowHeaderFooter = "N"; }
            ABM_6.Reports.Master.rptViewer frm1 = new ABM_6.Reports.Master.rptViewer();
            // The first returned name always drives frm1; RepName changes only when a second name
            // exists. {"InvA"} gives InvA.rpt twice and takes the single-layout branch.
            // {"InvA","InvB"} differ and take the two-layout branch. {"InvA","InvA"} also takes
            // the single branch.
            frm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string RepName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                RepName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            // DMFactor comes from the MaxCounter1 key in section DBSalesGInvoiceList of the
            // company INI, and falls back to "20" when the key is absent.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
            List<AmisysItem> myList = new List<AmisysItem>();
            if (RepName == frm1.ReportName)
            {
                frm1.ReportPath = Program.oGlobal.RptPath;
                // With preview unticked, the viewer is told to print directly through DirectPrint
                // = "T".
                if (!chkPrintPreview.Checked)
                {
                    frm1.DirectPrint = "T";

                }
                // Nine named parameters: the header flag, the ticked ids as strIds1, the dialog's
                // ids as strIds2, DMFactor, the company name as footer, the GST number, fixed
                // literal State and StateCode values, and the GST charges group. The two-layout
                // branch builds the same list for each of its viewers.
                myList.Add(new AmisysItem("HeaderVisible", 0, strShowHeaderFooter, 0));
                myList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                myList.Add(new AmisysItem("strIds2", 0, strPrintId, 0));
                myList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                myList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                myList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                myList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                myList.Add(new AmisysItem("StateCode", 0, "24", 0));
                myList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                frm1.ParameterList = myList;
                // Only the first ticked option runs, checked in this order: e-mail, WhatsApp with
                // a saved PDF, WhatsApp upload, and otherwise the viewer is shown. MailId and
                // WhatsAppNo come from the checks in btnPrintNew_Click.
                if (chkEmail.Checked == true)
                {
                    frm1.blnmail = true;
                    frm1.ToEmail = MailId;
                    frm1.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string fileName = "";
                    SaveFileDialog save1 = new SaveFileDialog();
                    save1.Title = "Save PDF Files";
                    if (save1.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended to the chosen name. If the save dialog is cancelled,
                        // nothing is loaded or sent.
                        fileName = save1.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    frm1.FileName = fileName;
                    frm1.blnwhatapp = true;
                    frm1.ToNumber = WhatsAppNo;
                    frm1.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    // Export and upload flags are set, and blnwhatapp cleared, before
                    // Load_Function is called.
                    frm1.ExportFlag = "T";
                    frm1.UploadFlag = "T";
                    frm1.blnwhatapp = false;
                    frm1.Load_Function();
                   // callWhatsAPP_api reads frm1.strAdress and frm1.strfileName, so it comes after
                   // Load_Function. With an empty WhatsAppNo the viewer is loaded but no API call
                   // is made.
                   if(!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", frm1.strAdress, frm1.strfileName);
                    }
                }
                else
                {
                    frm1.Show();
                }
            }
            else
            {
                // Two-layout path: the first layout is handled here and the second in a fresh
                // viewer below, each by the same delivery route as a single layout.
                frm1.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    frm1.DirectPrint = "T";

                }
                // DMFactor is read again from the same INI key for this branch.
                DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                myList = new List<AmisysItem>();
                myList.Add(new AmisysItem("HeaderVisible", 0, strShowHeaderFooter, 0));
                myList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                myList.Add(new AmisysItem("strIds2", 0, strPrintId, 0));
                myList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                myList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                myList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                myList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                myList.Add(new AmisysItem("StateCode", 0, "24", 0));
                myList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                frm1.ParameterList = myList;
                // The first layout is delivered in the same order of options as in the
                // single-layout branch.
                if (chkEmail.Checked == true)
                {
                    frm1.blnmail = true;
                    frm1.ToEmail = MailId;
                    frm1.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string fileName = "";
                    SaveFileDialog save1 = new SaveFileDialog();
                    save1.Title = "Save PDF Files";
                    if (save1.ShowDialog() == DialogResult.OK)
                    {
                        fileName = save1.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling this first save dialog returns before the second layout is
                        // built, so neither layout is sent.
                        return;
                    }
                    frm1.FileName = fileName;
                    frm1.blnwhatapp = true;
                    frm1.ToNumber = WhatsAppNo;
                    frm1.Load_Function();
                }
                else if (chkwhatsappnew.Checked == true)
                {
                    frm1.ExportFlag = "T";
                    frm1.UploadFlag = "T";
                    frm1.blnwhatapp = false;
                    frm1.Load_Function();
                    if (!string.IsNullOrEmpty(WhatsAppNo))
                    {
                        Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", frm1.strAdress, frm1.strfileName);
                    }
                }
                else
                {
                    frm1.Show();
                }
                    // A new viewer takes the second layout, with its own settings and parameter
                    // list, separate from the first viewer, which has already been loaded or
                    // shown.
                    frm1 = new ABM_6.Reports.Master.rptViewer();
                    frm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";

                    frm1.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        frm1.DirectPrint = "T";

                    }

                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    myList = new List<AmisysItem>();
                    myList.Add(new AmisysItem("HeaderVisible", 0, strShowHeaderFooter, 0));
                    myList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    myList.Add(new AmisysItem("strIds2", 0, strPrintId, 0));
                    myList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    myList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    myList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    myList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    myList.Add(new AmisysItem("StateCode", 0, "24", 0));
                    myList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    frm1.ParameterList = myList;
                    if (chkEmail.Checked == true)
                    {
                        frm1.blnmail = true;
                        frm1.ToEmail = MailId;
                        frm1.Load_Function();
                    }
                    else if (chkWhatsapp.Checked == true)
                    {
                        string fileName = "";
                        SaveFileDialog save1 = new SaveFileDialog();
                        save1.Title = "Save PDF Files";
                        if (save1.ShowDialog() == DialogResult.OK)
                        {
                            fileName = save1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling the second save dialog ends the method; by then the first
                            // layout has already been delivered.
                            return;
                        }
                        frm1.FileName = fileName;
                        frm1.blnwhatapp = true;
                        frm1.ToNumber = WhatsAppNo;
                        frm1.Load_Function();
                    }
                    else if (chkwhatsappnew.Checked == true)
                    {
                        frm1.ExportFlag = "T";
                        frm1.UploadFlag = "T";
                        frm1.blnwhatapp = false;
                        frm1.Load_Function();
                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", frm1.strAdress, frm1.strfileName);
                        }
                    }
                    else
                {
                    frm1.Show();
                }
            }

        }


        /// <summary>
        /// Prints a delivery challan, e-way bill transport or packing slip for the ticked visible
        /// rows, stopping before the last grid row. Like Print_Invoice1 it has no try/catch and
        /// leaves the ticks in place.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int iRecCount = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            List<long> lInvIds = new List<long>();
            string strIds = "";
            for (int i = 0; i < iRecCount; i++)
            {
                long lInvId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        lInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + lInvId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
            }
            if (intSelRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strIds = strIds.Substring(0, strIds.Length - 1);

            string strShowHeaderFooter = "Y";
            if (chkWithAddress.Checked) { strShowHeaderFooter = "Y"; } else { strShowHeaderFooter = "N"; }
            ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
            // Only "E-WayBill-Transport" selects rptTransportEwaybill.Rpt. "Delivery Challan" and
            // "Packing Slip" share DeliveryChallanReport.Rpt and are told apart only by the Header
            // parameter.
            if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                frm.ReportName = "rptTransportEwaybill.Rpt";
            }
            else { frm.ReportName = "DeliveryChallanReport.Rpt"; }
            frm.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
            {
                frm.DirectPrint = "T";

            }
            // This DMFactor comes from the ChallanList section rather than DBSalesGInvoiceList,
            // and still defaults to "20".
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            // Place is built in the form City,State-Pincode from the global form settings. An
            // empty part still leaves its comma or dash in place.
            string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
            
            List<AmisysItem> myList = new List<AmisysItem>();
            myList.Add(new AmisysItem("HeaderVisible", 0, strShowHeaderFooter, 0));
            myList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            myList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            // The combo text goes in as Header, so the shared challan layout receives which
            // document was chosen.
            myList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            myList.Add(new AmisysItem("strIds1", 0, strIds, 0));
            myList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            myList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            // The GST number is sent under both strGSTNo and GSTNo.
            myList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            myList.Add(new AmisysItem("GSTName", 0,Program.oGlobal.FormName, 0));
            myList.Add(new AmisysItem("Place", 0, strPlace, 0));
            myList.Add(new AmisysItem("State", 0, "Gujarat", 0));
            myList.Add(new AmisysItem("StateCode", 0, "24", 0));
            frm.ParameterList = myList;
            // Only e-mail and the save-a-PDF WhatsApp route have branches here; with only
            // chkwhatsappnew ticked, the code falls through to the plain Show.
            if (chkEmail.Checked == true)
            {
                frm.blnmail = true;
                frm.ToEmail = MailId;
                frm.Load_Function();
            }
            else if (chkWhatsapp.Checked == true)
            {
                string fileName = "";
                SaveFileDialog save1 = new SaveFileDialog();
                save1.Title = "Save PDF Files";
                if (save1.ShowDialog() == DialogResult.OK)
                {
                    fileName = save1.FileName + ".pdf";
                }
                frm.FileName = fileName;
                frm.blnwhatapp = true;
                frm.ToNumber = WhatsAppNo;
                frm.Load_Function();
            }
            else
            {
                frm.Show();
            }
        }
        /// <summary>
        /// Handler of the print button. It routes by cmbPrintList.Text and checks e-mail and
        /// WhatsApp sends before printing. It also sets MailId and WhatsAppNo, which the print
        /// methods read.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {

            try
            {
                // The separator entry does nothing.
                if (cmbPrintList.Text == "-------------") return;

                // E-way bill and e-invoice items are handed off as a whole, without the customer
                // checks below, even when e-mail or WhatsApp is ticked.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF"
                    || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                }
                else
                {

                    // For e-mail, every ticked row, visible or not, must share one IM_CustId, and
                    // the first ticked row fixes lcust. With ticked rows for customers 7, 7 and 9,
                    // the third row raises the warning and nothing prints.
                    if (chkEmail.Checked == true)
                    {
                        int iSelRecs = 0;
                        long lcust = 0;

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {

                                if (iSelRecs == 0) { lcust = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()); }

                                if (lcust != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                iSelRecs = iSelRecs + 1;

                            }
                        }

                        //-------------------------------------

                        if (iSelRecs <= 0)
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }



                        DataTable dt1 = new DataTable();

                        // Loads the customer's account into dt1. Rows[0] is read without a
                        // row-count test, so an empty result throws and lands in the catch.
                        Program.ObjAccountDL.ReadAccountNew_DataTable(lcust, ref dt1);
                        MailId = "";

                        if (dt1.Rows[0]["AD_Email"] != null && dt1.Rows[0]["AD_Email"].ToString() != "")
                        {


                            MailId = dt1.Rows[0]["AD_Email"].ToString();

                        }

                        // A customer with no e-mail address stops the whole print.
                        if (MailId.ToString().Trim().Length == 0)
                        {
                            MessageBox.Show("Add E-Mail Id In This Customer ");
                            return;
                        }
                    }

                    // Both WhatsApp options apply the same one-customer rule. If e-mail is also
                    // ticked, both checks run in turn, and the print methods then take the e-mail
                    // route first.
                    if (chkWhatsapp.Checked == true || chkwhatsappnew.Checked == true)
                    {
                        int iSelRecs = 0;
                        long lcust = 0;

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {

                                if (iSelRecs == 0) { lcust = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()); }

                                if (lcust != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                                {
                                    MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                iSelRecs = iSelRecs + 1;

                            }
                        }

                        //-------------------------------------

                        if (iSelRecs <= 0)
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // WhatsAppNo is fetched by customer id. It may come back empty, and the
                        // upload route tests for that before calling the API.
                        WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(lcust.ToString());
                    }
                    string strItem;
                    strItem = cmbPrintList.Text;

                    // Dispatch goes by exact combo text, and any text not matched here goes to
                    // Print_InvoiceListNew. "Transport" reuses btnTransport_Click with this
                    // click's sender and arguments.
                    if (strItem == "Invoice" || strItem == "Invoice1" || strItem == "Invoice2" || strItem == "Invoice3" || strItem == "Invoice4") Print_Invoice1(strItem);
                    else if (strItem == "GST Summary" || strItem == "TCS Summary AccWise" || strItem == "TCS List AccWise" || strItem == "TCS Summary" || strItem == "GST Summary-HSNDetails" || strItem == "GST Summary-Details" || strItem == "CustWise GST Summary" || strItem == "CustWise GST Summary-Details")
                        Print_GSTSummary();

                    else if (strItem == "Delivery Challan" || strItem == "E-WayBill-Transport" ||strItem=="Packing Slip")
                        Print_DelivaryChallan();
                    else if (strItem == "InvoiceDetail")
                        Print_InvoiceListdetailNew();
                    else if (strItem == "Transport")
                        btnTransport_Click(sender, e);
                    else
                        Print_InvoiceListNew();
                }
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a GST or TCS summary report for the ticked visible rows, passing the period and
        /// the registration filter, then clears every tick.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            { 
                string strInvoiceIds = "";
                int iRecCount = dataGridView1.Rows.Count - 1;
                DateTime dtFromDate = amPeriod.FromDate;
                DateTime dtToDate = amPeriod.ToDate;
                //----
                int iSelRecs = 0;
                // Unlike the invoice and challan prints, this loop covers all rows, including the
                // last.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lInvId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lInvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvoiceIds = strInvoiceIds + lInvId.ToString() + ",";
                            iSelRecs = iSelRecs + 1;
                        }
                    }
                }

                if (iSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strInvoiceIds.Length > 0)
                {
                    strInvoiceIds = strInvoiceIds.Substring(0, strInvoiceIds.Length - 1);
                }
                // HeaderVisible is fixed at "Y" here; chkWithAddress is not consulted.
                string strShowHeaderFooter = "Y";

                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                // The report file is chosen by exact combo text; the list covers the texts
                // btnPrintNew_Click routes to this method plus "GST Summary1".
                if (cmbPrintList.Text == "GST Summary") { frm.ReportName = "rptSalesGSTSummary.rpt"; }
                else if (cmbPrintList.Text == "TCS Summary") { frm.ReportName = "rptSalesTCSSummary.rpt"; }
                else if (cmbPrintList.Text == "TCS Summary AccWise") { frm.ReportName = "rptSalesTCSSummaryAccWise.rpt"; }
                else if (cmbPrintList.Text == "TCS List AccWise") { frm.ReportName = "rptSalesTCSListAccWise.rpt"; }

                else if (cmbPrintList.Text == "GST Summary-Details") { frm.ReportName = "rptSalesGSTSummaryDetails.rpt"; }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails") { frm.ReportName = "rptSalesGSTSummaryHSNDetails.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary") { frm.ReportName = "rptSalesGSTSummary_Cust.rpt"; }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details") { frm.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt"; }
                else if (cmbPrintList.Text == "GST Summary1") { frm.ReportName = "rptSalesGSTSummary1.rpt"; }
                //---
                string strSelectionFormula = "From :  " + dtFromDate.ToShortDateString() + "   To :  " + dtToDate.ToShortDateString();
                //-----
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> myList = new List<AmisysItem>();
                myList.Add(new AmisysItem("HeaderVisible", 0, strShowHeaderFooter, 0));
                myList.Add(new AmisysItem("strIds1", 0, strInvoiceIds, 0));
                myList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                // Header carries the "From : ... To : ..." text built from amPeriod in short date
                // format. FromDate and ToDate carry the same two dates separately.
                myList.Add(new AmisysItem("Header", 0, strSelectionFormula, 0));
                myList.Add(new AmisysItem("FromDate", 0, dtFromDate.ToShortDateString(), 0));
                myList.Add(new AmisysItem("ToDate", 0, dtToDate.ToShortDateString(), 0));
                // "--ALL--" in cmbRegisterd sends an empty SubHeader; any other choice sends its
                // text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    myList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0)); 
                }
                else
                {
                    myList.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                frm.ParameterList = myList;
                // Same order of delivery options as the invoice print, but without the WhatsApp
                // upload route.
                if (chkEmail.Checked == true)
                {
                    frm.blnmail = true;
                    frm.ToEmail = MailId;
                    frm.Load_Function();
                }
                else if (chkWhatsapp.Checked == true)
                {
                    string fileName = "";
                    SaveFileDialog save1 = new SaveFileDialog();
                    save1.Title = "Save PDF Files";
                    if (save1.ShowDialog() == DialogResult.OK)
                    {
                        fileName = save1.FileName + ".pdf";
                    }
                    frm.FileName = fileName;
                    frm.blnwhatapp = true;
                    frm.ToNumber = WhatsAppNo;
                    frm.Load_Function();
                }
                else
                {
                    frm.Show();
                }

                //-----
                chkSelectAll.Checked = false;
                // The ticks on every row are cleared after delivery.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        

        /// <summary>
        /// On close, the global selected customer, item, supplier and agent ids are reset to 0.
        /// Program.frmZGInvoiceList receives a new instance of this form, so later use gets a fresh
        /// form rather than this closing one.
        /// </summary>
        private void frmGInvoiceLumpDiscList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceLumpDiscList();
        }
        /// <summary>
        /// Places the popup 650 and 20 pixels from gbWork's corner and loads its items from the
        /// accounts in group Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Reloads the grid. There is no try/catch here, so an exception goes back to whatever
        /// raised the selection event.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts the ticked invoices, stopping at two, so intSelRecs ends as 0, 1 or 2. intID and
        /// the intRow field take the last counted row, so a count of 1 means they name the single
        /// ticked invoice.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The last grid row is skipped. Ticks on rows 2 and 5 give intSelRecs 2, with
                // intID and intRow taken from row 5, before the early return. With no ticks, intID
                // keeps the caller's value.
                for (int i = 0; i < rows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception pEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + pEx.Message + " Source : " + pEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
