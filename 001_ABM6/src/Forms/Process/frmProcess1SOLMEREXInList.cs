/*
 * Lists Process 1 job-in records in a grid and starts edit, view, delete, print and
 * jobwork-invoice work from the rows the user picks. The Activated handler does the setup: it
 * fills the combos, sets a date range from the first of the current month to today, builds the
 * grid columns, loads the rows and rebuilds the shared context menu. Fill_InvoiceGridView copies
 * every filter control into ObjInvoiceFilter, FillGridView reads the matching rows into the shared
 * DataTable dt and binds it, and Set_Color_CalculateTotal colours the rows and writes column sums
 * into the last grid row. Column 0 is the selection check box that the print and invoice handlers
 * read, and FilterFlag stops combo events from reloading the grid while the combos are being
 * refilled.
 */
#pragma warning disable 436
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Properties;
using ABM6_Account;

using ObbeNix;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using AmisysPeriodL;

using SyncModels;
using ClassLibrary1;
using System.Drawing.Drawing2D;
using ExpandableGridView;
using ABM6_Complaint.DataLayer;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;


namespace ABM_6.Forms.Process
{
    using Account = ABM6_Account.Account;
    public partial class frmProcess1SOLMEREXInList : Form
    {
        /// <summary>
        /// Container for designer components. It stays null in the code shown, so the Dispose
        /// override in the designer part skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Comma-separated IM_Id values of the checked rows, as built by Get_Selected_Invoices in
        /// btndirectJobworkPurchase_Click and then handed to the jobwork purchase form.
        /// </summary>
        private string strInvoicesList = "";
        /// <summary>
        /// "T" lets cmbsales and CmbUser SelectedIndexChanged reload the grid; "F" blocks it.
        /// Activated sets "F" before refilling the combos and "T" at the end, so filling the combos
        /// does not trigger a reload for each selection it makes.
        /// </summary>
        public string FilterFlag = "F";

        public long InvoiceId;
        /// <summary>
        /// IM_Id of the row last handled by Edit, View or Delete. Together with intRow it makes the
        /// next Activated take the refresh-only path, which then resets both to 0.
        /// </summary>
        public long GvId;

        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid index of the row last acted on. Edit, View, Delete and Print_Report set it from
        /// CurrentRow.
        /// </summary>
        public int intRow;

        public string DataField;
        public string DataValue;

        public string InvoiceType;
        public string Originaldup;

        /// <summary>
        /// Filter object reused across reloads. Fill_InvoiceGridView assigns its fields from the
        /// controls before each call to FillGridView.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Data-layer object built when the form is constructed, from Program.MyCmp2 and
        /// Program.oGlobal. It serves the list read, invoice-number lookup, delete and report-table
        /// calls.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2,Program.oGlobal);

        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Filled in Fill_InvoiceGridView with the period bounds in yyyy-MM-dd form.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Shared buffer for the text that every catch block builds as "Err ~ form ~ method() :
        /// message Source : source". The same text is shown to the user and written to the
        /// exception log.
        /// </summary>
        string LogMessage = "";

        public frmProcess1SOLMEREXInList()
        {
            // Only the controls are built here. All data loading waits for the Activated event.
            InitializeComponent();
        }

        /// <summary>
        /// Fills cmbsales with the accounts whose ids are in Program.oGlobal.Process1InAcc, read
        /// through Program.ObjAccountDL.ReadAccountAll. Each entry holds the account name, the
        /// account id and the first contact person. Fill_InvoiceGridView later turns the selection
        /// into SalesAccIds and InvType.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string strAccIds = "0";

                // The "0" default is replaced at once by the configured id list, which is passed
                // to ReadAccountAll as a string.
                strAccIds = Program.oGlobal.Process1InAcc.ToString();


                List<Account> lstAccounts = new List<Account>();
                lstAccounts = Program.ObjAccountDL.ReadAccountAll(strAccIds.ToString());

