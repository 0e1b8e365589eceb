/*
 * Shows a filterable list of sales return invoices with a checkbox column and prints summary
 * reports for the checked rows. Each time the form is activated it rebuilds the grid columns,
 * fills the filter combos and sets a default period from the company INI file, then
 * Fill_InviceGridView copies every filter control into the shared ObjInvoiceFilter and hands it to
 * FillGV. Print_GSTSummary turns the checked, visible rows into a comma list of IM_Id values and
 * opens a report viewer chosen from cmbPrintList. btnEdit_Click opens one invoice in frmGRTLRNew
 * and leaves its id in GvId and its row in intRow. The next activation sees those values,
 * refreshes through Update_FillGV and resets them instead of reloading the whole list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using CrystalDecisions.CrystalReports.Engine;
using System.Diagnostics.Eventing.Reader;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRGroceryList : Form
    {
        /// <summary>
        /// While this is "T", each activation that is not a return from editing runs the full
        /// setup. Any other value makes the next activation only reload the grid, and that
        /// activation sets it back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public long InvoiceId;

        /// <summary>
        /// One filter object is reused for every reload. Each call to Fill_InviceGridView
        /// overwrites the fields it sets before passing the object to FillGV.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        /// <summary>
        /// IM_Id of the invoice last opened for editing. When it is nonzero and intRow is not
        /// negative, the Activated handler refreshes instead of reloading, then resets it to 0.
        /// </summary>
        public long GvId;

        public int UpdateId;

        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Grid row of the invoice being edited. It is read together with GvId when the form is
        /// activated and is set to -1 after the refresh.
        /// </summary>
        public int intRow;

        public string DataField;

        public string DataValue;

        public string InvoiceType;

        public string Originaldup;

        public string FilterFlag = "F";

        public string UpdateFlag;
        public string[] itemType;

        public string[] ReportNameInvoice;

        private string LogMessage;

        System.Data.DataTable dt = new System.Data.DataTable();

        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;

        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private Button btnChalln;
        private Button btnInvoiceNew;
        public System.DateTime SDate, EDate;
        /// <summary>
        /// Set by Fill_InviceGridView to the period bounds in yyyy-MM-dd form on each reload.
        /// </summary>
        public string strSDate, strEDate;
        private ComboBox cmbPrintList;
        private ComboBox cmbsales;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private ComboBox CmbUser;
        private CheckBox chkshowLastyer;
        private CheckBox chkShowreference;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        private Label label2;
        private Button btnPrintNew;
        private CheckBox chkWithPymtDays;
        private CheckBox ChkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtBaleNo;
        private Label label17;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label15;
        private Panel panel1;
        private ComboBox cmbLocalOutStation;
        private Label label52;
        private ComboBox cmbRegisterd;
        private Button btnsms;
        private Button btnOnAccountClear;

        public frmGSRGroceryList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user-rights state when the form first loads. The Activated
        /// handler applies them again during its full setup.
        /// </summary>
        private void frmGSRGroceryList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                AmiTheme2016.ApplyTheme((Form)this);
                Program.oGlobal.UserStatus((Form)this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                
            }

            catch (Exception ex)
            {
                // Each try block in this form ends with this same catch. The catch shows the error
                // text with its source in a message box, writes it to the exception log and does
                // not rethrow, so the method simply stops at the failing step.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report choices for printing. Most of these names are matched in
        /// Print_GSTSummary to a report file name.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                   cmbPrintList.Items.Add("Invoice");
                   
                   cmbPrintList.Items.Add("GST Summary");
                   cmbPrintList.Items.Add("GST Summary-Details"); cmbPrintList.Items.Add("GST Summary-HSNDetails");
                   cmbPrintList.Items.Add("CustWise GST Summary"); cmbPrintList.Items.Add("CustWise GST Summary-Details");
                   cmbPrintList.Items.Add("TCS Summary");
                   cmbPrintList.Items.Add("SalesReturnList");
                   cmbPrintList.Items.Add("SalesReturnDetail");
                

                // The initial choice comes from the DefaultSRReport key in the company INI file's
                // Invoice section. It falls back to "Invoice" when the key is absent.
                string defprint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultSRReport", "Invoice");
                cmbPrintList.Text = defprint;
                

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_GSTSummary()
        {

            try
            {
                string strIds1 = "";
                int intCountId = dataGridView1.Rows.Count - 1;
                long originalId;
                System.DateTime FromDate = amPeriod.FromDate;
                System.DateTime ToDate = amPeriod.ToDate;
                int count = 0;

                // A row counts only when its checkbox in column 0 is true and the row is visible,
                // so a checked row hidden by a filter is left out. For example, checked visible
                // rows with IM_Id 12 and 15 build "12,15,". The trailing comma is then cut off,
                // giving "12,15".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        originalId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            originalId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds1 = strIds1 + originalId.ToString() + ",";
                            count++;
                        }
                    }
                }


                // With no qualifying row, the method shows a message and opens no report.
                if (count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // The HeaderVisible report parameter is "Y" when the with-address box is checked
                // and "N" otherwise.
                string HeaderV="Y";
                if (ChkWithAddress.Checked)
                   HeaderV ="Y";
                else
                   HeaderV="N";

                    rptViewer frmNew = new rptViewer();

                    // Picks the report file from the exact text of the print combo. When the text
                    // matches none of these branches, ReportName is not set here.
                    if (cmbPrintList.Text == "GST Summary")
                    {
                        frmNew.ReportName = "rptSalesRGSTSummary.rpt";
                    }

                    else if (cmbPrintList.Text == "TCS Summary")
                    {
                        frmNew.ReportName = "rptSalesRTCSSummary.rpt";
                    }

                    else if (cmbPrintList.Text == "GST Summary-Details")
                    {
                        frmNew.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                      {
                          frmNew.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                      }
                    else if (cmbPrintList.Text == "CustWise GST Summary")
                    {
                        frmNew.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                    }
                    else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    {
                        frmNew.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                    }

                    else if (cmbPrintList.Text == "GST Summary1")
                    {
                        frmNew.ReportName = "rptSalesRGSTSummary1.rpt";
                    }

                    // The header shows the period with ToShortDateString, so its format follows
                    // the current culture.
                    string Headerr = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                    frmNew.ReportPath = Program.oGlobal.RptPath;

                    // These named values are handed to the viewer as report parameters. strIds1
                    // carries the selected invoice ids, and the date parameters use the same
                    // short-date text as the header.
                    List<AmisysItem> Parms = new List<AmisysItem>();
                    Parms.Add(new AmisysItem("HeaderVisible", 0, HeaderV, 0));
                    Parms.Add(new AmisysItem("strIds1", 0, strIds1,0));
                    Parms.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear,0));
                    Parms.Add(new AmisysItem("Header", 0, Headerr, 0));
                    Parms.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                    Parms.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                    // The SubHeader parameter carries the registration filter's text. It is empty
                    // when "--ALL--" is selected, matching the empty GstInvoiceType the grid
                    // filter uses for that choice.
                    if (cmbRegisterd.Text != "--ALL--")
                        Parms.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                    else
                        Parms.Add(new AmisysItem("SubHeader", 0, "", 0));

                    frmNew.ParameterList = Parms;
                

                frmNew.Show();


                // After the viewer opens, every row's checkbox and select-all are cleared, so the
                // next print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the PrintPreview key from the DBSalesRGInvoiceList INI section. Only "T" or "F"
        /// changes the checkbox; an empty or other value leaves it as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PrintPreview", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Loads the accounts for cmbsales through ReadAccountSales_DataTable_July into objSql. It
        /// binds them with AM_AccName shown and AM_AccId as the value that Fill_InviceGridView
        /// later parses into SalesId.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                var objSql = new DataTable();
                int comboIndex = 0;
                
               

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(),0,0, Program.oGlobal.GSTSalesRetrunAcc.ToString(),"G","", ref objSql);
                
                if (objSql.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = objSql;

                    
                }
                // This runs even when no rows came back and nothing was bound. If the combo then
                // has no items, setting index 0 throws, and the catch below reports it.
                cmbsales.SelectedIndex = comboIndex;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGSRGroceryList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // This is the return from an edit. It calls Update_FillGV and clears GvId and
                // intRow so the refresh happens once, and the early return also skips the radio
                // and context-menu setup further down.
                if (GvId != 0 && intRow >= 0)
                {

                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                else
                {
                    FilterFlag = "F";
                    // The full setup rebuilds the columns, resets every filter combo and the
                    // period, and reloads the list. The else branch only reloads.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme((Form)this);
                        Program.oGlobal.UserStatus((Form)this, Program.LstUserRights);
                        AddColumns();


                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The first entry, "Customer", becomes the default. The selected text is
                        // sent as FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Makes the Escape key press btnCancel, which closes the form.
                        CancelButton = btnCancel;


                        // The Period key selects month mode with "M"; any other value uses a date
                        // range of PeriodDays days, defaulting to 7. A PeriodDays value that is
                        // not an integer makes int.Parse throw, and the rest of the setup is
                        // skipped by the catch.
                        string iPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                        int iPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                        if (iPeriod == "M")
                        {

                            // Both dates are set to today while the control is in DATEWISE, and
                            // only after that is it switched to MONTHWISE.
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string toMonth = System.DateTime.Now.Month.ToString();
                            string toYear = System.DateTime.Now.Year.ToString();
                            int dd = System.DateTime.Now.Day;
                            string result;

                            // The default period goes back PeriodDays days from today but never
                            // crosses into the previous month. For example, on the 20th with 7
                            // days it starts on the 13th, and on the 5th it starts on the 1st. The
                            // date string is built as d/M/yyyy and read with that exact format, so
                            // the result does not depend on the current culture's date order.
                            if (dd > iPeriodDays)
                            {
                                result = (dd - iPeriodDays).ToString() + "/" + toMonth + "/" + toYear;
                            }
                            else
                            {
                                result = "01/" + toMonth + "/" + toYear;
                            }

                            amPeriod.FromDate = DateTime.ParseExact(result, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }





                        // Like the registration and local/outstation combos below, the first entry
                        // here is the "all" choice. Fill_InviceGridView turns it into an empty
                        // filter value.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                       cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                     
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        
                        // This has to run before Fill_InviceGridView, which parses
                        // cmbsales.SelectedValue into SalesId. Without a selected value, that
                        // parse throws.
                        fill_comboSales1();


                        Fill_InviceGridView();
                        // Fill_PrintPreview_CheckBox runs after the first reload, so the reload
                        // itself does not depend on the preview setting.
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                      
                    }
                    else
                    {
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // These steps run on every activation except the return from an edit, which leaves
                // earlier.
                rdall.Checked = true;
                amPeriod.Focus();
                // The context menu is shared through Program.oGlobal, so it is cleared before
                // adding. Its Edit, Delete and Print items then call this form's own button
                // handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, mapping each "all" or blank choice to
        /// an empty string, 0 or -1. It then calls FillGV with the filter, and returns without
        /// reloading only when the amount bounds are reversed.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                long CustId = 0;
                // The text "User" means no user filter, sent as 0. Any other text reads the Value
                // of the selected AmisysItem, which needs an item to be selected.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

              

                DateTime FromDate = amPeriod.FromDate;
                strSDate = FromDate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = FromDate;

                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = ToDate;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                } 
                else
                {
                    ObjInvoiceFilter.City = "";
                }

              
               
              
                // The invoice box takes one number or a range "a-b", and a reversed range is
                // swapped. For "120-100" the bounds become 100 and 120. For "-50" the empty start
                // stays "0", giving 0 to 50; for "50-" the empty end stays "0" and the swap gives
                // 0 to 50. Text that does not parse throws, and the catch reports it.
                string strFrom = "0";
                string strTo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string Inv = txtInvoiceNo.Text.ToString();
                    if (Inv.Contains("-"))
                    {
                        int iLen = Inv.Length;
                        int iIndex = Inv.IndexOf("-");
                        if (iIndex > 0)
                            strFrom = Inv.Substring(0, iIndex);
                        if (iLen != (iIndex + 1))
                            strTo = Inv.Substring(iIndex + 1);
                        string strTemp = "";
                        if (long.Parse(strFrom) > int.Parse(strTo))
                        {
                            strTemp = strFrom;
                            strFrom = strTo;
                            strTo = strTemp;
                        }

                        // InvoiceNo keeps the raw text. Each numeric bound is passed through
                        // GetInvoiceNumber, and the results are stored as strStartNum and
                        // strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;


                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strTo));

                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        strFrom = txtInvoiceNo.Text;
                        strTo = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;


                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strFrom));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strTo));

                    }
                }
                else
                {
                    string InvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }

                string accType ="";

                accType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = accType;
                // The customer and agent come from the SelId of the two lookup grids.
                CustId = alstFilter.SelId;

                ObjInvoiceFilter.CustId = CustId;

                // The tax type is always sent as 10 from this form.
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


                // "--ALL--" sends an empty GST invoice type. Any other choice sends its text
                // unchanged.
                if (cmbRegisterd.Text == "--ALL--")
                    ObjInvoiceFilter.GstInvoiceType = "";
                else
                    ObjInvoiceFilter.GstInvoiceType=cmbRegisterd.Text.ToString();


                // Local and OutStation become "L" and "O"; the combined first entry becomes an
                // empty string.
                if (cmbLocalOutStation.Text == "Local")
                    ObjInvoiceFilter.LocalOutStation = "L";
                else if (cmbLocalOutStation.Text == "OutStation")
                    ObjInvoiceFilter.LocalOutStation = "O";
                else
                    ObjInvoiceFilter.LocalOutStation ="";

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not
                        // refilled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom =-1;
                    }
                }
                
                // This block repeats the pair check for the upper bound; a reversed pair has
                // already stopped above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

               // Requires cmbsales to have a selected value, which fill_comboSales1 supplies.
               ObjInvoiceFilter.SalesId =long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }




                // "Cash/Credit", the first entry, sends an empty string, meaning both.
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
            
                // The reload replaces the rows, so the select-all box is cleared to match.
                chkSelectAll.Checked = false;

                // Besides the two dates, the period control's month name and month id are passed
                // on as well.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
               
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                ObjInvoiceFilter.EditId = 0;
             

                FillGV(ObjInvoiceFilter);
            }
            catch (System.Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the period control's dates. When the last-year box is checked and the INI Year
        /// value is not 1, it instead spans the 1st of April of the year in the first four
        /// characters of Year1 to the 31st of March of the four characters at index 5 of
        /// Program.CurrentYear. This method has no catch, so a Year value that does not parse, such
        /// as the default "F", throws to the caller.
        /// </summary>
        public void GET_Date(ref System.DateTime dtF, ref System.DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                int iYear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));

                if (iYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string sYear = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string eYear = Program.CurrentYear;
                    sYear = sYear.Substring(0, 4);
                    eYear = eYear.Substring(5, 4);
                    dtF = Convert.ToDateTime(sYear + "-04-01");
                    dtT = Convert.ToDateTime(eYear + "-03-31");
                }
            }

        }

        /// <summary>
        /// Rebuilds the columns from the saved DBSalesRGInvoiceList layout. AllowUserToAddRows
        /// leaves a blank new row at the end of the grid, which is why btnEdit_Click treats the
        /// last row as holding no invoice.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;

                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the WithAddress key, which sets the HeaderVisible report parameter through this
        /// checkbox. Only "T" or "F" changes the box.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "WithAddress", "");

                if (WithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Styles the grid and widens columns by position, so it needs at least five columns. With
        /// fewer, the index throws and the catch reports it.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                dataGridView1.Columns[0].Width = 40;

                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode =  DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Finds one invoice and opens it for editing. When CurrentRowFlag is "T", the selection
        /// comes from the checked rows and exactly one must be checked. Otherwise it uses the
        /// current row, ignoring the blank new row at the end.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intCheckCount = 0;
                int i;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCheckCount, ref GvId);
                    if (intCheckCount > 1 || intCheckCount == 0)
                    {
                        // After the warning, every checkbox is cleared and focus returns to the
                        // current row, so the user can pick again.
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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

                    if (!((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }

                }

                // A row whose column 1 background is LightYellow cannot be edited. The colors are
                // compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not edit this Record.");
                    return;

                }


                // When this check returns true, editing is refused with a warning that is also
                // logged.
                bool blnCheck = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (blnCheck)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Sales Return here... " + Environment.NewLine;

                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string sInvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + sInvNo);


                // The edit form opens as an MDI child of the same parent. GvId and intRow stay set
                // on this form, so activating the list again afterwards takes the refresh path.
                frmGRTLRNew frmNew = new frmGRTLRNew();
                frmNew.SaveFlag = "Edit";
                frmNew.Flag = "N";

                frmNew.GvId = Convert.ToInt64(GvId.ToString());
                frmNew.MdiParent = this.MdiParent;

                // Show runs first, so the edit form's Load handler has already run when
                // Fill_ControlsWithData puts the invoice into its controls.
                frmNew.Show();
                frmNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; the Escape key also reaches this handler through CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
