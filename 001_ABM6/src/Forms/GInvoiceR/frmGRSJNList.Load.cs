/*
 * Lists sales-return invoices in a grid, filters them, and hands selected rows to reports or to an
 * edit form. The Activated handler drives the flow. On a full setup pass it builds the grid
 * columns, fills the combos, sets a default period from the company INI file and then calls
 * Fill_InviceGridView. That method copies every filter control into the shared ObjInvoiceFilter
 * and passes it to FillGV, which binds a fresh DataTable to the grid. Print_GSTSummary joins the
 * ids of the ticked rows and opens a report chosen by the print combo. btnEdit_Click opens one
 * invoice for editing and leaves GvId and intRow set, so the next activation takes the
 * Update_FillGV path instead of rebuilding everything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Weldano;
using System.Drawing;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRSJNList : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// "T" makes the next activation run the full setup. Any other value makes that activation
        /// only refill the grid and then reset the flag to "T". The field is public, so code
        /// outside this form can set it.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every refill. Fields that a given pass does not assign
        /// keep their values from the previous pass, such as strStartNum and strEndNum when the
        /// invoice number box is empty.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets this to "F" while it rebuilds the controls and back to "T" when it
        /// finishes. The code shown here only writes it.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Passed to the report viewer as ToNumber when a report is sent through WhatsApp.
        /// </summary>
        private string WhatsAppNo = "";
        /// <summary>
        /// Backing table for the grid. FillGV replaces it with a new instance on every load.
        /// </summary>
        DataTable dt;

        public frmGRSJNList()
        {
            InitializeComponent();
            // Created here so the field is never null before the first FillGV call.
            dt = new DataTable();

        }

        /// <summary>
        /// Applies only the theme and the user rights. The grid, the combos and the period are
        /// filled later in Activated.
        /// </summary>
        private void frmGRSJNList_Load(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every method in this form uses the same handler. It shows the message, writes it
                // to the exception log and returns without rethrowing, so any steps already done
                // before the failure stay in effect.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report list with fixed labels. Print_GSTSummary only recognises some of these
        /// labels by their exact text, so renaming an item changes which report it opens.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("SalesReturnList");
                cmbPrintList.Items.Add("SalesReturnDetail");

                // Reads the default report label from the "SalesReturn" section under the key
                // spelled "DefaultrReport". If the key is absent, "Invoice" is used.
                string P = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "DefaultrReport", "Invoice");
                cmbPrintList.Text = P;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the IM_Id of each ticked, visible row into a comma list and passes it with the
        /// period and header flags to the report viewer. For example, ticked rows with ids 12 and
        /// 15 give "12,15". Afterwards it clears all ticks.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strTemp = "";
                int cnt = this.dataGridView1.Rows.Count - 1;
                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int selctrow = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 0 is the tick column. A null cell value converts to false, so that
                    // row is skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long intInvoiceId = 0;
                        // A row that is ticked but hidden by a filter is left out of the list.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strTemp = strTemp + intInvoiceId.ToString() + ",";
                            selctrow = selctrow + 1;
                        }
                    }
                }
                // With nothing ticked, a warning is shown and no report is built.
                if (selctrow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strTemp.Length > 0)
                {
                    // Drops the trailing comma the loop leaves, so "12,15," becomes "12,15".
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                }

                string strHeaderDisplay = "Y";

                // The report receives "Y" or "N" as HeaderVisible, depending on the address check
                // box.
                if (ChkWithAddress.Checked)
                {
                    strHeaderDisplay = "Y";
                }
                else
                {
                    strHeaderDisplay = "N";
                }

                ABM_6.Reports.Master.rptViewer o = new ABM_6.Reports.Master.rptViewer();
                // The report file is chosen by exact combo text. The labels "Invoice", "Invoice1",
                // "SalesReturnList" and "SalesReturnDetail" match no branch here, so for them
                // ReportName stays at whatever the viewer starts with.
                if (cmbPrintList.Text == "GST Summary")
                {
                    o.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    o.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    o.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    o.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    o.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    o.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    o.ReportName = "rptSalesRGSTSummary1.rpt";
                }


                // ToShortDateString follows the current culture, so the header and the FromDate
                // and ToDate parameters use the user's short date format.
                string strheader = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();
                o.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList123 = new List<AmisysItem>();

                ParameterList123.Add(new AmisysItem("HeaderVisible", 0, strHeaderDisplay, 0));
                ParameterList123.Add(new AmisysItem("strIds1", 0, strTemp, 0));
                ParameterList123.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList123.Add(new AmisysItem("Header", 0, strheader, 0));
                ParameterList123.Add(new AmisysItem("FromDate", 0, dtFrom.ToShortDateString(), 0));
                ParameterList123.Add(new AmisysItem("ToDate", 0, dtTo.ToShortDateString(), 0));

                // "--ALL--" sends an empty SubHeader. Any other choice prints the registration
                // type.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ParameterList123.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    ParameterList123.Add(new AmisysItem("SubHeader", 0, "", 0));
                }

                o.ParameterList = ParameterList123;

                // In messaging mode the report is exported instead of shown. If the save dialog is
                // cancelled, nothing is exported or sent.
                if (chkWhatsapp.Checked)
                {
                    string folderPath = "";

                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Title = "Save PDF Files";
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // ".pdf" is appended to whatever name the dialog returns, so typing "ret"
                        // saves "ret.pdf".
                        folderPath = sfd.FileName + ".pdf";
                    }
                    else
                    {
                        // Cancelling also returns before the ticks are cleared further down, so
                        // the selection stays for another attempt.
                        return;
                    }

                    o.FileName = folderPath;
                    o.blnwhatapp = true;
                    o.ToNumber = WhatsAppNo;
                    o.Load_Function();


                }
                else
                {
                    // The viewer opens modelessly, and this form continues straight on to clear
                    // the ticks.
                    o.Show();
                }
                chkSelectAll.Checked = false;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Writing 0 unticks each row's check cell, including the grid's trailing new
                    // row.
                    dataGridView1[0, i].Value = 0;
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
        /// An INI value of "T" ticks the print preview box and "F" unticks it. Any other value,
        /// including a missing key, leaves the box as the designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                //First Open Company's ini file
                string P = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (P == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (P == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Binds the sales account combo using the group and return-account settings from the
        /// global object.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                // This local table is separate from the form's dt field that the grid uses.
                DataTable dt = new DataTable();
                int intExpAccIndex = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);
                // With no rows returned, the combo is not bound at all.
                if (dt.Rows.Count > 0)
                {
                    this.cmbsales.DisplayMember = "AM_AccName";
                    this.cmbsales.ValueMember = "AM_AccId";
                    this.cmbsales.DataSource = dt;

                }
                // When the combo has no items, setting index 0 throws ArgumentOutOfRangeException,
                // which the handler below shows and logs. In that case Fill_InviceGridView later
                // finds no SelectedValue for SalesId.
                cmbsales.SelectedIndex = intExpAccIndex;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active. It chooses one of three paths: a single-row
        /// update after an edit, a full setup, or a plain refill.
        /// </summary>
        private void frmGRSJNList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // btnEdit_Click leaves GvId and intRow set before opening the edit form. On the
                // first activation after that, this branch calls Update_FillGV and resets the
                // pair, so the following activation takes the normal path. It returns early, so
                // the context menu is not rebuilt on this pass.
                if (this.GvId != 0 && this.intRow >= 0)
                {

                    Update_FillGV();
                    this.GvId = 0;
                    this.intRow = -1;
                    return;
                }

                FilterFlag = "F";
                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    //Add columns into gridview
                    this.AddColumns();

                    //Fill_CmbFilter
                    this.cmbFilter.Items.Clear();
                    this.cmbFilter.Items.Add("Customer");
                    // The chosen text is passed unchanged to the filter as FilterAccType.
                    this.cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = this.cmbFilter.Items[0].ToString();

                    //Fill Print List Combo
                    Fill_ComboPrint();

                    //Fill User List In Combo
                    Fill_ComboUser();

                    //Cancel Button Should be work when press "Esc" key.
                    this.CancelButton = btnCancel;
                    With_Address_CheckBox();

                    //Get Default Period From Company Ini
                    string itmP = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "A");
                    //Get No Of Days
                    int N = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                    if (itmP == "M")
                    {
                        amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        // Period is set to "DATEWISE" first and "MONTHWISE" last on the line above
                        // and here. The control is left in month mode with both dates set to
                        // today.
                        amPeriod.Period = "MONTHWISE";
                    }
                    else if (itmP == "A")
                    {
                        amPeriod.FromDate = Program.FromDate;
                        amPeriod.ToDate = Program.ToDate;
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                        // Month mode with the "-------All-------" entry covers the full range from
                        // Program.FromDate to Program.ToDate.
                        amPeriod.Month = "-------All-------";
                    }
                    else//datewise
                    {
                        amPeriod.Period = "DATEWISE";
                        string month = System.DateTime.Now.Month.ToString();
                        string year = System.DateTime.Now.Year.ToString();
                        int day = System.DateTime.Now.Day;
                        string strTemp;
                        // The start day is N days before today, but no earlier than the 1st of the
                        // month. With N = 7, day 20 gives day 13 of the current month and day 5
                        // gives day 1. The end date is now.
                        if (day > N)
                        {
                            strTemp = (day - N) + "/" + month + "/" + year;
                        }
                        else
                        {
                            strTemp = "01" + "/" + month + "/" + year;
                        }
                        // The date string is built in day/month/year order and parsed in that
                        // same order.
                        amPeriod.FromDate = System.DateTime.ParseExact(strTemp, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                    //Fill Combo Box Amount Wise
                    this.cmbCashCredit.Items.Clear();
                    this.cmbCashCredit.Items.Add("Cash/Credit");
                    this.cmbCashCredit.Items.Add("Cash");
                    this.cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();

                    //Fill Combo Box Local Outstation
                    this.cmbLocalOutStation.Items.Clear();
                    this.cmbLocalOutStation.Items.Add("Local & OutStation");
                    this.cmbLocalOutStation.Items.Add("Local");
                    this.cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = this.cmbLocalOutStation.Items[0].ToString();

                    //Fill Combo Box Register
                    cmbRegisterd.Items.Clear();
                    // The literal "--ALL--" is compared again in Fill_InviceGridView and
                    // Print_GSTSummary, so the text must stay the same in all three places.
                    cmbRegisterd.Items.Add("--ALL--");
                    cmbRegisterd.Items.Add("Registered");
                    cmbRegisterd.Items.Add("UnRegistered");
                    cmbRegisterd.Items.Add("Composition");
                    cmbRegisterd.Text = this.cmbRegisterd.Items[0].ToString();

                    //Fill cmbSendSMS
                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = this.cmbsendSMS.Items[0].ToString();

                    // The sales combo and the period must be set before the grid fill, because
                    // Fill_InviceGridView reads cmbsales.SelectedValue and the period dates.
                    fill_comboSales1();
                    Fill_InviceGridView();

                    FilterFlag = "T";
                    // Runs after the grid fill, so the preview check box is set from the INI file
                    // only on the full setup path.
                    Fill_PrintPreview_CheckBox();
                }
                else
                {
                    // This path keeps every filter control as it was and reloads the grid with the
                    // current filters.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                rdall.Checked = true;
                amPeriod.Focus();

                //Code For Context menu
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, with an empty string or -1 meaning no
        /// restriction, then loads the grid through FillGV. A parse failure or an amount-order
        /// error stops the method before the grid is reloaded.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The placeholder text "User" means no user filter and sends UserId 0. Any other
                // text assumes SelectedItem is an AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                string InvNo;
                string strFilter = "";

                long FilterAccId = 0;
                DateTime dtF = amPeriod.FromDate;
                // These date strings in yyyy-MM-dd form are kept on the form alongside the
                // DateTime values placed in the filter.
                this.strSDate = dtF.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtF;
                DateTime dtT = amPeriod.ToDate;
                this.strEDate = dtT.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtT;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string strSInvNo = "0";
                string strEInvNo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvno = txtInvoiceNo.Text.ToString();
                    // A dash marks a range, and either side may be empty and so stay "0". For
                    // example, "10-25" gives 10 to 25, and "25-10" is swapped to 10 to 25. "-25"
                    // gives 0 to 25. "10-" gives 10 and 0, which is then swapped to 0 to 10. Text
                    // that is not numeric throws, and the grid is not refilled.
                    if (strInvno.Contains("-"))
                    {
                        int n = strInvno.Length;
                        int k = strInvno.IndexOf("-");
                        if (k > 0)
                        {
                            strSInvNo = strInvno.Substring(0, k);
                        }
                        if (n != k + 1)
                        {
                            strEInvNo = strInvno.Substring(k + 1);
                        }
                        string temp = "";
                        if (long.Parse(strSInvNo) > int.Parse(strEInvNo))
                        {
                            temp = strSInvNo;
                            strSInvNo = strEInvNo;
                            strEInvNo = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both range ends are turned into invoice-number strings by the data
                        // layer. The raw box text is also kept in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSInvNo)); 
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEInvNo));
                      
                    }
                    else
                    {
                        // A single number becomes a range that starts and ends at the same value.
                        strSInvNo = txtInvoiceNo.Text;
                        strEInvNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEInvNo));

                    }
                }
                else
                {
                    InvNo = "";
                    // When the box is empty, only InvoiceNo is cleared. strStartNum and strEndNum
                    // keep their previous values in the shared filter.
                    ObjInvoiceFilter.InvoiceNo = InvNo;
                }

                strFilter = this.cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilter;

                FilterAccId = alstFilter.SelId;
                // SelId of the customer list is passed as CustId, and the agent list's SelId is
                // passed as AgentId just below.
                ObjInvoiceFilter.CustId = FilterAccId;
                ObjInvoiceFilter.TaxTypeId = 10;

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }


                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }



                // "Local" and "OutStation" map to "L" and "O". The combined entry maps to an empty
                // string.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                // With both amount boxes filled, a lone "." in either box sets no lower bound. A
                // start above the end, such as 500 to 100, shows a message, focuses the start box
                // and returns without reloading. Otherwise the start value is parsed.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                    {
                        MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                        txtAmountFrom.Focus();
                        return;
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                }
                else
                {
                    // With only one amount box filled, that box alone sets its bound. An empty box
                    // gives -1.
                    if (txtAmountFrom.Text.Length > 0)
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountFrom = -1;
                }

                // The end bound follows the same rules, and -1 again means no limit.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        txtAmountTo.Focus();
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountTo = -1;
                }

                // This line throws when the sales combo has no selected value. The handler then
                // reports the error and the grid is not reloaded.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // "Cash/Credit" and any other text leave the cash/credit filter empty.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                // The ticks are cleared because the rebinding below replaces the rows they
                // referred to.
                chkSelectAll.Checked = false;
                // The month name and month id from the period control are passed so the data layer
                // can tell month-wise from date-wise selection.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                this.FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the period dates. When the last-year box is ticked and the "Year" INI key in
        /// "Common" is not 1, it returns instead a range from 1 April to 31 March built from two
        /// year strings. This method has no handler of its own, so a parse failure here reaches its
        /// caller.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // int.Parse throws if the key is missing, because its default is "F".
                int year = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (year == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strTemp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string strtemp1 = Program.CurrentYear;
                    // The start year is the first four characters of the "Year1" INI key. The end
                    // year is read from index 5 of Program.CurrentYear, which means the part after
                    // the dash in a "yyyy-yyyy" value.
                    strTemp = strTemp.Substring(0, 4);
                    strtemp1 = strtemp1.Substring(5, 4);
                    dtF = Convert.ToDateTime(strTemp + "-04-01");
                    dtT = Convert.ToDateTime(strtemp1 + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the layout saved under the "DBSalesRGInvoiceList" INI
        /// section. Because AutoGenerateColumns is off, FillGV later shows only these columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                //To remove previously added columns(if any)
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                //Get Gridview List from ini file
                AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");

                //Cannot delete rows
                dataGridView1.AllowUserToDeleteRows = false;

                //To restrict automatic creation of columns in gridview
                dataGridView1.AutoGenerateColumns = false;

                //To allow user to add row 
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An INI value of "T" ticks the address box and "F" unticks it. Any other value leaves it
        /// unchanged. Print_GSTSummary reads this box as HeaderVisible.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                //First Open Company's ini file
                string P = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");
                if (P.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (P.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Class Level precedure to set datagrid view property
        public void SetGv()
        {
            // Sets widths and visibility by column position, so it assumes at least five columns.
            // With fewer columns it throws, and the handler below reports it.
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;    //Set border style
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;

                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                //Set default Row & Selective Row's Color in Datagridview:
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                //Set full row selection in datagridview:
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens one invoice in the edit form. When CurrentRowFlag is "T", the invoice comes from
        /// the ticked rows. Otherwise it comes from the current row. The id stays in GvId so the
        /// next activation can refresh that row.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int SelctdRow = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Counts the ticked rows and gets the id through the ref arguments. Exactly
                    // one ticked row is accepted.
                    Get_Selected_Invoices(ref SelctdRow, ref this.GvId);
                    if (SelctdRow > 1 || SelctdRow == 0)
                    {
                        // With zero or several rows ticked, all ticks are cleared and focus goes
                        // back to the first cell of the current row.
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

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
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(dataGridView1["IM_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // A second cell painted LightYellow marks a row that cannot be edited. The check
                // compares the colours' string forms.
                if (dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // GST invoices are refused here, and the message tells the user to edit or delete
                // them from the invoice list instead.
                bool blnGST = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(this.GvId);
                if (blnGST)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvoiceNo = dataGridView1["IM_InvoiceNo", this.intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + this.GvId + " and  InvNo : " + strInvoiceNo);

                // The edit form opens as a child of the same MDI parent. It is shown first and
                // then filled with the invoice data for GvId.
                frmGRTLRNew ObjfrmInvoiceNew = new frmGRTLRNew();
                ObjfrmInvoiceNew.SaveFlag = "Edit";
                ObjfrmInvoiceNew.Flag = "N";

                ObjfrmInvoiceNew.GvId = System.Convert.ToInt64(this.GvId.ToString());

                ObjfrmInvoiceNew.MdiParent = MdiParent;
                ObjfrmInvoiceNew.Show();
                ObjfrmInvoiceNew.Fill_ControlsWithData(this.GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Pressing Esc also reaches this handler, because Activated assigns btnCancel as
                // the CancelButton.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each call starts from a new table, so rows from the previous load do not carry over. The
        /// data layer fills the table through the ref argument before it is bound to the grid.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // Runs after binding, so it works on the rows just loaded.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
