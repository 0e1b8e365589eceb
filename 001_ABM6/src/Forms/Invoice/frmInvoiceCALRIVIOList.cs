/*
 * Shows sales invoices in a grid for a period, a customer and an optional invoice-number range,
 * and launches edit, delete, LR-number, attachment, SMS, Excel and report actions on them.
 * Fill_InviceGridView copies the filter controls into the shared ObjInvoiceFilter and calls
 * FillGV, which loads the field dt, binds it to the grid and calls Set_Color_CalculateTotal to
 * colour rows and write column sums into the trailing blank row. Activated does the full setup and
 * load, or, when GvId is set after an edit, reloads just that invoice through Update_FillGV. Most
 * actions first pick invoices, either by the tick boxes in column 0 or by the current row, and
 * then pass IM_Id values, often as comma-separated text, to the data layer or a report viewer. The
 * flag blnGridChanged is cleared while the grid is rebuilt, so CellValueChanged writes only real
 * user edits back to the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceCALRIVIOList : Form
    {
        #region COMMON VARIABLE
        /// <summary>
        /// GvId is the IM_Id of the invoice being acted on. Edit, Delete, LR-number and the
        /// tick-based selection helper set it. A non-zero value makes the next Activated refresh
        /// only that invoice. Set_Color_CalculateTotal also uses it to put the cursor back on that
        /// invoice, and Delete and the LR-number action clear it to 0 when they finish.
        /// </summary>
        public long InvoiceId, GvId;
        /// <summary>
        /// intRow is the grid row index of the invoice being acted on. Activated refreshes a single
        /// row only when it is 0 or more. When GvId is 0, Set_Color_CalculateTotal moves the cursor
        /// to this row and then sets it to -1.
        /// </summary>
        public int UpdateId, intRow;
         
        /// <summary>
        /// With "T", the next Activated rebuilds columns, print list and period from the INI before
        /// loading. Any other value makes Activated only reload and then put it back to "T". Within
        /// this class it is only ever assigned "T".
        /// </summary>
        public string UpdateAFlag = "T";     
        public string DataField, DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Print_Invoice1 fills these two arrays from the invoice-type dialog. ReportNameInvoice
        /// holds one or two report base names, and ".rpt" or "L.rpt" is appended to them.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        public string UpdateFlag;
        /// <summary>
        /// A single filter object is reused for every load. Update_FillGV depends on it still
        /// holding the criteria of the last Fill_InviceGridView, because it reads one invoice
        /// through the same filter.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter ();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Handlers that check FilterFlag reload the grid only when it is "T". Activated holds it
        /// at "F" while it sets up controls and sets it to "T" at the end.
        /// </summary>
        public string FilterFlag = "F";
        string LogMessage;
        /// <summary>
        /// CellValueChanged saves to the database only while this is true. Grid rebuilds and
        /// rebinds set it to false first, so values that change during a rebind are not sent back
        /// as edits.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// This is the table the grid is bound to. FillGV replaces it, DELETE_Function and
        /// Update_FillGV edit it and swap in a sorted copy, Set_Color_CalculateTotal sums its
        /// columns, and the search box filters through it.
        /// </summary>
        DataTable dt = new DataTable();
        public DateTime SDate, EDate;
        /// <summary>
        /// Fill_InviceGridView sets these to the period bounds as yyyy-MM-dd text.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// This list box is never placed on the form. btnAttachMent_Click replaces it with a new
        /// instance holding the chosen file paths, and Save_Images copies those paths.
        /// </summary>
        ListBox listBox1 = new ListBox();
        #endregion
        public frmInvoiceCALRIVIOList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load only applies the theme and user rights. Columns, print list, period and data are
        /// set up in Activated, which also runs after Load.
        /// </summary>
        private void frmInvoiceCALRIVIOList_Load(object sender, EventArgs e)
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
                // Every handler in this class builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it and writes it to the exception log. The
                // exception is not rethrown, so the action simply stops at the failing step.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Both entries send btnPrintNew_Click to Print_Invoice1. "InvoiceL" makes it print the
        /// report name with an "L" appended.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceL");
                 
                // Setting Text on a DropDownList combo selects the matching item, so the first
                // entry, "Invoice", becomes the selection. btnPrintNew_Click resets to it after
                // every print.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         
        //Logged
        private void frmInvoiceCALRIVIOList_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                

                 btnPrintNew.Visible = true;
                // This branch is taken after btnEdit_Click has opened the edit form and left GvId
                // and intRow set. Only that invoice is re-read and replaced in dt. GvId is cleared
                // afterwards, because Set_Color_CalculateTotal still needs it to find the row and
                // put the cursor on it.
                if (GvId != 0 && intRow >= 0)
                {
                    blnGridChanged = false;
                    Update_FillGV();
                    GvId = 0;
                    blnGridChanged = true;
                }
                else
                {
                    // While FilterFlag is "F", the filter-change handlers ignore control changes
                    // made during setup.
                    FilterFlag = "F";
                    // Because UpdateAFlag stays "T" in this class, every activation without a
                    // pending GvId repeats the full setup. That includes resetting the period from
                    // the INI and reloading.
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        AddColumns();

                        Fill_ComboPrint();
                        //Added For CancelButton
                        this.CancelButton = btnCancel;
                        //Added For CancelButton
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                         
                        // In month mode both dates are set to now and the period type is set to
                        // DATEWISE and then MONTHWISE.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string Month = DateTime.Now.Month.ToString();
                            string Year = DateTime.Now.Year.ToString();
                            int Days = DateTime.Now.Day;
                            string FDate;
                            // The window covers the last PeriodDays days but never reaches back
                            // into the previous month. With PeriodDays 7 and today the 20th, the
                            // start is the 13th. Today the 7th or the 5th gives "01", the first of
                            // the month, because Days must be strictly greater than the window.
                            if (Days > intPeriodDays)
                            {
                                // The date is built as day/month/year text and parsed with
                                // that fixed pattern, so the current culture does not matter.
                                FDate = (Days - intPeriodDays) + "/" + Month + "/" + Year;                                 
                            }
                            else
                            {
                                FDate = "01/" + Month + "/" + Year;
                            }
                            amPeriod.FromDate = DateTime.ParseExact(FDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        
                        // FilterFlag turns to "T" only after the first load, so any filter event
                        // raised during setup does not cause a second load.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // Any value other than "T" skips setup for this one activation only. The
                        // flag is put back first, so the next activation does the full setup
                        // again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();

                    }
                }
                
                 
                amPeriod.Focus();
                // The context menu lives in Program.oGlobal and is shared. It is cleared and
                // refilled on each activation so its items call this form's handlers, and it is
                // then attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, new System.EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new System.EventHandler(btnUpdateLRNo_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // This is set again here because the single-row refresh branch above never sets
                // FilterFlag.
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

        #region INVOICE GRIDVIEW

        //Logged
        public void Fill_InviceGridView()
        {
            try
            {
                blnGridChanged = false;
                String InvNo ;

                DateTime FromDate = Convert.ToDateTime(amPeriod.FromDate);
                // The period bounds are kept as yyyy-MM-dd text in strSDate and strEDate and as
                // dates in the filter.
                this.strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = Convert.ToDateTime(FromDate);
                DateTime ToDate = Convert.ToDateTime(amPeriod.ToDate);
                this.strEDate = ToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = Convert.ToDateTime(ToDate);

                // "0" is the default for a bound that the text leaves out.
                string InNo1 = "0";
                string InNo2 = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNo1 = txtInvoiceNo.Text.ToString();
                    // Handles a range "a-b". "120-105" gives x 3, InNo1 "120" and InNo2 "105",
                    // which are swapped to 105..120. "-50" leaves InNo1 "0", giving 0..50. "50-"
                    // leaves InNo2 "0", and after the swap the range is 0..50. Text that is not a
                    // number makes Parse throw, and the catch shows the error.
                    if (InvNo1.Contains("-"))
                    {


                        int len = InvNo1.Length;
                        int x = InvNo1.IndexOf("-");
                        if(x>0)
                        InNo1 = InvNo1.Substring(0, x);
                        if (len != (x + 1))
                        InNo2 = InvNo1.Substring(x + 1);
                        String temp="";
                        if (long.Parse(InNo1) > int.Parse(InNo2))
                        {
                            temp=InNo1;
                            InNo1 = InNo2;
                            InNo2 = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each numeric bound goes through Program.ObjInvoiceDL.GetInvoiceNumber,
                        // and the results are stored as strStartNum and strEndNum. The raw text
                        // stays in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InNo2));

                    }
                    else
                    {
                        // A single number is treated as a range whose start and end are the same.
                        InNo1 = txtInvoiceNo.Text;
                        InNo2 = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InNo1));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InNo2));

                    }
                }
                else
                {
                    // With an empty box only InvoiceNo is cleared. strStartNum and strEndNum are
                    // not touched here, so they keep the values from the last call.
                    InvNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvNo;
                }
                     

                  
                    // The rows are about to be replaced, so Select All is cleared to match the
                    // fresh, unticked grid.
                    chkSelectAll.Checked = false;

                    ObjInvoiceFilter.FilterAccType = "Customer";
                    // The designer sets SelId to 0 until a customer is picked in the list.
                    ObjInvoiceFilter.CustId = alstFilter.SelId;

                    // The month name and month id come from the period control and are passed
                    // along with the date range.
                    ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                    ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                    ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                    // FillGV receives the same shared filter object. Update_FillGV later reuses
                    // it.
                    FillGV(ObjInvoiceFilter);

                
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the period bounds through ref parameters. Only when the last-year box is ticked
        /// and the INI key Common/Year is not 1 is the range widened: from 1 April of the year in
        /// the first four characters of Common/Year1 to 31 March of the year at characters 5 to 8
        /// of Program.CurrentYear. The default "F" for Year is not a number, so a missing key makes
        /// Convert.ToInt32 throw. This method has no catch, so the exception reaches the caller.
        /// </summary>
        public void GET_Date(ref DateTime dtF,ref DateTime dtT)
        {
             dtF = Convert.ToDateTime(amPeriod.FromDate);
            dtT = Convert.ToDateTime(amPeriod.ToDate);
             if (chkshowLastyer.Checked == true)
             {
                 int yearf = System.Convert.ToInt32(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                 if (yearf == 1)
                 {
                     dtF = Convert.ToDateTime(amPeriod.FromDate);
                     dtT = Convert.ToDateTime(amPeriod.ToDate);
                 }
                 else
                 {
                     string FY = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                     string TY = Program.CurrentYear;
                     FY = FY.Substring(0, 4);
                     TY = TY.Substring(5, 4);
                     dtF = Convert.ToDateTime(FY + "-04-01");
                     dtT = Convert.ToDateTime(TY + "-03-31");
                 }

             }
        }
        //Logged
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, only columns defined by the layout appear when dt
                // is bound, however many columns dt has.
                dataGridView1.AutoGenerateColumns = false;
                // This keeps a blank new row at the bottom of the grid. Set_Color_CalculateTotal
                // writes the column sums into it, and most loops stop at Rows.Count - 1 to leave
                // it out.
                dataGridView1.AllowUserToAddRows = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Logged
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         
        #endregion

        #region BUTTON EVENTS

        /// <summary>
        /// Opens the edit form for exactly one invoice. It leaves GvId set so that, when this form
        /// is activated again, Activated re-reads just that invoice.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int ChkCount = 0;
                // CurrentRowFlag "T" makes the selection come from the tick boxes. Any other value
                // uses the current row instead.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload writes the ticked row's id straight into GvId and its index
                    // into intRow, and stops counting at 2.
                    Get_Selected_Invoices(ref ChkCount, ref GvId);
                    if (ChkCount > 1 || ChkCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // With zero or several ticks, every tick is cleared, including the totals
                        // row, and focus goes back to column 0 of the current row. A null
                        // CurrentRow there throws, and the catch shows the error.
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
                        return;
                    // The last row holds the totals and has no invoice behind it, so choosing it
                    // does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                // A row whose column-1 cell has a LightYellow style cannot be edited. The colours
                // are compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // Validate_InvoiceEdit returning true means the user is warned that money has been
                // received. Only the answer No stops the edit.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Result == true)
                {
                    DialogResult dlgres = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine +
                      "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres != DialogResult.No)
                    {

                    }
                    else
                        return;
                }
                

                // The invoice number is read only for the log line that follows.
                String InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // The edit form opens non-modally in the same MDI parent. Show is called first, so
                // its Load has already run when Fill_ControlsWithData(GvId) fills it.
                frmInvoiceCALRIVIONew frminvoice1 = new frmInvoiceCALRIVIONew();    
                frminvoice1.SaveFlag = "Edit";
                frminvoice1.EditId = Convert.ToInt64(GvId.ToString());
                frminvoice1.MdiParent = this.MdiParent;
               
                    frminvoice1.Show();
                    frminvoice1.Fill_ControlsWithData(GvId); 

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //Logged
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the selected ids in the shared state and
                // stores a new instance of this form in Program.frmZInvoiceList.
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
        /// <summary>
        /// Always starts from a new table. Passing id 0 to ReadAll_InvoiceList_RKTS reads every
        /// invoice that matches the filter, while Update_FillGV passes one id to read a single
        /// invoice.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_RKTS(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding the new table replaces all rows. Colours and totals are then reapplied,
                // because they live on the grid rows and not in dt.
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
        /// Colours each invoice row by its payment state, writes the sums of five dt columns into
        /// the trailing blank row, and puts the cursor on the invoice in GvId or on row intRow.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    if (dataGridView1.Rows.Count - 1 != k)
                    {
                        if (Convert.ToDouble(dataGridView1["Pending", k].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmt", k].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                    }
                    
                    
                }

                // Compute returns DBNull when dt has no rows or all values are null, and its text
                // is then "", so the cell is left alone. With bill amounts 100, 200 and 300, the
                // totals row gets 600 in IM_BillAmt. The sums cover all of dt, not just the rows
                // the grid shows.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }

                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null)
                {
                    if (dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                    }

                }
                if (dt.Compute("Sum(Pending)", "") != null)
                {
                    if (dt.Compute("Sum(Pending)", "").ToString() != "")
                    {
                        dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pending)", "");
                    }

                }
                if (dt.Compute("Sum(IM_CommPer)", "") != null)
                {
                    if (dt.Compute("Sum(IM_CommPer)", "").ToString() != "")
                    {
                        dataGridView1["IM_CommPer", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommPer)", "");
                    }

                }
                if (dt.Compute("Sum(IM_CommAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_CommAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_CommAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommAmt)", "");
                    }

                }

                dataGridView1.Focus();
                // The totals row takes the application-wide last-row colours so it stands out from
                // the invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // When GvId is set, the invoice is found in dt by IM_Id and its index is used as
                // the grid row. This relies on the grid being bound to dt in the same row order.
                // If the id is not found, SelRows[0] throws and the empty catch ends the method.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] SelRows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(SelRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // When GvId is 0, the cursor goes to row intRow, for example the position
                        // of a deleted invoice, and intRow is set to -1 so later calls skip this
                        // step.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception )
            {
            }

        }

        /// <summary>
        /// Deletes invoice GvId in the database and then updates the grid from the local dt,
        /// without reading the list again.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_RKTS(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                blnGridChanged = false;
                // The id is put in quotes in the filter. If the row is not in dt, SelRows[0]
                // throws after the database delete has already run, and the catch shows the error.
                DataRow[] SelRows = dt.Select("IM_Id='" + GvId + "'");
                int intRow1 = dt.Rows.IndexOf(SelRows[0]);
                dt.Rows.RemoveAt(intRow1);
                DataView dv = new DataView(dt);
                // Sorting through a DataView and calling ToTable produces a new table in date and
                // invoice-number order. dt is replaced with it, so later row indexes in dt match
                // the rebound grid.
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared before recolouring, so the cursor moves to row intRow. After
                // deleting row 3 of 10, the cursor lands on the new row 3, which was row 4.
                GvId = 0;
                Set_Color_CalculateTotal();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

         

        //Logged
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int ChkCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref ChkCount, ref GvId);
                    if (ChkCount > 1 || ChkCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                

                String InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after both Yes and No, so a later Activated does not take the
                // single-row refresh path for this id.
                GvId = 0;
                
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
        /// Returns the IM_Id values of ticked, visible rows as comma-separated text and sets
        /// intSelRecs to their count. For example, ids 5 and 9 give "5,9" and 2. With nothing
        /// ticked it returns "". If an exception is caught, it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                intSelRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    
                    // Convert.ToBoolean turns the 1 or 0 written by the select-all loops, and a
                    // null empty tick cell, into true or false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvoiceId = 0;
                        // Rows hidden by the search box are left out even when ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                }
                return InvoiceIds;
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
        /// Does the same as Get_Selected_Invoices and also sets Result to true when any selected
        /// row has a Flag other than "C" or an AgentName cell coloured YellowGreen. Result is never
        /// set back to false here, so the caller's starting value counts.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                intSelRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }

                            InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                }
                return InvoiceIds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #region COMBO SELECTED VALUE CHANGE FUNCTION
        //Logged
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

        //Logged
        #region ALSTLIST BUTTON EVENTS
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    

        /// <summary>
        /// Picking a customer reloads the grid at once, without waiting for the Filter button.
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

        #endregion      

      

        #endregion
        //Logged
        #region "Peroid Methods"

        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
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
        /// Click runs after the check box has changed, so Checked is already the new state. Ticks
        /// are written as 1 or 0 on all rows except the totals row, including rows hidden by
        /// search. The selection readers skip hidden rows.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount;
                if (chkSelectAll.Checked == true)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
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
        /// Opens the LR-number dialog for the current row, then re-reads only that invoice. On the
        /// totals row nothing is done.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // A null CurrentRow makes row.Index throw, and the catch shows the error.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                    return;

                frmUpdateLRNo frm11 = new frmUpdateLRNo();
                frm11.SaveFlag = "Edit";
                frm11.Flag = "N";
                frm11.ItemId = Convert.ToInt64(GvId.ToString());
                // The dialog is modal, so the single-row refresh waits until it closes. It runs
                // whatever way the dialog was closed.
                frm11.ShowDialog();
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 13 is the Enter key. It is turned into a Tab so focus moves to the next control.
                if (e.KeyChar == 13)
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
        /// KeyPreview is on, so Enter pressed in most child controls also reaches this handler and
        /// reloads the grid with the current filters.
        /// </summary>
        private void frmInvoiceCALRIVIOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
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
        /// Prints a list report for the ticked, visible rows. Rows whose column 5 reads "reference"
        /// go into a second list that is printed by a paired report in its own viewer. The combo
        /// text chooses the report pair.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string InvoiceIds = "";
                string RefInvoiceIds = "";
                DateTime SDate, EDate;
                SDate = Convert.ToDateTime(amPeriod.FromDate);
                EDate = Convert.ToDateTime(amPeriod.ToDate);
                int intActualRecs = dataGridView1.Rows.Count - 1;
                int intResultRecs = 0;
                int intRefRecs = 0;
                // Both arrays are sized to the number of invoice rows, Rows.Count - 1, and are
                // filled only up to the matching counts.
                long[] IIds = new long[intActualRecs];
                long[] RIIds = new long[intActualRecs];
 
                long Id;
                for (int i = 0; i < dataGridView1.Rows.Count ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is found by position, so this test depends on the column
                            // order of the saved grid layout.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RefInvoiceIds = (RefInvoiceIds + Id.ToString()) + ",";
                                RIIds[intRefRecs] = Id;
                                intRefRecs++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                InvoiceIds = (InvoiceIds + Id.ToString()) + ",";
                                IIds[intResultRecs] = Id;
                                intResultRecs++;
                            }
                        }
                    }

                }

                // If nothing is ticked, a message is shown and printing stops before any viewer is
                // opened.
                if (intResultRecs > 0 || intRefRecs > 0)
                {
                    
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                if (RefInvoiceIds.Length > 0)
                {
                    RefInvoiceIds = RefInvoiceIds.Substring(0, RefInvoiceIds.Length - 1);
                }
                String reportpath = "";
                string RefreportPath = "";
                // These are the default reports for the ordinary and reference lists. Branches
                // that set only reportpath, such as "Till Date Cust Due List", keep the default
                // reference report "OPReferenceList1.rpt".
                reportpath = "rptInvoiceList.rpt";
                RefreportPath = "OPReferenceList1.rpt";
                if (this.cmbPrintList.Text == "CustomerWiseSummary")
                {
                    reportpath = "rptCustomerWiseSummary.rpt";
                    RefreportPath = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    reportpath = "rptAgentWiseSummary.rpt";
                    RefreportPath = "OPAgentWiseSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "Cust Due List")
                {
                    reportpath = "rptCustDueList.rpt";
                    RefreportPath = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    reportpath = "rptTillDateCustomerDueList.rpt";
                }
                else if (this.cmbPrintList.Text == "CustWise Outstanding")
                {
                    reportpath = "rptCustDueListL.rpt";
                    RefreportPath = "OPrptCustomerDueListL.rpt";
                }
                else if (this.cmbPrintList.Text == "AgentWise OutStanding")
                {
                    reportpath = "rptAgentWiseDueList.rpt";
                    RefreportPath = "OPrptAgentWiseDueList.rpt";
                }
                else if (this.cmbPrintList.Text == "AgentWise CustList")
                {
                    reportpath = "AgentCustSummary1.rpt";
                    RefreportPath = "OPAgentCustSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent Summary")
                {
                    reportpath = "AgentSummary1.rpt";
                    RefreportPath = "OPAgentSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    reportpath = "AgentCommOutStanding.rpt";
                    RefreportPath = "AgentCommOutStanding.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    reportpath = "rptAgentWiseDueDetailList.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStandingDetail")
                {
                    reportpath = "rptAgentWiseDueDetailList.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStanding")
                {
                    reportpath = "rptOutstandingCust.rpt";
                }
                else if (this.cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    reportpath = "rptCustDueListDetail.rpt";
                }
                else if (this.cmbPrintList.Text == "Transport-Haste")
                {
                    reportpath = "rptTransportHaste.rpt";
                }
                else if (cmbPrintList.Text == "Aknowledgement")
                {
                    reportpath = "rptAcknowledgement.rpt";
                }
                else if (cmbPrintList.Text == "Ackn.Receipt")
                {
                    reportpath = "rptInvoiceAckList.rpt";
                }


                // ToShortDateString uses the current culture, so the header date format follows
                // the machine settings.
                String HeaderName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer(); List<AmisysItem> ParameterList = new List<AmisysItem>();
                // The ordinary report runs when at least one ordinary id is selected.
                if (InvoiceIds.Length > 0)
                {

                    rptViewer.ReportName = reportpath;
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    ParameterList.Add(new AmisysItem("strIds1", 0, InvoiceIds, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParameterList.Add(new AmisysItem("Header", 0, HeaderName, 0));
                    String todate=amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParameterList.Add(new AmisysItem("Todate", 0, todate.ToString(), 0));
                    String addlogo = "CUSTOMER DUE LIST";
                    ParameterList.Add(new AmisysItem("HeaderName", 0, addlogo, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    String BankAccIds = "";

                    // GetIds receives the bank and cash group ids joined with a comma, and its
                    // result is passed on as BankAccIds.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParameterList.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));
                    ParameterList.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParameterList.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParameterList.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParameterList.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
     
                    rptViewer.ParameterList = ParameterList;
                    rptViewer.Show();

                }
                if (RefInvoiceIds.Length > 0)
                {
                    // A separate viewer is created, so when both lists have ids, two report
                    // windows open. The reference report gets only the id list and the current
                    // year.
                    rptViewer = new ABM_6.Reports.Master.rptViewer();
                    rptViewer.ReportName = RefreportPath; 
                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("strIds1", 0, RefInvoiceIds, 0));
                    ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rptViewer.ParameterList = ParameterList;
                    rptViewer.Show();
                }
                // After printing, Select All and every tick, including the totals row, are cleared
                // so the next action starts with no selection.
                this.chkSelectAll.Checked = false;
                 
                


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Opens one report viewer for both kinds of row. The reference ids go as text in strIds1,
        /// and both id arrays go as intid and intRefid. An empty id list becomes "0", so a
        /// parameter is never empty. The arrays keep zeros in their unused slots.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string InvoiceIds = "";
                string RefInvoiceIds = "";
                DateTime SDate, EDate;
                SDate = Convert.ToDateTime(amPeriod.FromDate);
                EDate = Convert.ToDateTime(amPeriod.ToDate);
                int intActualRecs = dataGridView1.Rows.Count - 1;
                int intResultRecs = 0;
                int intRefRecs = 0;
                long[] IIds = new long[intActualRecs];
                long[] RIIds = new long[intActualRecs];

                long Id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                RIIds[intRefRecs] = Id;
                                RefInvoiceIds = (RefInvoiceIds + Id.ToString()) + ",";
                                intRefRecs++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                IIds[intResultRecs] = Id;
                                InvoiceIds = (InvoiceIds + Id.ToString()) + ",";
                                intResultRecs++;
                            }
                        }
                    }

                }

                if (intResultRecs > 0 || intRefRecs > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                    InvoiceIds = "0";
                if (RefInvoiceIds.Length > 0)
                {
                    RefInvoiceIds = RefInvoiceIds.Substring(0, RefInvoiceIds.Length - 1);
                }
                else
                    RefInvoiceIds = "0";
                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
                rptViewer.ReportName = "rptInvoiceList.rpt";
                // Only the two summary names change the report; every other combo value prints
                // rptInvoiceList.rpt.
                if (this.cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }

                String HeaderName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("strIds1", 0, RefInvoiceIds, 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, HeaderName, 0));

                rptViewer.ParameterList = ParameterList;
 
                rptViewer.intid = IIds;
                rptViewer.intRefid = RIIds;
               


                rptViewer.Show();
                this.chkSelectAll.Checked = false;




                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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

        //Saved
        #region INVOICE PRINT
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                List<long> lstIds = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                int intCount = 0;
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                InvoiceIds = "";
                InvoiceIds = "";
                for (int i = 0; i < RowCount; i++)
                {
                    long InvoiceId = 0;

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows styled LightYellow in column 1 and rows hidden by search are not
                        // added to the list.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                                intCount++;
                            }
                        }
                     }

                }


                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);

                    // Insert_Data_In_RptInvoice is called only when at least one id was collected.
                    Res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceIds);
                }
                else
                {
                    InvoiceIds = "";
                }
                if (intCount > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                // "Cust Due List" chooses InvoiceList.rpt. Any other combo value prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptViewer.ReportName = "InvoiceList.rpt";
                }
                else
                {
                    rptViewer.ReportName = "CustWiseInvoiceList.rpt";
                }

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                String[] grId = new String[10];
                grId[0] = Program.oGlobal.MacId.ToString();
                // The viewer gets the machine id as item 0. The report data was written to the
                // table just above.
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                rptViewer.Show();

                int RowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount1; i++)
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
        /// Prints the customer due list for ticked, visible rows through the parameter-based
        /// viewer: "Cust Due List" gives rptCustDueList.rpt and anything else gives
        /// rptCustDueListL.rpt. Ids, header, order flag "D" and a fixed title are passed as
        /// parameters.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                //COMMON VARIABLES
                int intActualRecs = dataGridView1.Rows.Count-1;
                DateTime SDate, EDate;
                SDate = Convert.ToDateTime(amPeriod.FromDate);
                EDate = Convert.ToDateTime(amPeriod.ToDate);

                int intResultRecs = 0;
                long[] IIds = new long[intActualRecs];

                String strIds;
                strIds = "";

                long Id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IIds[intResultRecs] = Id;
                            strIds = (strIds + Id.ToString()) + ",";
                            intResultRecs++;
                        }
                    }

                }

                if (intResultRecs > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // At least one id was collected, so there is a trailing comma to cut off.
                strIds = strIds.Substring(0, strIds.Length - 1);



                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptViewer.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rptViewer.ReportName = "rptCustDueListL.rpt";
                }
                 
               
                String HeaderName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                ParameterList.Add(new AmisysItem("Header", 0, HeaderName, 0));
                ParameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                String addlogo = "CUSTOMER DUE LIST";
                ParameterList.Add(new AmisysItem("HeaderName", 0, addlogo, 0));
 
                rptViewer.ParameterList = ParameterList;


                rptViewer.Show();

                this.chkSelectAll.Checked = false;




                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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


        //Saved
        #region SALES REGISTER
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int RowCount = dataGridView1.Rows.Count;
                string Reportpath = "";
                List<long> lstIds = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;


                int SelRecs = 0;
                String InvoiceIds = "";
                InvoiceIds = Get_Selected_Invoices(ref SelRecs);
                if (SelRecs > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The report table is emptied before the new ids are inserted, so the report shows
                // only this selection.
                int Result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strInvoiceOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                 
                Result = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(InvoiceIds);
                
                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "SalesRegister.rpt";

                Reportpath = "SalesRegister.rpt";
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                String[] grId = new String[10];
                grId[0] = Program.oGlobal.MacId.ToString();
                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(Reportpath, Program.oGlobal.RptPath, 3, grId);
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                rptViewer.Show();

                int RowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount1; i++)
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

        //Logged
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only when FilterFlag is "T", so changes made by code during setup in
                // Activated do not trigger extra loads.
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
        #region DUELIST
        /// <summary>
        /// Fills the report table with due data for the current period, with account 0 and an empty
        /// id list, and shows CustomerDueList.rpt with the machine id as item 0. It ignores ticks.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                
                String Ids = "";
                long AccountId = 0;
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Res = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccountId, Ids, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "CustomerDueList.rpt";
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                rptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region COMBO SELECTED VALUE CHANGE FUNCTION
        //Logged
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
        //Logged
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                int SelectRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvoiceId = 0;
                        InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                        SelectRecs++;
                    }
                }
                if (SelectRecs > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                }
                List<ABM6_Account.Account> lstA = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstI = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvoiceIds != "")
                {
                    // lstA and lstI are indexed together, so item i in both lists is taken to
                    // belong to the same invoice.
                    lstI = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstA, InvoiceIds);
                    for (int i = 0; i < lstI.Count; i++)
                    {
                        String msg1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        String SMS_Description = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg1);
                        // The line starts with the mobile number and a comma, and the expanded
                        // message is appended to it.
                        String ToNumber = lstA[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool FormatExit = SMS_Description.Contains("@");
                        int x = 0;
                        // The template is handled one placeholder at a time. Text before "@" is
                        // copied, the "@word" up to the next space is replaced, and the loop ends
                        // when no "@" is left; the text after the last placeholder is added then.
                        while (FormatExit == true)
                        {
                            String strNewVar = "";
                            int intIndex1 = SMS_Description.IndexOf("@");
                            strNewVar = SMS_Description.Substring(0, intIndex1);
                            ToNumber = ToNumber + strNewVar;
                            // A placeholder that is not listed is copied as it is.
                            SMS_Description = SMS_Description.Substring(intIndex1);
                            int intIndex2 = SMS_Description.IndexOf(" ");
                            if (intIndex2 > 0)
                            {
                                strNewVar = SMS_Description.Substring(0, intIndex2);
                                // With the template "Bill @Invno due @Cmpname" and invoice 45, the
                                // first pass copies "Bill ", replaces "@Invno" with "45 " and
                                // leaves " due @Cmpname". The second pass copies " due ". The
                                // remaining "@Cmpname" has no space, so the else branch appends
                                // the company name. The result is "Bill 45  due " plus the company
                                // name, with two spaces because the replacement adds one and the
                                // rest starts with one.
                                if (strNewVar == "@Invno")
                                {
                                    ToNumber = ToNumber + lstI[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS_Description = SMS_Description.Substring(intIndex2);
                                }
                                else if (strNewVar == "@Invdate")
                                {
                                    ToNumber = ToNumber + lstI[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMS_Description = SMS_Description.Substring(intIndex2);
                                }
                                else if (strNewVar == "@invamt")
                                {
                                    ToNumber = ToNumber + lstI[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS_Description = SMS_Description.Substring(intIndex2);
                                }
                                else if (strNewVar == "@Cmpname")
                                {
                                    ToNumber = ToNumber + Program.CmpName.ToString() + " ";
                                    SMS_Description = SMS_Description.Substring(intIndex2);
                                }
                                else
                                {
                                    ToNumber = ToNumber + strNewVar;
                                    SMS_Description = SMS_Description.Substring(intIndex2);
                                }

                                // A "@Cmpname" left alone at the end is replaced at once, so the
                                // loop does not need another pass for it.
                                if (SMS_Description == "@Cmpname")
                                {
                                    SMS_Description = "";
                                    ToNumber = ToNumber + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS_Description == "@Cmpname")
                                {
                                    SMS_Description = "";
                                    ToNumber = ToNumber + Program.CmpName.ToString();
                                }
                                else
                                {
                                    ToNumber = ToNumber + SMS_Description;
                                    SMS_Description = "";
                                }
                            }
                            FormatExit = SMS_Description.Contains("@");
                            x++;
                        }
                        ToNumber = ToNumber + SMS_Description;

                        String SD = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only when the SMS folder itself was
                        // missing. The file is written to SMS, not to Outbox.
                        if (!System.IO.Directory.Exists(SD + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(SD + "\\SMS");
                            if (!System.IO.Directory.Exists(SD + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(SD + "\\SMS\\Outbox");
                            }
                        }
                        String Datstr = String.Concat(DateTime.Now.Year, DateTime.Now.Month.ToString("00"), DateTime.Now.Day.ToString("00"), "_",
                                         DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00"));
                        // The name is company code, timestamp to the second and invoice number.
                        // Two files for the same invoice in the same second overwrite each other
                        // because of FileMode.Create.
                        String FileName = SD + "SMS\\" + Program.CmpCode.ToString() + "_" + Datstr + "_" + lstI[i].InvNo__IM_InvNo.ToString() + ".csv";

                        System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter s = new System.IO.StreamWriter(fs);
                        s.WriteLine(ToNumber);
                        s.Close();
                    }
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Logged
        #region TEXT CHANGE FUNCTION
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits (48 to 57) and backspace (8) get through.
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
            

        }
        #endregion

        #region COMBO SELECTED VALUE CHANGE FUNCTION
        //Logged
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
        //Logged
        //For Sending SMS For Customer or Agent
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool blnFlagSend = false;
                int RowCount = dataGridView1.Rows.Count;
                string InvoiceIds = "";
                int SelectRecs = 0;
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvoiceId = 0;
                        InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                        SelectRecs++;
                    }
                }
                if (SelectRecs > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }
                else
                {
                    InvoiceIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // An empty selection returns true, which makes btnSMSSeviceNew_Click stop
                    // every further batch.
                    return true;
                }
                List<ABM6_Account.Account> lstA = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstI = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvoiceIds != "")
                {

                    if (strFlag == "A")
                    {
                        lstI = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstA, InvoiceIds);
                    }
                    else
                    {
                        lstI = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstA, InvoiceIds);
                    }
                    for (int i = 0; i < lstI.Count; i++)
                    {
                        // The check below uses this concatenation of all five numbers, starting
                        // from the company's own number. If that number and all five account
                        // numbers are empty, the result is "" and sending stops. If only the
                        // account numbers are empty, the text is not empty and nothing is sent for
                        // this invoice.
                        String ToNumber = Program.oGlobal.SelfMobileNo;
                        if (strFlag != "S")
                        {
                            if (lstA[i].AccDetails.CtMob1__AD_CtMob1 != null)
                                if (lstA[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                {
                                    ToNumber = lstA[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                                }
                            if (lstA[i].AccDetails.CtMob2__AD_CtMob2 != null)
                                if (lstA[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                {
                                    ToNumber = ToNumber + lstA[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                }
                            if (lstA[i].AccDetails.CtMob3__AD_CtMob3 != null)
                                if (lstA[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                {
                                    ToNumber = ToNumber + lstA[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                }
                            if (lstA[i].AccDetails.CtMob4__AD_CtMob4 != null)
                                if (lstA[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                                {
                                    ToNumber = ToNumber + lstA[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                                }
                            if (lstA[i].AccDetails.CtMob5__AD_CtMob5 != null)
                                if (lstA[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                                {
                                    ToNumber = ToNumber + lstA[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                                }
                        }
                        if (ToNumber == "")
                        {
                            MessageBox.Show("Enter Number First");
                            blnFlagSend = true;
                            return true;
                        }
                        // The invoice fields are copied into one SmsVariable, which fills the
                        // template for each recipient of this invoice.
                        SmsVariable s3 = new SmsVariable();
                        s3.Prefix = lstI[i].Prefix__IM_Prefix;
                        s3.InvNo = lstI[i].InvNo__IM_InvNo;
                        s3.InvoiceNo = lstI[i].InvoiceNumber__IM_InvoiceNo;
                        s3.InvDate = lstI[i].Date__IM_Date;
                        s3.LrNo = lstI[i].LRNo__IM_LRNo;
                        s3.LrDate = lstI[i].LRDate__IM_LRDate;
                        s3.Amount = lstI[i].BillAmt__IM_BillAmt;
                        s3.TransportName = lstI[i].TransportName__IM_Transport;
                        s3.CustName = lstI[i].CustName;
                        s3.AgentName = lstI[i].AgentName;

                        if (strFlag != "S")
                        {
                            // Each non-empty number among the five is sent the message separately,
                            // so one invoice can produce up to five messages.
                            if (lstA[i].AccDetails.CtMob1__AD_CtMob1 != null)
                                if (lstA[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                ToNumber = lstA[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, ToNumber, lstI[i].InvNo__IM_InvNo.ToString(), s3);
                            }
                            if (lstA[i].AccDetails.CtMob2__AD_CtMob2 != null)
                                if (lstA[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                ToNumber = lstA[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, ToNumber, lstI[i].InvNo__IM_InvNo.ToString(), s3);
                            }
                            if (lstA[i].AccDetails.CtMob3__AD_CtMob3 != null)
                                if (lstA[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                ToNumber = lstA[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, ToNumber, lstI[i].InvNo__IM_InvNo.ToString(), s3);
                            }
                            if (lstA[i].AccDetails.CtMob4__AD_CtMob4 != null)
                                if (lstA[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                ToNumber = lstA[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, ToNumber, lstI[i].InvNo__IM_InvNo.ToString(), s3);
                            }
                            if (lstA[i].AccDetails.CtMob5__AD_CtMob5 != null)
                                if (lstA[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                ToNumber = lstA[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, ToNumber, lstI[i].InvNo__IM_InvNo.ToString(), s3);
                            }
                        }
                        else
                            Send_Message(SMSDesc, ToNumber, lstI[i].InvNo__IM_InvNo.ToString(), s3);

                    }
                }
                return blnFlagSend;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Builds the text with sms.Create_Message_Invoice and sends it through the gateway with
        /// the stored SMS credentials. Only a reply of exactly "OK" writes a "number,message" line
        /// to a .csv file in SMS\Outbox.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, SmsVariable clsVariable)
        {
            String SendMSg = sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            String ReturnValue = "";
            ReturnValue = sms.SendSMS_GateWay_New(Number, SendMSg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (ReturnValue == "OK")
            {
                String SD = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(SD + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(SD + "\\SMS");
                }
                if (!System.IO.Directory.Exists(SD + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(SD + "\\SMS\\Outbox");
                }
                String Datstr = String.Concat(DateTime.Now.Year, DateTime.Now.Month.ToString("00"), DateTime.Now.Day.ToString("00"), "_",
                                    DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00"));
                String FileName = SD + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + Datstr + "_" + InvNo + ".csv";

                System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter s = new System.IO.StreamWriter(fs);
                SendMSg = Number + "," + SendMSg;
                s.WriteLine(SendMSg);
                s.Close();
            }
        }
        //Sending sms to selected customer
        //Logged
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // On the totals row IM_Id is empty, so nothing is sent. A null CurrentRow throws,
                // and the catch shows the error.
                if (dataGridView1["IM_Id", intRow].Value == null)
                    return; 
                frmsms frmsend = new frmsms();
                bool blnFlagSend = false;
                frmsend.ShowDialog();
                String[] strCustomerForSMS = frmsend.Item;
                String[] strCustomerForSMSSelf = frmsend.ItemS;
                String[] strAgentForSMS = frmsend.ItemA;

                String[] sd = frmsend.SMSDescription;
                String[] sd2 = frmsend.SMSDescriptionSelf;
                String[] sd3 = frmsend.SMSAgentDescriptionAgent;
                //Send Message to Customer
                if (strCustomerForSMS != null)
                {
                    if (strCustomerForSMS.Length > 0)
                    {
                        // Item and SMSDescription are read in step, so entry i of the description
                        // array is the text for entry i of the recipient array. The same holds for
                        // ItemA with the agent texts and ItemS with the self texts.
                        for (int i = 0; i < strCustomerForSMS.Length; i++)
                        {
                            blnFlagSend = sendSMS(sd[i], "C");
                            if (blnFlagSend)
                                return;
                        }
                    }
                }
                if (strAgentForSMS != null)
                {
                    if (strAgentForSMS.Length > 0)
                    {
                        for (int i = 0; i < strAgentForSMS.Length; i++)
                        {
                            blnFlagSend = sendSMS(sd3[i], "A");
                            if (blnFlagSend)
                                return;
                        }
                    }
                }
                if (strCustomerForSMSSelf != null)
                {
                    if (strCustomerForSMSSelf.Length > 0)
                    {
                        for (int i = 0; i < strCustomerForSMSSelf.Length; i++)
                        {
                            blnFlagSend = sendSMS(sd2[i], "S");
                            if (blnFlagSend)
                                return;
                        }
                    }
                }
                MessageBox.Show("OK");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Logged


        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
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

        //Logged
        #region BUTTON EVENTS
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int SelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                string RcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlag);

                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region TEXT CHANGE FUNCTION
        /// <summary>
        /// Allows digits and backspace, and a hyphen (45) only while the text has none yet, so at
        /// most one range separator can be typed. Enter is blocked here, but with KeyPreview the
        /// form's KeyPress handler sees it first and reloads.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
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
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 45))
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
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace and the decimal point (46).
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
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

        #endregion
        /// <summary>
        /// Refuses to print when any ticked, visible row is a "reference" row. Otherwise it refills
        /// the report table with detail data for the selection and shows InvoiceListDetail.rpt with
        /// the machine id.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                List<long> lstIds = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;


                for (int id2 = 0; id2 < dataGridView1.Rows.Count; id2++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, id2].Value) == true)
                    {
                        if (dataGridView1.Rows[id2].Visible == true)
                        {
                            if (dataGridView1[5, id2].Value != null)
                                if (dataGridView1[5, id2].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                        }
                    }
                }


                int SelRecs = 0;
                String InvoiceIds = "";
                InvoiceIds = Get_Selected_Invoices(ref SelRecs);
                if (SelRecs > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(InvoiceIds);


                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "InvoiceListDetail.rpt";

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                String[] grId = new String[10];
                grId[0] = Program.oGlobal.MacId.ToString();
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();
                rptViewer.Show();

                int RowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount1; i++)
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
        /// Prints rptInvoiceDetailsList.rpt for ticked, visible rows through the parameter-based
        /// viewer after the same "reference" check. The check skips the totals row, and the
        /// collecting loop runs over all rows.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string InvoiceIds = "";
                int intActualRecs = dataGridView1.Rows.Count - 1;
                int intResultRecs = 0;
                for (int i = 0; i < intActualRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null)
                                if (dataGridView1[5, i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                        }
                    }
                }

                //COMMON VARIABLES
                
                DateTime SDate, EDate;
                SDate = Convert.ToDateTime(amPeriod.FromDate);
                EDate = Convert.ToDateTime(amPeriod.ToDate);

                
                long[] IIds = new long[intActualRecs];

               

                long Id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvoiceIds = (InvoiceIds + Id.ToString()) + ",";
                            IIds[intResultRecs] = Id;
                            intResultRecs++;
                        }
                    }

                }

                if (intResultRecs > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                }


                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
 
                rptViewer.ReportName = "rptInvoiceDetailsList.rpt";
              

                String HeaderName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("strIds1", 0,InvoiceIds, 0));
                 
               
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, HeaderName, 0));

                rptViewer.ParameterList = ParameterList;
               

                rptViewer.Show();
                this.chkSelectAll.Checked = false;




                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the search box is left empty, it shows the hint text again and the grid is rebound
        /// to a plain view of dt, so the search filter is gone and colours and totals are
        /// reapplied.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the hint text raises TextChanged, which ignores this exact text, so
                    // no search runs.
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

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is not searched. Any other text is passed, together with the grid and
            // dt, to AmiGridView.Serch_New.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Switches the whole grid's ReadOnly flag as the cursor moves. The totals row is locked,
        /// the tick column 0 and the four delivery columns are editable, and every other cell is
        /// locked. Ticking works only because this handler unlocks column 0.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell objVCell = dataGridView1.CurrentCell;
                int intRowCount = dataGridView1.Rows.Count;
                int ColumnIndex = objVCell.ColumnIndex;
                int RowIndex = objVCell.RowIndex;
                if (RowIndex == intRowCount - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                if (ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                if (dataGridView1.Columns[ColumnIndex].Name == "IM_DeliveryAt" || dataGridView1.Columns[ColumnIndex].Name == "IM_EntryDate" || dataGridView1.Columns[ColumnIndex].Name == "IM_DeliverdBy" || dataGridView1.Columns[ColumnIndex].Name == "IM_DeliverDate")
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                dataGridView1.ReadOnly = true;
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);                
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
   

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
        /// Fills the report table with agent-outstanding data for ticked, visible rows not styled
        /// LightYellow, and shows AgentWiseOutstanding.rpt with the machine id. The table is
        /// emptied before the selection is checked.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string InvoiceIds = "";
                int intResultRecs = 0;
                int intResultRow = dataGridView1.Rows.Count;
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                InvoiceIds = "";
                InvoiceIds = "";
                for (int id2 = 0; id2 < intResultRow; id2++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, id2].Value) == true)
                    {
                        long InvoiceId = 0;
                        if (dataGridView1[1, id2].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[id2].Visible == true)
                            {
                                InvoiceId = long.Parse(dataGridView1["IM_Id", id2].Value.ToString());

                                InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                                intResultRecs++;
                            }
                        }
                    }
                }
                if (intResultRecs > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                    Res = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(InvoiceIds, "");
                }
                else
                {
                    InvoiceIds = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewer.ReportName = "AgentWiseOutstanding.rpt";

                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();

                rptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptAgentWiseDueList.rpt through the parameter-based viewer, with only the id list
        /// as a parameter, for ticked, visible rows not styled LightYellow.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                //COMMON VARIABLES
                int intActualRecs = dataGridView1.Rows.Count-1;
                DateTime SDate, EDate;
                SDate = Convert.ToDateTime(amPeriod.FromDate);
                EDate = Convert.ToDateTime(amPeriod.ToDate);

                int intResultRecs = 0;
                long[] IIds = new long[intActualRecs];

                String strIds;
                 
                strIds = "";

                long Id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                 Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                IIds[intResultRecs] = Id;
                                strIds = (strIds + Id.ToString()) + ",";
                                intResultRecs++;
                            }
                        }
                    }

                }

                if (intResultRecs > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strIds = strIds.Substring(0, strIds.Length - 1);



                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
                rptViewer.ReportName = "rptAgentWiseDueList.rpt";
              

                String HeaderName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                
                rptViewer.ParameterList = ParameterList;
               


                rptViewer.Show();
                this.chkSelectAll.Checked = false;




                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Fills the report table for the ticked invoices, leaving out the totals row and
        /// LightYellow rows. "AgentWise CustList" passes flag "C" and shows AgentCustSummary.rpt;
        /// any other combo value passes "" and shows AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strHeader = cmbPrintList.Text.ToString();
                string InvoiceIds = "";
                int intResultRecs = 0;
                int Res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                InvoiceIds = "";
                int intResultRow = dataGridView1.Rows.Count - 1;
                InvoiceIds = "";
                for (int id2 = 0; id2 < intResultRow; id2++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, id2].Value) == true)
                    {
                        long InvoiceId = 0;
                        if (dataGridView1[1, id2].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[id2].Visible == true)
                            {
                                InvoiceId = long.Parse(dataGridView1["IM_Id", id2].Value.ToString());

                                InvoiceIds = InvoiceIds + InvoiceId.ToString() + ",";
                                intResultRecs++;
                            }
                        }
                    }
                }
             
                if (intResultRecs > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (InvoiceIds.Length > 0)
                {
                    InvoiceIds = InvoiceIds.Substring(0, InvoiceIds.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Res = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(InvoiceIds, "C");
                    }
                    else
                    {
                        Res = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(InvoiceIds, "");
                    }
                }
                else
                {
                    InvoiceIds = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer rptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rptViewer.ReportName = "AgentSummary.rpt";
                }
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                rptViewer.ParameterFieldCount = 3;
                rptViewer.item[0] = Program.oGlobal.MacId.ToString();

                rptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Parameter-based version. "Agent Summary" picks AgentSummary1.rpt, and every other value
        /// picks AgentCustSummary1.rpt. Only the id list is passed.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strHeader = cmbPrintList.Text.ToString();

                int intActualRecs = dataGridView1.Rows.Count - 1;
                DateTime SDate, EDate;
                SDate = Convert.ToDateTime(amPeriod.FromDate);
                EDate = Convert.ToDateTime(amPeriod.ToDate);

                int intResultRecs = 0;
                long[] IIds = new long[intActualRecs];
                String strIds;
                strIds = "";
                long Id;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                IIds[intResultRecs] = Id;
                                strIds = (strIds + Id.ToString()) + ",";
                                intResultRecs++;
                            }
                        }
                    }

                }

                if (intResultRecs > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                strIds = strIds.Substring(0, strIds.Length - 1);



                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Agent Summary")
                {
                    rptViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rptViewer.ReportName = "AgentCustSummary1.rpt";
                }


                String HeaderName = "From :  " + SDate.ToShortDateString() + "   To :  " + EDate.ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                rptViewer.ParameterList = ParameterList;



                rptViewer.Show();
                this.chkSelectAll.Checked = false;




                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Runs on both ticking and unticking. It switches the period to month mode with the month
        /// set to "-------All-------" and reloads.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
        #region ALSTLIST BUTTON EVENTS

        private void alstagent_SelIndexChanged()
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
        /// Prints invoice documents for ticked rows, leaving out the totals row. A dialog chooses
        /// the invoice types, which supply the second id list and one or two report names. This
        /// method has no catch of its own, and its only caller here, btnPrintNew_Click, catches.
        /// </summary>
        public void Print_Invoice1()
        {
            
                int intNewRecs = dataGridView1.Rows.Count - 1;
                int intActualRecs = 0;
                String Invoicestr = "";
                String Ids = "";
                List<long> lstIIds = new List<long>();

                for (int i = 0; i < intNewRecs; i++)
                {
                    long Id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        Invoicestr = (Invoicestr + Id.ToString()) + ",";
                        intActualRecs++;
                                      
                    }

                }
              
                if (intActualRecs == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Invoicestr = Invoicestr.Substring(0, Invoicestr.Length - 1);


                String option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew fr = new frmInvoiceMultiTypeNew();
                fr.SectionName = "DBSalesInvoiceList";
                fr.InvoiceFlag = "OLD";
                // The dialog is modal. An empty item array means it was closed without choosing,
                // and nothing is printed.
                fr.ShowDialog();
                itemType = fr.item;
                Ids = fr.Ids;
                ReportNameInvoice = fr.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int Index = itemType.Length;

                String Header;
                Header = "Y";
                // The With Address box decides the HeaderVisible parameter: "Y" when ticked and
                // "N" when not.
                if (ChkWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }


                ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();

                rptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                String strReportName = ReportNameInvoice[0].ToString() + ".rpt";
                if(ReportNameInvoice.Length>1)
                strReportName = ReportNameInvoice[1].ToString() + ".rpt";

                // When the dialog returns one name, or two equal names, one report is shown. With
                // names A and B, both A.rpt and B.rpt are shown, each with the same parameters.
                // "InvoiceL" adds "L" only to the first report name.
                if (strReportName == rptViewer.ReportName)
                {
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    rptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    if (this.cmbPrintList.Text == "InvoiceL")
                        rptViewer.ReportName = ReportNameInvoice[0].ToString() + "L.rpt";
                    // With Preview unticked, DirectPrint is set to "T" on the viewer.
                    if (chkPrintPreview.Checked == false)
                        rptViewer.DirectPrint = "T";
                    // DMFactor comes from MaxCounter1 in the DBSalesInvoiceList section of the
                    // INI, with "20" as the default.
                    String strNoOfRecs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, Invoicestr, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, strNoOfRecs, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rptViewer.ParameterList = ParameterList;
                    rptViewer.Show();
                }
                else
                {
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    rptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    if (this.cmbPrintList.Text == "InvoiceL")
                        rptViewer.ReportName = ReportNameInvoice[0].ToString() + "L.rpt";
                    if (chkPrintPreview.Checked == false)
                        rptViewer.DirectPrint = "T";
                    String strNoOfRecs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, Invoicestr, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, strNoOfRecs, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rptViewer.ParameterList = ParameterList;
                    rptViewer.Show();
                    rptViewer = new ABM_6.Reports.Master.rptViewer();

                    rptViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        rptViewer.DirectPrint = "T";
                    strNoOfRecs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                    ParameterList.Add(new AmisysItem("strIds1", 0, Invoicestr, 0));
                    ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, strNoOfRecs, 0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    rptViewer.ParameterList = ParameterList;
                    rptViewer.Show();
                }
         
        }
        /// <summary>
        /// Prints a packing slip for ticked, visible rows, leaving out the totals row. A ticked row
        /// whose column 5 is empty or "reference" stops the whole print with a message. The combo
        /// text picks the double, triplicate or single layout.
        /// </summary>
        public void Print_DelivaryChallan()
        {

            int intNewRecs = dataGridView1.Rows.Count - 1;
            int intActualRecs = 0;
            List<long> lstIIds = new List<long>();
            String Challanstr = "";

            for (int j = 0; j < intNewRecs; j++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            Challanstr = (Challanstr + Id.ToString()) + ",";
                            intActualRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intActualRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Challanstr = Challanstr.Substring(0, Challanstr.Length - 1);


            String pHeadetText;

            ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();
            pHeadetText = "P A C K I N G   S L I P";
            if (cmbPrintList.Text == "Packing Slip-Double")
                rptViewer.ReportName = "rptPackingSlipDouble.Rpt";
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                rptViewer.ReportName = "rptPackingSlipTriplicate.Rpt";
            else
                rptViewer.ReportName = "rptPackingSlip.Rpt";
            rptViewer.ReportPath = Program.oGlobal.RptPath;
            // This report reads MaxCounter1 from the ChallanList section of the INI, while
            // Print_Challan reads MaxCounter from the same section.
            String strNoOfRecs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, strNoOfRecs, 0));
                ParameterList.Add(new AmisysItem("Header", 0, pHeadetText, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, Challanstr, 0));
                rptViewer.ParameterList = ParameterList;
            rptViewer.Show();
        }
       

        /// <summary>
        /// Sends "Invoice" and "InvoiceL" to Print_Invoice1, "InvoiceDetail" to the detail list,
        /// and every other value to Print_InvoiceListNew. It then resets the combo to its first
        /// item.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                String pReportName = cmbPrintList.Text;
                if (pReportName == "InvoiceL" || pReportName == "Invoice")
                {
                    Print_Invoice1();
                }
                else if (pReportName == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
                }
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
        /// Same selection and "reference" rules as Print_DelivaryChallan, but prints
        /// rptInvoiceChallan.Rpt with the combo text as the header.
        /// </summary>
        public void Print_Challan()
        {

            int intNewRecs = dataGridView1.Rows.Count - 1;
            int intActualRecs = 0;
            List<long> lstIIds = new List<long>();
            String Challanstr = "";

            for (int j = 0; j < intNewRecs; j++)
            {
                long Id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            Id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            Challanstr = (Challanstr + Id.ToString()) + ",";
                            intActualRecs++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (intActualRecs == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Challanstr = Challanstr.Substring(0, Challanstr.Length - 1);


            String pHeadetText;

            ABM_6.Reports.Master.rptViewer rptViewer = new ABM_6.Reports.Master.rptViewer();

            rptViewer.ReportName = "rptInvoiceChallan.Rpt";
            rptViewer.ReportPath = Program.oGlobal.RptPath;
            String strNoOfRecs = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
                 pHeadetText = cmbPrintList.Text;
            List<AmisysItem> ParameterList = new List<AmisysItem>();
            ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParameterList.Add(new AmisysItem("DMFactor", 0, strNoOfRecs, 0));
            ParameterList.Add(new AmisysItem("Header", 0, pHeadetText, 0));
            ParameterList.Add(new AmisysItem("strIds1", 0, Challanstr, 0));
            rptViewer.ParameterList = ParameterList;
            rptViewer.Show();
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in Program.oGlobal and stores a
        /// new instance of this form, so the program holds an unclosed instance of the list for its
        /// next use.
        /// </summary>
        private void frmInvoiceCALRIVIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmInvoiceCALRIVIOList();
        }

        /// <summary>
        /// Counts ticked rows, leaving out the totals row and without checking visibility. It
        /// returns as soon as a second tick is found, so the count is 0, 1 or 2. intID and intRow
        /// keep the last ticked row seen: ticks on rows 2 and 7 give count 2, intRow 7 and row 7's
        /// id. With no ticks intID is left unchanged.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs ,ref long intID)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < RowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Callers pass GvId here, so GvId changes even when the count later makes
                        // them refuse the action.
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
        //Logged
        public void Update_FillGV()
        {
            DataTable dttest = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_RKTS(ref dttest, ObjInvoiceFilter, GvId);
            // If the invoice no longer matches the filter, for example because an edit moved its
            // date outside the period, nothing comes back and the old row stays in dt unchanged.
            if (dttest.Rows.Count > 0)
            {
                if (dttest.Rows.Count > 0)
                {
                    // The old row is removed, and the fresh copy is imported at the end of dt. The
                    // sort below moves it back into place. A missing id makes SelRows[0] throw.
                    DataRow[] SelRows = dt.Select("IM_Id='" + GvId + "'");
                    int intRow1 = dt.Rows.IndexOf(SelRows[0]);
                    dt.Rows.RemoveAt(intRow1);
                    dt.ImportRow(dttest.Rows[0]);
                }
                
              }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        //Logged
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting by a column header re-lays the rows, and the per-row colours are applied
            // again.
            Set_Color_CalculateTotal();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExcelReport();
        }
        /// <summary>
        /// Writes a tab-separated text file and appends ".xls" to the chosen name, so "list"
        /// becomes "list.xls". The header row has every visible column's header in upper case.
        /// Cells are written only for ticked rows, so a row that is not ticked adds only a line
        /// break.
        /// </summary>
        public void ExcelReport()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                System.IO.StreamWriter excel = null;
                try
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    string path = "";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        path = saveFileDialog1.FileName;
                    }
                    else
                        return;
                    excel = new System.IO.StreamWriter(path + ".xls");
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {

                        if (dataGridView1.Columns[i].Visible == true)
                        {
                            excel.Write(dataGridView1.Columns[i].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }
                    excel.WriteLine();
                    int j = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        for (int j1 = 0; j1 < dataGridView1.Columns.Count; j1++)
                        {
                            if (dataGridView1.Columns[j1].Visible == true)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1[j1, i].Value != null)
                                    {
                                        // Dates with the default value show as "01/01/0001" and
                                        // are written as an empty cell.
                                        if (dataGridView1[j1, i].Value.ToString() == "01/01/0001")
                                        {
                                            excel.Write("\t");
                                            continue;
                                        }
                                        // The cell text is written as it is.
                                        excel.Write(Convert.ToString(dataGridView1[j1, i].Value) + "\t");
                                        j++;
                                    }
                                }
                            }
                        }
                        excel.WriteLine();
                    }
                    excel.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    if (excel != null) excel.Close();
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies chosen files into the attachment folder of one invoice, chosen by the same rules
        /// as Edit. A fresh listBox1 collects the paths, so cancelling the dialog leaves it empty
        /// and Save_Images copies nothing.
        /// </summary>
        private void btnAttachMent_Click(object sender, EventArgs e)
        {
            try
            {
               
                int SelRecs = 0;
                long InvoiceId=0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref InvoiceId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        InvoiceId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                System.IO.Stream myStream = null;
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                listBox1 = new ListBox();
                openFileDialog1.InitialDirectory = "d:\\";
                openFileDialog1.Filter = "rcc files (*.rcc)|*.rcc|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.Multiselect = true;
                openFileDialog1.Title = "Please Select Source File(s) for Conversion";

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    String ff;
                    foreach (String file in openFileDialog1.FileNames)
                    {
                        ff = file;
                        // OpenFile opens the file named by FileName, and the using block closes it
                        // again right away. The path of each selected file is recorded.
                        if ((myStream = openFileDialog1.OpenFile()) != null)
                        {
                            using (myStream)
                            {
                                listBox1.Items.Add(ff);
                            }
                        }
                    }
                }
                Save_Images(InvoiceId.ToString ());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the attachment folder of one invoice, chosen by the same rules as Edit, in the
        /// Windows shell. The folder is StartupPath\CmpCode\CurrentYear\Invoice\id. If it is
        /// missing, a message is shown. The empty catch ignores any error without a message.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                int SelRecs = 0;
                long InvoiceId = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref InvoiceId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        InvoiceId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                String ChecqDirectory = Application.StartupPath + "\\" + Program.oGlobal.CmpCode + "\\" + Program.CurrentYear + "\\Invoice\\" + InvoiceId.ToString();
                if (!System.IO.Directory.Exists(ChecqDirectory))
                {
                    MessageBox.Show("Not Found Attachment");
                }
                else
                {
                    System.Diagnostics.Process.Start(ChecqDirectory);
                }
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Copies every path in listBox1 into the invoice's attachment folder, creating it if
        /// needed. Each copy is named with the next free number and the ".jpeg" extension, whatever
        /// the source file type.
        /// </summary>
        public void Save_Images(String Id)
        {
            try
            {
                if (listBox1.Items.Count > 0)
                {
                        String ChecqDirectory = Application.StartupPath + "\\" + Program.oGlobal.CmpCode + "\\" + Program.CurrentYear + "\\Invoice\\" + Id.ToString();

                    if (!System.IO.Directory.Exists(ChecqDirectory))
                    {
                        System.IO.Directory.CreateDirectory(ChecqDirectory);
                    }
                        int Cout = 0;
                        // Numbering starts after the count of files already there. With 1.jpeg,
                        // 2.jpeg and 5.jpeg present, Cout is 3, so the first copy is 4.jpeg. The
                        // next number, 5, is taken, so the second copy becomes 6.jpeg.
                        String[] findfiles = System.IO.Directory.GetFiles(ChecqDirectory);
                        Cout = findfiles.Length;
                        for (int im = 0; im < listBox1.Items.Count; im++)
                        {
                            Cout++;
                            String str = ChecqDirectory + "\\" + Cout.ToString() + ".jpeg";
                            while (System.IO.File.Exists(str))
                            {
                                Cout++;
                                str = ChecqDirectory + "\\" + Cout.ToString() + ".jpeg";
                            }


                            String pathString = listBox1.Items[im].ToString();
                            // The number is moved past any file that already has it, so an
                            // existing attachment is kept.
                            if (System.IO.File.Exists(str))
                            {
                                System.IO.File.Delete(str);
                            }
                            System.IO.File.Copy(pathString, str, true);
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
        /// Saves edits to the four delivery columns back to the database, but only while
        /// blnGridChanged is true. Ticks in column 0 do not match those names and are not saved.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    int clmnind = e.ColumnIndex;
                    if (dataGridView1.Columns[clmnind].Name == "IM_DeliveryAt" || dataGridView1.Columns[clmnind].Name == "IM_EntryDate" || dataGridView1.Columns[clmnind].Name == "IM_DeliverdBy" || dataGridView1.Columns[clmnind].Name == "IM_DeliverDate")
                    {
                        // Any of the four columns changing sends all four values of that row
                        // together. Empty dates leave the BaseInvoice defaults, empty texts become
                        // "". DateTime.Parse reads the cell text with the current culture.
                        BaseInvoice objInvoice = new BaseInvoice();
                        if (dataGridView1["IM_DeliverDate", e.RowIndex].Value != null && dataGridView1["IM_DeliverDate", e.RowIndex].Value.ToString() != "")
                        {
                            objInvoice.DeliverDate__IM_DeliverDate = DateTime.Parse(dataGridView1["IM_DeliverDate", e.RowIndex].Value.ToString());
                        }

                        if (dataGridView1["IM_EntryDate", e.RowIndex].Value != null && dataGridView1["IM_EntryDate", e.RowIndex].Value.ToString() != "")
                        {
                            objInvoice.EntryDate__IM_EntryDate = DateTime.Parse(dataGridView1["IM_EntryDate", e.RowIndex].Value.ToString());
                        }
                        if (dataGridView1["IM_DeliveryAt", e.RowIndex].Value != null && dataGridView1["IM_DeliveryAt", e.RowIndex].Value.ToString() != "")
                        {
                            objInvoice.DeliveryAt__IM_DeliveryAt = dataGridView1["IM_DeliveryAt", e.RowIndex].Value.ToString();
                        }
                        else
                        {
                            objInvoice.DeliveryAt__IM_DeliveryAt = "";
                        }
                        if (dataGridView1["IM_DeliverdBy", e.RowIndex].Value != null && dataGridView1["IM_DeliverdBy", e.RowIndex].Value.ToString() != "")
                        {
                            objInvoice.DeliverdBy__IM_DeliverdBy = dataGridView1["IM_DeliverdBy", e.RowIndex].Value.ToString();
                        }
                        else
                        {
                            objInvoice.DeliverdBy__IM_DeliverdBy = "";
                        }
                        objInvoice.Id__IM_Id = long.Parse(dataGridView1["IM_Id", e.RowIndex].Value.ToString());
                        Program.ObjInvoiceDL.Update_Invoice_FromInvoiceList(objInvoice);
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
        /// Stops the error dialog only for the wrong-type formatting error on a null cell. Any
        /// other data error keeps the grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

    }
}
