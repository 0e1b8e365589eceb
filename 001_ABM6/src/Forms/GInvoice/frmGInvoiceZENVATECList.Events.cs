/*
 * Handles the printing and row actions of an invoice list grid. Each action first reads its rows
 * from dataGridView1: some use the checkbox in column 0 and others use the current row. Several
 * treat the grid's last row as a trailing row with no invoice, either by looping to Count - 1 or
 * by returning when the current row is that row. Report actions fill a report viewer with a report
 * file and parameters, then show it, or set its mail or WhatsApp flags and call Load_Function. The
 * methods share form fields such as GvId, intRow, MailId, WhatsAppNo and LogMessage. Most filter
 * controls reload the grid through Fill_InviceGridView, and several handlers only do so while
 * FilterFlag is "T".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList : Form
    {
        #region " Procedures "

        /// <summary>
        /// Builds a comma list of the IM_Id values from rows that are both checked and visible, and
        /// picks a report file from the exact text of cmbPrintList. It then passes the list, period
        /// dates and header flags as named parameters and sends the report by mail or WhatsApp, or
        /// shows it. For example, if rows with ids 5 and 9 are checked, strids becomes "5,9," and
        /// is trimmed to "5,9". This loop covers every grid row, including the last one.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strids = "";
                int intRecCount = dataGridView1.Rows.Count - 1;

                DateTime FromDate;
                DateTime ToDate;

                // The report period comes from amPeriod and is used for both the Header text and
                // the separate FromDate/ToDate parameters.
                FromDate = amPeriod.FromDate;
                ToDate = amPeriod.ToDate;

                int intSelRecs = 0;
                int I = 0;
                
                // fill Invoice id in []
                for (I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        Int64 IsSelect = 0;
                        if (dataGridView1.Rows[I].Visible)
                        {
                            IsSelect = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            strids += IsSelect.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                // With nothing selected, the method returns before any viewer is created, so the
                // row checks stay as they are.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Remove extra comma at end
                if (strids.Length > 0)
                    strids = strids.Substring(0, strids.Length - 1);

                // HeaderFlag reaches the report as the HeaderVisible parameter: "Y" when
                // ChkWithAddress is checked, otherwise "N".
                string HeaderFlag = "Y";
                if (ChkWithAddress.Checked)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }

                ABM_6.Reports.Master.rptViewer frmRpt = new ABM_6.Reports.Master.rptViewer();
                // The report file is chosen by a case-sensitive match on the combo text. If the
                // text matches none of the seven names, no ReportName is assigned here.
                if (cmbPrintList.Text == "GST Summary")
                {
                    frmRpt.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    frmRpt.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    frmRpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    frmRpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    frmRpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    frmRpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    frmRpt.ReportName = "rptSalesGSTSummary1.rpt";
                }
                // ToShortDateString formats with the current culture, so the header shows dates in
                // the machine's short date pattern, for example "From :  01/04/2024   To :
                // 31/03/2025" under a day/month culture.
                string Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                frmRpt.ReportPath = Program.oGlobal.RptPath;




                // The id list travels as the strIds1 parameter, and CurrentYear is taken from
                // Program.CurrentYear.
                List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();
                item.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                item.Add(new Weldano.AmisysItem("strIds1", 0, strids, 0));
                item.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                item.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                item.Add(new Weldano.AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                item.Add(new Weldano.AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));

                // SubHeader carries the registered/unregistered filter text, or an empty string
                // when the combo shows "--ALL--".
                if (cmbRegisterd.Text != "--ALL--")
                {
                    item.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    item.Add(new Weldano.AmisysItem("SubHeader", 0,"", 0));
                }
                
                frmRpt.ParameterList = item;


                // Email is checked first, so if both chkEmail and chkWhatsapp are checked, only
                // the mail route runs. MailId must already hold an address, which btnEmail_Click
                // sets.
                if (chkEmail.Checked)
                {
                    frmRpt.blnmail = true;
                    frmRpt.ToEmail = MailId;
                    frmRpt.Load_Function();
                }
                else if (chkWhatsapp.Checked)
                {
                    string filePath = "";

                    // The WhatsApp route first needs a local file name, which is given to the
                    // viewer as FileName before Load_Function runs.
                    System.Windows.Forms.SaveFileDialog file = new System.Windows.Forms.SaveFileDialog();
                    file.Title = "Save PDF Files";
                    if (file.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended unless the chosen name already ends with it. A
                        // cancelled dialog stops here without sending.
                        filePath = file.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? file.FileName : file.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    frmRpt.FileName = filePath;

                    // WhatsAppNo is the form field holding the target number. It is read here as
                    // it stands.
                    frmRpt.blnwhatapp = true;
                    frmRpt.ToNumber = WhatsAppNo;
                    frmRpt.Load_Function();

                }
                else
                {
                    frmRpt.Show();
                }
                // After a report is sent or shown, select-all and every row's checkbox are
                // cleared. The earlier returns (no selection, cancelled save dialog) skip this, so
                // their checks remain.
                chkSelectAll.Checked = false;
                for (I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions become a single text of the form "Err ~ <form> ~  <method>()  :
                // <message> Source : <source>", which is shown to the user and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Runs the transport print and then clears all checks. Read_InvoiceData_ToPrint returns
        /// normally even when it stops early, so the checks are cleared in every case that does not
        /// throw.
        /// </summary>
        private void btnTransport_Click()
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int count = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int I = 0; I < count; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected invoices through the data layer and then opens Transport.rpt. The
        /// ids of every checked row are gathered; unlike Print_GSTSummary, visibility is not
        /// tested. Delete_rpt_invoice(0) runs once, and then each invoice is read with
        /// Read_InvoiceNew and passed to Print together with the Original/duplicate text, the
        /// address flag and PrintFlag.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {

                int count = dataGridView1.Rows.Count;

                List<long> arrSelInvoiceNo = new List<long>();

                DataGridViewRow dgRow = new DataGridViewRow();
                // intRow is taken from the current row. If there is no current row, reading Index
                // throws and the catch block reports it.
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;

                for (int i = 0; i < count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        arrSelInvoiceNo.Add(long.Parse(dataGridView1["iM_ID", i].Value.ToString()));
                    }
                }

                // Originaldup is a form field, and it is set to "Original" before any Print call
                // uses it.
                Originaldup = "Original";

              

                // An empty selection returns before Delete_rpt_invoice, so nothing is removed.
                if (arrSelInvoiceNo.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int nInv = arrSelInvoiceNo.Count;
                // The delete runs before the loop, so it comes ahead of every Print call in this
                // run.
                int val1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Oinvoice = new ABM6_Invoice.Defination.Invoice();
                char WithAddress = 'T';
        

                // WithAddress is reset to 'Y' or 'N' from ChkWithAddress on every pass, so its
                // initial 'T' never reaches Print.
                for (int i = 0; i < nInv; i++)
                {
                    Int64 InvId = Convert.ToInt64(arrSelInvoiceNo[i].ToString());

                    Oinvoice = Program.ObjInvoiceDL.Read_InvoiceNew(InvId);

                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    int val = Program.ObjInvoiceDL.Print(Oinvoice, Originaldup, WithAddress, PrintFlag);
                }

                if (nInv == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                if (nInv != 0)
                {
                    // The report is fed only the machine id from Program.oGlobal.MacId, through
                    // item[0]. The report reads no invoice id list from here.
                    ABM_6.Reports.Master.rptViewerCustomer frmRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    frmRpt.ReportName = "Transport.rpt";
                    frmRpt.ReportPath = Program.oGlobal.RptPath;
                    frmRpt.ParameterFieldCount = 3;
                    string[] Selvalues = new string[10];
                    Selvalues[0] = Program.oGlobal.MacId.ToString();
                    frmRpt.item[0] = Program.oGlobal.MacId.ToString();

                    // The same routing as in Print_GSTSummary: mail first, then WhatsApp with a
                    // save dialog, else an on-screen viewer.
                    if (chkEmail.Checked)
                    {
                        frmRpt.blnmail = true;
                        frmRpt.ToEmail = MailId;
                        frmRpt.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string filePath = "";
                        System.Windows.Forms.SaveFileDialog file = new System.Windows.Forms.SaveFileDialog();
                        file.Title = "Save PDF Files";
                        if (file.ShowDialog() == DialogResult.OK)
                        {
                            filePath = file.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? file.FileName : file.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        frmRpt.FileName = filePath;

                        frmRpt.blnwhatapp = true;
                        frmRpt.ToNumber = WhatsAppNo;
                        frmRpt.Load_Function();
                    }
                    else
                    {
                        frmRpt.Show();
                    }
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the shared customer, item, supplier and agent selections. It also puts a new
        /// instance in Program.frmZGInvoiceList, so the next use of that reference gets a fresh
        /// form.
        /// </summary>
        private void frmGInvoiceZENVATECList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceZENVATECList(); ;
        }

        /// <summary>
        /// Counts checked rows, skipping the trailing last row, and stops as soon as a second one
        /// is found, so intSelRecs ends as 0, 1 or 2. The id is written to the GvId field and the
        /// row to intRow. The intID parameter is not written in this body, and callers pass GvId
        /// for it. For example, with rows 1 and 4 checked, the loop returns at row 4 with
        /// intSelRecs 2, intRow 4 and GvId holding row 4's id.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                // The count is reset on entry, so any value passed in by the caller is ignored.
                intSelRecs = 0;
                int intRecCount = dataGridView1.Rows.Count;

                for (int I = 0; I < intRecCount - 1; I++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        GvId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = I;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        /// <summary>
        /// Prints InvoiceHDReport.rpt for the checked rows, skipping the trailing last row and not
        /// testing visibility. This method has no try/catch, so a bad IM_Id value makes Int64.Parse
        /// throw to the caller.
        /// </summary>
        public void Print_HasteInvoice()
        {

            int intRecCount = dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            Int64[] SelInvoiceNo = new Int64[intRecCount];

            List<long> arrSelInvoiceNo = new List<long>();

            string strids = "";
            string strids2 = "";
            // fill Invoice id in []
            for (int I = 0; I < intRecCount; I++)
            {
                Int64 IsSelect = 0;
                if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                {
                    IsSelect = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                    SelInvoiceNo[intSelRecs] = IsSelect;
                    strids += IsSelect.ToString() + ",";
                    intSelRecs++;
                }
            }


            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // At least one id has been appended at this point, so the string always ends with
                // a comma to remove.
                strids = strids.Substring(0, strids.Length - 1);
                int x = 1;
                Int64[] SelInvoiceNo2 = new Int64[x];
                SelInvoiceNo2[0] = 1;
                // strIds2 is always sent as "1".
                strids2 = "1";

                string WithAddress = "N";
                if (ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }
                ABM_6.Reports.Master.rptViewer frmRpt = new ABM_6.Reports.Master.rptViewer();
                frmRpt.ReportName = "InvoiceHDReport.rpt";
                frmRpt.ReportPath = Program.oGlobal.RptPath;
                
                // The value read for key MaxCounter1 under section DBSalesInvoiceList of the
                // company INI, with "20" given as the last argument, is passed to the report as
                // DMFactor.
                string maxcounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> item = new List<Weldano.AmisysItem>();
                item.Add(new Weldano.AmisysItem("HeaderVisible", 0, WithAddress, 0));
                // FooterName is the company name held in Program.CmpName.
                item.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                item.Add(new Weldano.AmisysItem("DMFactor", 0, maxcounter, 0));
                item.Add(new Weldano.AmisysItem("strIds1", 0, strids, 0));
                item.Add(new Weldano.AmisysItem("strIds2", 0, strids2, 0));

                frmRpt.ParameterList = item;
                frmRpt.Show();
            }
        }
           
        /// <summary>
        /// Unlike the combo handlers, this checkbox reloads the grid without checking FilterFlag.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, System.EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }


        /// <summary>
        /// Places the haste list relative to the gbWork group box. For example, a box at (10, 20)
        /// puts the list at (590, 190), with a size of 420 x 350. GrpNo combines the customer group
        /// and the haste group as a comma-separated pair.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 170;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpHaste;
            alstHaste.strSectionName = "UserAccountList12";
        }

        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstSaleMan_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// The salesman list uses the same position and size as the haste list, but is limited to
        /// the sales-man group.
        /// </summary>
        private void alstSaleMan_ShowList()
        {
            alstSaleMan.X_Axis = gbWork.Location.X + 580;
            alstSaleMan.Y_Axis = gbWork.Location.Y + 170;
            alstSaleMan.W_Width = 420;
            alstSaleMan.H_Height = 350;
            alstSaleMan.objCmp = Program.MyCmp2;
            alstSaleMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSaleMan.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// The transport list opens further left and higher than the haste and salesman lists, at
        /// gbWork plus (127, 130).
        /// </summary>
        private void alstTransport_ShowList()
        {
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;
            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        private void alstTransport_SelIndexChanged()
        {
            Fill_InviceGridView();
        }
        
        /// <summary>
        /// Opens the received-form dialog for the current row's invoice and reloads the grid after
        /// the dialog closes. A missing current row or the trailing last row does nothing.
        /// </summary>
        private void btnRcvdForm_Click(object sender, System.EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {

            }
            else
            {
                string strRNo = "";
                if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    // The id is passed to the dialog as a string through its GvId property.
                    strRNo = dataGridView1["IM_Id", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                }
                ABM_6.Forms.Invoice.FrmCFormZENVATEC frm = new Forms.Invoice.FrmCFormZENVATEC();
                frm.GvId = strRNo.ToString();
                
                frm.ShowDialog();

                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// These filter combos reload the grid only while FilterFlag is "T". With any other value,
        /// a selection change leaves the grid as it is.
        /// </summary>
        private void cmbRcvdForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Opens the LR number editor in "Edit" mode with Flag "N" for the current row's invoice.
        /// After the editor closes, it refreshes the grid with Update_FillGV. This handler has no
        /// try/catch.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            DataGridViewRow dgRow = new DataGridViewRow();
            dgRow = dataGridView1.CurrentRow;
            intRow = dgRow.Index;

            // The trailing row holds no invoice, so nothing is opened there.
            if (intRow != (dataGridView1.Rows.Count - 1))
            {
            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
            }
            else
            { return; }

            ABM_6.Forms.Invoice.frmUpdateLRNo objfrmUpdateLRNo = new ABM_6.Forms.Invoice.frmUpdateLRNo();
            objfrmUpdateLRNo.SaveFlag = "Edit";
            objfrmUpdateLRNo.Flag  = "N";
            // Converting GvId through a string yields the same Int64 value.
            objfrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
            objfrmUpdateLRNo.ShowDialog();
           
            Update_FillGV();
            // GvId is zeroed after the refresh, so a later action starts without an invoice id
            // left from this one.
            GvId = 0;
            chkSelectAll.Checked = false;
        }

        /// <summary>
        /// The major list opens at the same position and size as the transport list, limited to the
        /// major group.
        /// </summary>
        private void alstMajor_ShowList()
        {
            alstMajor.X_Axis = gbWork.Location.X + 127;
            alstMajor.Y_Axis = gbWork.Location.Y + 130;
            alstMajor.W_Width = 420;
            alstMajor.H_Height = 350;
            alstMajor.objCmp = Program.MyCmp2;
            alstMajor.GrpNo = Program.oGlobal.GrpMajor.ToString();
            alstMajor.strSectionName = "UserAccountList12";
        }

        private void alstMajor_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Applies the commission percentage in txtAgnetCommPer to the selected invoices after a
        /// Yes/No confirmation. It then writes the same text into the IM_AgentCommPer cells of the
        /// checked, visible, non-trailing rows, so the grid matches without a reload.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is set from the current row. If there is no current row, the exception is
                // caught and reported.
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                intRow = dgRow.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string arrSelInvoiceNo = "";
                int intSelRecs = 0;

                // This one-argument overload returns the selection as a string for
                // Update_AgentComm and sets intSelRecs.
                arrSelInvoiceNo = Get_Selected_Invoices(ref intSelRecs);

                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult result;
                result = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        double dblCommper = 0;
                        dblCommper = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(arrSelInvoiceNo, dblCommper);

                        MessageBox.Show("Update Record Saved Successfully .");

                        //	Update comm per in grid
                        int intRecCount = dataGridView1.Rows.Count - 1;
                        for (int I = 0; I < intRecCount; I++)
                        {
                            if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                            {
                                if (dataGridView1.Rows[I].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", I].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // The box is reset to "0", which passes the empty-text check on the next
                        // click.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Only the position, company object and search mode are set for the item list. SearchFlag
        /// is the ItemFilter value from the Common section, with "false" given as the last
        /// argument.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;

            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstItem_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void cmbSubUnderGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }


        /// <summary>
        /// Refills cmbSubUnderGroup with the sub-groups under the customer group. "---All---" is
        /// added first with an empty value, so index 0 always exists, and the combo text is then
        /// set to it.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<ABM6_Account.AccountGroup> result = new List<ABM6_Account.AccountGroup>();

                // The arguments "-", "" and "SG" are passed unchanged to ReadAllUnderGroup,
                // together with the customer group number.
                result = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", Program.oGlobal.GrpCustomer.ToString());

                cmbSubUnderGroup.Items.Clear();

                cmbSubUnderGroup.Items.Add(new Weldano.AmisysItem("---All---", 0, "", 0));

                if (result.Count > 0)
                {
                    for (int I = 0; I < result.Count; I++)
                    {
                        // Each entry keeps the account name as display text, along with its
                        // account id and account type.
                        cmbSubUnderGroup.Items.Add(new Weldano.AmisysItem(result[I].Name__AM_AccName.ToString(), result[I].Id__AM_AccId, result[I].AccType__AM_AccType, 0));
                    }
                }

                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Requires exactly one checked non-trailing row. It reads that row's customer account,
        /// takes its AD_Email into MailId and calls Print. The counting loop stops once the count
        /// passes 2, which is enough to tell zero, one and more apart.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            int IntSelRecs = 0;
            int intID = -1;

            for (int I = 0; I < dataGridView1.Rows.Count - 1; I++)
            {
                if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                {
                    intID = I;
                    IntSelRecs = IntSelRecs + 1;
                    if (IntSelRecs > 2)
                        break;
                }
            }

            if (IntSelRecs==0)
            {
                MessageBox.Show("Select Any Record");
            }
            else if (IntSelRecs > 1)
            {
                MessageBox.Show("Select any One Record ");
            }
            else
            {
            System.Data.DataTable dt1;
                // intID holds the grid row index of the last checked row found, and the IM_CustId
                // in that row is used to look up the account.
                Int64 Tag = Convert.ToInt64(dataGridView1["IM_CustId", intID].Value.ToString());

            dt1 = new System.Data.DataTable();

            Program.ObjAccountDL.ReadAccountNew_DataTable(Tag, ref dt1);

            MailId = "";
            // A DBNull value gives an empty string from ToString, so a null email column leaves
            // MailId empty.
            if ((dt1.Rows[0]["AD_Email"] != null) && dt1.Rows[0]["AD_Email"].ToString() != "")
            {
                MailId = dt1.Rows[0]["AD_Email"].ToString();
            }
            // blnMailFlag is set to true before the empty-address check, so it remains true when
            // the method returns at the message.
            blnMailFlag = true;

            if (MailId.ToString().Trim().Length == 0)
            {
                MessageBox.Show("Add E-Mail Id In This Customer ");
                    return;
            }
            Print();
                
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
        /// Copies the selected invoices through InserttempData. Each checked, visible row's prefix
        /// and invoice number are first tested with IsDuplicate_InvoiceNo_ZENVATEC_Copy. Duplicates
        /// are collected as bill numbers and left out, and the rest are collected as ids. For
        /// example, InvNo 101 (duplicate) and id 55 (InvNo 102, new) give arrBillNo "101," and
        /// arrSelInvoiceNo "55".
        /// </summary>
        private void btnCopyBill_Click(object sender, EventArgs e)
        {
            try
            {
            // SelectedValue must be numeric text, and an account value of 0 is treated as no
            // account chosen.
            long SalesACID = Int64.Parse(cmbsales.SelectedValue.ToString());
            if (SalesACID == 0)
            {
                MessageBox.Show("Select Sales A/C");
                cmbsales.Focus();
                return;
                }

                string tableflag = "";
                // The chosen sales account decides the target table flag: the first GST sales
                // account gives "ZENVATEC" and the second gives "SPL". Any other account leaves
                // tableflag empty, and that empty flag is passed on unchanged.
                if (Program.oGlobal.GSTSalesAcc == SalesACID)
                {
                    tableflag ="ZENVATEC";
                }
                else if ( Program.oGlobal.GSTSalesAcc2 == SalesACID)
                {
                    tableflag ="SPL";
                }

                string arrSelInvoiceNo = "";
                string arrBillNo = "";

                int Count = 0;
                for (int I = 0; I < dataGridView1.Rows.Count; I++)
            {
                    if (System.Convert.ToBoolean(dataGridView1[0, I].Value))
                    {
                        Int64 IsSelect = 0;
                        int InvNo = 0;
                        string Prefix = "";
                        if (dataGridView1.Rows[I].Visible)
                    {
                            IsSelect = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());

                            // A non-integer IM_InvNo makes int.Parse throw, and the catch block
                            // reports it before anything is copied.
                            InvNo = int.Parse(dataGridView1["IM_InvNo", I].Value.ToString());
                            Prefix = dataGridView1["IM_Prefix", I].Value.ToString();

                            bool	blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC_Copy(Prefix, "", "", InvNo, 0, 10, tableflag);
                            if ( blnDuplicate)
                            {
                                arrBillNo = arrBillNo + InvNo.ToString() + ",";
                            }
                            else
                            {
                                arrSelInvoiceNo = arrSelInvoiceNo + IsSelect.ToString() + ",";
                                Count = Count + 1;
                            }

                        }
                    }
                }
                // The three outcomes are: nothing checked (message), every checked bill a
                // duplicate (message), or some duplicates, in which case the user may skip them or
                // cancel.
                if (Count == 0 && arrBillNo.Length == 0)
                {
                    MessageBox.Show("Select Record To Copy", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (Count == 0 && arrBillNo.Length > 0)
                {
                    MessageBox.Show("Your Selected Bill Number is already exists please select another bill", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
                }
            if (arrBillNo.Length >0)
            {
                    DialogResult result;
                    // arrBillNo still ends with a comma in this message, for example "(101,)".
                    result = MessageBox.Show("Your Bill Number (" + arrBillNo + ") is  already exits You want to skip this bill  ?"," ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }
                // Remove extra comma at end
                if (arrSelInvoiceNo.Length > 0)
                    arrSelInvoiceNo = arrSelInvoiceNo.Substring(0, arrSelInvoiceNo.Length - 1);

                Program.ObjInvoiceDL.InserttempData(arrSelInvoiceNo, tableflag);
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Updates the received-challan flag for one invoice. When Program.oGlobal.CurrentRowFlag
        /// is "T", the invoice comes from exactly one checked row; otherwise it comes from the
        /// current row, and the trailing last row is skipped. After the update, the grid is
        /// refreshed and GvId is zeroed.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices also sets intRow to the checked row, and the
                    // IM_RcvdChallan read below depends on that.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        // A wrong selection count clears every checkbox and moves focus to column
                        // 0 of the current row before returning.
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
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

                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                        {
                            return;
                        }

                        intRow = dataGridView1.CurrentRow.Index;

                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }

                // The row's current IM_RcvdChallan text is sent with the id, and the data layer
                // decides the new flag. A null cell throws here, and the catch block reports it.
                string RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan);
                MessageBox.Show("Record Update Successfully");

                Update_FillGV();
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Toggles the manual-clear state of the current row's bill. Clearing passes "T" to
        /// ManualClear_Bill, and unclearing passes "F". A row whose column 3 background is
        /// LightYellow cannot be changed.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                {
                    return;
                }


                  intRow = dataGridView1.CurrentRow.Index;

                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    // Colors are compared through their ToString text, which for the named color
                    // is "Color [LightYellow]". A background set from the same ARGB values gives
                    // "Color [A=255, R=255, G=255, B=224]" and does not match.
                    if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                    {
                        MessageBox.Show("You can not Clear this Record.");
                        return;
                    }

                // Empty or null IM_RMClear and Flag cells both default to "F".
                string blnClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    blnClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }
                string Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    Flag = dataGridView1["Flag", intRow].Value.ToString();
                }
                // Flag "C" with RMClear "F" counts as already cleared and stops here. Flag "C"
                // with RMClear "T" goes on to the unclear prompt.
                if (Flag == "C" && blnClear == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }
                if (blnClear == "T")
                    {
                    DialogResult result;
                    result = MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (result)
                    {
                        case DialogResult.Yes:

                            // ManualClear_Bill is called only for a positive id.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");

                                LogMessage = "Bill UnClear Successfully.";

                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;
                        case DialogResult.No:
                            // Answering No is only logged, and this log text reads as a delete
                            // refusal.
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    DialogResult result;
                    result = MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (result)
                    {
                        case DialogResult.Yes:

                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");

                                LogMessage = "Bill  Clear Successfully.";

                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);

                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }

                }

                // The grid is refreshed and GvId zeroed whichever answer was given.
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
