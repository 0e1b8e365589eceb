/*
 * Drives a sales-invoice list screen: each time the form is activated it either refreshes one row
 * through Update_FillGV or, on a full setup, fills the filter combos, grid columns and INI-driven
 * options and then loads the grid. Fill_InviceGridView reads every filter control into the shared
 * ObjInvoiceFilter and hands it to FillGV, so the combos must be populated before it runs. The
 * fields GvId, intRow and UpdateAFlag decide which activation path runs, and FilterFlag is set to
 * "F" during setup and back to "T" once loading has been attempted. Every method catches its own
 * exceptions, shows the error text and writes it to the exception log instead of rethrowing. On
 * each activation the shared context menu strip is rebuilt with this form's SMS, Edit, Delete and
 * Print handlers and attached to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using ClassLibrary1;
using System.Data;
using Weldano;
using ABM6_Account;
using ABM6_Complaint;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;
using System.Web;
using Newtonsoft.Json;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : Form
    {
        #region Global Variable Declartion
        /// <summary>
        /// Holds the most recent error text built in a catch block, which is then shown in a
        /// message box and written to the exception log.
        /// </summary>
        string LogMessage;
        public long  InvoiceId = 0;
        /// <summary>
        /// When GvId is nonzero and intRow is not negative, the next activation calls Update_FillGV
        /// instead of running any setup, and GvId is then reset to 0 so the path runs only once.
        /// </summary>
        public Int64 GvId = 0;
        public int UpdateId = 0;
        public int intRow = 0;
        public string DataField = "";
        public string DataValue = "";
        public string InvoiceType = "";
        public string Originaldup = "";       
        public string UpdateFlag = "";
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation run the full setup. Any other value causes a plain grid
        /// refresh with the current filters, and the flag is put back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        public string MailId = "";
        /// <summary>
        /// The filter object is reused across refreshes. Fields that Fill_InviceGridView sets only
        /// in some branches, such as SalesId when nothing is selected or strStartNum and strEndNum
        /// when the invoice box is empty, keep the values from the previous refresh.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while the activation setup runs and to "T" once the grid has been loaded.
        /// </summary>
        public string FilterFlag = "F";
        System.Data.DataTable dt = new System.Data.DataTable();

        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Fill_InviceGridView declares locals named SDate and EDate that shadow these fields, so
        /// only strSDate and strEDate are written there, in yyyy-MM-dd form.
        /// </summary>
        public DateTime SDate = new DateTime();
        public DateTime EDate = new DateTime();
        public string strSDate, strEDate;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.ComboBox cmbItemGrp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Label lblInvoiceType;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbInvoiceType;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.ComboBox CmbUser;
        /// <summary>
        /// Its SelId is cast to long and used as the customer filter.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnManualClear;
        /// <summary>
        /// Hidden on every activation, but its FromDate and ToDate still feed the filter's
        /// RFromDate and RToDate.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;
        /// <summary>
        /// Main period control: its from and to dates bound the invoice dates, and its month name
        /// and month id are passed to the filter as well.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.ComboBox cmbOrderBy;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cmbRegisterd;
        private System.Windows.Forms.ComboBox cmbLocalOutStation;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cmbRegisterd1;
        private System.Windows.Forms.CheckBox chkEmail;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.Button btncsv;
        #endregion

        #region Constructor 
        /// <summary>
        /// Only builds the designer controls. Lists, grid columns and data are filled on
        /// activation, not here.
        /// </summary>
        public frmGInvoiceBELLEVIOList()
        {
            InitializeComponent();
        }
        #endregion
        #region Form Events
        /// <summary>
        /// Applies the theme and the current user's rights. The same pair is applied again on the
        /// first full activation.
        /// </summary>
        private void frmGInvoiceBELLEVIOList_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry is written with WriteFormLog and the end entry with WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch block in this form builds the same text from the form name, method
                // name, message and source. The exception is not rethrown, so the form stays open
                // with whatever state was reached before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the print choices from scratch each time, so repeated calls do not duplicate
        /// entries. The dashed entries are ordinary selectable items that only act as visual
        /// separators.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan1");
                cmbPrintList.Items.Add("ChallanItemList");
                cmbPrintList.Items.Add("Challan(Gujarati)");
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("Invoice5");
                cmbPrintList.Items.Add("Invoice9");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("-------------");
                //GST E-Way
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                //GST E-Invoice
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");

                cmbPrintList.Items.Add("-------------");
                //GST

                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                
                cmbPrintList.Items.Add("TCS Summary");

                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceItemList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Export Sales");
                
                // The default report name comes from the Invoice section of the company INI file,
                // with "Invoice" used when the key is absent. Setting Text selects the matching
                // item when one exists.
                string Data = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = Data;

                // The sort choice always starts at Date, the first item.
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");                
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview box from the INI value. Only "T" or "F" change it, so a missing
        /// key, which returns the empty default, leaves the box as the designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string INIData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (INIData == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (INIData == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Fill_cmbSales
        /// <summary>
        /// Lists the accounts of the sales group, with a "---All---" entry of value 0 first. The
        /// goods-return account is left out even when it belongs to that group.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                // Concatenating with empty strings turns the group number into the string argument
                // the reader expects.
                lstAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo("" + Program.oGlobal.GrpSales + "", "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (lstAcc.Count > 0)
                {
                    for (int track = 0; track < lstAcc.Count; track++)
                    {
                        if(lstAcc[track].Id__AM_AccId !=Program.oGlobal.GoodsReturnAcc)
                        {
                        cmbsales.Items.Add(new AmisysItem(lstAcc[track].Name__AM_AccName.ToString(), lstAcc[track].Id__AM_AccId));
                        }
                    }
                    // The default selection is set only when accounts were found. With an empty
                    // list the All item exists but stays unselected, so SelectedItem remains null
                    // and the filter's SalesId is left as it was.
                    cmbsales.Text = cmbsales.Items[0].ToString ();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Sales Invoice Load Form
        /// <summary>
        /// Runs every time the form gains focus, not only once, so each branch below must be safe
        /// to repeat.
        /// </summary>
        private void frmGInvoiceBELLEVIOList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // Path for refreshing after one record changed: only that row is updated, and none
                // of the filter controls are reset.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                 // Full setup: combos, columns and INI options are rebuilt and the period is
                 // reset, which discards any filters the user had chosen.
                 if (UpdateAFlag == "T")
                 {                                      
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights); 
                     AddColumns();
                     Fill_InvoiceType();
                     Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();                    
                     // Pressing Esc on the form triggers btnCancel.
                     CancelButton = btnCancel;
                        // The period starts as a single-day range on today's date, so the first
                        // load lists only today's invoices.
                        amPeriod.Period = "DATEWISE";
                        amPeriod.FromDate = System.DateTime.Now;
                        amPeriod.ToDate = System.DateTime.Now;
                     // Each filter combo is cleared before it is refilled, and its first item,
                     // meaning no restriction, is selected.
                     cmbCashCredit.Items.Clear();
                     cmbCashCredit.Items.Add("Cash/Credit");
                     cmbCashCredit.Items.Add("Cash");
                     cmbCashCredit.Items.Add("Credit");
                     cmbCashCredit.Text = cmbCashCredit.Items[0].ToString ();
                         
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        fill_comboSales();

                     cmbPaidType.Items.Clear();
                     cmbPaidType.Items.Add("----All Bills----");
                     cmbPaidType.Items.Add("Paid Bills");
                     cmbPaidType.Items.Add("PartPaid Bills");
                     cmbPaidType.Items.Add("UnPaid Bills");
                     cmbPaidType.Items.Add("Fully UnPaid Bills");
                     cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        //GST
                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();


                        // cmbRegisterd offers an --ALL-- choice that clears the GST filter, while
                        // cmbRegisterd1 has only the three concrete types.
                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                        cmbRegisterd1.Items.Clear();
                        cmbRegisterd1.Items.Add("Registered");
                        cmbRegisterd1.Items.Add("UnRegistered");
                        cmbRegisterd1.Items.Add("Composition");


                        cmbRegisterd1.Text = cmbRegisterd1.Items[0].ToString();

                        // This must come after every combo above has been filled, because the grid
                        // refresh reads their Text and SelectedItem.
                        Fill_InviceGridView();
                        FilterFlag = "T";

                        Fill_PrintPreview_CheckBox();

                    }
                  else
                  {
                      // Plain refresh: the flag is restored for the next activation and the grid
                      // is reloaded with the filters as the user left them.
                      UpdateAFlag = "T";
                      Fill_InviceGridView();
                  }
                }
                amPeriod.Focus();
                amisysPeriod1.Visible = false;

                // The menu strip belongs to the global object and is cleared and refilled on every
                // activation. Its four items therefore always call this form's handlers while this
                // form is active.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // Set to "T" at the end of every activation that reaches this point, whichever
                // path ran.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_InviceGridView
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, converting display texts into the
        /// codes the filter expects, and passes the result to FillGV. Any parse failure stops the
        /// refresh in the catch block before FillGV is called.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
                int PaymentDays;

                // With a payment-days value, the end date is taken from the due-date picker
                // instead of the period. For example, a due date D with 15 in the box gives an end
                // date of D minus 15 days. Non-numeric text makes int.Parse throw, and the refresh
                // stops.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    PaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    EDate = dtpDueDate.Value;
                    EDate = EDate.AddDays(-PaymentDays);
                }
                ObjInvoiceFilter.ToDate = EDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // The text "User" means no user is chosen and sends 0. Any other text relies on
                // SelectedItem being an AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                String InvoiceNoRange;
                string InvoiceNo1 = "0";
                string InvoiceNo2 = "0";
                // A value containing "-" is read as a range, and either side defaults to "0" when
                // it is missing. "105-100" is swapped to 100 and 105, "-50" gives 0 and 50, and
                // "50-" gives 50 and 0, which is swapped to 0 and 50. Each bound is turned into an
                // invoice number by GetInvoiceNumber.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    String strInvoiceNo = txtInvoiceNo.Text.ToString();
                    if (strInvoiceNo.Contains("-"))
                    {
                        int intLength = strInvoiceNo.Length;
                        int intIndex = strInvoiceNo.IndexOf("-");                        
                        if (intIndex > 0)
                            InvoiceNo1 = strInvoiceNo.Substring(0, intIndex);
                        if (intLength != intIndex + 1)
                            InvoiceNo2 = strInvoiceNo.Substring(intIndex + 1);
                        string TInvNo="";
                        if (long.Parse(InvoiceNo1) > int.Parse(InvoiceNo2))
                        {
                            TInvNo = InvoiceNo1;
                            InvoiceNo1 = InvoiceNo2;
                            InvoiceNo2 = TInvNo;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNo2));                       
                    }
                    else
                    {
                        // A single number is used as both the start and the end of the range.
                        InvoiceNo1 = txtInvoiceNo.Text;
                        InvoiceNo2 = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvoiceNo2));
                    }                    
                }
                else
                {
                    // With no invoice number only InvoiceNo is cleared, and strStartNum and
                    // strEndNum keep their previous values.
                    InvoiceNo1 = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo1;
                }

                // --ALL-- clears the GST type filter. Otherwise the combo text is passed as it is
                // shown.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                // Local maps to "L", OutStation to "O", and the combined choice to "", which
                // applies no restriction.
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

                    ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                // L.R. number, bale number and, further below, transport name are always cleared
                // on this screen's refresh.
                ObjInvoiceFilter.LRNo = "";                          
                ObjInvoiceFilter.BaleNo = "";
                // Except for the all-bills entry, the bill type is the combo's display text passed
                // verbatim, so renaming an item changes what the filter receives.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();                   
                }
                // The amount range uses -1 to mean "no bound". A lone "." in either box disables
                // that bound. When both are given and From is greater than To, a message is shown
                // and the refresh stops.
                if (txtAmountFrom.Text.Length >0 && txtAmountTo.Text.Length >0)
                {
                    if (txtAmountFrom.Text  == "." || txtAmountTo.Text  == ".")
                    {
                        // For example, From "." with To "500" gives an AmountFrom of -1, and the
                        // AmountTo block below gives 500.
                        ObjInvoiceFilter.AmountFrom = txtAmountFrom.Text == "." ? -1 : Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else  
                    {
                        // With From "500" and To "100" the message is shown and the method
                        // returns, so FillGV does not run and the grid keeps its old rows.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                      else{
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    }                        
                }
                    else
                    {
                        if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {                        
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    }
                // AmountTo is derived with the same cases as AmountFrom. For example, From empty
                // and To "250" gives -1 and 250.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = txtAmountTo.Text == "." ? -1 : Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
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
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // The ---All--- item sends 0. With no selection, SalesId is not touched.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }
                ObjInvoiceFilter.TransportName = "";

                // Only Cash and Credit are passed. The combined choice sends "", meaning both.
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
                 // The select-all box is cleared on every refresh that gets this far, before the
                 // new data is requested.
                 chkSelectAll.Checked = false;

                ObjInvoiceFilter.ChallanRcvd = "";                
                // checkBox1 maps to the "T" or "F" flag for received-date filtering.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                
                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;
                // DateWise receives the period's month name rather than its date mode, and
                // AmiMonthId receives the month id.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // FillGV is the only step here that loads rows, and it receives the fully
                // populated shared filter.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        #endregion
        #endregion
      
        #region Custom Function
        /// <summary>
        /// Rebuilds the grid columns from the stored layout named "DBSalesGInvoiceList", the same
        /// name used as the INI section on this screen. Turning off AutoGenerateColumns keeps data
        /// binding from adding columns beyond that layout. AllowUserToAddRows shows the blank
        /// new-row line at the bottom.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same rule as the print-preview option: only an INI value of "T" or "F" changes the
        /// address box, and anything else leaves it unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string INIReadData = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (INIReadData.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (INIReadData.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With InvTypeOption "T" the invoice-type picker is hidden. Otherwise InvoiceTypeCount
        /// entries named InvoiceType0, InvoiceType1 and so on are read, and each is split at its
        /// first comma. For example, "Retail,R" gives the display name "Retail" and the remainder
        /// "R". The array has ten slots, so the count must be between 1 and 10. An entry without a
        /// comma, a missing or non-numeric count, or a count of 0 throws, and the error is shown
        /// and logged.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string ss;
                string[] ItemType = new string[10];
                string s, s1, s2;                              
                string state = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (state.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    for (int i = 0; i < int.Parse(s.ToString()); i++)
                    {
                        ss = "InvoiceType" + i.ToString();
                        ItemType[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", ss, "");
                        s1 = ItemType[i].Substring(0, ItemType[i].IndexOf(','));
                        // The length equals the total length minus the name minus the comma, so
                        // the remainder runs to the end of the entry.
                        ItemType[i] = ItemType[i].Substring(ItemType[i].IndexOf(',') + 1, ItemType[i].Length - s1.Length - 1);
                        s2 = ItemType[i];                        
                        cmbInvoiceType.Items.Add(new AmisysItem(s1, 0, ItemType[i], 0));                       
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Styles the grid: the first column is narrow, columns 1 to 4 are visible, and rows
        /// alternate between white and pink with a blue selection. It assumes at least five columns
        /// exist, and with fewer the index throws and the error is shown and logged.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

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
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