                if (lstAccounts.Count > 0)
                {
                    for (int i = 0; i < lstAccounts.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lstAccounts[i].Name__AM_AccName.ToString(), lstAccounts[i].Id__AM_AccId, lstAccounts[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
                    }

                    // On a DropDownList combo, setting Text to the first entry selects it. That
                    // raises SelectedIndexChanged, which reloads only when FilterFlag is "T". If
                    // no accounts come back the combo has no selection, and the later cast of
                    // cmbsales.SelectedItem in Fill_InvoiceGridView throws into its catch.
                    if (cmbsales.Items.Count > 0)
                    {
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, and then the method returns normally, so the caller
                // goes on with whatever was filled before the failure.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// On Load only the theme and the user-rights status are applied. Data and combos are
        /// filled in Activated, which WinForms raises after Load when the form is first shown.
        /// </summary>
        private void frmProcess1SOLMEREXInList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the single entry "PrintList" into cmbPrintList and selects it. btnPrint_Click
        /// chooses its report by comparing this text.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("PrintList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, including when the user returns from a child
        /// form opened by Edit or View. The full setup below runs on every activation except the
        /// refresh-only case.
        /// </summary>
        private void frmProcess1SOLMEREXInList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Refilled on each activation, so any choice the user made in cmbPrintList is
                // reset to its first entry.
                Fill_ComboPrint();
                string JobInvoiceFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInlist", "JobInvFlag", "F");


                // Refresh-only path after a row action. GvId > 0 means Edit, View or Delete ran,
                // so the grid is reloaded with the current filters and then the marker state is
                // cleared. Combos, columns, period and context menu stay as the user left them.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InvoiceGridView();
                    intRow = 0;
                    GvId = 0;
                    return;

                }
                FilterFlag = "F";

                // The two entries decide which account group alstFilter_ShowList offers.
                // Fill_InvoiceGridView sends the chosen text as FilterAccType.
                cmbFilter.Items.Clear();
                cmbFilter.Items.Add("Worker");
                cmbFilter.Items.Add("Supplier");


                cmbFilter.Text = cmbFilter.Items[0].ToString();

                Fill_ComboUser();

                // Esc then triggers btnCancel, which closes the form.
                CancelButton = btnCancel;
                // Sets up the grid columns before fill_comboSales and Fill_InvoiceGridView bind
                // data, so the rows land in the layout defined for "JobworkInlist".
                AddColumns();

                // The default range runs from the first of the current month to now. For month 3
                // the string is "01/3/" followed by the four-digit year. The "d/M/yyyy" pattern
                // accepts both the two-digit day and the single-digit month.
                amPeriod.Period = "DATEWISE";
                string Month = DateTime.Now.Month.ToString();
                string Year = DateTime.Now.Year.ToString();
                string Funday = "01" + "/" + Month + "/" + Year;
                amPeriod.FromDate = DateTime.ParseExact(Funday, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                amPeriod.ToDate = DateTime.Now;

                // Print preview is on by default, so the print handlers open a viewer instead of
                // sending to the printer. The check box itself is hidden in the designer.
                chkPrintPreview.Checked = true;
                fill_comboSales();
                // Runs once explicitly, because FilterFlag was "F" while the combos were filled
                // and their change events did not reload.
                Fill_InvoiceGridView();

                //load contex menu
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The context menu belongs to Program.oGlobal, so it is cleared and refilled on
                // each full activation. Its items then call this form's handlers: jobwork invoice,
                // edit, view, delete and print.
                Program.oGlobal.CMenuStrip.Items.Add("&Jobwork Invoice", null, new EventHandler(this.btndirectJobworkPurchase_Click));
                
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new EventHandler(this.btnEdit_Click));
                
                Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, new EventHandler(this.btnView_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new EventHandler(this.btnDelete_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new EventHandler(this.btnPrint_Click));


                // The grid's right-click menu is the shared strip just filled.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                
                amPeriod.Focus();
                // From here on, changing cmbsales or CmbUser reloads the grid at once.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Turns the filter controls into ObjInvoiceFilter fields and reloads the grid through
        /// FillGridView. It is called from Activated, the Filter button, the Enter key, the account
        /// picker and the combo change handlers. Any parse error in the number boxes ends in the
        /// catch, and the grid keeps its old rows.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                string strAccNo;
                string filtertype = "";
                long CustId = 0;

                // "User" is the placeholder entry with value 0 that Fill_ComboUser adds first.
                // Choosing it sends UserId 0; any other choice sends that user's id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)(CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime sdate = amPeriod.FromDate;
                strSDate = sdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sdate;
                DateTime edate = amPeriod.ToDate;
                strEDate = edate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = edate;

                // SalesId is always 0 and Suffix always "P1" for this list. Print_Report and the
                // jobwork invoice form work with the same "P1" suffix.
                ObjInvoiceFilter.SalesId = 0;
                ObjInvoiceFilter.Suffix = "P1";

                //to filter by invoiceNo
                string start = "0";
                string end = "0";

                string NewString;
                int Loc;
                int slen;



                // txtINvNO_KeyPress limits typed input to digits and one '-', so the text is
                // either one number or a range "a-b". Both forms set InvoiceNo to the raw text,
                // and start and end are passed through ObjJobworkDL.GetInvoiceNumber into
                // strStartNum and strEndNum.
                if (txtINvNO.Text.ToString() != "")
                {
                    NewString = txtINvNO.Text.ToString();

                    if ( NewString.Contains("-"))
                    {

                        // Examples: "12-30" gives Loc 2, start "12" and end "30". "-30" gives Loc
                        // 0, so start stays "0". "12-" has slen equal to Loc + 1, so end stays
                        // "0".
                        slen = NewString.Length;
                        Loc = NewString.IndexOf("-");
                        if (Loc > 0)
                            start = NewString.Substring(0, Loc);
                        if (slen != Loc + 1)
                            end = NewString.Substring(Loc + 1);

                        string strTemp = "";
                        // The bounds are swapped so that start is never above end. For example,
                        // "30-12" becomes 12 to 30, and "12-" becomes 0 to 12.
                        if (long.Parse(start) > long.Parse(end))
                        {
                            strTemp = start;
                            start = end;
                            end = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(start));

                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(end));
                    }
                    else
                    {
                        // A single number is sent as a range whose start and end are the same
                        // value.
                        start = txtINvNO.Text;
                        end = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(start));

                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(end));

                    }
                    
                }
                else
                {
                    // With an empty box, InvoiceNo is sent as an empty string and no start or end
                    // number is assigned.
                    strAccNo = "";
                    ObjInvoiceFilter.InvoiceNo = strAccNo;
                }

