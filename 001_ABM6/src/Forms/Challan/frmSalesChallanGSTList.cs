/*
 * A list screen for sales challans: on activation it fills its filter controls from the company
 * INI file and from fixed items, builds a Weldano.InvoiceFilter from those controls, and has
 * ObjChallanDL fill a DataTable that is bound to dataGridView1. Set_Color_CalculateTotal then
 * colours the rows and writes totals into the grid's trailing row. Actions act on checked rows in
 * column 0 or on the current row. GvId, intRow and DirectFlag carry state from an action to the
 * next Activated event, which either refreshes one row, reloads the list, or resets the whole
 * form.
 */
using ABM_6.Forms.Invoice;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Challan.DataLayer;
using ClassLibrary1;
using SyncModels;
namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTList : Form
    {
        #region Global Declaration & Functions
        /// <summary>
        /// Set to "T" by btndirectInvoice_Click and btnGSTInvoice_Click before they open another
        /// form. The next Activated call sees "T", reloads the grid with the filters still in the
        /// controls instead of resetting them, and puts the flag back to "F".
        /// </summary>
        public String DirectFlag = "F";
        /// <summary>
        /// The one data-layer object behind every list read, delete and report-table fill on this
        /// form. It is built during field initialisation, so it takes whatever Program.MyCmp2 and
        /// Program.oGlobal hold when the form is constructed.
        /// </summary>
        private ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the record an action works on. The selection helpers and the action handlers
        /// set it. A value above 0 together with intRow &gt;= 0 makes Activated refresh just that
        /// row. Set_Color_CalculateTotal resets it to 0 after each bind.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid row index paired with GvId. A value of -1 means there is no row to return to.
        /// Set_Color_CalculateTotal moves the current cell back to this row when GvId is above 0,
        /// then sets it to -1. btndirectInvoice_Click and btnGSTInvoice_Click set it to -1, so
        /// Activated does not take the single-row path afterwards.
        /// </summary>
        public Int32 intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy label passed with each record to InsertData_FromChallan_ToRptInvoice.
        /// Read_InvoiceData_ToPrintNew takes it from the selected cmbInvoiceType item, or sets it
        /// to "Original" for print flags other than "Invoice". Otherwise it keeps whatever value it
        /// already has.
        /// </summary>
        public string Originaldup;
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Written by Fill_InviceGridView with the period bounds formatted as yyyy-MM-dd,
        /// independent of culture.
        /// </summary>
        public string strSDate;
        public string strEDate;
        // ---for grid view----
        DataTable dt;

        /// <summary>
        /// Comma-separated IM_Id values of the checked, visible rows, built when a purchase or GST
        /// invoice is generated and handed to the new form as strChallanId. A full reset in
        /// Activated sets it back to empty.
        /// </summary>
        string strInvoicesList = "";

        /// <summary>
        /// Rebuilt from scratch by every Fill_InviceGridView call. Update_FillGV reuses the last
        /// instance with EditId set. Because the next full load creates a new filter, that EditId
        /// does not carry over, but it does mean a full load must have run before any single-row
        /// refresh.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter;
        /// <summary>
        /// "F" while Activated repopulates the combos, so the SelectedIndexChanged handlers of
        /// cmbPaidType, CmbUser and cmbStatus do not reload the grid once per item change. Set to
        /// "T" once setup ends. The text-box handlers, alstFilter and chkshowLastyer reload without
        /// checking it.
        /// </summary>
        public string FilterFlag = "F";
        #endregion
        #region Contructor
        /// <summary>
        /// Only builds the controls. Columns, combo items, period and data are all loaded by
        /// Activated.
        /// </summary>
        public frmSalesChallanGSTList()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Related Developer written code
        /// <summary>
        /// Applies the theme and user rights. Activated repeats both calls, so they run again every
        /// time the form regains focus, not just on first load.
        /// </summary>
        private void frmSalesChallanGSTList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Failures are reported rather than rethrown. The message is built as "Err ~ form
                // ~ method() : message Source : source", shown in a box and written to the
                // exception log. The same pattern recurs in every method below that has a try
                // block, so an error ends only the handler it happens in.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI. "T" checks the
        /// box and "F" clears it. Any other value, including the empty default, leaves the box as
        /// it was, which on first load is the designer state, unchecked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strpp = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strpp == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strpp == "F")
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
        /// Handles three cases in order. A pending single-record change (GvId &gt; 0 and intRow
        /// &gt;= 0) refreshes one row. DirectFlag "T" reloads the full list. Otherwise the whole
        /// form is reset. Each of the first two returns early, so the reset only runs when nothing
        /// is pending.
        /// </summary>
        private void frmSalesChallanGSTList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Taken after Edit, View or a supplier update has left GvId and intRow set.
                // Update_FillGV re-reads only that record with the last filter. Both fields are
                // cleared afterwards, so the next activation does not refresh the same row again.
                if (GvId > 0 && intRow >= 0)
                {
                    Update_FillGV();
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                // Taken after a purchase or GST invoice was opened from checked challans. The grid
                // is reloaded from the controls as they stand, keeping the user's filters. The
                // flag goes back to "F" so a later activation performs a normal reset.
                if (DirectFlag == "T")
                {
                    Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    DirectFlag = "F";
                    return;
                }
                // Start of the full reset. FilterFlag stays "F" until every combo is filled, so
                // setting their Text does not start a query each time.
                FilterFlag = "F";
                // Columns are rebuilt before any data is bound, because FillGV binds with
                // AutoGenerateColumns off and relies on the configured column names such as IM_Id,
                // IM_Cleared and IM_Year.
                AddColumns();
                cmbFilter.Items.Clear();
                // The two entries are matched as text in alstFilter_ShowList to choose account
                // groups, and the chosen text is also sent to the data layer as FilterAccType.
                // Renaming them changes both behaviours.
                cmbFilter.Items.Add("Supplier");
                cmbFilter.Items.Add("Supp Agent");
                cmbFilter.Text = cmbFilter.Items[0].ToString();
                // With btnFilter as AcceptButton, Enter runs the filter. The form's own KeyPress
                // handler also reloads on Enter, because KeyPreview is on in the designer.
                AcceptButton = btnFilter;
                Fill_InvoiceType();
                With_Address_CheckBox();
                CancelButton = btnCancel;
                // Period "M" selects a month-wise period. Anything else, including the default
                // "D", builds a date-wise range from PeriodDays back to today. int.Parse throws on
                // a non-numeric PeriodDays value, which ends the reset at this point and reports
                // the error.
                String strDateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGChallanList", "Period", "D");
                int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGChallanList", "PeriodDays", "7"));
                if (strDateFlag == "M")
                {
                    amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                    amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string strMonth = DateTime.Now.Month.ToString();
                    string strYear = DateTime.Now.Year.ToString();
                    int intDate = DateTime.Now.Day;
                    string strDate;
                    // For example, with PeriodDays 7: on the 20th the range starts on the 13th,
                    // and on the 5th it starts on the 1st of the month. The strict comparison also
                    // sends the 7th itself to the 1st, so a day number of zero is never built.
                    if (intDate > intPeriodDays)
                    {
                        // The string is built as day/month/year and read back with that exact
                        // pattern, so it does not depend on the current culture.
                        strDate = (intDate - intPeriodDays) + "/" + strMonth + "/" + strYear;
                    }
                    else
                    {
                        strDate = "01/" + strMonth + "/" + strYear;
                    }

                    amPeriod.FromDate = DateTime.ParseExact(strDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // ToDate takes the current time of day, not midnight, and Fill_InviceGridView
                    // passes it on unchanged.
                    amPeriod.ToDate = DateTime.Now;
                }
                // These item texts are compared literally in Fill_InviceGridView. "Generated" maps
                // to Cleared 'T', "UnGenerated" to 'F', and the first item to 'A'. Editing the
                // wording breaks that mapping.
                cmbPaidType.Items.Clear();

                cmbPaidType.Items.Add("----All Bills----");
                cmbPaidType.Items.Add("Generated");
                cmbPaidType.Items.Add("UnGenerated");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                // Literal texts here too: "Cleared" becomes Status "T", "UnCleared" becomes "F",
                // and the first item becomes "A".
                cmbStatus.Items.Clear();

                cmbStatus.Items.Add("----All Bills----");
                cmbStatus.Items.Add("Cleared");
                cmbStatus.Items.Add("UnCleared");
                cmbStatus.Text = cmbStatus.Items[0].ToString();
                Fill_PrintPreview_CheckBox();
                // CmbUser must be filled before the first grid load. Fill_InviceGridView reads its
                // Text and casts SelectedItem when the text is not "User".
                Fill_ComboUser();
                Fill_ComboPrint();
                // The first query runs only after every control it reads has been filled, and
                // while FilterFlag is still "F".
                Fill_InviceGridView();
                strInvoicesList = "";
                // The context menu strip is a global object, so it is emptied before this form's
                // entries are added and then attached to the grid. The Update Supplier and
                // Generate Purchase entries are the only way to reach btnSupp_Click and
                // btndirectInvoice_Click, since the form has no buttons for them.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Supplier", ABM_6.Properties.Resources.Supplier, btnSupp_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Purchase", ABM_6.Properties.Resources.Purchase, btndirectInvoice_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, BtnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click_1);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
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
        /// Builds a new filter from the current control values, then calls FillGV. Every reload
        /// goes through here, so any new filter control has to be read in this method.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                string strInvNo;
                string strAccType = "";
                long intpartyId = 0;
                // These locals hide the SDate and EDate fields of the same name. Only strSDate and
                // strEDate are written back to the form.
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = EDate;
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // Start and end numbers default to "0". Input such as "120-135" becomes the range
                // 120 to 135, and "135-120" is swapped into the same range. "-50" gives 0 to 50.
                // "50-" leaves the end at 0, and the swap then makes it 0 to 50. Each bound is
                // converted through ObjChallanDL.GetInvoiceNumber. Text that is not digits makes
                // long.Parse throw, and the catch below reports it.
                String strStrartNo = "0";
                String strEndNo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    String strcheck = txtInvoiceNo.Text.ToString();
                    if (strcheck.Contains("-"))
                    {
                        int intlen = strcheck.Length; ;

                        int intDelIndex = strcheck.IndexOf("-");

                        if (intDelIndex > 0)
                            strStrartNo = strcheck.Substring(0, intDelIndex);
                        if (!(intlen == (intDelIndex + 1)))
                            strEndNo = strcheck.Substring(intDelIndex + 1);
                        String strtemp = "";
                        if (long.Parse(strStrartNo) > int.Parse(strEndNo))
                        {
                            strtemp = strStrartNo;
                            strStrartNo = strEndNo;
                            strEndNo = strtemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strStrartNo));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strEndNo));
                    }
                    else
                    {
                        // A single number is sent as both the start and the end, so the range
                        // covers just that number.
                        strStrartNo = txtInvoiceNo.Text;
                        strEndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strStrartNo));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strEndNo));
                    }
                }
                else
                {
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                strAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strAccType;
                ///////----Fill Party Name List-----/        
                intpartyId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = intpartyId;
                ObjInvoiceFilter.CustRefNo = txtPurcInvNo.Text.ToString();
                ObjInvoiceFilter.OrderNo = txtOrderNo.Text.ToString();
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // The Select All box is cleared on every reload, so it starts unchecked alongside
                // the newly bound rows.
                chkSelectAll.Checked = false;
                // The "User" placeholder that Fill_ComboUser puts first maps to UserId 0. Any
                // other text casts SelectedItem to AmisysItem and uses its Value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value; ;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                ObjInvoiceFilter.OrderNo = txtOrderNo.Text.ToString();
                // Cleared is a char and Status is a string. Both use 'T', 'F' and 'A' for yes, no
                // and all.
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
                FillGV();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Column layout comes from the DBSalesGChallanList section through
        /// AmiGridView.SetGridViewList. AutoGenerateColumns off keeps the bound DataTable from
        /// adding extra columns. AllowUserToAddRows on guarantees a trailing new row, and the whole
        /// form treats Rows.Count - 1 as the totals row: it is skipped by selection, painted with
        /// the last-row colours, and made read-only in CellEnter.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesGChallanList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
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
        /// Reads WithAddress from the SalesInvoiceList section. "T" selects With Address and "F"
        /// selects Without Address. Any other value keeps the designer default, With Address.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWA = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strWA.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strWA.ToString() == "F")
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


        /// <summary>
        /// When InvTypeOption is "T" the combo is hidden. Otherwise InvoiceTypeCount entries named
        /// InvoiceType0, InvoiceType1 and so on are read, each split at its first comma. For
        /// example, "Duplicate,rptDup" adds an item whose first argument is "Duplicate" and whose
        /// third is "rptDup". The array holds 10 entries. A missing count, an entry without a
        /// comma, or a count of zero throws, and the catch reports it.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string[] inv = new string[10];
                string itype;
                string invtype;
                string tempString;

                string strOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (strOption.ToString() == "T")
                {
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    cmbInvoiceType.Visible = true;
                    string strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    for (int i = 0; i < int.Parse(strCounter.ToString()); i++)
                    {
                        itype = "InvoiceType" + i.ToString();
                        inv[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", itype, "");
                        tempString = inv[i].Substring(0, inv[i].IndexOf(','));
                        // The length is the full entry minus the first part and the comma. For
                        // "Duplicate,rptDup" that is 16 - 9 - 1 = 6, giving "rptDup".
                        inv[i] = inv[i].Substring(inv[i].IndexOf(',') + 1, inv[i].Length - tempString.Length - 1);
                        invtype = inv[i];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(tempString, 0, inv[i], 0.0));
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

        /// <summary>
        /// Selection works in one of two modes, chosen by Program.oGlobal.CurrentRowFlag. With "T",
        /// exactly one row must be checked in column 0. Otherwise the current row is used, as long
        /// as it is not the trailing totals row. The chosen GvId and intRow stay set after the
        /// editor opens, so the next Activated refreshes just that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count, every checkbox is cleared, including the totals row,
                        // and the current cell goes back to the first column so the user can pick
                        // again.
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    if (((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Column 1 is painted LightYellow by Set_Color_CalculateTotal only when IM_Year
                // differs from Program.CurrentYear. Checking that colour here blocks edits to
                // other years' records without reading the year again.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Edit This Record.");
                    return;
                }
                string strBillType = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strBillType + "");

                // The editor is shown modelessly and filled only after Show, once SaveFlag, Flag
                // and GvId have been set.
                frmSalesChallanGSTNew objChallan = new frmSalesChallanGSTNew();
                objChallan.SaveFlag = "Edit";
                objChallan.Flag = "N";
                objChallan.GvId = Convert.ToInt64(GvId.ToString());
                objChallan.MdiParent = this.MdiParent;
                objChallan.Show();
                objChallan.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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


        /// <summary>
        /// Each load replaces dt with a new table filled by the data layer. Update_FillGV,
        /// DELETE_Function, the search handlers and the totals all work on this dt, so it must stay
        /// the table behind the grid.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dt = new DataTable();
                ObjChallanDL.ReadAll_GSTChallanList_dt(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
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
        /// Re-reads a single record by setting EditId on the last filter. If that read returns a
        /// row, the old row is replaced. If it returns none, the old row stays as it was. The table
        /// is then re-sorted and rebound. This method has no try block, so a missing matching row
        /// in dt surfaces in the caller's catch.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt_up = new DataTable();

            ObjInvoiceFilter.EditId = GvId;
            ObjChallanDL.ReadAll_GSTChallanList_dt(ref dt_up, ObjInvoiceFilter);

            if (dt_up.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int indx = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(indx);
                // ImportRow appends the fresh row at the end. That is why the table is sorted by
                // IM_date and then IM_InvoiceNo before rebinding.
                dt.ImportRow(dt_up.Rows[0]);
            }
            var dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable returns a new table, and dt is pointed at it so the field keeps matching the
            // grid's data source.
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Colours every data row and leaves the trailing row alone. IM_Cleared "T" turns the whole
        /// row LightGreen. A year other than Program.CurrentYear turns columns 0 and 1, IM_Id and
        /// IM_InvoiceNo LightYellow. Totals then go into the trailing row, and the current cell is
        /// restored from intRow. GvId and intRow are reset at the end, so a row is restored only
        /// once.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        if (dataGridView1["IM_Cleared", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // Sum over an empty table, or over a column holding only nulls, returns DBNull,
                // whose text is empty, so no total is written in that case. For example, bill
                // amounts of 100 and 250.5 put 350.5 into the trailing row. The sums cover every
                // row of dt, not just the rows visible in the grid.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                dataGridView1.Focus();
                // The trailing row always exists, because AllowUserToAddRows is on, so this index
                // is valid even when dt has no rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                
                // Used after an edit, view or supplier update, so the user lands back on the row
                // they acted on.
                if (intRow >= 0 && GvId > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, intRow];
                }
                intRow = -1;
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes GvId in the database first, then removes the same row from dt instead of
        /// querying again, re-sorts by date and invoice number, and rebinds. GvId is set to 0
        /// before Set_Color_CalculateTotal, so the index of the deleted row is not used to move the
        /// current cell.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId + "");
                ObjChallanDL.DeleteChallan(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int indx = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(indx);

                var dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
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

        /// <summary>
        /// Uses the same selection and year check as btnEdit_Click, then asks for confirmation with
        /// the invoice number shown. Only Yes reaches DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Int32 intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    if (((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Delete This Record.");
                    return;
                }
                string strBillType = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
               switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strBillType + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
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

        /// <summary>
        /// Walks every grid row and collects the IM_Id of rows that are both checked and visible.
        /// For example, checked rows with ids 12 and 40 give "12,40" and a count of 2. No selection
        /// gives "" and 0. On an exception it returns null, and the count holds whatever had been
        /// counted so far.
        /// </summary>
        public string Get_Selected_Invoices(ref Int32 intSelRecs)
        {
            try
            {
                int intRws = dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;
                for (int i = 0; i < intRws; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Every checked row must share the same IM_CustId and IM_Transport as the first one. The
        /// first row also supplies intId. Invoice numbers are cut after their first '-', so
        /// "GC-105" contributes "105". The list goes into the report table as a single row,
        /// TransportChallan.rpt is printed or previewed, and every checkbox is cleared.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string strIds = "";
                int intSelRecs = 0;
                strIds = Get_Selected_Invoices(ref intSelRecs);
                if (strIds == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                char Opt = 'Y';
                if (OptWithAddress.Checked)
                {
                    Opt = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    Opt = 'N';
                }
                int introws = dataGridView1.Rows.Count;
                int intCount = 0;
                long intCustId = 0;
                long intId = 0;
                string strInvChl = "";
                string strTransport = "";
                // This loop checks column 0 without looking at row visibility, while strIds and
                // intSelRecs come only from visible rows.
                for (int i = 0; i < introws; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        string strNum = "";
                        if (intCount == 0)
                        {
                            intCustId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            strTransport = dataGridView1["IM_Transport", i].Value.ToString();
                            intId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                        if (!(intCustId == Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString())))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (strTransport != dataGridView1["IM_Transport", i].Value.ToString())
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        strNum = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (strNum.Contains('-'))
                        {
                            int val1 = strNum.IndexOf('-');
                            // Keeps only what follows the first '-'. For "GC-105", val1 is 2 and
                            // the substring starts at index 3 with length 3.
                            strNum = strNum.Substring(val1 + 1, strNum.Length - (val1 + 1));
                        }

                        strInvChl = strInvChl + strNum + ",";
                        intCount++;
                    }

                }
                if (strIds != "")
                {
                    strInvChl = strInvChl.Substring(0, strInvChl.Length - 1);
                }

                // Delete_rpt_invoice(0) is called before each insert into the report data, as in
                // the other print paths, so the report sees only this selection.
                int values = ObjChallanDL.Delete_rpt_invoice(0);
                values = ObjChallanDL.Insert_SingleData_In_RptInvoice(intId, strInvChl, intSelRecs, Opt);

                string RptName = "";
                ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                obj1.ReportName = "TransportChallan.rpt";
                RptName = "TransportChallan.rpt";
                obj1.ReportPath = Program.oGlobal.RptPath;
                obj1.ParameterFieldCount = 3;
                String[] strS = new string[10];
                // The report receives the machine id as its only filled parameter, whether printed
                // directly or shown in preview through item[0].
                strS[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, strS);
                }
                else if (chkPrintPreview.Checked)
                {
                    obj1.item[0] = Program.oGlobal.MacId.ToString();
                    obj1.Show();
                }
                int intRws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRws; i++)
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

        /// <summary>
        /// Places the popup list relative to gbWork and chooses account groups from cmbFilter's
        /// text. "Supplier" uses GrpCustomer, and "Supp Agent" joins GrpAgent and GrpSupplierAgent
        /// with a comma. Any other text leaves GrpNo unchanged.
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
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Supp Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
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
        /// Picking a party reloads at once without checking FilterFlag.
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
        /// Sets column 0 to 1 or 0 on every row except the trailing totals row, hidden rows
        /// included. Get_Selected_Invoices(ref int) later skips hidden rows, but
        /// Get_Selected_Invoices(ref int, ref long) counts them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intRows;
                if (chkSelectAll.Checked == true)
                {
                    intRows = dataGridView1.Rows.Count;
                    for (int i = 0; i < (intRows - 1); i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    intRows = dataGridView1.Rows.Count;
                    for (int i = 0; i < (intRows - 1); i++)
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

        /// <summary>
        /// Any key down opens a modal list of keyword group 12. A letter key (KeyValue 65 to 90)
        /// seeds its search text, so typing 'm' sends "M". Enter sets EnterKeyPressed. The chosen
        /// text is written into the box, which fires txtTransport_TextChanged and reloads the grid.
        /// The Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strTransport = txtTransport.Text.ToString();
               Weldano.AmisysItem ApLst;
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "Transport";
                frmLst.intKeyNo = 12;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));


                }
                frmLst.Myitems = lstAmisysItem;
                frmLst.X_Axis = txtTransport.Location.X + 135;
                frmLst.Y_Axis = txtTransport.Location.Y;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();
                ApLst = frmLst.SelItem;
                frmLst.Dispose();
                txtTransport.Text = ApLst.Text;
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
        /// KeyPreview is on, so Enter pressed in any control reaches this handler and reloads the
        /// grid.
        /// </summary>
        private void frmSalesChallanGSTList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)Keys.Enter)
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

        /// <summary>
        /// Requires a current row, since dr.Index is read before anything else, and at least one
        /// checked visible row. The ids are inserted into the report table as one list with the
        /// address option, then PChallanListNew.rpt is printed or previewed and all checkboxes are
        /// cleared.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string RptName = "";
                List<long> lstids = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                String strIds1 = "";
                Int32 intres = 0;
                strIds1 = Get_Selected_Invoices(ref intres);
                if (intres <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int values = ObjChallanDL.Delete_rpt_invoice(0);
                char Opt = 'Y';
                if (OptWithAddress.Checked)
                {
                    Opt = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    Opt = 'N';
                }
                
                values = ObjChallanDL.Insert_Data_In_RptInvoice(strIds1, Opt);
  

                  ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                  obj1.ReportName = "PChallanListNew.rpt";
                  RptName = "PChallanListNew.rpt";
                  obj1.ReportPath = Program.oGlobal.RptPath;
                  obj1.ParameterFieldCount = 3;
                  String[] strS = new string[10];
                  strS[0] = Program.oGlobal.MacId.ToString();
                  if (!chkPrintPreview.Checked)
                  {
                      ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, strS);
                  }
                  else if (chkPrintPreview.Checked)
                  {
                      obj1.item[0] = Program.oGlobal.MacId.ToString();
                      obj1.Show();
                  }

                int intRws = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRws; i++)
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

        /// <summary>
        /// Reloads only once setup has finished, as shown by FilterFlag being "T".
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
        /// <summary>
        /// Gated by FilterFlag so that filling the combo during a reset does not query.
        /// </summary>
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

        /// <summary>
        /// Reloads on every text change, typing and list selection alike, with no FilterFlag check.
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
        /// <summary>
        /// Works like txtTransport_KeyDown but uses keyword group 2, a fixed popup position, and no
        /// Enter handling. Every key down opens the list.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

               Weldano.AmisysItem ApLst;
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "City";
                frmLst.intKeyNo = 2;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = lstAmisysItem;
                frmLst.X_Axis = 220;
                frmLst.Y_Axis = 60;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                ApLst = frmLst.SelItem;
                frmLst.Dispose();
                txtCity.Text = ApLst.Text;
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
        /// Collects checked, visible rows and returns if there are none. It then clears the report
        /// data, settles the copy label, and inserts one report row per id. The report file depends
        /// on PrintFlag: "Challan" uses ChallanDouble.rpt, "Transport" uses Transport.rpt, "Packing
        /// Slip" uses ChallanNew.rpt. Any other flag uses the name taken from the cmbInvoiceType
        /// item, which is held in strIds.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string Val = "";
                string strIds = "";
                List<long> lstids = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Reading Index requires a current row.
                intRow = dr.Index;
                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstids.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }

                    }

                }
                int qty = lstids.Count;
                if (qty == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int values = ObjChallanDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Obj = new ABM6_Invoice.Defination.Invoice();
                // 'T' is sent only if neither address option is checked. Otherwise the loop
                // replaces it with 'Y' or 'N' for each row.
                char Opt = 'T';
                Val = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGChallanList", "InvTypeOption", "");

                // For "Invoice", when the type combo is disabled in the INI or has no selection,
                // Originaldup must already be set by the caller; otherwise it comes from the combo.
                if (PrintFlag == "Invoice")
                {
                    if (Val.ToString() == "T" || cmbInvoiceType.SelectedItem == null)
                    {
                        if (Originaldup == "" && strIds == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strIds = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int RowNo = 0; RowNo < qty; RowNo++)
                {
                    string strPrint = "";
                    long invoiceId = long.Parse(lstids[RowNo].ToString());

                    // strPrint "False" marks rows to print without rates. It applies only to
                    // Challan and Packing Slip while With Rate is unchecked. Every other case
                    // sends an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            strPrint = "False";
                        }
                    }
                    if (OptWithAddress.Checked)
                    {
                        Opt = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        Opt = 'N';
                    }

                    ObjChallanDL.InsertData_FromChallan_ToRptInvoice(invoiceId, Originaldup, strPrint, PrintFlag, Opt);
                }
                if (qty == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (qty > 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer obj1 = new ABM_6.Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        obj1.ReportName = "ChallanDouble.rpt";
                        strIds = "ChallanDouble.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        obj1.ReportName = "Transport.rpt";
                        strIds = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj1.ReportName = "ChallanNew.rpt";
                        strIds = "ChallanNew.rpt";
                    }
                    else
                    {
                        obj1.ReportName = strIds.ToString();
                    }
                    obj1.ReportPath = Program.oGlobal.RptPath;
                    obj1.ParameterFieldCount = 3;
                    String[] strS = new string[10];
                    strS[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds, Program.oGlobal.RptPath, 3, strS);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        obj1.item[0] = Program.oGlobal.MacId.ToString();
                        obj1.Show();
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
        /// Allows digits and backspace (8) always. '.' (46) is allowed only while the text has
        /// none, which limits input to one decimal point. For example, "12" accepts '.' to make
        /// "12.", and a second '.' is dropped. Only the current text is checked, not the caret
        /// position.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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

        /// <summary>
        /// Reloads on every change, including the text written after a pick from the transport
        /// list.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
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

        /// <summary>
        /// Reached from the Generate Purchase menu entry. DirectFlag is set before validation, so
        /// it stays "T" even when a check below returns early, and the next activation takes the
        /// reload path.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intSelRecs = 0;
                DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);
                var introws = dataGridView1.Rows.Count;
                var intSample = 0;
                Int64 intCustomerId = 0;
                // Among checked, visible rows, any IM_Cleared "T" aborts, and all rows must share
                // the first row's IM_CustId. GvId ends up as the last checked id. intRow -1 stops
                // Activated from treating this as a single-row refresh.
                for (int rw = 0; rw < introws; rw++)
                {
                    if (dataGridView1.Rows[rw].Visible == true && Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {

                        var strCheck = dataGridView1["IM_Cleared", rw].Value.ToString();
                        if (strCheck == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (intSample == 0)
                        {
                            intCustomerId = Convert.ToInt64(dataGridView1["IM_CustId", rw].Value.ToString());
                        }
                        if (intCustomerId != Convert.ToInt64(dataGridView1["IM_CustId", rw].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", rw].Value.ToString());
                        intRow = -1;
                        intSample = intSample + 1;
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The purchase form receives the id list and the count before Show, and is filled
                // from the challans after it is shown.
                ABM_6.Forms.InvoiceP.frmPurchaseNew objSales = new ABM_6.Forms.InvoiceP.frmPurchaseNew();
                objSales.SaveFlag = "New";
                objSales.Flag = "N";
                objSales.strChallanId = strInvoicesList;
                objSales.SelectedChallanNo = intSelRecs;
                objSales.DirectFlag = "T";
                objSales.MdiParent = this.MdiParent;
                objSales.Show();
                objSales.Fill_DirectData_FromChallan(strInvoicesList);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same selection rules as btnEdit_Click but has no year check, so other years'
        /// records can be viewed. The editor opens in View mode. GvId and intRow stay set, so the
        /// next activation refreshes that row.
        /// </summary>
        private void BtnView_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    if (((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                frmSalesChallanGSTNew objChallan = new frmSalesChallanGSTNew();
                objChallan.SaveFlag = "View";
                objChallan.Flag = "N";
                objChallan.GvId = Convert.ToInt64(GvId.ToString());
                objChallan.MdiParent = this.MdiParent;
                objChallan.Show();
                objChallan.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reached from the Update Supplier menu entry. Cleared challans are refused. The dialog
        /// gets the id, supplier id, CustName and IM_CustRefNo from the row, and the row is re-read
        /// after the dialog closes. IM_CustId is converted to Int32 here, unlike the Int64
        /// conversions elsewhere.
        /// </summary>
        private void btnSupp_Click(object sender, EventArgs e)
        {
            try
            {
                Int32 intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    if (((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                string strClear = dataGridView1["IM_Cleared", intRow].Value.ToString();
                if (strClear == "T")
                {
                    LogMessage = "Sorry...  you can not change supplier Name for this challan";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                 frmPchallanSupp objSupp = new frmPchallanSupp();
                objSupp.ItemId = GvId;
                objSupp.SuppId = Convert.ToInt32(dataGridView1["IM_CustId", intRow].Value.ToString());
                objSupp.SuppName = dataGridView1["CustName", intRow].Value.ToString();
                objSupp.InvNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                objSupp.ShowDialog();
                Update_FillGV();
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Restricts input to what Fill_InviceGridView can parse: digits, backspace (8), and a
        /// single '-' (45) for a range. For example, "100-" accepts digits but not a second '-'.
        /// Pasted text is not filtered by this handler.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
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

        /// <summary>
        /// When the search box is left empty, the placeholder text is restored and the grid is
        /// rebound to a view over the full dt. Setting the placeholder fires TextChanged, but that
        /// handler ignores the placeholder text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    var dv = new DataView(dt);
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

        /// <summary>
        /// The placeholder text is skipped so that restoring it does not run a search. Serch_New
        /// receives the grid, the box and dt by reference.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Only column 0 of the data rows is editable, so the checkboxes can be ticked while every
        /// other cell and the trailing totals row stay read-only. For example, entering column 3
        /// makes the whole grid read-only until column 0 is entered again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dc = dataGridView1.CurrentCell;
                int count = dataGridView1.Rows.Count;
                int col = dc.ColumnIndex, row = dc.RowIndex;
                if(col != 0 || row == count-1)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Gated by FilterFlag so that filling the list during a reset does not query.
        /// </summary>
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
        /// <summary>
        /// The first item has the text "User" and value 0. Fill_InviceGridView treats that text as
        /// no user filter. Each entry in Program.lstUser follows with its name and id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));

                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row. The trailing totals row has no IM_Id,
        /// so the check stops a double-click there from opening anything.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int intRowNo = dr.Index;

                if (dataGridView1["IM_Id", intRowNo].Value != null && dataGridView1["IM_Id", intRowNo].Value.ToString() != "")
                {
                    long strId = Convert.ToInt64(dataGridView1["IM_Id", intRowNo].Value.ToString());
                    frm.Id = strId;
                    frm.InvoiceNum = dataGridView1["IM_InvoiceNo", intRowNo].Value.ToString();
                    frm.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRowNo].Value.ToString());
                    frm.AccName = dataGridView1["CustName", intRowNo].Value.ToString();
                    frm.Amt = dataGridView1["IM_BillAmt", intRowNo].Value.ToString();
                    frm.TableName = "purchasechallan_transaction";
                    frm.SectionName = "PurchaseChallanTransactionList";
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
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
        /// Collects checked, visible rows other than the trailing row, and shows a warning when
        /// none are found. The report defaults to rptSalesChallan.Rpt. cmbPrintList "Transport"
        /// switches to rptTransportCopy.Rpt with its own header. DMFactor comes from MaxCounter1 in
        /// the INI, defaulting to "10". This method has no try block, so errors reach
        /// btnPrint_Click_1's catch.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int rows = dataGridView1.Rows.Count-1;
            int RC = 0;

            List<Int64> lstids = new List<Int64>();
            string strIds = "";

            for (int i = 0; i < rows; i++)
            {
                Int64 intid = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {

                        intid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + intid.ToString() + ",";
                        RC = RC + 1;

                    }
                }

            }

            if (RC == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            strIds = strIds.Substring(0, strIds.Length - 1);

            string strOption = "N";
            if (OptWithAddress.Checked)
            {
                strOption = "Y";
            }
            else
            {
                strOption = "N";
            }
            string FName = "P U R C H A S E  C H A L L A N";
            ABM_6.Reports.Master.rptViewer obj1 = new ABM_6.Reports.Master.rptViewer();
            obj1.ReportName = "rptSalesChallan.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                FName = "D E L I V E R Y  C H A L L A N";
                obj1.ReportName = "rptSalesChallan.Rpt";
            }
            else if (cmbPrintList.Text == "Transport")
            {
                obj1.ReportName = "rptTransportCopy.Rpt";
                FName = "T R A N S P O R T  S L I P";
            }
            obj1.ReportPath = Program.oGlobal.RptPath;

            if (!chkPrintPreview.Checked)
            {
                // DirectPrint "T" prints without preview. When preview is checked the property is
                // left unset.
                obj1.DirectPrint = "T";
            }
            string count1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGChallanList", "MaxCounter1", "10");
            List<Weldano.AmisysItem> lstParams = new List<Weldano.AmisysItem>();
            lstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, strOption, 0));
            lstParams.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstParams.Add(new Weldano.AmisysItem("DMFactor", 0, count1, 0));
            lstParams.Add(new Weldano.AmisysItem("Header", 0, FName, 0));
            lstParams.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
            obj1.ParameterList = lstParams;
            obj1.Show();
        }

        /// <summary>
        /// "Challan" prints the documents for the selected challans. Any other choice, which
        /// Fill_ComboPrint limits to "ChallanList", prints the status list.
        /// </summary>
        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Challan")
                {
                    Print_DelivaryChallan_Double();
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
        /// Two fixed entries. btnPrint_Click_1 compares the text with "Challan" to choose the print
        /// path.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("ChallanList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on every toggle, with no FilterFlag check.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Clears the globally selected ids and replaces Program.frmZChallansalesList with a new
        /// instance, because a closed modeless form is disposed and cannot be shown again.
        /// </summary>
        private void frmSalesChallanGSTList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallansalesList = new frmSalesChallanGSTList();
        }

        /// <summary>
        /// Looks only at rows before the trailing totals row and ignores visibility. Each checked
        /// row sets intID and intRow, and the loop stops at the second one. For example, with rows
        /// 2 and 5 checked it returns a count of 2 with row 5's id, while row 2 alone gives a count
        /// of 1 and intRow 2. Callers accept only a count of 1.
        /// </summary>
        public void Get_Selected_Invoices(ref Int32 intSelRecs, ref long intID)
        {
            try
            {
                int intRws = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < (intRws - 1); i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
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

        /// <summary>
        /// Follows the same rules as btndirectInvoice_Click: no cleared rows and a single
        /// IM_CustId. It opens the GST invoice form instead, with EntryNumberFlag read from
        /// PurchaseInvoiceEntryFlag in the INI, defaulting to "F".
        /// </summary>
        private void btnGSTInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                
                Int32 intSelRecs = 0;
                DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);
                var introws = dataGridView1.Rows.Count;
                var intSample = 0;
                Int64 intSupplierId = 0;
                for (int rw = 0; rw < introws; rw++)
                {
                    if (dataGridView1.Rows[rw].Visible == true && Convert.ToBoolean(dataGridView1[0, rw].Value) == true)
                    {

                        var strCheck = dataGridView1["IM_Cleared", rw].Value.ToString();
                        if (strCheck == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (intSample == 0)
                        {
                            intSupplierId = Convert.ToInt64(dataGridView1["IM_CustId", rw].Value.ToString());
                        }
                        if (intSupplierId != Convert.ToInt64(dataGridView1["IM_CustId", rw].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", rw].Value.ToString());
                        intRow = -1;
                        intSample = intSample + 1;
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ABM_6.Forms.GInvoice.frmGInvoiceSSCOrderNew objPurchase = new ABM_6.Forms.GInvoice.frmGInvoiceSSCOrderNew();
                objPurchase.SaveFlag = "New";
                objPurchase.Flag = "N";
                objPurchase.strChallanId = strInvoicesList;
                objPurchase.SelectedChallanNo = intSelRecs;
                objPurchase.DirectFlag = "T";
                objPurchase.MdiParent = this.MdiParent;
                objPurchase.EntryNumberFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGChallanList", "PurchaseInvoiceEntryFlag", "F");
                objPurchase.Show();
                objPurchase.Fill_DirectData_FromChallan(strInvoicesList);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the manual clear dialog for the current row when it has an IM_Id, then re-reads
        /// the row in GvId so its IM_Cleared colour is refreshed. GvId and intRow are cleared at
        /// the end, so Activated does not refresh it again.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                 frmManualClear objMPT = new frmManualClear();
                 intRow = dataGridView1.CurrentRow.Index;
                 if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());                  
                    objMPT.Id = GvId;
                    objMPT.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    objMPT.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    objMPT.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    objMPT.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    objMPT.StartPosition = FormStartPosition.CenterParent;
                    objMPT.ShowDialog();
                }
                Update_FillGV();
                GvId = 0;
                intRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits the checked, visible rows by the text in column index 5. Rows whose text is
        /// "reference" go to one list and all others to a second. Only the second list is printed,
        /// to rptPurchaseChallanStatus.rpt, with a header built from the period dates in the
        /// current culture's short format. All checkboxes are cleared afterwards, even when only
        /// "reference" rows were selected and nothing was shown.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strchallanList = "";
                string strSaleChallanList = "";
                DateTime SDate = amPeriod.FromDate;
                DateTime EDate = amPeriod.ToDate;
                int rows = dataGridView1.Rows.Count-1;
                int Psalecount = 0;
                int Psalerefcount = 0;
                // Both arrays are sized to the number of data rows, so they can hold every
                // selectable row whichever list it falls into.
                long[] strIdsP = new long[rows];
                long[] strchallanIds = new long[rows];

                for (int row = 0; row < dataGridView1.Rows.Count; row++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, row].Value) == true)
                    {
                        long intid = 0;
                        if (dataGridView1.Rows[row].Visible)
                        {
                            if (dataGridView1[5, row].Value != null && dataGridView1[5, row].Value.ToString() == "reference")
                            {
                                intid = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strSaleChallanList = strSaleChallanList + intid.ToString() + ",";
                                strchallanIds[Psalerefcount] = intid;
                                Psalerefcount++;
                            }
                            else
                            {
                                intid = long.Parse(dataGridView1["IM_Id", row].Value.ToString());
                                strchallanList = strchallanList + intid.ToString() + ",";
                                strIdsP[Psalecount] = intid;
                                Psalecount++;
                            }
                            
                        }
                    }

                }
                // Shows the warning only when neither list received a row.
                if(Psalecount > 0 || Psalerefcount>0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

               if (strchallanList.Length > 0)
                {
                    strchallanList = strchallanList.Substring(0, strchallanList.Length - 1);
                }
               if (strSaleChallanList.Length > 0)
                {
                    strSaleChallanList = strSaleChallanList.Substring(0, strSaleChallanList.Length - 1);
                }
                string strOption = "Y";
                if (OptWithAddress.Checked)
                {
                    strOption = "Y";
                }
                else
                {
                    strOption = "N";
                }
                string strPFileName = "";
                strPFileName = "rptPurchaseChallanStatus.rpt";
                string FName;
                FName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer obj2 = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> lstParams = new List<Weldano.AmisysItem>();
                if (strchallanList.Length > 0)
                {
                    obj2.ReportName = strPFileName;
                    obj2.ReportPath = Program.oGlobal.RptPath;
                    lstParams.Add(new Weldano.AmisysItem("HeaderVisible", 0, strOption, 0));
                    lstParams.Add(new Weldano.AmisysItem("strIds1", 0, strchallanList, 0));
                    lstParams.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    lstParams.Add(new Weldano.AmisysItem("Header", 0, FName, 0));
                    obj2.ParameterList = lstParams;
                    obj2.Show();
                }

                    chkSelectAll.Checked = false;

                    for (int k = 0; k < dataGridView1.Rows.Count; k++)
                    {
                        dataGridView1[0, k].Value = 0;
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
        /// Gated by FilterFlag so that filling the list during a reset does not query.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

    }
}
