/*
 * Prints the invoices and delivery challans that are ticked in the list grid, and keeps the grid's
 * search box working. Each print method walks the grid's rows and reads the checkbox in column 0.
 * It joins the IM_Id of each checked row into a comma-separated string. It then opens one or more
 * rptViewer windows with a report name, the report path, a direct-print flag and a parameter list.
 * btnPrintNew_Click chooses a print method from the text of cmbPrintList, and it catches and logs
 * any exception that method throws. The rest of the form state shared here is chkPrintPreview,
 * ChkWithAddress, dt, the company INI file and Program.oGlobal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System.Data;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Prints the invoice layouts that the user picks in frmInvoiceMultiTypeNew, sending the
        /// checked invoice ids in strIds1 and the picker's Ids in strIds2.
        /// </summary>
        public void Print_Invoice1()
        {
            // The loop stops before the grid's last row, so that row is never read.
            int intSrNo = (int)dataGridView1.Rows.Count - 1;
            int j = 0;
            String strId = "";
            String SelectedItems = "";
            long lngRecId = 0;
            List<long> lngGRpIds = new List<long>();
            String ItemTypeInvList;
            for (int i = 0; i < intSrNo; i++)
            {
                lngRecId = 0;
                // A checked row adds its id with a trailing comma; for example, ids 12 and 15 give
                // "12,15,".
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    lngRecId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                    strId = strId + lngRecId.ToString() + ",";
                    j++;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Cuts the final comma, so "12,15," becomes "12,15". This is only reached when j >
                // 0, so the string is never empty here.
                strId = strId.Substring(0, strId.Length - 1);

                string strTaxType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                    // The picker is shown modally, so its item, Ids and ReportNameInvoice values
                    // are read only after the user closes it.
                    frmInvoiceMultiTypeNew oFrmShow = new frmInvoiceMultiTypeNew();
                    oFrmShow.InvoiceFlag = "New";
                    oFrmShow.ShowDialog();
                    this.itemType = oFrmShow.item;
                    SelectedItems = oFrmShow.Ids;
                    ReportNameInvoice = oFrmShow.ReportNameInvoice;

                // An empty item selection from the picker cancels printing with no message.
                if (itemType.Length == 0)
                    return;

                int Rpttype = itemType.Length;
                string strHeaderVisible1 = "N";
                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible1 = "Y";
                }
                else
                {
                    strHeaderVisible1 = "N";
                }
                rptViewer oViewer = new rptViewer();
                // The first report name always prints. A second name is used only when
                // ReportNameInvoice has more than one entry.
                oViewer.ReportName = ReportNameInvoice[0].ToString()+".rpt";
                ItemTypeInvList = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                    ItemTypeInvList = ReportNameInvoice[1].ToString() + ".rpt";

                // The names match when there is a single entry, or when both entries are the same
                // name; then only one viewer opens. Otherwise the else branch opens a viewer for
                // each of the two reports.
                if (ItemTypeInvList == oViewer.ReportName)
                {
                    oViewer.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        // "T" makes the viewer print straight away instead of showing a preview;
                        // when preview is ticked the flag is left unset.
                        oViewer.DirectPrint = "T";
                    }
                    // MaxCounter1 in the DBSalesInvoiceList section of the company INI file, with
                    // "20" as the fallback, is passed to the report as DMFactor.
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                   
                    List<AmisysItem> list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible1, 0));
                    list.Add(new AmisysItem("strIds1", 0, strId, 0));
                    list.Add(new AmisysItem("strIds2", 0, SelectedItems, 0));
                    list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    oViewer.ParameterList = list;
                    oViewer.Show();
                }
                else
                {
                    oViewer.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oViewer.DirectPrint = "T";
                    }
                    string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    
                    List<AmisysItem> list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible1, 0));
                    list.Add(new AmisysItem("strIds1", 0, strId, 0));
                    list.Add(new AmisysItem("strIds2", 0, SelectedItems, 0));
                    list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    oViewer.ParameterList = list;
                    oViewer.Show();
                    // A new rptViewer is created so the first viewer, already shown, keeps its own
                    // report and parameters.
                    oViewer = new rptViewer();
                    oViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
               
                    oViewer.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        oViewer.DirectPrint = "T";
                    }
                    DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    
                    list = new List<AmisysItem>();
                    list.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible1, 0));
                    list.Add(new AmisysItem("strIds1", 0, strId, 0));
                    list.Add(new AmisysItem("strIds2", 0, SelectedItems, 0));
                    list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oViewer.ParameterList = list;
                    oViewer.Show();
                }
            }
        }

        /// <summary>
        /// Prints delivery challans or packing slips for the checked rows that are visible in the
        /// grid; rows hidden by the search filter are ignored even when checked.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intSrNo = (int)this.dataGridView1.Rows.Count - 1;
            int j = 0;
            long[] array = new long[intSrNo];
            List<long> lngGRpIds = new List<long>(0);
            string strId = "";
            long[] array2 = new long[intSrNo];
            for (int i = 0; i < intSrNo; i++)
            {
                long lngRecId = 0L;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (this.dataGridView1.Rows[i].Visible == true)
                    {
                        // A checked, visible row whose column 5 is null or "reference" stops the
                        // whole print at once, even if other rows are valid.
                        if (this.dataGridView1[5, i].Value != null && this.dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngRecId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + lngRecId.ToString() + ",";
                            array[j] = lngRecId;
                            j++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                strId = strId.Substring(0, strId.Length - 1);

                string strHeaderVisible = "N";

                if (ChkWithAddress.Checked == true)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                array2[0] = 1L;

                rptViewer oviewer = new rptViewer();

                // "Delivery Challan" and "Packing Slip" both use DeliveryChallanReport.Rpt; only
                // "Delivery Challan1" switches the layout.
                oviewer.ReportName = "DeliveryChallanReport.Rpt";
                if (cmbPrintList.Text == "Delivery Challan1")
                {
                    oviewer.ReportName = "DeliveryChallanReport1.Rpt";
                }
                oviewer.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    oviewer.DirectPrint = "T";   // To get Direct Print 
                }
                // Challans read their MaxCounter1 from the ChallanList section, not from the
                // invoice section.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<AmisysItem> list = new List<AmisysItem>();
                list.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                list.Add(new AmisysItem("strIds1", 0, strId, 0));
                list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                // The combo text is passed as Header, so the same report can title its output as a
                // challan or as a packing slip.
                list.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
                list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                oviewer.ParameterList = list;
                oviewer.Show();
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Sends the print request to the method that matches cmbPrintList. Any text not listed
        /// falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {

            try
            {
                // When Program.OSFlag is "XP", the older btnPrint_Click path is used and the
                // choice below is skipped.
                if (Program.OSFlag == "XP")
                {
                    btnPrint_Click(sender, e);
                    return;
                }
                string type = cmbPrintList.Text;
                if (type == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (type == "Invoice1" || type == "Invoice2" || type == "Invoice3" || type == "Invoice4" || type == "Invoice5" || type == "Invoice9")
                {
                    Print_Invoice2();
                }
                else if (type == "Delivery Challan" || type == "Delivery Challan1" || type == "Packing Slip")
                {
                    Print_DelivaryChallan();
                }
                else if (type == "InvoiceDetail" || type == "Invoice_VatDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else if (type == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception ex)
            {
                // GetCurrentMethod here names btnPrintNew_Click, so the log shows this handler
                // even when the exception came from one of the print methods it called.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the global customer, item, supplier and agent selections to 0 when the list
        /// closes.
        /// </summary>
        private void frmInvoiceBELLEVIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Program.frmZInvoiceList is replaced with a new instance, so code that later uses
            // that reference gets a form that has not been closed.
            Program.frmZInvoiceList = new ABM_6.Forms.Invoice.frmInvoiceBELLEVIOList();  
        }


        /// <summary>
        /// Reports how many rows are checked, capped at 2, and the id of the last checked row it
        /// saw. Callers can read 0 as none, 1 as exactly one and 2 as more than one. For example,
        /// with rows 1, 3 and 4 checked, the loop stops at row 3: intSelRecs is 2, intID is row 3's
        /// IM_Id and this.intRow is 3. When nothing is checked, intID keeps the value the caller
        /// passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intSrNo = (int)dataGridView1.Rows.Count;
                intSelRecs = 0;

                // The loop bound of intSrNo - 1 leaves out the last grid row, as the print methods
                // do.
                for (int intRow = 0; intRow < (intSrNo - 1); intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        // The row index of the latest checked row is kept on the form, so it is
                        // available after this method returns.
                        this.intRow = intRow;
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceHDReport.rpt for every checked row. Unlike Print_DelivaryChallan and
        /// Print_Invoice2, it does not look at row visibility or column 5.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intSrNo = (int)dataGridView1.Rows.Count - 1;
            int intSelRecs = 0;
            long[] intRecId = new long[intSrNo];
            List<long> lngGRpIds = new List<long>(0);
            string strId = "";
            string Ids1 = "";
            for (int intRow = 0; intRow < intSrNo; intRow++)
            {
                long lngRecId = 0;
                if (Convert.ToBoolean(this.dataGridView1[0, intRow].Value))
                {
                    lngRecId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    intRecId[intSelRecs] = lngRecId;
                    strId = strId + lngRecId.ToString() + ",";
                    intSelRecs++;
                }
            }
            // With no checked rows, the method warns and returns before any viewer is created.
            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strId = strId.Substring(0, strId.Length - 1);
            int OpsCount = 1;
            long[] Ids = new long[OpsCount];
            Ids[0] = 1L;

            // strIds2 is always the fixed value "1" for this report, unlike Print_Invoice1, which
            // passes the picker's Ids.
            Ids1="1";
            string strHeaderVisible1;
            if (ChkWithAddress.Checked)
                strHeaderVisible1 = "Y";
            else
                strHeaderVisible1 = "N";

            rptViewer oviewer = new rptViewer();

            oviewer.ReportName = "InvoiceHDReport.rpt";

            oviewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                oviewer.DirectPrint = "T"; // To get Direct Print 
            }
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");


            List<AmisysItem> list = new List<AmisysItem>();
            list.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible1, 0));
            list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            list.Add(new AmisysItem("strIds1", 0, strId, 0));
            list.Add(new AmisysItem("strIds2", 0, Ids1, 0));
            oviewer.ParameterList = list;
            oviewer.Show();
        }

        /// <summary>
        /// Ticking the payment-days option reloads the grid through Fill_InviceGridView.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// When the search box is left empty, the placeholder text is put back. The grid is then
        /// rebound to a new DataView over the whole of dt, which drops any search filter.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting this text raises TextChanged, and the placeholder check there keeps
                    // it from running a search.
                    txtSerch.Text = "type what you looking";
                    DataView dv1 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv1;
                    // The grid has just been rebound, so row colours and totals are recalculated
                    // for all of dt's rows.
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change in the search box filters the grid through AmiGridView.Serch_New, which
        /// receives the grid, the text box and dt by reference.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e) 
        {
            // The placeholder text is not a search term, so showing it leaves the grid as it is.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Prints the numbered invoice layouts (Invoice1 to Invoice5 and Invoice9). Row selection
        /// follows the same rules as Print_DelivaryChallan: only visible rows count, and a null or
        /// "reference" column 5 aborts the print.
        /// </summary>
        public void Print_Invoice2()
        {
            int intSrNo = (int)dataGridView1.Rows.Count - 1;
            int j = 0;
            List<long> lngGRpIds = new List<long>(0);
            string strId = "";
            for (int i = 0; i < intSrNo; i++)
            {
                long lngRecId = 0L;
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    if (this.dataGridView1.Rows[i].Visible == true)
                    {
                        if (this.dataGridView1[5, i].Value != null && this.dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngRecId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strId = strId + lngRecId.ToString() + ",";
                            j++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            strId = strId.Substring(0, strId.Length - 1);
            string strHeaderVisible1;
            if (ChkWithAddress.Checked)
                strHeaderVisible1 = "Y";
            else
                strHeaderVisible1 = "N";
            rptViewer oviewer = new rptViewer();
            // DMFactor starts from MaxCounter2 with a fallback of "20"; Invoice9 keeps this value
            // because its branch does not read the INI again.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter2", "20");
            if (cmbPrintList.Text == "Invoice5")
            {
                oviewer.ReportName = "rptInvoice5.Rpt";
                // Invoice5 alone uses MaxCounter5, with a larger fallback of "24".
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter5", "24");
            }
            else if (cmbPrintList.Text == "Invoice1")
            {
                // Invoice1 and Invoice2 use the report files rptInvoice11 and rptInvoice12, not
                // rptInvoice1 and rptInvoice2.
                oviewer.ReportName = "rptInvoice11.Rpt";
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter2", "20");
            }
            else if (cmbPrintList.Text == "Invoice2")
            {
                oviewer.ReportName = "rptInvoice12.Rpt";
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter2", "20");
            }
            else if (cmbPrintList.Text == "Invoice3")
            {
                oviewer.ReportName = "rptInvoice3.Rpt";
                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter2", "20");
            }
            else if (this.cmbPrintList.Text == "Invoice4")
            {
                oviewer.ReportName = "rptInvoice4.Rpt";
                DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter2", "20");
            }
            else if (this.cmbPrintList.Text == "Invoice9")
            {
                oviewer.ReportName = "rptGInvoice.Rpt";
            }
            oviewer.ReportPath = Program.oGlobal.RptPath;
            if (!this.chkPrintPreview.Checked)
            {
                oviewer.DirectPrint = "T";
            }
            // These reports get no strIds2 parameter, only the header flag, footer name, DMFactor
            // and the joined ids.
            List<AmisysItem> list = new List<AmisysItem>();
            list.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible1, 0));
            list.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            list.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            list.Add(new AmisysItem("strIds1", 0, strId, 0));
            oviewer.ParameterList = list;
            oviewer.Show();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose then releases the form
            // and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
