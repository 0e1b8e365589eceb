/*
 * Lists purchase challan item rows for a chosen period and narrows them by supplier or supplier
 * agent, entry-number range, LR number, challan number, transport, city, purchase category and
 * generated status. Fill_InviceGridView copies every filter control into a new InvoiceFilter, and
 * FillGV reads the matching rows through ObjChallanPDL into the shared table dt and binds it to
 * the grid. Set_Color_CalculateTotal then marks rows from other years in yellow and writes totals
 * into the grid's last row. The grid's context menu actions work on one row chosen by its checkbox
 * or by the current row. GvId, intRow and DirectFlag tell the Activated handler, when focus
 * returns, whether to refresh one note's rows, reload everything, or rebuild the whole screen. A
 * webcam capture can also be saved as a JPEG per item row, and entering a row shows that row's
 * saved picture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using ABM_6.Properties;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ObbeNix;
using System.IO;
using ABM6_Invoice.Defination;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
namespace ABM_6.Forms.Challan
{
    public partial class frmChallanSupplierWiseItems : Form
    {
        #region GLOBLE_Declaration
        
        /// <summary>
        /// GvId holds the IM_Id of the note an action works on. Activated treats a GvId above 0 as
        /// a request to refresh only that note's rows, and Set_Color_CalculateTotal sets it back to
        /// 0 once the refresh is done.
        /// </summary>
        public long InvoiceId = 0, GvId = 0;
        public string UpdateFlag;
        /// <summary>
        /// intRow is the grid row of that note. The Activated refresh needs it to be 0 or more, so
        /// setting it to -1 sends the next activation down another branch.
        /// </summary>
        public int UpdateId = 0, intRow = 0;
        public string DataField, DataValue;
        public string InvoiceType, Originaldup;
        /// <summary>
        /// Set to "T" by the purchase-generation and stock-transfer handlers. The next activation
        /// then reloads the whole filtered list instead of one note, and resets the flag to "F".
        /// </summary>
        public string DirectFlag = "F";
        /// <summary>
        /// Comma-separated IM_Id list of the checked rows, built by Get_Selected_Invoices and
        /// passed to the purchase forms as their challan ids.
        /// </summary>
        string strInvoicesList = "";
        /// <summary>
        /// Each combo SelectedIndexChanged handler reloads the grid only while this is "T".
        /// Activated sets it to "F" while it refills the combos, so setting their Text does not
        /// start a read for every combo, and sets it back to "T" at the end.
        /// </summary>
        public string FilterFlag = "F";
        string LogMessage;
        /// <summary>
        /// Single data-layer object for this form. Every list read, delete, report-table fill and
        /// stock transfer below goes through it, built on Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The table bound to the grid. FillGV replaces it on each filter. Update_FillGV and
        /// DELETE_Function change it in place, re-sort it into a new table and rebind. The search
        /// box and the totals read it.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Rebuilt on every Fill_InviceGridView. Update_FillGV reuses the last one with EditId set,
        /// so a full fill must have run before any single-note refresh.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter;

        #region SearchDeclaration
        public DateTime SDate, EDate;
        /// <summary>
        /// Filled by Fill_InviceGridView as yyyy-MM-dd copies of the period bounds.
        /// </summary>
        public string strSDate, strEDate;
        #endregion
        /// <summary>
        /// Created by the Start Camera button and stopped by Stop Camera. Any existing instance is
        /// stopped before a new one replaces it.
        /// </summary>
        ABM6_Invoice.WebCam webcam;  
        #endregion

        public frmChallanSupplierWiseItems()
        {
            InitializeComponent();
        }

        #region AddColumns
        /// <summary>
        /// Rebuilds the grid columns from the "DBPurchaseChallanItemsList" layout through
        /// AmiGridView.SetGridViewList. Because AutoGenerateColumns is false, only those layout
        /// columns show dt's data, and the named columns used later (IM_Id, IM_Cleared, RcvdMtrs
        /// and so on) must exist in that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect; 
                AmiGridView.SetGridViewList("DBPurchaseChallanItemsList", ref dataGridView1, "F");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Leaving the add-row on keeps one extra row at the bottom.
                // Set_Color_CalculateTotal writes the totals into that row, which is why most
                // loops and row checks in this form stop before Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same error path: form name, method name,
                // exception message and source are joined into one string, shown in a message box
                // and written to the exception log. Execution then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Operational Functions
        #region Form Events

        #region frmChallanSupplierWiseItems_Load

        /// <summary>
        /// Only theme and user rights are applied here. The grid, the combos and the filters are
        /// set up in the Activated handler, which also runs when the form is first shown.
        /// </summary>
        private void frmChallanSupplierWiseItems_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI file. "T" checks
        /// the box, "F" clears it, and any other value, including the empty default, leaves the
        /// designer state (unchecked) unchanged.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Data = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (Data == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Data == "F")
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

        #endregion

        #region frmChallanSupplierWiseItems_Activated

        /// <summary>
        /// Runs each time the form regains focus, including on return from the edit, view, supplier
        /// and purchase forms it opens. The branch taken depends on what the last action left in
        /// GvId, intRow and DirectFlag.
        /// </summary>
        private void frmChallanSupplierWiseItems_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this,Program.LstUserRights);

                // After Edit, View or Update Supplier on the current row, GvId holds that note and
                // intRow its row. Only that note's rows are re-read, so the filter and the scroll
                // position survive. Both values are cleared so the next activation does a normal
                // pass.
                if (GvId > 0 && intRow >= 0)
                {
                    Update_FillGV();
                    intRow = 0; GvId = 0;
                    return;
                }
                else if (DirectFlag == "T")
                {
                    // Reached after Generate Purchase or stock transfer, where GvId may be set but
                    // intRow is -1. The whole list is read again with the current filter, because
                    // several notes may have been handed on at once.
                    Fill_InviceGridView();
                    intRow = 0; GvId = 0; DirectFlag = "F";
                    return;
                }
                else
                {
                    #region Filter All Details To Load Grid View
                    // The full setup pass: columns, combos, period, context menu and a first read.
                    // FilterFlag stays "F" until the end, so the combo Text assignments below do
                    // not each reload the grid.
                    FilterFlag = "F";
                    AddColumns();

                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Supplier");
                    cmbFilter.Items.Add("Supp Agent");
                    // The Supplier or Supp Agent choice picks the account group shown by the
                    // alstFilter list, and it is sent as FilterAccType.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    // DataSource is cleared first because a bound ComboBox's Items cannot be
                    // edited. These placeholder items are replaced when fill_combocategory binds
                    // the category table further down.
                    cmbCategory.DataSource = null;
                    cmbCategory.Items.Clear();
                    cmbCategory.Items.Add("----All----");
                    cmbCategory.Items.Add("Finished Purchase");
                    cmbCategory.Items.Add("RawMaterial Purchase");
                    cmbCategory.Text = cmbCategory.Items[0].ToString();
                    // Enter runs the filter and Esc closes the form.
                    this.AcceptButton = btnFilter;
                    Fill_InvoiceType();
                    With_Address_CheckBox();
                    this.CancelButton = btnCancel;

                    // Period "M" starts in month mode. Any other value uses a date range reaching
                    // back PeriodDays days, 7 by default. A non-numeric PeriodDays makes int.Parse
                    // throw, and the catch below reports it.
                    string FilterPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanItemsList", "Period", "D");
                    int FilterPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanItemsList", "PeriodDays", "7"));

                    if (FilterPeriod == "M")
                    {
                        // Both bounds are set to today before the mode is switched, and MONTHWISE
                        // is the mode the control ends up in.
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string Month = DateTime.Now.Month.ToString();
                        string Year = DateTime.Now.Year.ToString();
                        int Day = DateTime.Now.Day;

                        string fdate;
                        // The range never crosses into the previous month. For example, on the
                        // 20th with 7 days, the start is the 13th. On the 5th, or on the 7th with
                        // 7 days (7 is not greater than 7), the start is the 1st.
                        if (Day > FilterPeriodDays)
                        {
                            // The string is built as day/month/year and is read back below with
                            // that same pattern, whatever the current culture.
                            fdate = Day - FilterPeriodDays + "/" + Month + "/" + Year;
                        }
                        else
                        {
                            fdate = "01/" + Month + "/" + Year;
                        }
                        // Day and month are written without leading zeros, for example "13/6/"
                        // followed by the year, which the single-letter d/M/yyyy pattern accepts.
                        amPeriod.FromDate = DateTime.ParseExact(fdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // These three texts map in Fill_InviceGridView to Cleared 'A', 'T' and 'F'.
                    // Any other text also counts as 'A'.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Generated");
                    cmbPaidType.Items.Add("UnGenerated");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    // The status combo is hidden in the designer, but its first item, "----All
                    // Bills----", is still read and sent as Status "A".
                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("----All Bills----");
                    cmbStatus.Items.Add("Cleared");
                    cmbStatus.Items.Add("UnCleared");
                    cmbStatus.Text = cmbStatus.Items[0].ToString();

                    // Order matters here. The category table must be bound before
                    // Fill_InviceGridView reads cmbCategory.Text, and the print list must be
                    // filled before any print handler reads cmbPrintList.
                    fill_combocategory();
                    Fill_PrintPreview_CheckBox();
                    Fill_ComboPrint();
                    Fill_InviceGridView();
                    strInvoicesList = "";
                    #endregion
                  
                    #region Add Menu items to right mouse click
                       // The context menu strip lives on Program.oGlobal, not on this form. It is
                       // cleared before this form's six actions are added and is then attached to
                       // the grid. This happens only on the full setup pass.
                       Program.oGlobal.CMenuStrip.Items.Clear();
                        Program.oGlobal.CMenuStrip.Items.Add("&Update Supplier", ABM_6.Properties.Resources.Supplier, new System.EventHandler(this.btnSupp_Click));
                        Program.oGlobal.CMenuStrip.Items.Add("&Generate Purchase", ABM_6.Properties.Resources.Purchase, new System.EventHandler(this.btndirectInvoice_Click));
                        Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new System.EventHandler(this.BtnView_Click));
                        Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                        Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));

                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(this.btnPrint_Click_1));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    
                    #endregion

                   
                    amPeriod.Focus();
                    // From here on, combo changes reload the grid.
                    FilterFlag = "T";
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill_InviceGridView
        /// <summary>
        /// Builds a new InvoiceFilter from every filter control and passes it to FillGV. The Filter
        /// button, the Enter key, a supplier pick, City or Transport text changes and the guarded
        /// combo handlers all call it.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new InvoiceFilter();
                string InvoiceNo;

                string FilterAccType = "";
                long CustId = 0;

                DateTime sdate = amPeriod.FromDate;
                strSDate = sdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sdate;
                DateTime edate = amPeriod.ToDate;
                strEDate = edate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = edate;

                // An empty city is sent as "" and not left unset.
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string InvStartNum = "0";
                string InvEndNum = "0";
                // The entry-number box accepts a number or a range. For example, "12-20" gives 12
                // to 20, "20-12" is swapped to 12 to 20, "15" gives 15 to 15, "-20" gives 0 to 20,
                // and "12-" leaves the end at "0" and is then swapped to 0 to 12.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string Inv = txtInvoiceNo.Text.ToString();
                    if (Inv.Contains("-"))
                    {
                        int Length = Inv.Length;
                        int startIndex = Inv.IndexOf("-");
                        if (startIndex > 0) InvStartNum = Inv.Substring(0, startIndex);
                        if (Length != (startIndex + 1)) InvEndNum = Inv.Substring(startIndex + 1);

                        string temp = "";
                        // A start above the end is swapped so that the lower number is always
                        // passed as strStartNum.
                        if (long.Parse(InvStartNum) > int.Parse(InvEndNum))
                        {
                            temp = InvStartNum;
                            InvStartNum = InvEndNum;
                            InvEndNum = temp;
                        }

                        
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // The raw text goes into InvoiceNo, and each bound is converted by
                        // ObjChallanPDL.GetInvoiceNumber before it is stored in strStartNum or
                        // strEndNum. Text that is not a number makes long.Parse throw, and the
                        // catch reports it.
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(InvStartNum)); 
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(InvEndNum));
                    }
                    else
                    {
                        InvStartNum = txtInvoiceNo.Text;
                        InvEndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(InvStartNum));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(InvEndNum));
                    }

                }
                else
                {
                    InvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }

                // FilterAccType carries the combo text, "Supplier" or "Supp Agent". CustId is the
                // account picked in alstFilter, and 0 when nothing has been picked, since the
                // designer starts SelId at 0.
                FilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType =FilterAccType;
                CustId = alstFilter.SelId;

                

                ObjInvoiceFilter.CustId = CustId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // CustRefNo comes from the box labelled ChallanNo.
                ObjInvoiceFilter.CustRefNo = txtPurcInvNo.Text.ToString();

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // New rows arrive unchecked, so the Select All box is cleared to match.
                chkSelectAll.Checked = false;
               
                // "---ALL---" is the text fill_combocategory writes into the first category row.
                // Choosing it sends an empty Category, and any other text is sent as the category
                // name.
                if (cmbCategory.Text != "---ALL---")
                {
                    ObjInvoiceFilter.Category = cmbCategory.Text;
                }
                else
                {
                    ObjInvoiceFilter.Category = "";
                }
               

                

                if (cmbPaidType.Text == "Generated")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnGenerated")
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'A';
                }


                if (cmbStatus.Text == "Cleared")
                {
                    ObjInvoiceFilter.Status = "T";
                }
                else if (cmbStatus.Text == "UnCleared")
                {
                    ObjInvoiceFilter.Status = "F";
                }
                else
                {
                    ObjInvoiceFilter.Status = "A";
                }

                // The filter is complete at this point, and FillGV reads and binds the rows.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region With address check box
        /// <summary>
        /// Reads WithAddress from the SalesInvoiceList section. "T" selects With Address and "F"
        /// selects Without Address, and any other value keeps the designer default (With Address).
        /// The choice becomes the 'Y'/'N' flag or HeaderVisible value passed to every report below.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string Data = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (Data.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (Data.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Invoice Type
        /// <summary>
        /// When InvTypeOption is "T", the invoice-type combo is hidden. Otherwise it is filled from
        /// InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on. Each entry has the
        /// form "first,rest": the part before the comma becomes the item text and the part after it
        /// becomes Text2, which the print code uses as a report file name.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string Temp;
                string[] InvType = new string[10];
                string Data, Original, Duplicate;
                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (InvTypeOption.ToString() == "T")
                {
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    cmbInvoiceType.Visible = true;
                    Data = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    // A count above 10 overruns InvType. A missing or non-numeric count, or an
                    // entry without a comma, also throws. Each of these ends in the catch, leaving
                    // the combo partly filled.
                    for (int i = 0; i < int.Parse(Data.ToString()); i++)
                    {
                        Temp = "InvoiceType" + i.ToString();
                        InvType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", Temp, "");
                        Original = InvType[i].Substring(0, InvType[i].IndexOf(','));

                        // Takes everything after the first comma. For "Original,InvA", Original is
                        // "Original" (8 characters), and Substring(9, 13 - 8 - 1) gives "InvA".
                        InvType[i] = InvType[i].Substring(InvType[i].IndexOf(',') + 1, InvType[i].Length - Original.Length - 1);
                        Duplicate = InvType[i];

                        cmbInvoiceType.Items.Add(new AmisysItem(Original, 0, InvType[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion
        #endregion

        #region EditFunction

        /// <summary>
        /// Two selection modes, set by CurrentRowFlag. With "T", exactly one checked row is
        /// required. Otherwise the current row is used, and the totals row is ignored. Rows from
        /// other years, rows with received metres, and cleared rows are refused. The edit form
        /// opens with GvId still set, so Activated refreshes that note when focus comes back.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload writes the checked row's id into GvId and its index into
                    // intRow. It stops counting at the second checked row, so any count other than
                    // 1 is refused.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // After a refused selection every checkbox is cleared, so the user starts
                        // again from an empty selection.
                        for (int i = 0; i < dataGridView1.Rows.Count ; i++)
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
                    // The last row holds the totals and not a note, so choosing it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }
                }

              

                // The yellow colour in column 1 is the only marker of a row from another year, set
                // in Set_Color_CalculateTotal. Changing that colour there also changes this guard
                // and the one in delete.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Edit This Record.");
                    return;
                }

                double Mtrs = 0;
                // An empty or null RcvdMtrs counts as 0. Any positive value means goods have been
                // received against the row, and editing is refused.
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {
                    Mtrs = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }

                if (Mtrs > 0)
                {
                    MessageBox.Show("you Can not Edit This Record.. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // A note whose IM_Cleared is "T" cannot be edited.
                if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                frmPurchaseChallanGSTNew InvForm = new frmPurchaseChallanGSTNew();
                // Fill_ControlsWithData is called after Show, so the edit form's own Load runs
                // first and the note's data is filled in on top of it.
                InvForm.SaveFlag = "Edit"; InvForm.Flag = "N"; InvForm.GvId = Convert.ToInt64(GvId.ToString());
                InvForm.MdiParent = this.MdiParent;
                InvForm.Show();

                InvForm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FILLING_ACCOUNTS
        /// <summary>
        /// The empty row added before ReadAll_Category stays at index 0 and is then renamed
        /// "---ALL---" with id 0. Fill_InviceGridView treats that text as no category. Any
        /// exception here is discarded without a message, and the combo keeps its previous items.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Rows.Add();

                Program.ObjItemDL.ReadAll_Category("A",2, ref dt);
                dt.Rows[0]["CM_Name"] = "---ALL---";
                dt.Rows[0]["CM_Id"] = "0";

                // The row added first makes this count at least 1.
                if (dt.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = dt;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
              
            }
        }
        #endregion

        #region btnCancel_Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region FillGV
        /// <summary>
        /// Each call replaces dt with a new table, so in-place edits from Update_FillGV or
        /// DELETE_Function last only until the next full filter.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dt = new DataTable();
                ObjChallanPDL.ReadAll_ChallanList_Items_dt(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                
                // Colours and totals are applied after every bind, because a rebind creates new
                // grid rows without the earlier cell styles.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces the item rows of note GvId in dt with their freshly read versions, then
        /// re-sorts. If the read returns nothing, only the re-sort and rebind happen.
        /// </summary>
        public void Update_FillGV()
        {
            // No try block here, so a failed read goes to the caller's catch (Activated, Update
            // Supplier or Manual Clear). ObjInvoiceFilter must already exist from an earlier
            // Fill_InviceGridView.
            DataTable T = new DataTable();
            // EditId stays on the shared filter object until the next Fill_InviceGridView builds a
            // new one.
            ObjInvoiceFilter.EditId = GvId;
            ObjChallanPDL.ReadAll_ChallanList_Items_dt(ref T, ObjInvoiceFilter);
            // Only rows whose IM_Id equals GvId are kept from the read.
            DataRow[] NewRows = T.Select("IM_Id='" + GvId + "'");

            if (NewRows.Length > 0)
            {
                // Every row of note GvId in dt is removed before the fresh rows are added.
                DataRow[] Row1 = dt.Select("IM_Id='" + GvId + "'");
                foreach (DataRow OldRow in Row1)
                {
                    dt.Rows.Remove(OldRow);
                }

                // ImportRow appends at the end, so the sort below puts the refreshed rows back in
                // date and number order.
                foreach (DataRow NewRow in NewRows)
                {
                    dt.ImportRow(NewRow);
                }
            }

            // Sorting through a DataView and ToTable gives a new table, and dt is pointed at it
            // before the rebind.
            DataView Dv = new DataView(dt);
            Dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = Dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();

        }

        /// <summary>
        /// Marks rows whose IM_Year is not Program.CurrentYear in light yellow in four cells. It
        /// then sums IM_BillAmt, Mtrs and Pcs over the whole of dt into the bottom row, styles that
        /// row, and returns the cursor to intRow when a single-note action is pending. GvId and
        /// intRow are reset at the end.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        // A null IM_Year throws here, which stops the colouring and the totals for
                        // the rest of the rows.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = System.Drawing.Color.LightYellow;
                        }
                    }
                }

                // Compute returns DBNull when no row has a value, and its text is then empty, so
                // the totals cell is left blank. For example, bills of 100 and 250 put 350 in the
                // bottom row. The sums cover all of dt, including rows hidden by a search.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }

                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count -1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // After a single-note refresh, the cursor returns to the row that was acted on.
                // Both values are cleared next, so a later rebind does not move it again.
                if (intRow >= 0 && GvId > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, intRow];
                }
                intRow = -1; GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delete Function
        /// <summary>
        /// Deletes note GvId through the data layer. It then removes that note's rows from dt
        /// locally instead of re-reading the list, re-sorts, rebinds and recomputes the totals.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                ObjChallanPDL.DeleteChallan(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // Every row of the note is looked up by IM_Id and removed.
                DataRow[] Row1 = dt.Select("IM_Id='" + GvId + "'");
                foreach (DataRow OldRow in Row1)
                {
                    dt.Rows.Remove(OldRow);
                }

                DataView Dv = new DataView(dt);
                Dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = Dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before the totals pass so the cursor is not sent to intRow,
                // which now points at a shifted or missing row.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region btnDelete_Click
        /// <summary>
        /// Uses the same row selection and the same three guards as edit (other year, received
        /// metres, cleared). It then asks for confirmation showing the entry number, and only Yes
        /// runs DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                double Mtrs = 0;
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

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
                    {
                        return;
                    }
                }

               
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Delete This Record.");
                    return;
                }
               
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {
                    Mtrs = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }
                
                if (Mtrs > 0 )
                {
                    LogMessage = "You can not delete this Record";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes and No can come back from a YesNo box, so these two cases cover every
                // answer.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Get_Selected_Invoices
        /// <summary>
        /// Returns the IM_Id values of checked, visible rows as a list without a trailing comma,
        /// and counts them in intSelRecs. For example, ids 5 and 9 give "5,9" and 2, and no checked
        /// rows give "" and 0. Checked rows hidden by a search are left out. On an exception the
        /// result is null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int TotalRecs = dataGridView1.Rows.Count;
                string strSelChallans = "";
                intSelRecs = 0;
                for (int i = 0; i < TotalRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {

                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strSelChallans = strSelChallans + Id.ToString() + ",";
                            intSelRecs++;
                        }

                    }
                }
                if (intSelRecs > 0)
                {
                    strSelChallans = strSelChallans.Substring(0, strSelChallans.Length - 1);
                }
                else
                {
                    strSelChallans = "";
                }

                return strSelChallans;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region FilterAndAcceptKeys
        #region btnTransport_Click

        /// <summary>
        /// Prints one transport slip for all checked rows. They must share IM_CustId and
        /// IM_Transport. The part of each IM_InvoiceNo after the hyphen is collected, so "P-104"
        /// and "P-107" become "104,107". The report table is then filled with one row and the slip
        /// is printed or previewed.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string strLRInvoices = "";
                int intCountSelRecs = 0;
                strLRInvoices = Get_Selected_Invoices(ref intCountSelRecs);
                if (strLRInvoices == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 'Y' unless Without Address is selected. The flag goes into the report-table row.
                char Flag = 'Y';

                if (OptWithAddress.Checked)
                {
                    Flag = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    Flag = 'N';
                }

                int TotalRecs = dataGridView1.Rows.Count;
                int SelRecs = 0;
                long SelectCust = 0, SelectedId = 0;

                string SelectedLr = "";

                string SelectedTransport = "";

                for (int i = 0; i < TotalRecs; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string Inv = "";
                        // The first checked row sets the customer, transport and id that every
                        // later checked row is compared against.
                        if (SelRecs == 0)
                        {
                            SelectCust = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            SelectedTransport = dataGridView1["IM_Transport", i].Value.ToString();
                            SelectedId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                        if (SelectCust != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else if (SelectedTransport != dataGridView1["IM_Transport", i].Value.ToString())
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            Inv = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            if (Inv.Contains('-'))
                            {
                                int startIndex = Inv.IndexOf('-');
                                Inv = Inv.Substring(startIndex + 1, Inv.Length - (startIndex + 1));
                            }
                            SelectedLr = SelectedLr + Inv + ",";
                        }
                        SelRecs++;
                    }
                }

                // Removes the trailing comma from the list of numbers.
                if (strLRInvoices != "")
                {
                    SelectedLr = SelectedLr.Substring(0, SelectedLr.Length - 1);
                }
                // The report table is cleared before the insert, so the report shows only this
                // batch. Items[0] passes Program.oGlobal.MacId as the first report parameter.
                int temp = ObjChallanPDL.Delete_rpt_invoice(0);
                temp = ObjChallanPDL.Insert_SingleData_In_RptInvoice(SelectedId, SelectedLr,intCountSelRecs,Flag);

                string FullPath = "";
                rptViewerCustomer Rpt = new rptViewerCustomer();
                Rpt.ReportName = "TransportChallan.rpt";
                FullPath = "TransportChallan.rpt";
                Rpt.ReportPath = Program.oGlobal.RptPath;
                Rpt.ParameterFieldCount = 3;
                string[] Items = new string[10];
                Items[0] = Program.oGlobal.MacId.ToString();
                // With Print Preview unchecked, the report goes straight to the printer. Otherwise
                // the viewer opens with the same parameter.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(FullPath, Program.oGlobal.RptPath, 3, Items);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Rpt.item[0] = Program.oGlobal.MacId.ToString();
                    Rpt.Show();
                }

                //Undo Checked
                int intCountAllRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < intCountAllRecs; i++)
                {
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
        #endregion

        #region Filter_Click

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstFilter_ShowList

        /// <summary>
        /// Runs before the account list pops up. It places the list at fixed offsets from gbWork
        /// and picks the account group from cmbFilter: Supplier uses GrpSupplier and Supp Agent
        /// uses GrpSupplierAgent. Any other text keeps the previous GrpNo.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 465;
                alstFilter.Y_Axis = gbWork.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Supp Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplierAgent.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region alstFilter_SelIndexChanged

        /// <summary>
        /// Picking an account in alstFilter changes SelId, which the reload sends as CustId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the checkbox column to 1 or 0 on every row except the bottom totals row. It is
        /// wired to Click, so code that sets chkSelectAll.Checked (as several handlers do) does not
        /// run it.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int TotalRecs = dataGridView1.Rows.Count;
                    for (int i = 0; i < TotalRecs - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int TotalRecs = dataGridView1.Rows.Count;
                    for (int i = 0; i < TotalRecs - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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
        #endregion
        #region txtTransport_KeyDown
        /// <summary>
        /// Any key in the Transport box opens the modal keyword picker for group 12. A letter key
        /// (key values 65 to 90) is passed in as the picker's starting text, and Enter is passed on
        /// as EnterKeyPressed.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Name = txtTransport.Text.ToString();
                AmisysItem SelItem;

                frmList Obj = new frmList();

                Obj.strKeyCode = "Transport";
                Obj.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Obj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> LstGroup = new List<Keyword>();

                LstGroup = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstitem = new List<AmisysItem>();
                for (int i = 0; i < LstGroup.Count; i++)
                {
                    lstitem.Add(new AmisysItem(LstGroup[i].KeyValue__Z_KeyValue, LstGroup[i].GrpNo__Z_GrpNo));
                }

                Obj.Myitems = lstitem;
                Obj.X_Axis = this.txtTransport.Location.X + 135;
                Obj.Y_Axis = this.txtTransport.Location.Y;
                Obj.W_Width = 320;
                Obj.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    Obj.EnterKeyPressed = true;
                else
                    Obj.EnterKeyPressed = false;

                Obj.ShowDialog();
                SelItem = Obj.SelItem;
                // Setting the text raises txtTransport_TextChanged, which reloads the grid with
                // the chosen transport.
                txtTransport.Text = SelItem.Text;
                // A Tab is sent so focus leaves the box. Otherwise the next key in it would open
                // the picker again.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on for this form, so Enter from any control reaches this handler and
        /// reloads the grid with the current filter.
        /// </summary>
        private void frmChallanSupplierWiseItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnInvoiceList1_Click
        /// <summary>
        /// Prints the challan list report for the checked rows. The report table is cleared, filled
        /// from the comma list with the address flag, and PChallanListNew.rpt is printed or
        /// previewed. A null CurrentRow throws at selRow.Index and goes to the catch.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalRecs = dataGridView1.Rows.Count;
                
                string strSelectedIds = "";
                List<long> ids = new List<long>();

                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;
                // This local hides the field of the same name, so the field is not changed here.
                string strInvoicesList = "";
                int intSelCount = 0;
                strInvoicesList = Get_Selected_Invoices(ref intSelCount);
                if (intSelCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int temp = ObjChallanPDL.Delete_rpt_invoice(0);
                Char Flag = 'Y';
                if (OptWithAddress.Checked)
                {
                    Flag = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    Flag = 'N';
                }
                temp = ObjChallanPDL.Insert_Data_In_RptInvoice(strInvoicesList, Flag);
                string FullPath = "";
                rptViewerCustomer Rpt = new rptViewerCustomer();
                Rpt.ReportName = "PChallanListNew.rpt";
                FullPath = "PChallanListNew.rpt";
                Rpt.ReportPath = Program.oGlobal.RptPath;
                Rpt.ParameterFieldCount = 3;
                string[] Items = new string[10];
                Items[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(FullPath, Program.oGlobal.RptPath, 3, Items);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Rpt.item[0] = Program.oGlobal.MacId.ToString();
                    Rpt.Show();
                }

                //Undo Checked
                int All = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < All; i++)
                {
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


        #region cmbSales_SelectedIndexChanged
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Like the other combo handlers, this reloads only after setup has set FilterFlag
                // to "T".
                if (FilterFlag== "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbPaidType_SelectedIndexChanged
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtCity_TextChanged
        /// <summary>
        /// Every text change starts a full read, including the one made when the City picker writes
        /// its choice.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtCity_KeyDown
        /// <summary>
        /// Works like the Transport picker but uses keyword group 2 and a fixed position. Enter is
        /// not passed on to the picker here.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList Obj = new frmList();
                Obj.strKeyCode = "City";
                Obj.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Obj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> LstGroup = new List<Keyword>();
                LstGroup = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> lstitem = new List<AmisysItem>();
                for (int i = 0; i < LstGroup.Count; i++)
                {
                    lstitem.Add(new AmisysItem(LstGroup[i].KeyValue__Z_KeyValue, LstGroup[i].GrpNo__Z_GrpNo));
                }

                Obj.Myitems = lstitem;
                Obj.X_Axis = 220;
                Obj.Y_Axis = 60;
                Obj.W_Width = 300;
                Obj.H_Height = 350;
                Obj.ShowDialog();
                SelItem = Obj.SelItem;
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region Read_InvoiceData_ToPrint

        /// <summary>
        /// Fills the report table from each checked, visible note and prints a report chosen by
        /// PrintFlag: "Challan" uses ChallanDouble.rpt, "Transport" uses Transport.rpt, and
        /// "Packing Slip" uses ChallanNew.rpt. "Invoice", or any other value, uses the report named
        /// by the selected invoice type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int All = dataGridView1.Rows.Count;
                string OriGinalRpt = "";
                string pageOrLine = "";
                List<long> ids = new List<long>();

                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;
                for (int i = 0; i < All; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ids.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }

                int selectedCount = ids.Count;

                if (selectedCount == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared before any check below can return.
                int temp = ObjChallanPDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice StaticInv = new ABM6_Invoice.Defination.Invoice();

                char Flag = 'T';


                // Unlike Fill_InvoiceType, which reads the SalesInvoiceList section, this reads
                // InvTypeOption from the DBPurchaseChallanItemsList section.
                OriGinalRpt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanItemsList", "InvTypeOption", "");

                #region Fill Invoice Type
                if (PrintFlag == "Invoice")
                {
                    if (OriGinalRpt.ToString() == "T")
                    {
                        // pageOrLine is still empty at this point, so only an empty Originaldup
                        // ends the print here.
                        if (Originaldup == "" && pageOrLine == "")
                        {
                            return;
                        }

                    }
                    else
                    {
                        // The selected invoice type gives the copy label (Text) and, with ".rpt"
                        // added, the report file (Text2). For "Original,InvA" that is "Original"
                        // and "InvA.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        pageOrLine = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                #endregion

                for (int i = 0; i < selectedCount; i++)
                {

                    string Rate = "";
                    long ParentId = long.Parse(ids[i].ToString());
                    // A Challan or Packing Slip printed without the With Rate box sends Rate
                    // "False". Every other case sends an empty Rate.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            Rate = "False";
                        }
                    }

                    if (OptWithAddress.Checked)
                    {
                        Flag = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        Flag = 'N';
                    }

                    // One insert per selected note, each with the same copy label, rate setting,
                    // print kind and address flag.
                    ObjChallanPDL.InsertData_FromChallan_ToRptInvoice(ParentId, Originaldup, Rate, PrintFlag, Flag);
                }

                if (selectedCount == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (selectedCount != 0)
                {
                    rptViewerCustomer LocalReport = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        LocalReport.ReportName = "ChallanDouble.rpt";
                        pageOrLine = "ChallanDouble.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        LocalReport.ReportName = "Transport.rpt";
                        pageOrLine = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        LocalReport.ReportName = "ChallanNew.rpt";
                        pageOrLine = "ChallanNew.rpt";
                    }
                    else
                    {
                        LocalReport.ReportName = pageOrLine.ToString();
                    }

                    LocalReport.ReportPath = Program.oGlobal.RptPath;
                    LocalReport.ParameterFieldCount = 3;
                    string[] Items = new string[10];
                    Items[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        // The report file name decided above is what gets printed directly. The
                        // viewer receives only ReportName and MacId.
                        rptViewerCustomer.MyDirect_PrintToPrinter(pageOrLine, Program.oGlobal.RptPath, 3, Items);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        LocalReport.item[0] = Program.oGlobal.MacId.ToString();
                        LocalReport.Show();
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
        #endregion
        #region KeyPress Validation

        /// <summary>
        /// Lets through digits, backspace (character 8) and a decimal point, but only while the box
        /// has no point yet. For example, in "12." a second "." is rejected. Only typed keys pass
        /// through here, not pasted text.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        #endregion
        #endregion
        #region txtTransport_TextChanged
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Each text change in Transport, including the picker's write, reloads the grid.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion

        #region Direct Invoice Generate
        /// <summary>
        /// Opens a new purchase built from the checked notes. Each one must be not yet cleared and
        /// belong to the same IM_CustId. DirectFlag is set first, so even when a check below
        /// returns early, the next activation reloads the whole list.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intCountSelRecs = 0;
                DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intCountSelRecs);
                
                int TotalRecs = dataGridView1.Rows.Count;
                int intSelRecs = 0;
                long SelectCust = 0;
                for (int i = 0; i < TotalRecs; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string Clear = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (Clear == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (intSelRecs == 0)
                        {
                            SelectCust = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (SelectCust != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        // intRow is set to -1 so the Activated branch that refreshes one note is
                        // skipped and the DirectFlag branch reloads everything.
                        intRow = -1;
                        intSelRecs++;
                    }
                }

                // The count comes from Get_Selected_Invoices, which already skipped hidden rows.
                // With no rows checked, the loop above runs no checks and this message is shown.
                if (intCountSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The purchase form receives the comma list and the count, and is filled from the
                // challans after Show so its own Load runs first.
                ABM_6.Forms.InvoiceP.frmPurchaseNew InvForm = new ABM_6.Forms.InvoiceP.frmPurchaseNew();
                InvForm.SaveFlag = "New"; InvForm.Flag = "N";
                InvForm.strChallanId = strInvoicesList;
                InvForm.SelectedChallanNo = intCountSelRecs;
                InvForm.DirectFlag = "T";
                InvForm.MdiParent = this.MdiParent;
                InvForm.Show();
                InvForm.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region View Function
        /// <summary>
        /// Uses the same selection rules as edit but none of its guards, so rows from other years,
        /// received rows and cleared rows can all be viewed. GvId stays set, so returning from the
        /// view refreshes that note.
        /// </summary>
        private void BtnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    {
                        return;
                    }
                }

                frmPurchaseChallanGSTNew InvForm = new frmPurchaseChallanGSTNew();
                InvForm.SaveFlag = "View"; InvForm.Flag = "N"; InvForm.GvId = Convert.ToInt64(GvId.ToString());
                InvForm.MdiParent = this.MdiParent;
                InvForm.Show();

                InvForm.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    // Update Supplier
        private void btnSupp_Click(object sender, EventArgs e)
        {
            // Uses the same selection rules as edit, then refuses cleared notes. The supplier
            // dialog is modal, so Update_FillGV runs right after it closes and re-reads this
            // note's rows with the new supplier.
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    {
                        return;
                    }
                }
                
                string Clear = dataGridView1["IM_Cleared", intRow].Value.ToString();
                if (Clear == "T")
                {
                    LogMessage = "Sorry...  you can not change supplier Name for this challan";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                frmPchallanSupp Obj = new frmPchallanSupp();
                Obj.ItemId = GvId;
                // The supplier id, name and supplier reference number are read from the chosen row
                // and passed in for the dialog to start from.
                Obj.SuppId = Convert.ToInt32(dataGridView1["IM_CustId", intRow].Value.ToString());
                Obj.SuppName = dataGridView1["CustName", intRow].Value.ToString();
                Obj.InvNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                Obj.ShowDialog();
                Update_FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region txtInvoiceNo_KeyPress
        /// <summary>
        /// Lets the entry-number box hold digits, backspace and a single hyphen. For example,
        /// "12-20" can be typed, but a second "-" is rejected. That keeps the text in the forms
        /// Fill_InviceGridView parses as a number or a range.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        #endregion
        #endregion
        #region SearchKeys
        #region SerchLeave
        /// <summary>
        /// Restores the default text in the Search Text Box and the full grid view when it is left empty
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder is the exact text txtSerch_TextChanged ignores, so writing it
                // here does not start a search. The grid is then rebound to all of dt.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SearchText_Change

        /// <summary>
        /// <Remarks> This procedure search string in grid view </Remarks>
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the placeholder is passed to AmiGridView.Serch_New with the
            // grid, the box and dt.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Shows the saved picture for the entered row, if one exists, and makes only the checkbox
        /// column of data rows editable. The picture path ItemImagesPath + CmpCode +
        /// \PurchaseChallan\ + IM_Id + \ + IT_SrNo + ".jpeg" matches the folder and file
        /// Save_ImagesFromChallan writes. The saved file ends in ".Jpeg", which a case-insensitive
        /// Windows file system treats as the same name.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                panel1.Visible = false;
                // With a single row, only the totals row is present, so there is no picture to
                // look up.
                if (dataGridView1.Rows.Count == 1) { return; }
                if (dataGridView1["IM_Id", e.RowIndex].Value != null && dataGridView1["IM_Id", e.RowIndex].Value.ToString() != "")
                {
                    try
                    {
                        string Address = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode + @"\PurchaseChallan\" + dataGridView1["IM_Id", e.RowIndex].Value.ToString() + @"\";
                        Address = Address + dataGridView1["IT_SrNo", e.RowIndex].Value.ToString() + ".jpeg";

                        if (System.IO.File.Exists(Address))
                        {
                            // Image.FromFile keeps the file locked while the image exists. Drawing
                            // it into a new bitmap and disposing the original in the finally block
                            // releases the file, so the camera save can overwrite it later.
                            Image img = Image.FromFile(Address);
                            try
                            {
                                Bitmap newImage = new Bitmap(img.Width, img.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                using (Graphics gr = Graphics.FromImage(newImage))
                                {
                                    gr.DrawImage(img, 0, 0);
                                }
                                // The previous picture is disposed only after the new one is in
                                // place, so the PictureBox never paints a disposed image.
                                Image oldImage = this.pictureBox2.Image;
                                this.pictureBox2.Image = newImage;
                                if (oldImage != null)
                                {
                                    oldImage.Dispose();
                                }
                                panel1.Visible = true;
                                pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
                            }
                            catch (Exception ex1)
                            {
                                this.pictureBox2.Image = null;
                                panel1.Visible = false;
                            }
                            finally
                            {
                                img.Dispose();
                            }
                        }
                        else
                        {
                            this.pictureBox2.Image = null;
                            panel1.Visible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                DataGridViewCell currentcell = dataGridView1.CurrentCell;
                int totalrow = dataGridView1.Rows.Count;
                int column = currentcell.ColumnIndex;
                int row = currentcell.RowIndex;

                // The designer makes the grid read-only. Turning that off only in column 0 of
                // non-total rows lets the checkboxes be ticked while every other cell stays
                // read-only.
                if (column == 0 && row != totalrow - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #region cmbUser_SelectedIndexChanged

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region dataGridView1_DoubleClick

        /// <summary>
        /// Opens the transaction dialog for the current row's note, with
        /// purchasechallan_transaction as the table. The totals row has no IM_Id, so
        /// double-clicking it does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Forms.Invoice.frmTranaction Obj = new Forms.Invoice.frmTranaction();
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                int idx = selRow.Index;
                if (dataGridView1["IM_Id", idx].Value != null && dataGridView1["IM_Id", idx].Value.ToString() != "")
                {
                    long InvId = Convert.ToInt64(dataGridView1["IM_Id", idx].Value.ToString());
                    Obj.Id = InvId;

                    Obj.InvoiceNum = dataGridView1["IM_InvoiceNo", idx].Value.ToString();
                    Obj.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", idx].Value.ToString());
                    Obj.AccName = dataGridView1["CustName", idx].Value.ToString();
                    Obj.Amt = dataGridView1["IM_BillAmt", idx].Value.ToString();
                    Obj.TableName = "purchasechallan_transaction";
                    Obj.SectionName = "PurchaseChallanTransactionList";
                    Obj.StartPosition = FormStartPosition.CenterParent;
                    Obj.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// No try block here, so errors go to btnPrint_Click_1's catch. Checked, visible rows above
        /// the totals row form the id list. The report is chosen by cmbPrintList: Challan uses
        /// rptPurchaseChallan with a delivery-challan title, Transport uses rptTransportCopy, and
        /// any other choice keeps rptPurchaseChallan with its purchase-challan title.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int TotalRecs = dataGridView1.Rows.Count - 1;
            int SelRecs = 0;
            List<long> ids = new List<long>();
            string strSelChallans = "";

            for (int i = 0; i < TotalRecs; i++)
            {
                long Id = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strSelChallans = strSelChallans + Id.ToString() + ",";
                        SelRecs++;
                    }
                }
            }

            if (SelRecs == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // At least one id was added, so a trailing comma is present to remove.
            strSelChallans = strSelChallans.Substring(0, strSelChallans.Length - 1);

            string strIncludeFooter = "N";

            if (OptWithAddress.Checked)
            {
                strIncludeFooter = "Y";
            }
            else
            {
                strIncludeFooter = "N";
            }
            string strName = "P U R C H A S E  C H A L L A N";

            rptViewer rptObj = new rptViewer();
            rptObj.ReportName = "rptPurchaseChallan.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                strName = "D E L I V E R Y  C H A L L A N";
                rptObj.ReportName = "rptPurchaseChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Transport")
            {
                rptObj.ReportName = "rptTransportCopy.Rpt";
                strName = "T R A N S P O R T  S L I P";
            }

            rptObj.ReportPath = Program.oGlobal.RptPath;

            // With Print Preview unchecked, DirectPrint is set to "T". Either way rptViewer.Show
            // is called with the same parameters.
            if (chkPrintPreview.Checked == false)
            {
                rptObj.DirectPrint = "T";
            }

            // MaxCounter1 from the INI file, "10" when absent, is passed as the DMFactor parameter
            // without being parsed here.
            string strMaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanItemsList", "MaxCounter1", "10");
            List<AmisysItem> lstPara = new List<AmisysItem>();
            lstPara.Add(new AmisysItem("HeaderVisible", 0, strIncludeFooter, 0));
            lstPara.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstPara.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
            lstPara.Add(new AmisysItem("Header", 0, strName, 0));
            lstPara.Add(new AmisysItem("strIds1", 0, strSelChallans, 0));

            rptObj.ParameterList = lstPara;

            rptObj.Show();
        }

        /// <summary>
        /// Both the hidden Print button and the context-menu Print run this. cmbPrintList decides
        /// the output: Challan goes to the double challan print, Transport to btnTransport_Click,
        /// and anything else, in practice ChallanList, to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Challan")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "Transport")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// These three texts are the values the print dispatch compares against, and the first one,
        /// Challan, is the default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("ChallanList");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the combo handlers, this reload does not check FilterFlag.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids shared on oGlobal. It also puts a
        /// fresh instance into Program.frmZChallanSupplierWiseitems, because a closed modeless form
        /// is disposed and cannot be shown again.
        /// </summary>
        private void frmChallanSupplierWiseItems_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallanSupplierWiseitems = new frmChallanSupplierWiseItems();
        }

        /// <summary>
        /// Skips the totals row and, unlike the string overload, does not check visibility. It
        /// writes each checked row's id into intID and its index into intRow, and returns as soon
        /// as a second checked row is found. For example, with rows 3 and 7 checked, intSelRecs is
        /// 2 and intID and intRow come from row 7, and callers then refuse the action.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int TotalRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < TotalRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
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
        #region btnGSTInvoice_Click
        /// <summary>
        /// Works like Generate Purchase, with the same cleared and same-customer checks, but opens
        /// the GST dress purchase form. PurchaseInvoiceEntryFlag from the INI file, "F" when
        /// absent, is passed as its EntryNumberFlag.
        /// </summary>
        private void btnGSTInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intCountSelRecs = 0;
                DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intCountSelRecs);
              
                int TotalRecs = dataGridView1.Rows.Count;
                int intSelRecs = 0;
                long SelectCust = 0;
                for (int i = 0; i < TotalRecs; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string Clear = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (Clear == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (intSelRecs == 0)
                        {
                            SelectCust = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (SelectCust != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        intRow = -1;
                        intSelRecs++;
                    }
                }

                if (intCountSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Forms.GPurchase.frmGPurchaseDressNew InvForm = new ABM_6.Forms.GPurchase.frmGPurchaseDressNew();
                InvForm.SaveFlag = "New"; InvForm.Flag = "N";
                InvForm.strChallanId = strInvoicesList;
                InvForm.SelectedChallanNo = intCountSelRecs;
                InvForm.DirectFlag = "T";
                InvForm.MdiParent = this.MdiParent;
                InvForm.EntryNumberFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanItemsList", "PurchaseInvoiceEntryFlag", "F");
                InvForm.Show();
                InvForm.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnManualClear_Click

        /// <summary>
        /// Opens the manual clear dialog for the current row's note, then refreshes that note's
        /// rows and clears GvId and intRow. The refresh also runs when the row has no IM_Id and the
        /// dialog was not shown, in which case it uses whatever GvId already held.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                Forms.Invoice.frmManualClear Obj = new Forms.Invoice.frmManualClear();
                intRow = dataGridView1.CurrentRow.Index;
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    Obj.Id = GvId;
                    Obj.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Obj.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    Obj.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    Obj.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    Obj.StartPosition = FormStartPosition.CenterParent;
                    Obj.ShowDialog();
                }

                Update_FillGV();

                GvId = 0; intRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Print_InvoiceListNew
        /// <summary>
        /// Splits the checked, visible rows by whether the cell in column 5 reads "reference". Only
        /// the other rows are sent to rptPurchaseChallanStatus.rpt, with the address flag, the
        /// current year and a From/To header. Checkboxes are cleared whether or not a report
        /// opened.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIdsReference = "";
                DateTime sdate = amPeriod.FromDate;
                DateTime edate = amPeriod.ToDate;

                int TotalRecs = dataGridView1.Rows.Count - 1;
                int SelRecsChallanWise = 0;
                int SelRecsWithOutChallanWise = 0;

                // Each array has one slot per row above the totals row, so there is room for every
                // data row.
                long[] ChallanWizeInvoice = new long[TotalRecs];
                long[] WithOutChallanWizeInvoice = new long[TotalRecs];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 is found by position, not by name, so a change to the
                            // column order in the grid layout changes which rows count as
                            // "reference".
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIdsReference = strIdsReference + Id.ToString() + ",";
                                WithOutChallanWizeInvoice[SelRecsWithOutChallanWise] = Id;
                                SelRecsWithOutChallanWise++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                ChallanWizeInvoice[SelRecsChallanWise] = Id;
                                SelRecsChallanWise++;
                            }
                        }

                    }
                }

                if (SelRecsChallanWise <= 0 && SelRecsWithOutChallanWise <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                if (strIdsReference.Length > 0)
                {
                    strIdsReference = strIdsReference.Substring(0, strIdsReference.Length - 1);
                }

                string strIncludeFooter = "Y";

                if (OptWithAddress.Checked)
                {
                    strIncludeFooter = "Y";
                }
                else
                {
                    strIncludeFooter = "N";
                }

                string FullPath = "";
                FullPath = "rptPurchaseChallanStatus.rpt";

                // ToShortDateString follows the current culture's short date format.
                string Print = "From :  " + sdate.ToShortDateString() + "   To :  " + edate.ToShortDateString();
                rptViewer LocalReport = new rptViewer();

                List<AmisysItem> lstPara = new List<AmisysItem>();
                if (strIds.Length > 0)
                {
                    LocalReport.ReportName = FullPath;
                    LocalReport.ReportPath = Program.oGlobal.RptPath;
                    lstPara.Add(new AmisysItem("HeaderVisible", 0, strIncludeFooter, 0));
                    lstPara.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstPara.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstPara.Add(new AmisysItem("Header", 0, Print, 0));
                    LocalReport.ParameterList = lstPara;
                    LocalReport.Show();
                }

                //Undo Checked
                int All = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < All; i++)
                {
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
        #endregion
        #region cmbStatus_SelectedIndexChanged

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only after setup has set FilterFlag to "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        #region Stock Transfer
        /// <summary>
        /// No try block here. Checked, visible notes are passed as one comma list to
        /// PurchaseChallan_ToStockMaster. DirectFlag is set so the next activation reloads the
        /// whole list. The local strInvoicesList hides the field.
        /// </summary>
        private void btnStockTransfer_Click(object sender, EventArgs e)
        {
            int intCountSelRecs = 0;
            DirectFlag = "T";

          string   strInvoicesList = Get_Selected_Invoices(ref intCountSelRecs);
                if (intCountSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ObjChallanPDL.PurchaseChallan_ToStockMaster(strInvoicesList);
                MessageBox.Show("Done");
        }
#endregion
        #region cmbCategory_SelectedIndexChanged

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Reloads only after setup has set FilterFlag to "T". The first category row,
            // "---ALL---", clears the category filter.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }

        }
        #endregion

        #region Update Supplier WiseItem Rate
        /// <summary>
        /// Opens the item update dialog for the current row's IT_ItemId. The totals row has no
        /// value there, so it returns. The grid is not re-read after the dialog closes.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e) //Update Item Rate
        {
            try
            {
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;

                if (dataGridView1["IT_ItemId", intRow].Value == null)
                {
                    return;
                }

                long ItemId = Convert.ToInt64(dataGridView1["IT_ItemId", selRow.Index].Value.ToString());

                Forms.Process.frmUpdateItem ObjModule = new Forms.Process.frmUpdateItem();
                ObjModule.ItemId = ItemId;
                ObjModule.ShowDialog();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Only runs when CameraFlag is "T". Any running camera is stopped before a new WebCam is
        /// bound to imgVideo and started, so two capture sessions never run at once.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (Program.oGlobal.CameraFlag == "T")
            {
                if (webcam != null)
                {
                    webcam.Stop();
                }
                webcam = new ABM6_Invoice.WebCam();
                webcam.InitializeWebCam(ref imgVideo);
                webcam.Start();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (webcam != null)
            {
                webcam.Stop();
            }
           
        }

        /// <summary>
        /// Copies the current video frame into the capture box, or the NoPreview image when there
        /// is no frame. btnSave_Click saves whatever is in this box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (imgVideo.Image != null)
            {
                pictureBox1.Image = imgVideo.Image;
            }
            else { pictureBox1.Image = Resources.NoPreview; }
        }

        /// <summary>
        /// Saves the captured picture for the current row. IM_Id and IT_SrNo must both be present,
        /// so the totals row or a row without a serial number is refused with a prompt.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (pictureBox1.Image != null)
                {
                    Image img_Obj = pictureBox1.Image;
                    
                    string TId = "";
                    string SrNo = "";

                    if (dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value != null && dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString() != "")
                    {
                        TId = dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString();
                    }

                    if (dataGridView1["IT_SrNo", dataGridView1.CurrentRow.Index].Value != null && dataGridView1["IT_SrNo", dataGridView1.CurrentRow.Index].Value.ToString() != "")
                    {
                        SrNo = dataGridView1["IT_SrNo", dataGridView1.CurrentRow.Index].Value.ToString();
                    }

                    if (TId != "" && SrNo != "")
                    {
                        Save_ImagesFromChallan(TId, SrNo,img_Obj);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Record ");
                        button1.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("Please Capture Image ");
                    button1.Focus();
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
        /// Writes the picture as a JPEG named after the serial number, in a folder named after the
        /// note id, creating the folder if needed. FileMode.Create overwrites an earlier picture
        /// for the same row. Errors are shown with the target path and not written to the log.
        /// </summary>
        public void Save_ImagesFromChallan(string TId,string SrNo, Image ObjImage)
        {
            String IDPath = "", DocName = "";
            try
            {
                IDPath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode + @"\PurchaseChallan\" + TId.ToString() + @"\";
                if (!System.IO.Directory.Exists(IDPath))
                {
                    System.IO.Directory.CreateDirectory(IDPath);
                }
                DocName = IDPath + SrNo + ".Jpeg";
                using (System.IO.FileStream fs = new System.IO.FileStream(DocName, System.IO.FileMode.Create))
                {
                    ObjImage.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                    fs.Close();
                }
                MessageBox.Show("Update Successfully");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + System.Environment.NewLine + " File Path:" + DocName);
                return;
            }

        }
    }
}
