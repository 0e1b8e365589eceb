/*
 * Lists purchase invoices in a grid filtered by the controls above it, and lets the user view,
 * edit, delete, print and set agent commission for the rows ticked in the first column. Activated
 * sets up the filter controls on first show and only refreshes the grid on later returns.
 * Fill_InvoiceGridView copies the filter controls into one reused InvoiceFilter, and FillGV
 * fetches the rows through PurchaseDL into the shared table dt and binds it.
 * Set_Color_CalculateTotal then colours each row by payment state and writes column sums into the
 * grid's trailing row. Those cell colours act as state: the edit, delete and commission handlers
 * read them back to decide what a row may do. GvId and intRow carry the picked row from the button
 * handlers to the child forms and back to Activated, while FilterFlag and UpdateAFlag decide when
 * Activated and the combo handlers may re-run setup or queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using LorraTor;
using Weldano;
using ABM6_Invoice.DataLayer;
using MySql.Data.MySqlClient;
using ABM6_Quote.DataLayer;
using ObbeNix;
using AmisysPeriodL;
using ClassLibrary1;
using System.Reflection;
using System.Windows.Forms.VisualStyles;

namespace ABM_6.Forms.GPurchase
{
     public partial class frmGPurchasediscountBELLEVIOList : Form
     {
          /// <summary>
          /// btnGenerateComm_Click sets this to "F" before the commission form opens. On the next
          /// activation, Activated then only refreshes the grid instead of rebuilding the filters,
          /// and sets the flag back to "T".
          /// </summary>
          public string UpdateAFlag = "T";
          public long InvoiceId;
          /// <summary>
          /// Invoice id of the row picked by Edit, View or Delete. While it is above zero, the next
          /// Activated refreshes the grid and resets it to 0 instead of running the full setup.
          /// </summary>
          public long GvId;
          public int UpdateId;
          /// <summary>
          /// Grid row index of the picked row. The edit and delete checks read column 1 of this
          /// row, and Activated resets it to 0 together with GvId.
          /// </summary>
          public int intRow;
          public string UpdateFlag;
          public string DataField;
          public string DataValue;
          public string InvoiceType;
          public string Originaldup;
          /// <summary>
          /// Fill_InvoiceGridView writes the period start and end here as yyyy-MM-dd text.
          /// </summary>
          public string strSDate;
          public string strEDate;
          public DateTime SDate;
          public DateTime EDate;

          private string LogMessage;
          /// <summary>
          /// The last table fetched by FillGV. The search box and the totals step both read it, and
          /// each query replaces it with a new table rather than adding to it.
          /// </summary>
          private DataTable dt;
          /// <summary>
          /// "T" lets the combo SelectedIndexChanged handlers re-query. It stays "F" while
          /// Activated fills the combos, so filling them does not start one query per change.
          /// </summary>
          string FilterFlag = "F";
          /// <summary>
          /// One filter object is reused for every query. Fill_InvoiceGridView sets its fields from
          /// the controls just before each call to FillGV.
          /// </summary>
          Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
          DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

          /// <summary>
          /// Data layer used for the purchase list read, the edit and delete validations, the
          /// delete itself and the commission update. It is built from the program-wide company
          /// object and globals.
          /// </summary>
          PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

          public frmGPurchasediscountBELLEVIOList()
          {
               InitializeComponent();
          }

          #region Data

          /// <summary>
          /// Lays out the grid columns from the "DBPurchaseGInvoiceList" section through
          /// AmiGridView. The column names used throughout this form, such as IM_Id, PendingAmt and
          /// AgentName, come from that layout.
          /// </summary>
          public void AddColumns()
          {
               try
               {
                    // Clearing first means Activated can call this again without doubling the
                    // columns.
                    dataGridView1.Columns.Clear();
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                    AmiGridView.SetGridViewList("DBPurchaseGInvoiceList", ref dataGridView1, "T");
                    dataGridView1.AllowUserToDeleteRows = false;
                    // With auto-generation off, binding dt shows only the laid-out columns.
                    dataGridView1.AutoGenerateColumns = false;
                    // Keeps one blank row at the bottom of the grid. Set_Color_CalculateTotal
                    // writes the column totals into it, which is why most row loops here stop at
                    // Rows.Count - 1.
                    dataGridView1.AllowUserToAddRows = true;
               }
               catch (Exception ex)
               {
                    // The error text used across this form joins the form name, the method name
                    // taken by reflection, the exception message and its source. It is shown to
                    // the user and written to the exception log, and the method then returns
                    // normally without rethrowing.
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }
          #endregion

          #region Events

          /// <summary>
          /// On load, applies the theme and the user's rights to the controls. The grid and the
          /// filters are set up in Activated instead.
          /// </summary>
          private void frmGPurchasediscountBELLEVIOList_Load(object sender, EventArgs e)
          {
               try
               {
                   Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                    AmiTheme2016.ApplyTheme(this);

                    // Enables or disables controls according to Program.LstUserRights.
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Runs each time the form gains focus, including after a child edit, view or commission
          /// form is left. It therefore chooses between a plain refresh of the grid and a full
          /// reset of the filters.
          /// </summary>
          private void frmGPurchasediscountBELLEVIOList_Activated(object sender, EventArgs e)
          {
               try
               {
                     Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                    // Theme and rights are applied again on every activation, not only on load.
                    AmiTheme2016.ApplyTheme(this);

                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    // The payment-days filter and the due date are reset on every activation, so a
                    // due-bills view is not carried over when the user comes back to the form.
                    txtPaymentDays.Text = "";
                    dtpDueDate.Value = System.DateTime.Now;

                    // A positive GvId means Edit, View or Delete picked a row before the form lost
                    // focus. The grid is refreshed with the current filters, and both markers are
                    // cleared so that the next activation takes the other branch.
                    if (intRow >= 0 && GvId > 0)
                    {
                         Fill_InvoiceGridView();

                         intRow = 0;
                         GvId = 0;
                         return;
                    }
                    else
                    {
                         // Kept at "F" while the combos below are filled, so their
                         // SelectedIndexChanged handlers do not each run a query.
                         FilterFlag = "F";

                         // Covers the first show and any return that the commission button did not
                         // flag. All filter controls are rebuilt to their defaults.
                         if (UpdateAFlag == "T")
                         {
                              FilterFlag = "F";

                              // Enter triggers Filter and Esc triggers Cancel from anywhere on the
                              // form.
                              this.AcceptButton = btnFilter; this.CancelButton = btnCancel;

                              // The columns must exist before the first query binds dt.
                              AddColumns();

                              // The period defaults to today only, as both its start and its end.
                              amPeriod.Period = "DATEWISE";
                              amPeriod.FromDate = System.DateTime.Now;
                              amPeriod.ToDate = System.DateTime.Now;

                              chkPrintPreview.Checked = true;

                              // Fill_InvoiceGridView matches these item texts word for word, so
                              // renaming an item changes which filter values it produces.
                              cmbPaidType.Items.Clear();
                              cmbPaidType.Items.Add("----All Bills----");
                              cmbPaidType.Items.Add("Paid Bills");
                              cmbPaidType.Items.Add("UnPaid Bills");
                              cmbPaidType.Items.Add("Due Bills");
                              //----------------------
                              cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                              //---------
                              cmbCashCredit.Items.Clear();
                              // "Cash" and "Credit" are sent as the same strings. The first item
                              // leaves the cash/credit filter empty.
                              cmbCashCredit.Items.Add("Cash/Credit");
                              cmbCashCredit.Items.Add("Cash");
                              cmbCashCredit.Items.Add("Credit");
                              //----------------------
                              cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();


                              // Fill_InvoiceGridView maps Rate to CommFlag "R" and Qty to "Q".
                              cmbComm.Items.Clear();
                              cmbComm.Items.Add("----All---");
                              cmbComm.Items.Add("Rate");
                              cmbComm.Items.Add("Qty");
                              //----------------------
                              cmbComm.Text = cmbComm.Items[0].ToString();

                              // Local maps to LocalOutStation "L" and OutStation to "O". The first
                              // item leaves the field empty.
                              cmbLocalOutStation.Items.Clear();
                              cmbLocalOutStation.Items.Add("Local & OutStation");
                              cmbLocalOutStation.Items.Add("Local");
                              cmbLocalOutStation.Items.Add("OutStation");
                              //----------------------
                              cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                              // Any choice other than "--ALL--" is sent as GstInvoiceType and is
                              // also printed as the GST summary sub-header.
                              cmbRegisterd.Items.Clear();
                              cmbRegisterd.Items.Add("--ALL--");
                              cmbRegisterd.Items.Add("Registered");
                              cmbRegisterd.Items.Add("UnRegistered");
                              cmbRegisterd.Items.Add("Composition");
                              //----------------------
                              cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                              // The account and user combos must be filled before the query,
                              // because Fill_InvoiceGridView reads cmbsales.SelectedValue and
                              // CmbUser.
                              fill_comboSales();
                              Fill_ComboUser();
                              Fill_InvoiceGridView();

                              Fill_ComboPrint();

                              // Only from this point on do combo changes re-query.
                              FilterFlag = "T";
                         }
                         else
                         {
                              // Return from the commission form: the flag is set back, and the
                              // grid is refreshed with the filters the user left in place.
                              UpdateAFlag = "T";
                              FilterFlag = "T";

                              
                              Fill_InvoiceGridView();
                         }
                    }

                    //----Adding User Defined Menu Appers on mouse right click in GridView 
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    // The context menu items call the same handlers as the footer buttons. The
                    // strip belongs to Program.oGlobal rather than to this form, so it is cleared
                    // and refilled on each activation to point at this form's handlers.
                    Program.oGlobal.CMenuStrip.Items.Add("&View", global::ABM_6.Properties.Resources.View, btnView_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, btnEdit_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, btnDelete_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, btnPrint_Click);
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    //-------End

                    amPeriod.Focus();

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// KeyPreview is on, so this handler sees key presses before the focused control. Enter
          /// anywhere on the form re-runs the query.
          /// </summary>
          private void frmGPurchasediscountBELLEVIOList_KeyPress(object sender, KeyPressEventArgs e)
          {
               try
               {
                    // Esc only reassigns CancelButton, which Activated has already set, so the
                    // close itself still goes through btnCancel_Click.
                    if (e.KeyChar == 27)  //esc
                    {
                         this.CancelButton = btnCancel;
                    }
                    if (e.KeyChar == 13)  //enter
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Clears the program-wide selected customer, item, supplier and agent ids. It also
          /// stores a fresh instance in Program.frmZGPurchaseList, so the next opening of the list
          /// starts from a new form rather than this closed one.
          /// </summary>
          private void frmGPurchasediscountBELLEVIOList_FormClosed(object sender, FormClosedEventArgs e)
          {
               Program.oGlobal.SelectedCustomerId = 0;
               Program.oGlobal.SelectedItemId = 0;
               Program.oGlobal.SelectedSupplierId = 0;
               Program.oGlobal.SelectedAgentId = 0;
               Program.frmZGPurchaseList = new frmGPurchasediscountBELLEVIOList();
          }
          #endregion
        #region comboBox
          /// <summary>
          /// Fills the report choices. btnPrint_Click matches these texts exactly to pick the print
          /// routine.
          /// </summary>
          public void Fill_ComboPrint()
          {
               try
               {

                    // Cleared first so that repeated setup does not add the items twice.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("PurchaseList");
                    cmbPrintList.Items.Add("PurchaseListDetail");
                    cmbPrintList.Items.Add("Supp Due List");
                    cmbPrintList.Items.Add("SuppWise Outstanding");
                    cmbPrintList.Items.Add("GST Summary");
                    cmbPrintList.Items.Add("GST Summary-Details");
                    cmbPrintList.Items.Add("GST Summary-HSNDetails");
                    cmbPrintList.Items.Add("SuppWise GST Summary");
                    cmbPrintList.Items.Add("SuppWise GST Summary-Details");
                    cmbPrintList.Items.Add("TCS Summary");
                    //-----------------------
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Fills the purchase-account combo through ReadAccountSales_DataTable_July. It passes
          /// the purchase group, the two GST purchase account ids joined with a comma, and the
          /// purchase return account, then turns the first row into an "---ALL---" entry.
          /// </summary>
          public void fill_comboSales()
          {
               try
               {
                    DataTable dtb = new DataTable();

                    // Joins the two account ids with a comma; for example, 12 and 34 become
                    // "12,34".
                    string SaleAcc = Program.oGlobal.GSTPurchaseAcc.ToString() + "," + Program.oGlobal.GSTPurchaseAcc2.ToString();
                    int idx = 0;
                    // A blank row is added before the read. After the read, row 0 is relabelled
                    // "---ALL---" with id 0, which Fill_InvoiceGridView treats as every account in
                    // the list.
                    dtb.Rows.Add();
                    Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), 0, 0, SaleAcc, "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dtb);

                    dtb.Rows[0]["am_accname"] = "---ALL---";
                    dtb.Rows[0]["am_accid"] = "0";


                    if (dtb.Rows.Count > 0)
                    {
                         // The lower-case column names used when relabelling row 0 and these
                         // mixed-case names refer to the same columns, because DataTable column
                         // lookup by name ignores case.
                         cmbsales.DisplayMember = "AM_AccName";
                         cmbsales.ValueMember = "AM_AccId";
                         cmbsales.DataSource = dtb;
                    }
                    // Selects the "---ALL---" entry.
                    cmbsales.SelectedIndex = idx;
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }


          /// <summary>
          /// Fills the user combo with a first item "User" worth 0, followed by one item per
          /// program user holding that user's name and id.
          /// </summary>
          public void Fill_ComboUser()
          {

               try
               {
                    CmbUser.Items.Clear();
                    CmbUser.Items.Add(new AmisysItem("User", 0));

                    if (Program.lstUser.Count > 0)
                    {
                         for (int i = 0; i < Program.lstUser.Count; i++)
                         {
                              CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                         }
                    }

                    // While "User" is shown, Fill_InvoiceGridView sends UserId 0.
                    CmbUser.Text = CmbUser.Items[0].ToString();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }
          #endregion

          #region Data Function

          /// <summary>
          /// Reads the filter controls into ObjInvoiceFilter and passes it to FillGV. A reversed
          /// amount range returns before FillGV is called. Any exception, such as a non-numeric
          /// amount, is logged and shown, and the grid keeps its previous rows.
          /// </summary>
          public void Fill_InvoiceGridView()
          {
               try
               {
                    if (CmbUser.Text != "User")
                    {
                         // Any user other than the first item filters by that user's id, taken
                         // from the AmisysItem value.
                         ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                    }
                    else
                    {
                         ObjInvoiceFilter.UserId = 0;
                    }

                    //datewise Filter starts Here
                    DateTime dSVDate;
                    DateTime dEVDate;
                    // The period control supplies both ends of the date range. The end can be
                    // replaced by the payment-days rule below.
                    dSVDate = amPeriod.FromDate;

                    strSDate = dSVDate.ToString("yyyy-MM-dd");

                    // The start always comes from the period control.
                    ObjInvoiceFilter.FromDate = dSVDate;

                    dEVDate = amPeriod.ToDate;

                    strEDate = dEVDate.ToString("yyyy-MM-dd");

                    //----when user sets days to check paid or not on his due date
                    int payDays;
                    // When a payment-days count is set, the query end date becomes the due-date
                    // picker's value minus that many days, and the period end is not used. For
                    // example, 30 days against the picker's date gives an end date 30 days
                    // earlier, so only bills at least that old are listed.
                    if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                    {
                         payDays = int.Parse(txtPaymentDays.Text.ToString());
                         dEVDate = dtpDueDate.Value;
                         dEVDate = dEVDate.AddDays(-payDays);
                    }

                    ObjInvoiceFilter.ToDate = dEVDate;
                    // The picker's date is sent as DueDate whether or not payment days are set.
                    ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                    #region INV NO
                    String MINVNO = "0";
                    String MINVNO1 = "0";
                    string strINVNO;

                    // An invoice box holding "a-b" is read as a range, and a single number as a
                    // range of one. Both ends go through GetInvoiceNumber before they are stored.
                    if (txtINvNO.Text.ToString() != "")
                    {
                         strINVNO = txtINvNO.Text.ToString();

                         if (strINVNO.Contains("-"))
                         {
                              int len = strINVNO.Length;
                              // A part missing on either side of the dash stays "0". So "-7" gives
                              // 0 to 7, and "7-" gives 7 and 0, which the swap below turns into 0
                              // to 7.
                              int pos = strINVNO.IndexOf("-");
                              if (pos > 0) MINVNO = strINVNO.Substring(0, pos);
                              if (len != pos + 1) MINVNO1 = strINVNO.Substring(pos + 1);
                              string c = "";
                              // Puts the smaller number first, so "12-5" and "5-12" both become 5
                              // to 12.
                              if (long.Parse(MINVNO) > int.Parse(MINVNO1))
                              {
                                   c = MINVNO;
                                   MINVNO = MINVNO1;
                                   MINVNO1 = c; ;
                              }

                              // The raw box text is also sent as InvoiceNo along with the
                              // converted ends.
                              ObjInvoiceFilter.InvoiceNo = txtINvNO.Text.ToString();
                              ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(MINVNO));
                              ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(MINVNO1));
                         }
                         else
                         {
                              // One number is used for both ends, so "25" covers only invoice 25.
                              MINVNO = txtINvNO.Text;
                              MINVNO1 = txtINvNO.Text;

                              ObjInvoiceFilter.InvoiceNo = txtINvNO.Text.ToString();
                              ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(MINVNO));
                              ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(MINVNO1));
                         }
                    }
                    else
                    {
                         string strINVNO1 = "";
                         // An empty InvoiceNo turns the invoice filter off.
                         ObjInvoiceFilter.InvoiceNo = strINVNO1;
                    }
                    #endregion

                    // The "---ALL---" entry, whose id is 0, expands to a comma list of every
                    // account id in the combo, including its own 0. For ids 0, 15 and 22, the
                    // result is "0,15,22" once the trailing comma is cut.
                    if (long.Parse(cmbsales.SelectedValue.ToString()) == 0)
                    {
                         ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                         // The list is rebuilt from empty on every call, so ids from an earlier
                         // query do not pile up.
                         ObjInvoiceFilter.SalesAccIds = "";
                         for (int i = 0; i < cmbsales.Items.Count; i++)
                         {
                              DataRowView drv = (DataRowView)cmbsales.Items[i];
                              DataRow dr = drv.Row;
                              string AccId = dr["AM_AccId"].ToString();

                              ObjInvoiceFilter.SalesAccIds = ObjInvoiceFilter.SalesAccIds + AccId.ToString() + ",";

                         }
                         if (ObjInvoiceFilter.SalesAccIds.Length > 0)
                         {
                              ObjInvoiceFilter.SalesAccIds = ObjInvoiceFilter.SalesAccIds.Substring(0, ObjInvoiceFilter.SalesAccIds.Length - 1);
                         }
                    }
                    else
                    {
                         // A single chosen account is sent as its own id.
                         ObjInvoiceFilter.SalesAccIds = cmbsales.SelectedValue.ToString();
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

                    // The supplier and agent pickers give 0 when nothing is picked.
                    ObjInvoiceFilter.CustId = alstSupplier.SelId;
                    ObjInvoiceFilter.AgentId = alstAgent.SelId;

                    // An empty City is sent as "", which leaves the city filter off.
                    if (txtCity.Text != "")
                    {
                         ObjInvoiceFilter.City = txtCity.Text.ToString();
                    }
                    else
                    {
                         ObjInvoiceFilter.City = "";
                    }
                    if (txtPurNo.Text.Length > 0)
                    {

                         // The text typed in the PurNo box is sent as CustRefNo.
                         ObjInvoiceFilter.CustRefNo = txtPurNo.Text.ToString();
                    }
                    else
                    {
                         ObjInvoiceFilter.CustRefNo = "";
                    }

                    // A lone "." in either box turns that bound off (-1), because it cannot be
                    // parsed as a number. If From is greater than To, a message is shown and the
                    // query is not run.
                    if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                    {
                         if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                         {
                              ObjInvoiceFilter.AmountFrom = -1;
                         }
                         else
                         {
                              // For example, From 500 and To 200 stops here with a message, focus
                              // returns to the From box, and no query runs.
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
                         if (txtAmountFrom.Text.Length > 0)
                         {
                              // When only From is filled, AmountTo is set to -1 by the block
                              // below, so the range is open at the top.
                              ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                         }
                         else
                         {
                              ObjInvoiceFilter.AmountFrom = -1;
                         }
                    }
                    // AmountTo follows the same rules as AmountFrom: a lone "." in either box or
                    // an empty To box leaves it at -1.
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

                    if (txtTransport.Text.Length > 0)
                    {
                         // The delivery text, whether picked from the list or typed, filters by
                         // delivery place.
                         ObjInvoiceFilter.DeliveryAt = txtTransport.Text.ToString();
                    }
                    else
                    {
                         ObjInvoiceFilter.DeliveryAt = "";
                    }

                    if (cmbPaidType.Text == "----All---")
                    {
                         ObjInvoiceFilter.BillType = "";
                    }
                    else
                    {
                         // The selected text, for example "Due Bills", is sent as BillType. It is
                         // the only value that tells Due Bills apart from UnPaid Bills, since both
                         // set Cleared to 'P' below.
                         ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                    }

                    //-----if checked = T then get only last year record
                    if (chkshowLastyer.Checked == true)
                    {
                         // "T" asks the data layer for last year's records.
                         ObjInvoiceFilter.LastYearFlag = "T";
                    }
                    else
                    {
                         ObjInvoiceFilter.LastYearFlag = "F";
                    }


                    //---------------monthwise bill
                    ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                    // The month name and month id come from the period control and are used for
                    // month-wise periods.
                    ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                    // Paid Bills gives 'T', UnPaid Bills and Due Bills give 'P', and any other
                    // choice gives 'F'.
                    if (cmbPaidType.Text == "Paid Bills")
                    {
                         ObjInvoiceFilter.Cleared = 'T';
                    }
                    else if (cmbPaidType.Text == "UnPaid Bills")
                    {
                         ObjInvoiceFilter.Cleared = 'P';
                    }
                    else if (cmbPaidType.Text == "Due Bills")
                    {
                         ObjInvoiceFilter.Cleared = 'P';
                    }
                    else
                    {
                         ObjInvoiceFilter.Cleared = 'F';
                    }


                    if (cmbRegisterd.Text == "--ALL--")
                    {
                         ObjInvoiceFilter.GstInvoiceType = "";
                    }
                    else
                    {
                         // The chosen text, such as "Registered", is sent as it is.
                         ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                    }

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

                    // If cmbComm is left at its "----All---" item, CommFlag is cleared, so no
                    // commission type filter applies.
                    if (cmbComm.Text != "----All---")
                    {
                         if (cmbComm.Text == "Rate")
                         {
                              ObjInvoiceFilter.CommFlag = "R";
                         }
                         else
                         {
                              ObjInvoiceFilter.CommFlag = "Q";
                         }

                    }
                    else
                    {
                         ObjInvoiceFilter.CommFlag = "";
                    }

                    // Rows from the new query arrive unticked, so the select-all box is cleared to
                    // match.
                    chkSelectAll.Checked = false;

                    FillGV(ObjInvoiceFilter);
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Fetches the rows for the filter into a new dt, binds it to the grid and recolours.
          /// Setting the new table as the source also replaces any DataView bound earlier by the
          /// search box.
          /// </summary>
          public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
          {
               try
               {
                    // A new table on each call means rows and columns from the last query do not
                    // linger.
                    dt = new DataTable();

                    // The data layer fills the table passed by ref.
                    ObjPurchaseDL.ReadAll_PurchaseList_DataTable_AfterLockdown(ref dt, ObjInvoiceFilter);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                    dataGridView1.DataSource = dt;


                    // Must come after the binding, because colours and totals are set on grid
                    // rows, and those rows exist only once the source is set.
                    Set_Color_CalculateTotal();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Colours each data row by payment state and fills the trailing row with column sums
          /// taken from dt. The colours are read back later: green or yellow-green on AgentName
          /// affects commission actions, and light yellow on column 1 blocks edit and delete.
          /// Changing a colour or the order of these steps means changing those readers too.
          /// </summary>
          public void Set_Color_CalculateTotal()
          {
               try
               {
                    // Stops before the last row, which holds the totals.
                    for (int iRow = 0; iRow < dataGridView1.Rows.Count - 1; iRow++)
                    {
                         // Cash bills show a pending amount of 0.00, so they are treated as fully
                         // paid and turn green below.
                         if (dataGridView1["IM_CashCredit", iRow].Value.ToString() == "Cash")
                         {
                              dataGridView1["PendingAmt", iRow].Value = "0.00";
                         }

                         // A fully paid row turns light green. Its AgentName cell turns green when
                         // IM_Id equals IT_RefId, or yellow-green when IM_CommAmt is above zero.
                         // Either mark makes Get_Selected_PaidInvoices refuse the row, and the
                         // green mark also keeps the row out of commission percentage updates.
                         if (Convert.ToDouble(dataGridView1["PendingAmt", iRow].Value.ToString()) <= 0)
                         {
                              //----fully paid
                              dataGridView1.Rows[iRow].DefaultCellStyle.BackColor = Color.LightGreen;

                              // IT_RefId is checked for null and empty first, because the id
                              // comparison and the amount test both need a value.
                              if (dataGridView1["IT_RefId", iRow].Value != null && dataGridView1["IT_RefId", iRow].Value.ToString() != "")
                              {
                                   if (dataGridView1["IM_Id", iRow].Value.ToString() == dataGridView1["IT_RefId", iRow].Value.ToString())
                                   {
                                        dataGridView1.Rows[iRow].Cells["AgentName"].Style.BackColor = Color.Green;
                                   }
                                   else if (dataGridView1["IM_CommAmt", iRow].Value != null && dataGridView1["IM_CommAmt", iRow].Value.ToString() != "")
                                   {
                                        // IM_CommAmt is converted only after its null and empty
                                        // checks pass.
                                        if (Convert.ToDouble(dataGridView1["IM_CommAmt", iRow].Value) > 0)
                                        {
                                             dataGridView1.Rows[iRow].Cells["AgentName"].Style.BackColor = Color.YellowGreen;
                                        }
                                   }
                              }
                         }
                         else if (Convert.ToDouble(dataGridView1["PendingAmt", iRow].Value) < Convert.ToDouble(dataGridView1["IM_BillAmt", iRow].Value))
                         {
                              //----partly paid
                              dataGridView1.Rows[iRow].DefaultCellStyle.BackColor = Color.LightBlue;
                         }
                         else
                         {
                              //----unpaid, count the due days
                              TimeSpan span = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", iRow].Value.ToString());
                              // For an unpaid row, DueDays is the bill's age in whole days, minus
                              // the payment terms when With PymtDays is ticked. A bill 40 days old
                              // with 30 days' terms shows 10, and 40 with the box clear. At 20
                              // days old with 30 days' terms it shows 0, because the age is not
                              // past the terms.
                              int DueDays = 0;
                              if (chkWithPymtDays.Checked)
                              {
                                   // With the box ticked, IM_PymtDays must parse as a whole number
                                   // for every unpaid row.
                                   int PymtDays = int.Parse(dataGridView1["IM_PymtDays", iRow].Value.ToString());
                                   if (span.Days > PymtDays)
                                   {
                                        DueDays = span.Days - PymtDays;
                                   }
                              }
                              else
                              {
                                   DueDays = span.Days;
                              }
                              dataGridView1["DueDays", iRow].Value = DueDays;
                              dataGridView1.Rows[iRow].DefaultCellStyle.BackColor = Color.LightPink;
                         }

                         // Rows whose PrAmt is above zero get their first eight cells dark blue
                         // with white text.
                         if (Convert.ToDouble(dataGridView1["PrAmt", iRow].Value) > 0)
                         {
                              for (int iCol = 0; iCol < 8; iCol++)
                              {
                                   dataGridView1.Rows[iRow].Cells[iCol].Style.BackColor = Color.DarkBlue;
                                   dataGridView1.Rows[iRow].Cells[iCol].Style.ForeColor = Color.White;
                              }
                         }

                         // Rows from a year other than Program.CurrentYear get their first four
                         // cells light yellow. This step runs after the dark-blue one, so it wins
                         // on those cells, and btnEdit_Click and btnDelete_Click rely on column 1
                         // being light yellow to refuse such rows.
                         if (dataGridView1["IM_Year", iRow].Value.ToString() != Program.CurrentYear)
                         {
                              for (int iCol = 0; iCol < 4; iCol++)
                              {
                                   dataGridView1[iCol, iRow].Style.BackColor = Color.LightYellow;
                              }
                         }
                    }

                    //----totals in the last row
                    string[] TotalColumns = { "IM_BillAmt", "RcvdAmount", "PrAmt", "PendingAmt", "IM_Chrg1Amt", "IM_Chrg2Amt", "IM_Chrg3Amt", "IM_Chrg4Amt" };
                    // Each sum comes from the whole of dt through Compute, for example
                    // "Sum(IM_BillAmt)". An empty table gives DBNull, whose text is empty, so that
                    // total cell is left blank.
                    foreach (string ColName in TotalColumns)
                    {
                         object Total = dt.Compute("Sum(" + ColName + ")", "");
                         if (Total != null && Total.ToString() != "")
                         {
                              dataGridView1[ColName, dataGridView1.Rows.Count - 1].Value = Total;
                         }
                    }

                    string[] OptionalColumns = { "IM_CommAmt", "IM_GTotalAmt01", "IM_GDiscAmt", "IM_GTaxable", "IM_GCGST", "IM_GSGST", "IM_GIGST", "IM_GST" };
                    foreach (string ColName in OptionalColumns)
                    {
                         // These columns may be missing from the grid layout, so each is summed
                         // only when the grid has it.
                         if (dataGridView1.Columns.Contains(ColName))
                         {
                              object Total = dt.Compute("Sum(" + ColName + ")", "");
                              if (Total != null && Total.ToString() != "")
                              {
                                   dataGridView1[ColName, dataGridView1.Rows.Count - 1].Value = Total;
                              }
                         }
                    }

                    string[] QtyColumns = { "Mtrs", "Pcs", "IM_PCS", "IM_MTRS" };
                    foreach (string ColName in QtyColumns)
                    {
                         // Here the sum is taken before the grid check, so these names must exist
                         // as columns of dt.
                         object Total = dt.Compute("Sum(" + ColName + ")", "");
                         if (Total != null && Total.ToString() != "")
                         {
                              if (dataGridView1.Columns.Contains(ColName))
                              {
                                   dataGridView1[ColName, dataGridView1.Rows.Count - 1].Value = Total;
                              }
                         }
                    }

                    // Focus goes to the grid so the keyboard works on the rows straight away.
                    dataGridView1.Focus();
                    // The totals row takes the program-wide last-row colours.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }


          /// <summary>
          /// Makes only the first column of data rows editable. Ticking the selection box works,
          /// while every other cell and the whole totals row stay read-only.
          /// </summary>
          private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
          {
               try
               {
                    // Reads the grid's current cell rather than the event arguments.
                    DataGridViewCell cell = dataGridView1.CurrentCell;
                    int iCnt = dataGridView1.Rows.Count;
                    Int32 ColIndex = cell.ColumnIndex;
                    Int32 RowIndex = cell.RowIndex;

                    if ((ColIndex != 0) || (RowIndex == iCnt - 1))
                    {
                         dataGridView1.ReadOnly = true;
                    }
                    else
                    {
                         dataGridView1.ReadOnly = false;
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Opens the transaction detail window for the double-clicked invoice as a modal dialog.
          /// The totals row has no IM_Id, so a double-click there does nothing.
          /// </summary>
          private void dataGridView1_DoubleClick(object sender, EventArgs e)
          {
               ABM_6.Forms.Invoice.frmTranaction frm;
               try
               {
                    frm = new ABM_6.Forms.Invoice.frmTranaction();

                    DataGridViewRow gvr = new DataGridViewRow();
                    gvr = dataGridView1.CurrentRow;
                    int rowPosition = gvr.Index;

                    if (dataGridView1["IM_Id", rowPosition].Value != null && dataGridView1["IM_Id", rowPosition].Value.ToString() != "")
                    {
                         long id = System.Convert.ToInt64(dataGridView1["IM_Id", rowPosition].Value.ToString());
                         frm.Id = id;
                         frm.InvoiceNum = dataGridView1["IM_InvoiceNo", rowPosition].Value.ToString();
                         frm.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", rowPosition].Value.ToString());
                         frm.AccName = dataGridView1["CustName", rowPosition].Value.ToString();
                         frm.Amt = dataGridView1["IM_BillAmt", rowPosition].Value.ToString();
                         // The detail form is pointed at the "purchase_transaction" table.
                         frm.TableName = "purchase_transaction";
                         frm.StartPosition = FormStartPosition.CenterParent;
                         frm.ShowDialog();
                    }
               }
               catch (Exception ex)
               {
                    // Unlike the other handlers, shows a fixed message here and writes nothing to
                    // the log.
                    MessageBox.Show(" Err  ~ PuchaseList ~  dataGridView1_DoubleClick : " + ex.Message);
               }
          }

          #region SelectList

          /// <summary>
          /// Sets up the supplier picker just before its list opens: position relative to gbWork,
          /// size, list section and the supplier account group.
          /// </summary>
          private void alstFilter_ShowList()
          {
               try
               {
                    // The offsets place the popup below and to the right of the work area.
                    alstSupplier.X_Axis = gbWork.Location.X + 400;
                    alstSupplier.Y_Axis = gbWork.Location.Y + 110;
                    alstSupplier.objCmp = Program.MyCmp2;
                    alstSupplier.W_Width = 420;
                    alstSupplier.H_Height = 350;
                    alstSupplier.strSectionName = "UserAccountList12";
                    alstSupplier.ShownAll = "Y";
                    alstSupplier.GrpNo = Program.oGlobal.GrpSupplier.ToString();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }
          /// <summary>
          /// Picking a supplier re-runs the query with that supplier.
          /// </summary>
          private void alstFilter_SelIndexChanged()
          {
               try
               {
                    Fill_InvoiceGridView();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          #endregion

          #region others
          /// <summary>
          /// Re-queries on a search-combo change, but only once setup has finished.
          /// </summary>
          private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
          {
               try
               {
                    if (FilterFlag == "T")
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Ticks or clears the selection box of every data row. The totals row keeps its blank
          /// box.
          /// </summary>
          private void chkSelectAll_Click(object sender, EventArgs e)
          {
               try
               {
                    if (chkSelectAll.Checked)
                    {
                         int RowCount = dataGridView1.Rows.Count;

                         for (int iRow = 0; iRow < RowCount - 1; iRow++)
                         {
                              // 1 and 0 are stored. The print and selection code reads them
                              // through Convert.ToBoolean, which also turns an empty cell into
                              // false.
                              dataGridView1[0, iRow].Value = 1;
                         }
                    }
                    else if (chkSelectAll.Checked == false)
                    {
                         int RowCount = dataGridView1.Rows.Count;

                         for (int iRow = 0; iRow < RowCount - 1; iRow++)
                         {
                              dataGridView1[0, iRow].Value = 0;
                         }
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Enter in the supplier picker moves focus to the next control.
          /// </summary>
          private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
          {
               try
               {
                    if (e.KeyChar == 13)
                    {
                         SendKeys.Send("{TAB}");
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// A key press in the delivery box opens the keyword list for key 11. A letter key A to Z
          /// (key values 65 to 90) is passed on as the list's starting text. The chosen item's text
          /// is written into the box, which fires TextChanged and so re-runs the query.
          /// </summary>
          private void txtTransport_KeyDown(object sender, KeyEventArgs e)
          {
               try
               {
                    AmisysItem ai;
                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "DeliveryAt";
                    frm.Text = "Delievery At";
                    frm.intKeyNo = 11;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                         frm.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> objkeywordlist = new List<ABM6_Item.Keyword>();
                    objkeywordlist = Program.ObjKeywordDL.FillList(11);
                    List<AmisysItem> DeliveryAtList = new List<AmisysItem>();
                    for (int i = 0; i < objkeywordlist.Count; i++)
                    {
                         // Each list entry holds the keyword text and its group number.
                         DeliveryAtList.Add(new AmisysItem(objkeywordlist[i].KeyValue__Z_KeyValue, objkeywordlist[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = DeliveryAtList;
                    // The list is placed relative to gbWork so it opens near the box.
                    frm.X_Axis = gbWork.Location.X + 530; frm.Y_Axis = gbWork.Location.Y;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    ai = frm.SelItem;
                    // The selection is read before the dialog is disposed.
                    frm.Dispose();
                    txtTransport.Text = ai.Text;
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }

          }

          /// <summary>
          /// Works like the delivery box, but for the city keyword list (key 2), and sends a Tab
          /// afterwards to move focus on.
          /// </summary>
          private void txtCity_KeyDown(object sender, KeyEventArgs e)
          {
               try
               {
                    AmisysItem ai;
                    ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                    frm.strKeyCode = "City";
                    frm.Text = "City";
                    frm.intKeyNo = 2;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                         frm.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> objkeywordlist = new List<ABM6_Item.Keyword>();
                    objkeywordlist = Program.ObjKeywordDL.FillList(2);
                    List<AmisysItem> CityList = new List<AmisysItem>();
                    for (int i = 0; i < objkeywordlist.Count; i++)
                    {
                         CityList.Add(new AmisysItem(objkeywordlist[i].KeyValue__Z_KeyValue, objkeywordlist[i].GrpNo__Z_GrpNo));
                    }

                    frm.Myitems = CityList;
                    frm.X_Axis = gbWork.Location.X + 260; frm.Y_Axis = gbWork.Location.Y;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();
                    ai = frm.SelItem;
                    frm.Dispose();
                    txtCity.Text = ai.Text;

                    SendKeys.Send("{TAB}");
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }

          }

          /// <summary>
          /// Re-queries on every city change without a FilterFlag check, so each change of the text
          /// runs a query.
          /// </summary>
          private void txtCity_TextChanged(object sender, EventArgs e)
          {
               try
               {
                    Fill_InvoiceGridView();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// The combo handlers below check FilterFlag, so Activated filling their items does not
          /// query once per change.
          /// </summary>
          private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
          {
               try
               {
                    if (FilterFlag == "T")
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
          {
               try
               {
                    if (FilterFlag == "T")
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Works like the city box: each change of the delivery text re-runs the query.
          /// </summary>
          private void txtTransport_TextChanged(object sender, EventArgs e)
          {
               try
               {
                    Fill_InvoiceGridView();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Lets only digits (48 to 57) and backspace (8) through, so the int.Parse in
          /// Fill_InvoiceGridView gets only digits from typing.
          /// </summary>
          private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
          {
               try
               {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    {
                         e.Handled = false;
                    }
                    else
                    {
                         e.Handled = true;
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Always lets digits and backspace through, but allows a dash (45) only while the box
          /// has none. Typed input therefore forms at most one "a-b" range for Fill_InvoiceGridView
          /// to split.
          /// </summary>
          private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
          {
               try
               {
                    if (txtINvNO.Text.Contains("-"))
                    {
                         if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                         {
                              e.Handled = false;
                         }
                         else
                         {
                              e.Handled = true;
                         }
                    }
                    else
                    {
                         if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == 45)
                         {
                              e.Handled = false;

                         }
                         else
                         {
                              e.Handled = true;
                         }
                    }

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          private void cmbsales_SelectedIndexChanged_1(object sender, EventArgs e)
          {
               try
               {
                    if (FilterFlag == "T")
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
          {
               try
               {
                    if (FilterFlag == "T")
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Ticking or clearing the last-year box re-queries straight away, with no FilterFlag
          /// check.
          /// </summary>
          private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
          {
               try
               {
                    Fill_InvoiceGridView();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Clears the supplier picker's selection, so the next query is not limited to one
          /// supplier.
          /// </summary>
          private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
          {
               try
               {
                    alstSupplier.SelId = 0;
                    alstSupplier.SelText = "";
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }
          #endregion

          #region Search

          /// <summary>
          /// When the search box is left empty, the hint text comes back and the full dt is rebound
          /// through a new DataView. The rows are then recoloured, so the grid returns to the
          /// unfiltered list with its totals.
          /// </summary>
          private void txtSerch_Leave(object sender, EventArgs e)
          {
               try
               {
                    if (txtSerch.Text.Length.Equals(0))
                    {
                         txtSerch.Text = "type what you looking";
                         DataView dv = new DataView(dt);
                         dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                         dataGridView1.DataSource = dv;
                         Set_Color_CalculateTotal();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Ignores the hint text, so putting it back does not start a search. Any other text is
          /// passed, with the grid and dt, to AmiGridView.Serch_New.
          /// </summary>
          private void txtSerch_TextChanged(object sender, EventArgs e)
          {
               if (txtSerch.Text != "type what you looking")
               {
                    Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
               }
          }
          #endregion

          #region Buttons
          /// <summary>
          /// Prints the purchase list report for the visible ticked rows. Rows whose IM_CustRefNo
          /// is "reference" are gathered in a second list, and only the other ids go to the report
          /// as strIds1. If nothing is ticked, a warning shows and no report opens.
          /// </summary>
          public void Print_PurchaseInvoiceList()
          {
               try
               {
                    string strIDs = "";
                    string strIDs2 = "";
                    DateTime fromDate = amPeriod.FromDate;
                    DateTime toDate = amPeriod.ToDate;
                    Int32 iRows = this.dataGridView1.Rows.Count - 1;
                    Int32 Itr = 0;
                    Int32 Itr2 = 0;
                    // The arrays are sized to the data rows, leaving out the totals row.
                    long[] arrID = new long[iRows];
                    long[] arrID2 = new long[iRows];
                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                         // Ticks may be 1/0 from select-all or true/false from clicks, and
                         // Convert.ToBoolean reads both.
                         if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                         {
                              long id = 0;
                              // Hidden rows are skipped even when ticked.
                              if (this.dataGridView1.Rows[i].Visible == true)
                              {
                                   if (this.dataGridView1["IM_CustRefNo", i].Value != null && this.dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference")
                                   {
                                        id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                        strIDs2 = strIDs2 + id.ToString() + ",";

                                        arrID2[Itr2] = id;
                                        Itr2 = Itr2 + 1;
                                   }
                                   else
                                   {
                                        id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                        strIDs = strIDs + id.ToString() + ",";

                                        arrID[Itr] = id;
                                        Itr = Itr + 1;
                                   }
                              }
                         }
                    }
                    // The empty branch just carries on; only the no-selection case returns.
                    if ((Itr > 0) || (Itr2 > 0))
                    {
                         ;
                    }
                    else
                    {
                         MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }

                    // The trailing comma is cut, so ids 7, 9 and 12 become "7,9,12".
                    if (strIDs.Length > 0)
                    {
                         strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    }
                    if (strIDs2.Length > 0)
                    {
                              strIDs2 = strIDs2.Substring(0, strIDs2.Length - 1);
                    }

                    // Sends "Y" to the report's HeaderVisible parameter when With Address is
                    // ticked, otherwise "N".
                    string HeaderVisibleFlag = "Y";
                    if (chkWithAddress.Checked == true)
                    {
                         HeaderVisibleFlag = "Y";
                    }
                    else
                    {
                         HeaderVisibleFlag = "N";
                    }

                    // The report viewer is shown without blocking, with the file name set here and
                    // the folder taken from the program settings.
                    ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                    frm.ReportName = "rptPurchaseList.rpt";
                    // The header shows the period's start and end in the machine's short date
                    // format.
                    string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> mylist = new List<AmisysItem>();
                    mylist.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    mylist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    mylist.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    mylist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    mylist.Add(new AmisysItem("Header", 0, header, 0));
                    frm.ParameterList = mylist;
                    frm.Show();


                    // Once the report opens, the ticks are cleared, totals row included, so the
                    // next print starts with nothing selected.
                    chkSelectAll.Checked = false;

                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                         this.dataGridView1[0, i].Value = 0;

                    }

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Prints the detailed purchase list for the visible ticked rows. Before anything else,
          /// it refuses outright if any of them has IM_CustRefNo "reference", instead of setting
          /// those rows aside as the plain list does.
          /// </summary>
          public void Print_PurchaseListdetail()
          {
               try
               {
                    string strIDs = "";
                    Int32 iRows = this.dataGridView1.Rows.Count - 1;
                    for (int i = 0; i < iRows; i++)
                    {
                         if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                         {
                              if (this.dataGridView1.Rows[i].Visible == true)
                              {
                                   if (this.dataGridView1["IM_CustRefNo", i].Value != null && this.dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference")
                                   {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                   }
                              }
                         }
                    }

                    DateTime fromDate = amPeriod.FromDate;
                    DateTime toDate = amPeriod.ToDate;
                    Int32 Itr = 0;
                    long[] arrID = new long[iRows];
                    // The second pass runs only after the first found no "reference" row among the
                    // ticks.
                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                         if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                         {
                              long id = 0;
                              if (this.dataGridView1.Rows[i].Visible == true)
                              {
                                   id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                   strIDs = strIDs + id.ToString() + ",";

                                   arrID[Itr] = id;
                                   Itr = Itr + 1;
                              }
                         }
                    }
                    if (Itr > 0)
                    {
                         ;
                    }
                    else
                    {
                         MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }

                    if (strIDs.Length > 0)
                    {
                         strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    }

                    string HeaderVisibleFlag = "Y";
                    if (chkWithAddress.Checked == true)
                    {
                         HeaderVisibleFlag = "Y";
                    }
                    else
                    {
                         HeaderVisibleFlag = "N";
                    }

                    ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                    frm.ReportName = "rptPurchaseDetailsList.rpt";
                    string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> mylist = new List<AmisysItem>();
                    mylist.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    mylist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    mylist.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    mylist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    mylist.Add(new AmisysItem("Header", 0, header, 0));
                    frm.ParameterList = mylist;
                    frm.Show();


                    chkSelectAll.Checked = false;

                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                         this.dataGridView1[0, i].Value = 0;

                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Prints the supplier due list or the supplier-wise outstanding report for the visible
          /// ticked rows. It also passes the With PymtDays state and the period end date.
          /// </summary>
          private void Print_SuppDueList()
          {
               try
               {
                    Int32 iRows = this.dataGridView1.Rows.Count - 1;
                    DateTime fromDate = amPeriod.FromDate;
                    DateTime toDate = amPeriod.ToDate;

                    int Itr = 0;
                    long[] arrID = new long[iRows];

                    string SalesBillsTo = "";

                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                         if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                         {
                              long id = 0;
                              if (this.dataGridView1.Rows[i].Visible == true)
                              {
                                   id = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                                   arrID[Itr] = id;
                                   SalesBillsTo = SalesBillsTo + id.ToString() + ",";
                                   Itr = Itr + 1;
                              }
                         }
                    }
                    if (Itr > 0)
                    {
                         ;
                    }
                    else
                    {
                         MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }
                    // No length check is needed here: the return above means at least one id and
                    // its comma were added.
                    SalesBillsTo = SalesBillsTo.Substring(0, SalesBillsTo.Length - 1);

                    string HeaderVisibleFlag = "Y";
                    if (chkWithAddress.Checked == true)
                    {
                         HeaderVisibleFlag = "Y";
                    }
                    else
                    {
                         HeaderVisibleFlag = "N";
                    }

                    // Sent to the report as PymtDaysFlag "Y" or "N", matching the With PymtDays
                    // box used for the grid's DueDays.
                    string PymtDaysFlagYN = "N";
                    if (chkWithPymtDays.Checked == true)
                    {
                         PymtDaysFlagYN = "Y";
                    }
                    else
                    {
                         PymtDaysFlagYN = "N";
                    }

                    ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();

                    // "Supp Due List" uses rptSuppDueList. The other caller, "SuppWise
                    // Outstanding", gets rptSuppDueListL.
                    if (cmbPrintList.Text == "Supp Due List")
                    {
                         frm.ReportName = "rptSuppDueList.rpt";
                    }
                    else
                    {
                         frm.ReportName = "rptSuppDueListL.rpt";
                    }

                    
                    string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> mylist = new List<AmisysItem>();
                    mylist.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    mylist.Add(new AmisysItem("strIds1", 0, SalesBillsTo, 0));
                    mylist.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlagYN, 0));
                    mylist.Add(new AmisysItem("OrderBy", 0, "D", 0));
                    mylist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    mylist.Add(new AmisysItem("Header", 0, header, 0));
         
                   
                    // A local that hides the strSDate field. It holds the period end in yyyy-MM-dd
                    // form for the Todate parameter.
                    string strSDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    mylist.Add(new AmisysItem("Todate", 0, strSDate.ToString(), 0));

                    frm.ParameterList = mylist;
                    frm.Show();


                    chkSelectAll.Checked = false;
                    for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                    {
                         this.dataGridView1[0, i].Value = 0;

                    }

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }


          /// <summary>
          /// Sets up the agent picker before its list opens. Its group list joins the agent and
          /// supplier-agent group numbers with a comma.
          /// </summary>
          private void alstAgent_ShowList()
          {
               alstAgent.X_Axis = gbWork.Location.X + 610;
               alstAgent.Y_Axis = gbWork.Location.Y + 110;
               alstAgent.objCmp = Program.MyCmp2;
               alstAgent.W_Width = 420;
               alstAgent.H_Height = 350;
               alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString(); ;
               alstAgent.strSectionName = "UserAccountList12";
          }

          /// <summary>
          /// Picking an agent re-runs the query. btnGenerateComm_Click also needs an agent to be
          /// picked here.
          /// </summary>
          private void alstAgent_SelIndexChanged()
          {
               Fill_InvoiceGridView();
          }
          /// <summary>
          /// Counts the ticked data rows, stopping as soon as a second one is found, and leaves
          /// intID and intRow on the last ticked row seen. Callers accept the result only when the
          /// count is exactly 1, so stopping early is enough to reject two or more. Unlike the
          /// string overload, it ignores row visibility and cell colour.
          /// </summary>
          public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
          {
               try
               {
                    int Totrows = dataGridView1.Rows.Count;
                    intSelRecs = 0;

                    for (int iRow = 0; iRow < Totrows - 1; iRow++)
                    {
                         if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                         {
                              intID = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                              intSelRecs = intSelRecs + 1;
                              intRow = iRow;
                              if (intSelRecs > 1)
                              {
                                   return;
                              }
                         }
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Lets digits, backspace and a decimal point (46) through for the commission percentage.
          /// </summary>
          private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
          {
               try
               {
                    if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == 46)
                    {
                         e.Handled = false;
                    }
                    else
                    {
                         e.Handled = true;
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// After a confirm, sets the agent commission percentage on the ticked rows through
          /// Update_AgentComm, then writes the same value into their IM_AgentCommPer cells.
          /// </summary>
          private void BtnUpAComm_Click(object sender, EventArgs e)
          {
               try
               {
                    DataGridViewRow gvr = new DataGridViewRow();
                    gvr = dataGridView1.CurrentRow;
                    intRow = gvr.Index;

                    // A blank or "0" percentage stops here before any rows are gathered.
                    if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                    {
                         MessageBox.Show("Add to Per First.");
                         txtAgnetCommPer.Focus();
                         return;
                    }

                    string strChallanId = "";
                    int intSelRecs = 0;
                    // The string overload returns the visible ticked ids whose AgentName cell is
                    // not green, so rows already marked green are left out.
                    strChallanId = Get_Selected_Invoices(ref intSelRecs);
                    if (intSelRecs <= 0)
                    {
                         MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }
                    switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                         case DialogResult.Yes:
                              double per = 0;

                              per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                              // All the ids go to the data layer in one call as a comma list.
                              ObjPurchaseDL.Update_AgentComm(strChallanId, per);

                              MessageBox.Show("Update Record Saved Successfully .");
                              for (int iRow = 0; iRow < dataGridView1.Rows.Count - 1; iRow++)
                              {
                                   if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                                   {
                                        if (dataGridView1.Rows[iRow].Visible == true && dataGridView1.Rows[iRow].Cells["AgentName"].Style.BackColor != Color.Green)
                                        {
                                             // The grid is updated in place, not re-queried. Green
                                             // rows are skipped, as in Get_Selected_Invoices, since
                                             // their stored value is not changed.
                                             dataGridView1["IM_AgentCommPer", iRow].Value = txtAgnetCommPer.Text.ToString();
                                        }
                                   }
                              }
                              // Reset to "0", which the check above treats as empty on the next
                              // click.
                              txtAgnetCommPer.Text = "0";
                              break;
                         case DialogResult.No:
                              break;
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Builds a comma list of the ids of visible ticked rows whose AgentName cell is not
          /// green, and counts them. With none, it returns an empty string; after logging an
          /// exception, it returns null.
          /// </summary>
          public string Get_Selected_Invoices(ref int intSelRecs)
          {
               try
               {
                    int Totrows = dataGridView1.Rows.Count;
                    string strIds;

                    strIds = "";
                    intSelRecs = 0;
                    // This loop includes the totals row, but its empty box reads as false.
                    for (int iRow = 0; iRow < Totrows; iRow++)
                    {
                         if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                         {
                              long id = 0;
                              if (dataGridView1.Rows[iRow].Visible == true)
                              {
                                   if (dataGridView1.Rows[iRow].Cells["AgentName"].Style.BackColor != Color.Green)
                                   {
                                        id = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                                        strIds = strIds + id.ToString() + ",";
                                        intSelRecs = intSelRecs + 1;
                                   }
                              }
                         }
                    }

                    if (intSelRecs > 0)
                    {
                         strIds = strIds.Substring(0, (strIds.Length - 1));
                    }
                    else
                    {
                         strIds = "";
                    }

                    return strIds;
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return null;
               }
          }
          /// <summary>
          /// Builds a comma list of every ticked row's id, visible or not. It sets Result to true
          /// if any of them still has a pending amount, or an AgentName cell marked green or
          /// yellow-green. Result is only ever set to true here, so the caller must start it at
          /// false.
          /// </summary>
          public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
          {
               try
               {
                    int Totrows = dataGridView1.Rows.Count;
                    string strIds;

                    strIds = "";
                    intSelRecs = 0;
                    for (int iRow = 0; iRow < Totrows; iRow++)
                    {
                         if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                         {
                              long id = 0;
                              // Cash rows were given 0.00 pending by Set_Color_CalculateTotal, so
                              // they pass this test.
                              if (System.Convert.ToDouble(dataGridView1["PendingAmt", iRow].Value.ToString()) != 0)
                              {
                                   Result = true;
                              }
                              if ((dataGridView1.Rows[iRow].Cells["AgentName"].Style.BackColor == Color.Green) || (dataGridView1.Rows[iRow].Cells["AgentName"].Style.BackColor == Color.YellowGreen))
                              {
                                   Result = true;//already comm is generated
                              }
                              // The id is added whatever Result says, so the caller checks the
                              // count first and Result afterwards.
                              id = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());
                              strIds = strIds + id.ToString() + ",";
                              intSelRecs = intSelRecs + 1;

                         }
                    }

                    if (intSelRecs > 0)
                    {
                         strIds = strIds.Substring(0, (strIds.Length - 1));
                    }
                    else
                    {
                         strIds = "";
                    }

                    return strIds;
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    return null;
               }
          }
          #endregion

          /// <summary>
          /// Opens the agent commission form for the ticked rows. This happens only when an agent
          /// is picked, every ticked row is fully paid, and none already carries a commission mark.
          /// </summary>
          private void btnGenerateComm_Click(object sender, EventArgs e)
          {
               try
               {

                    DataGridViewRow gvr = new DataGridViewRow();
                    gvr = dataGridView1.CurrentRow;
                    intRow = gvr.Index;

                    // The agent picked in the filter is the one handed to the commission form.
                    if (alstAgent.SelId == 0)
                    {
                         MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         alstAgent.Focus();
                         return;
                    }

                    string strChallanId = "";
                    int intSelRecs = 0;
                    bool Result = false;
                    strChallanId = Get_Selected_PaidInvoices( ref intSelRecs, ref Result);
                    int blndocid = strChallanId.Length;
                    if (intSelRecs <= 0)
                    {
                         MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }


                    // A row with money pending, or with a green or yellow-green mark, makes the
                    // whole selection refused.
                    if (Result == true)
                    {
                         MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }

                    switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                         case DialogResult.Yes:

                              // Tells Activated that the return from the commission form should
                              // refresh the grid with the current filters rather than reset them.
                              UpdateAFlag = "F";
                              // The commission form opens as an MDI child of the same parent. It
                              // is given DirectFlag "T", the id list and the agent id before it is
                              // shown.
                              ABM_6.Forms.InvoiceP.frmAgentcommNewPurchase frm = new InvoiceP.frmAgentcommNewPurchase();
                              frm.DirectFlag = "T";
                              frm.strChallanId = strChallanId;
                              frm.AgentId = alstAgent.SelId;
                              frm.MdiParent = MdiParent;
                              frm.Show();


                              break;
                         case DialogResult.No:
                              break;
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          #endregion

          /// <summary>
          /// Re-queries on a commission-type change once setup is done.
          /// </summary>
          private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
          {
               try
               {
                    if (FilterFlag == "T")
                    {
                         Fill_InvoiceGridView();
                    }
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Re-runs the query so that DueDays is recomputed with or without the payment terms.
          /// </summary>
          private void chkWithPymtDays_Click(object sender, EventArgs e)
          {
               Fill_InvoiceGridView();
          }

          /// <summary>
          /// A header click sorts the grid, and the colours were set by row position, so the
          /// colours and the totals row are applied again.
          /// </summary>
          private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
          {
               Set_Color_CalculateTotal();
          }

          #region "Print"

          /// <summary>
          /// Sends the chosen report name to its print routine. The names must match the items
          /// added in Fill_ComboPrint. Both supplier-due entries share Print_SuppDueList, which
          /// picks the report file itself.
          /// </summary>
          private void btnPrint_Click(object sender, EventArgs e)
          {
               string PrintFormat = cmbPrintList.Text.ToString();

               if (PrintFormat == "PurchaseList")
               {
                    Print_PurchaseInvoiceList();
               }
               else if (PrintFormat == "GST Summary" || PrintFormat == "TCS Summary" || PrintFormat == "GST Summary-HSNDetails" || PrintFormat == "GST Summary-Details" || PrintFormat == "SuppWise GST Summary" || PrintFormat == "SuppWise GST Summary-Details")
               {
                    Print_GSTSummary();
               }
               else if (PrintFormat == "Supp Due List")
               {
                    Print_SuppDueList();
               }
               else if (PrintFormat == "SuppWise Outstanding")
               {
                    Print_SuppDueList();
               }
               else if (PrintFormat == "PurchaseListDetail")
               {
                    Print_PurchaseListdetail();
               }
          }

          /// <summary>
          /// Prints one of the GST or TCS summary reports for the visible ticked rows. Unlike the
          /// list reports, it always sends HeaderVisible "Y", and it passes the invoice-type combo
          /// as a sub-header, which is empty for "--ALL--".
          /// </summary>
          public void Print_GSTSummary()
          {
               try
               {
                    string strIDs = "";
                    Int32 iRows = dataGridView1.Rows.Count - 1;
                    DateTime fromDate = amPeriod.FromDate;
                    DateTime toDate = amPeriod.ToDate;

                    Int32 Itr = 0;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                         if (Convert.ToBoolean(dataGridView1[0, i].Value))
                         {
                              long id = 0;
                              if (dataGridView1.Rows[i].Visible == true)
                              {
                                   id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                   strIDs = strIDs + id.ToString() + ",";

                                   Itr = Itr + 1;
                              }
                         }
                    }
                    if (Itr > 0)
                    {
                         ;
                    }
                    else
                    {
                         MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                    }

                    if (strIDs.Length > 0)
                    {
                         strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    }

                    string StatusFlag = "Y";

                    ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();

                    // The report file is chosen from the print list text; the six names offered in
                    // Fill_ComboPrint each map to their own file.
                    if (cmbPrintList.Text == "GST Summary")
                    {
                         frm.ReportName = "rptPurchaseGSTSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "TCS Summary")
                    {
                         frm.ReportName = "rptPurchaseTCSSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary-Details")
                    {
                         frm.ReportName = "rptPurchaseGSTSummaryDetails.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    {
                         frm.ReportName = "rptPurchaseGSTSummaryHSNDetails.rpt";
                    }
                    else if (cmbPrintList.Text == "SuppWise GST Summary")
                    {
                         frm.ReportName = "rptPurchaseGSTSummary_Supp.rpt";
                    }
                    else if (cmbPrintList.Text == "SuppWise GST Summary-Details")
                    {
                         frm.ReportName = "rptPurchaseGSTSummaryDetails_Supp.rpt";
                    }
                    else if (cmbPrintList.Text == "GST Summary1")
                    {
                         frm.ReportName = "rptPurchaseGSTSummary1.rpt";
                    }


                    string header = "From :  " + fromDate.ToShortDateString() + "   To :  " + toDate.ToShortDateString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> mylist = new List<AmisysItem>();
                    mylist.Add(new AmisysItem("HeaderVisible", 0, StatusFlag, 0));
                    mylist.Add(new AmisysItem("strIds1", 0, strIDs, 0));
                    mylist.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    mylist.Add(new AmisysItem("Header", 0, header, 0));
                    // The dates are sent as separate parameters in short date form, in addition to
                    // appearing inside the header.
                    mylist.Add(new AmisysItem("FromDate", 0, fromDate.ToShortDateString(), 0));
                    mylist.Add(new AmisysItem("ToDate", 0, toDate.ToShortDateString(), 0));
                    if (cmbRegisterd.Text != "--ALL--")
                    {
                         mylist.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                    }
                    else
                    {
                         mylist.Add(new AmisysItem("SubHeader", 0, "", 0));
                    }

                    frm.ParameterList = mylist;
                    frm.Show();

                    chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                         dataGridView1[0, i].Value = 0;

                    }

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }

          }

          #endregion
          #region"Buttons"
          /// <summary>
          /// Opens the purchase entry form in edit mode for one row. With
          /// Program.oGlobal.CurrentRowFlag "T", the row must be the only ticked one; otherwise the
          /// current row is used and the totals row is refused. Rows from another year, rows
          /// blocked by the GST check, and paid rows the user declines at the prompt go no further.
          /// </summary>
          private void btnEdit_Click(object sender, EventArgs e)
          {
               try
               {
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");               

                    //--purchaseNew -- Getting list of selected records
                    int intSelRecs = 0;
                    // In ticked-row mode, anything other than exactly one tick clears all ticks
                    // and puts focus back on the current row's box.
                    if (Program.oGlobal.CurrentRowFlag == "T")
                    {
                         Get_Selected_Invoices(ref intSelRecs, ref GvId);
                         //---Only one record can be selected
                         if (intSelRecs > 1 || intSelRecs == 0)
                         {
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
                         // The totals row has no invoice behind it, so a current row there ends
                         // the edit.
                         if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                         {
                              intRow = dataGridView1.CurrentRow.Index;
                              GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                         }

                         else
                              return;
                    }

                    // Light yellow in column 1 comes from Set_Color_CalculateTotal and marks a row
                    // from a year other than the current one.
                    if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                    {
                         MessageBox.Show("You can not edit this Record.");
                         return;
                    }

                    #region Validatation

                    //--can't edit this record as Payment is already done
                    bool IsPaidAmount = ObjPurchaseDL.Validate_PurchaseEdit(GvId);

                    // A payment already made only triggers a warning; the user can still choose to
                    // go on.
                    if (IsPaidAmount == true)
                    {
                         DialogResult msgresult = MessageBox.Show("Already Payment was done against this bill." + Environment.NewLine + "  You Want Edit This Record",
                        "Question",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                         if (msgresult == DialogResult.No)
                              return;
                    }

                    bool Result;

                    //---Edit,Delete Control validation
                    Result = ObjPurchaseDL.Validate_PurchaseDelete_IsGST(GvId);

                    // A true result from the GST check blocks the edit and points the user to the
                    // other purchase list.
                    if (Result == true)
                    {
                         LogMessage = "Sorry you can not edit or Delete this  Purchase here... " + Environment.NewLine;
                         LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Purchase List. ";
                         MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         Program.oGlobal.objLog.WriteLog(LogMessage);
                         return;
                    }

                    #endregion
                    // The purchase reference number is read only for the log line.
                    string strinvno = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strinvno);
                    ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIONew frm = new ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIONew();                   

                    frm.SaveFlag = "Edit";
                    frm.Flag = "N";
                    frm.GvId = Convert.ToInt64(GvId.ToString());
                    frm.MdiParent = this.MdiParent;
                    // Fill_ControlsWithData is called after Show. GvId stays set afterwards, so
                    // the next Activated of this list refreshes the grid.
                    frm.Show();

                    frm.Fill_ControlsWithData(GvId);


                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Closes the form. It first asks for confirmation when CloseWindowProbing in the company
          /// INI reads "T"; a missing key counts as "T".
          /// </summary>
          private void btnCancel_Click(object sender, EventArgs e)
          {
               try
               {
                    string PrintNeedYNS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");

                    if (PrintNeedYNS == "T")
                    {
                         DialogResult result2 = MessageBox.Show("Do You want to Close the Purchase ", " ",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                         if (result2 == DialogResult.No)
                              return;
                    }
                    this.Close();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Deletes one invoice, picked the same way as in btnEdit_Click. Unlike edit, a true
          /// Validate_PurchaseDelete blocks the delete outright with no prompt. The GST check then
          /// applies, and a final Yes/No naming the invoice number guards the call to
          /// DELETE_Function.
          /// </summary>
          private void btnDelete_Click(object sender, EventArgs e)
          {
               try
               {
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");  
                    //--purchaseNew -- Getting list of selected records
                    int intSelRecs = 0;
                    if (Program.oGlobal.CurrentRowFlag == "T")
                    {
                         Get_Selected_Invoices(ref intSelRecs, ref GvId);
                         //---Only one record can be selected
                         if (intSelRecs > 1 || intSelRecs == 0)
                         {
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
                         if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                         {
                              intRow = dataGridView1.CurrentRow.Index;
                              GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                         }

                         else
                              return;
                    }

                    // Rows from another year, marked light yellow, cannot be deleted.
                    if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                    {
                         MessageBox.Show("You can not delete this Record.");
                         return;
                    }

                    #region Validatation

                    //---If Record was Paid previously then not to delete---
                    bool Result = ObjPurchaseDL.Validate_PurchaseDelete(GvId);

                    if (Result == true)
                    {
                         LogMessage = "Sorry... This Record Can Not Be Deleted.";
                         MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                         Program.oGlobal.objLog.WriteLog(LogMessage);
                         return;
                    }

                    //---Edit,Delete Control validation
                    Result = ObjPurchaseDL.Validate_PurchaseDelete_IsGST(GvId);

                    if (Result == true)
                    {
                         LogMessage = "Sorry you can not edit or Delete this  Purchase here... " + Environment.NewLine;
                         LogMessage = LogMessage + " To edit or Delete this record please go to Invoice --> Purchase List. ";
                         MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         Program.oGlobal.objLog.WriteLog(LogMessage);
                         return;
                    }
                    #endregion

                    // The confirmation quotes IM_InvoiceNo, while the edit log used IM_CustRefNo.
                    string strvno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    switch (MessageBox.Show("Are You sure want to delete This Invoice No : "+ strvno + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                         case DialogResult.Yes:
                              DELETE_Function();
                              break;
                         case DialogResult.No:
                              Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                              break;
                    }

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Opens the entry form in "View" mode for one picked row, chosen the same way as for
          /// edit. No year, payment or GST checks apply here.
          /// </summary>
          private void btnView_Click(object sender, EventArgs e)
          {
               try
               {
                    //--purchaseNew -- Getting list of selected records
                    int intSelRecs = 0;
                    if (Program.oGlobal.CurrentRowFlag == "T")
                    {
                         Get_Selected_Invoices(ref intSelRecs, ref GvId);
                         //---Only one record can be selected
                         if (intSelRecs > 1 || intSelRecs == 0)
                         {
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

                         if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                         {
                              intRow = dataGridView1.CurrentRow.Index;
                              GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                         }

                         else
                              return;
                    }

                    ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIONew frm = new ABM_6.Forms.GPurchase.frmGPurchasediscountBELLEVIONew();

                    // Unlike edit, GvId is not assigned to the form; it reaches the form only
                    // through Fill_ControlsWithData below.
                    frm.SaveFlag = "View";
                    frm.Flag = "N";
                    frm.MdiParent = this.MdiParent;
                    frm.Show();

                    frm.Fill_ControlsWithData(GvId);

               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// This is the form's AcceptButton, so Enter also ends up here.
          /// </summary>
          private void btnFilter_Click(object sender, EventArgs e)
          {
               try
               {
                    Fill_InvoiceGridView();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          /// <summary>
          /// Deletes GvId through DeletePurchase, with "PurchaseInvoiceNew" as its third argument,
          /// confirms the delete, and re-queries so the deleted row disappears.
          /// </summary>
          public void DELETE_Function()
          {
               try
               {
                    Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                    ObjPurchaseDL.DeletePurchase(GvId, "", "PurchaseInvoiceNew");

                    LogMessage = "Record Deleted Successfully";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    Fill_InvoiceGridView();
               }
               catch (Exception ex)
               {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               }
          }

          #endregion

          /// <summary>
          /// Re-queries on a local/outstation change once setup is done.
          /// </summary>
          private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
          {
               if (FilterFlag == "T")
               {
                    Fill_InvoiceGridView();
               }
          }

          /// <summary>
          /// Re-queries on an invoice-type change once setup is done.
          /// </summary>
          private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
          {
               if (FilterFlag == "T")
               {
                    Fill_InvoiceGridView();
               }
          }
     }
}
