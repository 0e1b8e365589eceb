/*
 * Prints and sends reports for the lump invoice list. btnPrintNew_Click reads the option chosen in
 * cmbPrintList. When e-mail or either WhatsApp box is ticked, it checks that every ticked grid row
 * belongs to one customer and loads that customer's address into MailId or WhatsAppNo, then hands
 * off to a Print_ method. Each Print_ method joins the IM_Id values of ticked rows in
 * dataGridView1 (column 0 holds the tick box) into a comma-separated string and builds a parameter
 * list for an rptViewer. It then routes output in a fixed precedence: chkEmail first, then a saved
 * PDF with chkWhatsapp, then (for invoices only) ExportFlag and UploadFlag with chkwhatsappnew,
 * otherwise Show. The other handlers open a transaction dialog for a double-clicked row, set up
 * the two account pick lists that refill the grid, count selected invoices for callers and reset
 * global selection state on close.
 */
#region Using
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using ClassLibrary1;
using Weldano;
using ObbeNix;
using MySql.Data;
using System.Reflection;
using ABM_6.Reports.Master;


#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        #region Controls Events

        /// <summary>
        /// Opens the transaction dialog for the current row. Values come from the named columns
        /// IM_Id, IM_StrInvNo, IM_Date, CustName and IM_BillAmt, so a null cell in any of the last
        /// four makes Value.ToString() throw, and the catch below reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objtran = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();

                // CurrentRow is null when the grid has no current cell; dr.Index then throws and
                // is reported by the catch.
                dr = dataGridView1.CurrentRow;
                int Index = dr.Index;

                // A row whose IM_Id is null or empty opens nothing.
                if (dataGridView1["IM_Id", Index].Value != null && dataGridView1["IM_Id", Index].Value.ToString() != "")
                {
                    long vid = System.Convert.ToInt64(dataGridView1["IM_Id", Index].Value.ToString());
                    objtran.Id = vid;
                    objtran.InvoiceNum = dataGridView1["IM_StrInvNo", Index].Value.ToString();
                    // The date is turned into its display string and parsed back, so both steps
                    // use the current culture; text that culture cannot parse throws
                    // FormatException.
                    objtran.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", Index].Value.ToString());
                    objtran.AccName = dataGridView1["CustName", Index].Value.ToString();
                    objtran.Amt = dataGridView1["IM_BillAmt", Index].Value.ToString();
                    // TableName and SectionName are fixed strings, the same for every row; only
                    // the id and the display fields vary.
                    objtran.TableName = "invoice_transaction";
                    objtran.SectionName = "SalesGInvoiceTransactionList";
                    objtran.StartPosition = FormStartPosition.CenterParent;
                    // ShowDialog blocks until the dialog closes, and nothing is read back from
                    // objtran afterwards.
                    objtran.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Each handler here reports failures the same way: it joins the form name, method
                // name, message and source into LogMessage, shows it, then writes it through the
                // global exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Picking an entry in alstagent refills the invoice grid. A failure is shown and logged,
        /// not rethrown.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // The popup sits at a fixed offset from the gbWork group box, so it moves with
                // gbWork.
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;

                // Unlike alstHaste_ShowList, this assigns no Items; the list gets a company
                // object, a section name and the agent group number instead.
                alstagent.objCmp = Program.MyCmp2;
                alstagent.strSectionName = "UserAccountList12";

                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Prints, mails or sends the ticked invoices with the report names picked in
        /// frmInvoiceMultiTypeNew. strFlag is the cmbPrintList text. There is no try/catch here, so
        /// when this is reached from btnPrintNew_Click, exceptions are reported by that method's
        /// handler.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {

            // The loop stops at Count - 1, so the last grid row is never examined.
            int intRows = dataGridView1.Rows.Count - 1;
            int IntTot = 0;

            string ids = "";
            string memoids = "";

            List<Int64> listLRId = new List<Int64>();

            for (int w = 0; w < intRows; w++)
            {
                Int64 vid = 0;

                // Convert.ToBoolean turns a null cell into false, so untouched rows are skipped
                // like unticked ones. Unlike Print_DelivaryChallan, hidden rows are not filtered
                // out here.
                if (System.Convert.ToBoolean(dataGridView1[0, w].Value))
                {

                    vid = long.Parse(dataGridView1["IM_Id", w].Value.ToString());
                    // Ids are joined with a trailing comma. Ticking rows with IM_Id 12 and 15
                    // builds "12,15,", and the Substring below trims it to "12,15".
                    ids += vid.ToString() + ",";

                    IntTot += 1;
                }
            }

            // With nothing ticked, only the warning appears; no dialog or report opens.
            if (IntTot == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            else
            {
                ids = ids.Substring(0, ids.Length - 1);

                string mInvOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmIn = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                frmIn.SectionName = "DBSalesGInvoiceList";

                // The flag is "0" for plain Invoice and otherwise the last character of the
                // option, so "Invoice3" gives "3". This holds only while the options end in one
                // digit.
                if (strFlag == "Invoice")
                {
                    frmIn.InvoiceFlag = "0";
                }
                else
                {
                    frmIn.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }

                // After the modal dialog closes, its item, Ids and ReportNameInvoice are copied
                // out. An empty item array ends the method without printing.
                frmIn.ShowDialog();

                itemType = frmIn.item;
                // memoids comes from the dialog and reaches every report as strIds2, next to the
                // ticked ids as strIds1.
                memoids = frmIn.Ids;
                ReportNameInvoice = frmIn.ReportNameInvoice;
                int j = 0;

                if (itemType.Length == 0) { return; }

                j = itemType.Length;
              

                string HeaderVisible = "N";
                // HeaderVisible is "Y" only when chkWithAddress is ticked.
                if (chkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }

                else
                {
                    HeaderVisible = "N";
                }

                
                        
                    ABM_6.Reports.Master.rptViewer vRptTest = new ABM_6.Reports.Master.rptViewer();
                    // ReportNameInvoice needs at least one entry, or [0] throws. originalInv takes
                    // the second name when there is one. For {"A","B"} the names differ and both
                    // reports are produced in turn. For {"A"} or {"A","A"} only one report is
                    // produced.
                    vRptTest.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    string originalInv = ReportNameInvoice[0].ToString() + ".rpt";
                    if(ReportNameInvoice.Length > 1)
                    {
                        originalInv = ReportNameInvoice[1].ToString() + ".rpt";
                    }

                    // MaxCounter1 from the DBSalesGInvoiceList section of the company INI file
                    // reaches the report as DMFactor.
                    string mDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<Weldano.AmisysItem> paraList = new List<Weldano.AmisysItem>();

                    string strDestinationAddress;
                    SaveFileDialog sFD;

                    // The names match, so a single report is produced with the first name.
                    if (originalInv == vRptTest.ReportName)
                    {
                        vRptTest.ReportPath = Program.oGlobal.RptPath; 

                        // With print preview unticked, DirectPrint is set to "T" before any output
                        // call.
                        if (!chkPrintPreview.Checked)
                        {
                            vRptTest.DirectPrint = "T";

                        }

                        // State and StateCode are fixed literals; the GST number, company name and
                        // GSTChargesGroup come from program-wide settings.
                        paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        paraList.Add(new AmisysItem("strIds1", 0, ids, 0));
                        paraList.Add(new AmisysItem("strIds2", 0, memoids, 0));

                        paraList.Add(new AmisysItem("DMFactor", 0, mDMFactor, 0));
                        paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        paraList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        paraList.Add(new AmisysItem("StateCode", 0, "24", 0));
                        paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));


                        vRptTest.ParameterList = paraList;

                        // chkEmail wins over chkWhatsapp, which wins over chkwhatsappnew; with
                        // none ticked the viewer's Show is called. MailId and WhatsAppNo are
                        // filled by btnPrintNew_Click's customer checks before this method runs.
                        if (chkEmail.Checked)
                        {
                            vRptTest.blnmail = true;
                            vRptTest.ToEmail = MailId;

                            vRptTest.Load_Function();
                        }

                        else if (chkWhatsapp.Checked)
                        {
                            strDestinationAddress = "";

                            // The user picks the PDF file name before the viewer gets blnwhatapp
                            // and the customer's number and Load_Function is called.
                            sFD = new SaveFileDialog();
                            sFD.Title = "Save PDF Files";
                            if (sFD.ShowDialog() == DialogResult.OK)
                            {
                                // ".pdf" is added unless the chosen name already ends with it.
                                // If the dialog is cancelled, nothing is exported or sent.
                                strDestinationAddress = sFD.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sFD.FileName : sFD.FileName + ".pdf";
                            }
                            else
                            {
                                return;
                            }


                            vRptTest.FileName = strDestinationAddress;

                            vRptTest.blnwhatapp = true;
                            vRptTest.ToNumber = WhatsAppNo;
                            vRptTest.Load_Function();

                        }
                        else if (chkwhatsappnew.Checked)
                        {
                            strDestinationAddress = "";

                            // ExportFlag and UploadFlag are set and blnwhatapp is cleared before
                            // Load_Function. strAdress and strfileName are read only after it
                            // returns, so this order must stay. With no number on file, the API
                            // call is skipped.
                            vRptTest.ExportFlag = "T";
                            vRptTest.UploadFlag = "T";
                            vRptTest.blnwhatapp = false;

                            vRptTest.Load_Function();
                            if (!string.IsNullOrEmpty(WhatsAppNo))
                            {
                                Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", vRptTest.strAdress, vRptTest.strfileName);
                            }
                        }
                        else
                        {
                            vRptTest.Show();
                        }


                    }

                    else
                    {

                        // Two reports in sequence: the first uses ReportNameInvoice[0], then a
                        // fresh rptViewer is built for ReportNameInvoice[1]. Each gets its own
                        // output step, so with chkWhatsapp the user is asked for two file names.
                        vRptTest.ReportPath = Program.oGlobal.RptPath;

                        if (!chkPrintPreview.Checked)
                        {
                            vRptTest.DirectPrint = "T";

                        }

                        mDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                        // The list is built anew rather than reused, so the two viewers never
                        // share one list object.
                        paraList = new List<Weldano.AmisysItem>();

                        paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        paraList.Add(new AmisysItem("strIds1", 0, ids, 0));
                        paraList.Add(new AmisysItem("strIds2", 0, memoids, 0));
                        paraList.Add(new AmisysItem("DMFactor", 0, mDMFactor, 0));
                        paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                        
                        paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        paraList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        paraList.Add(new AmisysItem("StateCode", 0, "24", 0));
                        paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                        vRptTest.ParameterList = paraList;





                        if (chkEmail.Checked)
                        {
                            vRptTest.blnmail = true;
                            vRptTest.ToEmail = MailId;

                            vRptTest.Load_Function();
                        }

                        else if (chkWhatsapp.Checked)
                        {
                            strDestinationAddress = "";

                            sFD = new SaveFileDialog();
                            sFD.Title = "Save PDF Files";
                            if (sFD.ShowDialog() == DialogResult.OK)
                            {
                                strDestinationAddress = sFD.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sFD.FileName : sFD.FileName + ".pdf";
                            }
                            else
                            {
                                // Cancelling this first save dialog returns before the second
                                // report is built. Cancelling the later dialog skips only the
                                // second report.
                                return;
                            }


                            vRptTest.FileName = strDestinationAddress;

                            vRptTest.blnwhatapp = true;
                            vRptTest.ToNumber = WhatsAppNo;
                            vRptTest.Load_Function();
                        }
                        else if (chkwhatsappnew.Checked)
                        {
                            strDestinationAddress = "";

                            vRptTest.ExportFlag = "T";
                            vRptTest.UploadFlag = "T";
                            vRptTest.blnwhatapp = false;

                            vRptTest.Load_Function();
                            if (!string.IsNullOrEmpty(WhatsAppNo))
                            {
                                Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", vRptTest.strAdress, vRptTest.strfileName);
                            }
                        }
                        else
                        {
                            vRptTest.Show();
                        }


                        // A new viewer instance keeps the second report's settings apart from the
                        // first one's.
                        vRptTest = new ABM_6.Reports.Master.rptViewer();
                        vRptTest.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                        vRptTest.ReportPath = Program.oGlobal.RptPath;

                        if (!chkPrintPreview.Checked)
                        {
                            vRptTest.DirectPrint = "T";

                        }


                        mDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                        paraList = new List<Weldano.AmisysItem>();

                        paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                        paraList.Add(new AmisysItem("strIds1", 0, ids, 0));
                        paraList.Add(new AmisysItem("strIds2", 0, memoids, 0));
                        paraList.Add(new AmisysItem("DMFactor", 0, mDMFactor, 0));
                        paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                        paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                        paraList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                        paraList.Add(new AmisysItem("StateCode", 0, "24", 0));
                        paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                        vRptTest.ParameterList = paraList;
                        if (chkEmail.Checked)
                        {
                            vRptTest.blnmail = true;
                            vRptTest.ToEmail = MailId;

                            vRptTest.Load_Function();
                        }

                        else if (chkWhatsapp.Checked)
                        {
                            strDestinationAddress = "";

                            sFD = new SaveFileDialog();
                            sFD.Title = "Save PDF Files";
                            if (sFD.ShowDialog() == DialogResult.OK)
                            {
                                strDestinationAddress = sFD.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sFD.FileName : sFD.FileName + ".pdf";
                            }
                            else
                            {
                                return;
                            }


                            vRptTest.FileName = strDestinationAddress;

                            vRptTest.blnwhatapp = true;
                            vRptTest.ToNumber = WhatsAppNo;
                            vRptTest.Load_Function();
                        }
                        else if (chkwhatsappnew.Checked)
                        {
                            strDestinationAddress = "";

                            vRptTest.ExportFlag = "T";
                            vRptTest.UploadFlag = "T";
                            vRptTest.blnwhatapp = false;

                            vRptTest.Load_Function();
                            if (!string.IsNullOrEmpty(WhatsAppNo))
                            {
                                Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo, "", vRptTest.strAdress, vRptTest.strfileName);
                            }
                        }
                        else
                        {
                            vRptTest.Show();

                        }


                    
                }

            }

           
        }


        /// <summary>
        /// Prints the challan-style reports for ticked, visible rows. "Delivery Challan", "Packing
        /// Slip" and "E-WayBill-Transport" all arrive here; only the last picks a different report
        /// file. The option text itself is passed as the Header parameter.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rowcnt = dataGridView1.Rows.Count - 1;
            int Tot_Rec = 0;

            string SelectInvid = "";

            List<Int64> listLRId = new List<Int64>();

            for (int w = 0; w < rowcnt; w++)
            {
                Int64 vid = 0;


                if (System.Convert.ToBoolean(dataGridView1[0, w].Value))
                {
                    // Hidden rows are skipped even when ticked, so a filtered grid prints only the
                    // rows on view.
                    if (dataGridView1.Rows[w].Visible)
                    {
                        vid = long.Parse(dataGridView1["IM_Id", w].Value.ToString());
                        SelectInvid += vid.ToString() + ",";

                        Tot_Rec += 1;
                    }
                }
            }

            if (Tot_Rec == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            }
            else
            {
                SelectInvid = SelectInvid.Substring(0, SelectInvid.Length - 1);
                // "Y" is only a starting value; the if/else below always overwrites it.
                string HeaderVisible = "Y";
                if (chkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }

                else
                {
                    HeaderVisible = "N";
                }


                ABM_6.Reports.Master.rptViewer vRptTest = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    vRptTest.ReportName = "rptTransportEwaybill.Rpt";
                }
                else
                {
                    vRptTest.ReportName = "DeliveryChallanReport.Rpt";
                }
                vRptTest.ReportPath = Program.oGlobal.RptPath;


                if (!chkPrintPreview.Checked)
                {
                    vRptTest.DirectPrint = "T";
                }



                // Here DMFactor comes from MaxCounter1 in the ChallanList section, not the invoice
                // section.
                string mDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                // Place joins city, a comma, state, a hyphen and pincode: city "X", state "Y" and
                // pincode "1" give "X,Y-1".
                string vAddress = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                List<Weldano.AmisysItem> paraList = new List<Weldano.AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                paraList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                paraList.Add(new AmisysItem("DMFactor", 0, mDMFactor, 0));
                paraList.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                paraList.Add(new AmisysItem("strIds1", 0, SelectInvid, 0));
                paraList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));


                // The GST number is sent twice, as strGSTNo and GSTNo, with the firm name and
                // place.
                paraList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                paraList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                paraList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                paraList.Add(new AmisysItem("Place", 0, vAddress, 0));
                paraList.Add(new AmisysItem("State", 0, "Gujarat", 0));
                paraList.Add(new AmisysItem("StateCode", 0, "24", 0));



                vRptTest.ParameterList = paraList;

                // There is no chkwhatsappnew branch here, so with only that box ticked the
                // viewer's Show is called.
                if (chkEmail.Checked)
                {
                    vRptTest.blnmail = true;
                    vRptTest.ToEmail = MailId;

                    vRptTest.Load_Function();
                }

                else if (chkWhatsapp.Checked)
                {
                    string strDestinationAddress = "";

                    SaveFileDialog sFD = new SaveFileDialog();
                    sFD.Title = "Save PDF Files";
                    if (sFD.ShowDialog() == DialogResult.OK)
                    {
                        strDestinationAddress = sFD.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sFD.FileName : sFD.FileName + ".pdf";
                    }
                    else
                    {
                        return;
                    }


                    vRptTest.FileName = strDestinationAddress;

                    vRptTest.blnwhatapp = true;
                    vRptTest.ToNumber = WhatsAppNo;
                    vRptTest.Load_Function();

                }
                else
                {
                    vRptTest.Show();
                }




            }
        }

        /// <summary>
        /// Order matters here. The separator and the e-way bill and e-invoice options return first,
        /// so the customer checks never run for them. The e-mail and WhatsApp checks then fill
        /// MailId and WhatsAppNo. Only then does the option text pick a Print_ method, and any
        /// exception thrown there lands in this handler's catch.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }



                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }

                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }


                if (chkEmail.Checked)
                {

                    int rowcnt = dataGridView1.Rows.Count;
                    int check = 0;
                    long vaccountid = 0;

                    // This loop covers every row, the last and hidden ones included, unlike the
                    // Print_ loops. The first ticked row fixes the customer id, and any later
                    // ticked row with a different IM_CustId stops with a warning. Example: ticked
                    // rows for customers 7, 7 and 9 pass twice and stop at the third.
                    for (int i = 0; i < rowcnt; i++)
                    {


                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {

                            if (check == 0)
                            {
                                vaccountid = System.Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }

                            if (vaccountid == System.Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {

                            }
                            else
                            {


                                MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            check += 1;

                        }


                    }


                    if (!(check > 0))
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }


                    DataTable dt1 = new DataTable();

                    // Rows[0] is read without a count check; an account that returns no row throws
                    // IndexOutOfRangeException, which the catch below reports.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(vaccountid, ref dt1);

                    if (dt1.Rows[0]["AD_Email"] != null && dt1.Rows[0]["AD_Email"].ToString()!="")
                    {
                        MailId = dt1.Rows[0]["AD_Email"].ToString();
                    }
                    else
                    {
                        MailId = "";
                    }
                    // A missing address stops the whole print action, not just the mailing.
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }



                // Both WhatsApp boxes share this check. If chkEmail is also ticked, both checks
                // run and both fields are filled, but the Print_ methods use e-mail first.
                if (chkWhatsapp.Checked || chkwhatsappnew.Checked)
                {

                    int rowcnt = dataGridView1.Rows.Count;
                    int check = 0;
                    long vaccountid = 0;

                    for (int i = 0; i < rowcnt; i++)
                    {


                        if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                        {

                            if (check == 0)
                            {
                                vaccountid = System.Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }

                            if (vaccountid == System.Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {

                            }
                            else
                            {


                                MessageBox.Show("Select Same Cutomer Record", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            check += 1;

                        }


                    }

                    if (!(check > 0))
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }


                    // An empty number is stored as is. The chkwhatsappnew path in Print_Invoice1
                    // skips its API call in that case.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(vaccountid.ToString());
                }



                string vOption = cmbPrintList.Text;

                // Invoice and Invoice1 to Invoice4 pass the option text through, so Print_Invoice1
                // can derive its flag from the last character.
                if (vOption == "Invoice" || vOption == "Invoice1" || vOption == "Invoice2" || vOption == "Invoice3" || vOption == "Invoice4")
                {
                    Print_Invoice1(vOption);
                }



                else if (vOption == "GST Summary" || vOption == "TCS Summary AccWise" || vOption == "TCS List AccWise" || vOption == "TCS Summary" || vOption == "GST Summary-HSNDetails" || vOption == "GST Summary-Details" || vOption == "CustWise GST Summary" || vOption == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }

                else if (vOption == "Delivery Challan" || vOption == "E-WayBill-Transport" || vOption == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }

                else if (vOption == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (vOption == "Transport")
                {
                    btnTransport_Click(sender, e);
                }

                else
                {
                    // Any option not matched above falls through to Print_InvoiceListNew.
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Prints one of the GST or TCS summary reports for the ticked, visible rows over the
        /// period in amPeriod, then clears every tick. Unlike Print_Invoice1 and
        /// Print_DelivaryChallan, it catches its own exceptions.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {

                string ids = "";
                int intRows = dataGridView1.Rows.Count - 1;

                DateTime vFromDate = amPeriod.FromDate;
                DateTime vToDate = amPeriod.ToDate;


                int IntTot = 0;


                // This loop runs over all rows, the last one included, and skips hidden rows.
                for (int w = 0; w < dataGridView1.Rows.Count; w++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, w].Value))
                    {
                        Int64 vid = 0;
                        if (dataGridView1.Rows[w].Visible)
                        {

                            vid = long.Parse(dataGridView1["IM_Id", w].Value.ToString());
                            ids += vid.ToString() + ",";

                            IntTot += 1;
                        }
                    }
                }
                if (!(IntTot > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The length check always passes here, since IntTot > 0 means at least one id was
                // added.
                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);

                }
                string HeaderVisible = "Y";

                ABM_6.Reports.Master.rptViewer vReport3 = new ABM_6.Reports.Master.rptViewer();
                // The report file is chosen by option text; if no branch matches, ReportName is
                // left unset on the viewer.
                if (cmbPrintList.Text == "GST Summary")
                {
                    vReport3.ReportName = "rptSalesGSTSummary.rpt";

                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    vReport3.ReportName = "rptSalesTCSSummary.rpt";

                }
                else if (cmbPrintList.Text == "TCS Summary AccWise")
                {
                    vReport3.ReportName = "rptSalesTCSSummaryAccWise.rpt";

                }

                else if (cmbPrintList.Text == "TCS List AccWise")
                {
                    vReport3.ReportName = "rptSalesTCSListAccWise.rpt";

                }


                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    vReport3.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    vReport3.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }

                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    vReport3.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    vReport3.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }


                else if (cmbPrintList.Text == "GST Summary1")
                {
                    vReport3.ReportName = "rptSalesGSTSummary1.rpt";

                }
                // Header carries the period as text, "From :  <from>   To :  <to>", in the current
                // culture's short date pattern.
                string vAddress = "From :  " + vFromDate.ToShortDateString() + "   To :  " + vToDate.ToShortDateString();

                vReport3.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> paraList = new List<Weldano.AmisysItem>();
                paraList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                paraList.Add(new AmisysItem("strIds1", 0, ids, 0));
                paraList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                paraList.Add(new AmisysItem("Header", 0, vAddress, 0));
                paraList.Add(new AmisysItem("FromDate", 0, vFromDate.ToShortDateString(), 0));
                paraList.Add(new AmisysItem("ToDate", 0, vToDate.ToShortDateString(), 0));


                // SubHeader is the cmbRegisterd text, or empty when --ALL-- is chosen.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    paraList.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    paraList.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                vReport3.ParameterList = paraList;

                // Routing matches the other Print_ methods, with no chkwhatsappnew branch.
                if (chkEmail.Checked)
                {
                    vReport3.blnmail = true;
                    vReport3.ToEmail = MailId;

                    vReport3.Load_Function();
                }

                else if (chkWhatsapp.Checked)
                {
                    string strDestinationAddress = "";

                    SaveFileDialog sFD = new SaveFileDialog();
                    sFD.Title = "Save PDF Files";
                    if (sFD.ShowDialog() == DialogResult.OK)
                    {
                        strDestinationAddress = sFD.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sFD.FileName : sFD.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling here returns before the ticks are cleared below.
                        return;
                    }


                    vReport3.FileName = strDestinationAddress;

                    vReport3.blnwhatapp = true;
                    vReport3.ToNumber = WhatsAppNo;
                    vReport3.Load_Function();

                }

                else
                {
                    vReport3.Show();
                }

                // After output the selection is cleared. chkSelectAll is unticked and every
                // column-0 cell is set to 0, which Convert.ToBoolean reads as false.
                chkSelectAll.Checked = false;
                for (int w = 0; w < dataGridView1.Rows.Count; w++)
                {
                    dataGridView1[0, w].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the global customer, item, supplier and agent selections to 0. It then replaces
        /// Program.frmZGInvoiceList with a new instance, so the shared reference no longer points
        /// at the closed form.
        /// </summary>
        private void frmGInvoiceLumpList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;


            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceLumpList();

        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The popup is placed at an offset from gbWork. Its Items are the accounts of the
                // GrpHaste group, fetched each time this method runs.
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;

                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike alstagent_SelIndexChanged, this refill has no try/catch, so an exception here is
        /// not caught in this method.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Counts ticked rows, skipping the last grid row but not hidden ones, and reports back
        /// through the ref parameters. It stops at the second ticked row, so intSelRecs ends at 0,
        /// 1 or 2, and callers can compare it with 1 to require exactly one selection. intID and
        /// the intRow field hold the last ticked row seen; with nothing ticked, intID keeps the
        /// caller's value. Example: rows 3 and 5 ticked give intSelRecs 2 and intID from row 5.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int Index = 0; Index < intRows - 1; Index++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, Index].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", Index].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = Index;

                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
    }
}
