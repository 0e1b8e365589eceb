/*
 * Lists sales invoices in a grid for a chosen period and set of filters, and sets up the print,
 * SMS and commission actions for them. Each activation takes one of three paths: refresh a single
 * row through Update_FillGV when GvId and intRow are set; rebuild columns, fill every combo from
 * fixed lists or company INI settings, set the default period and load the grid when UpdateAFlag
 * is "T"; or just reload the grid once. Fill_InviceGridView reads every filter control into the
 * shared ObjInvoiceFilter object and hands it to FillGV. Every method catches its own exceptions,
 * shows the message and writes it to the exception log, so a failing step does not stop the form.
 */
using ABM_6.Properties;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
	public partial class frmGInvoiceVALRALINList : Form
	{
		public long InvoiceId;

		/// <summary>
		/// When non-zero together with a non-negative intRow, the next activation refreshes only
		/// that grid row and then resets this to 0.
		/// </summary>
		public long GvId;

		public int UpdateId;

		/// <summary>
		/// Grid row index used with GvId; a negative value sends activation down the full or plain
		/// reload path instead.
		/// </summary>
		public int intRow;

		public string DataField;

		public string DataValue;

		public string InvoiceType;

		public string Originaldup;

		public string UpdateFlag;

		public string[] itemType;

		public string[] ReportNameInvoice;

		/// <summary>
		/// Holds the text of the last caught error, built in each catch block for the message box
		/// and the exception log.
		/// </summary>
		private string LogMessage;

		private ABM6_Account.Account objAcc = new ABM6_Account.Account();

		/// <summary>
		/// "T" makes the next activation rebuild the whole form; any other value makes it reload
		/// the grid once and set this back to "T".
		/// </summary>
		public string UpdateAFlag = "T";

		/// <summary>
		/// One filter object reused for every query; Fill_InviceGridView overwrites its fields on
		/// each call before passing it to FillGV.
		/// </summary>
		private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

		/// <summary>
		/// Set to "F" while activation initialises the controls and to "T" once the first grid load
		/// has finished.
		/// </summary>
		public string FilterFlag = "F";

		private ToolTip DescTip = new ToolTip();

		public DateTime SDate;

		public DateTime EDate;

		/// <summary>
		/// Start and end of the period as yyyy-MM-dd text, recorded by Fill_InviceGridView before
		/// any payment-days change to the end date.
		/// </summary>
		public string strSDate;

		public string strEDate;

		private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

		private DataTable dt = new DataTable();

		private IContainer components = null;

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

		private TextBox txtSerch;

		private GroupBox gbWork1;

		private AmisysPeriodL.AmisysPeriodL amPeriod;

		private ComboBox CmbUser;

		private CheckBox chkshowLastyer;

		private ObbeNixGrid alstFilter;

		private ObbeNixGrid alstagent;

		private Label label2;

		private Button button1;

		private CheckBox chkWithPymtDays;

		private GroupBox groupBox1;

		private CheckBox chkWithAddress;

		private Label label52;

		private ComboBox cmbRegisterd;

		private ComboBox cmbLocalOutStation;

		public frmGInvoiceVALRALINList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Applies the theme and the user's rights on first load; activation repeats both on each
		/// full rebuild.
		/// </summary>
		private void frmGInvoiceVALRALINList_Load(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				AmiTheme2016.ApplyTheme(this);
				Program.oGlobal.UserStatus(this, Program.LstUserRights);
				Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Rebuilds the print choices in a fixed order, with the dashed entries as visual
		/// separators, then selects the company's default report, or "Invoice" when the INI key is
		/// missing.
		/// </summary>
		public void Fill_ComboPrint()
		{
			try
			{
				cmbPrintList.Items.Clear();
				cmbPrintList.Items.Add("Invoice");
				cmbPrintList.Items.Add("Invoice1");
				cmbPrintList.Items.Add("Invoice3");
				cmbPrintList.Items.Add("InvoiceList");
				cmbPrintList.Items.Add("CustomerWiseSummary");
				cmbPrintList.Items.Add("AgentWiseSummary");
				cmbPrintList.Items.Add("-------------");
				cmbPrintList.Items.Add("GST Summary");
				cmbPrintList.Items.Add("GST Summary-Details");
				cmbPrintList.Items.Add("GST Summary-HSNDetails");
				cmbPrintList.Items.Add("CustWise GST Summary");
				cmbPrintList.Items.Add("CustWise GST Summary-Details");
				cmbPrintList.Items.Add("TCS Summary");
				cmbPrintList.Items.Add("-------------");
				cmbPrintList.Items.Add("InvoiceDetail");
				cmbPrintList.Items.Add("Cust Due List");
				cmbPrintList.Items.Add("CustWise Outstanding");
				cmbPrintList.Items.Add("Delivery Challan");
				cmbPrintList.Items.Add("Packing Slip");
				cmbPrintList.Items.Add("Transport");
				cmbPrintList.Items.Add("AgentWise OutStanding");
				cmbPrintList.Items.Add("AgentWise CustList");
				cmbPrintList.Items.Add("AgentWise CustList-Detail");
				cmbPrintList.Items.Add("Agent Summary");
				string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
				cmbPrintList.Text = text;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Only an INI value of "T" or "F" changes the checkbox; any other value, including the
		/// empty default, leaves it as the designer set it.
		/// </summary>
		public void Fill_PrintPreview_CheckBox()
		{
			try
			{
				string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
				if (text == "T")
				{
					chkPrintPreview.Checked = true;
				}
				else if (text == "F")
				{
					chkPrintPreview.Checked = false;
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Fills the sales account combo from the account read for the sales group and the GST
		/// sales-return account.
		/// </summary>
		public void fill_comboSales()
		{
			try
			{
				DataTable dataTable = new DataTable();
				dataTable.Rows.Add();
				int selectedIndex = 0;
				Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0L, 0L, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dataTable);
				// Row 0 of the table returned by the read is relabelled "---ALL---" with id 0, so
				// a SalesId of 0 in the filter means all sales accounts.
				dataTable.Rows[0]["am_accname"] = "---ALL---";
				dataTable.Rows[0]["am_accid"] = "0";
				if (dataTable.Rows.Count > 0)
				{
					cmbsales.DisplayMember = "AM_AccName";
					cmbsales.ValueMember = "AM_AccId";
					cmbsales.DataSource = dataTable;
				}
				// Index 0 is that "---ALL---" row, so the combo starts unfiltered.
				cmbsales.SelectedIndex = selectedIndex;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		private void frmGInvoiceVALRALINList_Activated(object sender, EventArgs e)
		{
			try
			{
				Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
				button1.Visible = true;
				// A caller that set GvId and intRow gets a single-row refresh; clearing GvId
				// afterwards makes the next activation take the normal path.
				if (GvId != 0L && intRow >= 0)
				{
					Update_FillGV();
					GvId = 0L;
				}
				else
				{
					FilterFlag = "F";
					if (UpdateAFlag == "T")
					{
						AmiTheme2016.ApplyTheme(this);
						Program.oGlobal.UserStatus(this, Program.LstUserRights);
						AddColumns();
						cmbFilter.Items.Clear();
						cmbFilter.Items.Add("Customer");
						cmbFilter.Items.Add("Haste");
						cmbFilter.Text = cmbFilter.Items[0].ToString();
						Fill_InvoiceType();
						Fill_ComboPrint();
						Fill_ComboUser();
						With_Address_CheckBox();
						CancelButton = btnCancel;
						// Period mode "M" opens month-wise; anything else opens date-wise spanning
						// PeriodDays days, which must parse as an integer or the whole setup stops
						// in the catch block below.
						string iNIRead = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
						string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7");
						int num = int.Parse(text);
						if (iNIRead == "M")
						{
							// Month mode starts both dates at today before the period control is
							// switched to month-wise.
							amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
							amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
							amPeriod.Period = "DATEWISE";
							amPeriod.Period = "MONTHWISE";
						}
						else
						{
							amPeriod.Period = "DATEWISE";
							string text2 = DateTime.Now.Month.ToString();
							string text3 = DateTime.Now.Year.ToString();
							int day = DateTime.Now.Day;
							string value;
							// When today's day number is past the configured day count, the range
							// starts that many days back in the current month; otherwise it is
							// clamped to the 1st. Example: day 20 with PeriodDays 7 gives
							// 13/month/year, day 5 gives 01/month/year, so the start never crosses
							// into the previous month. The string is built day-first and parsed
							// with that fixed day/month/year format, whatever the current
							// culture.
							if (day > num)
							{
								value = day - num + "/" + text2 + "/" + text3;
							}
							else
							{
								value = "01/" + text2 + "/" + text3;
							}
							amPeriod.FromDate = DateTime.ParseExact(value, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
							amPeriod.ToDate = DateTime.Now;
						}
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
						cmbPaidType.Text = cmbPaidType.Items[0].ToString();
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
						// The grid is loaded with the defaults just set; FilterFlag turns "T" only
						// after that first load.
						Fill_InviceGridView();
						FilterFlag = "T";
						Fill_PrintPreview_CheckBox();
					}
					else
					{
						// This one activation skips the rebuild and keeps the current filter
						// controls; restoring the flag makes the next activation rebuild fully
						// again.
						UpdateAFlag = "T";
						Fill_InviceGridView();
					}
				}
				amPeriod.Focus();
				// The context menu is shared across forms, so it is cleared and refilled with this
				// form's handlers on every activation before being attached to the grid.
				Program.oGlobal.CMenuStrip.Items.Clear();
				Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, btnRCVD_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, btnSMSSeviceNew_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
				Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, button1_Click);
				dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
				Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Starts from the period control's dates; with the last-year box checked and the INI
		/// Common/Year value not 1, the range widens to a whole April-to-March span. Example: Year1
		/// "2022-2023" and CurrentYear "2023-2024" give 1 April 2022 from the first four characters
		/// of Year1 and 31 March 2024 from characters 5 to 8 of CurrentYear.
		/// </summary>
		public void GET_Date(ref DateTime dtF, ref DateTime dtT)
		{
			dtF = amPeriod.FromDate;
			dtT = amPeriod.ToDate;
			if (chkshowLastyer.Checked)
			{
				int num = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
				if (num == 1)
				{
					dtF = amPeriod.FromDate;
					dtT = amPeriod.ToDate;
				}
				else
				{
					string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
					string text2 = Program.CurrentYear;
					text = text.Substring(0, 4);
					text2 = text2.Substring(5, 4);
					dtF = Convert.ToDateTime(text + "-04-01");
					dtT = Convert.ToDateTime(text2 + "-03-31");
				}
			}
		}

		public void Fill_InviceGridView()
		{
			try
			{
				// The last-year widening applies only in month-wise mode; a non-zero payment-days
				// value then replaces the end date with the due date minus that many days, for
				// example due date 30 June and 15 days give 15 June.
				if (chkshowLastyer.Checked && amPeriod.Period != "DATEWISE")
				{
					DateTime dtF = amPeriod.FromDate;
					DateTime dtT = amPeriod.ToDate;
					GET_Date(ref dtF, ref dtT);
					if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
					{
						int num = int.Parse(txtPaymentDays.Text.ToString());
						dtT = dtpDueDate.Value;
						dtT = dtT.AddDays(-(double)num);
					}
					amPeriod.FromDate = dtF;
					amPeriod.ToDate = dtT;
				}
				// The period dates are stored as text before the end date passed to the filter is
				// moved back by payment days, so strEDate can differ from ObjInvoiceFilter.ToDate.
				DateTime fromDate = amPeriod.FromDate;
				strSDate = fromDate.ToString("yyyy-MM-dd");
				ObjInvoiceFilter.FromDate = fromDate;
				fromDate = amPeriod.ToDate;
				strEDate = fromDate.ToString("yyyy-MM-dd");
				if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
				{
					int num2 = int.Parse(txtPaymentDays.Text.ToString());
					fromDate = dtpDueDate.Value;
					fromDate = fromDate.AddDays(-(double)num2);
				}
				ObjInvoiceFilter.ToDate = fromDate;
				ObjInvoiceFilter.DueDate = dtpDueDate.Value;
				// The placeholder text "User" means no user is chosen and sends 0; otherwise the
				// selected item's Value is the user id.
				if (CmbUser.Text != "User")
				{
					ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
				}
				else
				{
					ObjInvoiceFilter.UserId = 0L;
				}
				if (txtCity.Text != "")
				{
					ObjInvoiceFilter.City = txtCity.Text.ToString();
				}
				else
				{
					ObjInvoiceFilter.City = "";
				}
				string text = "0";
				string text2 = "0";
				// A box holding "a-b" is read as a range with the smaller bound first, and each
				// bound is turned into an invoice number string. Example: "120-105" splits at
				// index 3 into "120" and "105", which are swapped to start 105 and end 120. "-50"
				// keeps start "0" and end "50"; "50-" gives end "0", and the swap makes it start 0
				// and end 50. A part that is not numeric throws and is reported by the catch
				// block.
				if (txtInvoiceNo.Text.ToString() != "")
				{
					string text3 = txtInvoiceNo.Text.ToString();
					if (text3.Contains("-"))
					{
						int length = text3.Length;
						int num3 = text3.IndexOf("-");
						if (num3 > 0)
						{
							text = text3.Substring(0, num3);
						}
						if (length != num3 + 1)
						{
							text2 = text3.Substring(num3 + 1);
						}
						string text4 = "";
						if (long.Parse(text) > int.Parse(text2))
						{
							text4 = text;
							text = text2;
							text2 = text4;
						}
						ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
						ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(text));
						ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(text2));
					}
					else
					{
						// A single number makes the start and the end the same invoice.
						text = txtInvoiceNo.Text;
						text2 = txtInvoiceNo.Text;
						ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
						ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(text));
						ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(text2));
					}
				}
				else
				{
					string text3 = "";
					ObjInvoiceFilter.InvoiceNo = text3;
				}
				// alstFilter supplies either the customer id or the haste id, depending on the
				// cmbFilter choice; the other id is cleared.
				if (cmbFilter.Text == "Customer")
				{
					ObjInvoiceFilter.CustId = alstFilter.SelId;
					ObjInvoiceFilter.HasteId = 0;
				}
				else
				{
					ObjInvoiceFilter.HasteId = alstFilter.SelId;
					ObjInvoiceFilter.CustId = 0;
				}
				// The agent id comes from the agent list whatever the customer or haste choice is.
				ObjInvoiceFilter.AgentId = alstagent.SelId;
				// "--ALL--" sends an empty GST type; any other choice is sent as its displayed
				// text.
				if (cmbRegisterd.Text == "--ALL--")
				{
					ObjInvoiceFilter.GstInvoiceType = "";
				}
				else
				{
					ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
				}
				// Maps the location choice to "L", "O", or an empty string for both.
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
				if (txtLrNo.Text.Length > 0)
				{
					ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
				}
				else
				{
					ObjInvoiceFilter.LRNo = "";
				}
				if (cmbPaidType.Text == "----All---")
				{
					ObjInvoiceFilter.BillType = "";
				}
				else
				{
					ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
				}
				// A bound of -1.0 means no limit. With both boxes filled, a lone "." in either
				// clears the lower bound, and a start above the end shows a message and returns
				// before FillGV, so the grid keeps its old rows. Example: 500 to 100 stops here;
				// only 500 entered gives AmountFrom 500 and AmountTo -1.0.
				if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
				{
					if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
					{
						ObjInvoiceFilter.AmountFrom = -1.0;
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
				else if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
				{
					ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
				}
				else
				{
					ObjInvoiceFilter.AmountFrom = -1.0;
				}
				// The upper bound follows the same rules; a text that is not numeric throws and is
				// reported by the catch block.
				if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
				{
					if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
					{
						ObjInvoiceFilter.AmountTo = -1.0;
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
				else if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
				{
					ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
				}
				else
				{
					ObjInvoiceFilter.AmountTo = -1.0;
				}
				// The selected value comes from the sales combo, where 0 is the "---ALL---" row.
				ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
				if (txtTransport.Text.Length > 0)
				{
					ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
				}
				else
				{
					ObjInvoiceFilter.TransportName = "";
				}
				// "Cash/Credit" sends an empty string, which covers both kinds of bill.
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
				// Select-all is cleared before the reload so it never shows as checked against a
				// new set of rows.
				chkSelectAll.Checked = false;
				// Challan status becomes "Y", "N", or an empty string for all invoices.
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
				if (chkshowLastyer.Checked)
				{
					ObjInvoiceFilter.LastYearFlag = "T";
				}
				else
				{
					ObjInvoiceFilter.LastYearFlag = "F";
				}
				// Month name and id are sent from the period control in both modes.
				ObjInvoiceFilter.DateWise = amPeriod.MonthName;
				ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
				FillGV(ObjInvoiceFilter);
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Columns come from the saved grid layout named "DBSalesGInvoiceList"; with
		/// AutoGenerateColumns off, binding data adds no columns beyond that layout.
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
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Same rule as the print-preview box: only "T" or "F" in the INI change the checkbox.
		/// </summary>
		public void With_Address_CheckBox()
		{
			try
			{
				string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
				if (text.ToString() == "T")
				{
					chkWithAddress.Checked = true;
				}
				else if (text.ToString() == "F")
				{
					chkWithAddress.Checked = false;
				}
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// With InvTypeOption "T" the invoice-type controls are hidden and the combo is left
		/// unfilled. Otherwise InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on
		/// are read, and each is split at its first comma into display text and value. Example:
		/// "Retail,R1" gives text "Retail" and, from index 7 with length 9 - 6 - 1 = 2, value "R1".
		/// The array holds ten entries, each entry needs a comma, and the count must be at least 1
		/// for Items[0]; otherwise an exception ends in the catch block.
		/// </summary>
		public void Fill_InvoiceType()
		{
			try
			{
				string[] array = new string[10];
				string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
				if (text.ToString() == "T")
				{
					lblInvoiceType.Visible = false;
					cmbInvoiceType.Visible = false;
					return;
				}
				lblInvoiceType.Visible = true;
				cmbInvoiceType.Visible = true;
				string text2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
				cmbInvoiceType.Items.Clear();
				int _val = int.Parse(text2.ToString());
				for (int i = 0; i < _val; i++)
				{
					string text3 = "InvoiceType" + i.ToString();
					array[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", text3, "");
					string text4 = array[i].Substring(0, array[i].IndexOf(','));
					array[i] = array[i].Substring(array[i].IndexOf(',') + 1, array[i].Length - text4.Length - 1);
					cmbInvoiceType.Items.Add(new AmisysItem(text4, 0L, array[i], 0.0));
				}
				cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}

		/// <summary>
		/// Styles the grid by column position, so it needs at least five columns in the expected
		/// order: narrow first column, wider third, columns 1 to 4 shown, and white and pink
		/// alternating rows.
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
				dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			}
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
		}
	}
}