                //==to jobout Invoice no filter

                if (txtJoboutno.Text.ToString() != "")
                {
                    strAccNo = ObjJobworkDL.GetInvoiceNumber(long.Parse(txtJoboutno.Text.ToString()));
                    ObjInvoiceFilter.ChallanNo = strAccNo;
                }
                else
                {
                    strAccNo = "";
                    ObjInvoiceFilter.ChallanNo = strAccNo;
                }

                //to filter by supplier
                filtertype = cmbFilter.Text.ToString();
                // The value is "Worker" or "Supplier", the entries that Activated adds to
                // cmbFilter.
                ObjInvoiceFilter.FilterAccType = filtertype;

                // Id of the account picked in alstFilter. The designer starts SelId at 0.
                CustId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = CustId;

                // InvType is assigned only when the selected process account carries a non-null
                // Text2.
                if (((AmisysItem)(cmbsales.SelectedItem)).Text2 != null)
                {
                    ObjInvoiceFilter.InvType = ((AmisysItem)(cmbsales.SelectedItem)).Text2.ToString();
                }


                // These filter fields get the same fixed values on every reload; the form has no
                // controls for them.
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.TransportName = "";

                // A selected item with Value 0 widens the filter to every account in the combo.
                // For example, items with values 5 and 8 give "5,8," and the last comma is
                // trimmed. Any other selection sends just its own id.
                if (((AmisysItem)cmbsales.SelectedItem).Value == 0)
                {
                    string strAccIds = "";
                    for (int i = 0; i < cmbsales.Items.Count; i++)
                    {
                        strAccIds = strAccIds + ((AmisysItem)cmbsales.Items[i]).Value.ToString() + ",";
                    }

                    // This branch is reached only when cmbsales has a selected item, so the list
                    // has at least one entry and one trailing comma to remove.
                    if (strAccIds.Length > 0)
                    {
                        strAccIds = strAccIds.Remove(strAccIds.Length - 1);
                    }

                    ObjInvoiceFilter.SalesAccIds = strAccIds;

                }
                else
                {
                    ObjInvoiceFilter.SalesAccIds = ((AmisysItem)cmbsales.SelectedItem).Value.ToString();
                }
                // The select-all box is unchecked because the rows about to be bound carry their
                // own check values.
                chkSelectAll.Checked = false;
                FillGridView(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the grid columns from the "JobworkInlist" layout through
        /// AmiGridView.SetGridViewList. The handlers read cells by names such as IM_Id, IM_Cleared,
        /// IM_InvoiceNo, IM_Prefix, IM_CustId, IM_SalesAccId, IM_Date, WorkerName and
        /// RcvdPcsPacking, so the layout and the bound table must supply them.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("JobworkInlist", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Applies a fixed look: column 0 at 40 pixels, columns 1 to 4 visible, column 2 at 150
        /// pixels, white rows alternating with pink, and blue selection. It needs at least five
        /// columns; with fewer, the index throws into the catch.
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
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row in frmProcess1MSTInNew for editing, after three checks. A row with
        /// a null IM_Id returns quietly. A row marked dark blue, or one whose IM_Cleared is "T", is
        /// refused with a message. CurrentRow is null when the grid has no rows, and that case ends
        /// in the catch.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int Count = dataGridView1.Rows.Count;
                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                if (dataGridView1["IM_Id", DgRow.Index].Value == null)
                    return;

                intRow = DgRow.Index;


                // Set_Color_CalculateTotal paints column 0 DarkBlue when RcvdPcsPacking is above
                // 0. Comparing the colour strings is how the form tells that such a row cannot be
                // changed.
                if (dataGridView1[0, intRow].Style.BackColor.ToString() == System.Drawing.Color.DarkBlue.ToString() )
                {
                    MessageBox.Show("You Can Not edited This Record", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // GvId is set before the cleared check. When that check refuses the row, the next
                // activation still takes the refresh-only path.
                GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

                if(dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string invonumber = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invonumber);


                // The child form is told it is editing record GvId for the process account in
                // IM_SalesAccId. It shares this form's MDI parent.
                frmProcess1MSTInNew frmPOSQutn = new frmProcess1MSTInNew();
                frmPOSQutn.SaveFlag = "Edit";
                frmPOSQutn.Flag = "N";
                frmPOSQutn.ItemId = Convert.ToInt64(GvId.ToString());
                frmPOSQutn.EditId = Convert.ToInt64(GvId.ToString());
                frmPOSQutn.ProcessId = Convert.ToInt64(dataGridView1["IM_SalesAccId", intRow].Value.ToString());
                frmPOSQutn.MdiParent = this.MdiParent;
                frmPOSQutn.Show();
                // Fill_ControlsWithData is called after Show. Show raises the child's Load first,
                // so the record is loaded into an already initialised form.
                frmPOSQutn.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the global selections and replaces
                // Program.frmZJobworkInP1List.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The single table behind the grid. FillGridView fills it, txtSerch_Leave rebinds it, the
        /// search reads it, and Set_Color_CalculateTotal sums its columns.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// The parameter has the same name as the field, and every call in this form passes the
        /// field.
        /// </summary>
        public void FillGridView(InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                // The data layer gets dt by reference, so the table bound on the next line is
                // whatever the call leaves in dt.
                ObjJobworkDL.ReadAll_JobworkInProcess1(ObjInvoiceFilter, ref dt);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colours and totals are applied after binding because they read and write the
                // newly bound cells.
                Set_Color_CalculateTotal();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Checks the current row and asks for confirmation before DELETE_Function removes the
        /// record. A null IM_Id returns quietly, and a dark-blue row is refused. Any IM_Cleared
        /// value other than "F" or empty is also refused. For example, "T" blocks both edit and
        /// delete, while any other non-empty value except "F" blocks delete only.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Count = dataGridView1.Rows.Count;
                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                if (dataGridView1["IM_Id", DgRow.Index].Value == null)
                    return;

                intRow = DgRow.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

                if (dataGridView1[0, intRow].Style.BackColor.ToString() == System.Drawing.Color.DarkBlue.ToString() )
                {
                    MessageBox.Show("You Can Not Delete This Record", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (dataGridView1["IM_Cleared", intRow].Value.ToString() != "F" && dataGridView1["IM_Cleared", intRow].Value.ToString() != "")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                    return;
                }

                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes deletes. No just writes a log line, and in both cases the grid stays as
                // it is until something reloads it.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current row. The second argument passed to DeleteJobworkIn_SOLMEREX is the row's
        /// IM_Prefix. The first value read into InvoiceNo is overwritten before the call.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                // The row is read again from CurrentRow, so the current row must not change
                // between the confirmation and this call.
                intRow = DgRow.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());


                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                InvoiceNo = dataGridView1["IM_Prefix", intRow].Value.ToString();


                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // A negative result from the data layer ends the method with no message and no
                // reload.
                if (ObjJobworkDL.DeleteJobworkIn_SOLMEREX(GvId, InvoiceNo) < 0)
                    return;


                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is taken off the grid at once, and then the full reload rebuilds the
                // list from the data layer with the current filters.
                dataGridView1.Rows.RemoveAt(intRow);

                Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstFilter_Load(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Sets up the account picker before it shows its list. The list appears at gbWork's
        /// position plus an offset, 6 + 500 = 506 across and 34 + 96 = 130 down with the designer
        /// layout, in a 420 by 350 area. Supplier offers the supplier group, Worker the worker
        /// group, and any other text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 500;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Worker")
                {
                    alstFilter.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account reloads the grid at once, and FilterFlag is set to "T" afterwards.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
                FilterFlag = "T";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the check column to 1 or 0 on every row except the last, which holds the totals.
        /// Click is raised after the box toggles, so Checked already holds the new state. Rows
        /// hidden by a search are set too, but the handlers that collect selections skip hidden
        /// rows.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                if (this.chkSelectAll.Checked == true)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int j = 0; j < RowCount - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (this.chkSelectAll.Checked == false)
                {
                    int rowCount = dataGridView1.Rows.Count;
                    for (int x = 0; x < rowCount - 1; x++)
                    {
                        dataGridView1[0, x].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Enter in the account picker is turned into Tab so focus moves on. Because the form has
        /// KeyPreview, the form's KeyPress also sees the Enter and reloads the grid.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row read-only in frmProcess1MSTInNew (SaveFlag "View"). Unlike Edit,
        /// it has no null, colour or cleared checks, so it opens dark-blue and cleared rows too. It
        /// sets GvId, so returning to this form reloads the grid.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                intRow = DgRow.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
               
                frmProcess1MSTInNew frmPOSQutn = new frmProcess1MSTInNew();
                frmPOSQutn.SaveFlag = "View";
                frmPOSQutn.Flag = "N";
                frmPOSQutn.ItemId = Convert.ToInt64(GvId.ToString());
                frmPOSQutn.EditId = Convert.ToInt64(GvId.ToString());
                frmPOSQutn.MdiParent = this.MdiParent;
                frmPOSQutn.Show();
                frmPOSQutn.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of checked, visible rows as a comma list and puts their number
        /// in intPurchaseRecs. The last grid row holds the totals and is left out. For example,
        /// checked rows with ids 11 and 14 give "11,14" and a count of 2. With none checked it
        /// returns "" and 0. On an exception it returns "", and the count holds as many rows as
        /// were counted before the failure.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strIds;
                strIds = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Convert.ToBoolean reads the 1 and 0 values that select-all writes, as
                        // well as true and false from ticking the box.
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long id = 0;
                            id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            intPurchaseRecs = intPurchaseRecs + 1;
                        }
                    }
                }

                if (intPurchaseRecs > 0)
                {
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only after setup has finished, so the selection Activated makes while
                // filling the combo does not trigger a reload of its own.
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control's own KeyPress. Enter (13)
        /// anywhere on the form reloads the grid with the current filters, and Esc (27) sets
        /// btnCancel as the CancelButton.
        /// </summary>
        private void frmProcess1SOLMEREXInList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }

                if (e.KeyChar == (char)13)
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                if (dataGridView1["IM_Id", DgRow.Index].Value == null)
                    return;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the "Jobwork Invoice" context-menu item. It opens frmJobworkPurchaseMATNew for
        /// the checked rows, provided none is cleared ("T") and all share one IM_CustId. The id
        /// list and count come from visible rows only, but the cleared and customer checks run over
        /// every checked row, hidden ones included.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int intInv_Recs = 0;

                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                // Returns quietly when the current row has no IM_Id, for example the totals row.
                if (dataGridView1["IM_Id", DgRow.Index].Value == null)
                    return;

                // The list is built before the checks below. When a check fails, strInvoicesList
                // still holds this selection.
                strInvoicesList = Get_Selected_Invoices(ref intInv_Recs);

                int Cnt;
                Cnt = dataGridView1.Rows.Count - 1;
                int i = 0;
                long CustId=0;

                for (int j = 0; j < Cnt; j++)
                {
                    
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            string str = dataGridView1["IM_Cleared", j].Value.ToString();
                            
                            if (str == "T")
                            {
                                MessageBox.Show("sorry... This record is already Clear", "warning",
                                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                        // The first checked row fixes the customer. For example, checked rows with
                        // customers 7, 7 and 9 stop at the third with "Select Same Cutomer".
                        if(i==0)
                        {
                            CustId= Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString());
                        }

                        if (CustId != Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning",
                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        i++;
                        }
                    
                }

                // The count comes from Get_Selected_Invoices, so a selection made up only of
                // hidden rows counts as none.
                if (! (intInv_Recs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);                 
                    return;
                }
                
                Forms.InvoiceP.frmJobworkPurchaseMATNew frmInv = new Forms.InvoiceP.frmJobworkPurchaseMATNew();
                frmInv.SaveFlag = "New";
                frmInv.Flag = "N";
                frmInv.strJobworkId = strInvoicesList;
                frmInv.SelectedJobworkNo = intInv_Recs;
                // The new form gets the ids, the count, DirectFlag "T" and Suffix "P1".
                // Fill_DirectData_FromJobworkNew runs after Show, with an empty first argument and
                // the id list.
                frmInv.DirectFlag = "T";
                frmInv.Suffix = "P1";
                frmInv.MdiParent = this.MdiParent;
                frmInv.Show();
                frmInv.Fill_DirectData_FromJobworkNew("", strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Colours and totals are applied again after a header click, which is the event that
            // sorts the grid.
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// This is the handler the designer wires to the Filter button. It reloads with whatever is
        /// in the filter controls.
        /// </summary>
        private void btnFilter_Click_1(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with the placeholder "User" (value 0) followed by every entry of
        /// Program.lstUser, then selects the placeholder. Selecting it sends UserId 0 in
        /// Fill_InvoiceGridView.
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

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnpurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strTemp = "";
                List<long> ItemId = new List<long>();


                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                intRow = DgRow.Index;

                string strJobworkIdList = "";
                int intCount = 0;
                strJobworkIdList = Get_Selected_Invoices(ref intCount);
                if (!(intCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;

                }

                int inttemp = ObjJobworkDL.Delete_rpt_invoice(0);

                char strWithAdd = 'Y';
                if (OptWithAddress.Checked == false)
                {
                    strWithAdd = 'N';
                }

                inttemp = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(strJobworkIdList, strWithAdd);

                rptViewerCustomer RptInvoiceForm = new rptViewerCustomer();
                RptInvoiceForm.ReportName = "ProcessjobList.rpt";
                strTemp = "ProcessjobList.rpt";
                RptInvoiceForm.ReportPath = Program.oGlobal.RptPath;
                RptInvoiceForm.ParameterFieldCount = 3;
                string[] values = new string[10];
                values[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strTemp, Program.oGlobal.RptPath, 3, values);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    RptInvoiceForm.item[0] = Program.oGlobal.MacId.ToString();
                    RptInvoiceForm.Show();
                }



                //clear all checkbox
                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int x = 0; x < rowCount; x++)
                {
                    dataGridView1[0, x].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the list report ProcessjobInList1.Rpt for the checked, visible rows, leaving out
        /// the totals row. With nothing checked it shows a warning and stops. The report gets the
        /// address choice as HeaderVisible ("Y" or "N"), the id list as strIds1 and Program.CmpName
        /// as FooterName.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {
                int Cnt;
                Cnt = dataGridView1.Rows.Count - 1;

                int i = 0;
                List<long> childItem = new List<long>();
                string strIds = "";

                for (int j = 0; j < Cnt; j++)
                {
                    long id = 0;
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIds = strIds + id.ToString() + ",";
                            i++;
                        }

                    }

                }
                if (i == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                string Headervisible = "Y";

                if (OptWithAddress.Checked)

                {
                    Headervisible = "Y";
                }
                else
                {
                    Headervisible = "N";
                }

                rptViewer RptInvoiceForm = new rptViewer();
                RptInvoiceForm.ReportName = "ProcessjobInList1.Rpt";
                RptInvoiceForm.ReportPath = Program.oGlobal.RptPath;
                // With preview off, the viewer is told to print directly; with preview on, the
                // report opens in the viewer.
                if (!chkPrintPreview.Checked)
                {
                    RptInvoiceForm.DirectPrint = "T";
                }

                List<AmisysItem> _PList = new List<AmisysItem>();
                _PList.Add(new AmisysItem("HeaderVisible", 0, Headervisible, 0));
                _PList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                _PList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                RptInvoiceForm.ParameterList = _PList;
                RptInvoiceForm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the report by the text of cmbPrintList. "Print" goes to Print_Report, "PrintList"
        /// goes to btnprintlist_Click, and any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                 
                string strType=cmbPrintList.Text.ToString();
                if (strType == "Print")
                {
                    Print_Report();
                }
                else if(strType=="PrintList")
                {
                    btnprintlist_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints JobInProcess.rpt for the checked, visible rows. It first calls
        /// Delete_rpt_invoice, then calls InsertData_FromJobworkIn_Torpt_invoice for each row with
        /// its IM_Id, "Jobwork In", the address flag and the row's IM_Prefix. The report is then
        /// printed or previewed with Program.oGlobal.MacId as its first value.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string strReport = "";
                string strTemp = "";
                List<long> ItemId = new List<long>();
                List<string> lstprefix = new List<string>();

                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                intRow = DgRow.Index;
                // Stops before the last grid row, which holds the totals.
                for (int i = 0; i < Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            ItemId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            lstprefix.Add(dataGridView1["IM_Prefix", i].Value.ToString());
                        }
                        else
                        {
                        }
                    }
                }

                int PCount = ItemId.Count;


                int inttemp1 = ObjJobworkDL.Delete_rpt_invoice();

                strReport = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                Originaldup = "Original";


                ABM6_Invoice.Defination.Invoice _Invoice = new ABM6_Invoice.Defination.Invoice();

                // 'Y' means with address and 'N' without. The two radio buttons share one panel
                // and one of them starts checked, so the 'T' default stays only if neither is
                // checked.
                char strWithAdd = 'T';
                if (OptWithAddress.Checked)
                {
                    strWithAdd = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    strWithAdd = 'N';
                }

                string strInvType = "Jobwork In";
                string strPrefix = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                for (int x = 0; x < PCount; x++)
                {
                    long salesInvoiceNo = long.Parse(ItemId[x].ToString());
                    // Each row is inserted with its own IM_Prefix, replacing the value first taken
                    // from the process combo.
                    strPrefix = lstprefix[x].ToString();
                    ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(salesInvoiceNo, strInvType, strWithAdd, strPrefix);
                }

                // With nothing selected, no rows were inserted above, and the user is asked to
                // select a record.
                if (PCount == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (PCount != 0)
                {

                    rptViewerCustomer RptInvoiceForm = new rptViewerCustomer();
                    RptInvoiceForm.ReportName = "JobInProcess.rpt";
                    strTemp = "JobInProcess.rpt";
                    RptInvoiceForm.ReportPath = Program.oGlobal.RptPath;
                    RptInvoiceForm.ParameterFieldCount = 3;
                    string[] values = new string[10];
                    // Program.oGlobal.MacId is passed as the first report value both for direct
                    // printing and for the preview.
                    values[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strTemp, Program.oGlobal.RptPath, 3, values);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        RptInvoiceForm.item[0] = Program.oGlobal.MacId.ToString();
                        RptInvoiceForm.Show();
                    }
                }
              
                //clear all checkbox
                int rowCount = dataGridView1.Rows.Count;
                // After printing, every check box is cleared, the totals row included, together
                // with the select-all box.
                chkSelectAll.Checked = false;
                for (int x = 0; x < rowCount; x++)
                {
                    dataGridView1[0, x].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Filters typed keys in the invoice-number box. Digits and Backspace (8) are always
        /// allowed, and '-' only while the text has no dash yet. For example, "12" accepts '-' to
        /// become "12-", but a second '-' is blocked, which keeps Fill_InvoiceGridView to a single
        /// number or one range.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 08)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 08 && e.KeyChar!='-')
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the box is left empty, it shows the placeholder text and the grid is rebound to a
        /// fresh DataView of the whole dt. Setting the placeholder raises TextChanged, which skips
        /// the search for that exact text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dataView = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dataView;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Searches through AmiGridView.Serch_New on every change except the placeholder text.
            // That exception keeps the placeholder from being used as a search term.
            if (txtSerch.Text!= "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the check column and not on
        /// the last row. So the user can tick rows, while the data cells and the totals row stay
        /// read-only. With 10 rows, entering row 9, column 0 keeps the grid read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cel = dataGridView1.CurrentCell;

                int IntRow = dataGridView1.Rows.Count;
                int intCol = cel.ColumnIndex;
                int intCurRow = cel.RowIndex;
                if (intCol == 0 && intCurRow != IntRow - 1)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same gate as the sales combo: the user filter applies at once, but only after setup has
        /// finished.
        /// </summary>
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void txtINvNO_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked row, passing its id,
        /// number, date and worker name, the table "jobwork_transaction" and the list name
        /// "Process1_In". Rows with a null or empty IM_Id, such as the totals row, are ignored.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Invoice.frmTranaction AmTr = new Invoice.frmTranaction();
                DataGridViewRow DgRow = new DataGridViewRow();
                DgRow = dataGridView1.CurrentRow;
                // This local variable hides the intRow field, so a double-click does not set up
                // the refresh-only path in Activated.
                int intRow = DgRow.Index;
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    long Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    AmTr.Id = Id;
                    AmTr.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    AmTr.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    AmTr.AccName = dataGridView1["WorkerName", intRow].Value.ToString();
                    AmTr.TableName = "jobwork_transaction";
                    AmTr.ListName = "Process1_In";
                    AmTr.StartPosition = FormStartPosition.CenterParent;
                    AmTr.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btndirect_Click(object sender, EventArgs e)
        {
            try
            {
                int intInv_Recs = 0;

                strInvoicesList = Get_Selected_Invoices(ref intInv_Recs);

                int Cnt;
                Cnt = dataGridView1.Rows.Count - 1;
                int i = 0;
                long CustId = 0;

                for (int j = 0; j < Cnt; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        string str = dataGridView1["IM_Cleared", j].Value.ToString();

                        if (str == "T")
                        {
                            MessageBox.Show("sorry... This record is already Clear", "warning",
                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (i == 0)
                        {
                            CustId = Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString());
                        }

                        if (CustId != Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning",
                                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        i++;
                    }

                }

                if (!(intInv_Recs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            string strType = cmbPrintList.Text.ToString();
            if (strType == "Print")
            {
                Print_JobIn();
            }
            else if (strType == "PrintList")
            {
                Print_JobInList();
            }

        }

        /// <summary>
        /// Prints JobInProcess1.Rpt for the checked, visible rows, leaving out the totals row. The
        /// warning return comes before any use of the arrays, so an empty grid stops there. Besides
        /// the address flag and the id list, the report gets the DMFactor value, read from the
        /// company INI under JobworkInlist/MaxCounter1, which defaults to "20".
        /// </summary>
        public void Print_JobIn()
        {
            
            int Cnt;
            Cnt = dataGridView1.Rows.Count - 1;

            int i = 0;
            long[] itemId = new long[Cnt];
            List<long> childItem = new List<long>();
            string strIds = "";

            long[] invIds = new long[Cnt];

            for (int j = 0; j < Cnt; j++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        itemId[i] = id;
                        i++;
                    }

                }

            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (strIds.Length > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }

            string strWithAdd = "N";
            if (OptWithAddress.Checked)
            {
                strWithAdd = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                strWithAdd = "N";
            }
            invIds[0] = 1;

            rptViewer RptInvoiceForm = new rptViewer();
            RptInvoiceForm.ReportName = "JobInProcess1.Rpt";
            RptInvoiceForm.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                RptInvoiceForm.DirectPrint = "T";
            }
            string strMonthFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInlist", "MaxCounter1", "20");

            List<AmisysItem> _PList = new List<AmisysItem>();
            _PList.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
            _PList.Add(new AmisysItem("strIds1", 0, strIds, 0));
            _PList.Add(new AmisysItem("DMFactor", 0, strMonthFactor, 0));

            RptInvoiceForm.ParameterList = _PList;
            RptInvoiceForm.Show();

        }

        /// <summary>
        /// Prints ProcessjobInList1.Rpt with the same row selection and address flag as
        /// Print_JobIn, but without DMFactor. The report is the same as btnprintlist_Click's,
        /// without the FooterName parameter.
        /// </summary>
        public void Print_JobInList()
        {
            int Cnt;
            Cnt = dataGridView1.Rows.Count - 1;

            int i = 0;
            long[] itemId = new long[Cnt];
            List<long> childItem = new List<long>();
            string strIds = "";

            long[] invIds = new long[Cnt];

            for (int j = 0; j < Cnt; j++)
            {
                long id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        strIds = strIds + id.ToString() + ",";
                        itemId[i] = id;
                        i++;
                    }

                }

            }
            if (i == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (strIds.Length > 0)
            {
                strIds = strIds.Substring(0, strIds.Length - 1);
            }

            string strWithAdd = "N";
            if (OptWithAddress.Checked)
            {
                strWithAdd = "Y";
            }
            else if (optWithoutAdd.Checked)
            {
                strWithAdd = "N";
            }
            invIds[0] = 1;

            rptViewer RptInvoiceForm = new rptViewer();
            RptInvoiceForm.ReportName = "ProcessjobInList1.Rpt";
            RptInvoiceForm.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                RptInvoiceForm.DirectPrint = "T";
            }

            List<AmisysItem> _PList = new List<AmisysItem>();
            _PList.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
            _PList.Add(new AmisysItem("strIds1", 0, strIds, 0));
            RptInvoiceForm.ParameterList = _PList;
            RptInvoiceForm.Show();
        }
        /// <summary>
        /// Clears the global customer, item, supplier and agent selections, then puts a new
        /// instance in Program.frmZJobworkInP1List so the next opening uses a form that has not
        /// been shown yet.
        /// </summary>
        private void frmProcess1SOLMEREXInList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkInP1List = new frmProcess1SOLMEREXInList();
        }

        /// <summary>
        /// Marks the rows, then writes column totals into the last grid row. Rows with IM_Cleared
        /// "T" turn light blue. Rows with RcvdPcsPacking above 0 get dark-blue cells with white
        /// text in columns 0, 1, 4 and IM_InvoiceNo, and that dark blue in column 0 is what Edit
        /// and Delete test. With no rows, Rows[-1] at the end throws into the catch.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last row, which receives the totals below.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1["IM_Cleared", i].Value != null && dataGridView1["IM_Cleared", i].Value.ToString() != "")
                    {
                        if (dataGridView1["IM_Cleared", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        }
                    }

                    if (dataGridView1["RcvdPcsPacking", i].Value != null && dataGridView1["RcvdPcsPacking", i].Value.ToString() != "")
                    {
                        if (Convert.ToDouble(dataGridView1["RcvdPcsPacking", i].Value.ToString()) > 0)
                        {
                            dataGridView1[0, i].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1[1, i].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1[4, i].Style.BackColor = System.Drawing.Color.DarkBlue;


                            dataGridView1[0, i].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1[1, i].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1["IM_InvoiceNo", i].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1[4, i].Style.ForeColor = System.Drawing.Color.White;
                        }
                    }
                }

                // Each sum is taken over every row of dt, whatever the search filter shows. For
                // example, RcvdPcs values 10 and 15 put 25 in the last row. On an empty column
                // Compute returns DBNull, whose string is empty, so the cell is left as it is.
                if (dt.Compute("Sum(RcvdPcs)", "") != null && dt.Compute("Sum(RcvdPcs)", "").ToString() != "")
                {
                    dataGridView1["RcvdPcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdPcs)", "");
                }
                if (dt.Compute("Sum(DamagedPcs)", "") != null && dt.Compute("Sum(DamagedPcs)", "").ToString() != "")
                {
                    dataGridView1["DamagedPcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DamagedPcs)", "");
                }
                if (dt.Compute("Sum(TotalPcs)", "") != null && dt.Compute("Sum(TotalPcs)", "").ToString() != "")
                {
                    dataGridView1["TotalPcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TotalPcs)", "");
                }


                if (dt.Compute("Sum(ReturnQty)", "") != null && dt.Compute("Sum(ReturnQty)", "").ToString() != "")
                {
                    dataGridView1["ReturnQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(ReturnQty)", "");
                }
                if (dt.Compute("Sum(TotalFaint)", "") != null && dt.Compute("Sum(TotalFaint)", "").ToString() != "")
                {
                    dataGridView1["TotalFaint", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TotalFaint)", "");
                }

                if (dt.Compute("Sum(DiffDamage)", "") != null && dt.Compute("Sum(DiffDamage)", "").ToString() != "")
                {
                    dataGridView1["DiffDamage", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DiffDamage)", "");
                }

                if (dt.Compute("Sum(TotalDiffQty)", "") != null && dt.Compute("Sum(TotalDiffQty)", "").ToString() != "")
                {
                    dataGridView1["TotalDiffQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TotalDiffQty)", "");
                }

                // The last row takes the program-wide colours for grid total rows, which set it
                // apart from the data rows.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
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
#pragma warning restore 436
