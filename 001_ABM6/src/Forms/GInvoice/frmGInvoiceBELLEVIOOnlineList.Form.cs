// The rest of the online GST list that no piece holds: its controls and fields, constructor,
// opening, grid fill and layout, as its twin frmGInvoiceBELLEVIO1List has them.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineList : System.Windows.Forms.Form
    {
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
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
        public long InvoiceId = 0;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
		private ComboBox CmbUser;
		private CheckBox chkShowreference;
		private ObbeNix.ObbeNixGrid alstFilter;
		private ObbeNix.ObbeNixGrid alstagent;
		private Label label2;
		private Button btnPrintNew;
		private CheckBox ChkWithAddress;
		private GroupBox groupBox1;
		private TextBox txtBaleNo;
		private Label label17;
		private Button btnManualClear;
		private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
		private CheckBox checkBox1;
		private AmisysPeriodL.AmisysPeriodL amPeriod;
        public string UpdateAFlag = "T";
        public string MailId = "";
        private CheckBox chkEmail;
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip DescTip = new System.Windows.Forms.ToolTip();
        public string FilterFlag = "F";
        System.Data.DataTable dt = new System.Data.DataTable();
        public int UpdateId = 0;
        public int intRow = -1;
        public long GvId = 0;
        public string DataField = string.Empty;
        public string DataValue = "";
        public string InvoiceType;
        public string Originaldup;
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        private string LogMessage;
        public System.DateTime SDate;
        public System.DateTime EDate;
        public string strSDate;
        public string strEDate;

        private ComboBox cmbCommission;
        private Label label13;
        private ComboBox cmbOrderBy;
        private Label label15;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;
        private Button button1;
        private ComboBox cmbRegisterd1;

        public frmGInvoiceBELLEVIOOnlineList()
        {
			InitializeComponent();
		}

		private void frmGInvoiceBELLEVIOOnlineList_Load(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan(Gujarati)");
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice5");
                cmbPrintList.Items.Add("Invoice9");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                // The dashed entries only separate groups of reports in the list. They are real
                // items, so they can still be selected.
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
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
                // The default report comes from the company INI and falls back to "Invoice". The
                // value is assigned as text, so a name that matches no list entry still shows in
                // the box.
                string strDefaultReportName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefaultReportName;
                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (System.Exception tx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + tx.Message + " Source : " + tx.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only "T" or "F" change the checkbox. An empty or other INI value leaves it as
                // the designer set it.
                string printpreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (printpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (printpreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                System.Collections.Generic.List<ABM6_Account.Account> ListSales = new System.Collections.Generic.List<ABM6_Account.Account>();
                ListSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // "---All---" carries id 0, which the filter reads as no restriction on the sales
                // account.
                cmbsales.Items.Add(new AmisysItem("---All---", 0L));
                if (ListSales.Count > 0)
                {
                    for (int i = 0; i < ListSales.Count; i++)
                    {
                        // The goods return account is left out of the sales choices.
                        if (ListSales[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            cmbsales.Items.Add(new AmisysItem(ListSales[i].Name__AM_AccName.ToString(), ListSales[i].Id__AM_AccId));
                        }
                    }
                    // The first item is only preselected when at least one sales account exists.
                    // Otherwise the list holds just the "All" entry, with nothing chosen.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (System.Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceBELLEVIOOnlineList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // Returning after one invoice was edited (GvId set and a row remembered) refreshes
                // just that row, then clears GvId so the next activation takes the normal path.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    // "T" means a full reset of every combo, the grid layout and the period. Any
                    // other value skips that once and only reloads the grid, keeping the user's
                    // filters, and then sets the flag back to "T".
                    if (UpdateAFlag == "T")
                    {

                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // The columns must exist before Fill_InviceGridView binds rows, so
                        // AddColumns comes first.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
						Fill_ComboUser();
						With_Address_CheckBox();

						this.CancelButton = this.btnCancel;

                       // Each full reset starts the period on today's date, one day only.
                       amPeriod.Period = "DATEWISE";
                       amPeriod.FromDate = DateTime.Now;
                       amPeriod.ToDate = DateTime.Now;

                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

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

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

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

                        cmbRegisterd1.Items.Clear();
                        cmbRegisterd1.Items.Add("Registered");
                        cmbRegisterd1.Items.Add("UnRegistered");
                        cmbRegisterd1.Items.Add("Composition");
                        cmbRegisterd1.Text = cmbRegisterd1.Items[0].ToString();

                        // FilterFlag stays "F" while the combos are filled and the grid first
                        // loads. It becomes "T" only after that load.
                        Fill_InviceGridView();
						FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                rdall.Checked = true;
                amPeriod.Focus();
                weldanoPeriod1.Visible = false;

				// The context menu strip is shared through Program.oGlobal. It is cleared and
				// rebuilt on every activation so its items call this form's handlers.
				Program.oGlobal.CMenuStrip.Items.Clear();


				Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);

				Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);

				Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InviceGridView()
        {
            try
            {

                
                DateTime sDate = amPeriod.FromDate;
                strSDate = sDate.ToString("yyyy-MM-dd"); 
                
                ObjInvoiceFilter.FromDate = sDate;

				DateTime eDate = amPeriod.ToDate;
                strEDate = eDate.ToString("yyyy-MM-dd");

                // Payment days move the end date back from the due-date picker. For example, 15
                // days gives an end date 15 days before the picker value. An empty box or "0"
                // keeps the period's end date.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    // int.Parse throws on non-numeric text, and the catch below reports it.
                    int paymentDay = int.Parse(txtPaymentDays.Text.ToString());
					eDate = dtpDueDate.Value;
					eDate = eDate.AddDays(-paymentDay);
				}

                ObjInvoiceFilter.ToDate = eDate;

                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // "User" is the placeholder text and maps to UserId 0. Any other text is expected
                // to have an AmisysItem selected.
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

                string Invoiceno = "";
                string starinv = "0";
                string endinv = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    Invoiceno = txtInvoiceNo.Text.ToString();
                    // Numbers can be given as a range "start-end". "10-25" gives 10 to 25, and
                    // "25-10" is swapped to the same range. "-25" leaves the start at "0". "10-"
                    // leaves the end at "0", which the swap then turns into 0 to 10.
                    if (Invoiceno.Contains("-"))
                    {
                        int n = Invoiceno.Length;
                        int indexp = Invoiceno.IndexOf("-");
                        if (indexp > 0) starinv = Invoiceno.Substring(0, indexp);
                        if (n != indexp + 1) endinv = Invoiceno.Substring(indexp + 1);

                        string tempinv = "";
                        // The swap keeps the start no greater than the end before both go to
                        // GetInvoiceNumber.
                        if (long.Parse(starinv) > int.Parse(endinv))
                        {
                            tempinv = starinv;
                            starinv = endinv;
                            endinv = tempinv;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(starinv));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endinv));

                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        starinv = txtInvoiceNo.Text;
                        endinv = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(starinv));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endinv));
                    }
                }
                else
                {
                    Invoiceno = "";
                    ObjInvoiceFilter.InvoiceNo = Invoiceno;
                }


                // An empty GstInvoiceType means all registration types. Otherwise the combo text
                // itself is passed on.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();

                }

                // Local and outstation are sent as "L" and "O". An empty value means both.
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


                // Only one of CustId or HasteId is set here, depending on the filter combo.
                // ObjInvoiceFilter is one object reused on every load, so a field not assigned
                // here keeps its earlier value.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = (long)alstFilter.SelId;
                }
                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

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

                // An empty BillType means all bills. Otherwise the combo text is passed as is.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // Commission status becomes "T", "F" or empty for all.
                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }
                // -1 means no amount limit. A lone "." in either box counts as no value for that
                // side. When both bounds are given and From is greater than To, a message is shown
                // and the grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;

                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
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
                }
                else
                {
                    // With only one box filled, that side is used alone and the other side stays
                    // -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // The upper bound follows the same rules as the lower bound above.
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
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // SalesId is only updated when an item is selected, so typed text keeps the
                // previous id.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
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
                // Select-all is cleared because the rows are about to be replaced.
                chkSelectAll.Checked = false;
                // Challan received status becomes "Y", "N" or empty for all.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";

                }

                if (checkBox1.Checked)
                {
					ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
				}
                else
                {
					ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
				}

				// The received-date range comes from the second period control. That control is
				// hidden on activation, but its dates are still sent.
				ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;

                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // The columns and their layout come from the saved "DBSalesGInvoiceList" grid
                // settings, so the column order, including cell 11 used for commission colour,
                // depends on that layout.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");



                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
				// Allowing the add row keeps a trailing placeholder row. Loops in this form stop
				// one short of Rows.Count because of it.
				dataGridView1.AllowUserToAddRows = true;


			}
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                // Only "T" or "F" change the checkbox. Other values leave the designer default.
                string with_add = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (with_add.ToString() == "T")
                {

                    ChkWithAddress.Checked = true;
                }
                else if (with_add.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;

                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InvoiceType()
        {
            try
            {
                string intype;
                // Room for ten invoice types, so an InvoiceTypeCount above 10 overflows this array
                // and ends up in the catch.
                string[] inTyp = new string[10];
                string inTypeValue, inName, inText;

                string tempTyepOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // "T" hides the invoice type choice completely. The combo is then neither cleared
                // nor filled.
                if (tempTyepOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    string countTemp;
                    countTemp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    // InvoiceTypeCount must be numeric. If it is empty, Int32.Parse throws and the
                    // error is reported.
                    for (int I = 0; I < Int32.Parse(countTemp.ToString()); I++)
                    {
                        intype = "InvoiceType" + I.ToString();
                        inTyp[I] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", intype, "");
                        // Each entry is "Name,Value" and is split at the first comma. For example,
                        // "Retail,R1" gives the name "Retail" and the value "R1". An entry without
                        // a comma makes Substring throw.
                        inName = inTyp[I].Substring(0, inTyp[I].IndexOf(','));
                        inTyp[I] = inTyp[I].Substring(inTyp[I].IndexOf(',') + 1, inTyp[I].Length - inName.Length - 1);
                        inText = inTyp[I];
                        cmbInvoiceType.Items.Add(new AmisysItem(inName, 0L, inTyp[I], 0d));
                    }
                    // A count of 0 leaves the combo empty, so Items[0] throws here.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
			    MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
