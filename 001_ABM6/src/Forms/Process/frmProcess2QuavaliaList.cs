/*
 * Lists process-2 job-out records in a grid, filtered by a date period, an optional job number or
 * number range, and a chosen worker, with a trailing blank row that serves as the totals row. Each
 * reload from the data layer runs Fill_InvoiceGridView, which copies the controls into the shared
 * ObjInvoiceFilter, then FillGV, which fills the dt table through JobworkDL and binds it, then
 * Set_Color_CalculateTotal, which colors rows, writes the packing-charges sum and restores the
 * cursor. The Activated handler runs setup when UpdateAFlag is "T": it builds the columns, presets
 * the period from company INI settings and then arms FilterFlag. When intRow and GvId name a
 * record, Activated only reloads. Edit, View and Delete act on the current row and keep its index
 * and IM_Id in intRow and GvId, while the print and selection helpers gather checked rows into
 * comma-separated IM_Id lists.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using Weldano;
using ObbeNix;
using ExpandableGridView;
using SyncModels;
using System.Data.OleDb;
using System.Globalization;
using System.Diagnostics;
using ClassLibrary1;
using ABM6_Reference;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Invoice.DataLayer;

#endregion

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// The form binds the grid to its own DataTable and keeps its position state in public fields.
    /// When it closes, Program.frmZJobworkOutDuptaList is replaced by a fresh instance, so the next
    /// opening starts again from full setup.
    /// </summary>
    public class frmProcess2QuavaliaList : Form
    {
        #region "Variables"

        #region " Implement IDisposable & Controls Declaration "
        public frmProcess2QuavaliaList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Designer Declaration"
        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnDelete;
        private Panel pnlHeader;
        private Label label17;
        private GroupBox gbWork;
        private CheckBox chkSelectAll;
        private DataGridView dataGridView1;
        private TextBox txtInvNo;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label4;
        private Label label6;
        private Button btnFilter;
        private Button btnView;
        private ComboBox cmbPrintList;
        private Button btnTransport;
        private Label label2;
        private Label lblHeader;
        private CheckBox chkWithAddress;
        private GroupBox groupBox1;
        private TextBox txtSerch;
        private ObbeNixGrid alstcustomer;
        private GroupBox gbWork1;
        private Button btnPrint;
        private Button btnjobworkReg;

        #endregion

        #endregion

        #region "public Variable"

        /// <summary>
        /// Grid row index of the record last acted on, with -1 meaning none. Activated checks it
        /// together with GvId to decide whether to reload and return early, and
        /// Set_Color_CalculateTotal uses it to put the cursor back after a reload.
        /// </summary>
        public int intRow = -1;
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the record at intRow. Delete passes it to the data layer, and
        /// Set_Color_CalculateTotal looks the record up by it in dt after a reload. It is reset to
        /// 0 after a delete and after the early-return reload in Activated.
        /// </summary>
        public long GvId;
        /// <summary>
        /// "T" makes the next activation run full setup: columns, period preset, print list and the
        /// first load. Any other value makes the next activation reload only and then set the flag
        /// back to "T". Because the field is public, it can be set from outside the form.
        /// </summary>
        public string UpdateAFlag = "T";
        public int UpdateId;
        public string UpdateFlag;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Filled by Fill_InvoiceGridView as yyyy-MM-dd text for the period's From and To dates,
        /// alongside the DateTime values written into the filter.
        /// </summary>
        public string strSDate;
        public string strEDate;
        public DateTime SDate;
        public DateTime EDate;

        #endregion

        #region "Private Variable"

        /// <summary>
        /// Stays "F" while setup runs and becomes "T" only at its end. The combo selection handlers
        /// reload only when it is "T", so selection events raised during setup do not start extra
        /// loads before the filter is complete.
        /// </summary>
        private string FilterFlag = "F";
        /// <summary>
        /// One filter object is reused for every reload, and each reload overwrites its fields.
        /// strStartNum and strEndNum are written only when a job number is typed, so with an empty
        /// box they keep whatever the last numbered search set.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private string LogMessage;
        /// <summary>
        /// Table from the most recent load. FillGV replaces it on each reload, and the search box,
        /// the DataView rebind and the totals computation all read this current instance.
        /// </summary>
        private DataTable dt;
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Built by the field initializer, so it runs during construction and needs Program.MyCmp2
        /// and Program.oGlobal to be ready before the form is created.
        /// </summary>
        private JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        #endregion

        #region "Functions and Events"

        #region "Form - Control Level"

        /// <summary>
        /// Rebuilds the grid's columns from the saved list layout named
        /// JobworkOutProcss2QuavaliaList. With AutoGenerateColumns off, binding dt adds no columns
        /// of its own, so only the layout's columns show. AllowUserToAddRows is switched on,
        /// overriding the designer's false, so the grid always ends with the blank new-row that
        /// Set_Color_CalculateTotal uses as the totals row and that the loops skip with Count - 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first keeps a repeated setup from stacking a second copy of the
                // layout's columns.
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                
                
                    Weldano.AmiGridView.SetGridViewList("JobworkOutProcss2QuavaliaList", ref dataGridView1, "T");
                

                dataGridView1.AllowUserToDeleteRows = false;   
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Every guarded handler in this form reports a failure the same way. It builds a
                // message from the form name, the method name, the exception message and its
                // source, shows it to the user and writes it to the exception log, and then the
                // form carries on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Load only sets the Escape button, the theme and the user-rights state. Columns and data
        /// are left to Activated, which also runs on the first showing.
        /// </summary>
        private void frmProcess2QuavaliaList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                this.CancelButton = btnCancel;
                Weldano.AmiTheme2016.ApplyTheme(this);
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
        /// Runs each time the form gains focus, including on its first showing and when focus comes
        /// back from an edit or view window. There are three paths: reload and restore the cursor
        /// when a record is remembered, full setup when UpdateAFlag is "T", and a plain reload
        /// otherwise. On the last two paths it then rebuilds the shared context menu.
        /// </summary>
        private void frmProcess2QuavaliaList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Edit, View and Job-In set both values before opening another window, so
                // returning focus takes this branch. The grid is reloaded and the cursor put back
                // by Set_Color_CalculateTotal, and the context menu and focus steps below are
                // skipped.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InvoiceGridView();
                    // Clearing both values sends the next activation down the normal path again
                    // instead of repeating the restore.
                    intRow = -1;
                    GvId= 0;
                    return;
                }

                // Lowered before setup so any combo selection events raised while controls are
                // prepared do not trigger a load.
                FilterFlag = "F";

                if (UpdateAFlag == "T")
                {
                    FilterFlag = "F";
                    this.AcceptButton = btnFilter;
                    this.CancelButton = btnCancel;

                    //Add Grid Columns

                    AddColumns();

                    string PeriodFlag;
                    int Perioddays;

                    // Both values are read from the company INI, with defaults "D" for the period
                    // mode and "0" for the day count. A non-numeric PeriodDays makes int.Parse
                    // throw, which ends setup through the catch below.
                    PeriodFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni,"JobworkOutProcss1QuavaliaList","Period","D");
                    Perioddays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1QuavaliaList", "PeriodDays", "0"));

                    // In month mode both dates are set to now and the Period text is set to
                    // MONTHWISE last, so that is the mode the control is left in.
                    if (PeriodFlag == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // Date mode starts the period PeriodDays before today but never earlier
                        // than the 1st of the current month. For example, on day 20 with
                        // PeriodDays 7 the From date is the 13th, and on day 5 with PeriodDays 7
                        // it falls back to the 1st. With the default 0 on any day, From is today.
                        string MM, YY, SD;
                        amPeriod.Period = "DATEWISE";
                        MM = DateTime.Now.Month.ToString();
                        YY = DateTime.Now.Year.ToString();

                        int day = DateTime.Now.Day;
                        if (day > Perioddays)
                        {
                            // The text is built as day/month/year for the parse below.
                            SD = (day - Perioddays) + "/" + MM + "/" + YY;
                        }
                        else
                        {
                            SD = "01/" + MM + "/" + YY;
                        }

                        // The pattern d/M/yyyy matches the unpadded day and month numbers from
                        // ToString, and the invariant culture keeps the result independent of the
                        // machine's date format.
                        amPeriod.FromDate = DateTime.ParseExact(SD, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }



                    // Preview is checked on each setup, so printing opens a viewer unless the user
                    // unchecks it.
                    chkPrintPreview.Checked = true;
                    //fill Grid View

                    Fill_InvoiceGridView();

                    //fill Print Combo

                    Fill_ComboPrint();

                    // Raised only after the first load and the print list are in place; from here
                    // on, combo selection changes reload the grid.
                    FilterFlag = "T";
                }
                else
                {
                    // Re-arming the flag here means a caller that sets it to anything else gets
                    // one plain reload, and the next activation after that runs full setup again.
                    UpdateAFlag = "T";
                    Fill_InvoiceGridView();
                }


                //ContextMenuStrip
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The menu strip is shared through Program.oGlobal, so it is cleared and refilled
                // on each activation to point its items at this form's handlers before the grid is
                // attached to it.
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, new System.EventHandler(btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


                // Focus goes to the period control, so the user can change the dates and press
                // Enter for the Filter accept button.
                amPeriod.Focus();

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
        /// KeyPreview is on, so the form sees these keys before the focused control. Character 27
        /// (Escape) sets the Cancel button again, and character 13 (Enter) reloads the grid with
        /// the current filter.
        /// </summary>
        private void frmProcess2QuavaliaList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    Fill_InvoiceGridView();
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
        /// Offers three report choices and selects the first. btnPrint_Click compares against these
        /// exact texts, so renaming an item here also means changing that dispatch.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("JobOut");
                cmbPrintList.Items.Add("PurchaseOrder");
                cmbPrintList.Items.Add("JobList");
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
        /// Copies the state of the filter controls into ObjInvoiceFilter and hands it to FillGV.
        /// Any parse error in the job-number text ends the method through the catch, and the grid
        /// keeps its previous contents.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {

                #region "Filter"
                // Date Filter
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                // Both the text form and the DateTime form of each period end are kept, the text
                // in the public fields and the DateTime in the filter.
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;

                //Invoice No Filer

                string Start;
                string End;

                // "0" marks an open end of a range that has no number typed on that side.
                Start = "0";
                End = "0";

                // A dash makes a range, split at the first dash. "120-150" gives 120 and 150, and
                // "150-120" is swapped to 120 and 150. "-150" leaves Start at 0, giving 0 and 150.
                // "120-" leaves End at 0, and the swap then makes it 0 and 120. Without a dash,
                // "125" is used for both ends. Text that is not a number throws in long.Parse.
                if (txtInvNo.Text.ToString() != "")
                {
                       String invNo;
                       invNo = txtInvNo.Text.ToString();

                       if (invNo.Contains("-"))
                       {
                           int isValid=invNo.Length;                        
                           int instNumber = invNo.IndexOf("-");
                           if (instNumber > 0)
                               Start = invNo.Substring(0, instNumber);
                           if (isValid!=instNumber+1)
                               End = invNo.Substring(instNumber + 1);
                         
                           String firstrecord = "";
                           // Puts the smaller number in Start so the filter range always runs low
                           // to high.
                           if (long.Parse(Start) > int.Parse(End))
                           {
                               firstrecord = Start;
                               Start = End;
                               End = firstrecord;
                           }
                           ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                           // Each end number is converted through GetInvoiceNumber, and the
                           // results are what the filter carries as strStartNum and strEndNum.
                           ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(Start));
                           ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(End));
                       }
                       else
                       {
                           Start = txtInvNo.Text;
                           End = txtInvNo.Text;
                           ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                           ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(Start));
                           ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(End));
                       }
                    
                    
                }
                else
                {
                    // Only InvoiceNo is cleared here; the start and end numbers from an earlier
                    // search stay in the filter object.
                    string str;
                    str = "";
                    ObjInvoiceFilter.InvoiceNo = str;

                }


                // The worker picker's SelId starts at 0 from the designer and changes when the
                // user picks an entry.
                ObjInvoiceFilter.CustId = alstcustomer.SelId;

                ObjInvoiceFilter.BillType = "";
                // The month name and month id come from the period control and are passed
                // alongside the From and To dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.Cleared = 'F';


                // Select All is unchecked because the grid is rebound next, so the box no longer
                // matches the rows' check state.
                chkSelectAll.Checked = false;
                #endregion

                //Fill DataGridView
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each call creates a new DataTable, which the data layer fills by reference from the
        /// filter, and binds it to the grid. The parameter has the same name as the field, and
        /// Fill_InvoiceGridView passes in that same object.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {


            try
            {
                dt = new DataTable();
                ObjJobworkDL.ReadAll_JobList_Process2_Quavalia(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;


                // Must run after binding, because it walks the bound grid rows and writes the
                // total into the last one.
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
        /// Only the first column, the check box, is editable, and only on data rows. The whole
        /// grid's ReadOnly is switched on each cell entry, so entering any other column or the
        /// blank totals row locks it again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                int Col = e.ColumnIndex;
                int Row = e.RowIndex;

                if (Col != 0 || Row == Rows - 1)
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
        /// Reloads the grid with the current filter when the selection changes.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only once setup has set FilterFlag to "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Events of Control"

        /// <summary>
        /// Writes 1 or 0 into the check column of each row except the blank last one, hidden rows
        /// included. The print methods read these with Convert.ToBoolean and take only visible
        /// rows.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked == true)
            {
                int rows = dataGridView1.Rows.Count;
                for (int i = 0; i < rows - 1; i++)
                {
                    dataGridView1[0, i].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                int rows = dataGridView1.Rows.Count;
                for (int i = 0; i < rows - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }

        /// <summary>
        /// Turns Enter into Tab so the user can move to the next field.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal list of keyword group 2 entries titled City, placed beside gbWork. A
        /// letter key from 65 to 90 (A to Z) passes the key name in as the starting search text.
        /// After the dialog closes, Tab moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objSelItem;
                ABM_6.MDI.frmList FrmLst = new ABM_6.MDI.frmList();
                FrmLst.strKeyCode = "City";
                FrmLst.Text = "City";
                FrmLst.intKeyNo = 2;
                //Search The Text
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmLst.InputText = e.KeyCode.ToString();
                }

                List<Keyword> ObjKeywordLst = new List<Keyword>();
                ObjKeywordLst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> ObjAmisysItemList = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordLst.Count; i++)
                {
                    // Each keyword's value and group number become one picker item.
                    ObjAmisysItemList.Add(new AmisysItem(ObjKeywordLst[i].KeyValue__Z_KeyValue, ObjKeywordLst[i].GrpNo__Z_GrpNo));
                }
                FrmLst.Myitems = ObjAmisysItemList;

                FrmLst.X_Axis = this.gbWork.Location.X + 260;
                FrmLst.Y_Axis = this.gbWork.Location.Y + 0;
                FrmLst.W_Width = 300;
                FrmLst.H_Height = 350;
                FrmLst.ShowDialog();
                objSelItem = FrmLst.SelItem;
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
        /// Reloads on each text change, with no FilterFlag check, so each keystroke starts a load.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after setup has finished, like cmbSearch_SelectedIndexChanged.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on each keystroke, with no FilterFlag check.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 (character codes 48 to 57) and Backspace (8); any other
        /// typed key is marked handled and dropped.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// When the box is left empty, the placeholder text is put back and the grid is rebound to
        /// an unfiltered view of dt, so all loaded rows show again. Setting the placeholder raises
        /// TextChanged, which ignores that exact text, so no search runs.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    var dvw = new DataView(dt);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dvw;
                    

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
        /// Searches the grid against dt as the user types. The placeholder text is skipped so that
        /// showing it does not filter the rows.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
            

        }

        #endregion

        #region "Methods and Functions"

        /// <summary>
        /// Paints each data row light pink, and paints cells 0, 1 and 3 dark green where IM_CommId
        /// is not "0". It writes the IM_PackingCharges sum into the blank last row, colors that
        /// row, and then restores the cursor from intRow and GvId. It is called after every FillGV
        /// and after a header click.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            

                // The catch below is empty, so any error here, such as a missing column or an
                // IM_Id not found, stops the coloring and cursor step without a message or log
                // entry.
                try
                {
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {

                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        if (dataGridView1["IM_CommId", i].Value.ToString() != "0")
                        {
                            
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkGreen;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkGreen ;
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkGreen ;
                          
                        }
                    }
                    // Compute returns DBNull when there are no rows to sum, and DBNull's text is
                    // empty, so the inner check leaves the totals cell blank for an empty list.
                    if (dt.Compute("Sum(IM_PackingCharges)", "") != null)
                    {
                        if (dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                        {
                            dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");
                        }
                    }
                   
                    dataGridView1.Focus();
                    // The last row is the grid's blank new-row; these colors from Program mark it
                    // as the totals line.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                   
                    // Runs only when intRow is above 0. With a remembered IM_Id, the record is
                    // found in dt and intRow is replaced by its table index, so the cursor follows
                    // the record even if a reload moved it. Without one, the cursor goes to the
                    // stored index and intRow is cleared.
                    if (intRow > 0)
                    {
                        if (GvId > 0)
                        {

                            DataRow[] Rs = dt.Select("IM_Id = " + GvId.ToString());
                            intRow = dt.Rows.IndexOf(Rs[0]);
                            dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        }

                        else
                        {
                            dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                            intRow = -1;
                        }
                    }

                }
                catch (Exception)
                {

                    
                }
        }

        /// <summary>
        /// Dispatches on the combo text. JobList goes to the list report, and both JobOut and
        /// PurchaseOrder go to Print_JobOut, which chooses between those two reports by the same
        /// text. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string LstPrint;

            LstPrint = cmbPrintList.Text.ToString();


            if (LstPrint == "JobList")
            {
                Print_PurchaseInvoiceList();
            }
            else if (LstPrint == "JobOut" || LstPrint == "PurchaseOrder")
            {
                Print_JobOut();
            }
        }

        /// <summary>
        /// Collects the IM_Id of each checked, visible data row into a comma list, so rows with ids
        /// 12 and 15 give "12,15". It stops with a warning when none are checked. Otherwise it
        /// opens the job-out report, or the job-order report for PurchaseOrder, with the header, id
        /// list, counter and company-name parameters.
        /// </summary>
        public void Print_JobOut()
        {
            int intRows;
            intRows = dataGridView1.Rows.Count;       // find number of rows in Grid
            intRows = intRows - 1;
            int SelRec = 0;
            List<long> Idlst = new List<long>();
            string strIds = "";
            for (int i = 0; i < intRows; i++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        SelRec++;
                    }
                }

            }
            if (SelRec == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // At least one id was added by this point, so this only trims the trailing comma:
            // "12,15," becomes "12,15".
            if (strIds.Length > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }

            String PrintHeaderAddress;

            if (this.chkWithAddress.Checked == true)
            {
                PrintHeaderAddress = "Y";
            }
            else
            {
                PrintHeaderAddress = "N";
            }
            
            ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
            
            Rpt.ReportName = "rptJobOutDuptta.Rpt";
            if (cmbPrintList.Text == "PurchaseOrder")
            {
                Rpt.ReportName = "rptJobOrder.Rpt";
            }
            
            Rpt.ReportPath = Program.oGlobal.RptPath;
            // With Preview unchecked the viewer is told to print directly.
            if (chkPrintPreview.Checked != true)
            {
                Rpt.DirectPrint = "T";
            }
            String DMMax1;
            // The counter is read from the company INI section JobworkOutProcss1GSMList, key
            // MaxCounter1, defaulting to "20", and is passed to the report as DMFactor.
            DMMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");



            
            List<AmisysItem> objAmisysItem = new List<AmisysItem>();

            //adding parameters to the list
            objAmisysItem.Add(new AmisysItem("HeaderVisible", 0, PrintHeaderAddress));
            objAmisysItem.Add(new AmisysItem("strIds1", 0, strIds));
            objAmisysItem.Add(new AmisysItem("DMFactor", 0, DMMax1));
            objAmisysItem.Add(new AmisysItem("FooterName", 0, Program.CmpName));


            Rpt.ParameterList = objAmisysItem;


            Rpt.Show();
        }
        /// <summary>
        /// Does nothing when there is no current row or the current row is the blank totals row.
        /// Otherwise it remembers the row index and IM_Id, which makes the next activation of this
        /// form reload and return to the same record. The editor opens as an MDI sibling in Edit
        /// mode and is filled after Show, so its Load has already run.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                }

                frmProcess2QuavaliaNew ProcessNew = new frmProcess2QuavaliaNew();
                ProcessNew.SaveFlag = "Edit";
                ProcessNew.EditId = Convert.ToInt64(GvId.ToString());

                ProcessNew.MdiParent = this.MdiParent;
                ProcessNew.Show();

                ProcessNew.Fill_ControlsWithData();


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
        /// Closing raises FormClosed, which clears the global selections and replaces the shared
        /// form instance.
        /// </summary>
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
        /// Uses the same guards as Edit, then asks for confirmation showing the row's IM_InvoiceNo.
        /// Only Yes reaches DELETE_Function; No is logged. intRow stays at the deleted row's index,
        /// so after the reload the cursor lands on the record that moved into that place.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }



                string strInvoiceNo;
                strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();


                DialogResult Result = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Result)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as Edit, but opens the record in View mode.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                {
                    return;
                }
                else
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                }

                frmProcess2QuavaliaNew ProcessNew = new frmProcess2QuavaliaNew();
                ProcessNew.SaveFlag = "View";
                ProcessNew.EditId = Convert.ToInt64(GvId.ToString());

                ProcessNew.MdiParent = this.MdiParent;
                ProcessNew.Show();

                ProcessNew.Fill_ControlsWithData();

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
        /// Reloads with the current filter; it is also the form's accept button, set during setup.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the record whose id btnDelete_Click stored in GvId. It then sets GvId to 0
        /// before reloading, so Set_Color_CalculateTotal takes its index-only branch and clears
        /// intRow.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                //DELETE RECORD IN TABLE
                ObjJobworkDL.Delete_Process1n2_Quavalia(GvId, "JO-D");


                LogMessage = "Record Deleted Successfully";

                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                GvId = 0;
                Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same checked-and-visible selection and comma list as Print_JobOut, but opens
        /// the job-out list report with only the header and id parameters.
        /// </summary>
        public void Print_PurchaseInvoiceList()
        {
            try
            {
                int intRows;
                intRows = dataGridView1.Rows.Count;       // find number of rows in Grid
                intRows = intRows - 1;
                int SelRec = 0;
                List<long> Idlst = new List<long>();
                string strIds = "";
                for (int i = 0; i < intRows; i++)
                {
                    long id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            SelRec++;
                        }
                    }
                }
                if (SelRec == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                String PrintHeaderAddress;

                if (this.chkWithAddress.Checked == true)
                {
                    PrintHeaderAddress = "Y";
                }
                else
                {
                    PrintHeaderAddress = "N";
                }


                ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
                Rpt.ReportName = "rptJobOutList.Rpt";
                Rpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked != true)
                {
                    Rpt.DirectPrint = "T";
                }

                String DMMax1;
                DMMax1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");



                List<AmisysItem> objAmisysItem = new List<AmisysItem>();

                //adding parameters to the list
                objAmisysItem.Add(new AmisysItem("HeaderVisible", 0, PrintHeaderAddress));
                objAmisysItem.Add(new AmisysItem("strIds1", 0, strIds));


                Rpt.ParameterList = objAmisysItem;


                Rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// First refuses to print at all if any checked, visible row has IM_CustRefNo equal to
        /// "reference". It then gathers the checked, visible ids and opens the purchase details
        /// report with a From/To header built from the period. Afterwards it unchecks Select All
        /// and clears the check column on every row.
        /// </summary>
        public void Print_PurchaseListdetail()
        {
            try
            {
                string strIds = "";

                int intRows;
                intRows = dataGridView1.Rows.Count - 1;       // find number of rows in Grid


                for (int i = 0; i < intRows; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1["IM_CustRefNo", i].Value != null)
                            {
                                if (dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;

                                }
                            }
                        }
                    }
                }
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
               

                int intSelRecs;
               
                intSelRecs = 0;
                

                long[] intID;

                intID = new long[intRows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";

                            intID[intSelRecs] = id;
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }

                    String PrintHeaderAddress;
                    if (this.chkWithAddress.Checked == true)
                    {
                        PrintHeaderAddress = "Y";
                    }
                    else
                    {
                        PrintHeaderAddress = "N";
                    }





                    ABM_6.Reports.Master.rptViewer Rpt = new ABM_6.Reports.Master.rptViewer();
                    Rpt.ReportName = "rptPurchaseDetailsList.rpt";
                    string strSelRecs;
                    // ToShortDateString follows the machine's culture, so the header's date format
                    // varies with regional settings.
                    strSelRecs = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                    Rpt.ReportPath = Program.oGlobal.RptPath;
                   


                    List<AmisysItem> objAmisysItem = new List<AmisysItem>();

                    //adding parameters to the list
                    objAmisysItem.Add(new AmisysItem("HeaderVisible", 0, PrintHeaderAddress));
                    objAmisysItem.Add(new AmisysItem("strIds1", 0, strIds));
                    // The order flag "D" and Program.CurrentYear are passed to the report as fixed
                    // parameters.
                    objAmisysItem.Add(new AmisysItem("OrderBy", 0, "D"));
                    objAmisysItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear));
                    objAmisysItem.Add(new AmisysItem("Header", 0, strSelRecs));


                    Rpt.ParameterList = objAmisysItem;


                    Rpt.Show();
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Counts checked data rows, hidden ones included, and stops as soon as a second one is
        /// found. So intSelRecs ends as 0, 1 or 2, and intID and intRow hold the last checked row
        /// seen. With rows 3 and 7 checked, it returns with a count of 2 and intRow 7. With none
        /// checked, intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref Int32 intSelRecs, ref Int64 intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
              

                intSelRecs = 0;
              

                for (int i = 0; i < rows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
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
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts the digits 0 to 9, Backspace (8) and the period (46), so decimal values can be
        /// typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// Returns the IM_Id values of the checked, visible rows as a comma list, for example
        /// "12,15", with the count in intSelRecs. It returns an empty string when none are checked
        /// and null after a reported error.
        /// </summary>
        public string Get_Selected_Invoices(ref Int32 intSelRecs)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string strIDs = "";

                intSelRecs = 0;

                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIDs = strIDs + id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }
                return strIDs;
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
        /// Builds the same comma list from every checked row, hidden ones included. It sets Result
        /// to true when any checked row has a nonzero PendingAmt or a Green or YellowGreen
        /// AgentName cell. Result is never set to false here, so the caller's starting value
        /// decides the outcome when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref Int32 intSelRecs, ref bool Result)
        {

            try
            {
                int rows = dataGridView1.Rows.Count;
                string strIDs = "";

                intSelRecs = 0;

                for (int i = 0; i < rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long id = 0;
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0 || (dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green || dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.YellowGreen))
                        {
                            Result = true;
                        }
                        id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strIDs = strIDs + id.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }
                return strIDs;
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




        #endregion

        /// <summary>
        /// Re-runs the row coloring, totals row and cursor step after a header click.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Sets up the worker picker before its list opens: position relative to gbWork, size,
        /// company, and a group filter made by joining two group numbers with a comma, so 5 and 9
        /// would give "5,9".
        /// </summary>
        private void alstcustomer_ShowList()
        {

            alstcustomer.X_Axis = this.gbWork.Location.X + 400;
            alstcustomer.Y_Axis = this.gbWork.Location.Y + 110;
            alstcustomer.objCmp = Program.MyCmp2;
            alstcustomer.W_Width = 420;
            alstcustomer.H_Height = 350;
            alstcustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString() + "," + Program.oGlobal.GrpWorker.ToString();
        }


        /// <summary>
        /// Picking a worker reloads the grid at once, with no FilterFlag check.
        /// </summary>
        private void alstcustomer_SelIndexChanged()
        {
            Fill_InvoiceGridView();
        }

        /// <summary>
        /// Clears the four global selection ids and stores a new, unshown instance of this form in
        /// Program.frmZJobworkOutDuptaList. Its UpdateAFlag starts at "T", so the next opening runs
        /// full setup.
        /// </summary>
        private void frmProcess2QuavaliaList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkOutDuptaList = new frmProcess2QuavaliaList();
        }

        /// <summary>
        /// Opens a new process-1 GSM-in entry prefilled from the current row's record. It returns
        /// when the row has no IM_Id, such as the blank totals row, and warns and stops when
        /// IM_Cleared is "T". intRow and GvId are set before the check, so a later activation
        /// restores the cursor to this row.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            frmProcess1GSMInNew ProcessNew = new frmProcess1GSMInNew();

            DataGridViewRow selectedRow = new DataGridViewRow();
            selectedRow = dataGridView1.CurrentRow;

            if (dataGridView1["IM_Id", selectedRow.Index].Value == null)
            {
                return;
            }

            intRow = selectedRow.Index;
            long Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
            GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

            if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
            {
                MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            ProcessNew.SaveFlag = "New";
            ProcessNew.Flag = "N";

            ProcessNew.SelectedId = Id;
            ProcessNew.DirectFlag ="T";
            ProcessNew.MdiParent = this.MdiParent;
            ProcessNew.Show();
            

            // Filled after Show, so the new form's Load has already run before the job-out data is
            // copied in.
            ProcessNew.Fill_DirectData_FromJobworkOut(Id);
        }

        /// <summary>
        /// Takes the current row's IM_InvoiceNo and IM_Remarks1, logs the id and number, and opens
        /// a new job-out entry in New mode. The entry receives both values through Fill_InvNo after
        /// it is shown.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {
            int intRows;
            intRows = dataGridView1.Rows.Count;     


            DataGridViewRow selectedRow = new DataGridViewRow();
            selectedRow = dataGridView1.CurrentRow;             // get value from Grid


            intRow = selectedRow.Index;
            GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
            string IM_InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
            string IM_Remarks = dataGridView1["IM_Remarks1", intRow].Value.ToString();                        
            Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + IM_InvoiceNo);


            frmjobworkOutNewDALLALIA ProcessNew = new frmjobworkOutNewDALLALIA();

            ProcessNew.SaveFlag = "New";
            ProcessNew.Flag = "N";

            ProcessNew.MdiParent = this.MdiParent;
            ProcessNew.Show();
            ProcessNew.Fill_InvNo(IM_InvoiceNo, IM_Remarks);

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Builds and places the controls. The rest of the form relies on these settings:
        /// KeyPreview for the form's KeyPress, a grid that starts ReadOnly until CellEnter unlocks
        /// the check column, and AllowUserToAddRows false here but turned on by AddColumns. Print
        /// Preview and With Address start checked, and the period dates set here are replaced
        /// during setup.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.alstcustomer = new ObbeNix.ObbeNixGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnjobworkReg = new System.Windows.Forms.Button();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(402, 176);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 15;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithAddress.Location = new System.Drawing.Point(1, 3);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.chkWithAddress.TabIndex = 168;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(852, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(64, 27);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(791, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(61, 27);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(915, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 27);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnView
            // 
            this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnView.ForeColor = System.Drawing.Color.Purple;
            this.btnView.Location = new System.Drawing.Point(729, 3);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(61, 27);
            this.btnView.TabIndex = 26;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(350, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(63, 24);
            this.btnPrint.TabIndex = 167;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(114, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(76, 19);
            this.chkPrintPreview.TabIndex = 25;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(196, 4);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(148, 21);
            this.cmbPrintList.TabIndex = 166;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(336, 2);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 28;
            this.lblHeader.Text = "JOBOUT LIST - PROCESS 2";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.IndianRed;
            this.label6.Location = new System.Drawing.Point(229, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(119, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstcustomer);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtInvNo);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Location = new System.Drawing.Point(4, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1003, 67);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // alstcustomer
            // 
            this.alstcustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alstcustomer.Location = new System.Drawing.Point(403, 11);
            this.alstcustomer.Name = "alstcustomer";
            this.alstcustomer.SelId = 0;
            this.alstcustomer.SelText = "";
            this.alstcustomer.Size = new System.Drawing.Size(235, 22);
            this.alstcustomer.TabIndex = 3;
            this.alstcustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstcustomer_SelIndexChanged);
            this.alstcustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstcustomer_ShowList);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(350, 13);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Worker";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(6, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 17);
            this.label17.TabIndex = 0;
            this.label17.Text = "&0";
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(944, 20);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(56, 34);
            this.btnFilter.TabIndex = 10;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(652, 14);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "&JobNo";
            // 
            // txtInvNo
            // 
            this.txtInvNo.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtInvNo.Location = new System.Drawing.Point(703, 11);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(101, 24);
            this.txtInvNo.TabIndex = 5;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(19, 10);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(4, 74);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1003, 479);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 2;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(-1, 36);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(980, 437);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = System.Drawing.Color.Purple;
            this.btnTransport.Location = new System.Drawing.Point(179, 705);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(114, 27);
            this.btnTransport.TabIndex = 22;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // btnjobworkReg
            // 
            this.btnjobworkReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnjobworkReg.ForeColor = System.Drawing.Color.Purple;
            this.btnjobworkReg.Location = new System.Drawing.Point(334, 690);
            this.btnjobworkReg.Name = "btnjobworkReg";
            this.btnjobworkReg.Size = new System.Drawing.Size(83, 42);
            this.btnjobworkReg.TabIndex = 29;
            this.btnjobworkReg.Text = "jobwork Reg.";
            this.btnjobworkReg.UseVisualStyleBackColor = true;
            this.btnjobworkReg.Visible = false;
            // 
            // frmProcess2QuavaliaList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnjobworkReg);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnTransport);
            this.KeyPreview = true;
            this.Name = "frmProcess2QuavaliaList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmProcess2QuavaliaList_Load);
            this.Activated += new System.EventHandler(this.frmProcess2QuavaliaList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmProcess2QuavaliaList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmProcess2QuavaliaList_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
